/*
 * Holds one material record as plain get/set properties: mostly text fields, plus three numeric
 * dimensions of type double. Each property reads and writes only its own private field. There are
 * no checks, conversions or change notifications, so a caller can store null strings, blank codes
 * or negative sizes. Nothing in the class ties one field to another.
 */
namespace DataModel.DataModel
{
    public class BMaterialsDataModel
    {
        #region 属性定义
        /// <summary>
        /// Every string field starts as null until it is assigned; the class never swaps in an
        /// empty string.
        /// </summary>
        private string _bMatType;
        /// <summary>
        /// 类型
        /// </summary>
        public string BMatType
        {
            get { return _bMatType; }
            set { _bMatType = value; }
        }
        private string _bMatNumber;
        /// <summary>
        /// 编号
        /// </summary>
        public string BMatNumber
        {
            get { return _bMatNumber; }
            set { _bMatNumber = value; }
        }
        private string _bMatName;
        /// <summary>
        /// 名称
        /// </summary>
        public string BMatName
        {
            get { return _bMatName; }
            set { _bMatName = value; }
        }
        private string _bMatPro;
        /// <summary>
        /// 材质
        /// </summary>
        public string BMatPro
        {
            get { return _bMatPro; }
            set { _bMatPro = value; }
        }
        private string _bMatColor;
        /// <summary>
        /// 颜色
        /// </summary>
        public string BMatColor
        {
            get { return _bMatColor; }
            set { _bMatColor = value; }
        }
        private string _bMatInter;
        /// <summary>
        /// 内装分格
        /// </summary>
        public string BMatInter
        {
            get { return _bMatInter; }
            set { _bMatInter = value; }
        }
        private string _bMatSpec;
        /// <summary>
        /// 功能描述
        /// </summary>
        public string BMatSpec
        {
            get { return _bMatSpec; }
            set { _bMatSpec = value; }
        }
        /// <summary>
        /// Width, height and depth are the only numeric members. As doubles they start at 0.0, so
        /// an unset dimension looks the same as a real zero.
        /// </summary>
        private double _bMatWidth;
        /// <summary>
        /// 宽度
        /// </summary>
        public double BMatWidth
        {
            get { return _bMatWidth; }
            set { _bMatWidth = value; }
        }
        private double _bMatHeight;
        /// <summary>
        /// 高度
        /// </summary>
        public double BMatHeight
        {
            get { return _bMatHeight; }
            set { _bMatHeight = value; }
        }
        private double _bMatDepth;
        /// <summary>
        /// 深度
        /// </summary>
        public double BMatDepth
        {
            get { return _bMatDepth; }
            set { _bMatDepth = value; }
        }
        /// <summary>
        /// This base-material value is free text. It is not linked to any BaseMaterialDataModel
        /// instance.
        /// </summary>
        private string _bMatPgeSpec;
        /// <summary>
        /// 基材
        /// </summary>
        public string BMatPgeSpec
        {
            get { return _bMatPgeSpec; }
            set { _bMatPgeSpec = value; }
        }
        private string _bMatUnit;
        /// <summary>
        /// 单位
        /// </summary>
        public string BMatUnit
        {
            get { return _bMatUnit; }
            set { _bMatUnit = value; }
        }
        /// <summary>
        /// The pricing mode is kept as raw text, and the class enforces no set of allowed values.
        /// </summary>
        private string _bMatPricing;
        /// <summary>
        /// 计价方式
        /// </summary>
        public string BMatPricing
        {
            get { return _bMatPricing; }
            set { _bMatPricing = value; }
        }
        #endregion
    }
}
