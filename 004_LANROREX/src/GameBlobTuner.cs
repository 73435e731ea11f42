/*
 * Builds a GameBlobConfig, serializes it with writeToStr and sends it through SetGameBlobParams,
 * mapping SUCCESS to true. Disable sends a default config with the blob flag off. AdjustParams
 * fills the config from params and adds color and memory-color fields only when the game blob
 * feature is PRESENT.
 */
namespace LANROREX
{
	public class GameBlobTuner
	{
		public static bool Disable(IApiMDP apiMDP, string displayFolder)
		{
			bool retVal = true;

			GameBlobConfig gb_conf = new GameBlobConfig();

			bool is_GameBlob_enabled = false;
			string blobStr = gb_conf.writeToStr(null, is_GameBlob_enabled);
			retVal = (DCCM.RESULT.SUCCESS == BridgeToPartner.SetGameBlobParams(apiMDP, null, blobStr, is_GameBlob_enabled)) ? true : false;
			return retVal;
		}

		public static bool AdjustParams(IApiMDP apiMDP, string displayFolder, QDCMTYPES.GameBlobParams @params)
		{
			if (apiMDP != null && displayFolder != null && @params != null)
			{
				GameBlobConfig gb_conf = new GameBlobConfig();
				gb_conf.deConfig.sharp = @params.sharpness;
				gb_conf.deBlend = @params.frequency;
				gb_conf.deConfig.clip = @params.dering_strength;

				if (apiMDP.GetFeatureSupport_GAME_BLOB() == FeatureSupport_GAME_BLOB.PRESENT)
				{
					gb_conf.hue = @params.hue;
					gb_conf.saturation = @params.saturation;
					gb_conf.contrast = @params.contrast;
					gb_conf.value = @params.brightness;
					gb_conf.ltm_strength = (disp_game_blob_ltm_strength)@params.ltm;

					QDCMTYPES.PA_MEM_COL_ADJS adj = @params.adjs_skin;
					if (adj != null)
					{
						gb_conf.memory_color_skin = adj;
						// Negative hue region bounds are shifted by 360, so a regionMin of -20
						// becomes 340. Sky gets the same shift; foliage does not.
						if (gb_conf.memory_color_skin.GetAdjHue().regionMin < 0)
							gb_conf.memory_color_skin.GetAdjHue().regionMin += 360;
						if (gb_conf.memory_color_skin.GetAdjHue().regionMax < 0)
							gb_conf.memory_color_skin.GetAdjHue().regionMax += 360;
					}

					adj = @params.adjs_sky;
					if (adj != null)
					{
						gb_conf.memory_color_sky = adj;
						if (gb_conf.memory_color_sky.GetAdjHue().regionMin < 0)
							gb_conf.memory_color_sky.GetAdjHue().regionMin += 360;
						if (gb_conf.memory_color_sky.GetAdjHue().regionMax < 0)
							gb_conf.memory_color_sky.GetAdjHue().regionMax += 360;
					}

					adj = @params.adjs_foliage;
					if (adj != null)
					{
						gb_conf.memory_color_foliage = adj;
					}
				}

				// Enable flags follow the filled-in settings. The flag passed to SetGameBlobParams
				// is read from the config after this call.
				gb_conf.setEnableFlagsAccordingToSettings();

				string blobStr = gb_conf.writeToStr(null, false);

				// A null string returns false without contacting the device.
				if (blobStr == null)
					return false;
				return (DCCM.RESULT.SUCCESS == BridgeToPartner.SetGameBlobParams(apiMDP, null, blobStr, gb_conf.is_GameBlob_enabled)) ? true : false;
			}
			DBG.Assert(false, "Nullptr data");
			return false;
		}
	}
}
