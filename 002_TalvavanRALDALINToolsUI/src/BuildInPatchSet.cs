namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The patch sets PatchSet.Create builds from its own colour tables.
    /// </summary>
    public enum BuildInPatchSet
    {
        Macbeth,
        RGBW
    }
}
