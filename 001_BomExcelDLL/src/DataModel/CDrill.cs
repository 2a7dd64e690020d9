namespace BomExcelDLL.DataModel
{
    /// <summary>
    /// Drill hole on a panel. Face 0 is the front and 1 the back; FaceSide 1 to 4 (left, right,
    /// top, bottom) applies only to side drilling. XA/YA replace the XYZ coordinates on processing
    /// import, and ZA is a Z value or an angle.
    /// </summary>
    public class CDrill
    {
        /// <summary>
        /// 孔的名字 主要是用于表示孔的大小 也作为孔排序筛选的条件
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 孔的直径
        /// </summary>
        public float Diam { get; set; }

        /// <summary>
        /// 孔的深度
        /// </summary>
        public float Depth { get; set; }

        /// <summary>
        /// 面
        /// 0 正面 1 反面
        /// </summary>
        public int Face { get; set; }

        /// <summary>
        /// X
        /// </summary>
        public float X { get; set; }

        /// <summary>
        /// Y
        /// </summary>
        public float Y { get; set; }

        /// <summary>
        /// X值 加工导入是XYZ XYZ改成XAYA
        /// </summary>
        public float XA { get; set; }
        /// <summary>
        /// Y值
        /// </summary>
        public float YA { get; set; }

        /// <summary>
        /// Z值或者角度
        /// </summary>
        public double ZA { get; set; }
        /// <summary>
        /// 结束X值
        /// </summary>
        public float XE { get; set; }
        /// <summary>
        /// 结束Y值
        /// </summary>
        public double YE { get; set; }

        /// <summary>
        /// 1 左 2 右侧 3 上侧 4 下侧 侧面钻孔专用 
        /// </summary>
        public int FaceSide { get; set; }
    }
}
