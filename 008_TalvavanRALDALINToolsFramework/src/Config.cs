/*
 * Base for configuration sections held as string key/value pairs. Load reads item elements with
 * key and value attributes from a given XML element into the private dictionary, and Save appends
 * the pairs back as item elements. Subclasses read and write values through GetConfig and
 * SetConfig. GUI, Apply and SyncGui are empty hooks for subclasses to override.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Talvavan.RALDALIN.Tools.Framework
{
    public abstract class Config
    {
        public virtual System.Windows.Forms.Control GUI
        {
            get { return null; }
            set { }
        }

        public virtual void Load(XElement xnode)
        {
            IEnumerable<XElement> items = xnode.Elements("item");
            
            String cKey = String.Empty, cValue = String.Empty;
            foreach (XElement e in items)
            {
                // If an item lacks either attribute, Attribute returns null, and the resulting
                // exception skips just that item.
                try
                {
                    cKey = e.Attribute("key").Value;
                    cValue = e.Attribute("value").Value;
                }
                catch
                {
                    continue;
                }
                
                // Existing pairs are not cleared and a repeated key overwrites, so the last item
                // with a given key wins.
                this.SetConfig(cKey, cValue);
            }
        }

        public virtual void Save(XElement xnode)
        {
            XElement xitem = null;
            
            // Items are appended to xnode and its existing children are left alone, so saving
            // twice into the same element writes each key twice.
            foreach(String cKey in this.mDataList.Keys)
            {
                xitem = new XElement("item");
                xitem.SetAttributeValue("key", cKey);
                xitem.SetAttributeValue("value", this.mDataList[cKey]);

                xnode.Add(xitem);
            }
        }

        public virtual void Apply()
        { }

        public virtual void SyncGui()
        { }

        private Dictionary<String, String> mDataList =
            new Dictionary<string,string>();
        #region Protected

        protected string GetConfig(string key)
        {
            // A missing key yields an empty string, not null.
            string cValue = string.Empty;
            if (this.mDataList.ContainsKey(key))
                cValue = this.mDataList[key];
            
            return cValue;
        }

        protected void SetConfig(string key, String value)
        {
            if (this.mDataList.ContainsKey(key))
            {
                this.mDataList[key] = value;
            }
            else
            {
                this.mDataList.Add(key, value);
            }
        }

        #endregion
    }
}
