/*
 * Describes a view offered to the host through Activity.RegisterView: fixed display text, a group,
 * an icon, the control itself, and free-form string settings. Settings are kept in a NamedList, so
 * they keep insertion order and a repeated name replaces its value.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Talvavan.RALDALIN.Tools.Framework
{
    public class ViewDescriptor
    {
        /// <summary>
        /// Text is set only here, while the other properties can change later.
        /// </summary>
        public ViewDescriptor(string text)
        {
            this.mText = text;
            this.mContext = new NamedList<string>();
        }

        private string mText = string.Empty;
        public string Text
        {
            get { return mText; }
        }

        private string mGroup = string.Empty;
        public string Group
        {
            get { return mGroup; }
            set { mGroup = value; }
        }


        private NamedList<string> mContext;
        public void SetValue(string name, string value)
        {
            mContext[name] = value;
        }


        public string GetValue(string name)
        {
            // Returns null for a name that was never set, since default(string) is null.
            return mContext[name];
        }

        private Image mIcon = null;
        public Image Icon
        {
            get
            {
                return this.mIcon;
            }
            set
            {
                this.mIcon = value;
            }
        }

        private Control mView = null;
        public Control View
        {
            get
            {
                return this.mView;
            }
            set
            {
                this.mView = value;
            }
        }
    }
}
