/*
 * Wraps the sub items of a single item: a Name attribute named after its property, plus one
 * SubGroup child element per entry in the SubGroup list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 图物件明细_组合商品_子单元集合
    /// </summary>
    public class SubGroups
    {
        SubGroup subGroup;
        private string name;

        [XmlAttribute()]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }


        private List<SubGroup> _subGroup;

        /// <summary>
        /// 物件明细_组合商品_二级子物件
        /// </summary>
        [XmlElement("SubGroup")]
        public List<SubGroup> SubGroup
        {
            get { return _subGroup; }
            set { _subGroup = value; }
        }

    }
}
