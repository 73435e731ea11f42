using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using LANROREX;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The white point calibration of the connected display: the target the white point views
    /// set, the run through the core on the connected device and probe, and the report of the
    /// last run.
    /// </summary>
    internal sealed class WhitePointVM : ViewModel
    {
        private static WhitePointVM sInstance = null;
        private readonly WhitePointReport mReport = new WhitePointReport();
        private CalibrationResult mResult = CalibrationResult.Failed_Run_error;

        private WhitePointVM()
        {
            Config = new WhitePointConfig();
            TargetWhiteSelection = TargetWhiteOption.Custom;
        }

        public static WhitePointVM Get()
        {
            if (sInstance == null)
            {
                sInstance = new WhitePointVM();
            }

            return sInstance;
        }

        public WhitePointConfig Config { get; private set; }

        public TargetWhiteOption TargetWhiteSelection { get; set; }

        /// <summary>
        /// Estimate the panel gamma from a mid grey (LCD runs).
        /// </summary>
        public bool EstimateGamma { get; set; }

        /// <summary>
        /// The topics of the last run's log ("Native White Point", "Luminance Loss" ...), empty
        /// while a run goes on or after a failed one.
        /// </summary>
        public Dictionary<string, string> Report
        {
            get { return mReport.Report; }
        }

        /// <summary>
        /// The target white point; its colour temperature is the correlated one of (x, y).
        /// </summary>
        public void SetTargetCT(float x, float y)
        {
            Config.TargetWhite.x = x;
            Config.TargetWhite.y = y;
            Config.TargetCT = ColorManagment.GetInstance().CalculateCT(x, y);
        }

        /// <summary>
        /// Runs the calibration on a thread of its own, between CALIBRATION_START and
        /// CALIBRATION_END (CALIBRATION_FAIL when it fails); with wait, returns when it has ended.
        /// </summary>
        public void RunCalibration(bool wait)
        {
            mReport.Scan(null, WhitePointReportMode.LCD);

            Thread thd = new Thread(Calibrate);
            thd.Name = "WhitePoint";
            thd.IsBackground = true;
            thd.Start();
            if (wait)
            {
                thd.Join();
            }
        }

        /// <summary>
        /// The calibration block's white point run: the target at "x" and "y", else the black
        /// body at "color_temp", with "estimate_gamma"; returns the outcome when it has ended.
        /// </summary>
        public CalibrationResult Run(Intent job)
        {
            if (job.GetData("x") != null)
            {
                TargetWhiteSelection = TargetWhiteOption.Custom;
                SetTargetCT((float)job.GetData("x", 0.3127), (float)job.GetData("y", 0.329));
            }
            else if (job.GetData("color_temp") != null)
            {
                TargetWhiteSelection = TargetWhiteOption.UseBlackBodyWP;
                Config.TargetCT = job.GetData("color_temp", Config.TargetCT);
            }
            EstimateGamma = job.GetData("estimate_gamma", EstimateGamma);
            RunCalibration(true);
            return mResult;
        }

        private void Calibrate()
        {
            Notification.Send("CALIBRATION_START");
            CalibrationResult result = CalibrationResult.Failed_Run_error;
            try
            {
                FCDevice dev = DeviceService.Get().SelectedDevice;
                IMeasuringProbe probe = ProbeService.Get().MeasuringProbe;
                if (dev == null || probe == null)
                {
                    LOG.Error(TAG, dev == null ? "No display device connected." : "No colour probe connected.");
                }
                else
                {
                    bool oled = PanelVM.Get().Type == PanelType.OLED;
                    double x = Config.TargetWhite.x;
                    double y = Config.TargetWhite.y;
                    if (TargetWhiteSelection == TargetWhiteOption.UseBlackBodyWP)
                    {
                        ColorManagment.GetInstance().LookupCT(Config.TargetCT, ref x, ref y);
                    }

                    WhitePointContext ctx = WhitePointContext.Get();
                    ctx.SetEstimatedGamma(EstimateGamma);
                    result = ctx.Calibrate(dev.MDP, dev.SelectedDisplayID, probe, AppContext.GetWorkSpace(),
                                           oled ? UserPickDisplayTechnology.OLED : UserPickDisplayTechnology.LCD,
                                           oled && TargetWhiteSelection == TargetWhiteOption.UseNativeWP,
                                           (ushort)Config.TargetCT, x, y, null);
                    if (result == CalibrationResult.OK)
                    {
                        ScanReport(ctx.GetDisplayFolder(), oled ? WhitePointReportMode.OLED : WhitePointReportMode.LCD);
                    }
                    else
                    {
                        LOG.Error(TAG, "Calibration failed: " + result);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Trace(TAG, ex);
                result = CalibrationResult.Failed_Run_error;
            }

            mResult = result;
            Notification.Send(result == CalibrationResult.OK ? "CALIBRATION_END" : "CALIBRATION_FAIL");
        }

        /// <summary>
        /// The report reads the logs among the display folder's files; the run's page, which the
        /// core keeps encrypted, is written out under Reports as the report file to open.
        /// </summary>
        private void ScanReport(string folder, WhitePointReportMode mode)
        {
            Dictionary<string, string> content = new Dictionary<string, string>();
            foreach (string file in Directory.GetFiles(folder))
            {
                content[file] = FileUtils.GetStringFromFile(file, false);
            }
            mReport.Scan(content, mode);

            string page = Helpers.Action_GetHtmlContentFromHtmlFile(Helpers.Action_GetCalibModeHtmlFile(folder,
                mode == WhitePointReportMode.OLED ? "White_Point_(OLED)" : "White_Point"), false);
            if (page != null)
            {
                Directory.CreateDirectory(folder + "\\Reports");
                string report = folder + "\\Reports\\Report_WhitePoint_" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".html";
                File.WriteAllText(report, page);
                ReportVM.Get().FileName = report;
            }
        }

        public override void SaveSetting(XElement xnode)
        {
            xnode.Add(SerializeXML(Config));
        }

        public override bool LoadSetting(XElement xnode)
        {
            XElement node = XmlFunc.Load(xnode, "wp_adjust");
            if (node == null)
            {
                return false;
            }

            Config = DeserializeXML<WhitePointConfig>(node);
            return true;
        }

        const string TAG = "White Point";
    }
}
