/*
 * Reads a language package from XML, either from a file on disk or from an embedded resource of
 * the same name, and turns it into a lookup from tag to display text. The static Load reads the
 * Config section for the name, display name and code, builds the instance, then fills its list
 * from the Items section. Callers then fetch strings through GetItem.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Reflection;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    class LanguagePackage
    {
        public string Name
        {
            get { return mName; }
        }
        public string DisplayName
        {
            get { return mDisplayName; }
        }
        public string Code
        {
            get { return mCode; }
        }

        string mName = null;
        string mDisplayName = null;
        string mCode = null;
        NamedList<string> mList = null;


        /// <summary>
        /// The constructor is private, so instances come only from Load; an empty display name
        /// falls back to the name, so name "en" with display name "" gives DisplayName "en".
        /// </summary>
        LanguagePackage(string name, string display_name, string code)
        {
            mName = name;
            mDisplayName = display_name == string.Empty ? name : display_name;
            mCode = code;
            mList = new NamedList<string>();
        }

        /// <summary>
        /// Returns null when no stream is found, when Name or Code is empty, or when anything
        /// throws; the last two cases are logged.
        /// </summary>
        public static LanguagePackage Load(string filename)
        {
            LanguagePackage lp = null;
            Assembly ass = Assembly.GetExecutingAssembly();

            try
            {
                Stream fs = null;

                // A file on disk takes precedence over an embedded resource with the same name.
                if (File.Exists(filename))
                {
                    fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                }
                else
                {
                    fs = ass.GetManifestResourceStream(filename);
                }

                if (fs == null)
                    return lp;

                XDocument xdoc;
                // The using block disposes the stream from either source once it is parsed.
                using (fs)
                {
                    xdoc = XDocument.Load(fs);
                }

                XElement xroot = xdoc.Root;
                XElement xand_config = XmlFunc.Load(xroot, "Config");

                string name = XmlFunc.LoadValue(xand_config, "Name");
                string display_name = XmlFunc.LoadValue(xand_config, "DisplayName");
                string code = XmlFunc.LoadValue(xand_config, "Code");

                // Only Name and Code are required; DisplayName may be empty.
                if (name == string.Empty || code == string.Empty)
                {
                    LOG.Error("Language", "Missing config information in language package - " + filename);
                    return lp;
                }
                lp = new LanguagePackage(name, display_name, code);
                lp.Load(xroot);
            }
            catch (Exception ex)
            {
                // Resets lp so that a package whose items only partly loaded is not returned.
                lp = null;
                LOG.Debug("Language", ex.Message);
                LOG.Error("Language", "Failed to load language package - " + filename);
            }

            return lp;
        }

        /// <summary>
        /// Items without a tag attribute, or with an empty tag, are skipped; the element's text
        /// becomes the value.
        /// </summary>
        private void Load(XElement data)
        {
            if (data == null)
                return;

            XElement xitems = data.Element("Items");
            if (xitems == null)
                return;

            IEnumerable<XElement> xenum = xitems.Elements("Item");
            foreach (XElement xele in xenum)
            {
                XAttribute xattrib = xele.Attribute("tag");
                if (xattrib == null)
                    continue;

                string tag = xattrib.Value;
                string txt = xele.Value;

                if (tag == null || tag == string.Empty)
                {
                    continue;
                }

                mList[tag] = txt;
            }
        }

        public string GetItem(string tag)
        {
            // Returns null for an unknown tag, leaving the fallback to the caller.
            return mList.ContainsKey(tag) ? mList[tag] : null;
        }
    }
}
