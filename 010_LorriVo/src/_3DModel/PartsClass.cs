/*
 * Every field is a string that stays null until set, and Info keeps the whole raw line, so values
 * without a field of their own can still be read from it.
 */
namespace LorriVo._3DModel
{
    /// <summary>
    /// 场景中的一个硬装/配件对象（3D 视图以 "Name=..&amp;NodeID=..&amp;..." 一行描述它）
    /// </summary>
    public class PartsClass
    {
        public string Name { get; set; }
        public string NodeID { get; set; }
        public string PartsID { get; set; }
        public string SubType { get; set; }
        public string PartsNumber { get; set; }
        public string UrlPath { get; set; }
        public string PicPath { get; set; }
        /// <summary>3D 视图给出的原始描述行</summary>
        public string Info { get; set; }
    }
}
