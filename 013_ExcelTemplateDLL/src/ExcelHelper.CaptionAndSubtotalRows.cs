/*
 * Builds the fixed rows of an .xls quote sheet with NPOI's HSSF model: caption rows with a picture
 * read from disk, thin spacer rows, bordered blank data rows, a tan column-header row, and
 * subtotal and grand-total rows whose formulas add up column O. Each method takes a row the caller
 * has already created, sets its height, creates its cells and styles them. Cell styles are built
 * fresh on the row's workbook, while fonts and price styles come from shared fields of the class.
 * Merged regions and formulas take row.Sheet.LastRowNum as the row's own index, so each method
 * expects its row to be the newest row on the sheet. Any exception is passed back up to the
 * caller.
 */
using System;
using System.Linq;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using DataModel;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
using System.Windows.Forms;

namespace ExcelTemplateDLL
{
    public partial class ExcelHelper : IExcelHelper
    {
        #region excel通用方法

        #region 按行创建表头
        /// <summary>
        /// Lays out the wide caption row across columns 0 to 16 and floats the title.png picture
        /// over columns 1 to 16 of sheet row 0. Column 5 only gets an empty string, centered and
        /// set in the caption font, so no caption text appears in the cells.
        /// </summary>
        private static void createTableCaption(IRow row)
        {
            try
            {
                // A height of 84 points leaves room for the picture, which fills the whole height
                // of the row.
                row.HeightInPoints = 84f;
                ICell c1 = row.CreateCell(0);
                ICell c2 = row.CreateCell(1);
                ICell c3 = row.CreateCell(2);
                ICell c4 = row.CreateCell(3);
                ICell c5 = row.CreateCell(4);
                ICell c6 = row.CreateCell(5);
                ICell c7 = row.CreateCell(6);
                ICell c8 = row.CreateCell(7);
                ICell c9 = row.CreateCell(8);
                ICell c10 = row.CreateCell(9);
                ICell c11 = row.CreateCell(10);
                ICell c12 = row.CreateCell(11);
                // The index for the thirteenth cell comes from the field fontsize, not from a
                // literal. The same field is used as a column index throughout this file, so every
                // method depends on its value.
                ICell c13 = row.CreateCell(fontsize);
                ICell c14 = row.CreateCell(13);
                ICell c15 = row.CreateCell(14);
                ICell c16 = row.CreateCell(15);
                ICell c17 = row.CreateCell(16);
                //图片位置
                IDrawing drawing = row.Sheet.CreateDrawingPatriarch();
                // The picture is read from title.png in the application's startup folder. If the
                // file is missing, File.ReadAllBytes throws, and the exception is rethrown to the
                // caller.
                string url = Path.Combine(Application.StartupPath, "title.png");
                byte[] bytes = File.ReadAllBytes(url);
                int pictureIndex = row.Sheet.Workbook.AddPicture(bytes, PictureType.JPEG);
                // The HSSF anchor takes the arguments dx1, dy1, dx2, dy2, col1, row1, col2, row2.
                // Offsets run from 0 to 1023 across a column and from 0 to 255 down a row. So the
                // picture starts 10 units into column 1 and ends at 1020 of column 16, and it
                // spans the full height of sheet row 0. Because the anchor rows are fixed at 0,
                // this caption only lines up when it is the first row of the sheet.
                HSSFClientAnchor anchor = new HSSFClientAnchor(10, 10, 1020, 255, 1, 0, 16, 0);
                IPicture picture = drawing.CreatePicture(anchor, pictureIndex);

                // The style is created for this cell alone. It centers the cell both ways and
                // applies the shared caption font.
                c6.SetCellValue("");
                ICellStyle style = c6.Sheet.Workbook.CreateCellStyle();
                style.Alignment = HorizontalAlignment.Center;
                style.VerticalAlignment = VerticalAlignment.Center;
                style.SetFont(fontCaption);
                c6.CellStyle = style;
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A narrower caption layout: a 35-point row over columns 0 to 12, with the picture in
        /// column 0 and the title text "定制家具报价单" in column 2.
        /// </summary>
        private static void createTableCaption2(IRow row)
        {
            try
            {
                // This row is shorter than the first caption layout, and the picture shrinks with
                // it, because the anchor again covers the full row height.
                row.HeightInPoints = 35f;
                ICell c1 = row.CreateCell(0);
                ICell c2 = row.CreateCell(1);
                ICell c3 = row.CreateCell(2);
                ICell c4 = row.CreateCell(3);
                ICell c5 = row.CreateCell(4);
                ICell c6 = row.CreateCell(5);
                ICell c7 = row.CreateCell(6);
                ICell c8 = row.CreateCell(7);
                ICell c9 = row.CreateCell(8);
                ICell c10 = row.CreateCell(9);
                ICell c11 = row.CreateCell(10);
                ICell c12 = row.CreateCell(11);
                ICell c13 = row.CreateCell(fontsize);
                //图片位置
                IDrawing drawing = row.Sheet.CreateDrawingPatriarch();
                string url = Path.Combine(Application.StartupPath, "title.png");
                byte[] bytes = File.ReadAllBytes(url);
                int pictureIndex = row.Sheet.Workbook.AddPicture(bytes, PictureType.JPEG);
                // The picture runs from offset 10 to offset 750 inside column 0, which is about
                // 73% of that column's width. Its right edge is set by col2 = 1 with dx2 = 750.
                // Like the other caption, it is pinned to sheet row 0.
                HSSFClientAnchor anchor = new HSSFClientAnchor(10, 10, 750, 255, 0, 0, 1, 0);
                IPicture picture = drawing.CreatePicture(anchor, pictureIndex);

                // The title goes in column 2 (c3), with centered alignment and the caption font,
                // so it sits to the right of the picture.
                c3.SetCellValue("定制家具报价单");
                ICellStyle style = c3.Sheet.Workbook.CreateCellStyle();
                style.Alignment = HorizontalAlignment.Center;
                style.VerticalAlignment = VerticalAlignment.Center;
                style.SetFont(fontCaption);
                c3.CellStyle = style;
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 按行创建空行
        /// <summary>
        /// Makes a 10-point spacer row. It creates cells 0 to 16 and then merges them into one
        /// blank strip that spans the full table width.
        /// </summary>
        private static void createTableEmptyRow(IRow row)
        {
            try
            {
                // Only 10 points high, so the row works as a visual gap between blocks.
                row.HeightInPoints = 10f;
                ICell c1 = row.CreateCell(0);
                ICell c2 = row.CreateCell(1);
                ICell c3 = row.CreateCell(2);
                ICell c4 = row.CreateCell(3);
                ICell c5 = row.CreateCell(4);
                ICell c6 = row.CreateCell(5);
                ICell c7 = row.CreateCell(6);
                ICell c8 = row.CreateCell(7);
                ICell c9 = row.CreateCell(8);
                ICell c10 = row.CreateCell(9);
                ICell c11 = row.CreateCell(10);
                ICell c12 = row.CreateCell(11);
                ICell c13 = row.CreateCell(fontsize);
                ICell c14 = row.CreateCell(13);
                ICell c15 = row.CreateCell(14);
                ICell c16 = row.CreateCell(15);
                ICell c17 = row.CreateCell(16);
                // LastRowNum is zero-based. It equals this row's index only when the row is the
                // newest one on the sheet. Otherwise the merge lands on a different row.
                int i = row.Sheet.LastRowNum;
                // Merges columns 0 to 16 of that row into one cell. This is the same width that
                // the header row's column widths cover.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(i, i, 0, 16));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 设置空行表格线
        /// <summary>
        /// Draws empty bordered cells for a blank data line at the height of a data row. Column 0
        /// is created without a style, so the left margin column has no border.
        /// </summary>
        private static void createTableEmptyDataRow(IRow row)
        {
            try
            {
                
                // One thin-bordered style is created for each call and shared by every cell in
                // this row.
                ICellStyle bs1 = row.Sheet.Workbook.CreateCellStyle();
                bs1.BorderBottom = BorderStyle.Thin;
                bs1.BorderLeft = BorderStyle.Thin;
                bs1.BorderRight = BorderStyle.Thin;
                bs1.BorderTop = BorderStyle.Thin;
                row.HeightInPoints = 23f;
                // Cell 0 keeps the default style. Borders start at column 1, where the header
                // row's columns begin.
                ICell c1 = row.CreateCell(0);
                ICell c2 = row.CreateCell(1);
                c2.CellStyle = bs1;
                ICell c3 = row.CreateCell(2);
                c3.CellStyle = bs1;
                ICell c4 = row.CreateCell(3);
                c4.CellStyle = bs1;
                ICell c5 = row.CreateCell(4);
                c5.CellStyle = bs1;
                ICell c6 = row.CreateCell(5);
                c6.CellStyle = bs1;
                ICell c7 = row.CreateCell(6);
                c7.CellStyle = bs1;
                ICell c8 = row.CreateCell(7);
                c8.CellStyle = bs1;
                ICell c9 = row.CreateCell(8);
                c9.CellStyle = bs1;
                ICell c10 = row.CreateCell(9);
                c10.CellStyle = bs1;
                ICell c11 = row.CreateCell(10);
                c11.CellStyle = bs1;
                ICell c12 = row.CreateCell(11);
                c12.CellStyle = bs1;                
                // On sheets whose name contains "成品", the borders stop at column 11. Columns from
                // the fontsize index up to 16 are only created and bordered on other sheets.
                if (!row.Sheet.SheetName.Contains("成品"))
                {
                    ICell c13 = row.CreateCell(fontsize);
                    c13.CellStyle = bs1;
                    ICell c14 = row.CreateCell(13);
                    c14.CellStyle = bs1;
                    ICell c15 = row.CreateCell(14);
                    c15.CellStyle = bs1;
                    ICell c16 = row.CreateCell(15);
                    c16.CellStyle = bs1;
                    ICell c17 = row.CreateCell(16);
                    c17.CellStyle = bs1;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 创建表格头部标题行
        /// <summary>
        /// Sets the column widths of the sheet and writes the tan, bordered header labels for
        /// columns 1 to 16. The labels are part name, material/color, a specification header merged
        /// over three columns, unit, quantity, area, total area, unit price, non-standard shape,
        /// discount, incomplete-set factor, an amount header merged over two columns, and remarks.
        /// </summary>
        private static void createDataTableHeadRow(IRow row)
        {
            try
            {
                row.HeightInPoints = 40f;
                // Widths are in 1/256 of a character. For example, 5120 / 256 = 20 characters for
                // the part-name column, 4608 gives 18, 1792 gives 7 and 1536 gives 6. Column 0
                // keeps the sheet default.
                row.Sheet.SetColumnWidth(1, 5120);
                row.Sheet.SetColumnWidth(2, 4608);
                row.Sheet.SetColumnWidth(3, 1792);
                row.Sheet.SetColumnWidth(4, 1792);
                row.Sheet.SetColumnWidth(5, 1536);
                row.Sheet.SetColumnWidth(6, 2048);
                // The "客户详细报价表" branch and the else branch set the same widths, so a change to the
                // layout has to be made in both.
                if (row.Sheet.SheetName == "客户详细报价表")
                {
                    row.Sheet.SetColumnWidth(7, 1536);
                    row.Sheet.SetColumnWidth(8, 2048);
                    row.Sheet.SetColumnWidth(9, 2048);
                    row.Sheet.SetColumnWidth(10, 2560);
                    row.Sheet.SetColumnWidth(11, 1536);
                    row.Sheet.SetColumnWidth(fontsize, 1536);
                    row.Sheet.SetColumnWidth(13, 3072);
                    row.Sheet.SetColumnWidth(14, 2560);
                    row.Sheet.SetColumnWidth(15, 2560);
                    row.Sheet.SetColumnWidth(16, 3840);
                }
                else
                {
                    row.Sheet.SetColumnWidth(7, 1536);
                    row.Sheet.SetColumnWidth(8, 2048);
                    row.Sheet.SetColumnWidth(9, 2048);
                    row.Sheet.SetColumnWidth(10, 2560);
                    row.Sheet.SetColumnWidth(11, 1536);
                    row.Sheet.SetColumnWidth(fontsize, 1536);
                    row.Sheet.SetColumnWidth(13, 3072);
                    row.Sheet.SetColumnWidth(14, 2560);
                    row.Sheet.SetColumnWidth(15, 2560);
                    row.Sheet.SetColumnWidth(16, 3840);
                }

                // The header style has thin borders on all sides, a Tan fill with a LeastDots
                // pattern, centered wrapped text and the shared sheet-head font. Wrapping lets
                // long labels such as "不完整配套系数" fit in a 12-character column on the 40-point row.
                ICellStyle bs2 = row.Sheet.Workbook.CreateCellStyle();
                bs2.BorderBottom = BorderStyle.Thin;
                bs2.BorderLeft = BorderStyle.Thin;
                bs2.BorderRight = BorderStyle.Thin;
                bs2.BorderTop = BorderStyle.Thin;
                bs2.FillForegroundColor = HSSFColor.Tan.Index;
                bs2.FillPattern = FillPattern.LeastDots;
                bs2.FillBackgroundColor = HSSFColor.Tan.Index;
                bs2.Alignment = HorizontalAlignment.Center;
                bs2.VerticalAlignment = VerticalAlignment.Center;
                bs2.WrapText = true;
                bs2.SetFont(fontSheetHead);
                // This row's index, read as LastRowNum. It is used for the header merges, which
                // must land on this row.
                int i = row.Sheet.LastRowNum;
                ICell c1 = row.CreateCell(0);
                ICell c2 = row.CreateCell(1);
                c2.CellStyle = bs2;
                c2.SetCellValue("部件名称");
                ICell c3 = row.CreateCell(2);
                c3.CellStyle = bs2;
                c3.SetCellValue("基材/颜色 ");
                // Columns 3 to 5 become one header cell. The text goes in cell 3, the top-left of
                // the merge. Cells 4 and 5 still get the style so the borders of the merged area
                // are drawn all the way around.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(i, i, 3, 5));
                ICell c4 = row.CreateCell(3);
                c4.CellStyle = bs2;
                c4.SetCellValue("规格(单位：MM)");
                ICell c5 = row.CreateCell(4);
                c5.CellStyle = bs2;
                ICell c6 = row.CreateCell(5);
                c6.CellStyle = bs2;
                ICell c7 = row.CreateCell(6);
                c7.CellStyle = bs2;
                c7.SetCellValue("单位");
                // As with the widths, both branches write the same labels and merges, so they must
                // be kept in step.
                if (row.Sheet.SheetName == "客户详细报价表")
                {
                    ICell c8 = row.CreateCell(7);
                    c8.CellStyle = bs2;
                    c8.SetCellValue("数量");
                    ICell c9 = row.CreateCell(8);
                    c9.CellStyle = bs2;
                    c9.SetCellValue("面积");
                    ICell c10 = row.CreateCell(9);
                    c10.CellStyle = bs2;
                    c10.SetCellValue("总面积");
                    ICell c11 = row.CreateCell(10);
                    c11.CellStyle = bs2;
                    c11.SetCellValue("单价");
                    ICell c12 = row.CreateCell(11);
                    c12.CellStyle = bs2;
                    c12.SetCellValue("非标异型");
                    ICell c13 = row.CreateCell(fontsize);
                    c13.CellStyle = bs2;
                    c13.SetCellValue("折扣");
                    ICell c14 = row.CreateCell(13);
                    c14.CellStyle = bs2;
                    c14.SetCellValue("不完整配套系数");
                    // Amount spans columns 14 and 15. Column 14 is column O, which the subtotal
                    // and total formulas below add up.
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(i, i, 14, 15));
                    ICell c15 = row.CreateCell(14);
                    c15.CellStyle = bs2;
                    c15.SetCellValue("金额");
                    ICell c16 = row.CreateCell(15);
                    c16.CellStyle = bs2;
                    ICell c17 = row.CreateCell(16);
                    c17.CellStyle = bs2;
                    c17.SetCellValue("备注");
                }
                else
                {
                    ICell c8 = row.CreateCell(7);
                    c8.CellStyle = bs2;
                    c8.SetCellValue("数量");
                    ICell c9 = row.CreateCell(8);
                    c9.CellStyle = bs2;
                    c9.SetCellValue("面积");
                    ICell c10 = row.CreateCell(9);
                    c10.CellStyle = bs2;
                    c10.SetCellValue("总面积");
                    ICell c11 = row.CreateCell(10);
                    c11.CellStyle = bs2;
                    c11.SetCellValue("单价");
                    ICell c12 = row.CreateCell(11);
                    c12.CellStyle = bs2;
                    c12.SetCellValue("非标异型");
                    ICell c13 = row.CreateCell(fontsize);
                    c13.CellStyle = bs2;
                    c13.SetCellValue("折扣");
                    ICell c14 = row.CreateCell(13);
                    c14.CellStyle = bs2;
                    c14.SetCellValue("不完整配套系数");
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(i, i, 14, 15));
                    ICell c15 = row.CreateCell(14);
                    c15.CellStyle = bs2;
                    c15.SetCellValue("金额");
                    ICell c16 = row.CreateCell(15);
                    c16.CellStyle = bs2;
                    ICell c17 = row.CreateCell(16);
                    c17.CellStyle = bs2;
                    c17.SetCellValue("备注");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region 成品小计
        /// <summary>
        /// Writes a per-product subtotal row: columns 1 through the fontsize index are merged, "小计"
        /// goes in column 13, and a SUM over column O goes in the merged cells 14 to 15. The
        /// totalPrice argument plays no part in the result, which comes from the formula alone.
        /// </summary>
        private static void createProductsubtotalRow(IRow row, float totalPrice, int startIndex)
        {
            try
            {
                row.HeightInPoints = 23f;
                ICellStyle bs1 = row.Sheet.Workbook.CreateCellStyle();
                bs1.BorderBottom = BorderStyle.Thin;
                bs1.BorderLeft = BorderStyle.Thin;
                bs1.BorderRight = BorderStyle.Thin;
                bs1.BorderTop = BorderStyle.Thin;
                bs1.Alignment = HorizontalAlignment.Center;
                bs1.VerticalAlignment = VerticalAlignment.Center;
                // A zero-based index that names this row only while it is the newest one. The
                // formula below also uses it as a 1-based Excel row number, so the sum ends one
                // row above the subtotal.
                int i = row.Sheet.LastRowNum;
                ICell c1 = row.CreateCell(0);
                ICell c2 = row.CreateCell(1);
                c2.CellStyle = bs1;
                ICell c3 = row.CreateCell(2);
                c3.CellStyle = bs1;
                ICell c4 = row.CreateCell(3);
                c4.CellStyle = bs1;
                ICell c5 = row.CreateCell(4);
                c5.CellStyle = bs1;
                ICell c6 = row.CreateCell(5);
                c6.CellStyle = bs1;
                ICell c7 = row.CreateCell(6);
                c7.CellStyle = bs1;
                ICell c8 = row.CreateCell(7);
                c8.CellStyle = bs1;
                ICell c9 = row.CreateCell(8);
                c9.CellStyle = bs1;
                ICell c10 = row.CreateCell(9);
                c10.CellStyle = bs1;
                // The two branches differ only in the style of the formula cell: priceStyle2 on
                // "客户详细报价表", priceStyle everywhere else.
                if (row.Sheet.SheetName == "客户详细报价表")
                {
                    ICell c11 = row.CreateCell(10);
                    c11.CellStyle = bs1;
                    ICell c12 = row.CreateCell(11);
                    c12.CellStyle = bs1;
                    // Merges columns 1 through the fontsize index into one blank block on the
                    // left, so the label and amount stand alone on the right.
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(i, i, 1, fontsize));
                    ICell c13 = row.CreateCell(13);
                    c13.CellStyle = bs1;
                    c13.SetCellValue("小计");
                    ICell c14 = row.CreateCell(14);
                    c14.CellStyle = bs1;
                    // The amount cell covers columns 14 to 15, matching the merged "金额" header
                    // above it.
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(i, i, 14, 15));
                    ICell c15 = row.CreateCell(14);
                    c15.CellStyle = priceStyle2;
                    // startIndex is a 1-based Excel row number, and i is the zero-based index of
                    // this row. For example, with startIndex = 5 and the subtotal at index 10
                    // (Excel row 11), the formula is SUM(O5:O10). That adds up Excel rows 5 to 10,
                    // the rows directly above, and leaves out the subtotal's own cell.
                    string css = "SUM(O" + startIndex + ":O" + i + ")";
                    c15.CellFormula = css;
                    ICell c16 = row.CreateCell(15);
                    c16.CellStyle = bs1;
                    ICell c17 = row.CreateCell(16);
                    c17.CellStyle = bs1;
                }
                else
                {
                    ICell c11 = row.CreateCell(10);
                    c11.CellStyle = bs1;
                    ICell c12 = row.CreateCell(11);
                    c12.CellStyle = bs1;
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(i, i, 1, fontsize));
                    ICell c13 = row.CreateCell(13);
                    c13.CellStyle = bs1;
                    c13.SetCellValue("小计");
                    ICell c14 = row.CreateCell(14);
                    c14.CellStyle = bs1;
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(i, i, 14, 15));
                    ICell c15 = row.CreateCell(14);
                    c15.CellStyle = priceStyle;
                    string css = "SUM(O" + startIndex + ":O" + i + ")";
                    c15.CellFormula = css;
                    ICell c16 = row.CreateCell(15);
                    c16.CellStyle = bs1;
                    ICell c17 = row.CreateCell(16);
                    c17.CellStyle = bs1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 配件总计
        /// <summary>
        /// Writes the grand-total row. Columns 1 to 11 are merged as blank space, the label "总计"
        /// goes in the fontsize column, and a formula in the merged cells 13 to 14 holds half the
        /// sum of column O from startIndex down to the row just above.
        /// </summary>
        private static void createComposesubtotalRow(IRow row, int startIndex)
        {
            try
            {
                row.HeightInPoints = 23f;
                ICellStyle bs1 = row.Sheet.Workbook.CreateCellStyle();
                bs1.BorderBottom = BorderStyle.Thin;
                bs1.BorderLeft = BorderStyle.Thin;
                bs1.BorderRight = BorderStyle.Thin;
                bs1.BorderTop = BorderStyle.Thin;
                bs1.Alignment = HorizontalAlignment.Center;
                bs1.VerticalAlignment = VerticalAlignment.Center;
                int i = row.Sheet.LastRowNum;
                ICell c1 = row.CreateCell(0);
                ICell c2 = row.CreateCell(1);
                c2.CellStyle = bs1;
                ICell c3 = row.CreateCell(2);
                c3.CellStyle = bs1;
                ICell c4 = row.CreateCell(3);
                c4.CellStyle = bs1;
                ICell c5 = row.CreateCell(4);
                c5.CellStyle = bs1;
                ICell c6 = row.CreateCell(5);
                c6.CellStyle = bs1;
                ICell c7 = row.CreateCell(6);
                c7.CellStyle = bs1;
                ICell c8 = row.CreateCell(7);
                c8.CellStyle = bs1;
                ICell c9 = row.CreateCell(8);
                c9.CellStyle = bs1;
                ICell c10 = row.CreateCell(9);
                c10.CellStyle = bs1;
                if (row.Sheet.SheetName == "客户详细报价表")
                {
                    ICell c11 = row.CreateCell(10);
                    c11.CellStyle = bs1;
                    // Merging columns 1 to 11 pushes the label and the formula to the right-hand
                    // side of the table.
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(i, i, 1, 11));
                    ICell c12 = row.CreateCell(11);
                    c12.CellStyle = bs1;
                    // The total occupies columns 13 to 14, so it sits one column to the left of
                    // the "金额" column pair used by the subtotals.
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(i, i, 13, 14));
                    ICell c13 = row.CreateCell(fontsize);
                    c13.CellStyle = bs1;
                    c13.SetCellValue("总计");
                    ICell c14 = row.CreateCell(13);
                    c14.CellStyle = priceStyle2;
                    // Column O holds the item amounts and also the subtotal rows, which already
                    // add those amounts up. If the range covers both, each amount is counted
                    // twice. For example, items of 100 and 200 plus their subtotal of 300 sum to
                    // 600, and dividing by 2 gives 300. With startIndex = 5 and this row at index
                    // 20, the formula is SUM(O5:O20)/2.
                    string css = "SUM(O" + startIndex + ":O" + i + ")/2";
                    c14.CellFormula = css;
                    ICell c15 = row.CreateCell(14);
                    c15.CellStyle = bs1;
                    ICell c16 = row.CreateCell(15);
                    c16.CellStyle = bs1;
                    ICell c17 = row.CreateCell(16);
                    c17.CellStyle = bs1;
                }
                else
                {
                    //样式添加
                    ICell c11 = row.CreateCell(10);
                    c11.CellStyle = bs1;

                    //合并后创建列
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(i, i, 1, 11));
                    ICell c12 = row.CreateCell(11);
                    c12.CellStyle = bs1;

                    // The same 13 to 14 merge as in the first branch. In this branch the label
                    // cell is given priceStyle and the formula cell is given the plain border
                    // style, which is the reverse of the first branch.
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(i, i, 13, 14));
                    ICell c13 = row.CreateCell(fontsize);
                    c13.CellStyle = priceStyle;
                    c13.SetCellValue("总计");
                    ICell c14 = row.CreateCell(13);
                    c14.CellStyle = bs1;

                    //价格公式
                    string css = "SUM(O" + startIndex + ":O" + i + ")/2";
                    // This formula has the same row arithmetic as in the first branch, and it is
                    // likewise written to column 13, the top-left cell of the 13 to 14 merge.
                    c14.CellFormula = css;

                    //其余单元格
                    ICell c15 = row.CreateCell(14);
                    // Columns 14 to 16 are created only to carry borders, so the bordered line
                    // runs to the end of the table.
                    c15.CellStyle = bs1;
                    ICell c16 = row.CreateCell(15);
                    c16.CellStyle = bs1;
                    ICell c17 = row.CreateCell(16);
                    c17.CellStyle = bs1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #endregion
    }
}
