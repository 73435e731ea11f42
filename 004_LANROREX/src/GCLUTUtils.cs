using System.IO;			// File
using QDCMTYPES;


namespace LANROREX
{
	public class GCLUTUtils
	{
		public GCLUTUtils()
        {

        }
		public static int LUTSIZE = 1024;

		/// <summary>
		/// Fills valsR, valsG and valsB from the three channel files of a 1024 PT (10 bit) LUT.
		/// </summary>
		public static bool PopulateGlobalGCLUTMemFromFile(string fileR, string fileG, string fileB, ushort[] valsR, ushort[] valsG, ushort[] valsB)
		{
			// Returns false as soon as any of the three files is missing, before any array is
			// touched.
			if (File.Exists(fileR) == false || File.Exists(fileG) == false || File.Exists(fileB) == false)
			{
				return false;
			}

			// Checked after the file test, so a null array with missing files also returns false,
			// the same result as a missing file.
			if (valsR == null || valsG == null || valsB == null)
                return false;
			
			
			// 1023 is the last index of a 1024 entry table. The && stops at the first channel that
			// fails, so on false the arrays for earlier channels may already be filled while later
			// ones are left as they were.
			if(Utils.GCLUTFile2Array(valsR, fileR, 1024 - 1) && Utils.GCLUTFile2Array(valsG, fileG, 1024 - 1) && Utils.GCLUTFile2Array(valsB, fileB, 1024 - 1))
				return true;
			else
				return false;
		}
		/// <summary>
		/// Runs the same checks and loads as PopulateGlobalGCLUTMemFromFile but into scratch arrays
		/// that are thrown away, so it only reports whether all three files load and leaves the
		/// caller's data untouched.
		/// </summary>
		public static bool CanUploadGlobalGCLUTfrom(string fileR, string fileG, string fileB)
		{
			if (File.Exists(fileR) == false || File.Exists(fileG) == false || File.Exists(fileB) == false)
			{
				return false;
			}
			// Each scratch table holds one 1024 entry channel, matching the size
			// PopulateGlobalGCLUTMemFromFile reads into.
			ushort[] valsR = new ushort[1024];
			ushort[] valsG = new ushort[1024];
			ushort[] valsB = new ushort[1024];

			if (Utils.GCLUTFile2Array(valsR, fileR, 1024 - 1) && Utils.GCLUTFile2Array(valsG, fileG, 1024 - 1) && Utils.GCLUTFile2Array(valsB, fileB, 1024 - 1))
				return true;
			else
				return false;
		}


		/// <summary>
		/// Returns the literal 1024 rather than LUTSIZE, so a change to LUTSIZE does not change
		/// this value.
		/// </summary>
		public static int GetGCLUTSize()
		{
			return 1024;
		}
		
		/// <summary>
		/// Sorts a correction mode into a panel gamma category. Fixed modes get a fixed category;
		/// the MSM, GHBM_CCT and MSM_Bin modes depend on the gamma picked for that mode in the
		/// display folder, so only those read displayFolder.
		/// </summary>
		public static CorrectionsModeCategoryForPanelGamma GetCorrectionsModeCategory(Correction correction, string displayFolder)
		{
			// Stays Invalid only when the correction reaches the default branch.
			CorrectionsModeCategoryForPanelGamma cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_Invalid;

			switch (correction)
			{
				// Modes in this group always report modulators disabled, whatever the display
				// folder holds.
				case Correction.Corr_None:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
					break;
				case Correction.Corr_TF_Only:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
					break;
				case Correction.Corr_CCT:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
					break;
				case Correction.Corr_AMOLED_Modulator:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
					break;
				case Correction.Corr_RP_Only:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
					break;
				case Correction.Corr_CCT_and_Modulator:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
					break;
				case Correction.Corr_CCT_and_RP:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
					break;
				case Correction.Corr_Interim_Ambient_Mode:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
					break;
				// Modes in this group always report modulators enabled, whatever the display
				// folder holds.
				case Correction.Corr_LTM:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.Corr_GHBM:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.Corr_COC:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.Corr_PTS:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.Corr_MSM_Fast_White:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.Corr_MSM_Max_White:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.Corr_MSM_Max_Vivid:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.Corr_LTM_Lux_Specific:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.Corr_LTM_Scene_Control:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.Corr_LTM_HDR:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.Corr_LTM_High_Power_Saving:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.Corr_LTM_Low_Power_Saving:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.Corr_LTM_SDR_High_Power_Saving:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.Corr_LTM_SDR_Low_Power_Saving:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				case Correction.Corr_LTM_SDR_HDR:
					cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
					break;
				// Each case below reads the picked gamma for its own correction from the display
				// folder on every call. Only gamma 2.1, 2.4, 2.5 or 2.6 gives enabled; any other
				// pick gives disabled.
				case Correction.Corr_MSM:
					{
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.Corr_MSM);
						// GetUserPickGamma is called up to four times here, so it is expected to
						// return the same value on each call.
						if (ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma21 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma24 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma25 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma26)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				case Correction.Corr_GHBM_CCT:
					{
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.Corr_GHBM_CCT);
						if (ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma21 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma24 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma25 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma26)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				case Correction.Corr_MSM_White_Point_Gamma_Correction:
					{
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.Corr_MSM_White_Point_Gamma_Correction);
						if (ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma21 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma24 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma25 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma26)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				case Correction.Corr_MSM_CCT_Enabled:
					{
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.Corr_MSM_CCT_Enabled);
						if (ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma21 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma24 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma25 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma26)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				case Correction.Corr_MSM_CE:
					{
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.Corr_MSM_CE);
						if (ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma21 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma24 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma25 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma26)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				case Correction.Corr_MSM_Bin1:
					{
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.Corr_MSM_Bin1);
						if (ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma21 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma24 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma25 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma26)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				case Correction.Corr_MSM_Bin2:
					{
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.Corr_MSM_Bin2);
						if (ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma21 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma24 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma25 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma26)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				case Correction.Corr_MSM_Bin3:
					{
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.Corr_MSM_Bin3);
						if (ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma21 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma24 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma25 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma26)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				case Correction.Corr_MSM_Bin4:
					{
						ItemUserPickGamma ipg = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, Correction.Corr_MSM_Bin4);
						if (ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma21 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma24 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma25 ||
							ipg.GetUserPickGamma() == UserPickGamma.UserPickGamma26)
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled;
						}
						else 
						{
							cmc = CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
						}
					}
					break;
				default:
					// If the assert does not stop execution, the Invalid value set above is
					// returned.
					DBG.Assert(false, "PanelGcControl_V1::GetCorrectionsModeCategory() : Unknown Correction");
					break;
			}

			return cmc;
		}
	}
}
