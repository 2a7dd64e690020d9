/*
 * Describes a slot path with name, face, width, point count and cut flag as string attributes,
 * plus its points as a list of Point objects.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace CNCDataModel.Model
{
    public class SlotS
    {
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

        private string width;
        [XmlAttributeAttribute()]
        public string Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// PtCout is set on its own and is not updated from the Point list, so the two can disagree
        /// unless callers keep them matched.
        /// </summary>
        private string ptCout;
        [XmlAttributeAttribute()]
        public string PtCout
        {
            get { return ptCout; }
            set { ptCout = value; }
        }

        private string isCuted;
        [XmlAttributeAttribute()]
        public string IsCuted
        {
            get { return isCuted; }
            set { isCuted = value; }
        }

        private List<Point> point;
        /// <summary>
        /// With XmlElementAttribute on a list, each Point is written as a repeated Point element
        /// directly under this element, in list order, with no wrapping list element.
        /// </summary>
        [XmlElementAttribute()]
        public List<Point> Point
        {
            get { return point; }
            set { point = value; }
        }
    }
}
