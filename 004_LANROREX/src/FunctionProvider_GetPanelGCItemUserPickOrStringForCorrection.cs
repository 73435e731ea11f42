using System.IO;

namespace LANROREX {
public class FunctionProvider_GetPanelGCItemUserPickOrStringForCorrection{
/// <summary>
/// Returns either a user gamma pick or a reference file stem, never both; the other field is left
/// null, as the closing assertion expects.
/// </summary>
public static QDCMTYPES.PanelGCDefaultItem GetPanelGCItemUserPickOrStringForCorrection(QDCMTYPES.Correction correction, string displayFolder, QDCMTYPES.UserPickGamma assumedUserPick,
 string assumedUserPickExtensionString) {
	// mdpHwVer is looked up here but the result is not read in this method.
	string deviceFolder = PathBldr.DeviceFolderFromDisplayFolder(displayFolder);
	QDCMTYPES.MdpHwVer mdpHwVer = FolderAssociator.GetMdpHwVerAssociatedWith(deviceFolder);

	QDCMTYPES.ItemUserPickGamma opt = null;
	string opt2 = null;

	switch (correction) {
		case QDCMTYPES.Correction.TcomRgbR:
		case QDCMTYPES.Correction.OSUrgbR:
		case QDCMTYPES.Correction.OSUrgbRaw:
		case QDCMTYPES.Correction.PowerCurve:
		case QDCMTYPES.Correction.ColorChartRendering:
                                        {
			string filePath;
			// OSUrgbRaw first tries the OSUrgbR red-channel file and falls back to its own name
			// only when that file is absent on disk.
			if (correction == QDCMTYPES.Correction.OSUrgbRaw) {
				filePath = FileProvider_eun_DisplayFolder_UsPanelGamma_ColorChannel_Correction.eun(displayFolder, PanelGamma.cGamma25, QDCMTYPES.ColorChannel.ColorChannelRed, QDCMTYPES.Correction.OSUrgbR);
				if (!File.Exists(filePath)) {
					filePath = FileProvider_eun_DisplayFolder_UsPanelGamma_ColorChannel_Correction.eun(displayFolder, PanelGamma.cGamma25, QDCMTYPES.ColorChannel.ColorChannelRed, QDCMTYPES.Correction.OSUrgbRaw);
				}
			} else {
				filePath = FileProvider_eun_DisplayFolder_UsPanelGamma_ColorChannel_Correction.eun(displayFolder, PanelGamma.cGamma25, QDCMTYPES.ColorChannel.ColorChannelRed, correction);
			}
			// The stem is the file name with the version prefix and red-gamma postfix removed, so
			// it names the correction without channel or version.
			string fileName = Path.GetFileName(filePath);
			fileName = fileName.Replace(FileNameBldr.StringVersionPrefix(), "");
			opt2 = fileName.Replace(FileNameBldr.PostfixRedGamma(), "");
		}

                                        	break;
		case QDCMTYPES.Correction.CombinationMatrix:
			opt = new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.fma10);
			break;
		case QDCMTYPES.Correction.WhitePoint:
			// White point takes its gamma from the shared WhitePointContext rather than from a
			// description file.
			opt = new QDCMTYPES.ItemUserPickGamma(WhitePointContext.Get().PanelGamma);
			break;
		case QDCMTYPES.Correction.VendorSpecific1:
		case QDCMTYPES.Correction.IGC_DITHER:
		case QDCMTYPES.Correction.PanelReview_1:
		case QDCMTYPES.Correction.PanelReview_2:
                                {
			opt = new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.fma10);
		}

			break;
		case QDCMTYPES.Correction.GeneralMatrix:
                                {
			opt = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, QDCMTYPES.Correction.GeneralMatrix);
		}

			break;
		case QDCMTYPES.Correction.WPC_OLED:
                                {
			opt = FunctionProvider_GetPanelItemUserPickGammaFromWPC_OLED_DescFile.GetPanelItemUserPickGammaFromWPC_OLED_DescFile(displayFolder);
		}

			break;
		case QDCMTYPES.Correction.GM_DITHER:
		case QDCMTYPES.Correction.GM_DSC:
		case QDCMTYPES.Correction.GM_DSC_DIFF:
		case QDCMTYPES.Correction.GM_PARTIAL_BACKLIGHT_1:
		case QDCMTYPES.Correction.GM_PARTIAL_BACKLIGHT_2:
		case QDCMTYPES.Correction.GM_MPCC:
		case QDCMTYPES.Correction.GM_HWD:
		case QDCMTYPES.Correction.GM_TEMPORAL_DITHER:
		case QDCMTYPES.Correction.GM_VARIABLE_REFRESHRATE:
		case QDCMTYPES.Correction.GM_NORMAL:
		case QDCMTYPES.Correction.GM_LOWPOWER_NORMAL:
		case QDCMTYPES.Correction.GM_LOWPOWER_QUALITY:
		case QDCMTYPES.Correction.GM_HDR10:
		case QDCMTYPES.Correction.GM_DUAL_DSPP:
		case QDCMTYPES.Correction.GM_DITHER_RADIAL:
		case QDCMTYPES.Correction.GM_PPB:
		case QDCMTYPES.Correction.GM_PPB_1D:
		case QDCMTYPES.Correction.GM_PPB_3D:
		case QDCMTYPES.Correction.GM_QDENHANCER:
		case QDCMTYPES.Correction.GM_FULL_BACKLIGHT:
		case QDCMTYPES.Correction.GM_DC:
		case QDCMTYPES.Correction.GM_QSYNC:
		case QDCMTYPES.Correction.GM_QSYNC_AVR:
		case QDCMTYPES.Correction.GM_DALR:
		case QDCMTYPES.Correction.GM_DIRACSC:
		case QDCMTYPES.Correction.GM_MCB: {
                                        QDCMTYPES.ItemUserPickGamma item = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, correction);
			PanelGamma? gnma = null;
			// Bypass, BT709, PQ and HLG picks are turned into a fixed panel gamma so a reference
			// file name can be built; any other pick is returned as the pick itself.
			switch (item.GetUserPickGamma()) {
				case QDCMTYPES.UserPickGamma.Bypass:
					// Bypass maps to the 2.5 gamma file, the same default the channel curve
					// corrections use.
					gnma = PanelGamma.cGamma25;
					break;
				case QDCMTYPES.UserPickGamma.BT709:
					gnma = PanelGamma.BT709UHD;
					break;
				case QDCMTYPES.UserPickGamma.PQ:
					gnma = PanelGamma.ST2084nits500;
					break;
				case QDCMTYPES.UserPickGamma.HLG:
					gnma = PanelGamma.HLG3k5k;
					break;
				default:
					opt = item;
					break;
			}
			if (gnma.HasValue) {
				string filePath = FileProvider_eun_DisplayFolder_UsPanelGamma_ColorChannel_Correction.eun(displayFolder, gnma.Value, QDCMTYPES.ColorChannel.ColorChannelRed, correction);
				string fileName = Path.GetFileName(filePath);
				fileName = fileName.Replace(FileNameBldr.StringVersionPrefix(), "");
				opt2 = fileName.Replace(FileNameBldr.PostfixRedGamma(), "");
			}
		}

                                        	break;
		default:
			// An unknown correction leaves both outputs null, so the assertion below also fires.
			DBG.Assert(false, "GetPanelGCItemUserPickOrStringDefaultForCorrection() : Unexpected Correction");
			break;
	}

	// Exactly one output must be set; both null or both set is an error.
	DBG.Assert((null != opt) != (null != opt2), "GetPanelGCItemUserPickOrStringDefaultForCorrection() : One of the outputs should be nullptr");

	return new QDCMTYPES.PanelGCDefaultItem(opt, opt2);
}
}
}
