/*
 * Describes one workflow entry: its category, name, display name, description, flags for device,
 * probe and custom dependency, and the Windows Forms control shown for it. The control is either
 * passed in up front or created lazily from ControlType the first time View is read, then cached.
 * Match checks a requested name case-insensitively against the added aliases first, then against
 * Name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    class WorkflowItem
    {
        /// <summary>
        /// By default an item is device-dependent, not probe-dependent, and allows custom use.
        /// </summary>
        bool mNeedDevice = true;
        bool mNeedProbe = false;
        bool mAllowCustom = true;

        Control mView = null;
        List<string> mAlias = new List<string>();        

        /// <summary>
        /// Name stays null with this constructor, so Match needs either Name set later or a
        /// matching alias.
        /// </summary>
        public WorkflowItem(Control view)
        {
            this.mView = view;
        }

        public WorkflowItem(Type ctrltype, string category, string name, string desc)
        {
            this.Category = category;
            this.Name = name;
            // DisplayName starts out equal to Name and can be changed on its own afterwards.
            this.DisplayName = name;
            this.Description = desc;
            this.ControlType = ctrltype; 
        }

        public string Category
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string DisplayName
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public WorkflowItemType Type
        {
            get;
            set;
        }

        public bool IsDeviceDependent
        {
            get
            {
                return mNeedDevice;
            }

            set
            {
                mNeedDevice = value;
            }
        }

        public bool IsProbeDependent
        {
            get
            {
                return mNeedProbe;
            }
            set { 
                this.mNeedProbe = value; 
            }
        }

        public bool AllowCustom
        {
            get
            {
                return mAllowCustom;
            }

            set
            {
                mAllowCustom = value;
            }
        }

        public Type ControlType
        {
            get;
            set;
        }

        /// <summary>
        /// An instance is created only while mView is null. If CreateInstance throws, the error is
        /// logged, null is returned, and the next read tries again.
        /// </summary>
        public Control View
        {
            get
            {
                object obj = null;

                if (this.mView == null)
                {
                    try
                    {
                        obj = Activator.CreateInstance(this.ControlType);
                        // An object that is not a Control becomes null through as, so each later
                        // read creates another instance.
                        this.mView = obj as Control;
                    }
                    catch (Exception ex)
                    {
                        Talvavan.RALDALIN.Tools.Framework.LOG.Error("Workflow",
                                                               "Unable to create view:" + this.ControlType.Name);
                        Talvavan.RALDALIN.Tools.Framework.LOG.Trace("Workflow - CreateView", ex);
                    }
                }

                return mView;
            }
        }

        /// <summary>
        /// Aliases are checked in insertion order and the loop stops at the first hit. For example,
        /// after SetAlias("Cal"), Match("CAL") returns true without comparing Name.
        /// </summary>
        public bool Match(string name)
        {
            bool b = false;
            foreach (string alias in this.mAlias)
            {
                if (alias.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    b = true;
                    break;
                }
            }

            if (!b)
            {
                b = Name.Equals(name, StringComparison.InvariantCultureIgnoreCase);
            }

            return b;
        }

        /// <summary>
        /// Aliases only accumulate: duplicates are kept and none are ever removed.
        /// </summary>
        public void SetAlias(params string[] items)
        {
            this.mAlias.AddRange(items);
        }
    }
}
