using System.IO;

namespace LANROREX
{
    /// <summary>
    /// Maps device folders to an MDP hardware version and a device serial number.
    /// </summary>
    public class FolderAssociator
    {
        /// <summary>
        /// Stores the version as MdpVersion.ToString() writes it ("MDP5.1.3") in the folder's
        /// MDP_HW_VER file.
        /// </summary>
        public static bool AssociateWithMdpHwVer(string deviceFolder, MdpVersion mdpVer)
        {
            File.WriteAllText(PathFileBldr.MdpHwVerFileFrom(deviceFolder), mdpVer.ToString());
            return true;
        }

        /// <summary>
        /// A folder with no associated version reads as MDP_INVALID.
        /// </summary>
        public static MdpVersion GetMdpHwVerAssociatedWith(string deviceFolder)
        {
            string file = PathFileBldr.MdpHwVerFileFrom(deviceFolder);
            if (!File.Exists(file))
            {
                return new MdpVersion(Generation.MDP_INVALID);
            }
            string[] parts = File.ReadAllText(file).Trim().Split('.');
            if (parts.Length != 3)
            {
                return new MdpVersion(Generation.MDP_INVALID);
            }
            return new MdpVersion(parts[0], parts[1], parts[2]);
        }

        public static bool AssociateWithDeviceSN(string deviceFolder, string deviceSN)
        {
            File.WriteAllText(PathFileBldr.DeviceSNFileFrom(deviceFolder), deviceSN);
            return true;
        }

        /// <summary>
        /// Reads the serial number the given app version stored; null when it stored none.
        /// </summary>
        public static string GetDeviceSNAssociatedByAppVersionWith(string appVersion, string deviceFolder)
        {
            string file = PathFileBldr.DeviceSNFileByAppVersionFromFolder(appVersion, deviceFolder);
            if (!File.Exists(file))
            {
                return null;
            }
            return File.ReadAllText(file).Trim();
        }
    }
}
