/*
 * Holds the boards used by one single item as a named group: Name is written as the XML attribute
 * Name, and each Parts entry becomes a repeated Parts child element with no wrapping list element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 单体物件使用板材
    /// </summary>
    public class PartsList
    {
        private string name;
        /// <summary>
        /// 名称{物件明细_组合商品_子单元集合（反面、衣杆、垃圾桶、提篮、毛巾杆、五金配件、猫砂槽、脚线、备注…）}
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private List<Parts> parts;
        /// <summary>
        /// 物件明细_组合商品_子单元集合
        /// </summary>
        [XmlElement("Parts")]
        public List<Parts> Parts
        {
            get { return this.parts; }
            set { this.parts = value; }
        }
    }
}
