/*
 * Maps a grouped unit's XML element, and the pulley element it may contain, onto classes for
 * XmlSerializer. SingleGroup carries names, type codes, sizes, price and count as string
 * attributes. It nests track, box, pulley, face, parts list, memo and its Object entries as child
 * elements, and ObjectList leads down to OObject. Pulley is a small attribute-only element whose
 * Count is the one numeric member in this file.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CNCDataModel
{
    /// <summary>
    /// Every size and money value is text: width="600" is stored as "600", and no range or number
    /// check happens on load, so callers must parse before computing.
    /// </summary>
    public class SingleGroup
    {
        private string name;
        private string goodsType;
        private string nodeID;
        private string linkCode;
        private string panelType;
        private string holewidth;
        private string holeheight;
        private string width;
        private string height;
        private string depth;
        private string price;
        private string countMode;
        private string unit;
        private string count;
        private Track track;
        private Box box;
        private Pulley pulley;
        private Face face;
        private PartsList partsList;
        private List<OObject> objectList;
        private Memo memo;
        /// <summary>
        /// This public field of type ComposeGroup has no XmlIgnore, so XmlSerializer treats it as a
        /// member element named ParentCompose. No code in this class sets it.
        /// </summary>
        public ComposeGroup ParentCompose;
        private string number;
        private string proClass;
        private string subType;
        private string crmClass;
        private string qiCheng;
        private string openDir;
        private string mapDir;
        private string linkMemo;
        private string unitName;
        private string colorName;
        private string baseName;
        /// <summary>
        /// Explicitly named attributes keep their XML names if the property is renamed; unnamed
        /// ones such as SubType, ColorName and BaseName take the property name.
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [XmlAttribute("GoodsType")]
        public string GoodsType
        {
            get { return this.goodsType; }
            set { this.goodsType = value; }
        }
        [XmlAttribute]
        public string SubType
        {
            get { return this.subType; }
            set { this.subType = value; }
        }
        [XmlAttribute]
        public string ColorName
        {
            get { return this.colorName; }
            set { this.colorName = value; }
        }
        [XmlAttribute]
        public string BaseName
        {
            get { return this.baseName; }
            set { this.baseName = value; }
        }
        [XmlAttribute("NodeID")]
        public string NodeID
        {
            get { return this.nodeID; }
            set { this.nodeID = value; }
        }
        [XmlAttribute("UnitName")]
        public string UnitName
        {
            get { return this.unitName; }
            set { this.unitName = value; }
        }
        [XmlAttribute("LinkCode")]
        public string LinkCode
        {
            get { return this.linkCode; }
            set { this.linkCode = value; }
        }
        [XmlAttribute("PanelType")]
        public string PanelType
        {
            get { return this.panelType; }
            set { this.panelType = value; }
        }
        /// <summary>
        /// Lowercase names must match the input exactly: holewidth="500" binds here, but
        /// HoleWidth="500" is skipped and the value stays null.
        /// </summary>
        [XmlAttribute("holewidth")]
        public string Holewidth
        {
            get { return this.holewidth; }
            set { this.holewidth = value; }
        }
        [XmlAttribute("holeheight")]
        public string Holeheight
        {
            get { return this.holeheight; }
            set { this.holeheight = value; }
        }
        [XmlAttribute("width")]
        public string Width
        {
            get { return this.width; }
            set { this.width = value; }
        }
        [XmlAttribute("height")]
        public string Height
        {
            get { return this.height; }
            set { this.height = value; }
        }
        [XmlAttribute("depth")]
        public string Depth
        {
            get { return this.depth; }
            set { this.depth = value; }
        }
        [XmlAttribute]
        public string LinkMemo
        {
            get { return this.linkMemo; }
            set { this.linkMemo = value; }
        }
        [XmlAttribute("Price")]
        public string Price
        {
            get { return this.price; }
            set { this.price = value; }
        }
        [XmlAttribute("CountMode")]
        public string CountMode
        {
            get { return this.countMode; }
            set { this.countMode = value; }
        }
        [XmlAttribute("Unit")]
        public string Unit
        {
            get { return this.unit; }
            set { this.unit = value; }
        }
        [XmlAttribute("Count")]
        public string Count
        {
            get { return this.count; }
            set { this.count = value; }
        }
        /// <summary>
        /// Track, Box, Face and Pulley are each single optional child elements; a null property
        /// writes nothing, and a missing element leaves the property null.
        /// </summary>
        [XmlElement("Track")]
        public Track Track
        {
            get { return this.track; }
            set { this.track = value; }
        }
        [XmlElement("Box")]
        public Box Box
        {
            get { return this.box; }
            set { this.box = value; }
        }
        [XmlElement]
        public Face Face
        {
            get { return this.face; }
            set { this.face = value; }
        }

        /// <summary>
        /// This attribute is unnamed, so its XML name is QiCheng as spelled.
        /// </summary>
        [XmlAttribute]
        public string QiCheng
        {
            get { return this.qiCheng; }
            set { this.qiCheng = value; }
        }
        [XmlAttribute]
        public string OpenDir
        {
            get { return this.openDir; }
            set { this.openDir = value; }
        }
        [XmlAttribute]
        public string MapDir
        {
            get { return this.mapDir; }
            set { this.mapDir = value; }
        }
        [XmlAttribute]
        public string CrmClass
        {
            get { return this.crmClass; }
            set { this.crmClass = value; }
        }
        [XmlElement]
        public Pulley Pulley
        {
            get { return this.pulley; }
            set { this.pulley = value; }
        }
        /// <summary>
        /// PartsList
        /// </summary>
        [XmlElement("PartsList")]
        public PartsList PartsList
        {
            get { return this.partsList; }
            set { this.partsList = value; }
        }
        /// <summary>
        /// Each &lt;Object&gt; child becomes one OObject in document order; there is no wrapper
        /// element around them.
        /// </summary>
        [XmlElement("Object")]
        public List<OObject> ObjectList
        {
            get { return this.objectList; }
            set { this.objectList = value; }
        }
        /// <summary>
        /// Memo here is a child element of type Memo, whereas OObject keeps its Memo as a plain
        /// string attribute.
        /// </summary>
        [XmlElement("Memo")]
        public Memo Memo
        {
            get { return this.memo; }
            set { this.memo = value; }
        }
        /// <summary>
        /// Number and ProClass also exist on OObject under the same attribute names, so the group
        /// and each of its objects can carry separate values.
        /// </summary>
        [XmlAttribute("Number")]
        public string Number
        {
            get { return this.number; }
            set { this.number = value; }
        }
        [XmlAttribute("ProClass")]
        public string ProClass
        {
            get { return this.proClass; }
            set { this.proClass = value; }
        }
    }
    /// <summary>
    /// 盒体滑轮
    /// </summary>
    public class Pulley
    {
        /// <summary>
        /// All of Pulley's members are unnamed attributes, so the XML uses Name, LinkCode, Count
        /// and UnitName as written.
        /// </summary>
        private string name;
        private string linkCode;
        private int count;
        private string unitName;

        [XmlAttribute]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [XmlAttribute]
        public string LinkCode
        {
            get { return this.linkCode; }
            set { this.linkCode = value; }
        }

        /// <summary>
        /// Unlike the string counts elsewhere, this is an int, so XmlSerializer parses the
        /// attribute: Count="4" loads as 4, a non-integer value makes Deserialize throw, and an
        /// absent attribute leaves 0. When writing, the attribute is always emitted, including
        /// Count="0".
        /// </summary>
        [XmlAttribute]
        public int Count
        {
            get { return this.count; }
            set { this.count = value; }
        }

        [XmlAttribute]
        public string UnitName
        {
            get { return this.unitName; }
            set { this.unitName = value; }
        }
    }

}
