/*
 * Describes a slot as seven string properties that XmlSerializer writes as attributes named after
 * each property, so an instance has no child elements and a null property is left off.
 */
using System.Xml.Serialization;

namespace CNCDataModel.Model
{
    public class SlotL
    {
        private string width;
        [XmlAttributeAttribute()]
        public string Width
        {
            get { return width; }
            set { width = value; }
        }

        private string name;
        [XmlAttributeAttribute()]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string face;
        [XmlAttributeAttribute()]
        public string Face
        {
            get { return face; }
            set { face = value; }
        }

        /// <summary>
        /// Start and End are each one opaque string, and this class does not parse or compare them.
        /// </summary>
        private string start;
        [XmlAttributeAttribute()]
        public string Start
        {
            get { return start; }
            set { start = value; }
        }

        private string end;
        [XmlAttributeAttribute()]
        public string End
        {
            get { return end; }
            set { end = value; }
        }

        private string diameter;
        [XmlAttributeAttribute()]
        public string Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }

        /// <summary>
        /// IsCuted is text rather than a Boolean, so the stored token is kept as written and
        /// callers decide what counts as cut.
        /// </summary>
        private string isCuted;
        [XmlAttributeAttribute()]
        public string IsCuted
        {
            get { return isCuted; }
            set { isCuted = value; }
        }
    }
}
