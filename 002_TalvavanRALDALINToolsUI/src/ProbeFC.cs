using System;
using LANROREX;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// A probe the core measures with. Each probe type finds its core IMeasuringProbe; Connect
    /// opens it, Disconnect closes it, and config values reach it as its parameter values.
    /// </summary>
    abstract class ProbeFC : Probe
    {
        protected ProbeFC(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The opened core probe; null while not connected.
        /// </summary>
        public IMeasuringProbe MeasuringProbe { get; private set; }

        /// <summary>
        /// The core probe of this type that is attached, or null when there is none. A type whose
        /// core probe class is not in the build (see README) has none.
        /// </summary>
        protected virtual IMeasuringProbe FindProbe()
        {
            return null;
        }

        /// <summary>
        /// A probe that is missing, fails to open, or whose library or port is missing stays
        /// disconnected; the reason is logged.
        /// </summary>
        public override void Connect()
        {
            try
            {
                IMeasuringProbe probe = FindProbe();
                if (probe == null)
                {
                    LOG.Error("Probe", "No " + Name + " probe found.");
                }
                else if (probe.Open() == 1)
                {
                    MeasuringProbe = probe;
                    IsConnected = true;
                }
                else
                {
                    LOG.Error("Probe", Name + " did not open.");
                }
            }
            catch (Exception ex)
            {
                LOG.Trace("Probe", ex);
            }
        }

        public override void Disconnect()
        {
            if (MeasuringProbe != null)
            {
                MeasuringProbe.Close();
                MeasuringProbe = null;
            }
            IsConnected = false;
        }

        /// <summary>
        /// The core probe gets the value as the parameter value of that name (QdcmAdapter), which
        /// takes int values only.
        /// </summary>
        public override void Config(string name, object value, bool apply)
        {
            Configs[name] = value;
            if (apply && MeasuringProbe != null)
            {
                QdcmAdapter.Get().ConfigProbe(MeasuringProbe, name, value);
            }
        }
    }
}
