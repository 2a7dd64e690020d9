/*
 * A named selection whose Parts list is written as repeated Parts elements, with no wrapping
 * element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CNCFileTranslate.DocumentDataModel
{
    public class SelParts
    {
        [XmlAttribute]
        public string name { set; get; }

        [XmlElement]
        public List<Parts> Parts { set; get; }
    }
}
