namespace QDCMTYPES
{
    /// <summary>
    /// Where in the pipeline a frame is captured.
    /// </summary>
    public enum FRAME_CAPTURE_SOURCE_MODE
    {
        FRAME_CAPTURE_SOURCE_MODE_DSPP = 0,
        FRAME_CAPTURE_SOURCE_MODE_LM = 1,
    }
}
