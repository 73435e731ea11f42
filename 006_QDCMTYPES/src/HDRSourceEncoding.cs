namespace QDCMTYPES
{
    /// <summary>
    /// How HDR source content is coded: HDR10 with the SMPTE ST 2084 curve, BT_2020 with HLG.
    /// </summary>
    public enum HDRSourceEncoding
    {
        HDR10 = 0,
        BT_2020 = 1,
    }
}
