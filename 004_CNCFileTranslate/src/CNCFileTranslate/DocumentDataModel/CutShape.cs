/*
 * Maps four string properties to XML attributes for XmlSerializer, so values such as Closed or
 * KnifeZpos stay unparsed text.
 */
using System.Xml.Serialization;
using ModelX;

namespace CNCFileTranslate.DocumentDataModel
{
    public class CutShape
    {
        [XmlAttribute("Shape")]
        public string Shape { get; set; }

        [XmlAttribute("KnifeZpos")]
        public string KnifeZpos { get; set; }

        [XmlAttribute("KnifeNumber")]
        public string KnifeNumber { get; set; }
        [XmlAttribute("Closed")]
        public string Closed { get; set; }
    }  
}
