namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The program's shared data lists. Loader.LoadExternal builds it before the plug-ins load.
    /// </summary>
    internal sealed class DataList
    {
        private static DataList sInstance = null;

        private DataList()
        {
        }

        public static DataList Get()
        {
            if (sInstance == null)
            {
                sInstance = new DataList();
            }

            return sInstance;
        }
    }
}
