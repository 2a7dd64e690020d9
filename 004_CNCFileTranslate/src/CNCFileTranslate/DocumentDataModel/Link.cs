/*
 * XML-mapped link entry that extends ProductInfo with a name, a face, an X/Y position and product
 * attributes. All of these are attributes kept as unparsed strings.
 */
using System.Xml.Serialization;

namespace CNCFileTranslate.DocumentDataModel
{
    public class Link : ProductInfo
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Face { get; set; }

        [XmlAttribute]
        public string X { get; set; }

        [XmlAttribute]
        public string Y { get; set; }

        [XmlAttribute]
        public string Brand { get; set; }

        [XmlAttribute]
        public string Number { get; set; }

        [XmlAttribute]
        public string Specs { get; set; }

        [XmlAttribute]
        public string UnitName { get; set; }

        /// <summary>
        /// XmlSerializer skips SpecialMemo1 and SpecialMemo2, so they are set only in code;
        /// SpecialMemo2 starts at 0.
        /// </summary>
        [XmlIgnore]
        public string SpecialMemo1 { get; set; }

        [XmlIgnore]
        public int SpecialMemo2 { get; set; } = 0;
    }
}
