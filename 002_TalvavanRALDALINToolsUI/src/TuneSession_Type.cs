/*
 * Defines the serializable session data: a context with a name, creation and update times and
 * display settings, and a session that pairs one context with a free-form XML element of blocks.
 * TuneSessionVM reads and writes these through XmlFunc.
 */
using System;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Talvavan.RALDALIN.Tools.UI
{
    [Serializable]
    public class TuneSessionContext
    {
        public string Name { get; set; }

        /// <summary>
        /// Tells the XML serializer to write the value as an XML dateTime.
        /// </summary>
        [XmlElement(DataType = "dateTime")]
        public DateTime CreatedAt { get; set; }

        [XmlElement(DataType = "dateTime")]
        public DateTime UpdatedAt { get; set; }

        public int Brightness { get; set; } = 100;
        public PipeColorSpace ContentGamut { get; set; } = PipeColorSpace.P3;
        public string Correction { get; set; } = "None";

        /// <summary>
        /// item must be "CreatedAt" or "UpdatedAt"; any other text gives an empty string.
        /// </summary>
        public string GetDate(string item)
        {
            var fmt = "MM-dd-yyyy HH:mm";
            string res = string.Empty;

            switch (item)
            {
                case XTAG_CREATED_AT:
                    res = CreatedAt.ToString(fmt);
                    break;
                case XTAG_UPDATED_AT:
                    res = UpdatedAt.ToString(fmt);
                    break;
            }

            return res;
        }

        public void Update()
        {
            UpdatedAt = DateTime.Now;
        }

        //
        // Constants
        //
        const string XTAG_CREATED_AT = "CreatedAt";
        const string XTAG_UPDATED_AT = "UpdatedAt";
    }


    [Serializable]
    public class TuneSession
    {
        /// <summary>
        /// A read-only view of Context.Name, ignored by the XML serializer so the name is stored
        /// only once, inside Context.
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get { return Context.Name; }
        }

        public TuneSessionContext Context { get; set; } = new TuneSessionContext();
        public XElement Blocks { get; set; } = null;


        public void Update()
        {
            Context.Update();
        }

        public TuneSession Clone()
        {
            var child = new TuneSession();
            child.Context = Reflection.Clone(Context);
            if (Blocks != null)
            {
                // The XElement copy constructor copies the whole tree, so edits to the clone's
                // Blocks leave the original unchanged.
                child.Blocks = new XElement(Blocks);
            }	

            return child;
        }
    }
}
