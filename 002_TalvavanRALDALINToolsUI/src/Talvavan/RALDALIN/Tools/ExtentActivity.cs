/*
 * Registers the QDCM debug pop-up as a view in the "Tools" group when the activity registers its
 * views. One instance is created at that point and handed to the view descriptor.
 */
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;

namespace Talvavan.RALDALIN.Tools
{
    class ExtentActivity : Activity
    {
        // Register View
        protected override void OnRegisterView()
        {
            RegisterDebugTools();
        }

        private void RegisterDebugTools()
        {
            DebugTool tool = new DebugTool();
            // The descriptor's name matches the form's window title.
            ViewDescriptor view = new ViewDescriptor("QDCM Debug");

            view.Group = "Tools";
            view.View = tool;
            // Category and layer are stored as string values alongside Group.
            view.SetValue("category", "Tools");
            view.SetValue("layer", "Layer 1");

            this.RegisterView(view);
        }
    }
}
