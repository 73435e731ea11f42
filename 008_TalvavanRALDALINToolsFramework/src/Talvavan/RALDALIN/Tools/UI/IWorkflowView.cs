/*
 * Contract for a workflow page: enter/leave hooks, next/back permissions, and settings saved to or
 * loaded from XML.
 */
namespace Talvavan.RALDALIN.Tools.UI
{
	using System.Xml.Linq;

	public interface IWorkflowView
	{
		void EnterView();
		void LeaveView();
		bool AllowNext { get; }
		bool AllowBack { get; }

		void SaveSetting(XElement xnode);
		bool LoadSetting(XElement xnode);

		void ApplyDefault();
		void ApplySettings();
	}
}
