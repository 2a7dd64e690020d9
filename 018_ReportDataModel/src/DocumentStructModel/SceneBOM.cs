/*
 * Top of the item detail document. It carries header attributes for the order, BOM version, file
 * code and customer, then child elements for the camera, the compose groups with their single
 * items, the goods list, the selected parts and the board brand settings. Every scalar is a string
 * attribute, so null values are dropped on write and absent attributes read back as null.
 * BmaterDataList lives only in memory and never travels through the XML.
 */
using DataModel.DataModel;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 物件明细
    /// </summary>
    public class SceneBOM
    {
        /// <summary>
        /// Written as the lowercase attribute count, unlike most attributes in this model. XML
        /// attribute names are case-sensitive, so a document using Count would leave this null.
        /// </summary>
        private string count;
        /// <summary>
        /// 商品数量
        /// </summary>
        [XmlAttribute("count")]
        public string Count
        {
            get { return this.count; }
            set { this.count = value; }
        }

        private string rooms;
        /// <summary>
        /// {暂没用}
        /// </summary>
        [XmlAttribute("rooms")]
        public string Rooms
        {
            get { return this.rooms; }
            set { this.rooms = value; }
        }

        private string orderCode;


        /// <summary>
        /// 物件标识
        /// </summary>
        [XmlAttribute("OrderCode")]
        public string OrderCode
        {
            get { return this.orderCode; }
            set { this.orderCode = value; }
        }


        private string bomVersion;
        /// <summary>
        /// 物件明细版本
        /// </summary>
        [XmlAttribute("BomVersion")]
        public string BomVersion
        {
            get { return this.bomVersion; }
            set { this.bomVersion = value; }
        }

        private string fileCode;
        /// <summary>
        /// 文件码{又名供应商码}
        /// </summary>
        [XmlAttribute("FileCode")]
        public string FileCode
        {
            get { return this.fileCode; }
            set { this.fileCode = value; }
        }


        private string userName;
        /// <summary>
        /// 客户姓名
        /// </summary>
        [XmlAttribute("UserName")]
        public string UserName
        {
            get { return this.userName; }
            set { this.userName = value; }
        }

        private string userTel;
        /// <summary>
        /// 客户电话
        /// </summary>
        [XmlAttribute("UserTel")]
        public string UserTel
        {
            get { return this.userTel; }
            set { this.userTel = value; }
        }

        private string userAddr;
        /// <summary>
        /// 客户地址
        /// </summary>
        [XmlAttribute("UserAddr")]
        public string UserAddr
        {
            get { return this.userAddr; }
            set { this.userAddr = value; }
        }

        private Camera camera;//摄像头设置

        /// <summary>
        /// 摄像头设置
        /// </summary>
        [XmlElement("Camera")]
        public Camera Camera
        {
            get { return camera; }
            set { camera = value; }
        }

        /// <summary>
        /// Each ComposeGroup becomes its own ComposeGroup child element directly under this
        /// element; there is no wrapping list element.
        /// </summary>
        private List<ComposeGroup> composeGroupList;
        /// <summary>
        /// 组合和单体列表
        /// </summary>
        [XmlElement("ComposeGroup")]
        public List<ComposeGroup> ComposeGroupList
        {
            get { return composeGroupList; }
            set { composeGroupList = value; }
        }

        /// <summary>
        /// A single GoodsList child element, not a list; it stays null when the document has no
        /// GoodsList element.
        /// </summary>
        private GoodsList goodList;
        /// <summary>
        /// 小订单和尾货列表
        /// </summary>
        [XmlElement("GoodsList")]
        public GoodsList GoodList
        {
            get { return goodList; }
            set { goodList = value; }
        }

        //物件的物料列表
        List<BMaterialsDataModel> bmaterDataList = new List<BMaterialsDataModel>();

        /// <summary>
        /// 物件的物料列表
        /// </summary>
        [XmlIgnore()]
        public List<BMaterialsDataModel> BmaterDataList
        {
            // Starts as an empty list and is XmlIgnore, so reading XML leaves it empty rather than
            // null. It is null only if a caller assigns null, and its contents are lost on any XML
            // round trip.
            get { return bmaterDataList; }
            set { bmaterDataList = value; }
        }


        private SelParts selParts;

        [XmlElement("SelParts")]
        public SelParts SelParts
        {
            get { return selParts; }
            set { selParts = value; }
        }

        /// <summary>
        /// The property name PartsType differs from both its type and its element. The XML reads
        /// and writes it as PartsBrand, so renaming the property leaves the document unchanged, but
        /// changing the element name does not.
        /// </summary>
        PartsBrand partsType;
        /// <summary>
        /// 板件品牌设置
        /// </summary>
        [XmlElement("PartsBrand")]
        public PartsBrand PartsType
        {
            get { return partsType; }
            set { partsType = value; }
        }

    }
}
