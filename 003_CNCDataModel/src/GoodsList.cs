/*
 * Declares several XML-bound holders. GoodsList collects GoodsData elements, Var is a named value
 * with nickname, memo and value lists and six edge strings, PartsList names a set of Parts, and
 * FinishShape pairs a Shape string with NewData. Every value is kept as unparsed text, and no
 * member validates or transforms it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CNCDataModel
{
    public class GoodsList
    {
        private List<GoodsData> goodList;

        /// <summary>
        /// Repeated GoodsData elements sit directly inside the GoodsList element with no extra
        /// wrapper, and they fill this list in document order.
        /// </summary>
        [XmlElement("GoodsData")]
        public List<GoodsData> GoodList
        {
            get { return goodList; }
            set { goodList = value; }
        }
    }
    /// <summary>
    /// 变量类
    /// </summary>
    public class Var
    {
        /// <summary>
        /// 字段名
        /// </summary>
        private string name;
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 字段中文名
        /// </summary>
        private string nickName;
        [XmlAttribute("NickName")]
        public string NickName
        {
            get { return nickName; }
            set { nickName = value; }
        }

        /// <summary>
        /// 字段值
        /// </summary>
        private string value;
        [XmlAttribute("Value")]
        public string Value
        {
            get { return value; }
            // The field has the same name as the setter's implicit value parameter, so this. is
            // what sends the assignment to the field instead of back to the parameter.
            set { this.value = value; }
        }

        [XmlAttribute("MemoList")]
        public string MemoList { get; set; }

        [XmlAttribute("ValueList")]
        public string ValueList { get; set; }
        /// <summary>
        /// 上边封边信息
        /// </summary>
        [XmlAttribute]
        public string Edge1 { get; set; }
        /// <summary>
        /// 下边封边信息
        /// </summary>
        [XmlAttribute]
        public string Edge2 { get; set; }
        /// <summary>
        /// 左边封边信息
        /// </summary>
        [XmlAttribute]
        public string Edge3 { get; set; }
        /// <summary>
        /// 右边封边信息
        /// </summary>
        [XmlAttribute]
        public string Edge4 { get; set; }
        [XmlAttribute]
        public string Edge5 { get; set; }
        [XmlAttribute]
        public string Edge6 { get; set; }

    }

    /// <summary>
    /// Name is written as an attribute, and each Parts child element becomes one entry in the Parts
    /// list.
    /// </summary>
    public class PartsList
    {
        /// <summary>
        /// 名称
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }
        /// <summary>
        /// 被换压条
        /// </summary>
        [XmlElement]
        public List<Parts> Parts { get; set; }
    }

    public class FinishShape
    {

        [XmlAttribute]
        public string NewData { get; set; }

        [XmlAttribute("Shape")]
        public string Shape { get; set; }
    }
}
