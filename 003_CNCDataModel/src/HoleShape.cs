using System.Collections.Generic;
using System.Xml.Serialization;

namespace CNCDataModel
{
    /// <summary>
    /// Shape segments are repeated Shape elements, kept in list order.
    /// </summary>
    public class HoleShape
    {
        /// <summary>
        /// Line and Arc
        /// </summary>
        [XmlElement]
        public List<Shape> Shape { get; set; }
    }
}
