/*
 * Describes an embedded group of components for XML serialization. Scalar descriptors are written
 * as attributes, while the transform, the contained single groups, the variable list and the parts
 * list become child elements. Pricing data comes from the PriceInfo base. Every attribute value is
 * kept as a string, so flags and codes are neither parsed nor checked here. Members marked
 * XmlIgnore (Number, ParentNode, IsTouYing) exist only in memory and keep their initial values
 * after deserialization.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 内嵌套件集
    /// </summary>
    public class ComposeGroup : PriceInfo
    {
        #region 属性
        private string name;
        /// <summary>
        /// 物料描述
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        //“C”代表成品家具类
        private string goodsType;
        [XmlAttribute("GoodsType")]
        public string GoodsType
        {
            get { return goodsType; }
            set { goodsType = value; }
        }
        /// <summary>
        /// 整组不允许拆单
        /// </summary>
        private string isSplitAll;
        /// <summary>
        /// A string rather than a bool, so whatever text the file holds round-trips unchanged and
        /// callers must interpret it themselves.
        /// </summary>
        [XmlAttribute("IsSplitAll")]
        public string IsSplitAll
        {
            get { return isSplitAll; }
            set { isSplitAll = value; }
        }
        private string linkCode;
        [XmlAttribute("LinkCode")]
        public string LinkCode
        {
            get { return linkCode; }
            set { linkCode = value; }
        }
        /// <summary>
        /// 门类型
        /// </summary>
        private string doorType;
        [XmlAttribute("DoorType")]
        public string DoorType
        {
            get { return doorType; }
            set { doorType = value; }
        }

        private string nodeID;
        [XmlAttribute("NodeID")]
        public string NodeID
        {
            get { return nodeID; }
            set { nodeID = value; }
        }
        private string styleType;
        [XmlAttribute("StyleType")]
        public string StyleType
        {
            get { return styleType; }
            set { styleType = value; }
        }
        private string groupID;
        [XmlAttribute("GroupID")]
        public string GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }
        private string nonStandard;
        [XmlAttribute("NonStandard")]
        public string NonStandard
        {
            get { return nonStandard; }
            set { nonStandard = value; }
        }
        private string allotype;
        [XmlAttribute("Allotype")]
        public string Allotype
        {
            get { return allotype; }
            set { allotype = value; }
        }
        private string bigClass;
        [XmlAttribute("BigClass")]
        public string BigClass
        {
            get { return bigClass; }
            set { bigClass = value; }
        }
        /// <summary>
        /// Not serialized. It is backed by the number field declared at the end of the class, which
        /// starts at 1, so a group read from XML reports a quantity of 1 until code sets it.
        /// </summary>
        [XmlIgnore]
        public int Number
        {
            get { return number; }
            set { number = value; }
        }
        private string roomNumber;
        [XmlAttribute("RoomNumber")]
        public string RoomNumber
        {
            get { return roomNumber; }
            set { roomNumber = value; }
        }
        private string id;
        [XmlAttribute("ID")]
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        private Transform transform;
        /// <summary>
        /// Written as a Transform child element; it stays null when the element is absent from the
        /// file.
        /// </summary>
        [XmlElement("Transform")]
        public Transform Transform
        {
            get { return transform; }
            set { transform = value; }
        }
        private List<SingleGroup> singleGroupList;
        /// <summary>
        /// Because XmlElement sits on the list, each SingleGroup is written as a repeated
        /// SingleGroup child directly under this element, with no wrapping list element.
        /// </summary>
        [XmlElement("SingleGroup")]
        public List<SingleGroup> SingleGroupList
        {
            get { return singleGroupList; }
            set { singleGroupList = value; }
        }
        private string roomName;
        [XmlAttribute("RoomName")]
        public string RoomName
        {
            get { return roomName; }
            set { roomName = value; }
        }
        /// <summary>
        /// 隔板左侧描述
        /// </summary>
        private string comLeftName;
        [XmlAttribute("ComLeftName")]
        public string ComLeftName
        {
            get { return comLeftName; }
            set { comLeftName = value; }
        }
        /// <summary>
        /// 隔板右侧描述
        /// </summary>
        private string comRightName;
        [XmlAttribute("ComRightName")]
        public string ComRightName
        {
            get { return comRightName; }
            set { comRightName = value; }
        }
        private SceneBOM parentNode;
        /// <summary>
        /// Back-reference to the owning SceneBOM. It is excluded from XML, which also keeps the
        /// serializer from following the link back up the tree, and it stays null after
        /// deserialization until code sets it.
        /// </summary>
        [XmlIgnore]
        public SceneBOM ParentNode
        {
            get { return parentNode; }
            set { parentNode = value; }
        }
        private VarList vars;
        /// <summary>
        /// The XML element is VarList while the property is VarsLilst. Renaming the property leaves
        /// the XML unchanged, but changing the element name stops existing files from loading this
        /// list.
        /// </summary>
        [XmlElement("VarList")]
        public VarList VarsLilst
        {
            get { return vars; }
            set { vars = value; }
        }
        /// <summary>
        /// A public field would be serialized by default, so XmlIgnore keeps it out of the file; it
        /// starts false on every instance.
        /// </summary>
        [XmlIgnore]
        public bool IsTouYing = false;

        private string bomCount;
        /// <summary>
        /// 用于Bom清单计算
        /// </summary>
        [XmlAttribute("BomCount")]
        public string BomCount
        {
            get { return bomCount; }
            set { bomCount = value; }
        }
        private PartsList partsList;
        /// <summary>
        /// 拉条属性（判断是不是拉条用于如果放在其他位置，可以用来向上拉）
        /// </summary>
        [XmlElement("PartsList")]
        public PartsList PartsList
        {
            get { return partsList; }
            set { partsList = value; }
        }
        #endregion
        /// <summary>
        /// 物料数量
        /// </summary>
        private int number = 1;
    }
}
