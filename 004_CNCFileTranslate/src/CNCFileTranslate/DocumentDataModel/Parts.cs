/*
 * XML-serializable record in which every field is written as an attribute of the element,
 * including the integer Count.
 */
using System.Xml.Serialization;

namespace CNCFileTranslate.DocumentDataModel
{
    public class Parts
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Number { get; set; }

        [XmlAttribute]
        public string Specs { get; set; }

        [XmlAttribute]
        public string Brand { get; set; }

        [XmlAttribute]
        public string Unit { get; set; }

        /// <summary>
        /// Count stays 0 when the attribute is absent, and a non-integer value makes
        /// deserialization fail.
        /// </summary>
        [XmlAttribute]
        public int Count { get; set; } = 0;

        [XmlAttribute]
        public string GoodsType { get; set; }
    }
}
