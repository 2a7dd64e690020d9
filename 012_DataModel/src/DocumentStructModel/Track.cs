using System.Xml.Serialization;
using System.Xml; 
namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// Track record built on PriceInfo, adding name, count, link code and goods type as text
    /// attributes, with an in-memory link to its owning SingleGroup.
    /// </summary>
    public  class Track:PriceInfo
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

        /// <summary>
        /// LinkCode is plain text; nothing here checks it against any Link.
        /// </summary>
        private string linkCode;
        [XmlAttribute("LinkCode")]
        public string LinkCode
        {
            get { return linkCode; }
            set { linkCode = value; }
        }
        private string pGoodsType;
        /// <summary>
        /// MainTypeName
        /// </summary>
        [XmlAttribute("PGoodsType")]
        public string PGoodsType
        {
            get { return pGoodsType; }
            set { pGoodsType = value; }
        } 
        /// <summary>
        /// Not serialized because of XmlIgnore, so it is null after reading until assigned.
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
