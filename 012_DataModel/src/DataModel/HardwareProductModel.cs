/*
 * Describes one hardware product as plain get/set properties, with no XML attributes and no
 * validation. Most values are strings, including the length. The only numeric member is the report
 * flag, an int. Several public names are shorter than their backing fields, for example Name over
 * `_hardewareName` and CrmType over `_crmPricingType`. Code that binds or maps by property name
 * sees the short names.
 */
namespace DataModel.DataModel
{
    public class HardwareProductModel
    {
        #region 属性定义
        private string _linkCode;
        /// <summary>
        /// 连接编码
        /// </summary>
        public string LinkCode
        {
            get { return _linkCode; }
            set { _linkCode = value; }
        }
        /// <summary>
        /// The backing fields keep the `_hardeware` spelling. The public names are Name, Length,
        /// Color, Base, Unit and Specs.
        /// </summary>
        private string _hardewareName;
        /// <summary>
        /// 五金产品名称
        /// </summary>
        public string Name
        {
            get { return _hardewareName; }
            set { _hardewareName = value; }
        }
        /// <summary>
        /// The length is text, not a number, so any arithmetic on it needs the caller to parse it
        /// first.
        /// </summary>
        private string _hardewareLength;
        /// <summary>
        /// 五金产品长度
        /// </summary>
        public string Length
        {
            get { return _hardewareLength; }
            set { _hardewareLength = value; }
        }
        private string _hardewareColor;
        /// <summary>
        /// 五金产品颜色
        /// </summary>
        public string Color
        {
            get { return _hardewareColor; }
            set { _hardewareColor = value; }
        }
        private string _hardewareBase;
        /// <summary>
        /// 五金产品基材
        /// </summary>
        public string Base
        {
            get { return _hardewareBase; }
            set { _hardewareBase = value; }
        }
        private string _hardewareUnit;
        /// <summary>
        /// 五金产品单位
        /// </summary>
        public string Unit
        {
            get { return _hardewareUnit; }
            set { _hardewareUnit = value; }
        }

        private string _hardewareSpec;
        /// <summary>
        /// 五金产品规格
        /// </summary>
        public string Specs
        {
            get { return _hardewareSpec; }
            set { _hardewareSpec = value; }
        }

        /// <summary>
        /// An int that starts at 0 when it is never set. No range is enforced, so values other than
        /// 0 and 1 can be stored.
        /// </summary>
        private int _isReport;
        /// <summary>
        /// 是否报表表
        /// </summary>
        public int IsReport
        {
            get { return _isReport; }
            set { _isReport = value; }
        }

        /// <summary>
        /// The field name speaks of a pricing type, but the property is exposed as CrmType. The
        /// same holds for `_crmPricingFlow` and CrmFlow below.
        /// </summary>
        private string _crmPricingType;
        /// <summary>
        /// 计价方式
        /// </summary>
        public string CrmType
        {
            get { return _crmPricingType; }
            set { _crmPricingType = value; }
        }

        private string _crmPricingFlow;
        /// <summary>
        /// 计价工序
        /// </summary>
        public string CrmFlow
        {
            get { return _crmPricingFlow; }
            set { _crmPricingFlow = value; }
        }

        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        #endregion
    }
}
