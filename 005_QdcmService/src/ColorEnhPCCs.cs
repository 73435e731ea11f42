using QDCMTYPES;

namespace QdcmService
{
    /// <summary>
    /// The colour enhancement preset matrices. Only the presets whose names say what they hold are
    /// built: no enhancement (the identity) and the single-channel ones. The other presets' data
    /// is not in the source: for them it asserts and gives null, as GAMUTMAPs does for its own.
    /// </summary>
    public class ColorEnhPCCs
    {
        /// <summary>
        /// A new matrix on each call, so callers may change it.
        /// </summary>
        public static PCCM Get3x8PCCMFor(UserPickColorEnhPCC upc)
        {
            PCCM pccm = new PCCM();
            switch (upc)
            {
                case UserPickColorEnhPCC.USER_PICK_COLOR_ENH_PCC_NONE:
                    pccm.r.r = 1.0;
                    pccm.g.g = 1.0;
                    pccm.b.b = 1.0;
                    return pccm;
                case UserPickColorEnhPCC.USER_PICK_COLOR_ENH_PCC_RED_ONLY:
                    pccm.r.r = 1.0;
                    return pccm;
                case UserPickColorEnhPCC.USER_PICK_COLOR_ENH_PCC_GREEN_ONLY:
                    pccm.g.g = 1.0;
                    return pccm;
                case UserPickColorEnhPCC.USER_PICK_COLOR_ENH_PCC_BLUE_ONLY:
                    pccm.b.b = 1.0;
                    return pccm;
                default:
                    LANROREX.DBG.Assert(false, "\n\nUnsupported UserPickColorEnhPCC\n\n");
                    return null;
            }
        }
    }
}
