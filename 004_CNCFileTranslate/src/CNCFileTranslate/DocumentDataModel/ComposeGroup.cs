using System.Collections.Generic;
using System.Xml.Serialization;
using ModelX;
using SceneBOM = CNCDataModel.SceneBOM;
using PartsList = CNCDataModel.PartsList;

namespace CNCFileTranslate.DocumentDataModel
{
    /// <summary>
    /// 组件
    /// </summary>
    public class ComposeGroup : ProductInfo
    {
        /// <summary>
        /// Public field with no XML attribute, so XmlSerializer maps it to a child element named
        /// Parent, just like the properties below. The size values width, height and depth are kept
        /// as the raw attribute strings. Any numeric use has to parse them, and must cope with a
        /// missing or non-numeric value.
        /// </summary>
        public SceneBOM Parent;

        /// <summary>
        /// 组件名称
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// 宽
        /// </summary>
        [XmlAttribute]
        public string width { get; set; }

        /// <summary>
        /// 高
        /// </summary>
        [XmlAttribute]
        public string height { get; set; }

        /// <summary>
        /// 厚
        /// </summary>
        [XmlAttribute]
        public string depth { get; set; }

        /// <summary>
        /// 品类
        /// </summary>
        [XmlAttribute]
        public string GoodsType { get; set; }

        /// <summary>
        /// 房间编号
        /// </summary>
        [XmlAttribute]
        public string RoomNumber { get; set; }

        /// <summary>
        /// 子品类
        /// </summary>
        [XmlAttribute]
        public string SubType { get; set; }

        /// <summary>
        /// 组件基础名称
        /// </summary>
        [XmlAttribute]
        public string BaseName { get; set; }

        /// <summary>
        /// 家具信息=》组件名称
        /// </summary>
        [XmlElement("UnitName")]
        public string UnitName { get; set; }

        /// <summary>
        /// 组件联动码
        /// </summary>
        [XmlElement("LinkCode")]
        public string LinkCode { get; set; }

        /// <summary>
        /// 组件编号
        /// </summary>
        [XmlAttribute]
        public string ID { get; set; }

        /// <summary>
        /// 板件组
        /// </summary>
        [XmlElement]
        public List<SingleGroup> SingleGroup { get; set; }

        /// <summary>
        /// 变换信息
        /// </summary>
        [XmlElement]
        public Transform Transform { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        [XmlAttribute]
        public string ColorName { get; set; }

        /// <summary>
        /// 图纸板件清单
        /// </summary>
        [XmlElement]
        public PartsList PartsList { get; set; }
    }
}
