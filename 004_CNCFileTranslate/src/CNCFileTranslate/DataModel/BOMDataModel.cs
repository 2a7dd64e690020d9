/*
 * Root XML shape of BOM data; it holds only the column header.
 */
using CNCFileTranslate.BelteNix;
using ModelX;
using System.Xml.Serialization;

namespace CNCFileTranslate.DataModel
{
    /// <summary>
    /// BOM数据
    /// </summary>
    [XmlRoot("BOM")]
    public class BOMDataModel
    {
        /// <summary>
        /// Serialized under the element name ColHeader rather than under the field name.
        /// </summary>
        [XmlElement("ColHeader")]
        public Column ColumnHeader;      //代表列头

    }
}
