using System;
using System.Collections.Generic;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// A workflow: its steps in order and the step selected. The items are built from the steps on
    /// first use and again after ClearItems, so each build gets new views.
    /// </summary>
    internal sealed class Workflow
    {
        private readonly List<Func<WorkflowItem>> mSteps = new List<Func<WorkflowItem>>();
        private List<WorkflowItem> mItems = null;
        private int mIndex = 0;

        public Workflow(string id, string name, WorkflowCategory category)
        {
            ID = id;
            Name = name;
            Category = category;
        }

        public string ID { get; private set; }

        public string Name { get; private set; }

        public WorkflowCategory Category { get; private set; }

        public List<WorkflowItem> List
        {
            get
            {
                if (mItems == null)
                {
                    mItems = mSteps.ConvertAll(step => step());
                }
                return mItems;
            }
        }

        public int SelectedIndex
        {
            get { return mIndex; }
            set { mIndex = value; }
        }

        public WorkflowItem SelectedItem
        {
            get { return GetItemAt(mIndex); }
        }

        /// <summary>
        /// A step whose view is created when the workflow is built.
        /// </summary>
        public void AddItem(Type view, string name)
        {
            string category = Category.ToString();
            mSteps.Add(() => new WorkflowItem(view, category, name, name));
        }

        /// <summary>
        /// A step with a view that exists already, such as a view an activity registered.
        /// </summary>
        public void AddItem(WorkflowItem item)
        {
            mSteps.Add(() => item);
            if (mItems != null)
            {
                mItems.Add(item);
            }
        }

        public WorkflowItem GetItemAt(int index)
        {
            List<WorkflowItem> items = List;
            if (index < 0 || index >= items.Count)
            {
                return null;
            }
            return items[index];
        }

        public void GoNext()
        {
            if (mIndex < List.Count - 1)
            {
                mIndex++;
            }
        }

        public void GoBack()
        {
            if (mIndex > 0)
            {
                mIndex--;
            }
        }

        public void ClearItems()
        {
            mItems = null;
            mIndex = 0;
        }
    }
}
