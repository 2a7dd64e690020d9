/*
 * Each Col element sits directly under ColHeader and becomes one list item, with no extra wrapper
 * element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BomExcelDLL.DataModel
{
    public class Column
    {
        [XmlElement("Col")]
        public List<ColumnHeadDataModel> ColumnList;
    }
}
