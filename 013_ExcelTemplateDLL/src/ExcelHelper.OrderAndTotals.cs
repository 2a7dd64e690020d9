/*
 * Lays out NPOI cells for an order sheet: a three-row order header and a subtotal row, each in
 * more than one layout. The header builders first recreate rows 1 to 3, then fill labels and
 * orderInfo values from row count down. They come in a 17-column form (B to Q) and a 12-column
 * form (A to L). The subtotal builders fill a row the caller already created, writing either
 * literal totals or a SUM formula over column M. All methods are static and share the class's
 * static fonts and valueStyle, and every call adds new cell styles to the workbook. For the merges
 * to cover the cells written, count must be the index of the rows actually written.
 */
using System;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.Util;
using DataModel.DataModel;
using Spire.Xls;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace ExcelTemplateDLL
{
    public partial class ExcelHelper:IExcelHelper
    {
        #region 方法

        #region 根据订单创建原采购表
        /// <summary>
        /// Builds the 17-column header on three rows starting at zero-based row count. Row count
        /// holds the shop name and a slogan. Row count+1 holds order number, date, designer and
        /// designer phone. Row count+2 holds customer name, phone and address. Only rows 1 to 3 are
        /// recreated, so only count 1 lands wholly on fresh rows; any other value reaches a row it
        /// did not create, where GetRow can return null and the first GetCell throws. count is
        /// passed by value, so the caller must advance its own row index by three.
        /// </summary>
        private static void createTableTheOrder(ISheet sheet, int count, OrderInfoDataModel orderInfo)
        {
            try
            {
                // ======================================行头恒定===========================================================================
                // cell的边框样式
                ICellStyle cellStyle = sheet.Workbook.CreateCellStyle();
                // cellStyle only draws thin borders. It outlines every grid cell of the three
                // rows, including those later covered by merges, so merged blocks keep their
                // edges.
                cellStyle.BorderBottom = BorderStyle.Thin;
                cellStyle.BorderLeft = BorderStyle.Thin;
                cellStyle.BorderRight = BorderStyle.Thin;
                cellStyle.BorderTop = BorderStyle.Thin;
                // 样式定义
                ICellStyle newstyle = sheet.Workbook.CreateCellStyle();
                // newstyle is the value style: bordered, left-aligned, vertically centered and in
                // fontContent. It is applied to each cell that receives an orderInfo field, while
                // labels use cellStyle2.
                newstyle.BorderBottom = BorderStyle.Thin;
                newstyle.BorderLeft = BorderStyle.Thin;
                newstyle.BorderRight = BorderStyle.Thin;
                newstyle.BorderTop = BorderStyle.Thin;
                newstyle.SetFont(fontContent);
                // cell的对齐方式
                newstyle.Alignment = HorizontalAlignment.Left;
                newstyle.VerticalAlignment = VerticalAlignment.Center;

                // CreateRow replaces any row already at indices 1 to 3, so anything written there
                // before this call is lost. Column 0 is created without a style and stays as a
                // plain margin. Cells 1 to 16 exist only so the GetCell calls below return
                // non-null cells.
                for (int i = 1; i < 4; i++) // 从第2行到第4行
                {
                    IRow row = sheet.CreateRow(i);
                    ICell cell1 = row.CreateCell(0); // 每一行的第1个单元格
                    ICell cellB = row.CreateCell(1);
                    cellB.CellStyle = cellStyle;
                    ICell cellC = row.CreateCell(2);
                    cellC.CellStyle = cellStyle;
                    ICell cell4 = row.CreateCell(3);
                    cell4.CellStyle = cellStyle;
                    ICell cell5 = row.CreateCell(4);
                    cell5.CellStyle = cellStyle;
                    ICell cell6 = row.CreateCell(5);
                    cell6.CellStyle = cellStyle;
                    ICell cell7 = row.CreateCell(6);
                    cell7.CellStyle = cellStyle;
                    ICell cell8 = row.CreateCell(7);
                    cell8.CellStyle = cellStyle;
                    ICell cell9 = row.CreateCell(8);
                    cell9.CellStyle = cellStyle;
                    ICell cell10 = row.CreateCell(9);
                    cell10.CellStyle = cellStyle;
                    ICell cell11 = row.CreateCell(10);
                    cell11.CellStyle = cellStyle;
                    ICell cell12 = row.CreateCell(11);
                    cell12.CellStyle = cellStyle;
                    ICell cell13 = row.CreateCell(12);
                    cell13.CellStyle = cellStyle;
                    ICell cell14 = row.CreateCell(13);
                    cell14.CellStyle = cellStyle;
                    ICell cell15 = row.CreateCell(14);
                    cell15.CellStyle = cellStyle;
                    ICell cell16 = row.CreateCell(15);
                    cell16.CellStyle = cellStyle;
                    ICell cell17 = row.CreateCell(16);
                    cell17.CellStyle = cellStyle;
                }

                // 设置 表头
                // 设置Excel整体格式
                IRow row2 = sheet.GetRow(count);
                // Height is measured in twentieths of a point, so 23 points is the same as Height
                // 460.
                row2.HeightInPoints = 23; // 设置行高 也可以用 row2.Height = 320   row2.Height = 20 * row2.HeightInPoints;    320/20=16  Height等于HeightInPoint的20倍

                // cell的边框样式
                ICellStyle cellStyle2 = sheet.Workbook.CreateCellStyle();
                // cellStyle2 is the label style: bordered, left-aligned and in fontOrderHead. One
                // instance is shared by every label on the three rows, so changing it changes them
                // all.
                cellStyle2.BorderBottom = BorderStyle.Thin;
                cellStyle2.BorderLeft = BorderStyle.Thin;
                cellStyle2.BorderRight = BorderStyle.Thin;
                cellStyle2.BorderTop = BorderStyle.Thin;
                // cell的对齐方式
                cellStyle2.Alignment = HorizontalAlignment.Left;
                cellStyle2.VerticalAlignment = VerticalAlignment.Center;
                // cell的字体
                cellStyle2.SetFont(fontOrderHead);
                // 单元格赋值
                ICell cell = row2.GetCell(1); // 获取cell 
                cell.SetCellValue("加盟店名称");
                cell.CellStyle = cellStyle2;

                ICell cell2 = row2.GetCell(2); // 获取cell
                cell2.CellStyle = newstyle;
                cell2.SetCellValue(orderInfo.ShopName);
                // The slogan sits in column I. Its leading run of eight ideographic spaces pushes
                // the centered text to the right inside the I:Q merge.
                ICell cell3 = row2.GetCell(8);
                ICellStyle cellStyle3 = sheet.Workbook.CreateCellStyle();
                cellStyle3.Alignment = HorizontalAlignment.Center;
                cellStyle3.VerticalAlignment = VerticalAlignment.Center;
                // fontOrderDocument, like fontContent and fontOrderHead, is a static font of the
                // class. An NPOI font is tied to the workbook that created it, so these must come
                // from sheet.Workbook.
                cellStyle3.SetFont(fontOrderDocument);
                cellStyle3.BorderBottom = BorderStyle.Thin;
                cellStyle3.BorderLeft = BorderStyle.Thin;
                cellStyle3.BorderRight = BorderStyle.Thin;
                cellStyle3.BorderTop = BorderStyle.Thin;
                cell3.CellStyle = cellStyle3;
                cell3.SetCellValue("\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000—中国整体衣柜·橱柜十大品牌");

                //合并单元格
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 2, 7));
                // The shop name spans C:H (2..7) and the slogan spans I:Q (8..16).
                // AddMergedRegionUnsafe skips NPOI's overlap check, so running this on rows that
                // already hold merges registers overlapping regions without an error.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 8, 16));
                // ======================================行头恒定===========================================================================

                // ======================================订单信息表格Start==================================================================
                // 定单号、定单日期、设计师、设计师电话
                count++;
                // The layout is label B with value C, label D:E with value F:H, label I:J with
                // value K:L, and label M:N with value O:Q. Each value is written to the leftmost
                // cell of its range, because a merged region shows only its top-left cell.
                IRow row3 = sheet.GetRow(count);
                row3.HeightInPoints = 23;
                ICell cell25 = row3.GetCell(1);
                cell25.SetCellValue("定 单 号");
                cell25.CellStyle = cellStyle2;
                ICell cell26 = row3.GetCell(2); // 获取cell
                cell26.CellStyle = newstyle;
                cell26.SetCellValue(orderInfo.OrderNumber);
                ICell cell27 = row3.GetCell(3);
                cell27.CellStyle = cellStyle2;
                cell27.SetCellValue("定单日期");
                ICell cell28 = row3.GetCell(5);
                cell28.CellStyle = newstyle;
                cell28.SetCellValue(orderInfo.OrderDate);
                ICell cell29 = row3.GetCell(8);
                cell29.CellStyle = cellStyle2;
                cell29.SetCellValue("设 计 师");
                ICell cell30 = row3.GetCell(10); // 获取cell
                cell30.CellStyle = newstyle;
                cell30.SetCellValue(orderInfo.Designer);
                ICell cell31 = row3.GetCell(12);
                cell31.CellStyle = cellStyle2;
                cell31.SetCellValue("设计师电话");
                ICell cell32 = row3.GetCell(14); // 获取cell
                cell32.CellStyle = newstyle;
                cell32.SetCellValue(orderInfo.DesignerTel);
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 3, 4));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 5, 7));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 8, 9));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 10, 11));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 12, 13));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 14, 16));
                // 业主姓名、业主电话、业主地址
                count++;
                // Customer name sits alone in C and phone in F:H. The address takes K:Q (10..16),
                // wider than the designer phone block above it.
                IRow row4 = sheet.GetRow(count);
                row4.HeightInPoints = 23;
                ICell cell33 = row4.GetCell(1);
                cell33.SetCellValue("业主姓名");
                cell33.CellStyle = cellStyle2;

                ICell cell34 = row4.GetCell(2); // 获取cell
                cell34.CellStyle = newstyle;
                cell34.SetCellValue(orderInfo.CustomerName);

                ICell cell35 = row4.GetCell(3);
                cell35.CellStyle = cellStyle2;
                cell35.SetCellValue("业主电话");
                ICell cell36 = row4.GetCell(5); // 获取cell
                cell36.CellStyle = newstyle;
                cell36.SetCellValue(orderInfo.CustomerPhone);

                ICell cell37 = row4.GetCell(8);
                cell37.CellStyle = cellStyle2;
                cell37.SetCellValue("业主地址");
                ICell cell38 = row4.GetCell(10); // 获取cell
                cell38.CellStyle = newstyle;
                cell38.SetCellValue(orderInfo.CustomerAddress);
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 3, 4));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 5, 7));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 8, 9));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 10, 16));
                // ======================================订单信息表格END==================================================================
                count++;
            }
            catch (Exception ex)
            {
                // The catch adds no handling, so any exception, such as one from a null row or
                // cell, reaches the caller.
                throw ex;
            }
        }
        #endregion

        #region 根据订单创建原采购表(另一版式)
        /// <summary>
        /// Builds the same three header rows in a 12-column layout (indices 0 to 11). Labels start
        /// in column A instead of B, and the shop value comes from StorefrontName instead of
        /// ShopName. The same row rule holds: only count 1 lands on rows this method creates, and
        /// the caller's count is left unchanged.
        /// </summary>
        private static void createTableTheOrderF(ISheet sheet, int count, OrderInfoDataModel orderInfo)
        {
            try
            {
                // ======================================行头恒定===========================================================================
                // cell的边框样式
                ICellStyle cellStyle = sheet.Workbook.CreateCellStyle();
                cellStyle.BorderBottom = BorderStyle.Thin;
                cellStyle.BorderLeft = BorderStyle.Thin;
                cellStyle.BorderRight = BorderStyle.Thin;
                cellStyle.BorderTop = BorderStyle.Thin;
                // 样式定义
                ICellStyle newstyle = sheet.Workbook.CreateCellStyle();
                newstyle.BorderBottom = BorderStyle.Thin;
                newstyle.BorderLeft = BorderStyle.Thin;
                newstyle.BorderRight = BorderStyle.Thin;
                newstyle.BorderTop = BorderStyle.Thin;
                newstyle.SetFont(fontContent);
                // cell的对齐方式
                newstyle.Alignment = HorizontalAlignment.Left;
                newstyle.VerticalAlignment = VerticalAlignment.Center;

                // Only cells 0 to 11 are created. Column 0 gets no border here, but on each of the
                // three rows a bordered label is later placed in it.
                for (int i = 1; i < 4; i++) // 从第2行到第4行
                {
                    IRow row = sheet.CreateRow(i);
                    ICell cell1 = row.CreateCell(0); // 每一行的第1个单元格
                    ICell cellB = row.CreateCell(1);
                    cellB.CellStyle = cellStyle;
                    ICell cellC = row.CreateCell(2);
                    cellC.CellStyle = cellStyle;
                    ICell cell4 = row.CreateCell(3);
                    cell4.CellStyle = cellStyle;
                    ICell cell5 = row.CreateCell(4);
                    cell5.CellStyle = cellStyle;
                    ICell cell6 = row.CreateCell(5);
                    cell6.CellStyle = cellStyle;
                    ICell cell7 = row.CreateCell(6);
                    cell7.CellStyle = cellStyle;
                    ICell cell8 = row.CreateCell(7);
                    cell8.CellStyle = cellStyle;
                    ICell cell9 = row.CreateCell(8);
                    cell9.CellStyle = cellStyle;
                    ICell cell10 = row.CreateCell(9);
                    cell10.CellStyle = cellStyle;
                    ICell cell11 = row.CreateCell(10);
                    cell11.CellStyle = cellStyle;
                    ICell cell12 = row.CreateCell(11);
                    cell12.CellStyle = cellStyle;
                }

                // 设置 表头
                // 设置Excel整体格式
                IRow row2 = sheet.GetRow(count);
                row2.HeightInPoints = 23; // 设置行高 也可以用 row2.Height = 320   row2.Height = 20 * row2.HeightInPoints;    320/20=16  Height等于HeightInPoint的20倍

                // cell的边框样式
                ICellStyle cellStyle2 = sheet.Workbook.CreateCellStyle();
                cellStyle2.BorderBottom = BorderStyle.Thin;
                cellStyle2.BorderLeft = BorderStyle.Thin;
                cellStyle2.BorderRight = BorderStyle.Thin;
                cellStyle2.BorderTop = BorderStyle.Thin;
                // cell的对齐方式
                cellStyle2.Alignment = HorizontalAlignment.Left;
                cellStyle2.VerticalAlignment = VerticalAlignment.Center;
                // cell的字体
                cellStyle2.SetFont(fontOrderHead);
                // 单元格赋值
                ICell cell = row2.GetCell(0); // 获取cell 
                cell.SetCellValue("加盟店名称");
                cell.CellStyle = cellStyle2;

                ICell cell2 = row2.GetCell(1); // 获取cell
                cell2.CellStyle = newstyle;
                cell2.SetCellValue(orderInfo.StorefrontName);
                ICell cell3 = row2.GetCell(3);
                ICellStyle cellStyle3 = sheet.Workbook.CreateCellStyle();
                cellStyle3.Alignment = HorizontalAlignment.Center;
                cellStyle3.VerticalAlignment = VerticalAlignment.Center;
                cellStyle3.SetFont(fontOrderDocument);
                cellStyle3.BorderBottom = BorderStyle.Thin;
                cellStyle3.BorderLeft = BorderStyle.Thin;
                cellStyle3.BorderRight = BorderStyle.Thin;
                cellStyle3.BorderTop = BorderStyle.Thin;
                cell3.CellStyle = cellStyle3;
                cell3.SetCellValue("\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000—中国整体衣柜·橱柜十大品牌");

                //合并单元格
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 1, 2));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 3, 11));
                // ======================================行头恒定===========================================================================

                // ======================================订单信息表格Start==================================================================
                // 定单号、定单日期、设计师、设计师电话
                count++;
                IRow row3 = sheet.GetRow(count);
                row3.HeightInPoints = 23;
                // Most pairs sit in single cells: number in B, date label in C, date in D,
                // designer label in E, designer in F. Only the phone label G:H and phone value I:L
                // are merged.
                ICell cell25 = row3.GetCell(0);
                cell25.SetCellValue("定 单 号");
                cell25.CellStyle = cellStyle2;
                ICell cell26 = row3.GetCell(1); // 获取cell
                cell26.CellStyle = newstyle;
                cell26.SetCellValue(orderInfo.OrderNumber);
                ICell cell27 = row3.GetCell(2);
                cell27.CellStyle = cellStyle2;
                cell27.SetCellValue("订单日期");
                ICell cell28 = row3.GetCell(3);
                cell28.CellStyle = newstyle;
                cell28.SetCellValue(orderInfo.OrderDate);
                ICell cell29 = row3.GetCell(4);
                cell29.CellStyle = cellStyle2;
                cell29.SetCellValue("设\u3000计 师");
                ICell cell30 = row3.GetCell(5); // 获取cell
                cell30.CellStyle = newstyle;
                cell30.SetCellValue(orderInfo.Designer);
                ICell cell31 = row3.GetCell(6);
                cell31.CellStyle = cellStyle2;
                cell31.SetCellValue("设计师电话");
                ICell cell32 = row3.GetCell(8); // 获取cell
                cell32.CellStyle = newstyle;
                cell32.SetCellValue(orderInfo.DesignerTel);
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 6, 7));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 8, 11));
                // 业主姓名、业主电话、业主地址
                count++;
                IRow row4 = sheet.GetRow(count);
                row4.HeightInPoints = 23;
                // Name is in A/B, phone in C/D, and the address label in E. The address value
                // spans F:L, the only merge on this row.
                ICell cell33 = row4.GetCell(0);
                cell33.SetCellValue("业主姓名");
                cell33.CellStyle = cellStyle2;

                ICell cell34 = row4.GetCell(1); // 获取cell
                cell34.CellStyle = newstyle;
                cell34.SetCellValue(orderInfo.CustomerName);

                ICell cell35 = row4.GetCell(2);
                cell35.CellStyle = cellStyle2;
                cell35.SetCellValue("业主电话");
                ICell cell36 = row4.GetCell(3); // 获取cell
                cell36.CellStyle = newstyle;
                cell36.SetCellValue(orderInfo.CustomerPhone);

                ICell cell37 = row4.GetCell(4);
                cell37.CellStyle = cellStyle2;
                cell37.SetCellValue("业主地址");
                ICell cell38 = row4.GetCell(5); // 获取cell
                cell38.CellStyle = newstyle;
                cell38.SetCellValue(orderInfo.CustomerAddress);
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 5, 11));
                // ======================================订单信息表格END==================================================================
                count++;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 创建小计表格(传统)
        private static void createTableCombined(IRow row, int count, float totalArea, float totalPrice)
        {
            try
            {
                #region HSSFCellStyle  样式
                row.HeightInPoints = 23; // 设置行高
                ICellStyle cellStyle = row.Sheet.Workbook.CreateCellStyle();
                cellStyle.BorderBottom = BorderStyle.Thin;
                cellStyle.BorderLeft = BorderStyle.Thin;
                cellStyle.BorderRight = BorderStyle.Thin;
                cellStyle.BorderTop = BorderStyle.Thin;

                // cellStyle7 is the bold-label look in fontSheetHead. Unlike cellStyle, it sets no
                // alignment.
                ICellStyle cellStyle7 = row.Sheet.Workbook.CreateCellStyle(); // 表格主题名字 样式
                cellStyle7.BorderBottom = BorderStyle.Thin;
                cellStyle7.BorderLeft = BorderStyle.Thin;
                cellStyle7.BorderRight = BorderStyle.Thin;
                cellStyle7.BorderTop = BorderStyle.Thin;
                cellStyle7.SetFont(fontSheetHead);

                // cell的对齐方式
                cellStyle.Alignment = HorizontalAlignment.Center;

                // cell的边框样式
                ICellStyle cellStyle2 = row.Sheet.Workbook.CreateCellStyle();
                cellStyle2.BorderBottom = BorderStyle.Thin;
                cellStyle2.BorderLeft = BorderStyle.Thin;
                cellStyle2.BorderRight = BorderStyle.Thin;
                cellStyle2.BorderTop = BorderStyle.Thin;
                cellStyle2.Alignment = HorizontalAlignment.Center;
                cellStyle2.VerticalAlignment = VerticalAlignment.Center;

                // cell的字体
                cellStyle2.SetFont(fontContent);

                // "0.00" is a built-in HSSF format and rounds only what is displayed. For example,
                // totalPrice 12.345f widens to about 12.3450002670288 as a double, is stored that
                // way, and shows as 12.35.
                cellStyle2.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00"); // 设置保留的小数位数
                #endregion

                // 行里面的单元格
                ICell cell = row.CreateCell(0);
                ICell cell2 = row.CreateCell(1);
                cell2.CellStyle = cellStyle; // 设置cell的样式
                ICell cell3 = row.CreateCell(2);
                cell3.CellStyle = cellStyle;
                ICell cell4 = row.CreateCell(3);
                cell4.CellStyle = cellStyle;
                ICell cell5 = row.CreateCell(4);
                cell5.CellStyle = cellStyle;
                ICell cell6 = row.CreateCell(5);
                cell6.CellStyle = cellStyle;
                ICell cell7 = row.CreateCell(6);
                cell7.CellStyle = cellStyle;
                ICell cell8 = row.CreateCell(7);
                cell8.CellStyle = cellStyle;
                ICell cell9 = row.CreateCell(8);
                cell9.CellStyle = cellStyle7;
                cell9.SetCellValue("面积");
                ICell cell10 = row.CreateCell(9);
                cell10.CellStyle = cellStyle2;
                // The float totalArea binds to SetCellValue(double) through implicit widening,
                // just as the explicit cast on totalPrice does below.
                cell10.SetCellValue(totalArea);
                ICell cell11 = row.CreateCell(10);
                cell11.CellStyle = cellStyle;

                ICell cell12 = row.CreateCell(11);
                cell12.CellStyle = cellStyle7;
                cell12.SetCellValue("合计");
                ICell cell13 = row.CreateCell(12);
                cell13.CellStyle = cellStyle2;
                cell13.SetCellValue((double)totalPrice);
                ICell cell14 = row.CreateCell(13);
                cell14.CellStyle = cellStyle;
                ICell cell15 = row.CreateCell(14);
                cell15.CellStyle = cellStyle;
                ICell cell16 = row.CreateCell(15);
                cell16.CellStyle = cellStyle;
                ICell cell17 = row.CreateCell(16);
                cell17.CellStyle = cellStyle;
                //合并单元格
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 1, 5));
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 6, 7));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Writes the same subtotal grid and merges, but leaves J empty and puts a SUM formula in
        /// M. The sum covers column M from zero-based row classStart up to the row just above this
        /// one. Both J and M use the static valueStyle, which must belong to this row's workbook.
        /// </summary>
        private static void createTableCombined(IRow row, int classStart, int count)
        {
            try
            {
                #region HSSFCellStyle  样式
                row.HeightInPoints = 23; // 设置行高
                ICellStyle cellStyle = row.Sheet.Workbook.CreateCellStyle();
                cellStyle.BorderBottom = BorderStyle.Thin;
                cellStyle.BorderLeft = BorderStyle.Thin;
                cellStyle.BorderRight = BorderStyle.Thin;
                cellStyle.BorderTop = BorderStyle.Thin;
                cellStyle.Alignment = HorizontalAlignment.Center;
                cellStyle.VerticalAlignment = VerticalAlignment.Center;

                ICellStyle cellStyle7 = row.Sheet.Workbook.CreateCellStyle(); // 表格主题名字 样式
                cellStyle7.BorderBottom = BorderStyle.Thin;
                cellStyle7.BorderLeft = BorderStyle.Thin;
                cellStyle7.BorderRight = BorderStyle.Thin;
                cellStyle7.BorderTop = BorderStyle.Thin;
                cellStyle7.SetFont(fontSheetHead);
                cellStyle7.Alignment = HorizontalAlignment.Center;
                cellStyle7.VerticalAlignment = VerticalAlignment.Center;
                #endregion

                // 行里面的单元格
                ICell cell = row.CreateCell(0);
                ICell cell2 = row.CreateCell(1);
                cell2.CellStyle = cellStyle; // 设置cell的样式
                ICell cell3 = row.CreateCell(2);
                cell3.CellStyle = cellStyle;
                ICell cell4 = row.CreateCell(3);
                cell4.CellStyle = cellStyle;
                ICell cell5 = row.CreateCell(4);
                cell5.CellStyle = cellStyle;
                ICell cell6 = row.CreateCell(5);
                cell6.CellStyle = cellStyle;
                ICell cell7 = row.CreateCell(6);
                cell7.CellStyle = cellStyle;
                ICell cell8 = row.CreateCell(7);
                cell8.CellStyle = cellStyle;
                ICell cell9 = row.CreateCell(8);
                cell9.CellStyle = cellStyle7;

                ICell cell10 = row.CreateCell(9);
                cell10.CellStyle = valueStyle;
                // formula stays empty and M stays blank whenever count is below 11.
                string formula = "";

                ICell cell11 = row.CreateCell(10);
                cell11.CellStyle = cellStyle;

                ICell cell12 = row.CreateCell(11);
                cell12.CellStyle = cellStyle7;
                cell12.SetCellValue("合计");
                ICell cell13 = row.CreateCell(12);
                cell13.CellStyle = valueStyle;
                // classStart+1 turns a zero-based row index into Excel's one-based row number.
                // count is used unchanged, and as a one-based number it names the row directly
                // above this one. For example, classStart 10 and count 15 give "SUM(M11:M15)",
                // which adds zero-based rows 10 to 14. CellFormula takes the text without a
                // leading equals sign.
                if (count >= 11)
                {
                    // 计算合计
                    formula = "SUM(M" + (classStart + 1) + ":M" + count + ")";
                    cell13.CellFormula = formula; // 在一个单元格中写入公式
                }
                ICell cell14 = row.CreateCell(13);
                cell14.CellStyle = cellStyle;
                ICell cell15 = row.CreateCell(14);
                cell15.CellStyle = cellStyle;
                ICell cell16 = row.CreateCell(15);
                cell16.CellStyle = cellStyle;
                ICell cell17 = row.CreateCell(16);
                cell17.CellStyle = cellStyle;
                //合并单元格
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 1, 5));
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 6, 7));
            }
            catch (Exception ex)
            {
                // Exceptions are rethrown as they are, so a bad formula or merge surfaces to the
                // caller.
                throw ex;
            }
        }
        #endregion

        #endregion
    }

}
