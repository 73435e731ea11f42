/*
 * Shared key/value store that raises ContextChanged with the key after every SetItem, so listeners
 * can react to changes. GetItem returns a typed value or the caller's fallback.
 */
using System;

namespace Talvavan.RALDALIN.Tools.Framework
{
    public class Context
    {
        private NamedList<Object> mDataList;
        
        public Context()
        {
            this.mDataList = new NamedList<object>();
        }

        public T GetItem<T>(String key,T default_value=default(T))
        {
            object o = null;
            if (this.mDataList.ContainsKey(key))
            {
                o = this.mDataList[key];
            }

            // A missing key or a stored null returns default_value. A value of another type fails
            // the cast and also returns it: a boxed int 5 read as GetItem<long> gives
            // default_value, because unboxing needs the exact type.
            T res = default_value;
            try
            {
                if (o != null)
                    res = (T)o;
            }
            catch
            {
                res = default_value;
                LOG.Debug("Framework", "Value convertor error.");
            }

            return res;
        }

        public void SetItem(String key, Object value)
        {
            if (this.mDataList.ContainsKey(key))
            {
                this.mDataList[key] = value;
            }
            else
            {
                this.mDataList.Add(key, value);
            }

            // Raised on every set, including when the new value equals the old one.
            this.OnContextChanged(key);
        }

        #region Event And Handler
        public event ContextChangedHandler ContextChanged;

        protected void OnContextChanged(String key)
        {
            if (this.ContextChanged != null)
            {
                this.ContextChanged(key);
            }
        }

        #endregion
    }
}
