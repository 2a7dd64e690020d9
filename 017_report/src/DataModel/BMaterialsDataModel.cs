/*
 * Carries one auxiliary material record as settable properties, with no logic or validation. Type,
 * code, name, property, colour, style standard, spec, packing spec, unit and pricing are kept as
 * text. Width, height and depth are doubles in millimetres.
 */
namespace report.DataModel
{
    /// <summary>
    /// Unset string properties read as null and unset sizes read as 0, so nothing here tells an
    /// unset size from a real 0.
    /// </summary>
    public class BMaterialsDataModel
    {
        private string _bMatType;
        /// <summary>
        /// 辅料类型
        /// </summary>
        public string BMatType
        {
            get { return _bMatType; }
            set { _bMatType = value; }
        }
        private string _bMatNumber;
        /// <summary>
        /// 辅料编码
        /// </summary>
        public string BMatNumber
        {
            get { return _bMatNumber; }
            set { _bMatNumber = value; }
        }
        private string _bMatName;
        /// <summary>
        /// 辅料名称
        /// </summary>
        public string BMatName
        {
            get { return _bMatName; }
            set { _bMatName = value; }
        }
        private string _bMatPro;
        /// <summary>
        /// 辅料属性
        /// </summary>
        public string BMatPro
        {
            get { return _bMatPro; }
            set { _bMatPro = value; }
        }
        private string _bMatColor;
        /// <summary>
        /// 辅料颜色
        /// </summary>
        public string BMatColor
        {
            get { return _bMatColor; }
            set { _bMatColor = value; }
        }
        private string _bMatInter;
        /// <summary>
        /// 辅料风格国家标准
        /// </summary>
        public string BMatInter
        {
            get { return _bMatInter; }
            set { _bMatInter = value; }
        }
        /// <summary>
        /// The spec is free text kept apart from the three numeric sizes below; nothing here keeps
        /// them in step.
        /// </summary>
        private string _bMatSpec;
        /// <summary>
        /// 辅料规格
        /// </summary>
        public string BMatSpec
        {
            get { return _bMatSpec; }
            set { _bMatSpec = value; }
        }
        /// <summary>
        /// The sizes are doubles, unlike the float sizes in SpecDataModel, so moving a value into
        /// that type needs an explicit narrowing cast.
        /// </summary>
        private double _bMatWidth;
        /// <summary>
        /// 辅料宽(MM)
        /// </summary>
        public double BMatWidth
        {
            get { return _bMatWidth; }
            set { _bMatWidth = value; }
        }
        private double _bMatHeight;
        /// <summary>
        /// 辅料高(MM)
        /// </summary>
        public double BMatHeight
        {
            get { return _bMatHeight; }
            set { _bMatHeight = value; }
        }
        private double _bMatDepth;
        /// <summary>
        /// 辅料进深(MM)
        /// </summary>
        public double BMatDepth
        {
            get { return _bMatDepth; }
            set { _bMatDepth = value; }
        }
        /// <summary>
        /// The packing spec is text that is separate from BMatUnit and from the numeric sizes.
        /// </summary>
        private string _bMatPgeSpec;
        /// <summary>
        /// 辅料包装规格 
        /// </summary>
        public string BMatPgeSpec
        {
            get { return _bMatPgeSpec; }
            set { _bMatPgeSpec = value; }
        }
        private string _bMatUnit;
        /// <summary>
        /// 辅料单位
        /// </summary>
        public string BMatUnit
        {
            get { return _bMatUnit; }
            set { _bMatUnit = value; }
        }
        /// <summary>
        /// Pricing is stored as text, so any arithmetic first needs the caller to parse it.
        /// </summary>
        private string _bMatPricing;
        /// <summary>
        /// 辅料计价
        /// </summary>
        public string BMatPricing
        {
            get { return _bMatPricing; }
            set { _bMatPricing = value; }
        }


    }
}
