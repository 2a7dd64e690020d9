/*
 * One segment as XML. Every value is an auto-property string attribute named after its property,
 * for example `SegDir`, `ThickNess` and `kLength`. Renaming a property therefore renames the
 * attribute. None of the lengths or sizes is parsed or compared here.
 */
using System.Xml.Serialization;
namespace DataModel.DocumentStructModel
{
  public   class Seg
    {
        [XmlAttribute]
        public string SegDir { get; set; }
        [XmlAttribute]
        public string RealLength { get; set; }
        [XmlAttribute]
        public string CutLength { get; set; }
        [XmlAttribute]
        public string PathLength { get; set; }
        [XmlAttribute]
        public string LeftType { get; set; }
        [XmlAttribute]
        public string RightType { get; set; }
        [XmlAttribute]
        public string Length { get; set; }
        [XmlAttribute]
        public string Width { get; set; }
        [XmlAttribute]
        public string ThickNess { get; set; }
        [XmlAttribute]
        public string kLength { get; set; }
        [XmlAttribute]
        public string kWidth { get; set; }
    }
}
