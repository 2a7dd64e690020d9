/*
 * Has the same four placement attributes as the document-model Link, without its ProductInfo base
 * or memo properties.
 */
using System.Xml.Serialization;

namespace ModelX
{
    public class Link
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Face { get; set; }

        [XmlAttribute]
        public string X { get; set; }

        [XmlAttribute]
        public string Y { get; set; }

    }
}
