using System;
using System.IO;

namespace QDCMTYPES
{
    /// <summary>
    /// Holds either a colour enhancement preset or an extension file pick, in the same way as
    /// ItemUserPickGM. The file constructor sets the enum to USER_PICK_COLOR_ENH_PCC_UNKNOWN, the
    /// enum constructor leaves the file name null.
    /// </summary>
    public class ItemUserPickColorEnhPCC : IDisposable
    {
        private UserPickColorEnhPCC __eUserPickColorEnhPCC;
        private String __extensionFileColorEnhPCC;
        private FileStream __extensionFileStreamColorEnhPCC;

        private String __stringForGui;
        public override String ToString()
        {
            return __stringForGui;
        }

        // Constructor for when we start with an extensionFile for a PCC
        public ItemUserPickColorEnhPCC(String extensionFileColorEnhPCC)
        {
            __eUserPickColorEnhPCC = UserPickColorEnhPCC.USER_PICK_COLOR_ENH_PCC_UNKNOWN;
            __extensionFileColorEnhPCC = extensionFileColorEnhPCC;
            __stringForGui = Path.GetFileNameWithoutExtension(extensionFileColorEnhPCC);
        }

        // Constructor for when we start with an enum of UserPickColorEnhPCC
        public ItemUserPickColorEnhPCC(UserPickColorEnhPCC eUserPickColorEnhPCC)
        {
            __eUserPickColorEnhPCC = eUserPickColorEnhPCC;
            __stringForGui = UserPickColorEnhPCCToStringMapper.MapToUserString(eUserPickColorEnhPCC);
        }

        /// <summary>
        /// Releases the file lock if Dispose was never called.
        /// </summary>
        ~ItemUserPickColorEnhPCC()
        {
            UnlockExtensionFile();
        }

        protected virtual void Dispose(Boolean disposing)
        {
            UnlockExtensionFile();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Functions:
        public UserPickColorEnhPCC GetUserPickColorEnhPCC()
        {
            return __eUserPickColorEnhPCC;
        }

        public String GetExtensionFileColorEnhPCC()
        {
            return __extensionFileColorEnhPCC;
        }

        /// <summary>
        /// Two picks match when the enum, the file name and the GUI text all match. null matches
        /// only null.
        /// </summary>
        public static bool operator ==(ItemUserPickColorEnhPCC a, ItemUserPickColorEnhPCC b)
        {
            if ((object)a == null || (object)b == null)
                return (object)a == (object)b;
            return a.__eUserPickColorEnhPCC == b.__eUserPickColorEnhPCC &&
                   a.__extensionFileColorEnhPCC == b.__extensionFileColorEnhPCC &&
                   a.__stringForGui == b.__stringForGui;
        }

        public static bool operator !=(ItemUserPickColorEnhPCC a, ItemUserPickColorEnhPCC b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Keeps the file open for reading so it stays locked while picked. A missing or null path
        /// opens nothing.
        /// </summary>
        public void LockExtensionFile()
        {
            if (File.Exists(__extensionFileColorEnhPCC))
            {
                __extensionFileStreamColorEnhPCC = File.OpenRead(__extensionFileColorEnhPCC);
            }
        }

        public void UnlockExtensionFile()
        {
            if (__extensionFileStreamColorEnhPCC != null)
                __extensionFileStreamColorEnhPCC.Close();
        }
    }
}
