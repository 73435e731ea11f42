/*
 * Routes a fixed set of display calibration, validation and measurement actions to one handler,
 * which dispatches each run to a view model and turns the result into the intent's status.
 * Registration has two parts: every action in the mode table gets the same handler, and some
 * actions also get their input fields described from the shared context. Runs are matched by the
 * intent's action string, so a name must appear exactly in the table and in the dispatch switch to
 * reach its view model.
 */
using LANROREX;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI.QdcmFC
{
    class Calibrator : SubBlock
    {
		/// <summary>
		/// Action names this sub-block answers. A name missing here never reaches
		/// HandleCalibration, even if the switch below handles it.
		/// </summary>
		protected string[] mModes = new string[]
		{
			"RUN_CALIBRATION_CCM_VERIFICATION",
			"RUN_CALIBRATION_WHITE_POINT",
			"RUN_VALIDATION_WHITE_POINT",
			"RUN_CALIBRATION_BACKLIGHT_BRIGHTNESS_MODULATION",
			"RUN_CALIBRATION_CROSSTALK",
			"RUN_CALIBRATION_CROSSTALK_GAMMA_2_2",
			"RUN_COLOR_ERROR_ESTIMATION",
			"RUN_CALIBRATION_NATIVE_COLOR_ERROR",
			"RUN_CALIBRATION_GRAYSCALE_TRACKING_VERIFICATION",
			"RUN_CALIBRATION_TONE_RESPONSE",
			"RUN_CALIBRATION_TONE_RESPONSE_LUT",
			"RUN_CALIBRATION_WIDE_GAMUT_MAPPING_MODE_5",
			"RUN_CALIBRATION_WIDE_GAMUT_MAPPING_MODE_4",
			"RUN_CALIBRATION_WIDE_GAMUT_MAPPING_MODE_3_OLED",
			"RUN_CALIBRATION_WIDE_GAMUT_MAPPING_MODE_3",
			"RUN_CALIBRATION_WIDE_GAMUT_MAPPING_MODE_2",
			"RUN_CALIBRATION_WIDE_GAMUT_MAPPING_MODE_1",
			"RUN_CALIBRATION_MODE_WIDE_GAMUT_MAPPING_TO_SRGB_ERROR_ESTIMATION",
			"RUN_CALIBRATION_GC_GT_WPC",
			"RUN_VALIDATION_GC_GT_WPC",
			"RUN_VALIDATION_GAMUT_MAP_SRGB_PCC",
			"RUN_CALIBRATION_HDR_PRE_CALI",
			"RUN_CALIBRATION_HDR_TONE_MAP",
			"RUN_CALIBRATION_HDR_VALIDATION",
			"RUN_MEASUREMENT_HDR_TMLUT"
		};

		public Calibrator()
		{
			base.Name = "Calibration";
		}

		protected override void RegisterHandlers()
		{
			for (int i = 0; i < mModes.Length; i++)
			{
				SetFCIntentHandler(mModes[i], HandleCalibration);
			}
		}

        /// <summary>
        /// Only the modes listed here get field descriptions. The description text for each field
        /// comes from the context, so modes that share a field such as patch_set also share its
        /// wording.
        /// </summary>
        protected override void RegisterDataTypes()
        {
            SetModeDataTypes("RUN_CALIBRATION_CCM_VERIFICATION", "patch_set", "gamma");
            SetModeDataTypes("RUN_CALIBRATION_CROSSTALK", "patch_set", "gamma");
			SetModeDataTypes("RUN_CALIBRATION_CROSSTALK_GAMMA_2_2", "patch_set", "gamma");
            SetModeDataTypes("RUN_CALIBRATION_GRAYSCALE_TRACKING_VERIFICATION", "oem_mode", "patch_set", "gamma", "enable_igc", "enable_pcc", "enable_argc", "enable_gamut");
            SetModeDataTypes("RUN_CALIBRATION_WHITE_POINT", "color_temp", "x", "y", "estimate_gamma");
            SetModeDataTypes("RUN_CALIBRATION_WIDE_GAMUT_MAPPING_MODE_3_OLED", "patch_set", "correction_type", "color_temp", "x", "y");
            SetModeDataTypes("RUN_CALIBRATION_WIDE_GAMUT_MAPPING_MODE_1", "patch_set", "correction_type", "color_temp", "x", "y");
            SetModeDataTypes("RUN_CALIBRATION_WIDE_GAMUT_MAPPING_MODE_2", "patch_set", "correction_type", "color_temp", "x", "y");
            SetModeDataTypes("RUN_CALIBRATION_WIDE_GAMUT_MAPPING_MODE_3", "patch_set", "correction_type", "color_temp", "x", "y");
            SetModeDataTypes("RUN_CALIBRATION_WIDE_GAMUT_MAPPING_MODE_4", "patch_set", "correction_type", "color_temp", "x", "y");
            SetModeDataTypes("RUN_CALIBRATION_MODE_WIDE_GAMUT_MAPPING_TO_SRGB_ERROR_ESTIMATION", "patch_set", "correction_type");
        }

        /// <summary>
        /// Passes the intent on without a null check.
        /// </summary>
        private void HandleCalibration(Intent intent)
        {
            RunCalibration(intent);
        }

        /// <summary>
        /// For each field name, asks the context for its description and records the pair under the
        /// mode. With no field names, nothing is recorded.
        /// </summary>
        private void SetModeDataTypes(string mode, params string[] data)
        {
            FCContext ctx = FCContext.Get();
            string info = string.Empty;

            for (int i = 0; i < data.Length; i++)
            {
                info = ctx.GetDataInfo(data[i]);
                SetDataType(mode, data[i], info);
            }
        }

		/// <summary>
		/// The HDR runs go to HdrVM, the sRGB gamut mapping and the colour error estimation to
		/// GamutMapVM and the white point to WhitePointVM, each run through the core's sequence.
		/// The core holds no calibration sequence to run for the other runs: each reports Error.
		/// </summary>
		protected virtual void RunCalibration(Intent intent)
		{
			// Assigned only on the two view-model branches. The default branch returns before the
			// status check, so this method sets no status for HDR runs.
			CalibrationResult result;
			switch (intent.Action)
			{
				case "RUN_CALIBRATION_WIDE_GAMUT_MAPPING_MODE_5":
				case "RUN_COLOR_ERROR_ESTIMATION":
					result = GamutMapVM.Get().Run(intent);
					break;
				case "RUN_CALIBRATION_WHITE_POINT":
					result = WhitePointVM.Get().Run(intent);
					break;
				default:
					if (HdrVM.IsHdrRun(intent.Action))
					{
						HdrVM.Get().Run(intent, mDevice);
						return;
					}
					intent.PostError(intent.Action + ": the core has no calibration sequence for this run");
					return;
			}
			// Any result other than OK becomes an error carrying the result's text. For example, a
			// failed RUN_CALIBRATION_WHITE_POINT posts "RUN_CALIBRATION_WHITE_POINT failed: "
			// followed by the result.
			if (result == CalibrationResult.OK)
			{
				intent.Status = IntentStatus.Done;
			}
			else
			{
				intent.PostError(intent.Action + " failed: " + result);
			}
		}
    }
}
