/*
 * Holds a named set of selected parts. Here the attribute is the lowercase name, not the Name used
 * by PartsList, and each entry is written as a repeated Parts child element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 子件信息
    /// </summary>
    public class SelParts
    {
        private string name;
        /// <summary>
        /// 名称
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private List<Parts> partsList;
        /// <summary>
        ///物件明细_组合商品_子单元集合
        /// </summary>
        [XmlElement("Parts")]
        public List<Parts> PartsList
        {
            get { return partsList; }
            set { partsList = value; }
        }
    }
}
