/*
 * Holds one named variable of a single item: name, nick name, value, min, max, selects, value list
 * and four edge values, all as string attributes. Two constructors build a variable in one call,
 * while the empty one serves deserialization.
 */
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 物件明细_组合商品_单体商品_变量信息
    /// </summary>
    public class Var
    {
        private string name;
        /// <summary>
        /// 变量名称
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        private string nickName;
        /// <summary>
        /// 变量名
        /// </summary>
        [XmlAttribute("NickName")]
        public string NickName
        {
            get { return this.nickName; }
            set { this.nickName = value; }
        }


        /// <summary>
        /// The field shares its name with the setter keyword. this.value is the field and value is
        /// the incoming argument, so dropping this. would assign the argument to itself.
        /// </summary>
        private string value;
        /// <summary>
        /// 变量值
        /// </summary>
        [XmlAttribute("Value")]
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }


        /// <summary>
        /// Min and Max are text, and nothing here compares Value against them.
        /// </summary>
        private string min;
        /// <summary>
        /// 最小值
        /// </summary>
        [XmlAttribute("Min")]
        public string Min
        {
            get { return this.min; }
            set { this.min = value; }
        }


        private string max;
        /// <summary>
        /// 最大值
        /// </summary>
        [XmlAttribute("Max")]
        public string Max
        {
            get { return this.max; }
            set { this.max = value; }
        }


        private string selects;
        /// <summary>
        /// Selects值
        /// </summary>
        [XmlAttribute("Selects")]
        public string Selects
        {
            get { return this.selects; }
            set { this.selects = value; }
        }

        private string valueList;
        /// <summary>
        /// 值列表
        /// </summary>
        [XmlAttribute("ValueList")]
        public string ValueList
        {
            get { return this.valueList; }
            set { this.valueList = value; }
        }

        /// <summary>
        /// Edge1 to Edge4 use an unnamed XmlAttribute, so their XML names equal the property names.
        /// </summary>
        private string edge1;
        [XmlAttribute()]
        public string Edge1
        {
            get { return edge1; }
            set { edge1 = value; }
        }
        private string edge2;
        [XmlAttribute()]
        public string Edge2
        {
            get { return edge2; }
            set { edge2 = value; }
        }
        private string edge3;
        [XmlAttribute()]
        public string Edge3
        {
            get { return edge3; }
            set { edge3 = value; }
        }
        private string edge4;
        [XmlAttribute()]
        public string Edge4
        {
            get { return edge4; }
            set { edge4 = value; }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. Because other constructors
        /// exist, this one must be declared explicitly, or reading Var elements fails.
        /// </summary>
        public Var() { }
        /// <summary>
        /// The argument order is name, value, nickName, which is not the field order. For example,
        /// new Var("W", "600", "Width") gives Name W, Value 600 and NickName Width, and the other
        /// attributes stay null.
        /// </summary>
        public Var(string name, string value, string nickName)
        {
            this.name = name;
            this.nickName = nickName;
            this.value = value;
        }
        /// <summary>
        /// Works like the three-argument form and also sets ValueList, stored as the single raw
        /// string given.
        /// </summary>
        public Var(string name, string value, string nickName,string valueList)
        {
            this.name = name;
            this.nickName = nickName;
            this.value = value;
            this.valueList = valueList;
        }

    }
}
