/*
 * Holds price records as plain settable values: PriceDataInfo carries an item's base price, three
 * groups of factor, constant and price floats marked SF, SS and SC, a discount rate, integer start
 * and end dates, expression and unit names, plus public coefficient fields with neutral defaults.
 * PanelPriceDataModel inherits all of that and adds a parallel non-standard group prefixed NS for
 * each of the three. Nothing in these classes computes or checks a price.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DataModel
{
    /// <summary>
    /// 板块价格数据（含非标准价格）
    /// </summary>
    public class PanelPriceDataModel : PriceDataInfo
    {
        #region 字段
        /// <summary>
        /// Non-standard counterparts of the SF, SS and SC triples in PriceDataInfo, each a factor,
        /// a constant and a price; all start at 0.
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
        /// <summary>
        /// Each property below only wraps its field, with no check or conversion, so zero or
        /// negative values pass through unchanged.
        /// </summary>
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
    /// 价格数据
    /// </summary>
    public class PriceDataInfo
    {
        #region 字段
        /// <summary>
        /// Whether is a free string with no fixed set of values checked here; the float fields
        /// start at 0 and the strings at null.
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
        /// <summary>
        /// StartDate and EndDate are ints, not DateTime; nothing here checks their format or that
        /// start comes before end.
        /// </summary>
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
        /// <summary>
        /// Values are single-precision floats, about seven significant digits: 123456.78 is held as
        /// 123456.78125.
        /// </summary>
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
        /// <summary>
        /// DiscountRate is stored as given; nothing here limits it to a range such as 0 to 1.
        /// </summary>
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
        /// <summary>
        /// Public fields rather than properties, with defaults of 1 for the two coefficients, 0 for
        /// NSprice and MinAmount, empty strings for the expression and split text, and false for
        /// both flags.
        /// </summary>
        public float NSprice = 0f;
        public float NonStaPriceCoe = 1f;
        public string PriceCoeExp = "";
        public float HeteroPriceCoe = 1f;
        public float MinAmount = 0f;
        public bool isNonStaPriceCoe = false;
        public bool isHeteroPriceCoe = false;
        /// <summary>
        /// isSplit is a string here, whereas MessageInfo.IsSplit is a bool; no conversion between
        /// the two happens in these classes.
        /// </summary>
        public string isSplit = "";
        #endregion
    }
}
