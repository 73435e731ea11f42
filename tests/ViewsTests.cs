extern alias core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using QDCMTYPES;
using Talvavan.RALDALIN.Tools.Framework;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    /// <summary>
    /// The views plug-in as the program loads it (bin/views/QdcmViews.dll, with the services of
    /// bin/services started as Loader starts them). Each test builds one view, drives one of its
    /// controls and checks the intent the view sends; Recorder keeps those intents and answers
    /// the device-side questions the views ask.
    /// </summary>
    public class ViewsTests
    {
        static readonly Assembly Views;
        static readonly Recorder Sent = new Recorder();

        static ViewsTests()
        {
            MainFrame.Get();
            string dir = Path.GetDirectoryName(typeof(ViewsTests).Assembly.Location);
            // The services are started once per process: another test class may have started them.
            Intent probe = new Intent("SET_SAMPLE_STRING");
            probe.SetData("string", "probe");
            probe.Run();
            if (probe.GetData("response") == null)
            {
                Assembly services = Assembly.LoadFrom(Path.Combine(dir, "services", "QdcmService.dll"));
                foreach (Type t in services.GetTypes().Where(t => t.BaseType == typeof(Service)))
                    ((Service)services.CreateInstance(t.FullName)).Start();
            }
            Sent.Start();
            // The recorder is put first, so it sees each intent before a service (or another test
            // class's device) completes it.
            Type manager = typeof(Service).Assembly.GetType("Talvavan.RALDALIN.Tools.Framework.ServiceManager");
            object instance = manager.GetMethod("Get").Invoke(null, null);
            var list = (NamedList<Service>)manager.GetField("mServiceList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(instance);
            list.Keys.Remove(Sent.Name);
            list.Keys.Insert(0, Sent.Name);
            Views = Assembly.LoadFrom(Path.Combine(dir, "views", "QdcmViews.dll"));
        }

        /// <summary>Keeps the last intent of each action; answers device info and frame capture availability.</summary>
        class Recorder : Service
        {
            public readonly Dictionary<string, Intent> Last = new Dictionary<string, Intent>();

            public Recorder() : base("Views Test Recorder") { }

            protected override void RegisterHandlers()
            {
                foreach (string action in new[] { "SET_SAMPLE_STRING", "SET_SHARPNESS", "SET_PA_SIX_ZONE_SATURATION_ADJUSTMENT", "SET_PA_MEM_ZONE_SETTINGS",
                                                  "UPDATE_DITHER", "UPDATE_PA_DITHER", "FRAMECAPTURE_LOAD_FROM_FRAMECAPTURE_10BIT", "GET_DEVICE_INFO",
                                                  "GET_FRAME_PIXELS_FORMAT_AVAILABILITY", "GET_FRAME_SOURCE_MODE_AVAILABILITY" })
                    SetIntentHandler(action, Handle);
            }

            protected override void RegisterDataTypes() { }

            void Handle(Intent intent)
            {
                Last[intent.Action] = intent;
                switch (intent.Action)
                {
                    case "GET_DEVICE_INFO":
                        intent.SetData("mdp", "MDP5.1.7");
                        intent.SetData("has_frame_capture", true);
                        break;
                    case "GET_FRAME_PIXELS_FORMAT_AVAILABILITY":
                        intent.SetData("can_get_rgb080808", true);
                        intent.SetData("can_get_rgb101010", true);
                        intent.Status = IntentStatus.Done;
                        break;
                    case "GET_FRAME_SOURCE_MODE_AVAILABILITY":
                        intent.SetData("can_capture_dspp", true);
                        intent.SetData("can_capture_lm", false);
                        intent.Status = IntentStatus.Done;
                        break;
                }
            }
        }

        static Control View(string name)
        {
            return (Control)Views.CreateInstance("QdcmViews." + name);
        }

        static T Part<T>(object view, string field)
        {
            return (T)view.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
        }

        [Fact]
        public void SampleControlSendsTheTypedStringOnAnMdp517Device()
        {
            Control view = View("DynamicSample");
            Notification.Send("WORKFLOW_START");
            Control sample = Part<Panel>(view, "panelSub").Controls.Cast<Control>().Last();
            Part<TextBox>(sample, "textBoxString").Text = "hello";
            Part<Button>(sample, "buttonSend").PerformClick();

            Assert.Equal("hello", Sent.Last["SET_SAMPLE_STRING"].GetData("string"));
            Assert.Equal("[Sample Service] RECV:hello", Part<Label>(sample, "labelResponse").Text);
        }

        [Fact]
        public void SharpnessSliderSendsItsValue()
        {
            Control view = View("SharpnessControl");
            Part<TrackBar>(view, "trackBarSharpness").Value = 40;

            Assert.Equal(40, Sent.Last["SET_SHARPNESS"].GetData("value"));
        }

        [Fact]
        public void SixZoneSaturationSliderSendsTheAdjustment()
        {
            Control view = View("SixZonePA");
            Part<TrackBar>(view, "trackBarSaturation").Value = 25;

            Assert.Equal(25, Sent.Last["SET_PA_SIX_ZONE_SATURATION_ADJUSTMENT"].GetData("value"));
        }

        [Fact]
        public void MemoryColourHueSliderSendsTheZoneSettingsWithTheNewAdjustment()
        {
            Control view = View("MemoryColor");
            Part<TrackBar>(view, "trackBarHue").Value = 12;

            PA_MEM_COL_ADJS settings = (PA_MEM_COL_ADJS)Sent.Last["SET_PA_MEM_ZONE_SETTINGS"].GetData("settings");
            Assert.Equal(12, settings.GetAdjHue().adj);
            Assert.Equal(12m, Part<NumericUpDown>(view, "numericUpDownHueAdjust").Value);
        }

        [Fact]
        public void DitherEnableSendsTheDefaultsAndTheSavedSettingsComeBack()
        {
            Control view = View("Dither");
            Part<CheckBox>(view, "checkBoxEnable").Checked = true;
            Intent update = Sent.Last["UPDATE_DITHER"];
            Assert.Equal(true, update.GetData("enable"));
            Assert.Equal(core::LANROREX.DITHER_defaults.STRENGTH_HIGH, update.GetData("red"));
            Assert.Equal(16, ((uint[])update.GetData("matrix")).Length);

            XElement settings = new XElement("workflow");
            ((Talvavan.RALDALIN.Tools.UI.IWorkflowView)view).SaveSetting(settings);
            Part<ListBox>(view, "listBoxRedStrength").SelectedIndex = 3;
            Assert.Equal(core::LANROREX.DITHER_defaults.STRENGTH_OFF, Sent.Last["UPDATE_DITHER"].GetData("red"));

            Assert.True(((Talvavan.RALDALIN.Tools.UI.IWorkflowView)view).LoadSetting(settings));
            Assert.Equal(0, Part<ListBox>(view, "listBoxRedStrength").SelectedIndex);
            Assert.Equal(core::LANROREX.DITHER_defaults.STRENGTH_HIGH, Sent.Last["UPDATE_DITHER"].GetData("red"));
        }

        [Fact]
        public void DitherPaStrengthChoiceSendsItsCode()
        {
            Control view = View("DitherPA");
            Part<CheckBox>(view, "checkBoxEnable").Checked = true;
            Part<ComboBox>(view, "comboBoxStrength").Text = "4";

            Assert.Equal(3u, Sent.Last["UPDATE_PA_DITHER"].GetData("strength"));
        }

        [Fact]
        public void FrameCaptureOfTenBitsAsksForATenBitFrame()
        {
            Control view = View("FrameCaptureControl");
            Notification.Send("DEVICE_CONNECTED");
            Part<RadioButton>(view, "radioButtonFrameCap10bit").Checked = true;
            Part<Button>(view, "buttonCapture").PerformClick();

            Assert.Equal(FRAME_CAPTURE_SOURCE_MODE.FRAME_CAPTURE_SOURCE_MODE_DSPP,
                         Sent.Last["FRAMECAPTURE_LOAD_FROM_FRAMECAPTURE_10BIT"].GetData("capture_source"));
        }
    }
}
