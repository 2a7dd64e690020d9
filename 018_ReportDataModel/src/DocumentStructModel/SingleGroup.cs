/*
 * Models one single item inside a compose group. It has a long row of string attributes for
 * identity, panel, size, CRM, edge and count data, plus child elements for pulleys, box, face,
 * handle, track, objects, variables, sub groups and the board list. Child pulleys and tracks point
 * back here through their ParentNode, and this item points up to its ComposeGroup the same way.
 * Those links and Number are XmlIgnore, so they exist only in memory. Values such as Count,
 * KLength or BomCount travel as text and are not parsed here.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 物件明细_组合商品_单体商品
    /// </summary>
    public class SingleGroup:PriceInfo
    {
        
        private string name;

        [XmlAttribute("Name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }


        /// <summary>
        /// This property has no XML attribute, so XmlSerializer writes it as an ImpactDamper child
        /// element rather than an attribute, unlike its neighbours. Adding XmlAttribute would
        /// change where readers must look for it.
        /// </summary>
        private string impactDamper;

        public string ImpactDamper
        {
            get { return impactDamper; }
            set { impactDamper = value; }
        }

        private string goodsType;

        /// <summary>
        /// 商品类型
        /// </summary>
        [XmlAttribute("GoodsType")]
        public string GoodsType
        {
            get { return goodsType; }
            set { goodsType = value; }
        }

        private string isSplitAll;

        /// <summary>
        /// 是否分解关联数据
        /// </summary>
        [XmlAttribute("IsSplitAll")]
        public string IsSplitAll
        {
            get { return isSplitAll; }
            set { isSplitAll = value; }
        }

        /// <summary>
        /// An XmlAttribute without a name takes the property name, so this is read and written as
        /// OpenDir.
        /// </summary>
        private string openDir;
        /// <summary>
        /// 开门方向
        /// </summary>
        [XmlAttribute()]
        public string OpenDir
        {
            get { return openDir; }
            set { openDir = value; }
        }

        /// <summary>
        /// NodeID is kept as text; nothing here checks that it is unique among items.
        /// </summary>
        private string nodeID;

        /// <summary>
        /// 节点ID
        /// </summary>
        [XmlAttribute("NodeID")]
        public string NodeID
        {
            get { return nodeID; }
            set { nodeID = value; }
        }

        private string linkCode;
        /// <summary>
        /// 关联码
        /// </summary>
        [XmlAttribute("LinkCode")]
        public string LinkCode
        {
            get { return this.linkCode; }
            set { this.linkCode = value; }
        }
        /// <summary>
        /// The value is kept as text; nothing here checks it against either mapping in the doc
        /// comment.
        /// </summary>
        private string panelType;
        /// <summary>
        /// 板材类型：{0: 普通；1:特殊板 ；2： 切片板 }或{0:RoundHoleDiatom，1:NormalDiatom，2:RoundHole}
        /// </summary>
        [XmlAttribute("PanelType")]
        public string PanelType
        {
            get { return this.panelType; }
            set { this.panelType = value; }
        }
        /// <summary>
        /// The attribute names holewidth and holeheight are lowercase, unlike the property names
        /// Holewidth and Holeheight, so XML must use the lowercase spelling.
        /// </summary>
        private string holewidth;
        /// <summary>
        /// 硅藻孔孔开宽度（见硅藻模式定义）
        /// </summary>
        [XmlAttribute("holewidth")]
        public string Holewidth
        {
            get { return this.holewidth; }
            set { this.holewidth = value; }
        }
        private string holeheight;
        /// <summary>
        /// 硅藻孔孔开高度（见硅藻模式定义）
        /// </summary>
        [XmlAttribute("holeheight")]
        public string Holeheight
        {
            get { return this.holeheight; }
            set { this.holeheight = value; }
        }
        /// <summary>
        /// CrmClass and QiCheng are only carried through; no code in this class reads them.
        /// </summary>
        private string crmClass;
        /// <summary>
        /// CRM类型
        /// </summary>
        [XmlAttribute("CrmClass")]
        public string CrmClass
        {
            get { return this.crmClass; }
            set { this.crmClass = value; }
        }
        private string qiCheng;
        /// <summary>
        /// CRM启承
        /// </summary>
        [XmlAttribute("QiCheng")]
        public string QiCheng
        {
            get { return this.qiCheng; }
            set { this.qiCheng = value; }
        }

        private string sizeType;
        /// <summary>
        /// SizeType:传是怎么算出来的ATTR_crmclsinc
        /// （0代表行深，以后全部工厂都变换200行深为500行深(当下)1<<8c)
        ///(1: 代表具体lanc的值，比如0.0606，怎么传过来的就怎么传出去
        ///(2: 代表根据行深的不同自动变成大的行深的定高或者相反)
        ///(3:第三种算法)
        ///(4:lanc折算后存储，显示的时候不折算，因为就是按照1，2的形式已经显示了)
        /// </summary>
        [XmlAttribute("SizeType")]
        public string SizeType
        {
            get { return this.sizeType; }
            set { this.sizeType = value; }
        }
        private string memo;
        /// <summary>
        /// 备注:例如飞机件装饰
        /// </summary>
        [XmlAttribute("Memo")]
        public string Memo
        {
            get { return this.memo; }
            set { this.memo = value; }
        }
        private string unit;
        /// <summary>
        /// 单位
        /// </summary>
        [XmlAttribute("Unit")]
        public string Unit
        {
            get { return this.unit; }
            set { this.unit = value; }
        }
        /// <summary>
        /// Count and Unit are plain strings, so a count of two arrives as the text "2", and Unit is
        /// not applied to it here.
        /// </summary>
        private string count;
        /// <summary>
        /// 数量
        /// </summary>
        [XmlAttribute("Count")]
        public string Count
        {
            get { return this.count; }
            set { this.count = value; }
        }
        private string edgeSet;	//封边类型：1： 全部封边  0： 自动封边
        /// <summary>
        /// 封边设置
        /// </summary>
        [XmlAttribute("EdgeSet")]
        public string EdgeSet
        {
            get { return this.edgeSet; }
            set { this.edgeSet = value; }
        }
        private string kLength;
        /// <summary>
        /// 对角线长度
        /// </summary>
        [XmlAttribute("KLength")]
        public string KLength
        {
            get { return this.kLength; }
            set { this.kLength = value; }
        }
        private string kWidth;
        /// <summary>
        /// 宽度
        /// </summary>
        [XmlAttribute("KWidth")]
        public string KWidth
        {
            get { return this.kWidth; }
            set { this.kWidth = value; }
        }
        /// <summary>
        /// Each Pulley becomes a repeated Pulley child element directly under the item; the same
        /// holds for Object elements in ObjectList.
        /// </summary>
        private List<Pulley> pulleyList;
        /// <summary>
        /// 滑轮信息
        /// </summary>
        [XmlElement("Pulley")]
        public List<Pulley> PulleyList
        {
            get { return this.pulleyList; }
            set { this.pulleyList = value; }
        }

        /// <summary>
        /// Box, Face, Handle and Track are single child elements, and each stays null when its
        /// element is missing.
        /// </summary>
        private Box box;
        /// <summary>
        /// 箱体
        /// </summary>
        [XmlElement("Box")]
        public Box Box
        {
            get { return box; }
            set { box = value; }
        }
        private Face face;
        /// <summary>
        /// 正面
        /// </summary>
        [XmlElement("Face")]
        public Face Face
        {
            get { return this.face; }
            set { this.face = value; }
        }
        private Handle handle;
        /// <summary>
        /// 插手
        /// </summary>
        [XmlElement("Handle")]
        public Handle Handle
        {
            get { return handle; }
            set { handle = value; }
        }


        private Track track;
        /// <summary>
        /// 轨道信息
        /// </summary>
        [XmlElement("Track")]
        public Track Track
        {
            get { return track; }
            set { track = value; }
        }

        private List<OObject> objectList;
        /// <summary>
        /// 物件信息
        /// </summary>
        [XmlElement("Object")]
        public List<OObject> ObjectList
        {
            get { return this.objectList; }
            set { this.objectList = value; }
        }

      /// <summary>
      /// LinkMemo and HandMemo use an unnamed XmlAttribute, so their XML names equal the property
      /// names.
      /// </summary>
      private string linkMemo;

      [XmlAttribute()]
      public string LinkMemo
      {
          get { return linkMemo; }
          set { linkMemo = value; }
      }
      private string handMemo;

      [XmlAttribute()]
      public string HandMemo
      {
          get { return handMemo; }
          set { handMemo = value; }
      }

       /// <summary>
       /// Starts at 1 and is XmlIgnore, so every deserialized item reads back with Number 1 until
       /// code changes it; its value never reaches the XML.
       /// </summary>
       int number=1;
        /// <summary>
        /// 序号
        /// </summary>
        [XmlIgnore()]
        public int Number
        {
            get { return this.number; }
            set { this.number = value; }
        }

        private string dataClassIndex;
        /// <summary>
        /// 单体的分类扩展索引
        /// </summary>
        [XmlAttribute("DataClassIndex")]
        public string DataClassIndex
        {
            get { return dataClassIndex; }
            set { dataClassIndex = value; }
        }
        private string pGoodsType;
        /// <summary>
        /// 物件明细_组合商品_所属商品类型
        /// </summary>
        [XmlAttribute("PGoodsType")]
        public string PGoodsType
        {
            get { return pGoodsType; }
            set { pGoodsType = value; }
        }

        /// <summary>
        /// Link to the owning ComposeGroup. XmlIgnore keeps the serializer from following child to
        /// parent and back, and the link stays null after reading until code fills it.
        /// </summary>
        ComposeGroup parentNode;

        [XmlIgnore()]
        public ComposeGroup ParentNode
        {
            get { return parentNode; }
            set { parentNode = value; }
        }

        /// <summary>
        /// A single VarList child element holding the item's variables as Var entries.
        /// </summary>
        private VarList vars;

        [XmlElement("VarList")]
        public VarList Vars
        {
            get { return vars; }
            set { vars = value; }
        }
        /// <summary>
        /// A single SubGroups child element that wraps the SubGroup list, unlike PulleyList and
        /// ObjectList, which have no wrapper.
        /// </summary>
        private SubGroups subGroups;

        [XmlElement("SubGroups")]
        public SubGroups SubGroups
        {
            get { return subGroups; }
            set { subGroups = value; }
        }

        /// <summary>
        /// BomCount is a separate attribute from Count, though both carry the same doc text; the
        /// two are set and read independently.
        /// </summary>
        private string bomCount;
        /// <summary>
        /// 数量
        /// </summary>
        [XmlAttribute("BomCount")]
        public string BomCount
        {
            get { return this.bomCount; }
            set { this.bomCount = value; }
        }

        /// <summary>
        /// A single PartsList child element; its own Parts entries repeat inside it.
        /// </summary>
        private PartsList partsList;
        /// <summary>
        /// 此单体使用板材及数量
        /// </summary>
        [XmlElement("PartsList")]
        public PartsList PartsList
        {
            get { return partsList; }
            set { partsList = value; }
        }
    }
}
