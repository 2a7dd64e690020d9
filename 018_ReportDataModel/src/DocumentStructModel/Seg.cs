/*
 * Describes one segment of a board's edge-band path: its path, real and cut lengths, the band type
 * and size at each end, and a direction. All eight values are strings written as capitalised XML
 * attributes, so lengths and sizes are not parsed or checked here.
 */
using System;
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 物件明细_组合商品_单体_板件_封边列表_Seg
    /// </summary>
    public class Seg
    {
        /// <summary>
        /// Backing fields for the eight attributes. Each starts null, and a null value is left out
        /// when the object is serialized.
        /// </summary>
        private String pathLength;
		private String realLength;
		private String cutLength;
		private String leftType;
		private String rightType;
		private String leftSize;
		private String rightSize;
		/// <summary>
		/// string and String name the same System.String type, so segDir behaves exactly like the
		/// other seven fields.
		/// </summary>
		private string segDir;


        /// <summary>
        /// pathLength
        /// </summary>
        [XmlAttribute("PathLength")]
        public String PathLength
        {
            get { return pathLength; }
            set { pathLength = value; }
        }
        /// <summary>
        /// 实际Length
        /// </summary>
        [XmlAttribute("RealLength")]
        public String RealLength
        {
            get { return realLength; }
            set { realLength = value; }
        }

        /// <summary>
        /// 封边条切断长度
        /// </summary>
        [XmlAttribute("CutLength")]
        public String CutLength
        {
            get { return cutLength; }
            set { cutLength = value; }
        }
        /// <summary>
        /// 左封边类型
        /// </summary>
        [XmlAttribute("LeftType")]
        public String LeftType
        {
            get { return leftType; }
            set { leftType = value; }
        }
        /// <summary>
        /// 右封边类型
        /// </summary>
        [XmlAttribute("RightType")]
        public String RightType
        {
            get { return rightType; }
            set { rightType = value; }
        }
        /// <summary>
        /// 左封边大小
        /// </summary>
        [XmlAttribute("LeftSize")]
        public String LeftSize
        {
            get { return leftSize; }
            set { leftSize = value; }
        }

        /// <summary>
        /// 右封边大小
        /// </summary>
        [XmlAttribute("RightSize")]
        public String RightSize
        {
            get { return rightSize; }
            set { rightSize = value; }
        }

        /// <summary>
        /// 段方向
        /// </summary>
        [XmlAttribute("SegDir")]
        public String SegDir
        {
            get { return segDir; }
            set { segDir = value; }
        }
    }
}
