/*
 * Builds the fixed rows of a quotation sheet with NPOI: picture captions, a thin spacer row,
 * bordered blank data rows, the column header row, and subtotal and grand-total rows whose SUM
 * formulas read column O. Each method takes a freshly created row and fills its cells by column
 * index. Several of them read row.Sheet.LastRowNum to get the row's own index for merges and
 * formulas, so they must be called on the newest row of the sheet, right after it is created.
 * Layout switches on the sheet name: the customer detail sheet against the others in the header
 * and total rows, and names containing 成品 in the blank data row. Fonts and price styles come from
 * static members of the class, and every method passes any exception on to its caller.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.DDF;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
using NPOI.Util;

namespace ExcelTemplateDLL
{
    public partial class ExcelTemplateSELTETEC
    {
        /// <summary>
        ///生成表格标题
        /// </summary>
        /// <param name="row"></param>
        private static void createTableCaption(IRow row)
        {
            try
            {
                // 84 points leaves room for the picture anchored across this row. The 17 cells,
                // indexes 0 to 16, cover the full width of the table.
                row.HeightInPoints = 84;
                ICell cell_0 = row.CreateCell(0);
                ICell cell_1 = row.CreateCell(1);
                ICell cell_2 = row.CreateCell(2);
                ICell cell_3 = row.CreateCell(3);
                ICell cell_4 = row.CreateCell(4);
                ICell cell_5 = row.CreateCell(5);
                ICell cell_6 = row.CreateCell(6);
                ICell cell_7 = row.CreateCell(7);
                ICell cell_8 = row.CreateCell(8);
                ICell cell_9 = row.CreateCell(9);
                ICell cell_10 = row.CreateCell(10);
                ICell cell_11 = row.CreateCell(11);
                ICell cell_12 = row.CreateCell(12);
                ICell cell_13 = row.CreateCell(13);
                ICell cell_14 = row.CreateCell(14);
                ICell cell_15 = row.CreateCell(15);
                ICell cell_16 = row.CreateCell(16);


                // The patriarch is the sheet's drawing layer. The picture is placed on it, not
                // inside any cell.
                IDrawing patriarch = row.Sheet.CreateDrawingPatriarch();
                // title.png is read from the executable's folder on every call. A missing or
                // unreadable file makes ReadAllBytes throw, and the catch below passes the
                // exception to the caller.
                string path = Path.Combine(Application.StartupPath, "title.png");
                byte[] imagesBytes = File.ReadAllBytes(path);
                // AddPicture stores the bytes in the workbook and returns the index that
                // CreatePicture uses. In the anchor, dx is in 1/1024 of a column width and dy in
                // 1/256 of a row height. So (10,10) to (1020,255), with columns 1 to 16 and rows 0
                // to 0, stretches the picture from just inside column B to near the right edge of
                // column Q. It always lands on sheet row 0, whatever row was passed in.
                int pictureIdx = row.Sheet.Workbook.AddPicture(imagesBytes, PictureType.JPEG);
                //Create the client anchor-角落锚
                HSSFClientAnchor anchor = new HSSFClientAnchor(10, 10, 1020, 255, 1, 0, 16, 0);
                //创建画布
                IPicture pict = patriarch.CreatePicture(anchor, pictureIdx);

                //添加图片之后别忘了加文字
                cell_5.SetCellValue("");
                //实例化整个的样式。
                ICellStyle style = cell_5.Sheet.Workbook.CreateCellStyle();
                // A new style is built on every call. It centres cell 5 in both directions with
                // the shared caption font.
                style.Alignment = HorizontalAlignment.Center;
                style.VerticalAlignment = VerticalAlignment.Center;
                style.SetFont(fontCaption);
                cell_5.CellStyle = style;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///生成表格标题2
        /// </summary>
        /// <param name="row"></param>
        private static void createTableCaption2(IRow row)
        {
            try
            {
                // 35 points and 13 cells, indexes 0 to 12, make a shorter caption row with a small
                // picture and a text heading.
                row.HeightInPoints = 35;
                ICell cell_0 = row.CreateCell(0);
                ICell cell_1 = row.CreateCell(1);
                ICell cell_2 = row.CreateCell(2);
                ICell cell_3 = row.CreateCell(3);
                ICell cell_4 = row.CreateCell(4);
                ICell cell_5 = row.CreateCell(5);
                ICell cell_6 = row.CreateCell(6);
                ICell cell_7 = row.CreateCell(7);
                ICell cell_8 = row.CreateCell(8);
                ICell cell_9 = row.CreateCell(9);
                ICell cell_10 = row.CreateCell(10);
                ICell cell_11 = row.CreateCell(11);
                ICell cell_12 = row.CreateCell(12);

                //标题行-图片
                IDrawing patriarch = row.Sheet.CreateDrawingPatriarch();
                string path = Path.Combine(Application.StartupPath, "title.png");
                byte[] imagesBytes = File.ReadAllBytes(path);
                // Here the anchor runs from column 0 at offset 10 to column 1 at offset 750 of
                // 1024. The picture therefore covers column A and about three quarters of column
                // B, again on sheet row 0.
                int pictureIdx = row.Sheet.Workbook.AddPicture(imagesBytes, PictureType.JPEG);
                //Create the client anchor-角落锚
                HSSFClientAnchor anchor = new HSSFClientAnchor(10, 10, 750, 255, 0, 0, 1, 0);
                //创建画布
                IPicture pict = patriarch.CreatePicture(anchor, pictureIdx);

                //添加图片之后别忘了加文字
                cell_2.SetCellValue("定制家具报价单");
                //实例化整个的样式。
                ICellStyle style = cell_2.Sheet.Workbook.CreateCellStyle();
                // The heading text sits in cell 2, to the right of the picture, and is centred
                // with the caption font.
                style.Alignment = HorizontalAlignment.Center;
                style.VerticalAlignment = VerticalAlignment.Center;
                style.SetFont(fontCaption);
                cell_2.CellStyle = style;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///生成表格空行
        /// </summary>
        /// <param name="row"></param>
        private static void createTableEmptyRow(IRow row)
        {
            try
            {
                // A 10-point height makes this a thin separator between blocks.
                row.HeightInPoints = 10;
                ICell cell_0 = row.CreateCell(0);
                ICell cell_1 = row.CreateCell(1);
                ICell cell_2 = row.CreateCell(2);
                ICell cell_3 = row.CreateCell(3);
                ICell cell_4 = row.CreateCell(4);
                ICell cell_5 = row.CreateCell(5);
                ICell cell_6 = row.CreateCell(6);
                ICell cell_7 = row.CreateCell(7);
                ICell cell_8 = row.CreateCell(8);
                ICell cell_9 = row.CreateCell(9);
                ICell cell_10 = row.CreateCell(10);
                ICell cell_11 = row.CreateCell(11);
                ICell cell_12 = row.CreateCell(12);
                ICell cell_13 = row.CreateCell(13);
                ICell cell_14 = row.CreateCell(14);
                ICell cell_15 = row.CreateCell(15);
                ICell cell_16 = row.CreateCell(16);

                //空行合并
                int rowIndex = row.Sheet.LastRowNum;
                // LastRowNum equals this row's index only while it is the newest row of the sheet.
                // The merge over columns 0 to 16 then turns the spacer into one cell. If a later
                // row already exists, the merge lands on that later row.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 0, 16));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///生成空的数据行
        /// </summary>
        /// <param name="row"></param>
        private static void createTableEmptyDataRow(IRow row)
        {
            try
            {
                //空行CellStyle
                ICellStyle cellStyle1 = row.Sheet.Workbook.CreateCellStyle();
                // One thin-bordered style is made per call and shared by every bordered cell in
                // this row.
                cellStyle1.BorderBottom = BorderStyle.Thin;
                cellStyle1.BorderLeft = BorderStyle.Thin;
                cellStyle1.BorderRight = BorderStyle.Thin;
                cellStyle1.BorderTop = BorderStyle.Thin;

                row.HeightInPoints = 23;
                // Cell 0 gets no style, so column A stays outside the bordered grid, which starts
                // at column B.
                ICell cell_0 = row.CreateCell(0);

                ICell cell_1 = row.CreateCell(1);
                cell_1.CellStyle = cellStyle1;
                ICell cell_2 = row.CreateCell(2);
                cell_2.CellStyle = cellStyle1;
                ICell cell_3 = row.CreateCell(3);
                cell_3.CellStyle = cellStyle1;
                ICell cell_4 = row.CreateCell(4);
                cell_4.CellStyle = cellStyle1;
                ICell cell_5 = row.CreateCell(5);
                cell_5.CellStyle = cellStyle1;
                ICell cell_6 = row.CreateCell(6);
                cell_6.CellStyle = cellStyle1;
                ICell cell_7 = row.CreateCell(7);
                cell_7.CellStyle = cellStyle1;

                ICell cell_8 = row.CreateCell(8);
                cell_8.CellStyle = cellStyle1;
                ICell cell_9 = row.CreateCell(9);
                cell_9.CellStyle = cellStyle1;

                ICell cell_10 = row.CreateCell(10);
                cell_10.CellStyle = cellStyle1;
                ICell cell_11 = row.CreateCell(11);
                cell_11.CellStyle = cellStyle1;

                // Sheets whose name contains 成品 get borders only through column L (index 11). All
                // other sheets get the grid out to column Q (index 16).
                if (!row.Sheet.SheetName.Contains("成品"))
                {
                    ICell cell_12 = row.CreateCell(12);
                    cell_12.CellStyle = cellStyle1;
                    ICell cell_13 = row.CreateCell(13);
                    cell_13.CellStyle = cellStyle1;
                    ICell cell_14 = row.CreateCell(14);
                    cell_14.CellStyle = cellStyle1;
                    ICell cell_15 = row.CreateCell(15);
                    cell_15.CellStyle = cellStyle1;
                    ICell cell_16 = row.CreateCell(16);
                    cell_16.CellStyle = cellStyle1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///生成数据表表头行
        /// </summary>
        /// <param name="row"></param>
        private static void createDataTableHeadRow(IRow row)
        {
            try
            {
                // Column widths are in 1/256 of a character width. So 5120 is 20 characters, 4608
                // is 18, 1792 is 7, 1536 is 6 and 2048 is 8. This call therefore also sets the
                // sheet's column layout.
                row.HeightInPoints = 40;

                row.Sheet.SetColumnWidth(1, 5120);
                row.Sheet.SetColumnWidth(2, 4608);
                row.Sheet.SetColumnWidth(3, 1792);
                row.Sheet.SetColumnWidth(4, 1792);
                row.Sheet.SetColumnWidth(5, 1536);
                row.Sheet.SetColumnWidth(6, 2048);
                // For the customer detail sheet, columns 7 to 16 get 6, 8, 8, 10, 6, 6, 12, 10, 10
                // and 15 characters. The else branch sets the same widths.
                if (row.Sheet.SheetName == "客户详细报价表")
                {
                    row.Sheet.SetColumnWidth(7, 1536);
                    row.Sheet.SetColumnWidth(8, 2048);
                    row.Sheet.SetColumnWidth(9, 2048);
                    row.Sheet.SetColumnWidth(10, 2560);
                    row.Sheet.SetColumnWidth(11, 1536);
                    row.Sheet.SetColumnWidth(12, 1536);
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

                        row.Sheet.SetColumnWidth(12, 1536);
                        row.Sheet.SetColumnWidth(13, 3072);

                        row.Sheet.SetColumnWidth(14, 2560);
                        row.Sheet.SetColumnWidth(15, 2560);
                        row.Sheet.SetColumnWidth(16, 3840);
                }

                // The header style has thin borders, a tan LeastDots fill, and centred, wrapped
                // text, so long titles break inside the 40-point height.
                ICellStyle grayHeads = row.Sheet.Workbook.CreateCellStyle();
                grayHeads.BorderBottom = BorderStyle.Thin;
                grayHeads.BorderLeft = BorderStyle.Thin;
                grayHeads.BorderRight = BorderStyle.Thin;
                grayHeads.BorderTop = BorderStyle.Thin;
                grayHeads.FillForegroundColor = HSSFColor.Tan.Index;
                grayHeads.FillPattern = FillPattern.LeastDots;
                grayHeads.FillBackgroundColor = HSSFColor.Tan.Index;
                grayHeads.Alignment = HorizontalAlignment.Center;
                grayHeads.VerticalAlignment = VerticalAlignment.Center;
                grayHeads.WrapText = true;
                //颜色
                grayHeads.SetFont(fontSheetHead);

                //加载数据表的表头行
                int rowIndex = row.Sheet.LastRowNum;

                // The merges use rowIndex from LastRowNum, so this row must be the newest in the
                // sheet. Cell 0 stays blank and unstyled, outside the table.
                ICell cell_0 = row.CreateCell(0);
                ICell cell_1 = row.CreateCell(1);
                cell_1.CellStyle = grayHeads;
                cell_1.SetCellValue("部件名称");
                ICell cell_2 = row.CreateCell(2);
                cell_2.CellStyle = grayHeads;
                cell_2.SetCellValue("基材/颜色 ");
                // Columns 3 to 5 merge under one specification heading. Cells 4 and 5 still get
                // grayHeads, so the fill and borders carry on across the merged area.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 3, 5));

                ICell cell_3 = row.CreateCell(3);
                cell_3.CellStyle = grayHeads;
                cell_3.SetCellValue("规格(单位：MM)");
                ICell cell_4 = row.CreateCell(4);
                cell_4.CellStyle = grayHeads;
                ICell cell_5 = row.CreateCell(5);
                cell_5.CellStyle = grayHeads;

                ICell cell_6 = row.CreateCell(6);
                cell_6.CellStyle = grayHeads;
                cell_6.SetCellValue("单位");
                // Both branches write the same headings: quantity at column 7, then area, total
                // area, unit price, non-standard shape, discount and the incomplete-set factor,
                // then amount and remarks.
                if (row.Sheet.SheetName == "客户详细报价表")
                {
                    ICell cell_8 = row.CreateCell(7);
                    cell_8.CellStyle = grayHeads;
                    cell_8.SetCellValue("数量");

                    ICell cell_9 = row.CreateCell(8);
                    cell_9.CellStyle = grayHeads;
                    cell_9.SetCellValue("面积");

                    ICell cell_10 = row.CreateCell(9);
                    cell_10.CellStyle = grayHeads;
                    cell_10.SetCellValue("总面积");

                    ICell cell_11 = row.CreateCell(10);
                    cell_11.CellStyle = grayHeads;
                    cell_11.SetCellValue("单价");

                    ICell cell_12 = row.CreateCell(11);
                    cell_12.CellStyle = grayHeads;
                    cell_12.SetCellValue("非标异型");


                    ICell cell_13 = row.CreateCell(12);
                    cell_13.CellStyle = grayHeads;
                    cell_13.SetCellValue("折扣");

                    ICell cell_18 = row.CreateCell(13);
                    cell_18.CellStyle = grayHeads;
                    cell_18.SetCellValue("不完整配套系数");

                    // The amount heading spans columns 14 and 15. Column 14 is Excel column O,
                    // which the subtotal and total formulas sum.
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 14, 15));
                    ICell cell_14 = row.CreateCell(14);
                    cell_14.CellStyle = grayHeads;
                    cell_14.SetCellValue("金额");
                    ICell cell_15 = row.CreateCell(15);
                    cell_15.CellStyle = grayHeads;
                    ICell cell_16 = row.CreateCell(16);
                    cell_16.CellStyle = grayHeads;
                    cell_16.SetCellValue("备注");
                }
                else
                {
                    ICell cell_8 = row.CreateCell(7);
                    cell_8.CellStyle = grayHeads;
                    cell_8.SetCellValue("数量");

                    ICell cell_9 = row.CreateCell(8);
                    cell_9.CellStyle = grayHeads;
                    cell_9.SetCellValue("面积");

                    ICell cell_10 = row.CreateCell(9);
                    cell_10.CellStyle = grayHeads;
                    cell_10.SetCellValue("总面积");

                    ICell cell_11 = row.CreateCell(10);
                    cell_11.CellStyle = grayHeads;
                    cell_11.SetCellValue("单价");

                    ICell cell_12 = row.CreateCell(11);
                    cell_12.CellStyle = grayHeads;
                    cell_12.SetCellValue("非标异型");
                        ICell cell_13 = row.CreateCell(12);
                        cell_13.CellStyle = grayHeads;
                        cell_13.SetCellValue("折扣");

                        ICell cell_18 = row.CreateCell(13);
                        cell_18.CellStyle = grayHeads;
                        cell_18.SetCellValue("不完整配套系数");

                        // Same amount merge as the customer detail branch, so column O holds the
                        // amount on every sheet.
                        row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 14, 15));
                        ICell cell_14 = row.CreateCell(14);
                        cell_14.CellStyle = grayHeads;
                        cell_14.SetCellValue("金额");
                        ICell cell_15 = row.CreateCell(15);
                        cell_15.CellStyle = grayHeads;
                        ICell cell_16 = row.CreateCell(16);
                        cell_16.CellStyle = grayHeads;
                        // Remarks go in column 16, the last column of the table and of the
                        // bordered grid.
                        cell_16.SetCellValue("备注");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///生成金额小计行
        /// </summary>
        /// <param name="row"></param>
        private static void createProductsubtotalRow(IRow row, float totalPrice, int startIndex)
        {
            try
            {
                // 23 points matches the height of the blank data rows, so the subtotal lines up
                // with them.
                row.HeightInPoints = 23;

                // This bordered, centred style covers every cell in the row except the formula
                // cell, which takes a price style.
                ICellStyle cellStyle1 = row.Sheet.Workbook.CreateCellStyle();
                cellStyle1.BorderBottom = BorderStyle.Thin;
                cellStyle1.BorderLeft = BorderStyle.Thin;
                cellStyle1.BorderRight = BorderStyle.Thin;
                cellStyle1.BorderTop = BorderStyle.Thin;
                cellStyle1.Alignment = HorizontalAlignment.Center;
                cellStyle1.VerticalAlignment = VerticalAlignment.Center;

                //表尾的方框结束
                int rowIndex = row.Sheet.LastRowNum;


                // rowIndex is this row's 0-based index, which holds only while it is the newest
                // row. Cell 0 is left outside the bordered area.
                ICell cell_0 = row.CreateCell(0);

                ICell cell_1 = row.CreateCell(1);
                cell_1.CellStyle = cellStyle1;
                ICell cell_2 = row.CreateCell(2);
                cell_2.CellStyle = cellStyle1;
                ICell cell_3 = row.CreateCell(3);
                cell_3.CellStyle = cellStyle1;
                ICell cell_4 = row.CreateCell(4);
                cell_4.CellStyle = cellStyle1;
                ICell cell_5 = row.CreateCell(5);
                cell_5.CellStyle = cellStyle1;
                ICell cell_6 = row.CreateCell(6);
                cell_6.CellStyle = cellStyle1;
                ICell cell_7 = row.CreateCell(7);
                cell_7.CellStyle = cellStyle1;
                ICell cell_8 = row.CreateCell(8);
                cell_8.CellStyle = cellStyle1;
                ICell cell_9 = row.CreateCell(9);
                cell_9.CellStyle = cellStyle1;

                // The two branches differ only in the formula cell's style: priceStyle2 on the
                // customer detail sheet, priceStyle on the others.
                if (row.Sheet.SheetName == "客户详细报价表")
                {
                    ICell cell_10 = row.CreateCell(10);
                    cell_10.CellStyle = cellStyle1;
                    ICell cell_11 = row.CreateCell(11);
                    cell_11.CellStyle = cellStyle1;

                    // Columns 1 to 12 merge into one blank area to the left of the 小计 (subtotal)
                    // label in column 13.
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 1, 12));
                    ICell cell_13 = row.CreateCell(13);
                    cell_13.CellStyle = cellStyle1;
                    cell_13.SetCellValue("小计");
                    ICell cell_14 = row.CreateCell(14);
                    cell_14.CellStyle = cellStyle1;
                    // Columns 14 and 15 merge to line up with the amount heading.
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 14, 15));

                    // Calling CreateCell(14) again puts a new cell in column 14. This is the cell
                    // that stays in the row and holds the price style and the formula.
                    ICell cell_141 = row.CreateCell(14);
                    cell_141.CellStyle = priceStyle2;
                    // The 0-based rowIndex equals the 1-based Excel number of the row just above,
                    // so the range runs from Excel row startIndex down to the last row before the
                    // subtotal. For example, startIndex 5 with this row at index 20 (Excel row 21)
                    // gives SUM(O5:O20). startIndex is read as a 1-based Excel row number.
                    string formula1 = "SUM(O" + startIndex + ":O" + rowIndex + ")";
                    cell_141.CellFormula = formula1;

                    ICell cell_151 = row.CreateCell(15);
                    cell_151.CellStyle = cellStyle1;

                    ICell cell_16 = row.CreateCell(16);
                    cell_16.CellStyle = cellStyle1;
                }
                else
                {
                    ICell cell_10 = row.CreateCell(10);
                    cell_10.CellStyle = cellStyle1;
                    ICell cell_11 = row.CreateCell(11);
                    cell_11.CellStyle = cellStyle1;

                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 1, 12));

                    ICell cell_13 = row.CreateCell(13);
                    cell_13.CellStyle = cellStyle1;
                    cell_13.SetCellValue("小计");

                    ICell cell_14 = row.CreateCell(14);
                    cell_14.CellStyle = cellStyle1;
                        row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 14, 15));

                        ICell cell_141 = row.CreateCell(14);
                        cell_141.CellStyle = priceStyle;
                    // Same range as the customer detail branch: column O from startIndex to the
                    // row just above this one.
                    string formula1 = "SUM(O" + startIndex + ":O" + rowIndex + ")";
                    cell_141.CellFormula = formula1;

                        ICell cell_151 = row.CreateCell(15);
                        cell_151.CellStyle = cellStyle1;

                        ICell cell_16 = row.CreateCell(16);
                        cell_16.CellStyle = cellStyle1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the grand-total row. It puts 总计 in column 12 and, in merged columns 13 and 14, a
        /// formula that halves the sum of column O from startIndex to the row above.
        /// </summary>
        private static void createComposesubtotalRow(IRow row, int startIndex)
        {
            try
            {
                row.HeightInPoints = 23;

                // Thin borders and centring, as in the subtotal row, so both total rows look the
                // same.
                ICellStyle cellStyle1 = row.Sheet.Workbook.CreateCellStyle();
                cellStyle1.BorderBottom = BorderStyle.Thin;
                cellStyle1.BorderLeft = BorderStyle.Thin;
                cellStyle1.BorderRight = BorderStyle.Thin;
                cellStyle1.BorderTop = BorderStyle.Thin;
                cellStyle1.Alignment = HorizontalAlignment.Center;
                cellStyle1.VerticalAlignment = VerticalAlignment.Center;

                //表尾的方框结束
                int rowIndex = row.Sheet.LastRowNum;
                // rowIndex comes from LastRowNum, so this row must be the newest in the sheet.
                // Cell 0 is left outside the table.
                ICell cell_0 = row.CreateCell(0);

                ICell cell_1 = row.CreateCell(1);
                cell_1.CellStyle = cellStyle1;
                ICell cell_2 = row.CreateCell(2);
                cell_2.CellStyle = cellStyle1;
                ICell cell_3 = row.CreateCell(3);
                cell_3.CellStyle = cellStyle1;
                ICell cell_4 = row.CreateCell(4);
                cell_4.CellStyle = cellStyle1;
                ICell cell_5 = row.CreateCell(5);
                cell_5.CellStyle = cellStyle1;
                ICell cell_6 = row.CreateCell(6);
                cell_6.CellStyle = cellStyle1;
                ICell cell_7 = row.CreateCell(7);
                cell_7.CellStyle = cellStyle1;
                ICell cell_8 = row.CreateCell(8);
                cell_8.CellStyle = cellStyle1;
                ICell cell_9 = row.CreateCell(9);
                cell_9.CellStyle = cellStyle1;

                if (row.Sheet.SheetName == "客户详细报价表")
                {
                    ICell cell_10 = row.CreateCell(10);
                    cell_10.CellStyle = cellStyle1;
                    // Columns 1 to 11 merge into a blank lead-in area. Columns 13 and 14 merge to
                    // hold the total, one column to the left of where the subtotal rows put their
                    // amount.
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 1, 11));

                    ICell cell_11 = row.CreateCell(11);
                    cell_11.CellStyle = cellStyle1;
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 13, 14));

                    ICell cell_12 = row.CreateCell(12);
                    cell_12.CellStyle = cellStyle1;
                    cell_12.SetCellValue("总计");

                    ICell cell_121 = row.CreateCell(13);
                    cell_121.CellStyle = priceStyle2;
                    // Halving gives the grand total when each amount in column O between
                    // startIndex and the row above is counted twice: once in its item row and once
                    // in a product subtotal row. For example, items of 100 and 200 with a subtotal
                    // of 300 add up to 600, and /2 gives 300. With startIndex 5 and this row at
                    // index 30, the formula is SUM(O5:O30)/2.
                    string formula1 = "SUM(O" + startIndex + ":O" + rowIndex + ")/2";
                    cell_121.CellFormula = formula1;

                    ICell cell_151 = row.CreateCell(14);
                    cell_151.CellStyle = cellStyle1;

                    ICell cell_16 = row.CreateCell(15);
                    cell_16.CellStyle = cellStyle1;

                    ICell cell_17 = row.CreateCell(16);
                    cell_17.CellStyle = cellStyle1;
                }
                else
                {
                    ICell cell_10 = row.CreateCell(10);
                    cell_10.CellStyle = cellStyle1;

                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 1, 11));

                    ICell cell_11 = row.CreateCell(11);
                    cell_11.CellStyle = cellStyle1;
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 13, 14));

                    ICell cell_12 = row.CreateCell(12);
                    // In this branch the label cell takes priceStyle and the formula cell takes
                    // the plain bordered style.
                    cell_12.CellStyle = priceStyle;
                    cell_12.SetCellValue("总计");

                    ICell cell_121 = row.CreateCell(13);
                    cell_121.CellStyle = cellStyle1;
                    // Same halved range as the customer detail branch, written into column 13.
                    string formula1 = "SUM(O" + startIndex + ":O" + rowIndex + ")/2";
                    cell_121.CellFormula = formula1;

                    ICell cell_14 = row.CreateCell(14);
                    cell_14.CellStyle = cellStyle1;

                        // Columns 15 and 16 get borders so the bordered grid reaches column Q, as
                        // in the other rows.
                        ICell cell_151 = row.CreateCell(15);
                        cell_151.CellStyle = cellStyle1;

                        ICell cell_16 = row.CreateCell(16);
                        cell_16.CellStyle = cellStyle1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
