/*
 * Pairs a color name with a board name as two XML string attributes. No thickness or tolerance is
 * stored here.
 */
using System.Xml.Serialization;

namespace ModelX
{
    /// <summary>
    /// 材料颜色及其名称，一种颜色对应一种板材厚度，厚度在偏差范围内才能使用该板材
    /// </summary>
    public class Material
    {
        [XmlAttribute]
        public string ColorName { get; set; } //颜色
        [XmlAttribute]
        public string BaseName { get; set; } //板材名称
    }


}
