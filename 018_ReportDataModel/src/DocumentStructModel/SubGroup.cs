/*
 * Describes a second-level sub item with count, name and unit name attributes and a repeated Parts
 * child element for its boards. It derives from MessageInfo.
 */
using DataModel.DataModel;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 物件明细_组合商品_二级子物件
    /// </summary>
    public class SubGroup : MessageInfo
    {
        List<Parts> parts;
        private string _count;

        /// <summary>
        /// The property is the lowercase count, and its unnamed XmlAttribute takes that name, so
        /// the XML attribute is count; renaming the property renames the attribute.
        /// </summary>
        [XmlAttribute()]
        public string count
        {
            get { return _count; }
            set { _count = value; }
        }

        private string _Name;

        [XmlAttribute()]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// 物件明细_组合商品_二级子物件_板件列表
        /// </summary>
        [XmlElement("Parts")]
        public List<Parts> Parts
        {
            get { return parts; }
            set { parts = value; }
        }

        private string unitName;
        /// <summary>
        /// 功能件名称
        /// </summary>
        [XmlAttribute()]
        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }
    }
}
