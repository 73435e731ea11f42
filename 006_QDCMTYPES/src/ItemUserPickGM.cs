using System;
using System.IO;

namespace QDCMTYPES
{
    /// <summary>
    /// Holds either a preset pick or a file pick. The file constructor sets the enum to
    /// USER_PICK_GM_UNKNOWN, and the enum constructor leaves the file name null.
    /// </summary>
    public class ItemUserPickGM : IDisposable
    {
        // GM = gamut map   PC = panel calibration

        // Holds a pick either in the drop down list from the HDR mode panel,
        // or the choices in the GM box of the DCM PC choices.
        // For the HDR panels, for the drop down items we hold the enum eUserPickGM.
        // For the GM box, we hold the name of a file on disk for which we have
        // the file extension and the file name.
        // The choice *both* hold a name in mind designated for putting up in the GM
        // user pick box by the gui.

        private UserPickGM __eUserPickGM; // From an enum
        private String __extensionFileGM; // From a file name defined for the extension (without dot)
        private FileStream __extensionFileStreamGM;

        private String __stringForGui;
        public override String ToString()
        {
            return __stringForGui;
        }

        // Constructor for when we start with an extensionFile for a GM
        public ItemUserPickGM(String extensionFileGM)
        {
            __eUserPickGM = UserPickGM.USER_PICK_GM_UNKNOWN;
            __extensionFileGM = extensionFileGM;
            // The GUI shows the bare file name, so "C:\maps\wide.gm" appears as "wide".
            __stringForGui = Path.GetFileNameWithoutExtension(extensionFileGM);
        }

        // Constructor for when we start with an enum of eUserPickGM
        public ItemUserPickGM(UserPickGM eUserPickGM)
        {
            __eUserPickGM = eUserPickGM;
            __stringForGui = UserPickGMToStringMapper.MapToUserString(eUserPickGM);
        }

        /// <summary>
        /// Releases the file lock if Dispose was never called.
        /// </summary>
        ~ItemUserPickGM()
        {
            UnlockExtensionFile();
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                UnlockExtensionFile();
            }
            else
            { 
                UnlockExtensionFile();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Dispose already unlocked the file, so the finalizer need not run.
            GC.SuppressFinalize(this);
        }

        // Functions:
        public UserPickGM GetUserPickGM()
        {
            return __eUserPickGM;
        }
        public String GetExtensionFileGM()
        {
            return __extensionFileGM;
        }

        /// <summary>
        /// Two picks match only when the enum, file name and GUI text all match. null matches
        /// only null.
        /// </summary>
        public static bool operator ==(ItemUserPickGM a, ItemUserPickGM b)
        {
            if ((object)a == null || (object)b == null)
                return (object)a == (object)b;
            return a.__eUserPickGM == b.__eUserPickGM &&
                    a.__extensionFileGM == b.__extensionFileGM &&
                    a.__stringForGui == b.__stringForGui;
        }

        public static bool operator !=(ItemUserPickGM a, ItemUserPickGM b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Keeps the file open for reading so it stays locked while picked. A missing or null path
        /// opens nothing.
        /// </summary>
        public void LockExtensionFile()
        {
            if (File.Exists(__extensionFileGM))
            {
                __extensionFileStreamGM = File.OpenRead(__extensionFileGM);
            }
        }

        /// <summary>
        /// Does nothing when no stream was opened.
        /// </summary>
        public void UnlockExtensionFile()
        {
            if(__extensionFileStreamGM != null)
                __extensionFileStreamGM.Close();
        }
    }

}
