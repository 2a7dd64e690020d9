/*
 * Describes one hole as XML attributes: name, face, start and end coordinates, diameter and a cut
 * flag. All of them stay unparsed strings, so coordinate and number formats are left to the code
 * that reads them.
 */
using System.Xml.Serialization;

namespace CNCDataModel.Model
{
    /// <summary>
    /// 孔信息
    /// </summary>
    public class HoleH
    {
        [XmlAttribute]
        public string Name { get; set; }
        /// <summary>
        /// 孔所在面
        /// </summary>
        [XmlAttribute]
        public string Face { get; set; }
        /// <summary>
        /// 孔的起始坐标
        /// </summary>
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
