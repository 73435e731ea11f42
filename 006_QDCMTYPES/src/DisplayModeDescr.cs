/*
 * Describes a display mode by a Correction value, an optional rendering-intent string and an
 * isMerge flag. The parameterless constructor uses Correction.DEFAULT, a null rendering intent and
 * isMerge true.
 */
namespace QDCMTYPES
{
	public class DisplayModeDescr
    {
		public DisplayModeDescr()
        {
            this.correction = Correction.DEFAULT;
            this.renderingIntent = null;
            this.isMerge = true;
		}

		public DisplayModeDescr(
      	    Correction valCorrection,
      	    string renderingIntent, //optional 
      	    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool isMerge
      )
            {
            this.correction = valCorrection;
            this.renderingIntent = renderingIntent;
            this.isMerge = isMerge;
		}


		public Correction correction;
		public string renderingIntent;
		public bool isMerge;


		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool isHDRMode()
        {
            // Reports HDR only for the six Correction values listed. Every other value, including
            // DEFAULT, returns false.
            Correction c_corr_1 = correction;
            if ((c_corr_1 == Correction.HW_AMOLED_3_0_1_3_HDR) || (c_corr_1 == Correction.HW_AMOLED_3_2_0_HDR) || 
            	(c_corr_1 == Correction.HARDWARE_GM_HDR) || (c_corr_1 == Correction.HW_AMOLED_1_0_7_4_HDR_V2) || 
            	(c_corr_1 == Correction.HW_AMOLED_3_0_1_3_HDR_ADD_C) || (c_corr_1 == Correction.HW_AMOLED_1_0_1_3_HDR))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
