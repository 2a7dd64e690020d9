/*
 * XmlSerializer maps each repeated MainType element under the GuiTypeList root to one list item
 * with no wrapper element, and the list starts empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorriVo
{
    /// <summary>
    /// 本地定制产品体系（定制产品\产品体系.xml、cupboard.xml 等）：一级类型的列表
    /// </summary>
    [XmlRoot("GuiTypeList")]
    public class GuiTypeList
    {
        [XmlElement("MainType")]
        public List<MainType> MainType { get; set; } = new List<MainType>();
    }
}
