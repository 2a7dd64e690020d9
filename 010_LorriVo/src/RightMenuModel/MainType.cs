/*
 * Attributes fill name, path, visible, Split and IsSelected, while nested MainType elements fill
 * children, so the type tree can nest to any depth.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorriVo
{
    /// <summary>
    /// 定制产品的一个类型：名称、产品文件夹（相对程序目录）和子类型
    /// </summary>
    public class MainType
    {
        /// <summary>
        /// Defaults apply when an attribute is missing, giving an empty name and path, visible "1",
        /// Split "0" and IsSelected false.
        /// </summary>
        [XmlAttribute("name")]
        public string name { get; set; } = "";

        [XmlAttribute("path")]
        public string path { get; set; } = "";

        /// <summary>"0" 时不显示</summary>
        [XmlAttribute("visible")]
        public string visible { get; set; } = "1";

        /// <summary>"1" 时按钮上方加一条分隔线</summary>
        [XmlAttribute("Split")]
        public string Split { get; set; } = "0";

        /// <summary>默认选中</summary>
        [XmlAttribute("IsSelected")]
        public bool IsSelected { get; set; }

        [XmlElement("MainType")]
        public List<MainType> children { get; set; } = new List<MainType>();
    }
}
