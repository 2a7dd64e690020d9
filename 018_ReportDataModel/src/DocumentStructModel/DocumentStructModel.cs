/*
 * Defines the XML-serializable price shapes for document nodes. PriceInfo adds price, rate, date
 * and formula attributes on top of MessageInfo. Box extends PriceInfo with the description,
 * dimensions, material and colour of one item, plus a link to its containing SingleGroup. CncCode
 * stands apart and carries separate machining, production and quality codes. Members marked
 * XmlAttribute are written to and read from the document, while members marked XmlIgnore exist
 * only in memory, so factors, formula constants, running totals and coefficient flags must be
 * filled in again after a document is loaded.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 价格信息类
    /// </summary>
    public class PriceInfo : DataModel.DataModel.MessageInfo
    {
        #region 继承MessageInfo属性
        /// <summary>
        /// 价格还算标记  1未算过   0算过
        /// </summary>
        private float status = 1;
        /// <summary>
        /// 价格还算标记  1未算过   0算过
        /// </summary>
        [XmlAttribute("Status")]
        public float Status
        {
            // Status is a float but carries only 1 (price not yet calculated) or 0 (calculated).
            // Because the initializer sets 1, a node loaded from XML without a Status attribute
            // keeps 1 and counts as not yet priced.
            get { return status; }
            set { status = value; }
        }
        #endregion

        #region 属性
        /// <summary>
        /// CostPrice is excluded from serialization, so it reads 0 after every load until code sets
        /// it again.
        /// </summary>
        private float costPrice;
        [XmlIgnore]
        public float CostPrice
        {
            get { return costPrice; }
            set { costPrice = value; }
        }
        /// <summary>
        /// Only the resulting factory price is stored in the document; the factor and constant used
        /// to derive it are not.
        /// </summary>
        private float factoryPrice;
        [XmlAttribute("FactoryPrice")]
        public float FactoryPrice
        {
            get { return factoryPrice; }
            set { factoryPrice = value; }
        }
        /// <summary>
        /// 厂价系数
        /// </summary>
        private float factoryPriceFactor;
        /// <summary>
        /// The factor and formula constant behind each price (factory, seal and customer) are
        /// marked XmlIgnore. After deserialization they stay at 0 until the pricing logic reassigns
        /// them.
        /// </summary>
        [XmlIgnore]
        public float FactoryPriceFactor
        {
            get { return factoryPriceFactor; }
            set { factoryPriceFactor = value; }
        }
        /// <summary>
        /// 厂价公式值
        /// </summary>
        private float factoryPriceConst;
        [XmlIgnore]
        public float FactoryPriceConst
        {
            get { return factoryPriceConst; }
            set { factoryPriceConst = value; }
        }
        /// <summary>
        /// 封存价
        /// </summary>
        private float sealsPice;
        /// <summary>
        /// The XML attribute is named SealsPrice even though the backing field is spelled
        /// sealsPice; the attribute name, not the field name, is what must match existing
        /// documents.
        /// </summary>
        [XmlAttribute("SealsPrice")]
        public float SealsPrice
        {
            get { return sealsPice; }
            set { sealsPice = value; }
        }
        /// <summary>
        /// 封存价系数
        /// </summary>
        private float sealsPriceFactor;
        [XmlIgnore]
        public float SealsPriceFactor
        {
            get { return sealsPriceFactor; }
            set { sealsPriceFactor = value; }
        }
        /// <summary>
        /// 封存价公式值
        /// </summary>
        private float sealsPriceConst;
        [XmlIgnore]
        public float SealsPriceConst
        {
            get { return sealsPriceConst; }
            set { sealsPriceConst = value; }
        }
        /// <summary>
        /// 客户价
        /// </summary>
        private float customerPrice;
        /// <summary>
        /// The customer price is persisted, while its factor and constant below are kept only in
        /// memory.
        /// </summary>
        [XmlAttribute("CustomerPrice")]
        public float CustomerPrice
        {
            get { return customerPrice; }
            set { customerPrice = value; }
        }
        /// <summary>
        /// 客户价系数
        /// </summary>
        private float customerPriceFactor;
        [XmlIgnore]
        public float CustomerPriceFactor
        {
            get { return customerPriceFactor; }
            set { customerPriceFactor = value; }
        }
        /// <summary>
        /// 客户价公式值
        /// </summary>
        private float customerConst;
        [XmlIgnore]
        public float CustomerConst
        {
            get { return customerConst; }
            set { customerConst = value; }
        }
        /// <summary>
        /// 价格
        /// </summary>
        [XmlAttribute("Price")]
        public string Price = "0";
        /// <summary>
        /// The Price field above is a string defaulting to "0" and is written as an attribute.
        /// TotalPrice and FTotalPrice are strings kept only in memory. None of these are parsed
        /// here, so their numeric format depends on whoever fills them.
        /// </summary>
        private string totalPrice;
        /// <summary>
        /// 总价
        /// </summary>
        [XmlIgnore]
        public string TotalPrice
        {

            get { return totalPrice; }
            set { totalPrice = value; }
        }
        private string fTotalPrice;
        [XmlIgnore]
        public string FTotalPrice
        {
            get { return fTotalPrice; }
            set { fTotalPrice = value; }
        }
        private float discountRate;
        /// <summary>
        /// DiscountRate is persisted and defaults to 0 when the attribute is missing; nothing here
        /// restricts its range.
        /// </summary>
        [XmlAttribute("DiscountRate")]
        public float DiscountRate
        {
            get { return discountRate; }
            set { discountRate = value; }
        }

  
        /// <summary>
        /// StartDate and EndData are plain integers with no date type or ordering check. XML
        /// attribute names are case- and spelling-sensitive, so StartDate and EndData must be kept
        /// exactly as written to read existing documents.
        /// </summary>
        private int startDate;
        [XmlAttribute("StartDate")]
        public int StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        private int endData;
        [XmlAttribute("EndData")]
        public int EndData
        {
            get { return endData; }
            set { endData = value; }
        }
        
        
        /// <summary>
        /// CountMode, ExpName, ExpValue and UnitName are persisted as free text; no validation ties
        /// ExpName to ExpValue.
        /// </summary>
        private string countMode;
        [XmlAttribute("CountMode")]
        public string CountMode
        {
            get { return countMode; }
            set { countMode = value; }
        }
        private string expName;
        [XmlAttribute("ExpName")]
        public string ExpName
        {
            get { return expName; }
            set { expName = value; }
        }
        private string expValue;
        [XmlAttribute("ExpValue")]
        public string ExpValue
        {
            get { return expValue; }
            set { expValue = value; }
        }
        private string unitName;
        [XmlAttribute("UnitName")]
        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }
        /// <summary>
        /// TotalAmounts and the two coefficient flags that follow are memory-only, so after a load
        /// the flags are false. MinAmount and AddFeeRate are persisted. AddFeeRate is stored as a
        /// fraction, so 0.1 means 10%, which on a price of 200 corresponds to 20.
        /// </summary>
        private string totalAmounts;
        /// <summary>
        /// 最小计价面积
        /// </summary>
        [XmlIgnore]
        public string TotalAmounts
        {
            get { return totalAmounts; }
            set { totalAmounts = value; }
        }
        /// <summary>
        /// 非标系数
        /// </summary>
        [XmlIgnore]
        public bool isNonStaPriceCoe = false;
        /// <summary>
        /// 异型系数
        /// </summary>
        [XmlIgnore]
        public bool isHeteroPriceCoe = false;
        /// <summary>
        /// 最小计价系数
        /// </summary>
        [XmlAttribute("MinAmount")]
        public float MinAmount = 0f;
        /// <summary>
        /// 附加费比例  数据库中0.1代表10%
        /// </summary>
        [XmlAttribute("AddFeeRate")]
        public float AddFeeRate = 0f;

        #endregion
    }    

    /// <summary>
    /// Box类
    /// </summary>
    public class Box : PriceInfo
    {
        #region 属性
        /// <summary>
        /// Name starts as an empty string rather than null, and a Box loaded from XML without a
        /// Name attribute keeps that empty string.
        /// </summary>
        private string name = "";
        /// <summary>
        /// 物料描述
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string width;
        /// <summary>
        /// The dimension and type attributes use lower-case names (width, height, depth, type),
        /// unlike the PascalCase names used elsewhere. XML matching is case-sensitive, so these
        /// names must stay as they are. The dimensions are strings and need parsing before any
        /// calculation.
        /// </summary>
        [XmlAttribute("width")]
        public string Width
        {
            get { return width; }
            set { width = value; }

        }
        private string height;
        [XmlAttribute("height")]
        public string Height
        {
            get { return height; }
            set { height = value; }
        }
        private string depth;
        [XmlAttribute("depth")]
        public string Depth
        {
            get { return depth; }
            set { depth = value; }
        }
        private string type;
        [XmlAttribute("type")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// BoxType is a separate attribute from the lower-case type attribute above; the two are
        /// stored and read independently.
        /// </summary>
        private string boxType;
        [XmlAttribute("BoxType")]
        public string BoxType
        {
            get { return boxType; }
            set { boxType = value; }
        }
        private string colorName;
        [XmlAttribute("ColorName")]
        public string ColorName
        {
            get { return colorName; }
            set { colorName = value; }
        }
        private string baseMat;
        [XmlAttribute("BaseMat")]
        public string BaseMat
        {
            get { return baseMat; }
            set { baseMat = value; }
        }
        private string baseName;
        [XmlAttribute("BaseName")]
        public string BaseName
        {
            get { return baseName; }
            set { baseName = value; }
        }
        /// <summary>
        /// PGoodsType is read from its own attribute and is not derived from Type or BoxType.
        /// </summary>
        private string pGoodsType;
        [XmlAttribute("PGoodsType")]
        public string PGoodsType
        {
            get { return pGoodsType; }
            set { pGoodsType = value; }
        }
        /// <summary>
        /// ParentNode is not serialized, so a deserialized Box has a null ParentNode until code
        /// links it to its SingleGroup.
        /// </summary>
        private SingleGroup parentNode;
        [XmlIgnore]
        public SingleGroup ParentNode
        {
            get { return parentNode; }
            set { parentNode = value; }
        }
        #endregion
    }
    /// <summary>
    /// 数控代码（技术部新需求）
    /// </summary>
    public class CncCode
    {
        /// <summary>
        /// CncCode does not derive from PriceInfo, so it carries no price or status data. All of
        /// its codes are plain strings with no check against the U0 to U3 values named in the
        /// comment.
        /// </summary>
        private string code;
        /// <summary>
        /// 数控代码 U0、U1、U2、U3
        /// </summary>
        [XmlAttribute("Code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        private string code1;
        /// <summary>
        /// 生产代码
        /// </summary>
        [XmlAttribute("Code1")]
        public string Code1
        {
            get { return code1; }
            set { code1 = value; }
        }
        /// <summary>
        /// Code2 is independent of Code and Code1; any of the three may be absent in the XML and
        /// then stays null.
        /// </summary>
        private string code2;
        /// <summary>
        /// 质检代码
        /// </summary>
        [XmlAttribute("Code2")]
        public string Code2
        {
            get { return code2; }
            set { code2 = value; }
        }
        private string proType;
        /// <summary>
        /// XmlAttribute is given no name here, so the attribute takes the property's own name,
        /// ProType, and renaming the property would change the XML it reads and writes.
        /// </summary>
        [XmlAttribute]
        public string ProType
        {
            get { return proType; }
            set { proType = value; }
        }
    }
}
