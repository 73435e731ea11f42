using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The program's options, a key/value configuration built once at start.
    /// </summary>
    internal sealed class AppOptions : Config
    {
        private static AppOptions sInstance = null;

        private AppOptions()
        {
        }

        public static AppOptions Get()
        {
            if (sInstance == null)
            {
                sInstance = new AppOptions();
            }

            return sInstance;
        }

        /// <summary>
        /// The value of an option, empty where none is set.
        /// </summary>
        public string GetOption(string key)
        {
            return GetConfig(key);
        }
    }
}
