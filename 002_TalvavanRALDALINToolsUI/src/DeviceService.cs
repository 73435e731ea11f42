namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The bridge between the window and the display device. Loader.LoadExternal builds it before the plug-ins load.
    /// </summary>
    internal sealed class DeviceService
    {
        private static DeviceService sInstance = null;

        private DeviceService()
        {
        }

        public static DeviceService Get()
        {
            if (sInstance == null)
            {
                sInstance = new DeviceService();
            }

            return sInstance;
        }
    }
}
