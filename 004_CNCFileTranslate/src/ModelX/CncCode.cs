/*
 * Carries a name and two code strings, all read from XML attributes.
 */
using System.Xml.Serialization;

namespace ModelX
{
    public class CncCode
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Code1 { get; set; }

       [XmlAttribute]
        public string Code2 { get; set; }

    }
}
