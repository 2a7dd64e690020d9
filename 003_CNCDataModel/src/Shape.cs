/*
 * Stores one shape segment as string attributes: its data text, its type, and an extra NewData
 * value, all left unparsed.
 */
using System.Xml.Serialization;

namespace CNCDataModel
{
    public class Shape 
    {
        [XmlAttribute]
        public string data { get; set; }
        /// <summary>
        /// Line和Arc
        /// </summary>
        [XmlAttribute]
        public string type { get; set; }

        [XmlAttribute]
        public string NewData { get; set; }
    }
}
