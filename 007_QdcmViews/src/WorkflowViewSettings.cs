using System;
using System.Xml.Linq;
using Talvavan.RALDALIN.Tools.Framework;

namespace QdcmViews
{
    /// <summary>
    /// The item helpers the views' SaveSetting and LoadSetting use, in the format of the program's
    /// workflow settings (one child element per item, its text the value).
    /// </summary>
    internal static class WorkflowViewSettings
    {
        /// <summary>
        /// Writes value under a child element called name, updating the first such child if one
        /// exists.
        /// </summary>
        public static void SaveItem(XElement xnode, string name, object value)
        {
            try
            {
                if (xnode == null) return;
                XElement element = xnode.Element(name);
                if (element == null)
                {
                    xnode.Add(new XElement(name, value));
                }
                else
                {
                    element.SetValue(value);
                }
            }
            catch (Exception ex)
            {
                LOG.Trace("Xml", ex);
                LOG.Error("Xml", "Failed to save XElement");
            }
        }

        /// <summary>
        /// The text of the child element called name, or null when there is none.
        /// </summary>
        public static string LoadItem(XElement xnode, string name)
        {
            XElement node = (xnode == null) ? null : xnode.Element(name);
            return (node == null) ? null : node.Value;
        }
    }
}
