/*
 * Registers the activity's views when OnRegisterView runs, fourteen in all. Each helper creates
 * one control and wraps it in a ViewDescriptor with a display name, a Group, and category and
 * layer values. It then hands the descriptor to RegisterView. Every view gets layer Layer 1. The
 * three views in the Tools group (Panel Response Plot, Frame Capture, Histogram) get category
 * Tools, and the other eleven are in WorkflowItem with category Tune.
 */
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.Framework;

namespace QdcmViews
{
    public partial class MainActivity : Activity
    {
        /// <summary>
        /// The calls run in the order listed here, not the order the helpers are declared in; for
        /// example, frame capture is registered before histogram. Each helper builds a new control
        /// instance, so every run of this method creates fresh controls.
        /// </summary>
        protected override void OnRegisterView()
        {
            //add views to activity.
            RegisterSampleControl();  // create a register item , add a user control to workflow
            registerSharpnessView();
            registerPanelResponsePlotView();
            registerColorEnhPCC();
            registerPanelGcView();
            registerSixZonePA();
            registerMemoryColor();
            registerMultiZonePA();
            registerDither();
            registerDitherPA();
            registerGamut();
            registerFrameCapture();
            registerHistogramView();
            registerIGCToneAdjustment();
        }

        private void RegisterSampleControl()
        {
            // DynamicSample subscribes its notification handler in its own constructor, so the
            // handler is already registered before RegisterView is reached.
            DynamicSample ctrl = new DynamicSample();
            ViewDescriptor vd = new ViewDescriptor("Sample Control");
            vd.Group = "WorkflowItem";
            // View holds this already built control instance; the descriptor is given the control
            // rather than creating one.
            vd.View = ctrl;
            //custom properties
            vd.SetValue("category", "Tune");
            // Category and layer are free keys set through SetValue, unlike Group and View, which
            // are properties of the descriptor.
            vd.SetValue("layer", "Layer 1");
            // RegisterView is called last, after Group, View and both custom values are set, so
            // the descriptor is complete when it is handed over.
            RegisterView(vd);
        }

        private void registerSharpnessView()
        {
            // The constructor only builds the layout and hooks ValueChanged after the slider range
            // is set, so creating the control here sends no SET_SHARPNESS message.
            SharpnessControl ctrl = new SharpnessControl();
            ViewDescriptor vd = new ViewDescriptor("Sharpness");
            vd.Group = "WorkflowItem";
            vd.View = ctrl;
            //custom properties
            vd.SetValue("category", "Tune");
            vd.SetValue("layer", "Layer 1");
            RegisterView(vd);
        }

        private void registerPanelResponsePlotView()
        {
            PanelResponsePlotControl_V1 ctrl = new PanelResponsePlotControl_V1();
            ViewDescriptor vd = new ViewDescriptor("Panel Response Plot");
            // Placed in the Tools group rather than WorkflowItem, with category Tools to match.
            vd.Group = "Tools";
            vd.View = ctrl;
            //custom properties
            vd.SetValue("category", "Tools");
            vd.SetValue("layer", "Layer 1");
            RegisterView(vd);
        }
        private void registerColorEnhPCC()
        {
            ColorEnhPCCControl ctrl = new ColorEnhPCCControl();
            ViewDescriptor vd = new ViewDescriptor("Color Enhancement");
            vd.Group = "WorkflowItem";
            vd.View = ctrl;
            //custom properties
            vd.SetValue("category", "Tune");
            vd.SetValue("layer", "Layer 1");
            RegisterView(vd);
        }

        private void registerPanelGcView()
        {
            PanelGcControl_V1 ctrl = new PanelGcControl_V1();
            ViewDescriptor vd = new ViewDescriptor("Panel Gamma Correction");
            vd.Group = "WorkflowItem";
            vd.View = ctrl;
            //custom properties
            vd.SetValue("category", "Tune");
            vd.SetValue("layer", "Layer 1");
            RegisterView(vd);
        }

        private void registerSixZonePA()
        {
            SixZonePA ctrl = new SixZonePA();
            ViewDescriptor vd = new ViewDescriptor("Six Zone PA");
            vd.Group = "WorkflowItem";
            vd.View = ctrl;
            //custom properties
            vd.SetValue("category", "Tune");
            vd.SetValue("layer", "Layer 1");
            RegisterView(vd);
        }

        private void registerMemoryColor()
        {
            MemoryColor ctrl = new MemoryColor();
            ViewDescriptor vd = new ViewDescriptor("Memory Color");
            vd.Group = "WorkflowItem";
            vd.View = ctrl;
            //custom properties
            vd.SetValue("category", "Tune");
            vd.SetValue("layer", "Layer 1");
            RegisterView(vd);
        }

        private void registerMultiZonePA()
        {
            MultiZonePAControl ctrl = new MultiZonePAControl();
            ViewDescriptor vd = new ViewDescriptor("Multi-Zone PA");
            vd.Group = "WorkflowItem";
            vd.View = ctrl;
            //custom properties
            vd.SetValue("category", "Tune");
            vd.SetValue("layer", "Layer 1");
            RegisterView(vd);
        }

        private void registerDither()
        {
            Dither ctrl = new Dither();
            ViewDescriptor vd = new ViewDescriptor("Dither");
            vd.Group = "WorkflowItem";
            vd.View = ctrl;
            //custom properties
            vd.SetValue("category", "Tune");
            vd.SetValue("layer", "Layer 1");
            RegisterView(vd);
        }

        private void registerDitherPA()
        {
            DitherPA ctrl = new DitherPA();
            ViewDescriptor vd = new ViewDescriptor("Dither PA");
            vd.Group = "WorkflowItem";
            vd.View = ctrl;
            //custom properties
            vd.SetValue("category", "Tune");
            vd.SetValue("layer", "Layer 1");
            RegisterView(vd);
        }

        private void registerGamut()
        {
            GamutControl ctrl = new GamutControl();
            ViewDescriptor vd = new ViewDescriptor("Gamut");
            vd.Group = "WorkflowItem";
            vd.View = ctrl;
            //custom properties
            vd.SetValue("category", "Tune");
            vd.SetValue("layer", "Layer 1");
            RegisterView(vd);
        }

        private void registerHistogramView()
        {
            Histogram ctrl = new Histogram();
            ViewDescriptor vd = new ViewDescriptor("Histogram");
            // A Tools view like the panel response plot, so its category is Tools rather than
            // Tune.
            vd.Group = "Tools";
            vd.View = ctrl;
            //custom properties
            vd.SetValue("category", "Tools");
            vd.SetValue("layer", "Layer 1");
            RegisterView(vd);
        }

        private void registerFrameCapture()
        {
            FrameCaptureControl ctrl = new FrameCaptureControl();
            ViewDescriptor vd = new ViewDescriptor("Frame Capture");
            // Also a Tools view, with category Tools; the group and category values are paired the
            // same way in every helper.
            vd.Group = "Tools";
            vd.View = ctrl;
            //custom properties
            vd.SetValue("category", "Tools");
            vd.SetValue("layer", "Layer 1");
            RegisterView(vd);
        }

        private void registerIGCToneAdjustment()
        {
            // register a control which we can adjust tone for each channel
            IGCToneAdjustmentControl ctrl = new IGCToneAdjustmentControl();
            ViewDescriptor vd = new ViewDescriptor("Tone Adjustment");
            // Like the other WorkflowItem views, it gets category Tune and layer Layer 1.
            vd.Group = "WorkflowItem";
            vd.View = ctrl;
            //custom properties
            vd.SetValue("category", "Tune");
            vd.SetValue("layer", "Layer 1");
            RegisterView(vd);
        }
    }//end class
}
