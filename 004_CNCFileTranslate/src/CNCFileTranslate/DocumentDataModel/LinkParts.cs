/*
 * A named group in which each repeated Link child element becomes one entry in the Link list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CNCFileTranslate.DocumentDataModel
{
    public class LinkParts
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement]
        public List<Link> Link { get; set; } = null;
    }
}
