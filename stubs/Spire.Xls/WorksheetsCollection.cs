// Stand-in for Spire.XLS's worksheet collection: the sheets of a loaded Workbook, by zero-based index.
using System.Collections.Generic;

namespace Spire.Xls.Collections
{
    public class WorksheetsCollection : List<Worksheet>
    {
    }
}
