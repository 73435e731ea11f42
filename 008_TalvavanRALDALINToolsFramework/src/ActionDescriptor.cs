/*
 * Describes one intent action for export: an action name, an optional description and an ordered
 * list of named data entries, each with its own description. Service builds these through
 * SetIntentHandler and SetDataType, and FrameService turns them into XML.
 */
using System;
using System.Collections.Generic;

namespace Talvavan.RALDALIN.Tools.Framework
{
    internal sealed class ActionDescriptor
    {
        private List<ActionData> mDataList;

        public ActionDescriptor(string action):
            this(action,string.Empty)
        { }

        public ActionDescriptor(string action,string description)
        {
            this.Action = action;
            this.Description = description;
            this.mDataList = new List<ActionData>();
        }

        public string Action
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public List<ActionData> DataList
        {
            get { return mDataList; }
        }

        /// <summary>
        /// Entries with a null or empty name are dropped without error, while duplicate names are
        /// kept as separate entries.
        /// </summary>
        public void AddData(string name,string description)
        {
            if (name == null || name == string.Empty)
            {
                return;
            }

            ActionData data = new ActionData(name);
            data.Description = description;
            mDataList.Add(data);
        }
    }


	/// <summary>
	/// Description starts empty rather than null, so callers that test for empty treat a new entry
	/// as undescribed.
	/// </summary>
	internal class ActionData
	{
        public ActionData(string name)
        {
            this.Name = name;
            this.Description = string.Empty;
        }

        public string Name
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }
	}
}
