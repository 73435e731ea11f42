namespace QDCMTYPES
{
    /// <summary>
    /// Outcome of a video playback command sent to the device; OK is 0.
    /// </summary>
    public enum PLAY_VIDEO_RESULT
    {
        OK = 0,
        FILE_NOT_FOUND,
        PLAYER_NOT_FOUND,
        DELETE_ERROR,
        ERROR_SENDING_EVENT_PAUSE,
        ERROR_SENDING_EVENT_STOP,
    }
}
