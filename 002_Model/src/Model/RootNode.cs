/*
 * Maps an XML template document onto objects for XmlSerializer. RootNode expects one Basicframes
 * element and one CustomTemlates element, each with a name attribute and a run of Basicframe or
 * CustomTemlate child elements. Both child kinds inherit Base, so their caption, position,
 * visibility, content, node, goods type, value and bound field name are all read from attributes
 * of that child element as raw strings. Content has a different shape: its properties are child
 * elements rather than attributes.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;


namespace Model.Model
{
    /// <summary>
    /// 基础字段信息
    /// </summary>
    public class Base
    {
        /// <summary>
        /// Each attribute name is given explicitly, so the XML names stay fixed even if a property
        /// is renamed.
        /// </summary>
        [XmlAttribute("caption")]
        public string caption { get; set; }
        [XmlAttribute("x")]
        public string x { get; set; }
        [XmlAttribute("y")]
        public string y { get; set; }
        [XmlAttribute("hidden")]
        public string hidden { get; set; }
        [XmlAttribute("content")]
        public string content { get; set; }
        [XmlAttribute("node")]
        public string node { get; set; }

        /// <summary>
        /// XML attribute names are case-sensitive, so the document must spell this one exactly as
        /// GoodsType.
        /// </summary>
        [XmlAttribute("GoodsType")]
        public string GoodsType { get; set; } 
        [XmlAttribute("value")]
        public string value { get; set; } 

        /// <summary>
        /// 绑定字段名称
        /// </summary>
        [XmlAttribute("name")] 
        public string name { get; set; } 
    }
   
    /// <summary>
    /// 表头
    /// </summary>
    public class Basicframe : Base
    {
    }

    /// <summary>
    /// 内容
    /// </summary>
    public class Content
    {
        /// <summary>
        /// Content has no Xml attributes, so XmlSerializer maps each public property to a child
        /// element of the same name, not to an attribute.
        /// </summary>
        public string caption { get; set; }
        public string x { get; set; }
        public string y { get; set; }
        public string hidden { get; set; }
        public string fontsize { get; set; }
        public string repeat { get; set; }
        public string PeerExp { get; set; }
      
    }

    /// <summary>
    /// 表头
    /// </summary>
    public class Basicframes
    {
        /// <summary>
        /// 表头名称
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// 表头列表
        /// </summary>
        [XmlElement("Basicframe")]
        public List<Basicframe> BasicframeList;
    }

    /// <summary>
    /// 自定义
    /// </summary>
    public class CustomTemlate : Base
    {
       
    }

    /// <summary>
    /// 自定义
    /// </summary>
    public class CustomTemlates
    {
        /// <summary>
        /// 自定义名称
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// 自定义列表
        /// </summary>
        [XmlElement("CustomTemlate")]
        public List<CustomTemlate> customTemlate { get; set; } 
    }

    /// <summary>
    /// 根节点
    /// </summary>
    public class RootNode  
    {
        /// <summary>
        /// 表头
        /// </summary>
        [XmlElement("Basicframes")]
        public Basicframes basicframes { get; set; }
 
        /// <summary>
        /// 自定义
        /// </summary>
        [XmlElement("CustomTemlates")]
        public CustomTemlates customTemlates { get; set; }
    }
}
