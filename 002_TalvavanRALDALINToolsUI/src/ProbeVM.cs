/*
 * Keeps the one measurement probe the tools talk to. It turns a display name into a probe object,
 * connects it, announces the change with a notification and publishes it in the shared AppContext
 * under probe. Configuration values go to the connected probe and are also stored in a name-keyed
 * list for later lookup. LoadSetting restores a probe and its configs from an XML element,
 * reconnecting only when the saved type differs from the current one.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    class ProbeVM : ViewModel
    {
        //instance
        public static ProbeVM Get()
        {
            // Created on the first call and reused afterwards; the private constructor keeps this
            // the only entry point.
            if (sInstance == null)
            {
                sInstance = new ProbeVM();
            }
            return sInstance;
        }
        //construction
        private ProbeVM() 
        {
            Initialize();
        }

        //Initialize
        private void Initialize()
        {
        }

        //members
        public Probe CurrentProbe
        {
            get
            {
                return mProbe;
            }
        }

        public bool IsConnected
        {
            get
            {
                // Reports false instead of failing when no probe has been connected or Disconnect
                // has cleared it.
                if (CurrentProbe == null)
                    return false;

                return CurrentProbe.IsConnected;
            }
        }

        public bool IsSimProbe
        {
            get
            {
                if (CurrentProbe == null)
                    return false;

                // True only when the current probe object is a SimProbeFC, which Connect creates
                // for the name Simulator.
                return CurrentProbe is SimProbeFC;
            }
        }

        void LoadProbes()
        {
            // Asks the Loader for ProbeFC types and only writes each name to the console; the
            // result is not stored.
            Loader loader = Loader.Get();
            List<ProbeFC> probes = loader.LoadType<ProbeFC>(null);
            foreach (ProbeFC probe in probes)
            {
                Console.WriteLine(probe.Name);
            }
        }

        public string[] ProbeList
        {
            get
            {
                return mProbeList;
            }
        }

        public string SimProbe
        {
            get
            {
                return mSimProbe;
            }
        }

        public bool Connect(string type)
        {
            Probe probe = null;
            // Each name must match exactly, including case and punctuation; for example CA-410
            // creates a CA410FC, while an unknown name leaves probe null.
            switch (type)
            {
                case "MSE+":
                    probe = new BrontesFC();
                    break;
                case "Simulator":
                    probe = new SimProbeFC();
                    break;
                case "CA-210/CA-310":
                    probe = new CA310FC();
                    break;
                case "PR655/670/740":
                    probe = new PR655FC();
                    break;
                case "CS-2000":
                    probe = new CS2000FC();
                    break;
                case "CR-100/CR-250":
                    probe = new CR100FC();
                    break;
                case "Hyperion":
                    probe = new HyperionFC();
                    break;
                case "CA-410":
                    probe = new CA410FC();
                    break;
                case "UPRtek MD100N":
                    probe = new UPRtekMD100NFC();
                    break;
                case "CM-A01":
                    probe = new CMA01FC();
                    break;
            }
            
            // An unrecognised type returns false before anything changes, so any earlier probe
            // stays current.
            if (probe == null)
                return false;

            // Name is set to the display string so that LoadSetting can compare it with a saved
            // type. The new object replaces mProbe before Connect is tried.
            probe.Name = type;
            mProbe = probe;
            mProbe.Connect();
            // The connected notification is sent whether or not Connect succeeded; the AppContext
            // entry below is set only on success.
            SendNotification(true);

            AppContext ctx = AppContext.Get();
            if (probe.IsConnected)
            {
                ctx.SetItem("probe", mProbe);
            }

            return mProbe.IsConnected;
        }
        
        public void Disconnect()
        {
            // Does nothing when there is no probe or it is not connected, so mProbe and the
            // context entry stay as they are in that case.
            if (mProbe != null && mProbe.IsConnected)
            {
                mProbe.Disconnect();
                SendNotification(false);

                AppContext ctx = AppContext.Get();
                // Clears the shared entry and then the reference, so CurrentProbe and IsConnected
                // report no probe afterwards.
                ctx.SetItem("probe", null);
                mProbe = null;
            }
        }

        public object GetConfig(string name)
        {
            // Returns null for a name never set through Config. Disconnect does not clear
            // mConfigs, so stored values remain afterwards.
            return mConfigs.ContainsKey(name)? mConfigs[name] : null;
        }

        public void Config(string name, object value)
        {
            // While no probe is connected, settings are ignored: nothing is stored and no property
            // change is raised.
            if (mProbe != null && mProbe.IsConnected)
            {
                mProbe.Config(name, value, true);
                mConfigs[name]= value;
                OnPropertyChanged(name);
            }
        }

        void SendNotification(bool connect)
        {
            string action = connect? "PROBE_CONNECTED" : "PROBE_DISCONNECTED";
            Notification notif = new Notification(action);
            if (connect)
            {
                // Only the connect notification carries the probe object; the disconnect
                // notification carries no data.
                notif.SetData("probe", mProbe);
            }
            notif.Send();
        }

        public override bool LoadSetting(XElement xnode)
        {
            // Expects a probe child with a name attribute, holding config children that each have
            // a name attribute and their value as text; without a probe child it returns false.
            XElement xprobe = xnode.Element("probe");
            if (xprobe == null)
            {
                return false;
            }

            try
            {
                string type = xprobe.Attribute("name").Value;
                // A connected probe of the same type is kept as it is; a probe of a different type
                // is disconnected first so the saved type can be connected.
                if (IsConnected)
                {
                    if (CurrentProbe.Name != type)
                    {
                        Disconnect();
                    }
                }

                if (!IsConnected)
                    Connect(type);

                string name = string.Empty;
                string value = string.Empty;

                var configs = xprobe.Elements("config");
                foreach (XElement xconfig in configs)
                {
                    name = xconfig.Attribute("name").Value;
                    value = xconfig.Value;
                    // Values are passed on as the XML text strings, and Config drops them if the
                    // connection attempt failed.
                    Config(name, value);
                }                     
            }
            catch
            {
                // Any exception, such as one from a missing name attribute, ends loading with
                // false; configs applied before it stay applied.
                return false;
            }
            return IsConnected;
        }

        //members
        Probe mProbe = null;
        string mSimProbe = "Simulator";
        /// <summary>
        /// Lists the real probe types, each matching a case in Connect; Simulator is exposed
        /// separately through SimProbe.
        /// </summary>
        string[] mProbeList = new string[] { 
            "MSE+", 
            "CA-210/CA-310",
            "PR655/670/740",
            "CS-2000", 
            "CR-100/CR-250",
            "Hyperion", 
            "CA-410", 
            "UPRtek MD100N",
            "CM-A01",
        };

        //configs
        NamedList<object> mConfigs = new NamedList<object>();
        //instance
        static ProbeVM sInstance = null;
    }
}
