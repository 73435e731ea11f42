using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Linq;
using System.ComponentModel;
using System.Linq;
using System.Globalization;
using Talvavan.RALDALIN.Tools.Framework;
using System.Xml.Serialization;
using System.Web.Script.Serialization;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// JSON wraper
    /// </summary>
    public static class JSON
    {
        /// <summary>
        /// Stringify an object
        /// </summary>
        /// <param name="obj"> object </param>
        public static string Stringify(object obj)
        {
            string txt = string.Empty;
            var jsonSerializer = new JavaScriptSerializer();
            // Serialize an object to a JSon string 
            txt = jsonSerializer.Serialize(obj);
            return txt;
        }

        /// <summary>
        /// Parse a JSON string to object
        /// </summary>
        public static T Parse<T>(string txt)
        {
            var jsonSerializer = new JavaScriptSerializer();
            T model = jsonSerializer.Deserialize<T>(txt);
            return model;
        }

        /// <summary>
        /// Save object to file
        /// </summary>
        public static bool SaveToFile(object obj, string filename)
        {
            string txt = Stringify(obj);
            // An empty serializer result counts as failure and no file is written.
            if (txt == null || txt == string.Empty)
            {
                LOG.Debug("JSON", "Invalid parameter");
                return false;
            }

            bool res = false;
            try {
                // FileMode.Create truncates any existing file. The writer is not closed if Write
                // throws.
                FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                StreamWriter sw = new StreamWriter(fs);
                string txt2 = FormatString(txt);
                sw.Write(txt2);
                sw.Close();
                res = true;
            }
            catch (Exception ex)
            {
                LOG.Trace("JSON", ex);
            }

            return res;
        }

        /// <summary>
        /// Format JSON string
        /// </summary>
        private static string FormatString(string txt)
        {
            // Pretty-prints JSON in one pass. It breaks lines only after commas, adds a space
            // after each colon, and leaves everything between quotes as it is.
            if (txt == null || txt == string.Empty) return txt;
            int spaces = 4; // number of space for one indent level
            string str = txt.Trim();
            int n = (str.Length);
            bool escape = false;
            // flag that indicates we are in the middle of a string
            bool inside = false;
            int indent = 0;
            string spacestr = string.Empty;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string indent_ch = string.Empty;
            for (int i = 0; i < n; i++)
            {
                char c = str[i];
                sb.Append(c);

                // The character after a backslash was already appended; skipping it here keeps an
                // escaped quote from toggling the in-string state.
                if (escape)
                {
                    escape = false;
                    continue;
                }

                // string type is enclosed by double quote and items are seperated by comma
                if (inside && (c != '"') && (c != '\\'))
                    continue;           

                switch (c)
                {
                    case '\\':
                        escape = true;
                        break;

                    case '"':
                        inside = !inside;
                        break;

                    case ',':
                        sb.Append("\r\n");
                        // Indent can go negative with unbalanced closers; it is clamped only when
                        // padding is written.
                        indent = indent > 0 ? indent : 0;
                        spacestr = "";
                        for (int k = 0; k < indent * spaces; k++)
                            spacestr += " ";
                        sb.Append(spacestr);
                        break; 

                    // increase indent when starting a new object or array
                    case '[':
                    case '{':
                        indent++;
                        break;

                    // decrease indent when terminating an object or array
                    case ']':
                    case '}':
                        indent--;
                        break;

                    case ':':
                        sb.Append(' ');
                        break;
                }
            }
            return sb.ToString();
        }
    }
    /// <summary>
    /// Provides functions for loading/saving from/to XML
    /// </summary>
    public static class XmlFunc
    {
        #region save/load primitive data type
        /// <summary>
        /// Save object (primitive type) to new or existing XML node
        /// </summary>
        /// <param name="xnode"> parent XML node </param>
        /// <param name="name"> key to the object which will be also the new node element name </param>
        /// <param name="value"> object value</param>
        public static void Save(XElement xnode, string name, Object value)
        {
            // Updates the first child with this name if one exists, otherwise appends a new one,
            // so repeated saves do not add duplicates.
            try {
                if (xnode == null) return;
                XElement element = xnode.Element(name);
                if (element == null)
                {
                    // not exists, add new node
                    element = new XElement(name, value);
                    xnode.Add(element);
                }
                else
                {
                    // update node
                    element.SetValue(value);
                }
            }
            catch(Exception ex) {
                LOG.Trace("Xml", ex);
                LOG.Error("Xml", "Failed to save XElement");
            }
        }

        /// <summary>
        /// Save an array to an XML node
        /// </summary>
        /// <param name="xnode"> parent XML node </param>
        /// <param name="name"> node name </param>
        /// <typeparam name="T"> value type </typeparam>
        /// <param name="array"> array data </param>
        public static void SaveArray<T>(XElement xnode, string name, T[] array) where T : struct, IComparable
        {
            try {
                if (xnode == null) return;
                string sa = string.Empty;
                // Joins values as "1, 2, 3", which the load methods split on commas and spaces.
                for (int n = 0; n < array.Length; n++)
                {
                    sa += Convert.ToString(array[n], CultureInfo.InvariantCulture);
                    if (n < array.Length - 1) sa += ", ";
                }

                XElement element = xnode.Element(name);
                if (element == null)
                {
                    // not exists, add new node
                    element = new XElement(name, sa);
                    xnode.Add(element);
                }
                else
                {
                    // update node
                    element.SetValue(sa);
                }
            }
            catch (Exception ex) {
                LOG.Trace("Xml", ex);
                LOG.Error("Xml", "Failed to save XElement");
            }
        }

        /// <summary>
        /// Save an array to an XML node
        /// </summary>
        /// <param name="xnode"> parent XML node </param>
        /// <param name="name"> node name </param>
        /// <typeparam name="T"> value type </typeparam>
        /// <param name="array"> array data </param>
        public static void SaveArray<T>(XElement xnode, string name, T[,] array) where T : struct, IComparable
        {
            try 
            {
                if (xnode == null) return;
                int rows = array.GetLength(0);
                int columns = array.GetLength(1);
                string sa = string.Empty;
                for (int i = 0; i < rows; i++)
                {
                    // Each row starts on a new line with a trailing comma per value. Trim then
                    // strips only the final comma and keeps the leading newline, e.g. 2x2 gives
                    // "\r\n1,2,\r\n3,4".
                    sa += "\r\n";
                    for (int j = 0; j < columns; j++)
                    {
                        sa += Convert.ToString(array[i, j], CultureInfo.InvariantCulture) + ",";
                    }
                }
                
                // remove the last comma
                sa = sa.Trim(',');

                XElement element = xnode.Element(name);
                if (element == null)
                {
                    // not exists, add new node
                    element = new XElement(name, sa);
                    xnode.Add(element);
                }
                else
                {
                    // update node
                    element.SetValue(sa);
                }
            }
            catch (Exception ex) 
            {
                LOG.Trace("Xml", ex);
                LOG.Error("Xml", "Failed to save XElement");
            }
        }

        /// <summary>
        /// Load int[] array from XML node
        /// </summary>
        public static int[] LoadIntArray(XElement xnode, string name)
        {
            int[] arr = null;
            try 
            {
                if (xnode == null) return arr;
                // A missing element gives null text, so Split throws; the catch then logs and
                // returns null.
                string txt = LoadValue(xnode, name);
                string[] words = txt.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words == null) return arr;
                int n = words.Length;
                arr = new int[n];
                for (int i = 0; i < words.Length; i++)
                {
                    // One bad number throws, and the partly filled array is returned, not null.
                    arr[i] = Int32.Parse(words[i]);
                }
            }
            catch (Exception ex) 
            {
                LOG.Trace("Xml", ex);
                LOG.Error("Xml", "Failed to load XElement");
            }
            return arr;
        }

        /// <summary>
        /// Load an array from an XML node
        /// </summary>
        public static T[] LoadArray<T>(XElement xnode, string name) where T : struct, IComparable
        {
            T[] arr = null;
            try 
            {
                if (xnode == null) return arr;
                string txt = LoadValue(xnode, name);
                string[] words = txt.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words == null) return arr;
                int n = words.Length;
                arr = new T[n];
                T t = default(T);
                System.ComponentModel.TypeConverter cv = TypeDescriptor.GetConverter(typeof(T));
                if (cv == null)
                {
                    return arr;
                }

                for (int i = 0; i < words.Length; i++)
                {
                    if (cv != null)
                    {
                        try 
                        {
                            // A word that does not convert becomes default(T) instead of aborting
                            // the whole load.
                            t = (T)cv.ConvertFromInvariantString(words[i]);
                        }
                        catch (Exception)
                        {
                            t = default(T);
                        }
                    }
                    arr[i] = t;
                }
            }
            catch (Exception ex) 
            {
                LOG.Trace("Xml", ex);
                LOG.Error("Xml", "Failed to load XElement");
            }
            return arr;
        }

        /// <summary>
        /// Load 2D array
        /// </summary>
        public static void LoadArray<T>(XElement xnode, string name, ref T[,] data) where T : struct, IComparable
        {
            try
            {
                if (xnode == null) return;
                string txt = LoadValue(xnode, name);
                // data must already be allocated; its shape, not the file, sets the rows and
                // columns.
                int rows = data.GetLength(0);
                int columns = data.GetLength(1);
                string[] words = txt.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words == null) return;
                int n = words.Length;
                // A length mismatch is only logged. Too few words then throw out of range partway,
                // leaving data partly filled; extra words are ignored.
                if (n != rows * columns)
                {
                    LOG.Error("Xml", "Invalid data length");
                }

                T t = default(T);
                System.ComponentModel.TypeConverter cv = TypeDescriptor.GetConverter(typeof(T));
                if (cv == null)
                {
                    return;
                }

                for (int i = 0; i < rows; i++)
                {
                    for (int j = 0; j < columns; j++)
                    {
                        int k = i * columns + j;
                        t = (T)cv.ConvertFromInvariantString(words[k]);
                        data[i, j] = t;
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Trace("Xml", ex);
                LOG.Error("Xml", "Failed to load XElement");
            }
        }

        /// <summary>
        /// Load an array from an XML node
        /// </summary>
        public static void LoadArray<T>(XElement xnode, string name, ref T[] data) where T : struct, IComparable
        {
            data = LoadArray<T>(xnode, name);
        }

        /// <summary>
        /// Load array an expected length. 
        /// If the sizes are mismatch, use default value.
        /// </summary>
        public static T[] LoadArray<T>(XElement xnode, string name, int length) where T : struct, IComparable
        {
            T[] data = LoadArray<T>(xnode, name);
            // Any failure or wrong length gives an array of default(T) of exactly this length.
            if (data == null || data.Length != length)
            {
                LOG.Error("Xml", "Invalid data format.");
                data = new T[length];
                T t = default(T);
                for (int n = 0; n < data.Length; n++)
                {
                    data[n] = t;
                }
            }
            return data;
        }

        /// <summary>
        /// Remove XML node
        /// </summary>
        public static void Remove(XElement xnode, string name)
        {
            try {
                if (xnode == null) return;
                XElement element = xnode.Element(name);
                if (element != null)
                {
                    element.Remove();
                }
            }
            catch(Exception ex) {
                LOG.Trace("Xml", ex);
                LOG.Error("Xml", "Failed to remove XML node "); 
            }
        }

        /// <summary>
        /// Load XElement with given name
        /// </summary>
        public static XElement Load(XElement xnode, string name)
        {
            XElement node = null;
            try
            {
                // A null xnode throws here, and the catch turns it into null.
                node = xnode.Element(name);  
            }
            catch(Exception ex) {
                LOG.Trace("Xml", ex);
                LOG.Error("Xml", "Failed to load XElement");
                node = null;
            }
            return node;
        }

        public static string LoadValue(XElement xnode, string name)
        {
            string txt = null;
            try
            {
                XElement node = xnode.Element(name);
                if (node != null)
                {
                    txt = node.Value;
                }
            }
            catch (Exception ex)
            {
                LOG.Trace("Xml", ex);
                LOG.Error("Xml", "Failed to load XElement");
                txt = null;
            }
            return txt;
        }
        #endregion

        #region other utility functions

        public static int LoadInt(XElement xnode, string tag, int def = 0)
        {
            int value = def;
            try
            {                
                string txt = LoadValue(xnode, tag);
                // A missing tag or bad text falls back to def, and nothing is logged. Parsing
                // follows the current culture.
                value = int.Parse(txt);
            }
            catch
            {
                value = def;
            }
            return value;
        }

        public static float LoadFloat(XElement xnode, string tag, float def = 0)
        {
            float value = def;
            try
            {
                string txt = LoadValue(xnode, tag);
                value = float.Parse(txt, CultureInfo.InvariantCulture);
            }
            catch
            {
                value = def;
            }
            return value;
        }

        /// <summary>
        /// Serialize an object to XML
        /// </summary>
        public static XElement SerializeXml<T>(T obj)
        {
            try
            {
                XmlSerializer xmlS = new XmlSerializer(typeof(T));
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // An empty prefix mapping stops the serializer from adding xsi/xsd namespace
                // declarations on the root.
                ns.Add("", "");
                MemoryStream ms = new MemoryStream();
                xmlS.Serialize(ms, obj, ns);
                ms.Position = 0;
                XElement node = XElement.Load(ms);
                return node;
            }
            catch (Exception ex)
            {
                LOG.Trace("Xml", ex);
                return null;
            }
        }

        /// <summary>
        /// Deserialize XML to an object
        /// </summary>
        public static T DeserializeXml<T>(XElement node)
        {
            // Unlike SerializeXml, errors are not caught; a null node or a bad document throws to
            // the caller.
            XmlSerializer xmlS = new XmlSerializer(typeof(T));
            T obj = (T)xmlS.Deserialize(node.CreateReader());
            return obj;
        }
        #endregion
    }
}
