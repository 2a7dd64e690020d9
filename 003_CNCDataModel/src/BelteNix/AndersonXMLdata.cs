/*
 * Binds an XML root element named AndersonXMLdata to one PANEL child and a list of CAD children
 * that repeat with no wrapper element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CNCDataModel.BelteNix
{
    /// <summary>
    /// xml 
    /// </summary>
    [XmlRoot(ElementName = "AndersonXMLdata")]
    public class AndersonXMLdata
    {
        [XmlElement]
        public PANEL PANEL { get; set; }
        [XmlElement]
        public List<CAD> CAD { get; set; }
    }
}
