namespace BomExcelDLL.DataModel
{
    /// <summary>
    /// 钻孔数据: one DrillData/Drill element of the bom, every attribute kept as its text.
    /// </summary>
    public class DrillDataMode
    {
        public string Name { get; set; }
        public string Diam { get; set; }
        public string Depth { get; set; }
        public string Face { get; set; }
        public string Length { get; set; }
        public string X { get; set; }
        public string Y { get; set; }
        public string XA { get; set; }
        public string YA { get; set; }
        public string ZA { get; set; }
        public string XE { get; set; }
        public string YE { get; set; }
    }
}
