/*
 * Builds a PanelGCDefaultItem for a correction that is meant to carry exactly one of two things: a
 * gamma pick (opt) or a string (opt2) cut from a panel gamma file name. The channel-curve
 * corrections, and GM corrections whose description picks linear, Rec.709, ST 2084 or HLG, resolve
 * the red-channel gamma file path for a fixed PanelGamma. The version prefix and red-gamma postfix
 * are then stripped from that file's name to give the string. Other corrections give a pick
 * instead: fixed linear, the white point context's panel gamma, or the description's panel gamma.
 * A debug assert checks that only one output is set.
 */
using System.IO;

namespace LANROREX {
public class FunctionProvider_GetPanelGCItemUserPickOrStringForCorrection{
public static QDCMTYPES.PanelGCDefaultItem GetPanelGCItemUserPickOrStringForCorrection(QDCMTYPES.Correction correction, string displayFolder, QDCMTYPES.UserPickGamma assumedUserPick,
 string assumedUserPickExtensionString) {
	string deviceFolder = PathBldr.DeviceFolderFromDisplayFolder(displayFolder);
	MdpVersion mdpHwVer = FolderAssociator.GetMdpHwVerAssociatedWith(deviceFolder);

	// opt carries a gamma pick and opt2 a file-name string. Each branch of the switch sets only
	// one of them.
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
			// OSUrgbRaw looks first for the OSUrgbR 2.5 red gamma file. It uses its own OSUrgbRaw
			// path only when that file does not exist on disk.
			if (correction == QDCMTYPES.Correction.OSUrgbRaw) {
				filePath = FileProvider_PanelGammaFileFrom_DisplayFolder_UsPanelGamma_ColorChannel_Correction.PanelGammaFileFrom(displayFolder, PanelGamma.cGamma25, QDCMTYPES.ColorChannel.RED, QDCMTYPES.Correction.OSUrgbR);
				if (!File.Exists(filePath)) {
					filePath = FileProvider_PanelGammaFileFrom_DisplayFolder_UsPanelGamma_ColorChannel_Correction.PanelGammaFileFrom(displayFolder, PanelGamma.cGamma25, QDCMTYPES.ColorChannel.RED, QDCMTYPES.Correction.OSUrgbRaw);
				}
			} else {
				filePath = FileProvider_PanelGammaFileFrom_DisplayFolder_UsPanelGamma_ColorChannel_Correction.PanelGammaFileFrom(displayFolder, PanelGamma.cGamma25, QDCMTYPES.ColorChannel.RED, correction);
			}
			// Only the file name is kept, so the folder is dropped. The version prefix and
			// red-gamma postfix are then removed, and the rest of the name becomes opt2.
			string fileName = Path.GetFileName(filePath);
			fileName = fileName.Replace(FileNameBldr.StringVersionPrefix(), "");
			opt2 = fileName.Replace(FileNameBldr.PostfixRedGamma(), "");
		}

                                        	break;
		case QDCMTYPES.Correction.DEFAULT:
			opt = new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_LINEAR);
			break;
		case QDCMTYPES.Correction.WhitePoint:
			// Takes the panel gamma from WhitePointContext.Get() rather than from a description
			// file.
			opt = new QDCMTYPES.ItemUserPickGamma(WhitePointContext.Get().PanelGamma);
			break;
		case QDCMTYPES.Correction.CUSTOM_WP:
		case QDCMTYPES.Correction.HPD_PANEL_WIEBE:
		case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR:
		case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR:
                                {
			opt = new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_LINEAR);
		}

			break;
		case QDCMTYPES.Correction.AMOLED_3D_LUT:
                                {
			// AMOLED_3D_LUT returns its description's pick directly. It does so even when the pick
			// is linear or an HDR curve, which the GM cases below turn into a file name.
			opt = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, QDCMTYPES.Correction.AMOLED_3D_LUT);
		}

			break;
		case QDCMTYPES.Correction.WPC_OLED:
                                {
			opt = FunctionProvider_GetPanelItemUserPickGammaFromWPC_OLED_DescFile.GetPanelItemUserPickGammaFromWPC_OLED_DescFile(displayFolder);
		}

			break;
		case QDCMTYPES.Correction.HARDWARE_GM:
		case QDCMTYPES.Correction.HW_AMOLED_1_0_7_4:
		case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3:
		case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP:
		case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_AA:
		case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_CAM16:
		case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_DC_REJ:
		case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_NEW_CS:
		case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_INTERP_ADD_ONLY:
		case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_INTERP_ADD_ONLY:
		case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD:
		case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD:
		case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD_DC_REJ:
		case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD_DC_REJ:
		case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION:
		case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION_DYNAMIC:
		case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_AA:
		case QDCMTYPES.Correction.GM_PPB_3D:
		case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_CAM16:
		case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_DC_REJ:
		case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_NEW_CS:
		case QDCMTYPES.Correction.HARDWARE_GM_HDR:
		case QDCMTYPES.Correction.HW_AMOLED_1_0_7_4_HDR_V2:
		case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_C:
		case QDCMTYPES.Correction.HW_AMOLED_1_0_1_3_HDR:
		case QDCMTYPES.Correction.GM_MCB: {
                                        // The description's pick, with its fallback of ST 2084 for
                                        // HDR corrections and 2.2 otherwise, decides whether a
                                        // pick or a file name is returned.
                                        QDCMTYPES.ItemUserPickGamma item = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, correction);
			PanelGamma? gnma = null;
			// Linear, Rec.709, ST 2084 and HLG picks are turned into a fixed panel gamma so a reference
			// file name can be built; any other pick is returned as the pick itself.
			switch (item.GetUserPickGamma()) {
				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_LINEAR:
					// Linear maps to the 2.5 gamma file, the same default the channel curve
					// corrections use.
					gnma = PanelGamma.cGamma25;
					break;
				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_REC_709:
					gnma = PanelGamma.BT709UHD;
					break;
				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084:
					gnma = PanelGamma.ST2084nits500;
					break;
				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_HLG:
					gnma = PanelGamma.HLG3k5k;
					break;
				default:
					opt = item;
					break;
			}
			// Uses the same name stripping as the channel-curve case. For example, a Rec.709 pick
			// looks up the BT709UHD red gamma file for this correction.
			if (gnma.HasValue) {
				string filePath = FileProvider_PanelGammaFileFrom_DisplayFolder_UsPanelGamma_ColorChannel_Correction.PanelGammaFileFrom(displayFolder, gnma.Value, QDCMTYPES.ColorChannel.RED, correction);
				string fileName = Path.GetFileName(filePath);
				fileName = fileName.Replace(FileNameBldr.StringVersionPrefix(), "");
				opt2 = fileName.Replace(FileNameBldr.PostfixRedGamma(), "");
			}
		}

                                        	break;
		default:
			// An unlisted correction leaves both outputs null, so the check below fails as well.
			DBG.Assert(false, "GetPanelGCItemUserPickOrStringDefaultForCorrection() : Unexpected Correction");
			break;
	}

	// The comparison is true only when exactly one output is non-null. Both null or both set trips
	// the assert.
	DBG.Assert((null != opt) != (null != opt2), "GetPanelGCItemUserPickOrStringDefaultForCorrection() : One of the outputs should be nullptr");

	// Both values go into the result as they stand, with one of them null.
	return new QDCMTYPES.PanelGCDefaultItem(opt, opt2);
}
}
}
