/*
 * Describes one drill entry whose nine values are all kept as raw strings from XML attributes. No
 * numeric parsing happens here, so code that reads them does any conversion.
 */
using System.Xml.Serialization;

namespace ModelX
{
    public class Drill
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Diam { get; set; }

        [XmlAttribute]
        public string Depth { get; set; }

        [XmlAttribute]
        public string Face { get; set; }

        [XmlAttribute]
        public string X { get; set; }

        [XmlAttribute]
        public string Y { get; set; }

        [XmlAttribute]
        public string XA { get; set; }

        [XmlAttribute]
        public string YA { get; set; }

        [XmlAttribute]
        public string ZA { get; set; }

    }
}
