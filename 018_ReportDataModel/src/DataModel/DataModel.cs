/*
 * Plain data holders for a custom furniture pricing report: an order header, production rows for
 * product parts, an XML-mapped configuration tree, and a class of shared constants. None of the
 * types contain logic; every property only reads or writes its backing field, so any validation or
 * parsing is left to callers. Config, PriceTypes, ObjTypes and Vars describe the shape
 * XmlSerializer expects for the report settings file: a Config root holding a PriceTypes and an
 * ObjTypes section, each made of repeated Var elements whose Type and Name come from attributes.
 * DataImportant gathers the price scale factors (1.2 for non-standard door panels and 1.3 for
 * non-standard flat panels, so a base of 100 becomes 120 or 130), relative file paths and stored
 * procedure names. Each of those paths begins with a backslash and names no drive, so they must be
 * joined to a base folder by plain concatenation; Path.Combine treats a leading-backslash path as
 * rooted and would drop the base folder.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DataModel
{
    ///<summary>
    /// 订单信息类（第一类）数据
    /// </summary>
    public class OrderInfoDataModel
    {
        #region 字段
        /// <summary>
        /// Every order header value is held as text, including the order date and phone numbers, so
        /// no format check or date parsing happens at this level.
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
        /// <summary>
        /// Unlike its neighbours, _document has no label; it is exposed through the Document
        /// property further down.
        /// </summary>
        private string _document;
        private string _storefrontName;         //门店名称
        private string _storefrontPhone;        //门店电话
        private string _storefrontAddress;      //门店地址
        private string _designerTel;    //设计师电话
        private string _shopName;       //店名
        /// <summary>
        /// The only numeric field of the order. It starts at 0f, so an order whose rate is never
        /// assigned reads back as 0.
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
        /// The property is spelled Surveryors while its field is _surveyors; callers and any
        /// binding code must use the property name exactly as written.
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
        public string DesignerTel
        {
            get { return _designerTel; }
            set { _designerTel = value; }
        }
        public string ShopName
        {
            get { return _shopName; }
            set { _shopName = value; }
        }
        /// <summary>
        /// Holds the discount rate in _PriceRate with no range check, so negative values or values
        /// above 1 are stored unchanged.
        /// </summary>
        public float PriceRate
        {
            get { return _PriceRate; }
            set { _PriceRate = value; }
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
        /// Every part value, including Count and Length (in millimetres), is kept as a string, so
        /// callers must parse them and deal with empty or non-numeric text themselves.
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
        /// <summary>
        /// Count is text, not an integer. For example, a count of 4 arrives as "4" and must be
        /// converted before any arithmetic.
        /// </summary>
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


    #region 配置文件对象
    /// <summary>
    /// XmlSerializer requires the document's root element to be named Config; with any other root
    /// name, Deserialize throws InvalidOperationException.
    /// </summary>
    [XmlRoot("Config")]
    public class Config
    {   
        /// <summary>
        /// Holds the PriceTypes section. If the XML has no PriceTypes element, this stays null, so
        /// readers must check it before walking its Var list.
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

        /// <summary>
        /// Holds the ObjTypes section. It is null when that element is absent, in the same way as
        /// PriceTypes.
        /// </summary>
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
        /// The list has no initializer, so a PriceTypes built in code starts with a null Vars list
        /// until one is assigned.
        /// </summary>
        private List<Vars> var;

        /// <summary>
        /// Because XmlElement is placed on a list, the Var entries sit directly under PriceTypes as
        /// repeated elements, with no wrapping collection element.
        /// </summary>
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
        /// Same layout as PriceTypes. It is a separate type, so the two configuration sections stay
        /// distinct in the object tree even though their contents have the same shape.
        /// </summary>
        private List<Vars> var;

        /// <summary>
        /// Maps repeated Var elements directly under ObjTypes into this list, in document order.
        /// </summary>
        [XmlElement("Var")]
        public List<Vars> Vars
        {
            get { return var; }
            set { var = value; }
        }
    }
    /// <summary>
    /// One Var entry. Both of its values come from attributes, so any child elements or text inside
    /// a Var element are not read into this object.
    /// </summary>
    public class Vars
    {

        /// <summary>
        /// The Type attribute is kept as raw text; nothing here limits it to a set of known design
        /// types.
        /// </summary>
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

        /// <summary>
        /// The Name attribute is read as written; two Var entries may carry the same Name, because
        /// the list keeps duplicates.
        /// </summary>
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
    /// Holds an integer Type and a float Name, both starting at 0. The property names do not match
    /// their value types, so callers should go by the types shown here.
    /// </summary>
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
