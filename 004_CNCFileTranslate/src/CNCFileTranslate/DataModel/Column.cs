/*
 * Holds column heads, one per repeated Col XML element, in ColumnList.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CNCFileTranslate.DataModel
{
    public class Column
    {
        [XmlElement("Col")]
        public List<ColumnHeadDataModel> ColumnList;
    }
}
