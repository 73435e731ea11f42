/*
 * Builds system params from the source encoding's gamma and the nominal peak, then generates and
 * translates a new tone mapping. It then sends that mapping to the display pipe. If generation
 * does not report SUCCESS, the pipe is left alone and false is returned.
 */
namespace LANROREX
{
	public class ToneMappingTuner
	{
		public static bool AdjustTMLUT(
			IApiMDP apiMDP,
			uint displayId,
			int[,] codedTMLUT,
			double targetDisplayMaxY,
			double targetDisplayMinY,
			double nominalPeakLuminance,
			QDCMTYPES.HDRSourceEncoding hdrSourceEncoding,
			string displayFolder,
			CalibMode calibMode,
			UserPickDataAppendAndContstraintOption dataOption)
		{
			HDRSystemParams hdrSysParams = new HDRSystemParams(QDCMTYPES.HDRSourceEncodingToUserPickGammaMapper.MapToUserPickGamma(hdrSourceEncoding), nominalPeakLuminance);

			if (TMStatus.SUCCESS != BridgeToPartner.GenerateAndTranslateNewTonemapping(codedTMLUT, targetDisplayMaxY, targetDisplayMinY, hdrSysParams,
				null, displayFolder, calibMode, dataOption, false, false))
			{
				return false;
			}

			return (DCCM.RESULT.SUCCESS == BridgeToPartner.SetToneMappingDataForDisplayPipe(apiMDP, displayId, null, displayFolder, calibMode, dataOption)) ? true : false;
		}
	}
}
