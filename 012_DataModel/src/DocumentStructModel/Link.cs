/*
 * Connector record that inherits the PriceInfo attributes and adds its own as XML attributes:
 * name, type, memo, face data, brand, number, specs, X/Y/Z position and count. It can also hold
 * one optional nested PartsList element, and LinkParts holds these records as repeated Link
 * elements.
 */
using System.Xml.Serialization;
using System.Xml; 
namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 数据-链接件-Link
    /// </summary>
    public  class Link:PriceInfo
    {
        private string name;
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        ///<summary>
        /// 链接件类型 一般是"0"，和背板洞、搁板洞相关0
        /// </summary>
        private string objType;
        [XmlAttribute]
        public string ObjType
        {
            get { return objType; }
            set { objType = value; }
        }
        /// <summary>
        /// 备注 水龙头在产品上开孔，替代板件不开孔
        /// </summary>
        private string memo;
        [XmlAttribute]
        public string Memo
        {
            get { return memo; }
            set { memo = value; }
        }
        /// <summary>
        /// Face and FaceSide are independent strings; nothing here checks that they agree.
        /// </summary>
        private string face;
        [XmlAttribute("Face")]
        public string Face
        {
            get { return face; }
            set { face = value; }
        }
        private string faceSide;
        [XmlAttribute("FaceSide")]
        public string FaceSide
        {
            get { return faceSide; }
            set { faceSide = value; }
        }
        private string brand;
        [XmlAttribute("Brand")]
        public string Brand
        {
            get { return brand; }
            set { brand = value; }
        }
        private string number;
        [XmlAttribute("Number")]
        public string Number
        {
            get { return number; }
            set { number = value; }
        }
        private string specs;
        [XmlAttribute("Specs")]
        public string Specs
        {
            get { return specs; }
            set { specs = value; }
        }
        /// <summary>
        /// Coordinates are text, not numbers: whatever string is read, for example '12.5', is
        /// written back unchanged, and any arithmetic needs the caller to parse it first.
        /// </summary>
        private string x;
        [XmlAttribute("X")]
        public string X
        {
            get { return x; }
            set { x = value; }
        }
        private string y;
        [XmlAttribute("Y")]
        public string Y
        {
            get { return y; }
            set { y = value; }
        }
        private string z;
        [XmlAttribute("Z")]
        public string Z
        {
            get { return z; }
            set { z = value; }
        }
        /// <summary>
        /// Count is also text; null leaves the Count attribute out entirely rather than writing
        /// zero.
        /// </summary>
        private string count;
        [XmlAttribute("Count")]
        public string Count
        {
            get { return count; }
            set { count = value; }
        }
        /// <summary>
        /// Written as a child PartsList element when set; null writes no child, and a document
        /// without one leaves it null.
        /// </summary>
        private PartsList partsList;
        [XmlElement("PartsList")]
        public PartsList PartsList
        {
            get { return partsList; }
            set { partsList = value; }
        }

       }
}
