using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using LANROREX;
using QDCMTYPES;
using Talvavan.RALDALIN.Tools.CIE;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// View model of the validation view: the patch sets (the two built-in sets, five gray ramps,
    /// then the custom sets kept as PatchSets.xml in the workspace) and their measurement, each
    /// patch shown on the selected displays and read through the connected probe.
    /// </summary>
    class MeasureVM : ViewModel
    {
        private const string STAG = "Measure";
        private const string XML_FILENAME_PATCH_SETS = "PatchSets.xml";
        private const string XML_TAG_PATCH_SETS = "patch_sets";
        private const string XML_TAG_PATCH_SET = "patch_set";
        private const string XML_TAG_COLORS = "colors";
        private const string XML_ATTR_NAME = "name";
        private const string XML_ATTR_VERSION = "version";
        private const string XML_VERSION = "1.0";

        // Steps of the gray ramps listed after the two built-in sets
        private static readonly int[] sGrayRamps = { 5, 9, 11, 17, 21 };

        // Number of predefined sets; the custom sets follow them
        private int mNumOfPredefined = 0;

        private Thread mThread = null;

        public MeasureVM()
        {
            PatchSets.Add(PatchSet.Create(BuildInPatchSet.Macbeth));
            PatchSets.Add(PatchSet.Create(BuildInPatchSet.RGBW));
            foreach (int num in sGrayRamps)
            {
                PatchSets.Add(PatchSet.CreateGrayRamp(num));
            }
            mNumOfPredefined = PatchSets.Count;

            LoadPatchSets(GetPatchSetFile());
        }

        public List<PatchSet> PatchSets { get; } = new List<PatchSet>();

        public TaskProgress MeasureProgress { get; } = new TaskProgress();

        /// <summary>
        /// Results of the last measurement, in the order measured.
        /// </summary>
        public List<PatchMeasurement> Measurements { get; } = new List<PatchMeasurement>();

        public bool IsCustom(PatchSet set)
        {
            return PatchSets.IndexOf(set) >= mNumOfPredefined;
        }

        #region Custom patch sets

        public string GetPatchSetFile()
        {
            return Path.Combine(AppContext.GetWorkSpace(), XML_FILENAME_PATCH_SETS);
        }

        /// <summary>
        /// Lists a new set after the others, then keeps all custom sets in the workspace.
        /// </summary>
        public void SavePatchSet(PatchSet set)
        {
            if (!PatchSets.Contains(set))
            {
                PatchSets.Add(set);
            }

            SavePatchSets(GetPatchSetFile());
        }

        private void SavePatchSets(string filename)
        {
            var xnode = new XElement(XML_TAG_PATCH_SETS, new XAttribute(XML_ATTR_VERSION, XML_VERSION));
            foreach (PatchSet set in PatchSets.Skip(mNumOfPredefined))
            {
                var x = new XElement(XML_TAG_PATCH_SET, new XAttribute(XML_ATTR_NAME, set.Name));
                XmlFunc.SaveArray(x, XML_TAG_COLORS, set.ToRGB());
                xnode.Add(x);
            }

            var xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "true"), xnode);
            xdoc.Save(filename);
        }

        private void LoadPatchSets(string filename)
        {
            if (!File.Exists(filename))
                return;

            try
            {
                XDocument xdoc = XDocument.Load(filename);
                foreach (XElement x in xdoc.Root.Elements(XML_TAG_PATCH_SET))
                {
                    PatchSet set = PatchSet.Create(XmlFunc.LoadIntArray(x, XML_TAG_COLORS), (string)x.Attribute(XML_ATTR_NAME));
                    if (set != null)
                    {
                        PatchSets.Add(set);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Trace(STAG, ex);
            }
        }

        #endregion

        #region Measurement

        /// <summary>
        /// Measures every patch of the given sets in the background; "progress" and
        /// "measurements" change after each patch.
        /// </summary>
        public void Measure(List<PatchSet> sets)
        {
            // One measurement at a time
            if (mThread != null && mThread.IsAlive)
                return;

            List<ColorPatch> patches = sets.SelectMany(x => x.List).ToList();
            Measurements.Clear();
            MeasureProgress.Total = patches.Count;
            MeasureProgress.Progress = 0;
            OnPropertyChanged("measurements");
            OnPropertyChanged("progress");

            mThread = new Thread(() => Run(patches));
            mThread.IsBackground = true;
            mThread.Start();
        }

        private void Run(List<ColorPatch> patches)
        {
            FCDevice device = DeviceService.Get().SelectedDevice;
            if (device == null || ProbeService.Get().MeasuringProbe == null)
            {
                LOG.Error(STAG, "Connect the device and a probe before measuring");
                return;
            }

            try
            {
                // The display's white sets the luminance of the targets
                PointDouble3D white = MeasurePatch(device, new ColorPatch(255, 255, 255));
                foreach (ColorPatch patch in patches)
                {
                    PointDouble3D xyz = MeasurePatch(device, patch);
                    if (white == null || xyz == null)
                    {
                        LOG.Error(STAG, "The probe gave no reading for " + patch.ToString());
                        break;
                    }

                    PatchMeasurement m = new PatchMeasurement();
                    m.Patch = patch;
                    // CieXYZ is built from a chromaticity; the reading's own values replace it
                    m.Measurement = new CieXYZ(0.3127, 0.3290) { X = xyz.X, Y = xyz.Y, Z = xyz.Z };
                    m.DE = GetDE(patch, xyz, white);
                    Measurements.Add(m);
                    MeasureProgress.Progress++;
                    OnPropertyChanged("measurements");
                    OnPropertyChanged("progress");
                }
            }
            catch (Exception ex)
            {
                LOG.Trace(STAG, ex);
            }
            finally
            {
                device.MDP.EnableSolidColor(device.SelectedDisplays, false);
            }
        }

        // Shows the patch on the selected displays through the core, then reads it with the probe
        private PointDouble3D MeasurePatch(FCDevice device, ColorPatch patch)
        {
            ushort depth = (ushort)patch.BitDepth;
            ColorRGB fore = new ColorRGB((ushort)patch.ForeColor.R, (ushort)patch.ForeColor.G, (ushort)patch.ForeColor.B, depth);
            ColorRGB back = new ColorRGB((ushort)patch.BackColor.R, (ushort)patch.BackColor.G, (ushort)patch.BackColor.B, depth);
            device.MDP.SetColorPattern(device.SelectedDisplays, new ColorPattern(fore, patch.Coverage / 100.0, back));
            device.MDP.EnableSolidColor(device.SelectedDisplays, true);

            return ProbeService.Get().MeasureXYZ(patch.ForeColor.R, patch.ForeColor.G, patch.ForeColor.B);
        }

        /// <summary>
        /// DE2000 of a reading against the patch's sRGB colour, both against the D65 white at the
        /// luminance of the display's white.
        /// </summary>
        private static double GetDE(ColorPatch patch, PointDouble3D xyz, PointDouble3D white)
        {
            Converter cv = Converter.Get();
            double r = 0, g = 0, b = 0;
            double x = 0, y = 0, z = 0;
            double wx = 0, wy = 0, wz = 0;
            cv.Normalize(patch.ForeColor.R, patch.ForeColor.G, patch.ForeColor.B, ref r, ref g, ref b);
            cv.RGB2XYZ(r, g, b, ref x, ref y, ref z);
            cv.RGB2XYZ(1.0, 1.0, 1.0, ref wx, ref wy, ref wz);

            double lum = white.Y;
            PointDouble3D refWhite = new PointDouble3D(wx * lum, wy * lum, wz * lum);
            PointDouble3D target = new PointDouble3D(x * lum, y * lum, z * lum);
            PointDoubleLab lab = DCCGenericFunctions.XYZ2Lab(refWhite, xyz);
            PointDoubleLab labTarget = DCCGenericFunctions.XYZ2Lab(refWhite, target);

            return DCCGenericFunctions.CIEDE2000(lab, labTarget);
        }

        #endregion
    }
}
