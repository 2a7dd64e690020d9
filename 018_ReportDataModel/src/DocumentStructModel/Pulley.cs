/*
 * Describes the pulley fitted to a single item by name, link code, count and owning goods type,
 * and derives from PriceInfo. All four values are strings written as XML attributes, so Count is
 * text and any arithmetic on it needs parsing first.
 */
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 物件明细_组合商品_单体商品_滑轮信息
    /// </summary>
    public class Pulley :PriceInfo
    {
        private string name;
        /// <summary>
        /// 滑轮名称
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private string linkCode;
        /// <summary>
        /// 滑轮类型
        /// </summary>
        [XmlAttribute("LinkCode")]
        public string LinkCode
        {
            get { return this.linkCode; }
            set { this.linkCode = value; }
        }

        private string count;
        /// <summary>
        /// 滑轮数量
        /// </summary>
        [XmlAttribute("Count")]
        public string Count
        {
            get { return this.count; }
            set { this.count = value; }
        }

        private string pGoodsType;

        /// <summary>
        /// 物件明细_组合商品_所属商品类型
        /// </summary>
        [XmlAttribute("PGoodsType")]
        public string PGoodsType
        {
            get { return pGoodsType; }
            set { pGoodsType = value; }
        }

        /// <summary>
        /// Back-reference to the SingleGroup that lists this pulley. XmlIgnore keeps it out of the
        /// XML, so it stays null after reading until code sets it, and the serializer never walks
        /// from pulley to item and back.
        /// </summary>
        SingleGroup parentNode;

        [XmlIgnore]
        public SingleGroup ParentNode
        {
            get { return parentNode; }
            set { parentNode = value; }
        }
    }
}
