/*
 * Maps one handle, a PriceInfo subtype, to XML attributes for name, count, link code and goods
 * type. Count is text, not a number. A parent SingleGroup reference is kept in memory only.
 */
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
   public  class Handle:PriceInfo
    {
        private string name;
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string count;
        [XmlAttribute("Count")]
        public string Count
        {
            get { return count; }
            set { count = value; }
        }
        private string linkCode;
        [XmlAttribute("LinkCode")]
        public string LinkCode
        {
            get { return linkCode; }
            set { linkCode = value; }
        }
        private string pGoodsType;
        [XmlAttribute("PGoodsType")]
        public string PGoodsType
        {
            get { return pGoodsType; }
            set { pGoodsType = value; }
        }

        /// <summary>
        /// Marked XmlIgnore, so the parent link is neither serialized nor restored. It must be
        /// assigned after the object graph is rebuilt.
        /// </summary>
        private SingleGroup parentNode;
        [XmlIgnore]
        public SingleGroup ParentNode
        {
            get { return parentNode; }
            set { parentNode = value; }
        }
    }
}
