/*
 * Links a device folder to an MDP hardware version and a device serial number, and reads those
 * links back. Each method first creates the folder when it is missing and then delegates to
 * FolderAssociator. The version is stored and read through the folder's MDP_HW_VER file. The
 * serial is read back from the file kept for the current application version.
 */
using System.IO;
using System.Runtime.InteropServices;

namespace LANROREX
{
    public class DeviceFolderManager
    {
        /// <summary>
        /// FolderAssociator returns true after writing the file, and a failed write surfaces as an
        /// exception rather than false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool AssociateFolderWithMdpHwVersion(string deviceFolder, MdpVersion mdpVer)
        {
            if (Directory.Exists(deviceFolder) == false)
            {
                Directory.CreateDirectory(deviceFolder);
            }
            return FolderAssociator.AssociateWithMdpHwVer(deviceFolder, mdpVer);
        }

        /// <summary>
        /// A folder with no version file, or one whose text does not split into three dot-separated
        /// parts, yields an MDP_INVALID version.
        /// </summary>
        public static MdpVersion GetMdpHwVersionAssociatedWith(string deviceFolder)
        {
            if (Directory.Exists(deviceFolder) == false)
            {
                Directory.CreateDirectory(deviceFolder);
            }
            return FolderAssociator.GetMdpHwVerAssociatedWith(deviceFolder);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool AssociateFolderWithDeviceSerialNumber(string deviceFolder, string deviceSN)
        {
            if (Directory.Exists(deviceFolder) == false)
            {
                Directory.CreateDirectory(deviceFolder);
            }
            return FolderAssociator.AssociateWithDeviceSN(deviceFolder, deviceSN);
        }

        /// <summary>
        /// The lookup key is QDCMVersion's current version, "4.10". It returns null when no serial
        /// file exists for that version.
        /// </summary>
        public static string GetDeviceSerialNumberAssociatedWith(string deviceFolder)
        {
            if (Directory.Exists(deviceFolder) == false)
            {
                Directory.CreateDirectory(deviceFolder);
            }
            return FolderAssociator.GetDeviceSNAssociatedByAppVersionWith(QDCMVersion.GetCurrentVersion(), deviceFolder);
        }
    }
}
