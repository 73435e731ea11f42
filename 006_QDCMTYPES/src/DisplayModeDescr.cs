namespace QDCMTYPES
{
	public class DisplayModeDescr
    {
		public DisplayModeDescr()
        {
            // By default there is no correction and no rendering intent, and isMerge is true.
            this.correction = Correction.none;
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
            Correction c_corr_1 = correction;
            if ((c_corr_1 == Correction.hdr10_pq_tv_norm) || (c_corr_1 == Correction.hdr10_pq_tv_inv) || 
            	(c_corr_1 == Correction.hdr10_pq_lab_norm) || (c_corr_1 == Correction.hdr10_pq_lab_inv) || 
            	(c_corr_1 == Correction.hdr10_pq_chroma_be) || (c_corr_1 == Correction.hdr10_pq_chroma_le))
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
