using System.Xml.Serialization;

namespace CNCDataModel.Model
{
    /// <summary>
    /// Every member is string text, so coordinates and width are kept as written and the caller
    /// must parse them; a missing attribute stays null.
    /// </summary>
    public class SlotA
    {
        /// <summary>
        /// 未使用
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }
        /// <summary>
        /// 槽所在的面
        /// </summary>
        [XmlAttribute]
        public string Face { get; set; }
        /// <summary>
        /// 槽的起点坐标
        /// </summary>
        [XmlAttribute]
        public string Start { get; set; }
        /// <summary>
        ///  槽的终点坐标
        /// </summary>
        [XmlAttribute]
        public string End { get; set; }
        /// <summary>
        /// 未使用
        /// </summary>
        [XmlAttribute]
        public string Center { get; set; }
        /// <summary>
        /// 圆弧槽的宽度
        /// </summary>
        [XmlAttribute]
        public string Width { get; set; }
        /// <summary>
        /// 未使用
        /// </summary>
        [XmlAttribute]
        public string IsCuted { get; set; }

    }
}
