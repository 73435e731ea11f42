using System;
using System.IO;

namespace QDCMTYPES
{
    /// <summary>
    /// Holds either a preset gamma pick or an extension file pick, in the same way as
    /// ItemUserPickGM. The file constructor sets the enum to USER_PICK_GAMMA_UNKNOWN, the enum
    /// constructor leaves the file names null. An extension is either one file used for all
    /// three channels, or a set of three files named &lt;name&gt;_R.txt, &lt;name&gt;_G.txt and
    /// &lt;name&gt;_B.txt; any one of the three names picks the set when all three exist.
    /// </summary>
    public class ItemUserPickGamma : IDisposable
    {
        private static readonly String[] __channelPostfixes = { "_R.txt", "_G.txt", "_B.txt" };

        private UserPickGamma __eUserPickGamma;
        private String __extensionFileGamma;    // red channel, or the single file
        private String __extensionFileGammaG;
        private String __extensionFileGammaB;
        private FileStream[] __extensionFileStreamsGamma;

        private String __stringForGui;
        public override String ToString()
        {
            return __stringForGui;
        }

        // Constructor for when we start with an extensionFile for a gamma
        public ItemUserPickGamma(String extensionFileGamma)
        {
            __eUserPickGamma = UserPickGamma.USER_PICK_GAMMA_UNKNOWN;
            __extensionFileGamma = extensionFileGamma;
            __extensionFileGammaG = extensionFileGamma;
            __extensionFileGammaB = extensionFileGamma;
            __stringForGui = Path.GetFileNameWithoutExtension(extensionFileGamma);

            foreach (String postfix in __channelPostfixes)
            {
                if (extensionFileGamma != null && extensionFileGamma.EndsWith(postfix, StringComparison.OrdinalIgnoreCase))
                {
                    String core = extensionFileGamma.Substring(0, extensionFileGamma.Length - postfix.Length);
                    String fileR = core + __channelPostfixes[0];
                    String fileG = core + __channelPostfixes[1];
                    String fileB = core + __channelPostfixes[2];
                    if (File.Exists(fileR) && File.Exists(fileG) && File.Exists(fileB))
                    {
                        __extensionFileGamma = fileR;
                        __extensionFileGammaG = fileG;
                        __extensionFileGammaB = fileB;
                        // The GUI shows the set by its common name, so "C:\g\LUT_x_G.txt" appears as "LUT_x".
                        __stringForGui = Path.GetFileName(core);
                    }
                    break;
                }
            }
        }

        // Constructor for when we start with an enum of UserPickGamma
        public ItemUserPickGamma(UserPickGamma eUserPickGamma)
        {
            __eUserPickGamma = eUserPickGamma;
            __stringForGui = UserPickGammaToStringMapper.MapToUserString(eUserPickGamma);
        }

        /// <summary>
        /// Releases the file locks if Dispose was never called.
        /// </summary>
        ~ItemUserPickGamma()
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
        public UserPickGamma GetUserPickGamma()
        {
            return __eUserPickGamma;
        }

        /// <summary>
        /// The red channel file of a set, or the single file.
        /// </summary>
        public String GetExtensionFileGamma()
        {
            return __extensionFileGamma;
        }

        /// <summary>
        /// The green channel file of a set, or the single file.
        /// </summary>
        public String GetExtensionFileGammaG()
        {
            return __extensionFileGammaG;
        }

        /// <summary>
        /// The blue channel file of a set, or the single file.
        /// </summary>
        public String GetExtensionFileGammaB()
        {
            return __extensionFileGammaB;
        }

        public bool IsSeparateRGBExtensionFile()
        {
            return __extensionFileGamma != null && !SamePath(__extensionFileGamma, __extensionFileGammaG);
        }

        /// <summary>
        /// True when this item is a three-file set and other is a single-file extension whose
        /// file is one of the three, so the set takes the place of that item.
        /// </summary>
        public bool IsComponentOfSeparateRGBExtension(ItemUserPickGamma other)
        {
            if (!IsSeparateRGBExtensionFile() || (object)other == null || other.__extensionFileGamma == null || other.IsSeparateRGBExtensionFile())
                return false;
            return SamePath(other.__extensionFileGamma, __extensionFileGamma) ||
                   SamePath(other.__extensionFileGamma, __extensionFileGammaG) ||
                   SamePath(other.__extensionFileGamma, __extensionFileGammaB);
        }

        /// <summary>
        /// Two picks match when the enum, the files and the GUI text all match. null matches only
        /// null.
        /// </summary>
        public static bool operator ==(ItemUserPickGamma a, ItemUserPickGamma b)
        {
            if ((object)a == null || (object)b == null)
                return (object)a == (object)b;
            return a.__eUserPickGamma == b.__eUserPickGamma &&
                   SamePath(a.__extensionFileGamma, b.__extensionFileGamma) &&
                   SamePath(a.__extensionFileGammaG, b.__extensionFileGammaG) &&
                   SamePath(a.__extensionFileGammaB, b.__extensionFileGammaB) &&
                   a.__stringForGui == b.__stringForGui;
        }

        public static bool operator !=(ItemUserPickGamma a, ItemUserPickGamma b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Besides another item, a preset item also equals its UserPickGamma, so a list of items
        /// can be searched for a preset with IndexOf.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is UserPickGamma)
                return __extensionFileGamma == null && __eUserPickGamma == (UserPickGamma)obj;
            return this == (obj as ItemUserPickGamma);
        }

        public override int GetHashCode()
        {
            return __eUserPickGamma.GetHashCode() ^ (__stringForGui ?? "").GetHashCode();
        }

        /// <summary>
        /// Keeps the files open for reading so they stay locked while picked. Missing files are
        /// skipped.
        /// </summary>
        public void LockExtensionFile()
        {
            UnlockExtensionFile();
            String[] files = { __extensionFileGamma, __extensionFileGammaG, __extensionFileGammaB };
            __extensionFileStreamsGamma = new FileStream[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                bool opened = false;
                for (int j = 0; j < i; j++)
                    opened |= SamePath(files[i], files[j]);
                if (!opened && File.Exists(files[i]))
                    __extensionFileStreamsGamma[i] = new FileStream(files[i], FileMode.Open, FileAccess.Read, FileShare.Read);
            }
        }

        public void UnlockExtensionFile()
        {
            if (__extensionFileStreamsGamma == null)
                return;
            foreach (FileStream stream in __extensionFileStreamsGamma)
            {
                if (stream != null)
                    stream.Close();
            }
            __extensionFileStreamsGamma = null;
        }

        private static bool SamePath(String a, String b)
        {
            return String.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
