/*
 * Base class for view models. It keeps named items, each with an enabled flag and a default value,
 * and listens for framework notifications. Subclasses register their items in InitPropertyList and
 * receive notifications through OnNotification. A WORKFLOW_LOAD notification also triggers
 * OnLoadConfig.
 */
using System;
using System.Xml.Linq;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
	public class ViewModel: PropertyNotifier
	{
		private NamedList<ViewModelItem> mData = new NamedList<ViewModelItem>();

		public ViewModel()
		{
			Initialize();
			// Runs from the base constructor, so an override executes before the subclass
			// constructor body and cannot rely on fields set there.
			InitPropertyList();
		}

		private void Initialize()
		{
			FrameNotifier.Subscribe(HandleNotification);
		}

		protected void InitProperty(string key, object value, bool enable = true)
		{
			ViewModelItem item = new ViewModelItem(key, enable, value);
			mData.Add(key, item);
		}

		protected virtual void InitPropertyList()
		{ }
		
		protected virtual void OnNotification(Notification note) { }

		protected virtual void OnLoadConfig() { }

		private void HandleNotification(Notification note)
		{
			// Every notification reaches OnNotification first; OnLoadConfig runs after it, and
			// only for WORKFLOW_LOAD.
			OnNotification(note);
			switch (note.ID)
			{
				case "WORKFLOW_LOAD":
					OnLoadConfig();
					break;
			}
		}

		/// <summary>
		/// Returns null and writes a debug log for an unknown name. For such keys IsEnabled reports
		/// false and Enable does nothing.
		/// </summary>
		private ViewModelItem GetItem(string name)
		{
			ViewModelItem item = null;
			if (mData.ContainsKey(name))
			{
				item = mData[name];
			}
			else
			{
				LOG.Debug("VM", "Missing item - " + name);
			}
			return item;
		}

		public virtual void Reset()
		{ }

		public bool IsEnabled(string key)
		{
			ViewModelItem item = GetItem(key);
			bool ret = false;
			if (item != null)
			{
				ret = item.Enabled;
			}

			return ret;
		}

		public void Enable(string key, bool en)
		{
			ViewModelItem item = GetItem(key);
			if (item != null)
			{
				item.Enabled = en;
			}
		}

		public virtual void SaveSetting(XElement xnode)
		{ }

		public virtual bool LoadSetting(XElement xnode)
		{
			return false;
		}

		protected XElement SerializeXML<T>(T obj)
		{
			return XmlFunc.SerializeXml<T>(obj);
		}

		protected T DeserializeXML<T>(XElement node)
		{
			return XmlFunc.DeserializeXml<T>(node);
		}
	}

	public class ViewModelItem
	{
		public ViewModelItem(string name)
			: this(name, true, null)
		{ }

		public ViewModelItem(string name, bool enable, object def)
		{
			Name = name;
			Enabled = enable;
			Default = def;
			// Value starts out equal to the default.
			Value = def;
		}

		public string Name { get; set; }
		public bool Enabled { get; set; }
		public object Default { get; set; }
		public object Value { get; set; }
	}
}
