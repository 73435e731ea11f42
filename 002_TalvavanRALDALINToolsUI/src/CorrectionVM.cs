using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using LANROREX;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The corrections the connected display's data folder holds (a subfolder per correction,
    /// named after it, with its calibration file) and the one engaged on the display, kept by
    /// name in the "correction" item of AppContext.
    /// </summary>
    internal sealed class CorrectionVM : ViewModel
    {
        private static CorrectionVM sInstance = null;

        /// <summary>
        /// The corrections CorrectionEngager does not engage (its default branch throws); the
        /// white point run uploads its own result.
        /// </summary>
        private static readonly QDCMTYPES.Correction[] sNotEngaged = {
            QDCMTYPES.Correction.WhitePoint, QDCMTYPES.Correction.TcomRgbR, QDCMTYPES.Correction.OSUrgbR,
            QDCMTYPES.Correction.OSUrgbRaw, QDCMTYPES.Correction.PowerCurve, QDCMTYPES.Correction.ColorChartRendering,
            QDCMTYPES.Correction.GM_PPB_3D, QDCMTYPES.Correction.GM_MCB, QDCMTYPES.Correction.unknown };

        private CorrectionVM()
        {
        }

        public static CorrectionVM Get()
        {
            if (sInstance == null)
            {
                sInstance = new CorrectionVM();
            }

            return sInstance;
        }

        /// <summary>
        /// Names of the corrections found in the data folder that CorrectionEngager engages; null
        /// while no device is connected.
        /// </summary>
        public List<string> List
        {
            get
            {
                DeviceService ds = DeviceService.Get();
                if (ds.SelectedDevice == null) return null;

                string folder = ds.GetDataFolder();
                List<string> list = new List<string>();
                if (!Directory.Exists(folder)) return list;

                foreach (string dir in Directory.GetDirectories(folder))
                {
                    string name = Path.GetFileName(dir);
                    QDCMTYPES.Correction correction = QDCMTYPES.StringToCorrectionMapper.MapToCorrection(name);
                    if (Array.IndexOf(sNotEngaged, correction) < 0 && File.Exists(PathFileBldr.CalibrationFile(folder, correction)))
                    {
                        list.Add(name);
                    }
                }
                list.Sort();
                return list;
            }
        }

        /// <summary>
        /// Name of the correction engaged last ("None" before any).
        /// </summary>
        public string Correction
        {
            get { return AppContext.Get().GetItem("correction", "None"); }
        }

        /// <summary>
        /// Engages a correction on the selected display through the core. Unless forced, the
        /// correction already engaged is not sent again.
        /// </summary>
        public void Apply(string name, bool force = false)
        {
            if (!force && name == Correction) return;

            FCDevice dev = DeviceService.Get().SelectedDevice;
            if (dev == null)
            {
                LOG.Warning("Correction", "No device connected");
                return;
            }

            try
            {
                CorrectionEngager.EngageCorrection(dev.MDP, AppContext.GetWorkSpace(), (ushort)dev.SelectedDisplayID, QDCMTYPES.StringToCorrectionMapper.MapToCorrection(name));
            }
            catch (Exception ex)
            {
                LOG.Trace("Correction", ex);
                LOG.Error("Correction", "Unable to apply correction " + name);
                return;
            }

            LOG.Info("Correction", "Applied correction " + name);
            AppContext.Get().SetItem("correction", name);
            Notification.Send("CORRECTION_CHANGED");
        }

        protected override void OnNotification(Notification note)
        {
            switch (note.ID)
            {
                case "DEVICE_CONNECTED":
                case "CALIBRATION_END":
                    OnPropertyChanged("CorrectionList");
                    break;
                case "CORRECTION_CHANGED":
                    OnPropertyChanged("Correction");
                    break;
            }
        }

        public override void SaveSetting(XElement xnode)
        {
            XmlFunc.Save(xnode, "correction", Correction);
        }

        /// <summary>
        /// Engages the correction the settings name; false when it names one the data folder
        /// does not hold.
        /// </summary>
        public override bool LoadSetting(XElement xnode)
        {
            string name = XmlFunc.LoadValue(xnode, "correction");
            if (string.IsNullOrEmpty(name) || name == "None") return true;

            List<string> list = List;
            if (list == null || !list.Contains(name)) return false;

            Apply(name, true);
            return true;
        }
    }
}
