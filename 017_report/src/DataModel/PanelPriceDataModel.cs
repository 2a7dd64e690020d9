using DataModel.PriceDataModel;

namespace report.DataModel
{
    /// <summary>
    /// Adds three price triples to PriceDataInfo: front surface (NSF), back surface (NSS) and the
    /// four edges (NSC). Each triple holds a factor, a base amount and a price. Nothing here
    /// computes one value from the others, so setting one never updates the rest. All values are
    /// floats and default to 0.
    /// </summary>
    public class PanelPriceDataModel : PriceDataInfo
    {
        /// <summary>
        /// 正表面价格保留参数
        /// </summary>
        private float nSFPriceFactor;

        /// <summary>
        /// 正表面基础价格金额
        /// </summary>
        private float nSFPriceConst;

        /// <summary>
        /// 正表面价格
        /// </summary>
        private float nSFPrice;

        /// <summary>
        /// 反表面价格保留参数
        /// </summary>
        private float nSSPriceFactor;

        /// <summary>
        /// 反表面基础价格金额
        /// </summary>
        private float nSSPriceConst;

        /// <summary>
        /// 反表面价格
        /// </summary>
        private float nSSPrice;

        /// <summary>
        /// 四周表面保留参数
        /// </summary>
        private float nSCPriceFactor;

        /// <summary>
        /// 四周表面基础价格金额
        /// </summary>
        private float nSCPriceConst;

        /// <summary>
        /// 四周表面价格
        /// </summary>
        private float nSCPrice;

        /// <summary>
        /// 正表面价格保留参数
        /// </summary>
        public float NSFPriceFactor
        {
            get { return nSFPriceFactor; }
            set { nSFPriceFactor = value; }
        }

        /// <summary>
        /// 正表面基础价格金额
        /// </summary>
        public float NSFPriceConst
        {
            get { return nSFPriceConst; }
            set { nSFPriceConst = value; }
        }

        /// <summary>
        /// 正表面价格
        /// </summary>
        public float NSFPrice
        {
            get { return nSFPrice; }
            set { nSFPrice = value; }
        }

        /// <summary>
        /// 反表面价格保留参数
        /// </summary>
        public float NSSPriceFactor
        {
            get { return nSSPriceFactor; }
            set { nSSPriceFactor = value; }
        }

        /// <summary>
        /// 反表面基础价格金额
        /// </summary>
        public float NSSPriceConst
        {
            get { return nSSPriceConst; }
            set { nSSPriceConst = value; }
        }

        /// <summary>
        /// 反表面价格
        /// </summary>
        public float NSSPrice
        {
            get { return nSSPrice; }
            set { nSSPrice = value; }
        }

        /// <summary>
        /// 四周表面价格保留参数
        /// </summary>
        public float NSCPriceFactor
        {
            get { return nSCPriceFactor; }
            set { nSCPriceFactor = value; }
        }

        /// <summary>
        /// 四周表面基础价格金额
        /// </summary>
        public float NSCPriceConst
        {
            get { return nSCPriceConst; }
            set { nSCPriceConst = value; }
        }

        /// <summary>
        /// 四周表面价格
        /// </summary>
        public float NSCPrice
        {
            get { return nSCPrice; }
            set { nSCPrice = value; }
        }
    }
}
