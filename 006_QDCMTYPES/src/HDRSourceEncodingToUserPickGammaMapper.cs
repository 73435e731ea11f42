/*
 * Picks the signal-curve preset for an HDR source encoding. Any encoding other than HDR10 or
 * BT_2020 falls out of the switch as USER_PICK_GAMMA_UNKNOWN, which callers must handle.
 */
namespace QDCMTYPES
{
    /// <summary>
    /// The signal curve of an HDR source encoding.
    /// </summary>
    public class HDRSourceEncodingToUserPickGammaMapper
    {
        public static UserPickGamma MapToUserPickGamma(HDRSourceEncoding hdrSourceEncoding)
        {
            switch (hdrSourceEncoding)
            {
                case HDRSourceEncoding.HDR10:
                    return UserPickGamma.USER_PICK_GAMMA_SMPTE_2084;
                case HDRSourceEncoding.BT_2020:
                    return UserPickGamma.USER_PICK_GAMMA_HLG;
            }
            return UserPickGamma.USER_PICK_GAMMA_UNKNOWN;
        }
    }
}
