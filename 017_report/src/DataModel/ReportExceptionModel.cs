namespace report.DataModel
{
    /// <summary>
    /// 报表异常记录
    /// </summary>
    public class ReportExceptionModel
    {
        /// <summary>
        /// 数据类别
        /// </summary>
        public string DataClass { get; set; }
        /// <summary>
        /// 节点类型
        /// </summary>
        public string NodeType { get; set; }
        /// <summary>
        /// 子类型
        /// </summary>
        public string SubType { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        public string LinkCode { get; set; }
        /// <summary>
        /// 颜色
        /// </summary>
        public string ColorName { get; set; }
        /// <summary>
        /// 材质
        /// </summary>
        public string BaseName { get; set; }
        /// <summary>
        /// 长
        /// </summary>
        public string Length { get; set; }
        /// <summary>
        /// 宽
        /// </summary>
        public string Width { get; set; }
        /// <summary>
        /// 厚
        /// </summary>
        public string Thick { get; set; }
    }
}
