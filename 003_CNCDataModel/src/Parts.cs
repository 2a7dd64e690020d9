/*
 * Holds one part line as XML attributes: name, number, specs, brand, unit, a count, a goods type
 * and a fixing class.
 */
using System.Xml.Serialization;

namespace CNCDataModel
{
    /// <summary>
    /// 被换压条使用
    /// </summary>
    public class Parts
    {
        [XmlAttribute]
        public string Name { set; get; }
        [XmlAttribute]
        public string Number { set; get; }
        [XmlAttribute]
        public string Specs { set; get; }
        [XmlAttribute]
        public string Brand { set; get; }
        [XmlAttribute]
        public string Unit { set; get; }
        /// <summary>
        /// Count is the only attribute that is not a string, so XmlSerializer needs integer text
        /// here and fails on anything else.
        /// </summary>
        [XmlAttribute]
        public int Count { set; get; }
        /// <summary>
        /// 物料类型
        /// </summary>
        [XmlAttribute]
        public string GoodsType { set; get; }
        /// <summary>
        /// 固定件类型 卡扣\U码\快装
        /// </summary>
        [XmlAttribute("FixClass")]
        public string FixClass { get; set; }
    }
}
