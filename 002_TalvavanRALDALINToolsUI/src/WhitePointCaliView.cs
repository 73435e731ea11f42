/*
 * Provides the white-point calibration page of a wizard, extending WhitePointSelectView with a
 * target-mode list and a gamma-estimate checkbox. EnterView reads the current panel type and
 * rebuilds the target list when that type changes or the list is empty. Each target selection is
 * mapped to a TargetWhiteOption on mWhiteVM, which decides which x/y and colour-temperature inputs
 * are editable. ApplySettings writes the entered values into mWhiteVM and records summary lines in
 * mSetVM, and OnNext applies them before starting the calibration.
 */
using System;

namespace Talvavan.RALDALIN.Tools.UI
{
    class WhitePointCaliView : WhitePointSelectView
    {
        /// <summary>
        /// Starts as LCD; EnterView compares it with the current panel's type to decide whether to
        /// rebuild the list.
        /// </summary>
        PanelType mPanelType = PanelType.LCD;

        public WhitePointCaliView()
        {
            InitializeComponent(); InitializeList();
        }

        void InitializeList()
        {
            this.listTarget.SelectedIndexChanged += new EventHandler(HandleTargetOption);
            this.chkEstimate.CheckedChanged += new EventHandler(HandleEstimateGamma);
        }

        void HandleEstimateGamma(object sender, EventArgs e)
        {
            mWhiteVM.EstimateGamma = this.chkEstimate.Checked;
        }

        void InitList(PanelType type)
        {
            string[] items = null;
            listTarget.Items.Clear();

            if (type == PanelType.LCD)
            {
                lbTarget.Visible = false;
                listTarget.Visible = false;
                // An LCD leaves the list hidden and empty, so the handler is called directly;
                // MapOption then yields Custom and the custom inputs are enabled.
                HandleTargetOption(this, EventArgs.Empty);
            }
            else
            {
                items = new string[] { "Custom White Point", "Target Native White Point", "Target Black Body White Point" };
                lbTarget.Visible = true;
                listTarget.Visible = true;
                listTarget.Items.AddRange(items);
                // Setting the index raises SelectedIndexChanged, so HandleTargetOption runs and
                // applies Custom right away.
                listTarget.SelectedIndex = 0;
            }
        }

        TargetWhiteOption MapOption()
        {
            TargetWhiteOption[] options = null;

            if (mPanelType == PanelType.LCD)
            {
                return TargetWhiteOption.Custom;
            }
            else
            {
                // The order must match the item strings in InitList, because the selected index
                // picks the option; index 2 gives UseBlackBodyWP.
                options = new TargetWhiteOption[] 
                { TargetWhiteOption.Custom, TargetWhiteOption.UseNativeWP,TargetWhiteOption.UseBlackBodyWP };

                var index = listTarget.SelectedIndex;
                return options[index];
            }
        }

        void HandleTargetOption(object sender, EventArgs e)
        {
            mWhiteVM.TargetWhiteSelection = MapOption();

            // Custom enables x/y but not CT, native disables every input, and black body enables
            // CT but not x/y.
            switch (mWhiteVM.TargetWhiteSelection)
            {
                case TargetWhiteOption.Custom:
                    EnableCustom(true);
                    EnableXYChange(true);
                    EnableCTChange(false);
                    break;
                case TargetWhiteOption.UseNativeWP:
                    EnableCustom(false);
                    EnableXYChange(false);
                    EnableCTChange(false);
                    break;
                case TargetWhiteOption.UseBlackBodyWP:
                    EnableCustom(true);
                    EnableXYChange(false);
                    EnableCTChange(true);
                    break;
            }
        }

        public override void EnterView()
        {
            base.EnterView();
            PanelVM curPanel = PanelVM.Get();
            // For an LCD the list stays empty, so every entry re-runs InitList and resets the
            // target to Custom.
            if (curPanel.Type != mPanelType || listTarget.Items.Count == 0)
            {
                mPanelType = curPanel.Type;
                InitList(mPanelType);
            }

            // Gamma estimation is offered only for LCD panels.
            chkEstimate.Visible = mPanelType == PanelType.LCD;
        }

        public override void ApplySettings()
        {
            mWhiteVM.EstimateGamma = chkEstimate.Checked;
            decimal x = numX.Value;
            decimal y = numY.Value;
            int ct = (int)numCT.Value;
            // x and y are always passed on, while the CT value is stored only when the target is a
            // black-body white point.
            mWhiteVM.SetTargetCT((float)x, (float)y);
            if (mWhiteVM.TargetWhiteSelection == TargetWhiteOption.UseBlackBodyWP) mWhiteVM.Config.TargetCT = ct;

            string settingVal = string.Empty;
            string title = "Target White Point";
            string titleEst = "Estimate Panel Gamma";

            // Removing both titles first keeps a single summary entry per title when settings are
            // applied again.
            mSetVM.Remove(title);
            mSetVM.Remove(titleEst);
            switch (mWhiteVM.TargetWhiteSelection)
            {
                case TargetWhiteOption.Custom:
                    settingVal = numCT.Value.ToString() + "K";
                    // F4 pads to four decimals, so an x of 0.329 is shown as 0.3290.
                    settingVal += "  (x: " + x.ToString("F4");
                    settingVal += ", y: " + y.ToString("F4") + ")";
                    break;
                case TargetWhiteOption.UseNativeWP:
                    settingVal = "Native";
                    break;
                case TargetWhiteOption.UseBlackBodyWP:
                    settingVal = "Black Body (" + numCT.Value + "K)";
                    break;
            }
            mSetVM.Add(title, settingVal);
            // The estimate line is added only while the checkbox is visible, that is, for an LCD.
            if (chkEstimate.Visible)
            {
                mSetVM.Add(titleEst, chkEstimate.Checked ? "Enabled" : "Disabled");
            }
        }

        /// <summary>
        /// Leaving the page applies the target and starts the calibration; the report page shows
        /// its outcome when it ends.
        /// </summary>
        public override void OnNext()
        {
            // Settings are applied first so the calibration runs with the target just entered.
            ApplySettings();
            mWhiteVM.RunCalibration(false);
        }

        void InitializeComponent()
        {
            this.panelTitle.SuspendLayout();
            this.SuspendLayout();
            this.panelA.Size = new System.Drawing.Size(355, 596);
            this.panelB.Size = new System.Drawing.Size(645, 596);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.Name = "WhitePointCaliView";
            this.Size = new System.Drawing.Size(1000, 656);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
