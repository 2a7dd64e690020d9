/*
 * XML-mapped record whose name, link code, unit and count are all attributes.
 */
using System.Xml.Serialization;

namespace CNCFileTranslate.DocumentDataModel
{
    public class Pulley
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string LinkCode { get; set; }

        /// <summary>
        /// Count stays 0 if the attribute is absent.
        /// </summary>
        [XmlAttribute]
        public int Count { get; set; } = 0;

        [XmlAttribute]
        public string UnitName { get; set; }
    }
}
