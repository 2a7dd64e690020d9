/*
 * Builds the closing section of quotation sheets in an .xls (HSSF) workbook through NPOI. After
 * the item table, createTableReportTail appends two separator rows and, for two sheet names, a
 * totals block whose Excel formulas read column O of the rows above. It then hands off to
 * createTableReportDocumentRow, which appends a note block and two signature/address rows. Rows
 * are added at sheet.LastRowNum + 1, so these methods must run after the table body and in this
 * order, and every merged region and formula is computed from those freshly taken row indices. The
 * other helpers fill single rows with cells, set a paging footer, and map a System.Drawing colour
 * to a palette index, using class-level fonts and styles such as fontSheetHead, fontContent,
 * priceStyle2 and style.
 */
using DataModel.DataModel;
using NPOI.HSSF.Record;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Drawing;
using System.Linq;

namespace ExcelTemplateDLL
{
    public partial class OutGroupExcelHelper
    {
        /// <summary>
        /// 创建表格尾
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="tableStart"></param>
        private static void createTableReportTail(ISheet sheet, int tableStart, OrderInfoDataModel orderInfo)
        {
            // Appends the report tail below the item table. tableStart is the zero-based index of
            // the first row summed by the totals formulas, so a wrong value shifts which rows the
            // totals include. Any exception is rethrown to the caller.
            try
            {
                // Three local styles are built for this call. priceStyle (head font, centred, two
                // decimals) is for labels and amounts. contentStyle is the same but uses the
                // content font, for the ratio cells. totalStyle is left-aligned with no number
                // format, for row captions. Each call adds all three to the workbook as new
                // styles.
                ICellStyle priceStyle = sheet.Workbook.CreateCellStyle();
                priceStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                priceStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                priceStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                priceStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                priceStyle.SetFont(fontSheetHead);
                priceStyle.Alignment = HorizontalAlignment.Center;
                priceStyle.VerticalAlignment = VerticalAlignment.Center;
                // "0.00" is a built-in Excel format, so GetBuiltinFormat returns its fixed index
                // and no custom format is registered in the workbook.
                priceStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");

                ICellStyle contentStyle = sheet.Workbook.CreateCellStyle();
                contentStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                contentStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                contentStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                contentStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                contentStyle.SetFont(fontContent);
                contentStyle.Alignment = HorizontalAlignment.Center;
                contentStyle.VerticalAlignment = VerticalAlignment.Center;
                contentStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");

                ICellStyle totalStyle = sheet.Workbook.CreateCellStyle();
                totalStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle.SetFont(fontSheetHead);
                totalStyle.Alignment = HorizontalAlignment.Left;
                totalStyle.VerticalAlignment = VerticalAlignment.Center;

                // Two blank separator rows are added, each merged across columns 1–16. LastRowNum
                // is read again after each CreateRow, so each new row lands directly under the
                // previous one.
                int rowNum2 = sheet.LastRowNum + 1;
                IRow row2 = sheet.CreateRow(rowNum2);
				createTableEmptyDataRow(row2);
                // AddMergedRegionUnsafe skips NPOI's overlap validation, so the column ranges here
                // and below must not overlap any region already on the same rows.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum2, rowNum2, 1, 16));

                
                rowNum2 = sheet.LastRowNum + 1;
                IRow row3 = sheet.CreateRow(rowNum2);
				createTableEmptyDataRow(row3);
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum2, rowNum2, 1, 16));

                // Only these two sheet names get a totals block. For any other name the tail is
                // just the two separator rows followed by the document rows.
                if (sheet.SheetName == "客户详细报价表"|| sheet.SheetName == "出厂报价表")
                {
                    // Three 23-point rows are created in sequence, so rowNum3, rowNum4 and rowNum5
                    // are consecutive. GetCell returns only existing cells and does not create
                    // them, so the lookups below depend on createTableEmptyDataRow having filled
                    // these rows.
                    int rowNum3 = sheet.LastRowNum + 1;
                    IRow row4 = sheet.CreateRow(rowNum3);
					row4.HeightInPoints = 23;
					createTableEmptyDataRow(row4);
                    int rowNum4 = sheet.LastRowNum + 1;
                    IRow row5 = sheet.CreateRow(rowNum4);
					row5.HeightInPoints = 23;
					createTableEmptyDataRow(row5);
                    int rowNum5 = sheet.LastRowNum + 1;
                    IRow row6 = sheet.CreateRow(rowNum5);
					row6.HeightInPoints = 23;
					createTableEmptyDataRow(row6);

                    if (sheet.SheetName == "客户详细报价表")
                    {
                        // Layout for 客户详细报价表. The first row merges 1–12 and 14–15, with the total
                        // label in column 13 and the amount in O:P. The next two rows merge 2–10
                        // for a value, 11–12 for a caption and 13–16 for a remark.
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum3, rowNum3, 1, 12));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum3, rowNum3, 14, 15));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum4, rowNum4, 2, 10));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum4, rowNum4, 11, 12));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum4, rowNum4, 13, 16));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum5, rowNum5, 2, 10));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum5, rowNum5, 11, 12));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum5, rowNum5, 13, 16));

                        ICell cell13 = row4.GetCell(13);
                        cell13.CellStyle = priceStyle;
                        cell13.SetCellValue("合计");
                        ICell cell14 = row4.GetCell(14);
                        // priceStyle2 is a class-level style, separate from the local priceStyle,
                        // and is used for the computed amount cells.
                        cell14.CellStyle = priceStyle2;
                        // Only the range start is converted from a zero-based index to an A1 row,
                        // by adding 1. Example: tableStart = 5 and rowNum3 = 23 give
                        // SUM(O6:O23)/2. That covers zero-based rows 5 through 22, which reaches
                        // down through the second separator row, and the sum is then halved.
                        string formula3 = "SUM(O" + (tableStart + 1).ToString() + ":O" + (rowNum3).ToString() + ")/2";
                        cell14.CellFormula = (formula3);

                        // The deposit caption goes in column 1. Its amount goes in C (column 2,
                        // merged 2–10), the cell the amount-due formula subtracts.
                        ICell cell14_2 = row5.GetCell(1);
                        cell14_2.CellStyle = priceStyle;
                        cell14_2.SetCellValue("定金");
                        ICell cell15_2 = row5.GetCell(2);
                        cell15_2.CellStyle = priceStyle2;
                        // The deposit starts at 0, so the amount-due formula has a numeric operand
                        // and initially equals the total.
                        cell15_2.SetCellValue(0);
                        ICell cell16_2 = row5.GetCell(11);
                        cell16_2.CellStyle = priceStyle;
                        cell16_2.SetCellValue("备注");
                        ICell cell17_2 = row5.GetCell(13);
                        cell17_2.CellStyle = priceStyle;
                        cell17_2.SetCellValue("");

                        ICell cell15 = row6.GetCell(1);
                        cell15.CellStyle = priceStyle;
                        cell15.SetCellValue("应交货款");
                        ICell cell16 = row6.GetCell(2);
                        cell16.CellStyle = priceStyle2;
                        // Amount due is the total in column O of the first totals row minus the
                        // deposit in column C of the second. Example: rowNum3 = 23 and rowNum4 =
                        // 24 give O24-C25.
                        string formula4 = "O" + (rowNum3 + 1).ToString() + "-C" + (rowNum4 + 1).ToString();
                        cell16.CellFormula = (formula4);

                        ICell cell17 = row6.GetCell(11);
                        cell17.CellStyle = priceStyle;
                        cell17.SetCellValue("备注");
                        ICell cell18 = row6.GetCell(13);
                        cell18.CellStyle = priceStyle;
                        cell18.SetCellValue("");
                    }
                    else
                    {
                        // 出厂报价表 needs a fourth totals row. It is created here, so rowNum6 directly
                        // follows rowNum5.
                        int rowNum6 = sheet.LastRowNum + 1;
                        IRow row7 = sheet.CreateRow(rowNum6);
                        row7.HeightInPoints = 23;
                        createTableEmptyDataRow(row7);
                        // Each of the four rows is split into four parts: a caption block (1–6), a
                        // label/ratio area (7–10, split into 7–8 and 9–10 on the middle two rows),
                        // a label block (11–13) and an amount block in O:P (14–15).
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum3, rowNum3, 1, 6));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum3, rowNum3, 7, 10));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum3, rowNum3, 11, 13));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum3, rowNum3, 14, 15));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum4, rowNum4, 1, 6));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum4, rowNum4, 7, 8));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum4, rowNum4, 9, 10));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum4, rowNum4, 11, 13));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum4, rowNum4, 14, 15));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum5, rowNum5, 1, 6));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum5, rowNum5, 7, 8));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum5, rowNum5, 9, 10));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum5, rowNum5, 11, 13));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum5, rowNum5, 14, 15));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum6, rowNum6, 1, 6));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum6, rowNum6, 7, 10));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum6, rowNum6, 11, 13));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum6, rowNum6, 14, 15));

                        // Row captions use totalStyle, so they are left-aligned across the merged
                        // 1–6 block, while the short labels in 11–13 stay centred.
                        ICell cell13 = row4.GetCell(1);
                        cell13.CellStyle = totalStyle;
                        cell13.SetCellValue("金额总计");
                        ICell cell14 = row4.GetCell(11);
                        cell14.CellStyle = priceStyle;
                        cell14.SetCellValue("总计  金额");
                        ICell cell15 = row4.GetCell(14);
                        // OutGroupExcelHelper.priceStyle names the class-level static style.
                        // Without the qualifier, the local priceStyle declared above would shadow
                        // it.
                        cell15.CellStyle = OutGroupExcelHelper.priceStyle;
                        // Here the range ends at A1 row rowNum3 - 1. Example: tableStart = 5 and
                        // rowNum3 = 23 give SUM(O6:O22)/2, which covers zero-based rows 5 through
                        // 21. That excludes the second separator row, and the sum is then halved.
                        string formula3 = "SUM(O" + (tableStart + 1).ToString() + ":O" + (rowNum3 - 1).ToString() + ")/2";
                        cell15.CellFormula = (formula3);

                        ICell cell14_2 = row5.GetCell(1);
                        cell14_2.CellStyle = totalStyle;
                        cell14_2.SetCellValue("加收金额总计");
                        ICell cell15_2 = row5.GetCell(7);
                        cell15_2.CellStyle = priceStyle;
                        cell15_2.SetCellValue("加收  比例");
                        ICell cell16_2 = row5.GetCell(9);
                        cell16_2.CellStyle = contentStyle;
                        // The surcharge ratio in column J starts at 0. The formula on this row
                        // multiplies it by the total, so the surcharge is 0 until a ratio is
                        // entered.
                        cell16_2.SetCellValue(0);
                        ICell cell17_2 = row5.GetCell(11);
                        cell17_2.CellStyle = priceStyle;
                        cell17_2.SetCellValue("加收  金额");
                        ICell cell18_2 = row5.GetCell(14);
                        cell18_2.CellStyle = OutGroupExcelHelper.priceStyle;
                        // Surcharge is total × ratio. Example: rowNum3 = 23 and rowNum4 = 24 give
                        // O24*J25, so a total of 1000 with ratio 0.1 yields 100.
                        string formula4 = "O" + (rowNum3 + 1).ToString() + "*J" + (rowNum4 + 1).ToString();
                        cell18_2.CellFormula = (formula4);

                        ICell cell15_3 = row6.GetCell(1);
                        cell15_3.CellStyle = totalStyle;
                        cell15_3.SetCellValue("VIP折扣后金额");
                        ICell cell16_3 = row6.GetCell(7);
                        cell16_3.CellStyle = priceStyle;
                        cell16_3.SetCellValue("折  扣  率");
                        ICell cell17_3 = row6.GetCell(9);
                        cell17_3.CellStyle = contentStyle;
                        // The discount rate in column J also starts at 0, which keeps the discount
                        // amount at 0 until a rate is entered.
                        cell17_3.SetCellValue(0);
                        ICell cell18_3 = row6.GetCell(11);
                        cell18_3.CellStyle = priceStyle;
                        cell18_3.SetCellValue("折扣  金额");
                        ICell cell19_3 = row6.GetCell(14);
                        cell19_3.CellStyle = OutGroupExcelHelper.priceStyle;
                        // Discount amount is total × this row's rate. Example: rowNum5 = 25 gives
                        // O24*J26, so 1000 at rate 0.05 yields 50.
                        string formula4_3 = "O" + (rowNum3 + 1).ToString() + "*J" + (rowNum5 + 1).ToString();
                        cell19_3.CellFormula = (formula4_3);

                        ICell cell15_4 = row7.GetCell(1);
                        cell15_4.CellStyle = totalStyle;
                        cell15_4.SetCellValue("应收金额汇总");
                        ICell cell16_4 = row7.GetCell(11);
                        cell16_4.CellStyle = priceStyle;
                        cell16_4.SetCellValue("应收  金额");
                        ICell cell17_4 = row7.GetCell(14);
                        cell17_4.CellStyle = OutGroupExcelHelper.priceStyle;
                        // Amount receivable is total + surcharge − discount. Example: O24+O25-O26
                        // with 1000, 100 and 50 yields 1050.
                        string formula4_4 = "O" + (rowNum3 + 1).ToString() + "+O" + (rowNum4 + 1).ToString() + "-O" + (rowNum5 + 1).ToString();
                        cell17_4.CellFormula = (formula4_4);
                    }
                }
                else
                {

                }
                // This runs for every sheet name, after any totals block, so the note and
                // signature rows always sit below everything appended above.
                createTableReportDocumentRow(sheet, orderInfo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates cells 0–16 on an existing row and merges columns 1–5 and 6–7. The caller's style
        /// goes on columns 1, 10 and 14–16. Columns 9 and 12 get a centred two-decimal style, and
        /// the rest get a plain bordered style, except column 0, which stays unstyled.
        /// </summary>
        private static void createTableReportTotalRow(IRow row, int rowNum, NPOI.SS.UserModel.ICellStyle style)
        {
            try
            {
                row.HeightInPoints = 23;
                ICellStyle totalStyle1 = row.Sheet.Workbook.CreateCellStyle();
                totalStyle1.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle1.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle1.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle1.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle1.Alignment = HorizontalAlignment.Center;
                totalStyle1.VerticalAlignment = VerticalAlignment.Center;
                totalStyle1.SetFont(fontSheetHead);
                totalStyle1.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");

                ICellStyle totalStyle2 = row.Sheet.Workbook.CreateCellStyle();
                totalStyle2.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle2.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle2.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle2.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle2.SetFont(fontSheetHead);
                totalStyle2.Alignment = HorizontalAlignment.Center;
                // Cells are created in column order, so every column from 0 to 16 exists
                // afterwards even where no value is ever written.
                ICell totalRowCell0 = row.CreateCell(0);
                ICell totalRowCell1 = row.CreateCell(1);
                totalRowCell1.CellStyle = style;
                ICell totalRowCell2 = row.CreateCell(2);
                totalRowCell2.CellStyle = totalStyle2;
                ICell totalRowCell3 = row.CreateCell(3);
                totalRowCell3.CellStyle = totalStyle2;
                ICell totalRowCell4 = row.CreateCell(4);
                totalRowCell4.CellStyle = totalStyle2;
                ICell totalRowCell5 = row.CreateCell(5);
                totalRowCell5.CellStyle = totalStyle2;
                ICell totalRowCell6 = row.CreateCell(6);
                totalRowCell6.CellStyle = totalStyle2;
                ICell totalRowCell7 = row.CreateCell(7);
                totalRowCell7.CellStyle = totalStyle2;
                ICell totalRowCell8 = row.CreateCell(8);
                totalRowCell8.CellStyle = totalStyle2;
                ICell totalRowCell9 = row.CreateCell(9);
                totalRowCell9.CellStyle = totalStyle1;
                ICell totalRowCell10 = row.CreateCell(10);
                totalRowCell10.CellStyle = style;
                ICell totalRowCell11 = row.CreateCell(11);
                totalRowCell11.CellStyle = totalStyle2;
                ICell totalRowCell12 = row.CreateCell(12);
                totalRowCell12.CellStyle = totalStyle1;
                ICell totalRowCell13 = row.CreateCell(13);
                totalRowCell13.CellStyle = totalStyle2;
                ICell totalRowCell14 = row.CreateCell(14);
                totalRowCell14.CellStyle = style;
                ICell totalRowCell15 = row.CreateCell(15);
                totalRowCell15.CellStyle = style;
                ICell totalRowCell16 = row.CreateCell(16);
                totalRowCell16.CellStyle = style;

                // The merges use the rowNum argument rather than row.RowNum, so rowNum must be
                // this row's own index or the merge lands on another row.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum, rowNum, 1, 5));
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum, rowNum, 6, 7));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 创建附注行
        /// </summary>
        private static void createTableReportDocumentRow(ISheet sheet, OrderInfoDataModel orderInfo)
        {
            // Appends a two-row note block and two signature/address rows. The note text comes
            // from orderInfo.Document. orderInfo itself must be non-null, because Document and
            // StorefrontAddress are read from it.
            try
            {
                // Unlike the tail's priceStyle, this style wraps text and aligns it left, so a
                // long note flows across the two merged rows.
                ICellStyle priceStyle = sheet.Workbook.CreateCellStyle();
                priceStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                priceStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                priceStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                priceStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                priceStyle.WrapText = true;
                priceStyle.SetFont(fontSheetHead);
                priceStyle.Alignment = HorizontalAlignment.Left;
                priceStyle.VerticalAlignment = VerticalAlignment.Center;

                int rowNum1 = sheet.LastRowNum + 1;
                IRow row1 = sheet.CreateRow(rowNum1);
                row1.HeightInPoints = 23;
				createTableEmptyDataRow(row1);
                // The second note row is created at rowNum1 + 1 directly. That is the same index
                // LastRowNum + 1 would give after row1 exists.
                IRow row2 = sheet.CreateRow(rowNum1 + 1);
                row2.HeightInPoints = 23;
				createTableEmptyDataRow(row2);
                // For the two named 成品 sheets the note area spans columns 0–11. Every other name
                // uses 1–16, the wider 17-column layout.
                if (sheet.SheetName == "成品销售报价表" || sheet.SheetName == "成品出厂报价表")
                {
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum1, rowNum1+1, 0, 11));
                }
                else
                {
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum1, rowNum1+1, 1, 16));
                }
                string doc = "说明：1、柜身报价已包含五金结构配件价格。                   2、全国正品查询防伪维权热线（举报有奖）：4000-123-456";
                // A null, empty or whitespace-only Document keeps the built-in default text. Any
                // other value replaces it completely.
                if (!string.IsNullOrWhiteSpace(orderInfo.Document))
                {
                    doc = orderInfo.Document;
                }
                // The note is written to the top-left cell of the merged area, the cell whose
                // value a merged region displays.
                ICell d1 = null;
                if (sheet.SheetName.Contains("成品"))
                {
                    d1 = row1.GetCell(0);
                    d1.CellStyle = priceStyle;
                }
                else
                {
                    d1 = row1.GetCell(1);
                    d1.CellStyle = priceStyle;
                }
                d1.SetCellValue(doc);

                // LastRowNum now points at the second note row, so rowNum2 equals rowNum1 + 2.
                int rowNum2 = sheet.LastRowNum + 1;
                IRow row3 = sheet.CreateRow(rowNum2);
                row3.HeightInPoints = 23;
				createTableEmptyDataRow(row3);

                // Sheets whose name contains 成品 put labels in columns 0, 2 and 5, with the address
                // value merged over 7–11. The others put labels in 1, 4 and 10, with the address
                // over 12–16.
                if (sheet.SheetName.Contains("成品"))
                {

                    ICell d2 = row3.GetCell(0);
                    ICell d3 = row3.GetCell(2);
                    ICell d4 = row3.GetCell(5);
                    d2.CellStyle = priceStyle;
                    d3.CellStyle = priceStyle;
                    d4.CellStyle = priceStyle;
                    d2.SetCellValue("安装日期");
                    d3.SetCellValue("客户签名");
                    d4.SetCellValue("安装日期");
                    // Columns 3–4 form a value box after the label in 2, columns 5–6 hold the
                    // third label, and 7–11 form a value box. Column 0 stays a single cell.
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum2, rowNum2, 3, 4));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum2, rowNum2, 5, 6));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum2, rowNum2, 7, 11));
                    int rowNum3 = sheet.LastRowNum + 1;
                    IRow row4 = sheet.CreateRow(rowNum3);
                    row4.HeightInPoints = 23;
					createTableEmptyDataRow(row4);

                    // The second signature row repeats the first row's column layout. Column 7
                    // receives the storefront address instead of remaining blank.
                    ICell d5 = row4.GetCell(0);
                    ICell d6 = row4.GetCell(2);
                    ICell d7 = row4.GetCell(5);
                    ICell d8 = row4.GetCell(7);
                    d5.CellStyle = priceStyle;
                    d6.CellStyle = priceStyle;
                    d7.CellStyle = priceStyle;
                    d8.CellStyle = priceStyle;
                    d5.SetCellValue("安装日期");
                    d6.SetCellValue("联系电话");
                    d7.SetCellValue("店面地址");
                    d8.SetCellValue(orderInfo.StorefrontAddress);
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum3, rowNum3, 3, 4));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum3, rowNum3, 5, 6));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum3, rowNum3, 7, 11));
                }
                else
                {
                    ICell d5 = row3.GetCell(1);
                    ICell d6 = row3.GetCell(4);
                    ICell d7 = row3.GetCell(10);
                    d5.CellStyle = priceStyle;
                    d6.CellStyle = priceStyle;
                    d7.CellStyle = priceStyle;
                    d5 = row3.GetCell(1);
                    d6 = row3.GetCell(4);
                    d7 = row3.GetCell(10);
                    d5.SetCellValue("安装日期");
                    d6.SetCellValue("客户签名");
                    d7.SetCellValue("安装日期");
                    // Wide layout: columns 2–3 and 6–9 are value boxes after the labels in 1 and
                    // 4–5, columns 10–11 hold the third label, and 12–16 form a value box.
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum2, rowNum2, 2, 3));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum2, rowNum2, 4, 5));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum2, rowNum2, 6, 9));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum2, rowNum2, 10, 11));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum2, rowNum2, 12, 16));

                    int rowNum3 = sheet.LastRowNum + 1;
                    IRow row4 = sheet.CreateRow(rowNum3);
                    row4.HeightInPoints = 23;
					createTableEmptyDataRow(row4);

                    ICell d8 = row4.GetCell(1);
                    ICell d9 = row4.GetCell(4);
                    ICell d10 = row4.GetCell(10);
                    ICell d11 = row4.GetCell(12);
                    d8.CellStyle = priceStyle;
                    d9.CellStyle = priceStyle;
                    d10.CellStyle = priceStyle;
                    d11.CellStyle = priceStyle;
                    d8 = row4.GetCell(1);
                    d9 = row4.GetCell(4);
                    d10 = row4.GetCell(10);
                    d8.SetCellValue("安装日期");
                    d9.SetCellValue("联系电话");
                    d10.SetCellValue("店面地址");
                    // The storefront address fills the 12–16 box, to the right of the 店面地址 label
                    // in 10–11.
                    d11.SetCellValue(orderInfo.StorefrontAddress);
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum3, rowNum3, 2, 3));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum3, rowNum3, 4, 5));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum3, rowNum3, 6, 9));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum3, rowNum3, 10, 11));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum3, rowNum3, 12, 16));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 创建说明行
        /// </summary>
        private static void createTableInstructionRow(IRow row)
        {
            try
            {
                // Sets the row to 23 points and creates empty cells in column order, with no text
                // or merges. Only column 16 receives a style, the class-level style field.
                row.HeightInPoints = 23;
                ICell instructionCell0 = row.CreateCell(0);
                ICell instructionCell1 = row.CreateCell(1);
                ICell instructionCell2 = row.CreateCell(2);
                ICell instructionCell3 = row.CreateCell(3);
                ICell instructionCell4 = row.CreateCell(4);
                ICell instructionCell5 = row.CreateCell(5);
                ICell instructionCell6 = row.CreateCell(6);
                ICell instructionCell7 = row.CreateCell(7);
                ICell instructionCell8 = row.CreateCell(8);
                ICell instructionCell9 = row.CreateCell(9);
                ICell instructionCell10 = row.CreateCell(10);
                ICell instructionCell11 = row.CreateCell(11);
                if (row.Sheet.SheetName != "成品销售报价表" || row.Sheet.SheetName != "成品出厂报价表")
                {
                    ICell instructionCell12 = row.CreateCell(12);
                    ICell instructionCell13 = row.CreateCell(13);
                    ICell instructionCell14 = row.CreateCell(14);
                    ICell instructionCell15 = row.CreateCell(15);
                    ICell instructionCell16 = row.CreateCell(16);
                    instructionCell16.CellStyle = style;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 创建客户数据行
        /// </summary>
        private static void createTableCustomerDateRow(IRow row, ICellStyle style)
        {
			try
			{
				// Builds a sign-off row. The merges below use row.Sheet.LastRowNum, not
				// row.RowNum, so this row must be the sheet's last row when the method is called.
				// Columns 0–11 are always created.
				row.HeightInPoints = 23;
				ICell customerCell0 = row.CreateCell(0);
				ICell customerCell1 = row.CreateCell(1);
				ICell customerCell2 = row.CreateCell(2);
				ICell customerCell3 = row.CreateCell(3);
				ICell customerCell4 = row.CreateCell(4);
				ICell customerCell5 = row.CreateCell(5);
				ICell customerCell6 = row.CreateCell(6);
				ICell customerCell7 = row.CreateCell(7);
				ICell customerCell8 = row.CreateCell(8);
				ICell customerCell9 = row.CreateCell(9);
				ICell customerCell10 = row.CreateCell(10);
				ICell customerCell11 = row.CreateCell(11);
				int cellCount = fontsize;
				// The two 17-column sheet names also get cells 12–16 before styling, so row.Cells
				// has 17 entries to walk.
				if (row.Sheet.SheetName == "客户详细报价表")
				{
					ICell customerCell12 = row.CreateCell(12);
					ICell customerCell13 = row.CreateCell(13);
					ICell customerCell14 = row.CreateCell(14);
					ICell customerCell15 = row.CreateCell(15);
					ICell customerCell16 = row.CreateCell(16);
					cellCount = 17;
					// row.Cells lists cells in creation order. Because columns were created 0 to
					// 16 in sequence, index i is column i. Column 0 is skipped and keeps no style.
					for (int i = 0; i < cellCount; i++)
					{
						if ((row.Sheet.SheetName == "客户详细报价表") && i == 0)
						{
							continue;
						}
						ICell cell = row.Cells[i];
						cell.CellStyle = style;
					}
				}
				else if (row.Sheet.SheetName == "出厂报价表")
				{
					ICell customerCell12 = row.CreateCell(12);
					ICell customerCell13 = row.CreateCell(13);
					ICell customerCell14 = row.CreateCell(14);
					ICell customerCell15 = row.CreateCell(15);
					ICell customerCell16 = row.CreateCell(16);
					cellCount = 17;
					for (int i = 0; i < cellCount; i++)
					{
						if ((row.Sheet.SheetName == "出厂报价表") && i == 0)
						{
							continue;
						}
						ICell cell = row.Cells[i];
						cell.CellStyle = style;
					}
				}
				else if (row.Sheet.SheetName == "成品销售报价表")
				{
					for (int i = 0; i < cellCount; i++)
					{
						ICell cell = row.Cells[i];
						cell.CellStyle = style;
					}
				}
				else
				{
					for (int i = 0; i < cellCount; i++)
					{
						ICell cell = row.Cells[i];
						cell.CellStyle = style;
					}
				}

				// Labels and merges depend on the sheet name. A name not listed here gets its
				// cells and styles but no merges or text.
				switch (row.Sheet.SheetName)
				{
					// 客户详细报价表: 安装日期 spans 1–2, 3–6 is a blank box, 客户签名 spans 7–9, and 10–16 is a
					// blank box.
					case "客户详细报价表":
						row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 1, 2));
						row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 3, 6));
						row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 7, 9));
						row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 10, 16));

						row.Cells[1].SetCellValue("安装日期");
						row.Cells[7].SetCellValue("客户签名");
						break;
					// 出厂报价表: 1–6 is merged and blank, 制单时间： sits alone in 7, 8–10 is blank, 审单人：
					// spans 11–12, and 13–16 stay separate cells.
					case "出厂报价表":
						row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 1, 6));
						row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 8, 10));
						row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 11, 12));

						row.Cells[7].SetCellValue("制单时间：");
						row.Cells[11].SetCellValue("审单人：");
						break;
					// The 成品 sheets use 12 columns. Columns 0–4 are blank, the first label is in
					// 5, 6–7 are blank, the second label spans 8–9, and 10–11 are blank.
					case "成品销售报价表":
						row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 0, 4));
						row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 6, 7));
						row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 8, 9));
						row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 10, 11));

						row.Cells[5].SetCellValue("安装日期");
						row.Cells[8].SetCellValue("客户签名");
						break;
					case "成品出厂报价表":
						row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 0, 4));
						row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 6, 7));
						row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 8, 9));
						row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 10, 11));

						row.Cells[5].SetCellValue("制单时间：");
						row.Cells[8].SetCellValue("审单人：");
						break;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
        private static void SetFooter(ISheet sheet)
        {
            // HeaderFooter.Page and NumPages insert Excel's page-number and page-count fields.
            // When printed, the footer reads, for example, 第 1 页，共 3 页.
            sheet.Footer.Center = "第 " + NPOI.HSSF.UserModel.HeaderFooter.Page + " 页，共 " + NPOI.HSSF.UserModel.HeaderFooter.NumPages + " 页";
        }
        /// <summary>
        /// Returns the custom-palette index for an RGB colour. An exact match already in the
        /// palette is reused. Otherwise the colour is added to a free slot, and if adding fails the
        /// nearest existing colour is used. S_C stays 0 only on the path where the palette-size
        /// check fails.
        /// </summary>
        private short GetXLColour(HSSFWorkbook workbook, System.Drawing.Color SystemColour)
        {
            short S_C = 0;
            var myPalette = workbook.GetCustomPalette();
            // FindColor matches exact RGB values only, so null means this colour is not yet in the
            // palette.
            var Lookup = myPalette.FindColor(SystemColour.R, SystemColour.G, SystemColour.B);
            if (Lookup == null)
            {
                // STANDARD_PALETTE_SIZE is a constant (56) on PaletteRecord in NPOI 2.x.
                if (PaletteRecord.STANDARD_PALETTE_SIZE < 255)
                {
                    // Because the constant is below both limits, a missing colour always goes to
                    // AddColor first. The FindSimilarColor branch below is reached only if the
                    // constant were 64 or more.
                    if (PaletteRecord.STANDARD_PALETTE_SIZE < 64)
                    {
                        try { Lookup = myPalette.AddColor(SystemColour.R, SystemColour.G, SystemColour.B); }
                        catch { Lookup = myPalette.FindSimilarColor(SystemColour.R, SystemColour.G, SystemColour.B); } // no free palette index: the nearest colour
                    }
                    else
                    {
                        Lookup = myPalette.FindSimilarColor(SystemColour.R, SystemColour.G, SystemColour.B);
                    }
                    // Indexed is the short palette index that HSSF fonts and cell styles take as a
                    // colour value.
                    S_C = Lookup.Indexed;
                }
            }
            else
                S_C = Lookup.Indexed;
            return S_C;
        }
    }
}
