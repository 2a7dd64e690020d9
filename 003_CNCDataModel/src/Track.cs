/*
 * Maps one track record, its name, quantity, unit and fixing code, to XML attributes of the same
 * names, each stored and returned as given.
 */
using System.Xml.Serialization;

namespace CNCDataModel
{
    //轨迹
    public class Track
    {
        //名称
        private string name;
        //数量
        private string count;
        //固定编码
        private string linkCode;
        /// <summary>
        /// Backs UnitName; unlike Link.Count, Count here is text, so a missing attribute leaves
        /// null rather than a default of one, and no number check is made.
        /// </summary>
        private string unitName;
        /// <summary>
        /// 名称
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 数量
        /// </summary>
        [XmlAttribute("Count")]
        public string Count
        {
            get { return count; }
            set { count = value; }
        }
        /// <summary>
        /// 部件单位
        /// </summary>
        [XmlAttribute("UnitName")]
        public string UnitName
        {
            get
            {
                return unitName;
            }
            set
            {
                unitName = value;
            }
        }
        /// <summary>
        ///  固定编码
        /// </summary>
        [XmlAttribute("LinkCode")]
        public string LinkCode
        {
            get { return linkCode; }
            set { linkCode = value; }
        }
    }
}
