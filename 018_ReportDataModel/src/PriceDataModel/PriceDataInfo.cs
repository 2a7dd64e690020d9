/*
 * Holds the pricing inputs for one item in three parallel groups: per piece, per area and per
 * length. Each group has a factor defaulting to 1, a constant defaulting to 0 and a macro value
 * defaulting to 0. A discount rate, a validity window, an expression name and a unit complete the
 * set. The XML-attributed properties carry these values, while the public fields at the end hold
 * working coefficients and flags.
 */
using System.Xml.Serialization;

namespace DataModel.PriceDataModel
{
    /// <summary>
    /// 价格数据结构
    /// </summary>
    public class PriceDataInfo
    {
        private float price = 1;

        /// <summary>
        /// The factor, constant and macro for each mode are three separate attributes. Float
        /// attributes are always written, so a default 1 or 0 appears in the output even if never
        /// set.
        /// </summary>
        private float sFPriceFactor = 1;	//预留字段
        /// <summary>
        /// 计件价格系数(类型：1)
        /// </summary>
        [XmlAttribute("SFPriceFactor")]
        public float SFPriceFactor
        {
            get { return sFPriceFactor; }
            set { sFPriceFactor = value; }
        }

        private float sFPriceConst = 0;
        /// <summary>
        /// 计件价格常数(类型：2)
        /// </summary>
        [XmlAttribute("SFPriceConst")]
        public float SFPriceConst
        {
            get { return sFPriceConst; }
            set { sFPriceConst = value; }
        }

        private float sFPrice = 0;
        /// <summary>
        /// 计件价格计算宏
        /// </summary>
        [XmlAttribute("SFPrice")]
        public float SFPrice	
        {
            get { return sFPrice; }
            set { sFPrice = value; }
        }

        private float sSPriceFactor = 1;	//预留字段
        /// <summary>
        /// 计面积价格系数(类型：3)
        /// </summary>
        [XmlAttribute("SSPriceFactor")]
        public float SSPriceFactor
        {
            get { return sSPriceFactor; }
            set { sSPriceFactor = value; }
        }

        private float sSPriceConst = 0;
        /// <summary>
        /// 计面积价格常数(类型：4)
        /// </summary>
        [XmlAttribute("SSPriceConst")]
        public float SSPriceConst
        {
            get { return sSPriceConst; }
            set { sSPriceConst = value; }
        }

        private float sSPrice = 0;
        /// <summary>
        /// 计面积价格计算宏
        /// </summary>
         [XmlAttribute("SSPrice")]
        public float SSPrice
        {
            get { return sSPrice; }
            set { sSPrice = value; }
        }

        private float sCPriceFactor = 1;	//预留字段
        /// <summary>
        /// 计长价格系数(类型：5)
        /// </summary>
        [XmlAttribute("SCPriceFactor")]
        public float SCPriceFactor
        {
            get { return sCPriceFactor; }
            set { sCPriceFactor = value; }
        }

        private float sCPriceConst = 0;
        /// <summary>
        /// 计长价格常数(类型：6)
        /// </summary>
        [XmlAttribute("SCPriceConst")]
        public float SCPriceConst
        {
            get { return sCPriceConst; }
            set { sCPriceConst = value; }
        }

        private float sCPrice = 0;
        /// <summary>
        /// 计长价格计算宏
        /// </summary>
         [XmlAttribute("SCPrice")]
        public float SCPrice
        {
            get { return sCPrice; }
            set { sCPrice = value; }
        }

        /// <summary>
        /// Defaults to 1, so an instance built in code or read without a DiscountRate attribute
        /// keeps that value.
        /// </summary>
        private float discountRate = 1;
        /// <summary>
        /// 板材折扣率（（目前主要用于赠送板材或0.8的折扣等））
        /// </summary>
         [XmlAttribute("DiscountRate")]
        public float DiscountRate
        {
            get { return discountRate; }
            set { discountRate = value; }
        }

        /// <summary>
        /// StartDate and EndDate are plain ints whose encoding this class does not define, and a
        /// missing attribute reads as 0.
        /// </summary>
        private int startDate;
        /// <summary>
        /// 价格生效时间
        /// </summary>
         [XmlAttribute("StartDate")]
        public int StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        private int endDate;
        /// <summary>
        /// 价格截止时间如果是正式品，则为0
        /// </summary>
        [XmlAttribute("EndDate")]
        public int EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        /// <summary>
        /// Defaults to the text 1 rather than null, so the attribute is written even when no
        /// expression name was set.
        /// </summary>
        private string expressName = "1";
        /// <summary>
        /// 价格表达式名称
        /// </summary>
        [XmlAttribute("ExpressName")]
        public string ExpressName
        {
            get { return expressName; }
            set { expressName = value; }
        }
        private string unitName;
        /// <summary>
        /// 计价单位
        /// </summary>
         [XmlAttribute("UnitName")]
        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }

        /// <summary>
        /// These public fields have no XmlIgnore, so XmlSerializer writes each one as a child
        /// element named after the field, not as an attribute like the properties above.
        /// </summary>
        public float NSprice = 0;	//cl_idnum为0224或者0225的不使用这两个属性(存储的是(常数1+常数2*新拉长)*开料后数量,注意,之前的为优化前的总长度为这个的10倍)
        /// <summary>
        /// NonStaPriceCoe and HeteroPriceCoe start at 1. Each pairs with a flag below that starts
        /// false.
        /// </summary>
        public float NonStaPriceCoe = 1;	 //非标系数
        public string PriceCoeExp = "";	     //非标系数表达式
        public float HeteroPriceCoe = 1;	 //异形系数
        public float MinAmount = 0;          //用于存储非标系数计算过程中商品底线金额
        public bool isNonStaPriceCoe = false;  //非标系数是否已计算过
        public bool isHeteroPriceCoe = false;  //异形系数是否计算过
    }
}
