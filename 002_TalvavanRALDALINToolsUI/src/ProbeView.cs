/*
 * Hosts the probe-selection step of a workflow. The combo box is filled from ProbeVM, and each
 * selection shows or hides the memory-channel controls and notes for that probe. The Connect
 * button connects or disconnects through ProbeVM, and the Next step is allowed only after a
 * successful connect. SaveSetting writes the selected probe and its configs to XML, and
 * LoadSetting restores them by reconnecting. EnterView removes or restores the simulator entry
 * depending on the active workflow.
 */
using Talvavan.RALDALIN.Tools.Framework;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Talvavan.RALDALIN.Tools.UI
{
    internal sealed partial class ProbeView : WorkflowView
    {
        ProbeVM mVM = null;
        string[] mList = null;
        /// <summary>
        /// Set only while LoadSetting runs, so HandleChannelChanged does not push channel values
        /// while a saved setup is being restored.
        /// </summary>
        bool flagLoading = false;
        Dictionary<string, string> mSettings = new Dictionary<string, string>();
        public ProbeView()
        {
            InitializeComponent();
            InitializeControls();
        }
        void InitializeControls()
        {
            try
            {
                mVM = ProbeVM.Get();
                lbStatus.Text = "";
                mAllowNext = false;
                // Subscribed before the list is loaded, so the first automatic selection in
                // LoadProbeList already configures the channel controls.
                listProbe.SelectedIndexChanged += HandleProbeSelection;
                // At startup the simulator is left out and the first real probe is selected.
                LoadProbeList(false);

            }
            catch (Exception ex)
            {
                LOG.Trace("Probe - Initialization", ex);
            }
        }

        void LoadProbeList(bool allowSimProbe = true)
        {
            // On an empty or null list the combo stays cleared and the simulator is not added
            // either.
            listProbe.Items.Clear();
            mList = mVM.ProbeList;

            if (mList == null || mList.Length == 0)
                return;

            listProbe.Items.AddRange(mList);
            if (allowSimProbe == true)
            {
                listProbe.Items.Add(mVM.SimProbe);
                listProbe.SelectedItem = mVM.SimProbe;
            }
            else
            {
                listProbe.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Chooses the channel range by the probe's display string, so a renamed entry falls
        /// through to the default case and hides the channel controls. For example, "CA-410" sets
        /// numCh to 0–99 and the range label to "Range [ 0 - 99 ]".
        /// </summary>
        void HandleProbeSelection(object sender, EventArgs e)
        {
            string probe = listProbe.SelectedItem as string;
            bool showSim = false;
            bool showUPRtek = false;
            switch (probe)
            {
                case "MSE+":
                    ConfigChannel(true, 0, 30);
                    break;

                case "CA-210/CA-310":
                case "CA-410":
                    ConfigChannel(true, 0, 99);
                    break;

                case "PR655/670/740":
                    ConfigChannel(false, 0, 0);
                    break;

                case "Hyperion":
                    ConfigChannel(true, 0, 30);
                    break;
                case "UPRtek MD100N":
                    ConfigChannel(true, 0, 19);
                    showUPRtek = true;
                    break;

                case "CM-A01":
                    ConfigChannel(false, 0, 0);
                    break;
                case "Simulator":
                    // Only the simulator case sets showSim, which reveals the test-only warning
                    // label.
                    ConfigChannel(false);
                    showSim = true;
                    break;
                default:
                    ConfigChannel(false);
                    break;
            }
            ShowControl(showSim, lbSim);
            ShowControl(showUPRtek, lbUPRTek);
        }
        /// <summary>
        /// With visible false, only the visibility changes; numCh keeps its previous limits and the
        /// range label keeps its previous text.
        /// </summary>
        void ConfigChannel(bool visible, int min = 0, int max = 100)
        {
            ShowControl(visible, lbChannelInfo);
            ShowControl(visible, numCh);
            if (visible == true)
            {
                numCh.Minimum = min;
                numCh.Maximum = max;
                string str = "Range [ " + min.ToString() + " - " + max.ToString() + " ]";
                lbChRange.Text = str;
            }
        }
        /// <summary>
        /// Hands the control to ShowRow on tableMain, so the visibility is applied through the
        /// table that holds the control.
        /// </summary>
        void ShowControl(bool visible, Control note)
        {
            this.ShowRow(tableMain, note, visible);
        }

        void HandleConnect(object sender, EventArgs e)
        {
            if (btnConnect.Enabled == false)
                return;
            // The button caption acts as the connection state: "Connect" means no probe is
            // connected.
            if (btnConnect.Text == "Connect")
                Connect();
            else
                Disconnect();
        }
        bool Connect()
        {
            string msg = string.Empty;
            string probe = listProbe.SelectedItem.ToString();
            lbStatus.Text = "Connecting " + probe + "...";
            // The button stays disabled for the whole attempt, and HandleConnect ignores clicks
            // while it is disabled.
            btnConnect.Enabled = false;
            try
            {
                if (mVM.Connect(probe) == true)
                {
                    btnConnect.Text = "Disconnect";
                    listProbe.Enabled = false;
                    msg = probe + " is connected.";
                    lbStatus.Text = msg;
                    AllowNext = true;
                    LOG.Info("Probe", msg);
                }
                else
                {
                    lbStatus.Text = "Unable to connect to " + probe;
                    LOG.Error("Probe", "Unable to connect to " + probe);
                }
            }
            catch
            {
                lbStatus.Text = "Unable to connect to " + probe;
                LOG.Error("Probe", "Unable to connect to " + probe);
            }
            // Runs whether or not the connect succeeded. The current numCh value is then sent as
            // the "Channel" config unless a load is in progress.
            btnConnect.Enabled = true;
            HandleChannelChanged(null, EventArgs.Empty);
            PostConnect();
            // The result comes from the view model, not from the branch taken above.
            return mVM.IsConnected;
        }

        void Disconnect()
        {
            mVM.Disconnect();
            btnConnect.Text = "Connect";
            listProbe.Enabled = true;
            string msg = "No probe is connected.";
            lbStatus.Text = msg;

            LOG.Info("Probe", msg);
            AllowNext = false;
            chkConfigLumin.Visible = false;
        }

        /// <summary>
        /// Offers the low-luminance checkbox only when a PR655FC probe is connected. Resetting it
        /// to unchecked raises CheckedChanged if it was checked, as it is by default, which sends
        /// aperture 2 to the probe.
        /// </summary>
        void PostConnect()
        {
            if (mVM.IsConnected == true && mVM.CurrentProbe is PR655FC)
            {
                chkConfigLumin.CheckState = CheckState.Unchecked;
                ShowControl(true, chkConfigLumin);
                chkConfigLumin.Visible = true;
            }
            else
            {
                ShowControl(false, chkConfigLumin);
            }
        }
        void HandleChannelChanged(object sender, EventArgs e)
        {
            if (flagLoading == true)
                return;
            int value = (int)numCh.Value;
            mVM.Config("Channel", value);
        }
        void HandleLowLuminanceCheckboxChanged(object sender, EventArgs e)
        {
            var probe = mVM.CurrentProbe;
            if (probe == null || probe.IsConnected == false)
                return;

            // Checked sends aperture value 0, and unchecked sends 2, both with the extra flag set
            // to true.
            if (chkConfigLumin.Checked == true)
                probe.Config("Aperture Select", 0, true);
            else
                probe.Config("Aperture Select", 2, true);

        }
        /// <summary>
        /// Writes a &lt;probe name index&gt; element with one &lt;config name&gt; child per entry
        /// in the current probe's Configs, each holding the value's ToString text.
        /// </summary>
        public override void SaveSetting(XElement xnode)
        {
            string name = listProbe.SelectedItem.ToString();
            string index = listProbe.SelectedIndex.ToString();
            XElement xmain = new XElement("probe", new XAttribute("name", name),
                                    new XAttribute("index", index));
            XElement xconfig = null;
            Probe probe = mVM.CurrentProbe;
            if (probe != null)
            {
                foreach (var config in probe.Configs.Keys)
                {
                    xconfig = new XElement("config", new XAttribute("name", config));
                    xconfig.Value = probe.Configs[config].ToString();
                    xmain.Add(xconfig);
                }
            }

            xnode.Add(xmain);
        }
        public override bool LoadSetting(XElement xnode)
        {
            XElement xconfig = xnode.Element("probe");
            if (xconfig == null)
                return false;
            flagLoading = true;

            try
            {
                // The probe is restored by its list index, not its saved name. The index therefore
                // depends on the list holding the same entries in the same order as when it was
                // saved.
                int index = int.Parse(xconfig.Attribute("index").Value);
                if (mVM.IsConnected)
                    Disconnect();
                // Setting the index raises HandleProbeSelection, which sets numCh's range before
                // Connect and before LoadConfig writes a channel value.
                listProbe.SelectedIndex = index;
                Connect();
                string name = string.Empty;
                string value = string.Empty;
                var configs = xconfig.Elements("config");
                foreach (var config in configs)
                {
                    name = config.Attribute("name").Value;
                    value = config.Value;
                    LoadConfig(name, value);
                }
            }
            catch
            {
                flagLoading = false;
                return false;
            }
            flagLoading = false;
            return mVM.IsConnected;
        }
        /// <summary>
        /// Only the "Channel" config is applied, and any other saved names are skipped. An
        /// unparsable value is ignored.
        /// </summary>
        private void LoadConfig(string name, string value)
        {
            string num = name;
            if (num != "Channel")
                return;
            int iValue = 0;
            try
            {
                iValue = int.Parse(value);
            }
            catch
            {
                return;
            }
            // A value outside numCh's current Minimum–Maximum makes NumericUpDown throw. That
            // exception reaches LoadSetting's catch, and the load returns false.
            numCh.Value = iValue;
            // Sent explicitly because flagLoading stops the ValueChanged handler from forwarding
            // it.
            mVM.Config(name, iValue);
            return;
        }




        public override void EnterView()
        {
            var ac = AppContext.Get();
            // The HDR workflow drops the simulator entry. In that case a connected simulator is
            // disconnected, and a simulator that is selected but not connected is replaced by a
            // reload that selects the first real probe.
            if (ac.Workflow == "WORKFLOW_HDR")
            {
                if (mVM.IsSimProbe == true)
                {
                    Disconnect();
                    LoadProbeList(false);   // Not adding/allowing sim probe
                }
                else       // Not sim Probe
                {
                    if ((string)listProbe.SelectedItem == mVM.SimProbe)
                    {
                        LoadProbeList(false);
                    }
                    else
                    {
                        listProbe.Items.Remove(mVM.SimProbe);
                    }
                }
            }
            else
            {
                // Other workflows put the simulator entry back once, without duplicates.
                if (listProbe.Items.Contains(mVM.SimProbe) == false)
                {
                    this.listProbe.Items.Add(this.mVM.SimProbe);
                }
            }
        }


    }
}
