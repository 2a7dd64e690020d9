/*
 * Holds the same six string attributes as HoleH, but Plane keeps these entries as HoleV elements
 * in a list separate from its HoleH entries.
 */
using System.Xml.Serialization;

namespace CNCDataModel.Model
{
    /// <summary>
    /// 板件孔
    /// </summary>
    public class HoleV
    {
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public string Face { get; set; }
        [XmlAttribute]
        public string Start { get; set; }
        [XmlAttribute]
        public string End { get; set; }
        [XmlAttribute]
        public string Diameter { get; set; }
        [XmlAttribute]
        public string IsCuted { get; set; }
    }
}
