using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// A measuring probe as the program sees it: the name it was chosen by, its connection and the
    /// config values applied to it.
    /// </summary>
    abstract class Probe
    {
        public string Name { get; set; }

        public bool IsConnected { get; protected set; }

        /// <summary>
        /// The values applied through Config, by name, in the order first applied.
        /// </summary>
        public NamedList<object> Configs { get; } = new NamedList<object>();

        public abstract void Connect();

        public abstract void Disconnect();

        /// <summary>
        /// Keeps the value under its name; with apply set, the connected probe gets it too.
        /// </summary>
        public abstract void Config(string name, object value, bool apply);
    }
}
