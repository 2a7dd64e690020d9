/*
 * Builds fixed-layout rows of an NPOI quotation worksheet: picture caption rows, a thin spacer
 * row, bordered blank data rows, the column header row, and the subtotal and grand-total rows
 * whose formulas add up column O. Each method receives a row and creates its cells, styles and
 * merged regions in place, so the callers decide the order of rows. The spacer, header and total
 * builders locate their row through the sheet's LastRowNum, so the row passed to them must be the
 * newest row on the sheet. Layout and styles vary with the sheet name, and shared fonts and price
 * styles come from fields of the class's other parts. Any failure is rethrown to the caller.
 */
using System;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.Util;
using DataModel;
using System.Windows.Forms;
using NPOI.SS.Util;

namespace ExcelTemplateDLL
{
    public partial class OutGroupExcelHelper
    {
        /// <summary>
        /// 生成表格首行
        /// </summary>
        /// <param name="row">行对象</param>
        static void createTableCaption(IRow row)
        {
            try
            {
                // Builds the tall caption row for the wide title image. Cells are created for
                // columns 0–11, the fontsize column and 13–16 so that later styling finds them
                // present, but only column 5 gets any content.
                row.HeightInPoints = 84;
                ICell a1 = row.CreateCell(0);//A列
                ICell a2 = row.CreateCell(1);
                ICell a3 = row.CreateCell(2);
                ICell a4 = row.CreateCell(3);
                ICell a5 = row.CreateCell(4);
                ICell a6 = row.CreateCell(5);
                ICell a7 = row.CreateCell(6);
                ICell a8 = row.CreateCell(7);
                ICell a9 = row.CreateCell(8);
                ICell a10 = row.CreateCell(9);
                ICell a11 = row.CreateCell(10);
                ICell a12 = row.CreateCell(11);
                ICell a13 = row.CreateCell(fontsize);
                ICell a14 = row.CreateCell(13);
                ICell a15 = row.CreateCell(14);
                ICell a16 = row.CreateCell(15);
                ICell a17 = row.CreateCell(16);
                //图片示例
                IDrawing patriarch = row.Sheet.CreateDrawingPatriarch();
                // The image is read from title.png in the running program's folder. A missing or
                // unreadable file throws here, and the catch below passes the exception on, so the
                // caption row is left unfinished.
                string path = System.IO.Path.Combine(Application.StartupPath, "title.png");
                byte[] bytes = System.IO.File.ReadAllBytes(path);
                // AddPicture stores the bytes in the workbook and returns the index that
                // CreatePicture needs below.
                int pictureIdx = row.Sheet.Workbook.AddPicture(bytes, PictureType.JPEG);
                // HSSFClientAnchor takes dx1, dy1, dx2, dy2, col1, row1, col2, row2. Here dx
                // counts 1/1024 of a column width and dy counts 1/256 of a row height. The image
                // therefore runs from 10/1024 into column 1 to 1020/1024 into column 16, and from
                // 10/256 to 255/256 of row 0. Because the anchor names row 0 rather than
                // row.RowNum, the image lines up only when the passed row is the sheet's first
                // row.
                HSSFClientAnchor anchor = new HSSFClientAnchor(10
                    , 10, 1020, 255, 1, 0, 16, 0);

                IPicture pict = patriarch.CreatePicture(anchor, pictureIdx);
                // Column 5 gets an empty value with the centred caption font, so the cell is
                // styled but blank and the image supplies the visible title.
                a6.SetCellValue("");
                ICellStyle style = a6.Sheet.Workbook.CreateCellStyle();
                style.Alignment = HorizontalAlignment.Center;
                style.VerticalAlignment = VerticalAlignment.Center;
                style.SetFont(fontCaption);
                a6.CellStyle = style;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Builds a shorter 35-point caption row: a small image in the top-left corner plus the
        /// text title in column 2. Cells exist only up to the fontsize column.
        /// </summary>
        static void createTableCaption2(IRow row)
        {
            try
            {
                row.HeightInPoints = 35;
                ICell a1 = row.CreateCell(0);//A列
                ICell a2 = row.CreateCell(1);
                ICell a3 = row.CreateCell(2);
                ICell a4 = row.CreateCell(3);
                ICell a5 = row.CreateCell(4);
                ICell a6 = row.CreateCell(5);
                ICell a7 = row.CreateCell(6);
                ICell a8 = row.CreateCell(7);
                ICell a9 = row.CreateCell(8);
                ICell a10 = row.CreateCell(9);
                ICell a11 = row.CreateCell(10);
                ICell a12 = row.CreateCell(11);
                ICell a13 = row.CreateCell(fontsize);
                //图片示例
                IDrawing patriarch = row.Sheet.CreateDrawingPatriarch();
                string path = System.IO.Path.Combine(Application.StartupPath, "title.png");
                byte[] bytes = System.IO.File.ReadAllBytes(path);
                int pictureIdx = row.Sheet.Workbook.AddPicture(bytes, PictureType.JPEG);
                // With col1 0 and col2 1 on row 0, the image covers all of column 0 and 750/1024
                // of column 1. That leaves column 2 free for the title text. As with the wide
                // caption, the image is pinned to row 0 whatever row is passed.
                HSSFClientAnchor anchor = new HSSFClientAnchor(10
                    , 10, 750, 255, 0, 0, 1, 0);

                IPicture pict = patriarch.CreatePicture(anchor, pictureIdx);
                // Column 2 carries the visible title, 定制家具报价单 (custom furniture quotation),
                // centred in both directions with fontCaption. No merge is made around it.
                a3.SetCellValue("定制家具报价单");
                ICellStyle style = a3.Sheet.Workbook.CreateCellStyle();
                style.Alignment = HorizontalAlignment.Center;
                style.VerticalAlignment = VerticalAlignment.Center;
                style.SetFont(fontCaption);
                a3.CellStyle = style;
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// 生成空白行
        /// </summary>
        /// <param name="row"></param>
        static void createTableEmptyRow(IRow row)
        {
            try
            {
                // A 10-point spacer row. Every column from 0 to 16 is created so that the merge
                // below covers real cells.
                row.HeightInPoints = 10;
                ICell a1 = row.CreateCell(0);//A列
                ICell a2 = row.CreateCell(1);
                ICell a3 = row.CreateCell(2);
                ICell a4 = row.CreateCell(3);
                ICell a5 = row.CreateCell(4);
                ICell a6 = row.CreateCell(5);
                ICell a7 = row.CreateCell(6);
                ICell a8 = row.CreateCell(7);
                ICell a9 = row.CreateCell(8);
                ICell a10 = row.CreateCell(9);
                ICell a11 = row.CreateCell(10);
                ICell a12 = row.CreateCell(11);
                ICell a13 = row.CreateCell(fontsize);
                ICell a14 = row.CreateCell(13);
                ICell a15 = row.CreateCell(14);
                ICell a16 = row.CreateCell(15);
                ICell a17 = row.CreateCell(16);
                // The merge uses LastRowNum rather than row.RowNum, so the passed row must be the
                // last one created. Example: a spacer created at index 7 after rows 0–6 gives
                // LastRowNum 7, and columns 0–16 of that row become one cell.
                // AddMergedRegionUnsafe skips the check against merged regions that already exist.
                int rowindex = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowindex, rowindex, 0, 16));
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Makes a 23-point blank row for the data grid. Columns 1 to 11 get a thin border on every
        /// side. Column 0 is created without a style, so the left margin stays unbordered.
        /// </summary>
        static void createTableEmptyDataRow(IRow row)
        {
            try
            {
                // Each call adds one new style object to the workbook, and every bordered cell of
                // this row shares it.
                ICellStyle style = row.Sheet.Workbook.CreateCellStyle();
                style.BorderBottom = BorderStyle.Thin;
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
                row.HeightInPoints = 23f;
                ICell a1 = row.CreateCell(0);//A列
                ICell a2 = row.CreateCell(1);
                a2.CellStyle = style;
                ICell a3 = row.CreateCell(2);
                a3.CellStyle = style;
                ICell a4 = row.CreateCell(3);
                a4.CellStyle = style;
                ICell a5 = row.CreateCell(4);
                a5.CellStyle = style;
                ICell a6 = row.CreateCell(5);
                a6.CellStyle = style;
                ICell a7 = row.CreateCell(6);
                a7.CellStyle = style;
                ICell a8 = row.CreateCell(7);
                a8.CellStyle = style;
                ICell a9 = row.CreateCell(8);
                a9.CellStyle = style;
                ICell a10 = row.CreateCell(9);
                a10.CellStyle = style;
                ICell a11 = row.CreateCell(10);
                a11.CellStyle = style;
                ICell a12 = row.CreateCell(11);
                a12.CellStyle = style;
                // When the sheet name contains 成品 (finished products), the grid stops at column
                // 11. Those rows then have no cells or borders from the fontsize column through
                // column 16. All other sheets continue the bordered cells out to column 16.
                if (!row.Sheet.SheetName.Contains("成品"))
                {
                    ICell a13 = row.CreateCell(fontsize);
                    a13.CellStyle = style;
                    ICell a14 = row.CreateCell(13);
                    a14.CellStyle = style;
                    ICell a15 = row.CreateCell(14);
                    a15.CellStyle = style;
                    ICell a16 = row.CreateCell(15);
                    a16.CellStyle = style;
                    ICell a17 = row.CreateCell(16);
                    a17.CellStyle = style;
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 生成表格工作表共用表头行
        /// </summary>
        /// <param name="row"></param>
        static void createDataTableHeadRow(IRow row)
        {
            try
            {
                // Builds the 40-point header row that labels every data column. It also sets the
                // column widths for the whole sheet, so it should run before anything depends on
                // those widths.
                row.HeightInPoints = 40;
                // Widths are in 1/256 of a character. So 5120 makes column 1 twenty characters
                // wide, 4608 makes column 2 eighteen, 1792 is seven, 1536 is six and 2048 is
                // eight.
                row.Sheet.SetColumnWidth(1, 5120);
                row.Sheet.SetColumnWidth(2, 4608);
                row.Sheet.SetColumnWidth(3, 1792);
                row.Sheet.SetColumnWidth(4, 1792);
                row.Sheet.SetColumnWidth(5, 1536);
                row.Sheet.SetColumnWidth(6, 2048);
                // Both branches set the same widths for columns 7 to 16: 2560 is ten characters,
                // 3072 twelve and 3840 fifteen. The detailed customer sheet 客户详细报价表 therefore lays
                // out like the others, and a change meant for only one sheet type belongs in its
                // own branch.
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
                ICellStyle style = row.Sheet.Workbook.CreateCellStyle();
                style.BorderBottom = BorderStyle.Thin;
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
                // Tan with the LeastDots pattern gives the header cells a light dotted tan fill.
                // WrapText lets long labels, such as the coefficient heading, break onto several
                // lines inside the 40-point row.
                style.FillForegroundColor = HSSFColor.Tan.Index;
                style.FillPattern = FillPattern.LeastDots;
                style.FillBackgroundColor = HSSFColor.Tan.Index;
                style.Alignment = HorizontalAlignment.Center;
                style.VerticalAlignment = VerticalAlignment.Center;
                style.WrapText = true;
                style.SetFont(fontSheetHead);
                // region_row is the sheet's last row index and is used for both merges in this
                // row. The method therefore assumes the passed row is the newest one on the sheet.
                int region_row = row.Sheet.LastRowNum;
                ICell a1 = row.CreateCell(0);
                ICell a2 = row.CreateCell(1);
                a2.CellStyle = style;
                a2.SetCellValue("部件名称");
                ICell a3 = row.CreateCell(2);
                a3.CellStyle = style;
                a3.SetCellValue("基材/颜色 ");
                // Columns 3–5 become one cell for the specification heading. Only column 3 holds
                // the text, but columns 4 and 5 still receive the bordered style so the border is
                // drawn along the whole merged span.
                row.Sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(region_row, region_row, 3, 5));
                ICell a4 = row.CreateCell(3);
                a4.CellStyle = style;
                a4.SetCellValue("规格(单位：MM)");
                ICell a5 = row.CreateCell(4);
                a5.CellStyle = style;
                ICell a6 = row.CreateCell(5);
                a6.CellStyle = style;
                ICell a7 = row.CreateCell(6);
                a7.CellStyle = style;
                a7.SetCellValue("单位");
                // Both branches write the same labels: quantity, area, total area, unit price,
                // non-standard shape, discount in the fontsize column, incomplete-set coefficient,
                // amount across merged columns 14–15, and remarks in column 16. Column 14 is
                // column O, the one the total rows sum.
                if (row.Sheet.SheetName == "客户详细报价表")
                {
                    ICell a8 = row.CreateCell(7);
                    a8.CellStyle = style;
                    a8.SetCellValue("数量");
                    ICell a9 = row.CreateCell(8);
                    a9.CellStyle = style;
                    a9.SetCellValue("面积");
                    ICell a10 = row.CreateCell(9);
                    a10.CellStyle = style;
                    a10.SetCellValue("总面积");
                    ICell a11 = row.CreateCell(10);
                    a11.CellStyle = style;
                    a11.SetCellValue("单价");
                    ICell a12 = row.CreateCell(11);
                    a12.CellStyle = style;
                    a12.SetCellValue("非标异型");
                    ICell a13 = row.CreateCell(fontsize);
                    a13.CellStyle = style;
                    a13.SetCellValue("折扣");
                    ICell a14 = row.CreateCell(13);
                    a14.CellStyle = style;
                    a14.SetCellValue("不完整配套系数");
                    row.Sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(region_row, region_row, 14, 15));
                    ICell a15 = row.CreateCell(14);
                    a15.CellStyle = style;
                    a15.SetCellValue("金额");
                    ICell a16 = row.CreateCell(15);
                    a16.CellStyle = style;
                    ICell a17 = row.CreateCell(16);
                    a17.CellStyle = style;
                    a17.SetCellValue("备注");
                }
                else
                {
                    ICell a8 = row.CreateCell(7);
                    a8.CellStyle = style;
                    a8.SetCellValue("数量");
                    ICell a9 = row.CreateCell(8);
                    a9.CellStyle = style;
                    a9.SetCellValue("面积");
                    ICell a10 = row.CreateCell(9);
                    a10.CellStyle = style;
                    a10.SetCellValue("总面积");
                    ICell a11 = row.CreateCell(10);
                    a11.CellStyle = style;
                    a11.SetCellValue("单价");
                    ICell a12 = row.CreateCell(11);
                    a12.CellStyle = style;
                    a12.SetCellValue("非标异型");
                    ICell a13 = row.CreateCell(fontsize);
                    a13.CellStyle = style;
                    a13.SetCellValue("折扣");
                    ICell a14 = row.CreateCell(13);
                    a14.CellStyle = style;
                    a14.SetCellValue("不完整配套系数");
                    row.Sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(region_row, region_row, 14, 15));
                    ICell a15 = row.CreateCell(14);
                    a15.CellStyle = style;
                    a15.SetCellValue("金额");
                    ICell a16 = row.CreateCell(15);
                    a16.CellStyle = style;
                    ICell a17 = row.CreateCell(16);
                    a17.CellStyle = style;
                    a17.SetCellValue("备注");
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 生成表格工作表成品小计行
        /// </summary>
        /// <param name="row"></param>
        /// <param name="totalPrice"></param>
        static void createProductsubtotalRow(IRow row, float totalPrice, int startIndex)
        {
            try
            {
                // Writes a section's 23-point subtotal row. Columns 1 through the fontsize column
                // merge into one blank bordered block, column 13 holds the 小计 (subtotal) label,
                // and merged columns 14–15 hold a SUM over column O.
                row.HeightInPoints = 23f;
                ICellStyle style = row.Sheet.Workbook.CreateCellStyle();
                style.BorderBottom = BorderStyle.Thin;
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
                style.Alignment = HorizontalAlignment.Center;
                style.VerticalAlignment = VerticalAlignment.Center;
                // The merges and the end of the formula range both come from LastRowNum, so the
                // passed row must be the newest row on the sheet.
                int region_row = row.Sheet.LastRowNum;
                ICell a1 = row.CreateCell(0);
                ICell a2 = row.CreateCell(1);
                a2.CellStyle = style;
                ICell a3 = row.CreateCell(2);
                a3.CellStyle = style;
                ICell a4 = row.CreateCell(3);
                a4.CellStyle = style;
                ICell a5 = row.CreateCell(4);
                a5.CellStyle = style;
                ICell a6 = row.CreateCell(5);
                a6.CellStyle = style;
                ICell a7 = row.CreateCell(6);
                a7.CellStyle = style;
                ICell a8 = row.CreateCell(7);
                a8.CellStyle = style;
                ICell a9 = row.CreateCell(8);
                a9.CellStyle = style;
                ICell a10 = row.CreateCell(9);
                a10.CellStyle = style;
                if (row.Sheet.SheetName == "客户详细报价表")
                {
                    ICell a11 = row.CreateCell(10);
                    a11.CellStyle = style;
                    ICell a12 = row.CreateCell(11);
                    a12.CellStyle = style;
                    row.Sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(region_row, region_row, 1, fontsize));
                    ICell a13 = row.CreateCell(13);
                    a13.CellStyle = style;
                    a13.SetCellValue("小计");
                    ICell a14 = row.CreateCell(14);
                    a14.CellStyle = style;
                    row.Sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(region_row, region_row, 14, 15));

                    // Creating column 14 a second time replaces the bordered cell made a few lines
                    // above. The cell that remains carries priceStyle2 and the formula.
                    ICell a15 = row.CreateCell(14);
                    a15.CellStyle = priceStyle2;
                    int endrowIndex2 = region_row;
                    // startIndex goes into the A1 reference unchanged, so it must be the 1-based
                    // Excel row of the section's first item. region_row is this row's 0-based
                    // index, so as a 1-based number it names the row just above. Example: items at
                    // indices 5–19, this row at index 20 and startIndex 6 give SUM(O6:O20). That
                    // covers exactly the items and leaves out the subtotal cell itself.
                    a15.CellFormula = "SUM(O" + startIndex + ":O" + endrowIndex2 + ")";

                    ICell a16 = row.CreateCell(15);
                    a16.CellStyle = style;
                    ICell a17 = row.CreateCell(16);
                    a17.CellStyle = style;
                }
                else
                {
                    ICell a11 = row.CreateCell(10);
                    a11.CellStyle = style;
                    ICell a12 = row.CreateCell(11);
                    a12.CellStyle = style;
                    row.Sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(region_row, region_row, 1, fontsize));
                    ICell a13 = row.CreateCell(13);
                    a13.CellStyle = style;
                    a13.SetCellValue("小计");
                    ICell a14 = row.CreateCell(14);
                    a14.CellStyle = style;
                    row.Sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(region_row, region_row, 14, 15));

                    ICell a15 = row.CreateCell(14);
                    // Sheets other than the detailed customer sheet format the sum cell with
                    // priceStyle. The merges, label and formula are the same as in the other
                    // branch.
                    a15.CellStyle = priceStyle;
                    int endrowIndex2 = region_row;
                    a15.CellFormula = "SUM(O" + startIndex + ":O" + endrowIndex2 + ")";

                    ICell a16 = row.CreateCell(15);
                    a16.CellStyle = style;
                    ICell a17 = row.CreateCell(16);
                    a17.CellStyle = style;
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 生成表格工作表配件合计
        /// </summary>
        /// <param name="row"></param>
        static void createComposesubtotalRow(IRow row, int startIndex)
        {
            try
            {
                // Writes the closing 23-point total row. Columns 1–11 merge into a blank block,
                // the fontsize column holds 总计 (grand total), and merged columns 13–14 hold half
                // of the column O sum from startIndex up to the row above.
                row.HeightInPoints = 23f;
                ICellStyle style = row.Sheet.Workbook.CreateCellStyle();
                style.BorderBottom = BorderStyle.Thin;
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
                style.Alignment = HorizontalAlignment.Center;
                style.VerticalAlignment = VerticalAlignment.Center;
                int region_row = row.Sheet.LastRowNum;
                ICell a1 = row.CreateCell(0);
                ICell a2 = row.CreateCell(1);
                a2.CellStyle = style;
                ICell a3 = row.CreateCell(2);
                a3.CellStyle = style;
                ICell a4 = row.CreateCell(3);
                a4.CellStyle = style;
                ICell a5 = row.CreateCell(4);
                a5.CellStyle = style;
                ICell a6 = row.CreateCell(5);
                a6.CellStyle = style;
                ICell a7 = row.CreateCell(6);
                a7.CellStyle = style;
                ICell a8 = row.CreateCell(7);
                a8.CellStyle = style;
                ICell a9 = row.CreateCell(8);
                a9.CellStyle = style;
                ICell a10 = row.CreateCell(9);
                a10.CellStyle = style;
                if (row.Sheet.SheetName == "客户详细报价表")
                {
                    ICell a11 = row.CreateCell(10);
                    a11.CellStyle = style;
                    row.Sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(region_row, region_row, 1, 11));
                    ICell a12 = row.CreateCell(11);
                    a12.CellStyle = style;
                    // The total sits in merged columns 13–14, one column to the left of the
                    // subtotal amounts in 14–15. So the formula cell lies outside column O and
                    // outside the range it sums.
                    row.Sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(region_row, region_row, 13, 14));
                    ICell a13 = row.CreateCell(fontsize);
                    a13.CellStyle = style;
                    a13.SetCellValue("总计");
                    ICell a15 = row.CreateCell(13);
                    a15.CellStyle = priceStyle2;
                    int endrowIndex = region_row;
                    // Suppose the range holds the item rows together with the subtotal rows that
                    // add them up. Then each amount is counted twice: items of 100 and 200 plus
                    // their subtotal of 300 sum to 600, and halving returns 300. As in the
                    // subtotal row, startIndex is a 1-based Excel row and region_row names the row
                    // above this one.
                    a15.CellFormula = "SUM(O" + startIndex + ":O" + endrowIndex + ")/2";

                    ICell a14 = row.CreateCell(14);
                    a14.CellStyle = style;
                    ICell a16 = row.CreateCell(15);
                    a16.CellStyle = style;
                    ICell a17 = row.CreateCell(16);
                    a17.CellStyle = style;
                }
                else
                {
                    ICell a11 = row.CreateCell(10);
                    a11.CellStyle = style;
                    row.Sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(region_row, region_row, 1, 11));
                    ICell a12 = row.CreateCell(11);
                    a12.CellStyle = style;
                    row.Sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(region_row, region_row, 13, 14));
                    ICell a13 = row.CreateCell(fontsize);
                    a13.CellStyle = priceStyle;
                    a13.SetCellValue("总计");
                    ICell a15 = row.CreateCell(13);
                    a15.CellStyle = style;
                    int endrowIndex = region_row;
                    // This is the same formula as the detailed-sheet branch, so both sheet types
                    // total the same range of column O.
                    a15.CellFormula = "SUM(O" + startIndex + ":O" + endrowIndex + ")/2";

                    ICell a14 = row.CreateCell(14);
                    a14.CellStyle = style;
                    ICell a16 = row.CreateCell(15);
                    a16.CellStyle = style;
                    ICell a17 = row.CreateCell(16);
                    a17.CellStyle = style;
                }
            }
            catch (Exception ex) { throw ex; }
        }

    }
}
