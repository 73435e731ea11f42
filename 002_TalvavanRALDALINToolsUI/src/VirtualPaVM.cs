using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Holds the memory colours VirtualPaMemPane edits and sends them to the device.
    /// </summary>
    internal sealed class VirtualPaVM
    {
        private static VirtualPaVM sInstance = null;

        private VirtualPaVM()
        {
        }

        public static VirtualPaVM Get()
        {
            if (sInstance == null)
            {
                sInstance = new VirtualPaVM();
            }

            return sInstance;
        }

        public VirtualPaData Data { get; } = new VirtualPaData();

        /// <summary>
        /// Sets every memory colour block of the selected display to its memory colour.
        /// </summary>
        public void Apply()
        {
            foreach (VirtualPaData.MemColor mem in Data.MemColors)
            {
                Intent intent = new Intent("SET_PA_MEM");
                intent.SetData("subblock", mem.Subblock);
                intent.SetData("settings", mem.ToAdjs());
                intent.Run();
                if (intent.Status == IntentStatus.Error)
                {
                    LOG.Error("Memory Color", intent.GetData("message", mem.Subblock + ": not set"));
                }
            }
        }
    }
}
