/*
 * Keeps the shared list of tuning sessions and stores it as XML. The single instance loads the
 * workspace's TuneSessions.xml when first created. NewSession and RemoveSession change the list
 * only in memory, and SaveSession writes the whole list back, stamping each session's update time
 * first. The list can also travel inside a larger settings document through SaveSetting and
 * LoadSetting, which use the same TuneSessions element. mSessionFile records the path last loaded
 * or saved, so loading that same path again is skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;

using LOG = Talvavan.RALDALIN.Tools.Framework.LOG;

namespace Talvavan.RALDALIN.Tools.UI
{
    class TuneSessionVM : ViewModel
    {
        //
        // Internal data members
        //
        public List<TuneSession> SessionList { get; set; } = new List<TuneSession>();

        /// <summary>
        /// Set only after a successful load or a save, and cleared when a load begins, so a failed
        /// load lets the next attempt read the file again.
        /// </summary>
        private string mSessionFile = string.Empty;

        public string mFile = string.Empty;


        //
        // Private members
        //
        static TuneSessionVM sInstance = null;

        /// <summary>
        /// Loading here means the first Get reads the session file from the workspace.
        /// </summary>
        private TuneSessionVM()
        {
            Initialize();
        }


        //
        // Public members
        //

        public static TuneSessionVM Get()
        {
            if (sInstance == null)
            {
                sInstance = new TuneSessionVM();
            }

            return sInstance;
        }


        /// <summary>
        /// The sessions saved in the workspace are listed from the start.
        /// </summary>
        private void Initialize()
        {
            LoadSessions(GetSessionFile());
        }


        /// <summary>
        /// With no device descriptor the name starts from "DEV". Created and updated times start
        /// equal. The session is added to the list but not written to disk until SaveSession.
        /// </summary>
        public TuneSession NewSession()
        {
            DeviceService svr = DeviceService.Get();
            DeviceDescriptor dev = svr.GetDeviceDescriptor();

            string chip = DEFAULT_DEVICE_NAME;
            if (dev != null)
            {
                chip = dev.Name;
            }

            string name = AutoNaming(chip);
            DateTime now = DateTime.Now;

            TuneSession sess = new TuneSession();
            TuneSessionContext ctxt = sess.Context;
            ctxt.Name = name;
            ctxt.CreatedAt = now;
            ctxt.UpdatedAt = now;

            SessionList.Add(sess);

            return sess;
        }


        /// <summary>
        /// List.Remove matches with Equals, which TuneSession does not override, so only that same
        /// object is removed. The file on disk is unchanged until SaveSession.
        /// </summary>
        public void RemoveSession(TuneSession session)
        {
            if (SessionList.Contains(session))
            {
                SessionList.Remove(session);
            }
        }


        /// <summary>
        /// Returns -1 when the file is missing, leaving the list untouched. Returns 0 when filename
        /// is the path already loaded or saved, also leaving the list untouched even if the file
        /// changed since. Otherwise returns the number of sessions now in the list.
        /// </summary>
        public int LoadSessions(string filename)
        {
            int ret = -1;

            if(!File.Exists(filename))
                return ret;

            if (mSessionFile == filename)
            {
                // Bypass if not any change
                ret = 0;
                return ret;
            }

            // The list is cleared before reading, so a file that fails to parse leaves an empty
            // list and an empty mSessionFile.
            var sessions = SessionList;
            sessions.Clear();
            mSessionFile = string.Empty;

            try
            {
                XDocument xdoc = XDocument.Load(filename);
                var xses = xdoc.Root;
                LoadSession(xses);

                mSessionFile = filename;
            }
            catch (Exception ex)
            {
                LOG.Trace(STAG, ex);
            }

            ret = SessionList.Count;

            return ret;
        }


        void LoadSession(XElement xnode)
        {
            var sessions = SessionList;
            sessions.Clear();

            // Only direct children named TuneSession are read, and entries that deserialize to
            // null are skipped.
            var nodes = xnode.Elements(XML_TAG_TUNE_SESSION);
            foreach (var x in nodes)
            {
                var s = XmlFunc.DeserializeXml<TuneSession>(x);
                if (s == null)
                    continue;

                sessions.Add(s);
            }
        }


        /// <summary>
        /// Update runs on each session first, so every save sets every UpdatedAt to the current
        /// time. A session that fails to serialize is logged and left out, and the rest are still
        /// written.
        /// </summary>
        void SaveSession(XElement xnode)
        {
            foreach (var s in SessionList)
            {
                try
                {
                    s.Update();
                    var x = XmlFunc.SerializeXml(s);
                    xnode.Add(x);
                }
                catch (Exception ex)
                {
                    LOG.Trace(STAG, ex);
                }
            }
        }

        /// <summary>
        /// Builds a fresh document (declaration, comment, TuneSessions root with version "1.0") and
        /// overwrites filename with it.
        /// </summary>
        void SaveSession(string filename)
        {
            var xdoc = new XDocument(
                new XDeclaration("1.0", "utf-8", "true"),
                new XComment(XML_COMMENT),
                new XElement(XML_TAG_TUNE_SESSIONS, new XAttribute(XML_ATTR_VERSION, XML_VERSION)));
            var xnode = xdoc.Root;
            SaveSession(xnode);
            xdoc.Save(filename);
        }


        /// <summary>
        /// Records the path written, so a later LoadSessions of the workspace file is skipped.
        /// </summary>
        public void SaveSession()
        {
            string filename = GetSessionFile();
            SaveSession(filename);

            if (mSessionFile != filename)
            {
                // Update current session file
                mSessionFile = filename;
            }
        }

        public string GetSessionFile()
        {
            var ctx = AppContext.Get();
            string workspace = ctx.WorkSpace;
            string filename = workspace + "\\" + XML_FILENAME_SESSIONS;

            return filename;
        }

        /// <summary>
        /// Takes the part of chip before the first '-', trimmed, then appends " - " and the current
        /// local time as MM-dd-yyyy HH:mm; "ABC-100" gives "ABC - " followed by the time. An empty
        /// chip becomes "QDCM". A null chip, or one made only of '-', throws inside the try and
        /// also ends as "QDCM".
        /// </summary>
        string AutoNaming(string chip)
        {
            string name = chip;
            try
            {
                if (chip == null || chip == string.Empty)
                {
                    name = DEFAULT_CHIP_NAME;
                }

                if (chip.Contains(CHIP_ALIAS_SEP.ToString()))
                {
                    string[] words = chip.Split(new char[] { CHIP_ALIAS_SEP }, StringSplitOptions.RemoveEmptyEntries);
                    name = words[0];
                }

                name = name.Trim();
            }
            catch (Exception ex)
            {
                LOG.Trace("Tune Session", ex);
                name = DEFAULT_CHIP_NAME;
            }

            var now = DateTime.Now;
            var fmt = "MM-dd-yyyy HH:mm";
            var btm = now.ToString(fmt);

            var res = name + " - " + btm;

            return res;
        }

        /// <summary>
        /// Adds a TuneSessions child holding every session to xnode, in the form LoadSetting reads
        /// back.
        /// </summary>
        public override void SaveSetting(XElement xnode)
        {
            var node = new XElement(XML_TAG_TUNE_SESSIONS);
            SaveSession(node);
            xnode.Add(node);
        }

        /// <summary>
        /// Without a TuneSessions child the list is left as it is; with one, the list is replaced
        /// by that child's sessions. mSessionFile is not changed.
        /// </summary>
        public override bool LoadSetting(XElement xnode)
        {
            XElement node = xnode.Element(XML_TAG_TUNE_SESSIONS);

            bool ret = false;
            try
            {
                if (node != null)
                {
                    LoadSession(node);
                }
            }
            catch (Exception ex)
            {
                LOG.Trace(STAG, ex);
                ret = false;
            }

            return ret;
        }

        #region Constants

        // Constants
        const string STAG = "TuneSession";

        const string XML_COMMENT = "QDCM Tune Sessions";
        const string XML_VERSION = "1.0";
        const string XML_FILENAME_SESSIONS = "TuneSessions.xml";
        const string XML_ATTR_VERSION = "version";
        const string XML_TAG_TUNE_SESSIONS = "TuneSessions";
        const string XML_TAG_TUNE_SESSION = "TuneSession";

        const char CHIP_ALIAS_SEP = '-';
        const string DEFAULT_CHIP_NAME = "QDCM";
        const string DEFAULT_DEVICE_NAME = "DEV";

        #endregion Constants

    }
}
