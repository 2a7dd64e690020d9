/*
 * Describes the track of a single item by name, count, link code and owning goods type, and
 * derives from PriceInfo. Each value is a string attribute, so Count is text and needs parsing
 * before any arithmetic.
 */
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 物件明细_组合商品_单体商品_轨道信息
    /// </summary>
    public class Track:PriceInfo
    {
        private string name;
        /// <summary>
        /// 轨道名称
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private string count;
        /// <summary>
        /// 轨道数量
        /// </summary>
        [XmlAttribute("Count")]
        public string Count
        {
            get { return this.count; }
            set { this.count = value; }
        }


        private string linkCode;
        /// <summary>
        /// 轨道关联码
        /// </summary>
        [XmlAttribute("LinkCode")]
        public string LinkCode
        {
            get { return this.linkCode; }
            set { this.linkCode = value; }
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
        /// Points back to the owning SingleGroup. XmlIgnore keeps it out of the XML, so it is null
        /// after reading until code sets it, and the serializer never loops from track to item and
        /// back.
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
