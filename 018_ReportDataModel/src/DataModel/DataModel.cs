using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ReportDataModel.DataModel
{
    ///<summary>
    /// 订单信息类（第一类）数据
    /// </summary>
    public class OrderInfoDataModel
    {
        #region 字段
        /// <summary>
        /// Every order field, the date included, is held as free text with no parsing or checking
        /// here; a new instance has all of them null.
        /// </summary>
        private string _userName;    //登陆人
        private string _cityName;    //经销商名称
        private string _cityNumber;    //经销商编号
        private string _orderNumber;    //订单号
        private string _handled;        //经办人
        private string _customerName;    //用户名
        private string _customerPhone;    //用户电话
        private string _theDistrict;    //小区
        private string _customerAddress;    //用户地址
        private string _orderDate;    //订单日期
        private string _designer;        //设计师
        private string _surveyors;    //测量师
        private string _installationDivision;    //安装部
        private string _document;
        private string _storefrontName;         //门店名称
        private string _storefrontPhone;        //门店电话
        private string _storefrontAddress;      //门店地址
        /// <summary>
        /// Starts at 0, so an order whose rate is never assigned gives 0 from any product taken
        /// with it, not an unchanged price.
        /// </summary>
        private float _PriceRate = 0.0f;  //折扣率
        #endregion

        #region 属性
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }      
        public string CityName
        {
            get { return _cityName; }
            set { _cityName = value; }
        }
        public string CityNumber
        {
            get { return _cityNumber; }
            set { _cityNumber = value; }
        }
        public string OrderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; }
        }
        public string Handled
        {
            get { return _handled; }
            set { _handled = value; }
        }
        public string CustomerName
        {
            get { return _customerName; }
            set { _customerName = value; }
        }
        public string CustomerPhone
        {
            get { return _customerPhone; }
            set { _customerPhone = value; }
        }
        public string TheDistrict
        {
            get { return _theDistrict; }
            set { _theDistrict = value; }
        }
        public string CustomerAddress
        {
            get { return _customerAddress; }
            set { _customerAddress = value; }
        }
        public string OrderDate
        {
            get { return _orderDate; }
            set { _orderDate = value; }
        }
        public string Designer
        {
            get { return _designer; }
            set { _designer = value; }
        }
        /// <summary>
        /// Binding or reflection by name must use Surveryors exactly as spelled here.
        /// </summary>
        public string Surveryors
        {
            get { return _surveyors; }
            set { _surveyors = value; }
        }
        public string InstallationDivision
        {
            get { return _installationDivision; }
            set { _installationDivision = value; }
        }
        public string StorefrontName
        {
            get { return _storefrontName; }
            set { _storefrontName = value; }
        }
        public string StorefrontPhone
        {
            get { return _storefrontPhone; }
            set { _storefrontPhone = value; }
        }
        public string StorefrontAddress
        {
            get { return _storefrontAddress; }
            set { _storefrontAddress = value; }
        }
        public string Document
        {
            get { return _document; }
            set { _document = value; }
        }
        public float PriceRate
        {
            get { return _PriceRate; }
            set { _PriceRate = value; }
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
        /// The descriptive board attributes all stay strings and start null.
        /// </summary>
        private string _bMatType;
        private string _bMatNumber;
        private string _bMatName;
        private string _bMatPro;
        private string _bMatColor;
        private string _bMatInter;
        private string _bMatSpec;
        /// <summary>
        /// The three sizes are the only numeric board values; they are doubles and read 0 until
        /// assigned.
        /// </summary>
        private double _bMatWidth;
        private double _bMatHeight;
        private double _bMatDepth;
        private string _bMatPgeSpec;
        private string _bMatUnit;
        private string _bMatPricing;
        private string _bMatMemo;
        #endregion

        #region 属性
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
    /// <summary>
    /// 产品组成部件明细
    /// </summary>
    public class ProductPartsModel 
    {
        #region 属性
        /// <summary>
        /// All part fields are strings, the quantity and the millimetre length included; any
        /// arithmetic must parse them and cope with null or non-numeric text.
        /// </summary>
        private string cId;
        /// <summary>
        /// 物流顺序号 BAX
        /// </summary>
        public string CId {
            get { return cId; }
            set { cId = value; }
        }
        private string sId;
        /// <summary>
        /// 拉条顺序号
        /// </summary>
        public string SId {
            get { return sId; }
            set { sId = value; }
        }
        private string type;
        /// <summary>
        /// 类别
        /// </summary>
        public string Type {
            get { return type; }
            set { type = value; }
        }
        private string name;
        /// <summary>
        /// 名称 备注
        /// </summary>
        public string Name {
            get { return name; }
            set { name = value; }
        }
        private string number;
        /// <summary>
        /// 编号   SAP编号
        /// </summary>
        public string Number {
            get { return number; }
            set { number = value; }
        }
        private string count;
        /// <summary>
        /// 数量
        /// </summary>
        public string Count {
            get { return count; }
            set { count = value; }
        }
        private string length;
        /// <summary>
        /// 长 ，单位：毫米
        /// </summary>
        public string Length {
            get { return length; }
            set { length = value; }
        }
        #endregion
    }

    /// <summary>
    /// 报表信息类基本信息
    /// </summary>
    public class MessageInfo
    {
        #region 属性
        private string standardState;
        /// <summary>
        /// Kept out of the XML, so it is null after a document is loaded and has to be set again at
        /// run time.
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
        /// XML attribute names are case-sensitive; the string given in each attribute, not the
        /// property name, is what documents carry.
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
        /// With no name given, the XML attribute takes the property name, so renaming this property
        /// renames the attribute and existing documents no longer fill it. The same holds for
        /// ObjType, GoodsType, CrmClass and CrmName.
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
        [XmlAttribute("SubType")]
        public string SubType
        {
            get { return subType; }
            set { subType = value; }
        }

        /// <summary>
        /// Defaults to false, and a document without IsSplit keeps that default. XmlSerializer
        /// writes it as "true" or "false".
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
        /// The attribute names width, height and depth are lower-case; a document spelling them
        /// Width, Height or Depth leaves these null. They are stored as text, so "600" and "600.0"
        /// are different values here.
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
        [XmlAttribute]
        public string CrmName
        {
            get { return crmName; }
            set { crmName = value; }
        }
        #endregion
    }

    #region 配置文件对象
    /// <summary>
    /// Reading a file with this type fails in XmlSerializer unless its root element is
    /// &lt;Config&gt;.
    /// </summary>
    [XmlRoot("Config")]
    public class Config
    {   
        /// <summary>
        /// Either section stays null when its element is missing from the file, so readers must
        /// check before walking Vars.
        /// </summary>
        private PriceTypes priceTypes;
        /// <summary>
        /// 报价店名隔离
        /// </summary>
        [XmlElement("PriceTypes")]
        public PriceTypes PriceTypes
        {
            get { return priceTypes; }
            set { priceTypes = value; }
        }

        private ObjTypes objTypes;
        /// <summary>
        /// 生产实际与发货单位隔离
        /// </summary>
        [XmlElement("ObjTypes")]
        public ObjTypes ObjTypes
        {
            get { return objTypes; }
            set { objTypes = value; }
        }
    }
    /// <summary>
    /// 定制家居平板与C型材套餐
    /// </summary>
    public class PriceTypes
    {
        /// <summary>
        /// [XmlElement] on the list makes each &lt;Var&gt; a direct child of &lt;PriceTypes&gt;,
        /// with no wrapping list element.
        /// </summary>
        private List<Vars> var;

        [XmlElement("Var")]
        public List<Vars> Vars
        {
            get { return var; }
            set { var = value; }
        }
    }
    /// <summary>
    /// 生产实际与发货单位隔离
    /// </summary>
    public class ObjTypes
    {
        /// <summary>
        /// Same flat &lt;Var&gt; layout as PriceTypes, sharing the Vars entry type.
        /// </summary>
        private List<Vars> var;

        [XmlElement("Var")]
        public List<Vars> Vars
        {
            get { return var; }
            set { var = value; }
        }
    }
    /// <summary>
    /// One &lt;Var Type="..." Name="..."/&gt; entry; both values come from attributes, and a
    /// missing attribute leaves the property null.
    /// </summary>
    public class Vars
    {

        private string type;

        /// <summary>
        /// 设计类型
        /// </summary>
        [XmlAttribute("Type")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        private string name;
        /// <summary>
        /// 用户名
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
    #endregion

    /// <summary>
    /// 常数类。
    /// </summary>
    public class DataImportant
    {
        /// <summary>
        /// 非标准面板比例系数
        /// </summary>
        public const float non_standardDP = 1.2f;
        /// <summary>
        /// 非标准平板比例系数
        /// </summary>
        public const float non_standardPP = 1.3f;

        /// <summary>
        /// 价格生成表emxel文件生成路径
        /// </summary>
        public const string FileName = @"\excel\定制家居报价.xls";
        /// <summary>
        /// 定制家居 -- 纹理贴图
        /// </summary>
        public const string PicturePath = @"\product\xjpg\";
        /// <summary>
        /// 定制家居 -- 拼接贴图（板材或其他填充图）
        /// </summary>
        public const string PicturePath1 = @"\product\jpg\";
        /// <summary>
        /// 定制家居 -- 全图片贴图（例如柜身前面部分蒙皮）
        /// </summary>
        public const string PicturePath2 = @"\product\maps\";
        /// <summary>
        /// 用户登录状态文件
        /// </summary>
        public const string UserLoginState = @"\temp\";
        /// <summary>
        /// 配置文件
        /// </summary>
        public const string ConfigFilePath = @"\quarovia.ini";
        /// <summary>
        /// 报价店名隔离
        /// </summary>
        public const string ReportSetPath = @"\Config\ReportSetting.xml";
        
        /// <summary>
        /// 板块价格信息[板块/格子价格信息]存储过程
        /// </summary>
        public const string Proc_Report_PanelPerPrice = "Proc_Report_PanelPerPrice";
         /// <summary>
        /// 平板价格信息 存储过程
        /// </summary>
        public const string Proc_Report_ProfileUnitPrice = "Proc_Report_ProfileUnitPrice";
        /// <summary>
        /// 五金与功能件价格信息 存储过程
        /// </summary>
        public const string Proc_Report_FunctionUnitPrice = "Proc_Report_FunctionUnitPrice";
        /// <summary>
        /// 五金与功能件价格信息 -- 筛选参数 存储过程
        /// </summary>
        public const string Proc_Report_FunctionUnitPriceWhere = "Proc_Report_FunctionUnitPriceWhere";
        /// <summary>
        /// 与宗教的水电关系，五金件不区分高档和普通 存储过程
        /// </summary>
        public const string Proc_Report_ReligioniousFusionPrice = "Proc_Report_ReligioniousFusionPrice";
        /// <summary>
        /// 成品家具价格信息 存储过程
        /// </summary>
        public const string Proc_Report_FinishFurniturePrice = "Proc_Report_FinishFurniturePrice";
        /// <summary>
        /// 橱柜门板与围栏价格信息 存储过程
        /// </summary>
        public const string Proc_Report_WJUnitPrice = "Proc_Report_WJUnitPrice";
        /// <summary>
        /// 橱柜门板与围栏价格信息2  老水电门板价格存储过程
        /// </summary>
        public const string Proc_Report_WJUnitPrice2 = "Proc_Report_WJUnitPrice2";
        /// <summary>
        /// 橱柜门板与围栏价格信息 -- 筛选参数 存储过程
        /// </summary>
        public const string Proc_Report_WJUnitPriceWhere = "Proc_Report_WJUnitPriceWhere";
        /// <summary>
        /// 玻璃价格信息 存储过程
        /// </summary>
        public const string Proc_Report_GlassPrice = "Proc_Report_GlassPrice";
        /// <summary>
        /// 玻璃窗花价格 存储过程
        /// </summary>
        public const string Proc_Report_GrillePrice = "Proc_Report_GrillePrice";
        /// <summary>
        /// 百叶窗 存储过程
        /// </summary>
        public const string Proc_Report_BlindUnitPrice = "Proc_Report_BlindUnitPrice";
        /// <summary>
        /// 香港平板  存储过程
        /// </summary>
        public const string Proc_Report_DoorPanelPrice = "Proc_Report_DoorPanelPrice";
    }

    /// <summary>
    /// 价格数据
    /// </summary>
    public class PriceDataInfo
    {
        #region 字段
        /// <summary>
        /// Prices, factors and rates are single-precision floats, so fractional amounts carry
        /// rounding that can add up across many summed items.
        /// </summary>
        private string whether;
        private float price;
        private float sFPriceFactor;
        private float sFPriceConst;
        private float sFPrice;
        private float sSPriceFactor;
        private float sSPriceConst;
        private float sSPrice;
        private float sCPriceFactor;
        private float sCPriceConst;
        private float sCPrice;
        private float discountRate;
        private int startDate;
        private int endDate;
        private string expressName;
        private string unitName;
        #endregion

        #region 属性
        public string Whether
        {
            get { return whether; }
            set { whether = value; }
        }
        public float Price
        {
            get { return price; }
            set { price = value; }
        }
        public float SFPriceFactor
        {
            get { return sFPriceFactor; }
            set { sFPriceFactor = value; }
        }
        public float SFPriceConst
        {
            get { return sFPriceConst; }
            set { sFPriceConst = value; }
        }
        public float SFPrice
        {
            get { return sFPrice; }
            set { sFPrice = value; }
        }
        public float SSPriceFactor
        {
            get { return sSPriceFactor; }
            set { sSPriceFactor = value; }
        }
        public float SSPriceConst
        {
            get { return sSPriceConst; }
            set { sSPriceConst = value; }
        }
        public float SSPrice
        {
            get { return sSPrice; }
            set { sSPrice = value; }
        }
        public float SCPriceFactor
        {
            get { return sCPriceFactor; }
            set { sCPriceFactor = value; }
        }
        public float SCPriceConst
        {
            get { return sCPriceConst; }
            set { sCPriceConst = value; }
        }
        public float SCPrice
        {
            get { return sCPrice; }
            set { sCPrice = value; }
        }
        public float DiscountRate
        {
            get { return discountRate; }
            set { discountRate = value; }
        }
        public int StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }
        public int EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }
        public string ExpressName
        {
            get { return expressName; }
            set { expressName = value; }
        }
        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }
        public float NSprice = 0f;
        /// <summary>
        /// Both coefficients start at 1, the neutral value for a multiplier: 250 × 1 stays 250.
        /// </summary>
        public float NonStaPriceCoe = 1f;
        public string PriceCoeExp = "";
        public float HeteroPriceCoe = 1f;
        public float MinAmount = 0f;
        /// <summary>
        /// The flags start false and are separate from the coefficients; assigning a coefficient
        /// does not set its flag.
        /// </summary>
        public bool isNonStaPriceCoe = false;
        public bool isHeteroPriceCoe = false;
        /// <summary>
        /// A string here, unlike the bool IsSplit on MessageInfo; it starts empty, not null.
        /// </summary>
        public string isSplit = "";
        #endregion
    }

    /// <summary>
    /// 板块价格数据（含非标准价格）
    /// </summary>
    public class PanelPriceDataModel : PriceDataInfo
    {
        #region 字段
        /// <summary>
        /// Each field mirrors the inherited member of the same name without the leading N and holds
        /// the non-standard value; all start at 0.
        /// </summary>
        private float nSFPriceFactor;
        private float nSFPriceConst;
        private float nSFPrice;
        private float nSSPriceFactor;
        private float nSSPriceConst;
        private float nSSPrice;
        private float nSCPriceFactor;
        private float nSCPriceConst;
        private float nSCPrice;
        #endregion

        #region 属性
        public float NSFPriceFactor
        {
            get { return nSFPriceFactor; }
            set { nSFPriceFactor = value; }
        }
        public float NSFPriceConst
        {
            get { return nSFPriceConst; }
            set { nSFPriceConst = value; }
        }
        public float NSFPrice
        {
            get { return nSFPrice; }
            set { nSFPrice = value; }
        }
        public float NSSPriceFactor
        {
            get { return nSSPriceFactor; }
            set { nSSPriceFactor = value; }
        }
        public float NSSPriceConst
        {
            get { return nSSPriceConst; }
            set { nSSPriceConst = value; }
        }
        public float NSSPrice
        {
            get { return nSSPrice; }
            set { nSSPrice = value; }
        }
        public float NSCPriceFactor
        {
            get { return nSCPriceFactor; }
            set { nSCPriceFactor = value; }
        }
        public float NSCPriceConst
        {
            get { return nSCPriceConst; }
            set { nSCPriceConst = value; }
        }
        public float NSCPrice
        {
            get { return nSCPrice; }
            set { nSCPrice = value; }
        }
        #endregion
    }

    /// <summary>
    /// 规格（宽、高、深）
    /// </summary>
    public class SpecDataModel
    {
        private float _width;
        private float _height;
        private float _depth;

        /// <summary>
        /// As the only constructor it leaves no parameterless one, so XmlSerializer cannot handle
        /// this type and every instance needs all three sizes.
        /// </summary>
        public SpecDataModel(float width, float height, float depth)
        {
            _width = width;
            _height = height;
            _depth = depth;
        }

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

    public class Test
    {
        private int type;
        private float name;

        public int Type
        {
            get { return type; }
            set { type = value; }
        }
        public float Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
