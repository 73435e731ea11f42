namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Holds the measuring probe for the jobs that measure. Loader.LoadExternal builds it before the plug-ins load.
    /// </summary>
    internal sealed class ProbeService
    {
        private static ProbeService sInstance = null;

        private ProbeService()
        {
        }

        public static ProbeService Get()
        {
            if (sInstance == null)
            {
                sInstance = new ProbeService();
            }

            return sInstance;
        }
    }
}
