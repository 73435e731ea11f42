/*
 * Sets up the gamut panel page each time it is shown, picking gamma lists and default choices by
 * the current workflow. EnterView reads the workflow and device descriptor and reloads the source
 * and panel gamma lists through UpdateList only when the workflow changed since the last entry or
 * when ListOption shows the other kind of list is loaded. It then sets dither, test pattern
 * coverage and records the workflow in mActiveWorkFlow. The list loaders set ListOption, which
 * SetSourceGamma reads to turn a list index into a source gamma number.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    internal class GMPanelConfigView : PanelConfigView
    {
        /// <summary>
        /// Starts empty so the first entry never matches a workflow, and the lists are always
        /// loaded then.
        /// </summary>
        private string mActiveWorkFlow = "";
        /// <summary>
        /// Holds "GM5" or "NATIVE", set by the list loaders, to tell which kind of gamma list is
        /// loaded now.
        /// </summary>
        private string ListOption = "GM5";

        /// <summary>
        /// The default source gamma choices for every workflow except colour error estimation.
        /// </summary>
        protected string[] mGMSourceGamma = new string[] { "HDTV REC709", "PC / Internet (sRGB)", "SDTV REC601 (Gamma 2.2)" };

        public GMPanelConfigView()
        {
            InitializeComponent();
        }

       
        protected override void InitializeControl()
        {
            try
            {
                base.InitializeControl();

                // Both flags are switched on after base setup; EnterView may turn them off again
                // per workflow.
                GUIConfig.ShowCustomMode = true;
                GUIConfig.ShowOPR = true;
            }
            catch (Exception e)
            {
                // A failure here is logged and not rethrown, so the view is still created.
                LOG.Trace("Gamut Config - Initialization", e);
            }
        }

        public override void EnterView()
        {
            SuspendLayout();
            Pull();
            // The enum value is used as the list index, so the list order must follow the enum
            // order.
            listPanelType.SelectedIndex = (int)PanelVM.Get().Type;

            AppContext context = AppContext.Get();

            string curr = context.Workflow;
            bool hdrNote = false;

            // Reset on every entry because the HDR branch turns it off.
            GUIConfig.ShowCustomMode = true;
            DeviceService ds = DeviceService.Get();
            DeviceDescriptor desc = ds.GetDeviceDescriptor();

            // Without a device descriptor the view is left unfilled; layout is resumed before
            // returning.
            if (desc == null) { ResumeLayout(); return; }

            // Gray level stays off unless the custom panel gamma controls are shown, through the
            // ShowCustomPanelGamma override.
            EnableGrayLevel(false);

            // Reset on every entry because the HDR branch hides OPR.
            GUIConfig.ShowOPR = true;
            mPipeVM.Enable("tp_coverage", desc.SupportCoverageAdjust);
            ShowTestPatternCoverage(desc.SupportCoverageAdjust);
            int coverage = mPipeVM.TestPattern.Coverage;

            switch (curr)
            {
                case "WORKFLOW_HDR":
                    {
                        GUIConfig.ShowCustomMode = false;
                        ShowRow(this.tableMain, listPanelType, false);
                        ShowCustomMode(false);

                        // Defaults are applied only on a workflow change, so choices made earlier
                        // in the same workflow survive re-entry.
                        if (mActiveWorkFlow != curr)
                        {
                            UpdateList("SourceGammaList");
                            UpdateList("PanelGammaList");
                            listContentGamma.SelectedIndex = 2;
                            listPanelGamma.SelectedIndex = 2;
                            // Index 1 when the device supports 10-bit test patterns, otherwise 0.
                            listBitDepth.SelectedIndex = desc.Support10BitTP ? 1 : 0;
                            mCustomPanelGammaIndex = 3;
                            mGammaListIndex = 0;
                         }

                        // HDR uses its own coverage value in place of the test pattern coverage
                        // read above.
                        coverage = mPipeVM.TestPatternCoverageHDR;
                        hdrNote = true;
                        if (mGammaListIndex == 0)
                        {
                            CustomHDRMode();
                        }
                        GUIConfig.ShowOPR = false;
                        break;
                    }

                case "WORKFLOW_COLOR_ERROR_ESTIMATION":
                    {
                        ShowRow(this.tableMain, listPanelType, true);

                        // Reloads when the loaded lists are of the GM5 kind, for example after the
                        // HDR or default workflow, even if the workflow looks unchanged.
                        if ((ListOption != "NATIVE") || (mActiveWorkFlow != curr))
                        {
                            UpdateList("SourceGammaList");
                            UpdateList("PanelGammaList");
                            listContentGamma.SelectedIndex = 0;
                            listPanelGamma.SelectedIndex = 0;
                            mCustomPanelGammaIndex = 4;
                            mGammaListIndex = 0;
                        }
                        ShowPanelGamma(true);
                        break;
                    }

                default:
                    {
                        ShowRow(this.tableMain, listPanelType, true);

                        // Same check as above, but for the GM5 kind of list.
                        if ((ListOption != "GM5") || (mActiveWorkFlow != curr))
                        {
                            UpdateList("SourceGammaList");
                            UpdateList("PanelGammaList");
                            listContentGamma.SelectedIndex = 2;
                            listPanelGamma.SelectedIndex = 2;
                            mCustomPanelGammaIndex = 3;
                            mGammaListIndex = 0;
                        }
                        ShowPanelGamma(true);
                        break;
                    }
            }

            ShowHDRNote(hdrNote);

            ConfigIgcDither(true);
            CheckDeviceInfo(desc);
            ApplyDither();

            // Stored coverage is ten times the track bar scale: 250 gives 25, while anything under
            // 10 gives 0 and is raised to 1.
            coverage /= 10;
            trackTPC.Value = coverage <= 0 ? 1 : coverage;
            // Called directly so the coverage handling runs even when setting Value raises no
            // change event.
            HandleTPCoverage(this, EventArgs.Empty);

            // Recorded only after a full setup; the early return without a descriptor leaves it as
            // it was, so the next entry still sees a change.
            mActiveWorkFlow = curr;

            ResumeLayout();
        }

        /// <summary>
        /// The values on the page go to the pipe configuration as it is left, for the run that
        /// follows.
        /// </summary>
        public override void LeaveView()
        {
            Pull();
        }

        /// <summary>
        /// Next starts the workflow's gamut run with the values on the page (the HDR page runs its
        /// own); its outcome reaches the colour error page as a "Gamut" change.
        /// </summary>
        public override void OnNext()
        {
            if (AppContext.Get().Workflow == "WORKFLOW_HDR") return;
            Pull();
            GamutMapVM.Get().RunCalibration();
        }

        protected override void ShowCustomPanelGamma(bool enable)
        {
            base.ShowCustomPanelGamma(enable);
            // Gray level controls follow the custom panel gamma controls.
            EnableGrayLevel(enable);
        }

        protected override void UpdateList(string name)
        {
            switch (name)
            {
                case "SourceGammaList":
                    InitSourceGammaList();
                    break;

                case "PanelGammaList":
                    InitPanelGammaList();
                    // After loading, the custom panel gamma controls are hidden, which also
                    // disables gray level.
                    ShowCustomPanelGamma(false);
                    break;

                default:
                    base.UpdateList(name);
                    break;

            }
        }


        private void InitSourceGammaList()
        {
            string[] names = mGMSourceGamma;
            AppContext context = AppContext.Get();

            switch (context.Workflow)
            {
                case "WORKFLOW_COLOR_ERROR_ESTIMATION":
                    // Loading a list also sets ListOption, which EnterView and SetSourceGamma read
                    // later.
                    names = mGM5VM.NativeSourceGammaList;
                    ListOption = "NATIVE";
                    break;

                default:
                    names = mGMSourceGamma;
                    ListOption = "GM5";
                    break;
            }
            
            LoadSourceGamma(names);
        }

        private void InitPanelGammaList()
        {
            string[] names = null;
            AppContext context = AppContext.Get();

            switch (context.Workflow)
            {
                case "WORKFLOW_COLOR_ERROR_ESTIMATION":
                    names = mGM5VM.NativePanelGammaList;
                    ListOption = "NATIVE";
                    break;

                default:
                    names = mGM5VM.PanelGammaList;
                    ListOption = "GM5";
                    break;
            }

            LoadPanelGamma(names);
        }

        protected override void SetSourceGamma()
        {
            int index = listContentGamma.SelectedIndex;

            // GM5 lists are numbered from 1, native lists from 0: index 2 ("SDTV REC601 (Gamma
            // 2.2)") sends 3 with GM5, while native index 2 sends 2.
            int sg = (ListOption == "GM5" ? (index + 1) : index);

            mPipeVM.SetSourceGamma(sg, false);

            string item = listContentGamma.SelectedItem.ToString();
            // The shown text is stored, not the gamma number sent above.
            mSetVM.Add("Content Gamma", item);
        }

        /// <summary>
        /// Designer layout: fixed 696 by 780 size with margins; layout is suspended while the
        /// properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GMPanelConfigView
            // 
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "GMPanelConfigView";
            this.Size = new System.Drawing.Size(696, 780);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
