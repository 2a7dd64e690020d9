/*
 * Appends the closing part of a quotation sheet with NPOI. First comes a totals block whose
 * formulas work out the total, deposit, surcharge, discount and amount due from the price column
 * O. Then come a note band, rows for installation date, customer signature, phone and storefront
 * address, and a page-number footer. Every layout choice is keyed on the sheet name, so 客户详细报价表,
 * 出厂报价表 and the two 成品 sheets each get their own merges and labels. Rows are always placed at
 * LastRowNum + 1, so these methods must run after the table body is written, and
 * createTableReportTail ends by calling createTableReportDocumentRow itself.
 */
using System;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.SS.Util;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Spire.Xls;
using DataModel;
using DataModel.DataModel;
namespace ExcelTemplateDLL
{
    public partial class ExcelHelper : IExcelHelper
    {
        #region 新报价表单Sheet

        #region 新报价表新增报价数据通用方法

        /// <param name="sheet">指定的Excel工作薄sheet对象</param>
        /// <param name="tableStart">表头结束行Index</param>
        /// <param name="orderInfo">订单信息</param>
        private static void createTableReportTail(ISheet sheet, int tableStart, OrderInfoDataModel orderInfo)
        {
            // Builds the totals block below the table whose header ends at tableStart, then passes
            // the sheet on for the note and signature rows. Each exception is rethrown to the
            // caller, so a failure partway leaves the rows already added on the sheet.
            try
            {
                // Centred head-font style with two decimals, used for the labels of the totals
                // block. A new style is created on each call, so every call adds styles to the
                // workbook.
                ICellStyle style = sheet.Workbook.CreateCellStyle();
                style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                style.SetFont(fontSheetHead);
                style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;       //水平对齐
                style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;  //垂直对齐
                style.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");

                // Same borders and number format but with the content font. In this method it is
                // used only for the ratio cells of the 出厂报价表 layout, which start at 0.
                ICellStyle contentStyle = sheet.Workbook.CreateCellStyle();
                contentStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                contentStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                contentStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                contentStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                contentStyle.SetFont(fontContent);
                contentStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;       //水平对齐
                contentStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;  //垂直对齐
                contentStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");

                // Left-aligned head-font style with no number format, used for the row titles in
                // column 1 of the 出厂报价表 block.
                ICellStyle totalStyle = sheet.Workbook.CreateCellStyle();
                totalStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle.SetFont(fontSheetHead);
                totalStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;       //水平对齐
                totalStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;  //垂直对齐

                // Two spacer rows come first. Each is created one past the current last row,
                // filled by createTableEmptyDataRow, and merged across columns 1 to 16 into one
                // blank band. AddMergedRegionUnsafe skips NPOI's overlap check, so the merges
                // written in this file must not overlap each other.
                int docStart = sheet.LastRowNum + 1;
                IRow blankRow = sheet.CreateRow(docStart);
                createTableEmptyDataRow(blankRow);
                //合并列
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart, docStart, 1, 16));

                // LastRowNum is read again rather than incremented, so this row lands directly
                // after the one just created.
                docStart = sheet.LastRowNum + 1;
                IRow emptyRow0 = sheet.CreateRow(docStart);
                createTableEmptyDataRow(emptyRow0);
                //合并列
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart, docStart, 1, 16));

                // Only these two sheet names get a totals block. Any other sheet goes straight to
                // the document rows after the two spacers.
                if (sheet.SheetName == "客户详细报价表" || sheet.SheetName == "出厂报价表")
                {
                    // emptyRow, part1 and part2 are consecutive zero-based row indexes. The
                    // formulas below add 1 to turn them into the one-based row numbers that Excel
                    // references use.
                    int emptyRow = sheet.LastRowNum + 1;
                    IRow emptyDataRow = sheet.CreateRow(emptyRow);
                    emptyDataRow.HeightInPoints = 23;
                    createTableEmptyDataRow(emptyDataRow);

                    int part1 = sheet.LastRowNum + 1;
                    IRow part1DataRow = sheet.CreateRow(part1);
                    part1DataRow.HeightInPoints = 23;
                    createTableEmptyDataRow(part1DataRow);

                    int part2 = sheet.LastRowNum + 1;
                    IRow part2DataRow = sheet.CreateRow(part2);
                    part2DataRow.HeightInPoints = 23;
                    createTableEmptyDataRow(part2DataRow);

                    if (sheet.SheetName == "客户详细报价表")
                    {
                        // Column 13 is left out of both merges on the first row so it can hold the
                        // 合计 label, and 14–15 hold the total. On the two rows below, column 1
                        // takes the label, 2–10 the amount, 11–12 the 备注 label and 13–16 the note
                        // text.
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow, emptyRow, 1, 12));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow, emptyRow, 14, 15));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part1, part1, 2, 10));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part1, part1, 11, 12));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part1, part1, 13, 16));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part2, part2, 2, 10));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part2, part2, 11, 12));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part2, part2, 13, 16));

                        // These GetCell calls rely on createTableEmptyDataRow having made the
                        // cells, because NPOI returns null for a cell that was never created.
                        ICell valueCell = emptyDataRow.GetCell(13);
                        valueCell.CellStyle = style;
                        valueCell.SetCellValue("合计");  

                        ICell formulaCell = emptyDataRow.GetCell(14);
                        formulaCell.CellStyle = priceStyle2; 
                        // Sums column O from the row at index tableStart down to the row just
                        // above emptyRow, then halves the sum. Example: tableStart 5 and emptyRow
                        // 20 give SUM(O6:O20)/2, where O6 is zero-based row 5 and O20 is row 19,
                        // the second spacer.
                        string formula = "SUM(O" + (tableStart + 1) + ":O" + (emptyRow) + ")/2";
                        formulaCell.CellFormula = formula;                         //计算结算金额

                        ICell valueCell2 = part1DataRow.GetCell(1);
                        valueCell2.CellStyle = style;
                        valueCell2.SetCellValue("定金"); 

                        // Deposit is written as the number 0. The amount-due formula two rows down
                        // reads this cell as column C of part1.
                        ICell formulaCell2 = part1DataRow.GetCell(2);
                        formulaCell2.CellStyle = priceStyle2;
                        formulaCell2.SetCellValue(0);

                        ICell valueCell1 = part1DataRow.GetCell(11);
                        valueCell1.CellStyle = style;
                        valueCell1.SetCellValue("备注");

                        // Note cell is set to an empty string under the merged 13–16 span.
                        ICell formulaCell1 = part1DataRow.GetCell(13);
                        formulaCell1.CellStyle = style;
                        formulaCell1.SetCellValue("");


                        ICell valueCell3 = part2DataRow.GetCell(1);
                        valueCell3.CellStyle = style;
                        valueCell3.SetCellValue("应交货款");

                        ICell formulaCell3 = part2DataRow.GetCell(2);
                        formulaCell3.CellStyle = priceStyle2;
                        // Amount due is total minus deposit. With emptyRow 20 and part1 21 this
                        // gives O21-C22: O21 is the 合计 formula in zero-based row 20 and C22 is the
                        // deposit in row 21.
                        string formula3 = "O" + (emptyRow + 1) + "-C" + (part1 + 1);
                        formulaCell3.CellFormula = formula3;                         //计算结算金额

                        ICell valueCell4 = part2DataRow.GetCell(11);
                        valueCell4.CellStyle = style;
                        valueCell4.SetCellValue("备注");

                        ICell formulaCell4 = part2DataRow.GetCell(13);
                        formulaCell4.CellStyle = style;
                        formulaCell4.SetCellValue("");

                    }
                    else
                    {
                        // The 出厂报价表 layout needs a fourth row for the receivable summary, added
                        // right after part2.
                        int part3 = sheet.LastRowNum + 1;
                        IRow part3DataRow = sheet.CreateRow(part3);
                        part3DataRow.HeightInPoints = 23;
                        createTableEmptyDataRow(part3DataRow);

                        // All four rows share one grid: title in 1–6, amount label in 11–13 and
                        // amount in 14–15. The middle two rows also split 7–10 into a ratio label
                        // (7–8) and a ratio value (9–10); the first and last rows have no ratio
                        // and merge 7–10 as one span.
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow, emptyRow, 1, 6));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow, emptyRow, 7, 10));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow, emptyRow, 11, 13));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow, emptyRow, 14, 15));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part1, part1, 1, 6));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part1, part1, 7, 8));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part1, part1, 9, 10));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part1, part1, 11, 13));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part1, part1, 14, 15));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part2, part2, 1, 6));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part2, part2, 7, 8));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part2, part2, 9, 10));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part2, part2, 11, 13));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part2, part2, 14, 15));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part3, part3, 1, 6));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part3, part3, 7, 10));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part3, part3, 11, 13));
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(part3, part3, 14, 15));

                        ICell totalTitleCell = emptyDataRow.GetCell(1);
                        totalTitleCell.CellStyle = totalStyle;
                        totalTitleCell.SetCellValue("金额总计");
                        ICell valueCell = emptyDataRow.GetCell(11);
                        valueCell.CellStyle = style;
                        valueCell.SetCellValue("总计  金额");
                        // The total goes in column 14, which is O, the column the formulas below
                        // refer to.
                        ICell formulaCell = emptyDataRow.GetCell(14);
                        formulaCell.CellStyle = priceStyle;
                        // Unlike the 客户详细报价表 branch, the range stops at emptyRow - 1. With
                        // tableStart 5 and emptyRow 20 it becomes SUM(O6:O19)/2, ending at
                        // zero-based row 18, the first spacer.
                        string formula = "SUM(O" + (tableStart + 1) + ":O" + (emptyRow - 1) + ")/2";
                        formulaCell.CellFormula = formula;                         //计算结算金额

                        ICell valueCell2 = part1DataRow.GetCell(1);
                        valueCell2.CellStyle = totalStyle;
                        valueCell2.SetCellValue("加收金额总计");
                        ICell valueCell3 = part1DataRow.GetCell(7);
                        valueCell3.CellStyle = style;
                        valueCell3.SetCellValue("加收  比例");
                        // Ratio in column J starts at 0, so the surcharge below is 0 until the
                        // cell is changed. A total of 1000 with a ratio of 0.1 gives 100.
                        ICell formulaCell2 = part1DataRow.GetCell(9);
                        formulaCell2.CellStyle = contentStyle;
                        formulaCell2.SetCellValue(0);

                        ICell valueCell4 = part1DataRow.GetCell(11);
                        valueCell4.CellStyle = style;
                        valueCell4.SetCellValue("加收  金额");
                        ICell formulaCell3 = part1DataRow.GetCell(14);
                        formulaCell3.CellStyle = priceStyle;
                        // Surcharge is total times the surcharge ratio. With emptyRow 20 and part1
                        // 21 it reads O21*J22.
                        string formula2 = "O" + (emptyRow + 1) + "*J" + (part1 + 1);
                        formulaCell3.CellFormula = formula2;

                        ICell valueCell5 = part2DataRow.GetCell(1);
                        valueCell5.CellStyle = totalStyle;
                        valueCell5.SetCellValue("VIP折扣后金额");
                        ICell valueCell6 = part2DataRow.GetCell(7);
                        valueCell6.CellStyle = style;
                        valueCell6.SetCellValue("折  扣  率");
                        // Discount rate also starts at 0 in column J of part2.
                        ICell formulaCell4 = part2DataRow.GetCell(9);
                        formulaCell4.CellStyle = contentStyle;
                        formulaCell4.SetCellValue(0);
                        ICell formulaCell5 = part2DataRow.GetCell(11);
                        formulaCell5.CellStyle = style;
                        formulaCell5.SetCellValue("折扣  金额");
                        ICell formulaCell6 = part2DataRow.GetCell(14);
                        formulaCell6.CellStyle = priceStyle;
                        // Discount amount is total times the rate, so 0.05 on 1000 gives 50. This
                        // cell holds the discount itself, not the price after it.
                        string formula3 = "O" + (emptyRow + 1) + "*J" + (part2 + 1);
                        formulaCell6.CellFormula = formula3;

                        // Last row carries only a title, a label and the receivable formula. Its
                        // 7–10 span stays empty.
                        ICell valueCell7 = part3DataRow.GetCell(1);
                        valueCell7.CellStyle = totalStyle;
                        valueCell7.SetCellValue("应收金额汇总");

                        ICell formulaCell7 = part3DataRow.GetCell(11);
                        formulaCell7.CellStyle = style;
                        formulaCell7.SetCellValue("应收  金额");

                        ICell formulaCell8 = part3DataRow.GetCell(14);
                        formulaCell8.CellStyle = priceStyle;
                        // Receivable is total plus surcharge minus discount. With emptyRow 20 the
                        // cells are O21+O22-O23, so 1000, 100 and 50 give 1050. Both ratios start
                        // at 0, so it equals the total until they are filled in.
                        string formula4 = "O" + (emptyRow + 1) + "+O" + (part1 + 1) + "-O" + (part2 + 1);
                        formulaCell8.CellFormula = formula4;
                    }

                }
                // Runs for every sheet, including names that got no totals block, and appends
                // after whatever row is now last.
                createTableReportDocumentRow(sheet, orderInfo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Styles a 23-point row with 17 cells (columns 0–16) and merges 1–5 and 6–7 without
        /// writing any values. The merge uses rowNum, not the row's own index, so the caller must
        /// pass the row's zero-based index. Column 0 gets no style; the caller's style goes to
        /// columns 1, 10, 14, 15 and 16.
        /// </summary>
        private static void createTableReportTotalRow(IRow row, int rowNum, ICellStyle style)
        {
            try
            {
                row.HeightInPoints = 23;

                // totalStyle carries the two-decimal format and is applied to columns 9 and 12.
                // valueStyle has no number format and covers the other labelled columns, 2–8, 11
                // and 13.
                ICellStyle totalStyle = row.Sheet.Workbook.CreateCellStyle();
                totalStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                totalStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;       //水平对齐
                totalStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;  //垂直对齐
                totalStyle.SetFont(fontSheetHead);
                totalStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");

                ICellStyle valueStyle = row.Sheet.Workbook.CreateCellStyle();
                valueStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                valueStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                valueStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                valueStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                valueStyle.SetFont(fontSheetHead);
                valueStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center; 

                int cOrder = 0;     //列索引  

                #region 建立表格列

                // cOrder is pre-incremented before each later CreateCell, so the cells land at
                // columns 0, 1, 2 … 16 in the order written.
                ICell dateTile = row.CreateCell(cOrder);

                ICell date = row.CreateCell(++cOrder);
                date.CellStyle = style;

                ICell hoildTitle = row.CreateCell(++cOrder);
                hoildTitle.CellStyle = valueStyle;

                ICell hoild = row.CreateCell(++cOrder);
                hoild.CellStyle = valueStyle;

                ICell designerTitle = row.CreateCell(++cOrder);
                designerTitle.CellStyle = valueStyle;

                ICell designer = row.CreateCell(++cOrder);
                designer.CellStyle = valueStyle;

                ICell managerTitle = row.CreateCell(++cOrder);
                managerTitle.CellStyle = valueStyle;

                ICell manager = row.CreateCell(++cOrder);
                manager.CellStyle = valueStyle;

                ICell chagerFirTitle = row.CreateCell(++cOrder);
                chagerFirTitle.CellStyle = valueStyle;

                ICell chagerFir = row.CreateCell(++cOrder);
                chagerFir.CellStyle = totalStyle;

                ICell auditorTitle = row.CreateCell(++cOrder);
                auditorTitle.CellStyle = style;

                ICell auditor = row.CreateCell(++cOrder);
                auditor.CellStyle = valueStyle;

                ICell chagerTitle = row.CreateCell(++cOrder);
                chagerTitle.CellStyle = totalStyle;

                ICell chager = row.CreateCell(++cOrder);
                chager.CellStyle = valueStyle;

                ICell customerTitle = row.CreateCell(++cOrder);
                customerTitle.CellStyle = style;

                ICell customer = row.CreateCell(++cOrder);
                customer.CellStyle = style; 

                ICell customersignTitle = row.CreateCell(++cOrder);
                customersignTitle.CellStyle = style;

                #endregion

                // These two spans do not overlap, which matters because the unsafe merge does not
                // check.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum, rowNum, 1, 5));
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum, rowNum, 6, 7));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 新增报价表最后一部分
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="orderInfo"></param>
        private static void createTableReportDocumentRow(ISheet sheet, OrderInfoDataModel orderInfo)
        {
            // Adds a two-row note band and two signature/contact rows below the current last row.
            // The 成品 sheets lay them out over columns 0–11; every other sheet uses columns 1–16.
            try
            {
                // Left-aligned wrapping style, so a long note breaks inside its merged two-row
                // band instead of running past it.
                ICellStyle style = sheet.Workbook.CreateCellStyle();
                style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                style.WrapText = true; 
                style.SetFont(fontSheetHead);
                style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;       //水平对齐
                style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;  //垂直对齐

                // The note takes the two rows at docStart and docStart + 1.
                // createTableEmptyDataRow must give them cells at the columns used by the merge
                // and by GetCell below.
                int docStart = sheet.LastRowNum + 1;
                IRow emptyRow = sheet.CreateRow(docStart);
                emptyRow.HeightInPoints = 23;
                createTableEmptyDataRow(emptyRow);

                // The second row is created by index rather than from LastRowNum. It still follows
                // directly, since docStart was the new last row.
                IRow emptyRow1 = sheet.CreateRow(docStart + 1);
                emptyRow1.HeightInPoints = 23;
                createTableEmptyDataRow(emptyRow1);

                //合并列
                //成品
                if (sheet.SheetName == "成品销售报价表" || sheet.SheetName == "成品出厂报价表")
                {
                    // Merge spans both rows vertically, giving the note 46 points of height (two
                    // rows of 23).
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart, docStart + 1, 0, 11));
                }
                else
                {
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart, docStart + 1, 1, 16));
                }

                //报价备注新增
                string document = "说明：1、柜身报价已包含五金结构配件价格。                   2、全国正品查询防伪维权热线（举报有奖）：4000-000-000";
                // The order's own Document text replaces the built-in note whenever it has any
                // non-whitespace character. Null, empty or blank text keeps the default.
                if (!string.IsNullOrWhiteSpace(orderInfo.Document))
                    document = orderInfo.Document; 
                ICell docCell = null;
                // The cell choice tests Contains("成品") while the merge above tests the two exact
                // names. The note therefore lands in the merge's top-left cell when both tests
                // agree, as they do for 成品销售报价表 and 成品出厂报价表.
                if(sheet.SheetName.Contains("成品"))
                {
                    docCell = emptyRow.GetCell(0);
                    docCell.CellStyle = style; 
                }
                else
                {
                    docCell = emptyRow.GetCell(1);
                    docCell.CellStyle = style; 
                }
                docCell.SetCellValue(document);

                // Because the note rows end at docStart + 1, this is docStart + 2.
                int docStart2 = sheet.LastRowNum + 1;
                IRow emptyRow2 = sheet.CreateRow(docStart2);
                emptyRow2.HeightInPoints = 23;
                createTableEmptyDataRow(emptyRow2);

                // 成品 layout: labels go in columns 0, 2 and 5. Columns 0, 1 and 2 stay single
                // cells, 3–4 and 7–11 are merged value spans, and the third label fills the 5–6
                // merge.
                if (sheet.SheetName.Contains("成品"))
                {
                    //合并列
                    ICell dateStyle = emptyRow2.GetCell(0);
                    ICell signStyle = emptyRow2.GetCell(2);
                    ICell timeStyle = emptyRow2.GetCell(5);
                    dateStyle.CellStyle = style;
                    signStyle.CellStyle = style;
                    timeStyle.CellStyle = style;

                    //参数设置
                    dateStyle.SetCellValue("安装日期");
                    signStyle.SetCellValue("客户签名");
                    timeStyle.SetCellValue("安装日期");
                    // Merges come after the values here. Either order works, since a merge does
                    // not clear the top-left cell.
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart2, docStart2, 3, 4));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart2, docStart2, 5, 6));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart2, docStart2, 7, 11));

                    // Second contact row repeats the first row's merges. Its extra label at column
                    // 7 sits at the start of the 7–11 span.
                    int docStart3 = sheet.LastRowNum + 1;
                    IRow emptyRow3 = sheet.CreateRow(docStart3);
                    emptyRow3.HeightInPoints = 23;
                    createTableEmptyDataRow(emptyRow3);

                    ICell dateStyle1 = emptyRow3.GetCell(0);
                    ICell adddressStyle = emptyRow3.GetCell(2);
                    ICell timeStyle1 = emptyRow3.GetCell(5);
                    ICell addressName = emptyRow3.GetCell(7);
                    dateStyle1.CellStyle = style;
                    adddressStyle.CellStyle = style;
                    timeStyle1.CellStyle = style;
                    addressName.CellStyle = style;

                    //参数设置
                    dateStyle1.SetCellValue("安装日期");
                    adddressStyle.SetCellValue("联系电话");
                    timeStyle1.SetCellValue("店面地址");
                    // The storefront address from the order is written as given into the 7–11
                    // span.
                    addressName.SetCellValue(orderInfo.StorefrontAddress);
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart3, docStart3, 3, 4));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart3, docStart3, 5, 6));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart3, docStart3, 7, 11));


                }
                else
                {
                    // Labels go in columns 1, 4 and 10. The merges 2–3, 4–5, 6–9, 10–11 and 12–16
                    // follow each label with a value span: 1 then 2–3, 4–5 then 6–9, 10–11 then
                    // 12–16.
                    ICell signCell = emptyRow2.GetCell(1);
                    ICell nameCell = emptyRow2.GetCell(4);
                    ICell tellCell = emptyRow2.GetCell(10);

                    signCell.CellStyle = style;
                    nameCell.CellStyle = style;
                    tellCell.CellStyle = style;

                    signCell = emptyRow2.GetCell(1);
                    nameCell = emptyRow2.GetCell(4);
                    tellCell = emptyRow2.GetCell(10);

                    //参数设置
                    signCell.SetCellValue("安装日期");
                    nameCell.SetCellValue("客户签名");
                    tellCell.SetCellValue("安装日期");
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart2, docStart2, 2, 3));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart2, docStart2, 4, 5));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart2, docStart2, 6, 9));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart2, docStart2, 10, 11));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart2, docStart2, 12, 16));

                    // Created one past the row above, so the two contact rows sit together at the
                    // foot of the sheet.
                    int docStart3 = sheet.LastRowNum + 1;
                    IRow emptyRow3 = sheet.CreateRow(docStart3);
                    emptyRow3.HeightInPoints = 23;
                    createTableEmptyDataRow(emptyRow3);

                    ICell signCell1 = emptyRow3.GetCell(1);
                    ICell nameCell1 = emptyRow3.GetCell(4);
                    ICell tellCell1 = emptyRow3.GetCell(10);
                    ICell adddressCell = emptyRow3.GetCell(12);

                    signCell1.CellStyle = style;
                    nameCell1.CellStyle = style;
                    tellCell1.CellStyle = style;
                    adddressCell.CellStyle = style;

                    signCell1 = emptyRow3.GetCell(1);
                    nameCell1 = emptyRow3.GetCell(4);
                    tellCell1 = emptyRow3.GetCell(10); 

                    //参数设置
                    signCell1.SetCellValue("安装日期");
                    nameCell1.SetCellValue("联系电话");
                    tellCell1.SetCellValue("店面地址");
                    // The address goes into column 12, the first cell of the 12–16 merge that
                    // follows the 店面地址 label in 10–11.
                    adddressCell.SetCellValue(orderInfo.StorefrontAddress);
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart3, docStart3, 2, 3));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart3, docStart3, 4, 5));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart3, docStart3, 6, 9));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart3, docStart3, 10, 11));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(docStart3, docStart3, 12, 16));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion 新报价表新增报价数据通用方法

        #region 新改报价导出，增加尾部   
        /// <summary>
        /// Creates a 23-point row with cells at columns 0–11 and then 12–16, styling only column
        /// 16. No values are written and nothing is merged. The style used there is neither a local
        /// nor a parameter, so it is a member of ExcelHelper.
        /// </summary>
        private static void createTableInstructionRow(IRow row)
        {
            try
            {
                row.HeightInPoints = 23;
                int cOrder = 0;     //列索引  

                #region 建立表格列
                ICell docCell = row.CreateCell(cOrder);

                ICell doc2Cell = row.CreateCell(++cOrder);

                ICell sign1Cell = row.CreateCell(++cOrder);

                ICell sign2Cell = row.CreateCell(++cOrder);

                ICell sign3Cell = row.CreateCell(++cOrder);

                ICell name1Cell = row.CreateCell(++cOrder);

                ICell name2Cell = row.CreateCell(++cOrder);

                ICell name3Cell = row.CreateCell(++cOrder);

                ICell tell1Cell = row.CreateCell(++cOrder);

                ICell tell2Cell = row.CreateCell(++cOrder);

                ICell tell3Cell = row.CreateCell(++cOrder);

                ICell tell4Cell = row.CreateCell(++cOrder);

                // Adds the five remaining columns, 12 to 16.
                if (row.Sheet.SheetName != "成品销售报价表" || row.Sheet.SheetName != "成品出厂报价表")
                {
                    ICell doc3Cell = row.CreateCell(12);

                    ICell doc4Cell = row.CreateCell(13);

                    ICell doc5Cell = row.CreateCell(14);

                    ICell doc6Cell = row.CreateCell(15);

                    ICell doc7Cell = row.CreateCell(16);
                    doc7Cell.CellStyle = style;
                }
                 
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 表格最后一行添加方法
        /// </summary>
        /// <param name="row">指定行</param>
        private static void createTableCustomerDateRow(IRow row, ICellStyle style)
        {
            // Finishes a closing row that must already be the sheet's last row, because every
            // merge below uses row.Sheet.LastRowNum rather than the row's own index. It creates 12
            // cells, or 17 for 客户详细报价表 and 出厂报价表, styles them, then merges and labels them by
            // sheet name.
            try
            {
                row.HeightInPoints = 23;
                int cOrder = 0;     //列索引  
                #region 建立表格列
                ICell sing0Cell = row.CreateCell(cOrder);

                ICell singCell = row.CreateCell(++cOrder);

                ICell address1Cell = row.CreateCell(++cOrder);

                ICell address2Cell = row.CreateCell(++cOrder);

                ICell address3Cell = row.CreateCell(++cOrder);

                ICell user1Cell = row.CreateCell(++cOrder);

                ICell user2Cell = row.CreateCell(++cOrder);

                ICell user3Cell = row.CreateCell(++cOrder);

                ICell tell1Cell = row.CreateCell(++cOrder);

                ICell tell2Cell = row.CreateCell(++cOrder);

                ICell tell3Cell = row.CreateCell(++cOrder);

                ICell tell4Cell = row.CreateCell(++cOrder);
                // count is the number of cells created and bounds the styling loops, so
                // row.Cells[i] never reads past the list.
                int count = 12;
                if (row.Sheet.SheetName == "客户详细报价表" || row.Sheet.SheetName == "出厂报价表")
                {
                    ICell addr1Cell = row.CreateCell(12);

                    ICell addr2Cell = row.CreateCell(13);

                    ICell addr3Cell = row.CreateCell(14);

                    ICell addr4Cell = row.CreateCell(15);

                    ICell addr5Cell = row.CreateCell(16);

                    count = 17;
                }

                // Both loops style every created cell. They differ only in which sheet skips
                // column 0: 客户详细报价表 in the first loop and 出厂报价表 in the second. The two 成品 sheets
                // and any other name style column 0 as well.
                if (row.Sheet.SheetName == "客户详细报价表" || row.Sheet.SheetName == "成品销售报价表")
                {

                    for (var i = 0; i < count; i++)
                    {
                        if (row.Sheet.SheetName == "客户详细报价表" && i == 0)
                            continue;
                        // Cells[i] is column i here because the cells were created at 0, 1, 2 …
                        // with no gaps.
                        var cell = row.Cells[i];
                        cell.CellStyle = style;
                    }
                }
                else
                {
                    for (var i = 0; i < count; i++)
                    {
                        if (row.Sheet.SheetName == "出厂报价表" && i == 0)
                            continue;
                        var cell = row.Cells[i];
                        cell.CellStyle = style;
                    }
                }

                #endregion

                // Sheet names not listed keep the styled cells but get no merges or labels. The 成品
                // cases stay within columns 0–11, matching the 12 cells they were given.
                switch (row.Sheet.SheetName)
                {
                    case "客户详细报价表":
                        row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 1, 2)); 
                        row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 3, 6));
                        row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 7, 9));
                        row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum,10,16));
                        row.Cells[1].SetCellValue("安装日期");
                        row.Cells[7].SetCellValue("客户签名");
                        break;
                    case "出厂报价表":
                        // The 制单时间 label sits alone in column 7 with its value span at 8–10. The
                        // 审单人 label fills the 11–12 merge, and columns 13–16 stay unmerged.
                        row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 1, 6));
                        row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 8, 10));
                        row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 11, 12));
                        row.Cells[7].SetCellValue("制单时间：");
                        row.Cells[11].SetCellValue("审单人：");
                        break;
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
        #endregion 新改报价导出，增加尾部

        /// <summary>
        /// Sets a centred page-numbering footer on the sheet. HSSFFooter.Page and NumPages are the
        /// field codes Excel replaces with the current page and the page count when printing.
        /// </summary>
        private static void SetFooter(ISheet sheet)
        {
            sheet.Footer.Center = "第 " + HSSFFooter.Page + " 页，共 " + HSSFFooter.NumPages + " 页";
        }
        #endregion
    }
}
