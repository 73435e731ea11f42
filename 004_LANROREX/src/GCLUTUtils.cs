/*
 * Loads and checks per-channel gamma-correction LUT files, and picks a panel-gamma corrections
 * mode category for a correction type. PopulateGlobalGCLUTMemFromFile and CanUploadGlobalGCLUTfrom
 * follow the same steps. First all three files must exist, then Utils.GCLUTFile2Array parses red,
 * green and blue in that order and stops at the first failure. The first method leaves the parsed
 * values in arrays the caller passes in; the second parses into local arrays only to report
 * success. GetCorrectionsModeCategory maps each Correction to a fixed category, or, for some
 * cases, to one chosen from a user-pick gamma read from a description file in the display folder.
 */
using System.IO;			// File
using QDCMTYPES;


namespace LANROREX
{
	public class GCLUTUtils
	{
		/// <summary>
		/// Holds no instance state; every member of the class is static.
		/// </summary>
		public GCLUTUtils()
        {

        }
		/// <summary>
		/// This field is public and writable, but the methods here use the literal 1024 instead.
		/// Changing it therefore alters neither the array sizes in CanUploadGlobalGCLUTfrom nor the
		/// value of GetGCLUTSize.
		/// </summary>
		public static int LUTSIZE = 1024;

		/// <summary>
		/// Fills valsR, valsG and valsB from the three channel files of a 1024 PT (10 bit) LUT.
		/// </summary>
		public static bool PopulateGlobalGCLUTMemFromFile(string fileR, string fileG, string fileB, ushort[] valsR, ushort[] valsG, ushort[] valsB)
		{
			// Missing files are rejected before the arrays are checked, so a missing file yields
			// false even when an array is also null, and nothing is read.
			if (File.Exists(fileR) == false || File.Exists(fileG) == false || File.Exists(fileB) == false)
			{
				return false;
			}

			// A null array for any channel returns false before any file is parsed, so all three
			// arrays stay untouched. Array lengths are not checked here.
			if (valsR == null || valsG == null || valsB == null)
                return false;
			
			
			// The && chain short-circuits. If red parsing fails, green and blue are never read,
			// and valsR may already have been written by the failed call. Each call passes 1023
			// (1024 - 1) as its last argument.
			if(Utils.GCLUTFile2Array(valsR, fileR, 1024 - 1) && Utils.GCLUTFile2Array(valsG, fileG, 1024 - 1) && Utils.GCLUTFile2Array(valsB, fileB, 1024 - 1))
				return true;
			else
				return false;
		}
		/// <summary>
		/// Runs the same existence check and three-channel parse as PopulateGlobalGCLUTMemFromFile,
		/// but into local arrays that are thrown away. It reports only whether all three files
		/// parse and leaves no data for the caller.
		/// </summary>
		public static bool CanUploadGlobalGCLUTfrom(string fileR, string fileG, string fileB)
		{
			if (File.Exists(fileR) == false || File.Exists(fileG) == false || File.Exists(fileB) == false)
			{
				return false;
			}
			// Sized with the literal 1024 rather than with LUTSIZE.
			ushort[] valsR = new ushort[1024];
			ushort[] valsG = new ushort[1024];
			ushort[] valsB = new ushort[1024];

			// Uses the same red, green, blue order and short-circuit as the populate method, so
			// the first failing channel decides the result.
			if (Utils.GCLUTFile2Array(valsR, fileR, 1024 - 1) && Utils.GCLUTFile2Array(valsG, fileG, 1024 - 1) && Utils.GCLUTFile2Array(valsB, fileB, 1024 - 1))
				return true;
			else
				return false;
		}


		/// <summary>
		/// Always returns 1024, whatever LUTSIZE holds.
		/// </summary>
		public static int GetGCLUTSize()
		{
			return 1024;
		}
		
		/// <summary>
		/// Maps a Correction to the category used for panel gamma. The fixed cases touch no files.
		/// The dynamic cases further down read displayFolder, so their result depends on that
		/// folder's contents when the method is called.
		/// </summary>
		public static CorrectionsModeCategoryForPanelGamma GetCorrectionsModeCategory(Correction correction, string displayFolder)
		{
			// The method returns this starting value only when the default branch runs, that is,
			// for a Correction not listed below.
			CorrectionsModeCategoryForPanelGamma cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_Invalid;

			switch (correction)
			{
				// DEFAULT through WPC_OLED always resolve to AnyTypeModulatorsDisabled, whatever
				// displayFolder holds.
				case Correction.DEFAULT:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
					break;
				case Correction.WhitePoint:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
					break;
				case Correction.AMOLED_3D_LUT:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
					break;
				case Correction.HARDWARE_GM:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
					break;
				case Correction.HW_AMOLED_1_0_7_4:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
					break;
				case Correction.HW_AMOLED_1_0_11_3:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
					break;
				case Correction.CUSTOM_WP:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
					break;
				case Correction.WPC_OLED:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
					break;
				// IGC_DSPP_FULL_GC_DSPP through HW_AMOLED_3_2_0_HDR always resolve to
				// SingleModelModulatorsEnabled, also without reading displayFolder.
				case Correction.IGC_DSPP_FULL_GC_DSPP:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_AA:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_CAM16:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_DC_REJ:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_NEW_CS:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.IGC_DSPP_FULL_GC_DSPP_INTERP_ADD_ONLY:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.HW_AMOLED_1_0_11_3_INTERP_ADD_ONLY:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD_DC_REJ:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD_DC_REJ:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.HPD_PANEL_WIEBE:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.HW_AMOLED_3_0_1_3_HDR:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.HW_AMOLED_3_2_0_HDR:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				// This is a dynamic case. The user-pick gamma for this same correction is read
				// from the GM description file in displayFolder. USER_PICK_GAMMA_2P1, 2P4, 2P5 or
				// 2P6 selects SingleModelModulatorsEnabled, and any other value selects
				// AnyTypeModulatorsDisabled. For example, a file giving 2P4 yields
				// SingleModelModulatorsEnabled, while any other gamma value disables the
				// modulators. Each later case repeats this test, passing its own Correction to the
				// lookup.
				case Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION_DYNAMIC:
					{
						// The Correction passed in matches the case label, so each dynamic case
						// reads its own entry from the description file.
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION_DYNAMIC);
						// GetUserPickGamma is called anew for each comparison instead of being
						// stored once, so up to four calls happen per lookup.
						if (ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P1 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P4 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P5 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P6)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							// This branch catches every gamma outside the four listed above, so a
							// new gamma value added elsewhere lands here unless it is added to the
							// condition.
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				// Applies the same four-value gamma test as the case above, looked up for
				// HW_AMOLED_3_0_1_3_HDR_ADD_ADD_AA.
				case Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_AA:
					{
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_AA);
						if (ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P1 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P4 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P5 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P6)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				// Applies the same test again, this time for the CAM16 variant of the 3_0_1_3 HDR
				// correction.
				case Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_CAM16:
					{
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_CAM16);
						if (ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P1 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P4 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P5 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P6)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				case Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_DC_REJ:
					{
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_DC_REJ);
						if (ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P1 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P4 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P5 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P6)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				case Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_NEW_CS:
					{
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_NEW_CS);
						if (ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P1 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P4 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P5 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P6)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				// HARDWARE_GM_HDR goes through the gamma test, unlike HARDWARE_GM above, which is
				// fixed to AnyTypeModulatorsDisabled.
				case Correction.HARDWARE_GM_HDR:
					{
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.HARDWARE_GM_HDR);
						if (ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P1 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P4 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P5 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P6)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				// HW_AMOLED_1_0_7_4_HDR_V2 is dynamic, while plain HW_AMOLED_1_0_7_4 above is
				// fixed to disabled.
				case Correction.HW_AMOLED_1_0_7_4_HDR_V2:
					{
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.HW_AMOLED_1_0_7_4_HDR_V2);
						if (ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P1 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P4 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P5 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P6)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				case Correction.HW_AMOLED_3_0_1_3_HDR_ADD_C:
					{
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.HW_AMOLED_3_0_1_3_HDR_ADD_C);
						if (ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P1 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P4 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P5 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P6)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				// This is the last dynamic case. The same four gamma values select
				// SingleModelModulatorsEnabled, and any other value disables the modulators.
				case Correction.HW_AMOLED_1_0_1_3_HDR:
					{
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.HW_AMOLED_1_0_1_3_HDR);
						if (ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P1 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P4 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P5 ||
							ipg.GetUserPickGamma() == UserPickGamma.USER_PICK_GAMMA_2P6)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				// A Correction with no case here calls DBG.Assert with a false condition and
				// message, then breaks. The method then returns the Invalid starting value.
				default:
					DBG.Assert(false, "PanelGcControl_V1::GetCorrectionsModeCategory() : Unknown Correction");
					break;
			}

			// Every listed case assigns one of the other two categories, so Invalid comes back
			// only from the default path.
			return cmc;
		}
	}
}
