/*
 * Pulley is a PriceInfo-based element that adds its own Name, LinkCode, Count and PGoodsType
 * attributes. Its link to the owning SingleGroup is excluded from XML, so after deserialization
 * ParentNode is null until code sets it.
 */
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    public class Pulley : PriceInfo
    {
        string name = null;

        /// <summary>
        /// Name
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Hides the LinkCode declared in MessageInfo; the two are stored in separate fields.
        /// </summary>
        string linkCode = null;

        /// <summary>
        /// LinkCode
        /// </summary>
        [XmlAttribute("LinkCode")]
        public string LinkCode
        {
            get { return linkCode; }
            set { linkCode = value; }
        }
        string count = null;

        /// <summary>
        /// Count
        /// </summary>
        [XmlAttribute("Count")]
        public string Count
        {
            get { return count; }
            set { count = value; }
        }
        string pGoodsType = null;

        /// <summary>
        /// PGoodsType
        /// </summary>
        [XmlAttribute("PGoodsType")]
        public string PGoodsType
        {
            get { return pGoodsType; }
            set { pGoodsType = value; }
        }

        /// <summary>
        /// Being ignored also keeps this back-reference from forming a cycle with
        /// SingleGroup.PulleyList when serializing.
        /// </summary>
        SingleGroup parentNode = null;

        /// <summary>
        /// 父节点对象
        /// </summary>
        [XmlIgnore]
        public SingleGroup ParentNode
        {
            get { return parentNode; }
            set { parentNode = value; }
        }
    }
}
