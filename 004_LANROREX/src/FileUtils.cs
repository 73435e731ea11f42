using System;
using System.IO;
using System.Xml;

namespace LANROREX
{
    /// <summary>
    /// Reads and writes the tool's text and XML files. The tool stores them encrypted with
    /// RijndaelEncryptor under the extension FileNameBldr.StringFileTxtExtension() (".encrypted");
    /// a file that still has its plain extension (".txt", ".xml") is read as it is.
    /// </summary>
    public class FileUtils
    {
        /// <summary>
        /// The content of a file, decrypted when its extension is the encrypted one. Returns null
        /// when the file is missing or cannot be read; withMessages shows why.
        /// </summary>
        public static string GetStringFromFile(string file, bool withMessages)
        {
            try
            {
                if (Path.GetExtension(file) == FileNameBldr.StringFileTxtExtension())
                {
                    return RijndaelEncryptor.Instance().Decrypt(File.ReadAllBytes(file));
                }
                return File.ReadAllText(file);
            }
            catch (Exception e)
            {
                if (withMessages)
                {
                    Utils.ShowMessage("Could not read " + file + "\n\n" + e.Message);
                }
                return null;
            }
        }

        /// <summary>
        /// The content of a file the tool saved: the file itself if it exists, else its encrypted
        /// twin (the same name with the encrypted extension), else the plain twin with
        /// plainExtension. Null when none exists.
        /// </summary>
        public static string GetStrFromFile(string file, string plainExtension)
        {
            if (File.Exists(file))
            {
                return GetStringFromFile(file, false);
            }
            string encrypted = Path.ChangeExtension(file, FileNameBldr.StringFileTxtExtension());
            if (File.Exists(encrypted))
            {
                return GetStringFromFile(encrypted, false);
            }
            string plain = Path.ChangeExtension(file, plainExtension);
            if (File.Exists(plain))
            {
                return GetStringFromFile(plain, false);
            }
            return null;
        }

        /// <summary>
        /// The root element of an XML file the tool saved (read as GetStrFromFile reads it), with
        /// the file's text in content. Null when the file is missing, is not XML or its root is not
        /// rootName.
        /// </summary>
        public static XmlElement GetXmlRootFromFile(string file, string rootName, out string content)
        {
            content = GetStrFromFile(file, ".xml");
            if (content == null)
            {
                return null;
            }
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(content);
            }
            catch (XmlException)
            {
                return null;
            }
            XmlElement root = doc.DocumentElement;
            return (root != null && root.Name == rootName) ? root : null;
        }

        /// <summary>
        /// Saves the XML text encrypted to exactly the given file, replacing it.
        /// </summary>
        public static bool SaveXMLString(string xml, string file)
        {
            string folder = Path.GetDirectoryName(file);
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            File.WriteAllBytes(file, RijndaelEncryptor.Instance().Encrypt(xml));
            return true;
        }
    }
}
