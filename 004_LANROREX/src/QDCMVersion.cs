/*
 * Provides a process-wide, lazily created single instance that supplies the application caption,
 * the current version string and the earlier version strings. Each value is built on first request
 * and cached in its field, so later calls return the same string or list.
 */
using System.Collections.Generic;

namespace LANROREX
{
    public class QDCMVersion
    {
        private static QDCMVersion __instance;
        private string __appCaption;
        private string __appVersion;
        private List<string> __pastAppVersions;

        public static string GetCaption() { return Instance().GetAppCaption(); }
        public static string GetCurrentVersion() { return Instance().GetAppVersion(); }
        public static List<string> GetPastVersions() { return Instance().GetPastAppVersions(); }

        private QDCMVersion() { }

        /// <summary>
        /// Creates the instance on the first call and returns the stored one after that.
        /// </summary>
        private static QDCMVersion Instance()
        {
            return null != __instance ? __instance : (__instance = new QDCMVersion());
        }

        private string GetAppCaption()
        {
            if(null == __appCaption)
            {
            // Major 4 and minor 10 make the caption end in " v.4.10"; these must match the
            // constants in GetAppVersion.
            const ushort M = 4;
            const ushort m = 10;

            __appCaption = "Talvavan" + "®" + " Display Color Management" + " v." + M + "." + m; 

            }
            return __appCaption;
        }

        /// <summary>
        /// Joins the two numbers with a dot; for example, 4 and 8 give "4.8".
        /// </summary>
        private string GetAppVersion(ushort major, ushort minor)
        {
            return major + "." + minor;
        }

        private string GetAppVersion()
        {
            if (null == __appVersion)
            {
            // Gives the current version "4.10", which DeviceFolderManager uses to find a serial
            // number stored by this version.
            const ushort M = 4;
            const ushort m = 10;

            __appVersion = GetAppVersion(M, m);

            }
            return __appVersion;
        }

        /// <summary>
        /// Lists versions 4.4 to 4.8, oldest first. The same list instance is returned on every
        /// call, so a caller that edits it changes what later callers see.
        /// </summary>
        private List<string> GetPastAppVersions()
        {
            if(null != __pastAppVersions)
            {
                return __pastAppVersions;
            }
            
            __pastAppVersions = new List<string>();
            __pastAppVersions.Add(GetAppVersion(4, 4));
            __pastAppVersions.Add(GetAppVersion(4, 5));
            __pastAppVersions.Add(GetAppVersion(4, 6));
            __pastAppVersions.Add(GetAppVersion(4, 7));
            __pastAppVersions.Add(GetAppVersion(4, 8));

            return __pastAppVersions;
        }
    }
}
