/*
 * Holds the attributes of one Col element as read by XmlSerializer.
 */
using System.Xml.Serialization;

namespace BomExcelDLL.DataModel
{
    public  class ColumnHeadDataModel
    {
        /// <summary>
        /// If id is missing, it stays 0. If it is not a valid integer, deserialization fails.
        /// </summary>
        [XmlAttribute("id")]
        public int Id;

        [XmlAttribute("name")]
        public string Name;

        [XmlAttribute("NickName")]
        public string NickName;

        [XmlAttribute("value")]
        public string Value;

        [XmlAttribute("type")]
        public string Type;

        /// <summary>
        /// Visible, width and height are kept as strings, so callers must parse them. If any is
        /// missing, it stays null.
        /// </summary>
        [XmlAttribute("visible")]
        public string Visible;

        [XmlAttribute("width")]
        public string Width;

        [XmlAttribute("height")]
        public string Height;

        [XmlAttribute("orderby")]
        public int OrderBy;
    }
}
