/*
 * A view for choosing a target white point either as CIE 1931 (x, y) coordinates or as a color
 * temperature, keeping the two in step through the ColorManagment instance. Editing x or y
 * computes a temperature and either accepts the point (updating the chart and the temperature box)
 * or puts back the last accepted point; editing the temperature looks up x and y and pushes them
 * into the boxes and the chart. ApplySettings hands the chosen point to the WhitePointVM and
 * records a summary line in SettingsVM. SaveSetting and LoadSetting persist a "white_point"
 * element, and LoadSetting falls back to the WhitePointVM when that element is absent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.XPath;
using System.Xml.Linq;
using System.Timers;
using Talvavan.RALDALIN.Tools.Framework;
using System.Globalization;

namespace Talvavan.RALDALIN.Tools.UI
{
    internal partial class WhitePointSelectView : WorkflowView
    {
        #region Private Member
        protected WhitePointVM mWhiteVM = null;
        protected SettingsVM mSetVM = null;
         
        /// <summary>
        /// Last (x, y) pair that passed the temperature range check; HandleCIEChanged restores the
        /// boxes to it when a new entry is rejected.
        /// </summary>
        private float cieX = 0.3127f;
        private float cieY = 0.3290f;

        /// <summary>
        /// Inclusive bounds used by IsInRange, so 4000 K and 10000 K are both accepted; they are
        /// separate from the Min and Max of the temperature box.
        /// </summary>
        int minCT = 4000;
        int maxCT = 10000;

        /// <summary>
        /// Set for the whole of LoadSetting so that HandleCIEChanged does not check or roll back
        /// values that are being restored.
        /// </summary>
        private bool flagLoading = false;
        #endregion

        #region Constructors
        public WhitePointSelectView()
        {
            InitializeComponent();
            InitializeControls();
        }
        #endregion

        #region Class Methods
        protected virtual void InitializeControls()
        {
            try
            {
                InitText();

                mWhiteVM = WhitePointVM.Get();
                mSetVM = SettingsVM.Get();

                numX.ValueChanged += HandleCIEChanged;
                numY.ValueChanged += HandleCIEChanged;

                cieChart.AllowClick = false;
                cieChart.PointLocationChanged += HandleChartChanged;
            }
            catch (Exception x)
            {
                LOG.Trace("WP - Initialization", x);
            }
        }

        private void HandleChartChanged(object sender, EventArgs e)
        {
        }

        private void HandleCIEChanged(object sender, EventArgs e)
        {
            // When x/y editing is disabled, changes made by HandleTargetCT pass through without a
            // range check.
            if (flagLoading) return;

            if (!numX.Enabled) return;

            float x = (float)numX.Value;
            float y = (float)numY.Value;

            ColorManagment obj = ColorManagment.GetInstance();
            int ct = obj.CalculateCT(x, y);

            // For example, a pair that maps to 12000 K fails the check, so both boxes revert to
            // cieX and cieY and the chart keeps its previous point.
            if (IsInRange(ct))
            {
                cieX = x;
                cieY = y;
                cieChart.SetAdjustPoint(x, y);

                // Writing numCT fires HandleTargetCT, which writes x and y back and re-enters this
                // handler; the comparison stops the cycle once the computed temperature equals the
                // box value.
                if (numCT.Value != ct)
                {
                    numCT.Value = ct;
                }
            }
            else
            {
                numX.Value = (decimal)cieX;
                numY.Value = (decimal)cieY;
            }
        }

        private bool IsInRange(int ct)
        {
            return ct >= minCT && ct <= maxCT;
        }

        private void InitText()
        {
            string text = string.Empty;
            text += "To set target color temperature, input (x, y) coordinates of target\r\n";

            lbWP.Text = text;
        }

        private void Import(string filename)
        {
            if (!File.Exists(filename))
            {
                return;
            }

            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            StreamReader sr = new StreamReader(fs);

            string text = string.Empty;
            string[] texts = null;
            string ss = string.Empty;

            int cnt = 0;
            float[] xy = new float[9];

            while (!sr.EndOfStream)
            {
                text = sr.ReadLine();
                text = text.Trim();
                texts = text.Split(new string[] {" "}, StringSplitOptions.RemoveEmptyEntries);

                if (texts == null || texts.Length < 3)
                {
                    continue;
                }

                for (int i = 0; i < 3; i++)
                {
                    xy[cnt++] = float.Parse(texts[i]);
                }
            }
        }

        protected void EnableCustom(bool en)
        {

        }

        private void HandleTargetCT(object sender, EventArgs e)
        {
            if (numCT.Enabled)
            {
                ColorManagment obj = ColorManagment.GetInstance();

                int ct = (int)numCT.Value;

                double x = 0;
                double y = 0;

                // x and y are written only when LookupCT returns true; otherwise the boxes and the
                // chart keep their values.
                bool bRet = obj.LookupCT(ct, ref x, ref y);

                if (bRet)
                {
                    numX.Value = (decimal)x;
                    numY.Value = (decimal)y;

                    cieChart.SetAdjustPoint((float)x, (float)y);
                }
            }
        }

        protected void EnableCTChange(bool enable)
        {
            numCT.Enabled = enable;

            if (enable)
            {
                // Enabling the temperature box immediately recomputes x and y from its current
                // value.
                HandleTargetCT(this, EventArgs.Empty);
            }
        }

        protected void EnableXYChange(bool enable)
        {
            numX.Enabled = numY.Enabled = enable;
        }

        /// <summary>
        /// Apply White Point Adjustment target confirm information
        /// </summary>
        public override void ApplySettings()
        {
            string key = "Target White Point";
            // The key is passed to Remove before Add so the summary is stored under the same key
            // each time this runs.
            mSetVM.Remove(new string[] { key });

            decimal x = numX.Value;
            decimal y = numY.Value;
            int ct = (int)numCT.Value;

            mWhiteVM.SetTargetCT((float)x, (float)y);

            string strText = string.Empty;
            
            // With the defaults this builds "6500K  (x: 0.3127, y: 0.3290)".
            strText = numCT.Value.ToString() + "K";
            strText += "  (x: " + x.ToString("F4");
            strText += ", y: " + y.ToString("F4") + ")";

            mSetVM.Add(key, strText);
        }

        /// <summary>
        /// Save Setting To Task Page
        /// </summary>
        /// <param name="xnode">Task Page XML Node</param>
        public override void SaveSetting(XElement xnode)
        {
            //save wp adjust setting
            mWhiteVM.SaveSetting(xnode);

            //save wp setting
            XElement item = new XElement("white_point");
            SaveWhitePointSetting(item);
            xnode.Add(item);
        }

        /// <summary>
        /// Load Setting From Task Page
        /// </summary>
        /// <param name="xnode">Taskpage</param>
        public override bool LoadSetting(XElement xnode)
        {
            flagLoading = true;

            bool ret = false;
            // When there is no "white_point" element, the WhitePointVM reads the node and its
            // TargetCT and TargetWhite fill the boxes.
            XElement item = xnode.Element("white_point"); 
                     
            //wp not exist, go to legacy loading.
            if (item != null)
            {
                try
                {
                    LoadWhitePointSetting(item);
                }
                catch
                {
                    flagLoading = false;
                    return false;
                }
                
                flagLoading = false;
                ret = true;
            }            
            else
            {
                ret = mWhiteVM.LoadSetting(xnode);

                numCT.Value = (decimal)mWhiteVM.Config.TargetCT;
                float x = mWhiteVM.Config.TargetWhite.x;
                float y = mWhiteVM.Config.TargetWhite.y;
                numX.Value = (decimal)x;
                numY.Value = (decimal)y;
                cieChart.SetAdjustPoint(x, y);
            }
            flagLoading = false;
            return ret;
        }

        protected virtual void SaveWhitePointSetting(XElement item)
        {
	       XElement child = new XElement("target",
		       new XAttribute("x", numX.Value),
   	           new XAttribute("y", numY.Value));
	       // The temperature is stored as the element text and x and y as attributes, the layout
	       // LoadWhitePointSetting reads back.
	       child.Value = numCT.Value.ToString();
	       item.Add(child);
        }

        protected virtual void LoadWhitePointSetting(XElement item)
        {
	       XElement child = item.Element("target");
           if (child != null)
           {
        	      // x and y are parsed with the invariant culture, but the temperature text is
        	      // parsed with the current culture.
        	      decimal x = decimal.Parse(child.Attribute("x").Value, CultureInfo.InvariantCulture);
       	          decimal y = decimal.Parse(child.Attribute("y").Value, CultureInfo.InvariantCulture);
                decimal ct = decimal.Parse(child.Value);
        	
        	  // The temperature is set first because its handler overwrites x and y with looked-up
        	  // values; the stored x and y set afterwards replace them, and flagLoading keeps
        	  // HandleCIEChanged from rolling them back.
        	  numCT.Value = ct;
        	  numX.Value = x;
              numY.Value = y;
        	  cieChart.SetAdjustPoint((float)x, (float)y);
        	}
        }
        #endregion
    }
}
