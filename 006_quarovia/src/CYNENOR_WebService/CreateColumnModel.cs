using System.Windows.Input;

namespace CYNENOR_WebService
{
    /// <summary>
    /// 表格（CreateTableHelper）的一列：取值的列名、标题、宽高和单元格的鼠标事件
    /// </summary>
    public class CreateColumnModel
    {
        /// <summary>DataTable 中的列名</summary>
        public string TitleKey { get; set; }
        /// <summary>标题文字</summary>
        public string TitleName { get; set; }
        /// <summary>
        /// Column width; 100 unless set.
        /// </summary>
        public double Width { get; set; } = 100;
        /// <summary>单元格高度</summary>
        public double Height { get; set; } = 20;
        /// <summary>标题高度</summary>
        public double TitleHeight { get; set; } = 30;
        /// <summary>单元格按下鼠标</summary>
        public MouseButtonEventHandler ColumnMousedownEven { get; set; }
    }

    /// <summary>
    /// 表格的行：行按下鼠标的事件
    /// </summary>
    public class CreateRowModel
    {
        /// <summary>
        /// Handler for a mouse press on a whole row.
        /// </summary>
        public MouseButtonEventHandler RowMousedownEven { get; set; }
    }
}
