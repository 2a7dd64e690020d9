namespace Cynenor_Common
{
    /// <summary>
    /// 一条隐藏的定制产品类型：大类、一级类型名和子类型文件夹（为空时隐藏整个一级类型）
    /// </summary>
    public class ProductFilter
    {
        public string BigClass { get; set; } = "";
        public string MainTypeName { get; set; } = "";
        public string GuiTypePath { get; set; } = "";
    }
}
