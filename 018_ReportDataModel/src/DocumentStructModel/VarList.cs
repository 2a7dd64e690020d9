/*
 * Names a list of variables and writes each Var directly as a repeated Var child element. The
 * property is VarLists, but the element name is Var, and Name is an attribute.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 图物件明细_组合商品_单体商品_变量列表
    /// </summary>
    public class VarList
    {
        private string name;
        /// <summary>
        /// 变量列表名称
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }


        private List<Var> varList;
        /// <summary>
        /// 变量列表
        /// </summary>
        [XmlElement("Var")]
        public List<Var> VarLists
        {
            get { return this.varList; }
            set { this.varList = value; }
        }
    }
}
