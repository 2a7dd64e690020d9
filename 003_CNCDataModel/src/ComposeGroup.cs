/*
 * Describes one assembled group for XML exchange. Its identifying and descriptive values are
 * attributes on the group element, while its parts list and sub-groups are nested child elements.
 * Each property passes its value straight to or from a backing field with no checks or conversion,
 * so a missing attribute leaves the value null. Parent is a plain public field holding a SceneBOM
 * reference.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CNCDataModel
{
    /// <summary>
    /// 组合件
    /// </summary>
    public class ComposeGroup
    {
        private string name;
        [XmlAttribute("Name")]
        public string Name
        {
            set { name =value; }
            get { return name; }
        }

        [XmlAttribute]
        public string ColorName { get; set; }

        [XmlAttribute]
        public string BaseName { get; set; }
        private string goodsType;

        [XmlAttribute("GoodsType")]
        public string GoodsType
        {
            set { goodsType = value; }
            get { return goodsType; }
        }
        private string nodeID;
        [XmlAttribute("NodeID")]
        public string NodeID
        {
            set { nodeID = value; }
            get { return nodeID; }
        }

        private string styleType;
        [XmlAttribute("StyleType")]
        public string StyleType
        {
            set { styleType = value; }
            get { return styleType; }
        }

        private string roomNumber;
        [XmlAttribute("RoomNumber")]
        public string RoomNumber
        {
            set { roomNumber = value; }
            get { return roomNumber; }
        }
        /// <summary>
        /// id
        /// </summary>
        private string id;
        [XmlAttribute("ID")]
        public string ID
        {
            set { id = value; }
            get { return id; }
        }
        /// <summary>
        /// 落单用的
        /// </summary>
        [XmlAttribute("Count")]
        public int Count { set; get; }
        /// <summary>
        /// 宽
        /// </summary>
        [XmlAttribute("width")]
        private string width;
        /// <summary>
        /// 高
        /// </summary>
        [XmlAttribute("height")]
        private string height;
        /// <summary>
        /// 深
        /// </summary>
        [XmlAttribute("depth")]
        private string depth;

        /// <summary>
        /// Maps to one nested PartsList element; when that element is absent the backing field
        /// keeps its default of null.
        /// </summary>
        [XmlElement("PartsList")]
        public PartsList PartsList
        {
            set { partsList = value; }
            get { return partsList; }
        }
        private PartsList partsList;

        /// <summary>
        /// Nothing shown here sets this field. As a public field with no XmlIgnore, XmlSerializer
        /// treats it as a child element named Parent.
        /// </summary>
        public SceneBOM Parent;
        /// <summary>
        /// Each SingleGroup child element becomes one list item, and no element wraps the group of
        /// them.
        /// </summary>
        [XmlElement("SingleGroup")]
        public List<SingleGroup> SingleGroupList
        {
            set { singleGroupList = value; }
            get { return singleGroupList; }
        }
        private List<SingleGroup> singleGroupList;

        /// <summary>
        /// This property has no Xml attribute, so XmlSerializer reads and writes it as a child
        /// element named Width rather than as the lowercase width attribute marked on the private
        /// field; Height and Depth work the same way.
        /// </summary>
        public string Width
        {
            set { width = value; }
            get { return width; }
        }
        public string Height
        {
            set { height = value; }
            get { return height; }
        }
        public string Depth
        {
            set { depth = value; }
            get { return depth; }
        }
    }
}
