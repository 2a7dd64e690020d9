using System.Collections.Generic;
using report.DataModel;

namespace report.Component
{
    /// <summary>
    /// 报价异常列表: the report lines that failed validation, shown in ShowWebWindow. A plain class
    /// for the same reason as CXMessageBox.
    /// </summary>
    public class ShowWeb
    {
        public List<ReportExceptionModel> ExceptionList { get; private set; }

        public ShowWeb(List<ReportExceptionModel> exceptionList)
        {
            ExceptionList = exceptionList;
        }

        public bool? ShowDialog()
        {
            return new ShowWebWindow(ExceptionList).ShowDialog();
        }
    }
}
