/*
 * Declares a control that receives the capabilities and device settings to save and offers a
 * RefreshControls call.
 */
namespace LANROREX {
	public interface IApiModesManagerUsrCtrl
	{
		void SetGlobalCapabilitiesToSave(System.Collections.Generic.List<HWCapability> capabilities);
		void RefreshControls();
		void SetSettingsToSave(System.Collections.Generic.List<deviceSetting> settings);

	}
}
