/*
 * Holds a panel's length, width and thickness as raw strings read from child elements of the same
 * names; nothing here parses them as numbers.
 */
using System.Xml.Serialization;

namespace CNCDataModel.BelteNix
{
    /// <summary>
    /// xml做板数据
    /// </summary>
    public class PANEL
    {
        [XmlElement]
        public string PanelLength { get; set; }
        [XmlElement]
        public string PanelWidth { get; set; }
        [XmlElement]
        public string PanelThickness { get; set; }
    }
}
