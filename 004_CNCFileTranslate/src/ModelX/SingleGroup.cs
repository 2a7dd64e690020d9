/*
 * XML-mapped group with name and goods type attributes and a list of parts.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ModelX
{
    public class SingleGroup
    {

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string GoodsType { get; set; }

        /// <summary>
        /// Each repeated Object child element becomes one entry; width, height and depth stay
        /// unparsed strings.
        /// </summary>
        [XmlElement("Object")]
        public List<CNCFileTranslate.DocumentDataModel.Object> Object { get; set; } = null;

        [XmlAttribute]
        public string width { get; set; }

        [XmlAttribute]
        public string height { get; set; }

        [XmlAttribute]
        public string depth { get; set; }

    }
}
