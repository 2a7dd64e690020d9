/*
 * Defines three data classes for report items: SpecDataModel holds width, height and depth as
 * floats given through its constructor, MessageInfo holds an item's descriptive fields as strings
 * mapped to XML attributes for XmlSerializer, and BMaterialsDataModel holds board material data as
 * strings with double sizes. Every property only wraps its field. MessageInfo's attribute names
 * fix the XML it reads and writes: StandardState is left out of it, IsSplit is written as a
 * boolean, and IsReport defaults to "0".
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DataModel
{
    /// <summary>
    /// 规格（宽、高、深）
    /// </summary>
    public class SpecDataModel
    {
        private float _width;
        private float _height;
        private float _depth;

        /// <summary>
        /// With no parameterless constructor, XmlSerializer cannot handle this type; the sizes are
        /// taken in width, height, depth order.
        /// </summary>
        public SpecDataModel(float width, float height, float depth)
        {
            _width = width;
            _height = height;
            _depth = depth;
        }

        /// <summary>
        /// The setters allow any size to change after construction; zero or negative values are
        /// accepted.
        /// </summary>
        public float Width
        {
            get { return _width; }
            set { _width = value; }
        }
        public float Height
        {
            get { return _height; }
            set { _height = value; }
        }
        public float Depth
        {
            get { return _depth; }
            set { _depth = value; }
        }
    }
    /// <summary>
    /// 报表信息类基本信息
    /// </summary>
    public class MessageInfo
    {
        #region 属性
        private string standardState;
        /// <summary>
        /// XmlIgnore keeps StandardState out of the XML, so it is lost on a round trip through
        /// XmlSerializer and is null after deserializing.
        /// </summary>
        [XmlIgnore]
        public string StandardState
        {
            get { return standardState; }
            set { standardState = value; }
        }
        /// <summary>
        /// 归类标记， C代表成品家具类
        /// </summary>
        private string dataClass;
        /// <summary>
        /// XML attribute names are case-sensitive: DataClass here, but lowercase width, height and
        /// depth below, so a document must use exactly these spellings.
        /// </summary>
        [XmlAttribute("DataClass")]
        public string DataClass
        {
            get { return dataClass; }
            set { dataClass = value; }
        }
        /// <summary>
        /// 物料编码
        /// </summary>
        private string erpCode;
        /// <summary>
        /// A bare XmlAttribute takes the property name, so this one and those on ObjType,
        /// GoodsType, CrmClass and CrmName are named exactly like their properties.
        /// </summary>
        [XmlAttribute]
        public string ErpCode
        {
            get { return erpCode; }
            set { erpCode = value; }
        }

        /// <summary>
        /// 报表能见判断 0： -1：不可见
        /// </summary>
        private string crmVis;
        /// <summary>
        /// Kept as strings: values such as "0" or "-1" are neither parsed nor checked here.
        /// </summary>
        [XmlAttribute("CrmVis")]
        public string CrmVis
        {
            get { return crmVis; }
            set { crmVis = value; }
        }
        /// <summary>
        /// 报表简易  父件  0 子件   1 
        /// </summary>
        private string crmFlow;
        [XmlAttribute("CrmFlow")]
        public string CrmFlow
        {
            get { return crmFlow; }
            set { crmFlow = value; }
        }
        /// <summary>
        ///  物料属性  0,自制; 1, 采购; 2，非标;
        /// </summary>
        private string crmType;
        [XmlAttribute("CrmType")]
        public string CrmType
        {
            get { return crmType; }
            set { crmType = value; }
        }
        /// <summary>
        /// 子类别  D板材  O节点
        /// </summary>
        private string subType;
        /// <summary>
        /// Letters such as D or O are not enumerated or validated; any string is kept.
        /// </summary>
        [XmlAttribute("SubType")]
        public string SubType
        {
            get { return subType; }
            set { subType = value; }
        }

        /// <summary>
        /// IsSplit is written as "true" or "false"; a missing attribute leaves the false default,
        /// and a value XmlSerializer cannot read as an xs:boolean, such as "yes", makes
        /// deserializing throw.
        /// </summary>
        private bool isSplit = false;
        /// <summary>
        /// 判断是否需要拆组
        /// </summary>
        [XmlAttribute("IsSplit")]
        public bool IsSplit
        {
            get
            {
                return isSplit; 
            }
            set
            {
                isSplit = value; 
            }
        }

        /// <summary>
        /// 报表收集属性 0: 不收集 1: 收集
        /// </summary>
        [XmlAttribute("IsReport")]
        public string IsReport = "0";

        /// <summary>
        /// 宽
        /// </summary>
        private string width;
        /// <summary>
        /// Sizes are strings here, unlike the floats of SpecDataModel and the doubles of
        /// BMaterialsDataModel; nothing here parses them, so "abc" or "" round-trip as text.
        /// </summary>
        [XmlAttribute("width")]
        public string Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// 高
        /// </summary>
        private string height;
        [XmlAttribute("height")]
        public string Height
        {
            get { return height; }
            set { height = value; }
        }
        /// <summary>
        /// 深
        /// </summary>
        private string depth;
        [XmlAttribute("depth")]
        public string Depth
        {
            get { return depth; }
            set { depth = value; }
        }
        /// <summary>
        /// 颜色编码
        /// </summary>
        private string colorNumber;
        /// <summary>
        /// ColorNumber and ColorName, like BaseMat and BaseName, are separate attributes with no
        /// link between them checked here.
        /// </summary>
        [XmlAttribute("ColorNumber")]
        public string ColorNumber
        {
            get { return colorNumber; }
            set { colorNumber = value; }
        }
        /// <summary>
        /// 颜色描述
        /// </summary>
        private string colorName;
        [XmlAttribute("ColorName")]
        public string ColorName
        {
            get { return colorName; }
            set { colorName = value; }
        }
        /// <summary>
        /// 材质信息
        /// </summary>
        private string baseMat;
        [XmlAttribute("BaseMat")]
        public string BaseMat
        {
            get { return baseMat; }
            set { baseMat = value; }
        }
        /// <summary>
        /// 材质信息中文
        /// </summary>
        private string baseName;
        [XmlAttribute("BaseName")]
        public string BaseName
        {
            get { return baseName; }
            set { baseName = value; }
        }
        /// <summary>
        /// 拆之后的描述
        /// </summary>
        private string splitName;
        /// <summary>
        /// SplitName is stored independently of IsSplit; setting one does not touch the other.
        /// </summary>
        [XmlAttribute("SplitName")]
        public string SplitName
        {
            get { return splitName; }
            set { splitName = value; }
        }

        /// <summary>
        /// 用于比对BOM清单中的ObjTye
        /// </summary>
        private string objType;
        [XmlAttribute]
        public string ObjType
        {
            get { return objType; }
            set { objType = value; }
        }

        /// <summary>
        /// 报表中GoodsType
        /// </summary>
        private string goodsType;
        /// <summary>
        /// GoodsType is a free string; no list of allowed goods types is kept here.
        /// </summary>
        [XmlAttribute]
        public string GoodsType
        {
            get { return goodsType; }
            set { goodsType = value; }
        }

        /// <summary>
        /// 随机就的设计中  Nodes.xml  的Node.CRMClass属性  
        /// </summary>
        private string crmClass;
        [XmlAttribute]
        public string CrmClass
        {
            get { return crmClass; }
            set { crmClass = value; }
        }

        /// <summary>
        ///描述，名称 如果为空就显示Erp的名称如果不为空就显示 CrmName的
        /// </summary>
        private string crmName;
        /// <summary>
        /// This class only stores the value; the choice between CrmName and another name is not
        /// made here.
        /// </summary>
        [XmlAttribute]
        public string CrmName
        {
            get { return crmName; }
            set { crmName = value; }
        }
        #endregion
    }
    /// <summary>
    /// 板材
    /// </summary>
    public class BMaterialsDataModel
    {
        #region 字段
        /// <summary>
        /// Board material fields: the three sizes are doubles starting at 0, the rest strings
        /// starting at null.
        /// </summary>
        private string _bMatType;
        private string _bMatNumber;
        private string _bMatName;
        private string _bMatPro;
        private string _bMatColor;
        private string _bMatInter;
        private string _bMatSpec;
        private double _bMatWidth;
        private double _bMatHeight;
        private double _bMatDepth;
        private string _bMatPgeSpec;
        private string _bMatUnit;
        private string _bMatPricing;
        private string _bMatMemo;
        #endregion

        #region 属性
        /// <summary>
        /// Each accessor below reads or writes its field directly; unit and pricing are free text,
        /// with no check on their values.
        /// </summary>
        public string BMatType
        {
            get { return _bMatType; }
            set { _bMatType = value; }
        }
        public string BMatNumber
        {
            get { return _bMatNumber; }
            set { _bMatNumber = value; }
        }
        public string BMatName
        {
            get { return _bMatName; }
            set { _bMatName = value; }
        }
        public string BMatPro
        {
            get { return _bMatPro; }
            set { _bMatPro = value; }
        }
        public string BMatColor
        {
            get { return _bMatColor; }
            set { _bMatColor = value; }
        }
        public string BMatInter
        {
            get { return _bMatInter; }
            set { _bMatInter = value; }
        }
        public string BMatSpec
        {
            get { return _bMatSpec; }
            set { _bMatSpec = value; }
        }
        /// <summary>
        /// Unlike MessageInfo these sizes are numbers rather than text; an unset size reads as 0.
        /// </summary>
        public double BMatWidth
        {
            get { return _bMatWidth; }
            set { _bMatWidth = value; }
        }
        public double BMatHeight
        {
            get { return _bMatHeight; }
            set { _bMatHeight = value; }
        }
        public double BMatDepth
        {
            get { return _bMatDepth; }
            set { _bMatDepth = value; }
        }
        public string BMatPgeSpec
        {
            get { return _bMatPgeSpec; }
            set { _bMatPgeSpec = value; }
        }
        public string BMatUnit
        {
            get { return _bMatUnit; }
            set { _bMatUnit = value; }
        }
        public string BMatPricing
        {
            get { return _bMatPricing; }
            set { _bMatPricing = value; }
        }
        #endregion
    }
}
