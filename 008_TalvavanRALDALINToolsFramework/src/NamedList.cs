/*
 * Ordered map from string keys to values, kept as two parallel lists: mKeys holds the key order,
 * and mDataList holds NamedItem pairs with the values. Lookups scan mDataList linearly using
 * ordinal, case-sensitive string comparison. Each list is locked separately while it is read or
 * changed.
 */
using System.Collections.Generic;

namespace Talvavan.RALDALIN.Tools.Framework
{
    public class NamedList<T>
    {
        #region --public property
        /// <summary>
        /// Reading a missing key returns default(T) instead of throwing, and writing adds the key
        /// or replaces its value.
        /// </summary>
        public T this[string key]
        {
            get { return GetItem(key); }
            set { SetItem(key, value); }
        }

        public List<string> Keys
        {
            // Returns the internal key list itself, so callers see later changes and must not
            // modify it.
            get { return mKeys; }
        }


        public int Count
        {
            get { return mKeys.Count; }
        }
        #endregion

        #region --Public-method
        public void Add(string key, T item)
        {
            // A duplicate key is ignored and the first value stays: Add("a",1) then Add("a",2)
            // leaves 1, whereas this["a"]=2 would replace it.
            if (ContainsKey(key))
            {
                return;
            }

            NamedItem<T> nitem = new NamedItem<T>(key, item);

            // The key goes in first and the item second, under separate locks, so both lists grow
            // in the same order.
            lock (mKeys)
            {
                mKeys.Add(key);
            }

            lock (mDataList)
            {
                mDataList.Add(nitem);
            }
        }

        public void Remove(string key)
        {
            NamedItem<T> item = GetListItem(key);

            // Add rejects duplicates, so removing the one matching item clears the key entirely.
            if (item != null)
            {
                lock (mDataList)
                {
                    mDataList.Remove(item);
                }

                lock (mKeys)
                {
                    mKeys.Remove(key);
                }
            }
        }

        public bool ContainsKey(string key)
        {
            return GetListItem(key) != null;
        }

        public void Clear()
        {
            lock (mKeys)
            {
                mKeys.Clear();
            }

            lock (mDataList)
            {
                mDataList.Clear();
            }
        }
        #endregion

        #region --Private method
        private NamedItem<T> GetListItem(string key)
        {
            lock (mDataList)
            {
                return mDataList.Find(
                    delegate(NamedItem<T> item)
                    {
                        // Uses string ==, so a null key can match an item whose name is null.
                        return item.Name == key;
                    }
                );
            }
        }

        private T GetItem(string key)
        {
            NamedItem<T> item = GetListItem(key);
            if (item != null)
                return item.Item;
            return default(T);
        }

        private void SetItem(string key, T item)
        {
            NamedItem<T> nItem = GetListItem(key);
            if (nItem == null)
            {
                Add(key, item);
            }
            else
            {
                // NamedItem is a class, so changing Item here updates the stored entry in place.
                nItem.Item = item;
            }
        }

        #endregion

        #region --Member
        private List<NamedItem<T>> mDataList = new List<NamedItem<T>>();
        private List<string> mKeys = new List<string>();
        #endregion
    }

    /// <summary>
    /// Key/value pair stored by NamedList; ToString shows the key.
    /// </summary>
    public class NamedItem<T>
    {
        #region --public property

        public NamedItem(string name, T item)
        {
            Name = name;
            Item = item;
        }

        public string Name
        { get; set; }

        public T Item
        {
            get;
            set;
        }

        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
