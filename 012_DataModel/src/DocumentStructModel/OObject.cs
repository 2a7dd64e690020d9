/*
 * Main object record under a group, built on PriceInfo so the pricing attributes sit beside its
 * own. Its many descriptive values are all strings written as XML attributes, including class,
 * ids, name, connector brand and specs, lengths, counts, material sizes and memos. Transform,
 * material, variables, parts, CNC codes, link parts, drilling data, frame drilling and segments
 * are nested child elements. Number and ParentNode are marked XmlIgnore, so they live only in
 * memory and are not restored when a document is read back.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml; 
namespace DataModel.DocumentStructModel
{

    /// <summary>
    /// 数据 对象根节点Group下面的Obj
    /// </summary>
    public   class OObject:PriceInfo
    {
        /// <summary>
        /// 板件上的开孔不一致,第一个打孔对象的打孔数据
        /// </summary>
        private string oclass;
        /// <summary>
        /// The XML name is lowercase 'class', a C# keyword that cannot serve as a plain property
        /// name, so the property is called Oclass; a document spelling it 'Class' leaves this null.
        /// </summary>
        [XmlAttribute("class")]
        public string Oclass
        {
            get { return oclass; }
            set { oclass = value; }
        }

        private string drawerFace;
        [XmlAttribute("DrawerFace")]
        public string DrawerFace
        {
            get { return drawerFace; }
            set { drawerFace = value; }
        }

        private string _id;
        /// <summary>
        /// Written as lowercase 'id'; it is a separate value from NodeID, and nothing in this class
        /// keeps the two in step.
        /// </summary>
        [XmlAttribute("id")]
        public string id
        {
      
            get { return _id; }
            set { _id = value; }
        }
        private string name;
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        ///<summary>
        /// 其他属性，这里用来存储连接件的放置X方向
        /// </summary>
        private string otherProp;
        [XmlAttribute]
        public string OtherProp
        {
            get { return otherProp; }
            set { otherProp = value; }
        }
        ///<summary>
        /// 这里 品牌 是用来 存储连接件类型的:偏心连接件|螺母|...
        /// </summary>
        private string brand;
        [XmlAttribute("Brand")]
        public string Brand
        {
            get { return brand; }
            set { brand = value; }
        }
        ///<summary>
        /// 这里 规格 是用来 存储连接件方向标记的: 横孔|纵孔||...
        /// </summary>
        private string specs;
        [XmlAttribute("Specs")]
        public string Specs
        {
            get { return specs; }
            set { specs = value; }
        }
        /// <summary>
        /// StandLength and CriticalLength are text, so comparing them needs numeric parsing by the
        /// caller; as strings, '2400' sorts before '600'.
        /// </summary>
        private string standLength;
        /// <summary>
        /// 标准长度
        /// </summary>
        [XmlAttribute]
        public string StandLength
        {
            get { return standLength; }
            set { standLength = value; }
        }
        private string criticalLength;
        [XmlAttribute]
        public string CriticalLength
        {
            get { return criticalLength; }
            set { criticalLength = value; }
        }
        /// <summary>
        /// 下柜挂|吊柜挂
        /// </summary>
        private string isCabinet;
        [XmlAttribute]
        public string IsCabinet
        {
            get { return isCabinet; }
            set { isCabinet = value; }
        }
       
        ///<summary>
        /// 这里 RType 是用来 存储 "左右板|左面板|右面板|中板"的，在模型类不统一的情况下用不用
        /// </summary>
        private string rType;
        /// <summary>
        /// RType and Sect are separate strings; the listed words are not enforced, and any text is
        /// accepted.
        /// </summary>
        [XmlAttribute("RType")]
        public string RType
        {
            get { return rType; }
            set { rType = value; }
        }
        ///<summary>
        /// 用来 存储 "前|后|左|右" 开门板的移门方向  水平|垂直
        /// </summary>
        private string doorPanel;
        [XmlAttribute("DoorPanel")]
        public string DoorPanel
        {
            get { return doorPanel; }
            set { doorPanel = value; }
        }

        private string nodeID;
        [XmlAttribute("NodeID")]
        public string NodeID
        {
            get { return nodeID; }
            set { nodeID = value; }
        }
        ///<summary>
        /// 这里 Sect 是用来 存储 "左|右|下|上|背|前" 的，在模型类不统一的情况下用不用
        /// </summary>
        private string sect;
        [XmlAttribute("Sect")]
        public string Sect
        {
            get { return sect; }
            set { sect = value; }
        }
        /// <summary>
        /// 这里 其他连接件 用来 存储 搁板折边类型 如 "直折边|弯折边"
        /// </summary>
        private string openDir;
        [XmlAttribute]
        public string OpenDir
        {
            get { return openDir; }
            set { openDir = value; }
        }
        ///<summary>
        /// 这里 ObjType 是用来 存储 第四个属性 如 "板件|Xpan|顶盖|背板|链接件"
        /// </summary>
        private string objType;
        [XmlAttribute("ObjType")]
        public string ObjType
        {
            get { return objType; }
            set { objType = value; }
        }

        ///<summary>
        /// 在工艺卡片中的序号
        /// </summary>
        private string unit;
        /// <summary>
        /// Unit and Count are strings; a count of 3 arrives as the text '3', and null writes no
        /// attribute rather than 0.
        /// </summary>
        [XmlAttribute("Unit")]
        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        ///<summary>
        /// 在工艺卡片中的产出数量
        /// </summary>
        private string count;
        [XmlAttribute("Count")]
        public string Count
        {
            get { return count; }
            set { count = value; }
        }

        /// <summary>
        /// 特殊件组件数量
        /// </summary>
        private string quantity;
        /// <summary>
        /// Quantity is kept apart from Count; both are independent strings with no check between
        /// them.
        /// </summary>
        [XmlAttribute]
        public string Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }
        /// <summary>
        /// 毛料尺寸：长
        /// </summary>
        private string matLength;
        /// <summary>
        /// MatLength and MatWidth hold the raw size as text, exactly as read.
        /// </summary>
        [XmlAttribute]
        public string MatLength
        {
            get { return matLength; }
            set { matLength = value; }
        }
        /// <summary>
        /// 毛料尺寸：宽
        /// </summary>
        private string matWidth;
        [XmlAttribute]
        public string MatWidth
        {
            get { return matWidth; }
            set { matWidth = value; }
        }
        ///<summary>
        /// 在工艺卡片中的对象备注
        /// </summary>
        private string memo;
        [XmlAttribute("Memo")]
        public string Memo
        {
            get { return memo; }
            set { memo = value; }
        }

        /// <summary>
        /// 这里 打孔异常原因 是用来显示是否大板异常
        /// </summary>
        private string holeError;
        /// <summary>
        /// An empty string still writes HoleError="", whereas null writes nothing.
        /// </summary>
        [XmlAttribute]
        public string HoleError
        {
            get { return holeError; }
            set { holeError = value; }
        }

        /// <summary>
        /// LinkMemo and HandMemo are separate from Memo, and each is its own optional attribute.
        /// </summary>
        private string linkMemo;
        /// <summary>
        /// 这里 连接件备注 是用来存储连接件补充信息
        /// </summary>
        [XmlAttribute]
        public string LinkMemo
        {
            get { return linkMemo; }
            set { linkMemo = value; }
        }
        private string handMemo;
        [XmlAttribute]
        public string HandMemo
        {
            get { return handMemo; }
            set { handMemo = value; }
        }
        ///<summary>
        /// 用来 存储对象的变换信息 如 位置旋转等
        /// </summary>
        private Transform transform;
        /// <summary>
        /// Child objects such as this are written as elements named by the XmlElement argument; a
        /// null child produces no element, and a missing element reads back as null.
        /// </summary>
        [XmlElement("Transform")]
        public Transform Transform
        {
            get { return transform; }
            set { transform = value; }
        }
        ///<summary>
        /// 用来 存储对象的材料信息 如 材料名称 厚度等
        /// </summary>
        private Material material;
        [XmlElement("Material")]
        public Material Material
        {
            get { return material; }
            set { material = value; }
        }
        ///<summary>
        /// 对整个族的变量描述信息
        /// </summary>
        private List<Var> varList;
        /// <summary>
        /// XmlElement on a list puts each item directly under this object as its own Var element
        /// with no wrapper; three variables give three sibling Var elements.
        /// </summary>
        [XmlElement("Var")]
        public List<Var> VarList
        {
            get { return varList; }
            set { varList = value; }
        }
        ///<summary>
        /// 部位信息
        /// </summary>
        private PartsList partsList;
        /// <summary>
        /// Same PartsList type as Link uses, so its Name attribute and repeated Parts elements
        /// follow the same layout.
        /// </summary>
        [XmlElement("PartsList")]
        public PartsList PartsList
        {
            get { return partsList; }
            set { partsList = value; }
        }
        ///<summary>
        /// 对cnc的描述信息
        /// </summary>
        private CncCode cncCode;
        /// <summary>
        /// At most one CncCode element is held here; it is a single object, not a list.
        /// </summary>
        [XmlElement("CncCode")]
        public CncCode CncCode
        {
            get { return cncCode; }
            set { cncCode = value; }
        }
        ///<summary>
        /// 用来 存储链接件相关信息
        /// </summary>
        private LinkParts linkParts;
        [XmlElement("LinkParts")]
        public LinkParts LinkParts
        {
            get { return linkParts; }
            set { linkParts = value; }
        }

        ///<summary>
        /// 这里 打孔数据 用来 存储 各个面板的对象的打孔信息   如 左右竖板的横纵打孔数据
        /// </summary>
        private DrillData drillData;
        /// <summary>
        /// DrillData and FrameDrill are separate single child elements; either can be absent and
        /// then reads back null.
        /// </summary>
        [XmlElement("DrillData")]
        public DrillData DrillData
        {
            get { return drillData; }
            set { drillData = value; }
        }

        /// <summary>
        /// 框架的打孔信息
        /// </summary>
        private FrameDrill frameDrill;
        [XmlElement("FrameDrill")]
        public FrameDrill FrameDrill
        {
            get { return frameDrill; }
            set { frameDrill = value; }
        }

        private Segs segs;
        /// <summary>
        /// No name is given, so the element is called Segs after the property.
        /// </summary>
        [XmlElement]
        public Segs Segs
        {
            get { return segs; }
            set { segs = value; }
        }
        /// <summary>
        /// Starts at 1 for every new object; because of XmlIgnore it is never stored, so an object
        /// read from XML also has 1 until code changes it.
        /// </summary>
        private int number = 1;
        /// <summary>
        /// 构件号
        /// </summary>
        [XmlIgnore]
        public int Number
        {
            get { return number; }
            set { number = value; }
        }
        private string type;
        /// <summary>
        /// ProName
        /// </summary>
        [XmlAttribute("Type")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        private string pGoodsType;
        /// <summary>
        /// MainTypeName
        /// </summary>
        [XmlAttribute("PGoodsType")]
        public string PGoodsType
        {
            get { return pGoodsType; }
            set { pGoodsType = value; }
        }
        /// <summary>
        /// 节点
        /// </summary>
        private SingleGroup parentNode;
        /// <summary>
        /// Back reference to the owning group, excluded from XML; it is null after reading until
        /// assigned.
        /// </summary>
        [XmlIgnore]
        public SingleGroup ParentNode
        {
            get { return parentNode; }
            set { parentNode = value; }
        }
        private string result;
        /// <summary>
        /// Result, like Type and PGoodsType, is an optional string attribute left out when null.
        /// </summary>
        [XmlAttribute("Result")]
        public string Result
        {
            get { return result; }
            set { result = value; }
        }
  
    }
}
