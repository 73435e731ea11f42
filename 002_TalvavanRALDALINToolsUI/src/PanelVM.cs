/*
 * Holds the single panel type shared through Get and raises a "Type" change only when the value
 * actually changes. It reads and writes the type as the "type" value of a "panel" element in the
 * workflow settings.
 */
using System;
using System.Xml.Linq;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The panel under calibration; its type is saved with the workflow settings.
    /// </summary>
    internal sealed class PanelVM : ViewModel
    {
        private static PanelVM sInstance = null;
        private PanelType mType = PanelType.LCD;

        private PanelVM()
        {
        }

        public static PanelVM Get()
        {
            if (sInstance == null)
            {
                sInstance = new PanelVM();
            }

            return sInstance;
        }

        public PanelType Type
        {
            get { return mType; }
            set
            {
                if (mType == value) return;
                mType = value;
                OnPropertyChanged("Type");
            }
        }

        public override void SaveSetting(XElement xnode)
        {
            XElement node = new XElement("panel");
            XmlFunc.Save(node, "type", Type);
            xnode.Add(node);
        }

        public override bool LoadSetting(XElement xnode)
        {
            XElement node = XmlFunc.Load(xnode, "panel");
            PanelType type;
            // A missing element, or a value that is not a PanelType name or number, returns false
            // and leaves Type as it was; a match is set through Type, so listeners hear only a
            // real change.
            if (node == null || !Enum.TryParse(XmlFunc.LoadValue(node, "type"), out type))
            {
                return false;
            }

            Type = type;
            return true;
        }
    }
}
