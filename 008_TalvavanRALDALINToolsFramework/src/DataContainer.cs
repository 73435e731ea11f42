/*
 * Keyed object store that Intent and Notification inherit to carry their data. Values live in a
 * NamedList, so keys stay in insertion order and lookups are case-sensitive.
 */
using System;
using System.Collections.Generic;

namespace Talvavan.RALDALIN.Tools.Framework
{
    public class DataContainer
    {
        private NamedList<object> mData = new NamedList<object>();

        public DataContainer()
            : base()
        {
        }

        public List<string> Keys
        {
            // Returns the NamedList's own key list, not a copy, so it reflects later additions and
            // removals.
            get { return this.mData.Keys; }
        }

        public object GetData(string key)
        {
            if (this.mData.ContainsKey(key))
            {
                return this.mData[key];
            }

            // Null here means either a missing key or a stored null; ContainsData tells them
            // apart.
            return null;
        }

        public T GetData<T>(string key,T default_value=default(T))
        {
            object cvalue = null;
            if (this.mData.ContainsKey(key))
            {
                cvalue = this.mData[key];
            }
            
            // Same fallback rule as Context.GetItem: missing, null or wrongly typed values give
            // default_value, and a wrong type also writes a log line.
            T tvalue=default_value;
            try{
                if (cvalue != null)
                    tvalue = (T)cvalue;
            }catch(Exception ex){
                LOG.Debug("Convertor", "Data Error:" + ex.Message);
                tvalue = default_value;
            }
            return tvalue;


        }


        /// <summary>
        /// Virtual so subclasses can intercept writes; it adds a new key or replaces an existing
        /// value.
        /// </summary>
        public virtual void SetData(string key, object data)
        {
            if (this.mData.ContainsKey(key))
            {
                this.mData[key] = data;
            }
            else
            {
                this.mData.Add(key, data);
            }
        }

        public bool ContainsData(string key)
        {
            return this.mData.ContainsKey(key);
        }

        public virtual void Clear()
        {
            this.mData.Clear();
        }
    }
}
