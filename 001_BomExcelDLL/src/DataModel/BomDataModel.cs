/*
 * Maps the XML root element BOM and its ColHeader child element, for use with XmlSerializer.
 */
using System.Xml.Serialization;


namespace BomExcelDLL.DataModel
{
    [XmlRoot("BOM")]
    public class BOMDataModel
    {
        [XmlElement("ColHeader")]
        public Column ColumnHeader;
    }
}
