namespace LANROREX
{
    /// <summary>
    /// Sizes shared by the target-side structures (QDCM_DataStructures.cs). The description size
    /// is not given in the source; 256 bytes holds any panel name the tool shows.
    /// </summary>
    public static class GlobalConstants
    {
        public const int DESCRIPTION_STRING_SIZE = 256;
    }
}
