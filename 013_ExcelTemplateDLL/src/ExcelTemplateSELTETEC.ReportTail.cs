/*
 * Builds the bottom part of the quotation sheets in an NPOI workbook: padding rows, total rows
 * with live Excel formulas, a note row, signature and contact rows, and the page footer.
 * createTableReportTail is the entry point for the tail. It appends rows after the sheet's current
 * last row and ends by calling createTableReportDocumentRow, so both must run after the data table
 * has been written. The other row builders fill one row that the caller supplies. Most methods
 * branch on the sheet name, which decides column layout, merges and labels, and they share
 * class-level fonts, cell styles and the fontsize value used as a column index.
 */
using System;


using System.Linq;


using NPOI.SS.UserModel;

using NPOI.HSSF.UserModel;


using NPOI.HSSF.Util;

using NPOI.SS.Util;





namespace ExcelTemplateDLL

{
    /// <summary>

    /// 高档 Excel 模板

    /// </summary>

    public partial class ExcelTemplateSELTETEC

    {

        /// <summary>

        /// 生成报表底部总计行

        /// </summary>

        /// <param name="sheet"></param>

        /// <param name="tableStart">数据列表的起始行索引</param>

        /// <param name="orderInfo"></param>

        private static void createTableReportTail(ISheet sheet, int tableStart, DataModel.DataModel.OrderInfoDataModel orderInfo)

        {

            // Appends, in order, two merged blank rows, then the total rows for 客户详细报价表 and 出厂报价表,
            // and finally the note and signature rows. Each new row goes at sheet.LastRowNum + 1,
            // so the rows stack directly under whatever the caller has already written. Any other
            // sheet name gets only the blank rows and the note rows. The catch hands the exception
            // back to the caller.
            try

            {



                //边框上下左右统一样式

                ICellStyle style = sheet.Workbook.CreateCellStyle();

                // Three styles are created on each call. style uses the heading font, centred text
                // and a 0.00 number format for captions. contentStyle uses the content font for
                // the rate cells. lastStyle is the left-aligned heading style for row captions in
                // the factory layout. CreateCellStyle adds a new style to the workbook each time,
                // so repeated calls grow the workbook's style table.
                style.BorderBottom = BorderStyle.Thin;

                style.BorderLeft = BorderStyle.Thin;

                style.BorderRight = BorderStyle.Thin;

                style.BorderTop = BorderStyle.Thin;

                style.SetFont(fontSheetHead);

                style.Alignment = HorizontalAlignment.Center;

                style.VerticalAlignment = VerticalAlignment.Center;

                // Built-in format "0.00" shows numbers with two decimals. It only affects numeric
                // cells, so text captions in this style display unchanged.
                style.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");



                ICellStyle contentStyle = sheet.Workbook.CreateCellStyle();

                contentStyle.BorderBottom = BorderStyle.Thin;

                contentStyle.BorderLeft = BorderStyle.Thin;

                contentStyle.BorderRight = BorderStyle.Thin;

                contentStyle.BorderTop = BorderStyle.Thin;

                contentStyle.SetFont(fontContent);

                contentStyle.Alignment = HorizontalAlignment.Center;

                contentStyle.VerticalAlignment = VerticalAlignment.Center;

                contentStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");



                ICellStyle lastStyle = sheet.Workbook.CreateCellStyle();

                lastStyle.BorderBottom = BorderStyle.Thin;

                lastStyle.BorderLeft = BorderStyle.Thin;

                lastStyle.BorderRight = BorderStyle.Thin;

                lastStyle.BorderTop = BorderStyle.Thin;

                lastStyle.SetFont(fontSheetHead);

                lastStyle.Alignment = HorizontalAlignment.Left;

                lastStyle.VerticalAlignment = VerticalAlignment.Center;



                //创建空行

                int emptyRowNum = sheet.LastRowNum + 1;

                // LastRowNum is the zero-based index of the last existing row, so LastRowNum + 1
                // is the first free row; if the table ends at index 17, the blank row lands at 18.
                IRow emptyRow = sheet.CreateRow(emptyRowNum);

                createTableEmptyDataRow(emptyRow);

                // Merges columns 1 to 16 of the blank row into one cell, leaving column 0 out.
                // AddMergedRegionUnsafe adds the region without NPOI's overlap check, so the
                // merged ranges written here must not collide with one another.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRowNum, emptyRowNum, 1, 16));



                // Recomputed from LastRowNum after the first blank row was created, so the second
                // padding row sits directly beneath it.
                emptyRowNum = sheet.LastRowNum + 1;

                IRow row18 = sheet.CreateRow(emptyRowNum);//padding 空行

                createTableEmptyDataRow(row18);

                sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRowNum, emptyRowNum, 1, 16));

                // Only the two full quotation sheets get total rows. Because the names are
                // compared exactly, a 成品 sheet goes straight to the document rows.
                if (sheet.SheetName == "客户详细报价表" || sheet.SheetName == "出厂报价表")

                {

                    //创建报价数据表格行

                    int reportRow1 = sheet.LastRowNum + 1;

                    // All three rows are created before any formula is built, because the formulas
                    // below embed their indices. reportRow1 holds the total, reportRow2 the
                    // deposit or surcharge line, and reportRow3 the balance or discount line.
                    IRow totalPriceRow = sheet.CreateRow(reportRow1);

                    totalPriceRow.HeightInPoints = 23;

                    // Cells are read back later with GetCell, which in NPOI returns null for a
                    // column that was never created. This call therefore has to produce every
                    // column that the labels and formulas below use.
                    createTableEmptyDataRow(totalPriceRow);



                    int reportRow2 = sheet.LastRowNum + 1;

                    IRow depositRow = sheet.CreateRow(reportRow2);

                    depositRow.HeightInPoints = 23;

                    createTableEmptyDataRow(depositRow);



                    int reportRow3 = sheet.LastRowNum + 1;

                    IRow agRow = sheet.CreateRow(reportRow3);

                    agRow.HeightInPoints = 23;

                    createTableEmptyDataRow(agRow);



                    if (sheet.SheetName == "客户详细报价表")

                    {

                        // The total row merges columns 1 to fontsize and 14 to 15. The amount
                        // written at column 14 spans two cells, while the caption sits alone at
                        // column 13.
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow1, reportRow1, 1, fontsize));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow1, reportRow1, 14, 15));



                        // The deposit and balance rows share one layout: a value area over 2–10, a
                        // note caption merged from 11, and note content over 13–16.
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow2, reportRow2, 2, 10));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow2, reportRow2, 11, fontsize));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow2, reportRow2, 13, 16));



                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow3, reportRow3, 2, 10));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow3, reportRow3, 11, fontsize));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow3, reportRow3, 13, 16));



                        // Column 13 holds the caption 合计. The amount goes in column 14 (Excel
                        // column O), the same column the data table's amounts are summed from.
                        ICell cell = totalPriceRow.GetCell(13);

                        cell.CellStyle = style;

                        cell.SetCellValue("合计");



                        ICell cell1 = totalPriceRow.GetCell(14);

                        cell1.CellStyle = priceStyle2;

                        // Excel rows are one-based while NPOI indices are zero-based. So
                        // tableStart + 1 is the Excel row of the table's first row, and reportRow1
                        // read as an Excel row is the row just above the total row. With
                        // tableStart = 5 and reportRow1 = 20, the formula is SUM(O6:O20)/2. It
                        // sums zero-based rows 5 to 19, ending on the second padding row, and
                        // halves the result.
                        string toltalFormula = "SUM(O" + (tableStart + 1).ToString() + ":O" + reportRow1.ToString() + ")/2";

                        cell1.CellFormula = toltalFormula;



                        ICell cell2 = depositRow.GetCell(1);

                        cell2.CellStyle = style;

                        cell2.SetCellValue("定金");



                        ICell cell3 = depositRow.GetCell(2);

                        cell3.CellStyle = priceStyle2;

                        // The deposit is written as 0. The balance formula below reads this cell,
                        // so a value typed here in Excel changes the balance.
                        cell3.SetCellValue(0);



                        // The 备注 captions start the 11–fontsize merge, and the empty strings at
                        // column 13 give the 13–16 note area its bordered style.
                        ICell cell4 = depositRow.GetCell(11);

                        cell4.CellStyle = style;

                        cell4.SetCellValue("备注");



                        ICell cell5 = depositRow.GetCell(13);

                        cell5.CellStyle = style;

                        cell5.SetCellValue("");



                        ICell cell6 = agRow.GetCell(1);

                        cell6.CellStyle = style;

                        cell6.SetCellValue("应交货款");



                        ICell cell7 = agRow.GetCell(2);

                        cell7.CellStyle = priceStyle2;

                        // Balance is the total minus the deposit, both taken by cell reference.
                        // With reportRow1 = 20 and reportRow2 = 21, this gives O21-C22: the amount
                        // in column 14 of the total row minus the deposit in column 2 of the
                        // deposit row.
                        string agFormula = "O" + (reportRow1 + 1).ToString() + "-C" + (reportRow2 + 1).ToString();

                        cell7.CellFormula = agFormula;



                        ICell cell8 = agRow.GetCell(11);

                        cell8.CellStyle = style;

                        cell8.SetCellValue("备注");



                        ICell cell9 = agRow.GetCell(13);

                        cell9.CellStyle = style;

                        cell9.SetCellValue("");



                    }

                    else

                    {

                        //创建增收数据表格行

                        int reportRow4 = sheet.LastRowNum + 1;

                        // The factory layout needs a fourth row for the amount receivable,
                        // appended directly after the three shared rows.
                        IRow plusTotalPriceRow = sheet.CreateRow(reportRow4);

                        plusTotalPriceRow.HeightInPoints = 23;

                        createTableEmptyDataRow(plusTotalPriceRow);



                        // All four rows use the same grid: caption over 1–6, amount caption over
                        // 11–13 and amount over 14–15. The two middle rows split 7–10 into a rate
                        // caption (7–8) and a rate (9–10). The total and receivable rows merge
                        // 7–10 whole because they carry no rate.
                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow1, reportRow1, 1, 6));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow1, reportRow1, 7, 10));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow1, reportRow1, 11, 13));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow1, reportRow1, 14, 15));



                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow2, reportRow2, 1, 6));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow2, reportRow2, 7, 8));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow2, reportRow2, 9, 10));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow2, reportRow2, 11, 13));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow2, reportRow2, 14, 15));



                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow3, reportRow3, 1, 6));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow3, reportRow3, 7, 8));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow3, reportRow3, 9, 10));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow3, reportRow3, 11, 13));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow3, reportRow3, 14, 15));



                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow4, reportRow4, 1, 6));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow4, reportRow4, 7, 10));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow4, reportRow4, 11, 13));

                        sheet.AddMergedRegionUnsafe(new CellRangeAddress(reportRow4, reportRow4, 14, 15));



                        // Row captions here use the left-aligned lastStyle at column 1 and the
                        // centred style at column 11. Amounts in column 14 use the class-level
                        // priceStyle rather than the priceStyle2 used in the customer layout.
                        ICell hjsjhj_lable = totalPriceRow.GetCell(1);

                        hjsjhj_lable.CellStyle = lastStyle;

                        hjsjhj_lable.SetCellValue("金额总计");



                        ICell zjze_lable = totalPriceRow.GetCell(11);

                        zjze_lable.CellStyle = style;

                        zjze_lable.SetCellValue("总计  金额");



                        ICell hjsjhj_value = totalPriceRow.GetCell(14);

                        hjsjhj_value.CellStyle = priceStyle;

                        // Unlike the customer layout, the range ends at Excel row reportRow1 - 1.
                        // With tableStart = 5 and reportRow1 = 20, this reads SUM(O6:O19)/2,
                        // covering zero-based rows 5 to 18 and stopping on the first padding row.
                        string hjsjhjFormula = "SUM(O" + (tableStart + 1).ToString() + ":O" + (reportRow1 - 1).ToString() + ")/2";

                        hjsjhj_value.CellFormula = hjsjhjFormula;



                        ICell mxps_lable = depositRow.GetCell(1);

                        mxps_lable.CellStyle = lastStyle;

                        mxps_lable.SetCellValue("加收金额总计");



                        ICell mxpsbl_lable = depositRow.GetCell(7);

                        mxpsbl_lable.CellStyle = style;

                        mxpsbl_lable.SetCellValue("加收  比例");



                        ICell mxpsbl_value = depositRow.GetCell(9);

                        // The surcharge rate at column 9 (Excel column J) is written as 0, and the
                        // surcharge formula multiplies by it.
                        mxpsbl_value.CellStyle = contentStyle;

                        mxpsbl_value.SetCellValue(0);



                        ICell zjze_lable_2 = depositRow.GetCell(11);

                        zjze_lable_2.CellStyle = style;

                        zjze_lable_2.SetCellValue("加收  金额");



                        ICell zjze_value = depositRow.GetCell(14);

                        zjze_value.CellStyle = priceStyle;

                        // Surcharge is the total times the rate. With reportRow1 = 20 and
                        // reportRow2 = 21, this is O21*J22. A rate of 0.05 adds five percent; with
                        // the written 0 the surcharge stays 0 until the rate is edited.
                        string zjzeFormulaStr = "O" + (reportRow1 + 1).ToString() + "*J" + (reportRow2 + 1).ToString();

                        zjze_value.CellFormula = zjzeFormulaStr;



                        ICell VIPzkhje_lable = agRow.GetCell(1);

                        VIPzkhje_lable.CellStyle = lastStyle;

                        VIPzkhje_lable.SetCellValue("VIP折扣后金额");



                        ICell zkl_lable = agRow.GetCell(7);

                        zkl_lable.CellStyle = style;

                        zkl_lable.SetCellValue("折  扣  率");



                        ICell zkl_value = agRow.GetCell(9);

                        zkl_value.CellStyle = contentStyle;

                        zkl_value.SetCellValue(0);



                        ICell zkje_lable = agRow.GetCell(11);

                        zkje_lable.CellStyle = style;

                        zkje_lable.SetCellValue("折扣  金额");



                        ICell zkje_value = agRow.GetCell(14);

                        zkje_value.CellStyle = priceStyle;

                        // Discount amount is the total times the discount rate in column J of the
                        // discount row, for example O21*J23 when reportRow3 = 22.
                        string zkjeStr = "O" + (reportRow1 + 1).ToString() + "*J" + (reportRow3 + 1).ToString();

                        zkje_value.CellFormula = zkjeStr;



                        ICell yx_lable = plusTotalPriceRow.GetCell(1);

                        yx_lable.CellStyle = lastStyle;

                        yx_lable.SetCellValue("应收金额汇总");



                        ICell ys_lable = plusTotalPriceRow.GetCell(11);

                        ys_lable.CellStyle = style;

                        ys_lable.SetCellValue("应收  金额");



                        ICell ys_value = plusTotalPriceRow.GetCell(14);

                        ys_value.CellStyle = priceStyle;

                        // Receivable is total plus surcharge minus discount, each read from column
                        // O: O21+O22-O23 for rows 20 to 22. With a total of 1000, a surcharge rate
                        // of 0.1 and a discount rate of 0.2, this gives 1000 + 100 − 200 = 900.
                        string ysStr = "O" + (reportRow1 + 1).ToString() + "+O" + (reportRow2 + 1).ToString() + "-O" + (reportRow3 + 1).ToString();

                        ys_value.CellFormula = ysStr;

                    }

                }

                // Called last so the note and signature rows land below the totals, since it also
                // appends after LastRowNum. orderInfo must not be null, because its Document
                // property is read there.
                createTableReportDocumentRow(sheet, orderInfo);

            }

            catch (Exception e)

            {

                throw (e);

            }

        }

        /// <summary>

        /// 生成报表数据底部第一行（带统计）

        /// </summary>

        /// <param name="row"></param>

        /// <param name="rowNum">数据行索引</param>

        /// <param name="style"></param>

        private static void createTableReportTotalRow(IRow row, int rowNum, ICellStyle style)

        {

            // Fills the given row with 17 cells, columns 0 to 16, and merges columns 1–5 and 6–7.
            // rowNum is used only for the merges, so it has to equal the row's own index or the
            // merges land on another row. Column 0 gets no style, and the passed style goes to
            // columns 1, 10, 14, 15 and 16.
            try

            {

                row.HeightInPoints = 23;



                // totalStyle adds the two-decimal number format and is used for columns 9 and 12.
                // The local priceStyle hides the class-level priceStyle inside this method; it has
                // borders and the heading font but no number format.
                ICellStyle totalStyle = row.Sheet.Workbook.CreateCellStyle();

                totalStyle.BorderBottom = BorderStyle.Thin;

                totalStyle.BorderLeft = BorderStyle.Thin;

                totalStyle.BorderRight = BorderStyle.Thin;

                totalStyle.BorderTop = BorderStyle.Thin;

                totalStyle.Alignment = HorizontalAlignment.Center;

                totalStyle.VerticalAlignment = VerticalAlignment.Center;

                totalStyle.SetFont(fontSheetHead);

                totalStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");



                ICellStyle priceStyle = row.Sheet.Workbook.CreateCellStyle();

                priceStyle.BorderBottom = BorderStyle.Thin;

                priceStyle.BorderLeft = BorderStyle.Thin;

                priceStyle.BorderRight = BorderStyle.Thin;

                priceStyle.BorderTop = BorderStyle.Thin;

                priceStyle.SetFont(fontSheetHead);

                priceStyle.Alignment = HorizontalAlignment.Center;



                //创建单元格

                ICell cellA = row.CreateCell(0);//空白

                ICell cellB = row.CreateCell(1);



                //为商标列设置单元格格式

                cellB.CellStyle = style;



                //创建单元格

                ICell cellC = row.CreateCell(2);

                cellC.CellStyle = priceStyle;



                ICell cellD = row.CreateCell(3);

                cellD.CellStyle = priceStyle;



                ICell cellE = row.CreateCell(4);

                cellE.CellStyle = priceStyle;



                ICell cellF = row.CreateCell(5);

                cellF.CellStyle = priceStyle;



                ICell cellG = row.CreateCell(6);

                cellG.CellStyle = priceStyle;



                ICell cellH = row.CreateCell(7);

                cellH.CellStyle = priceStyle;





                ICell cellI = row.CreateCell(8);

                cellI.CellStyle = priceStyle;



                ICell cellJ = row.CreateCell(9);

                cellJ.CellStyle = totalStyle;



                ICell cellK = row.CreateCell(10);

                cellK.CellStyle = style;



                ICell cellL = row.CreateCell(11);

                cellL.CellStyle = priceStyle;



                ICell cellM = row.CreateCell(12);

                cellM.CellStyle = totalStyle;



                ICell cellN = row.CreateCell(13);

                cellN.CellStyle = priceStyle;



                ICell cellO = row.CreateCell(14);

                cellO.CellStyle = style;



                ICell cellP = row.CreateCell(15);

                cellP.CellStyle = style;



                ICell cellQ = row.CreateCell(16);

                cellQ.CellStyle = style;



                // Excel shows only the top-left cell's value in a merged area, so values for these
                // merges belong in columns 1 and 6.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum, rowNum, 1, 5));

                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNum, rowNum, 6, 7));



            }

            catch (Exception e)

            {

                throw (e);

            }

        }

        /// <summary>

        /// 生成报表数据底部文档备注说明行

        /// </summary>

        /// <param name="sheet"></param>

        /// <param name="orderInfo"></param>

        private static void createTableReportDocumentRow(ISheet sheet, DataModel.DataModel.OrderInfoDataModel orderInfo)

        {

            // Appends a two-row note block, then a signature row and a contact row. The 成品 sheets
            // use columns 0–11 and the others use 1–16, so every cell index and merge differs
            // between the two branches. orderInfo.Document replaces the default note when it is
            // not blank, and orderInfo.StorefrontAddress fills the address cell.
            try

            {

                //边框上下左右统一样式

                ICellStyle style = sheet.Workbook.CreateCellStyle();

                style.BorderBottom = BorderStyle.Thin;

                style.BorderLeft = BorderStyle.Thin;

                style.BorderRight = BorderStyle.Thin;

                style.BorderTop = BorderStyle.Thin;

                // WrapText lets the long note wrap inside the two-row merged cell instead of
                // running past it.
                style.WrapText = true;

                style.SetFont(fontSheetHead);

                style.Alignment = HorizontalAlignment.Left;

                style.VerticalAlignment = VerticalAlignment.Center;







                //创建空行

                int emptyRowNum = sheet.LastRowNum + 1;

                // emptyRow and emptyRow1 are created at consecutive indices and merged vertically
                // below. This gives the note two rows of 23 points each, 46 points in total.
                IRow emptyRow = sheet.CreateRow(emptyRowNum);

                emptyRow.HeightInPoints = 23;

                createTableEmptyDataRow(emptyRow);



                IRow emptyRow1 = sheet.CreateRow(emptyRowNum + 1);//padding 空行

                emptyRow1.HeightInPoints = 23;

                createTableEmptyDataRow(emptyRow1);

                // The merge is chosen by exact name, while the cell below is chosen by
                // Contains("成品"). The two agree for 成品销售报价表 and 成品出厂报价表.
                if (sheet.SheetName == "成品销售报价表" || sheet.SheetName == "成品出厂报价表")

                {

                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRowNum, emptyRowNum + 1, 0, 11));

                }

                else

                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRowNum, emptyRowNum + 1, 1, 16));



                string document = "说明：1、柜身报价已包含五金结构配件价格。                   2、全国正品查询防伪维权热线（举报有奖）：4000-000-000";

                // IsNullOrWhiteSpace treats null, empty and blank-only text alike, so the default
                // note is kept unless Document has visible characters.
                if (!string.IsNullOrWhiteSpace(orderInfo.Document)) document = orderInfo.Document;

                ICell cell = null;

                // The note goes into the top-left cell of the merge: column 0 for 成品 sheets and
                // column 1 otherwise.
                if (sheet.SheetName.Contains("成品"))

                {

                    cell = emptyRow.GetCell(0);

                    cell.CellStyle = style;

                }

                else

                {

                    cell = emptyRow.GetCell(1);

                    cell.CellStyle = style;

                }

                cell.SetCellValue(document);





                // Read from LastRowNum again, which now points at emptyRow1, so the signature row
                // follows the note block.
                int emptyRow2Num = sheet.LastRowNum + 1;

                IRow emptyRow2 = sheet.CreateRow(emptyRow2Num);//padding 空行

                emptyRow2.HeightInPoints = 23;

                createTableEmptyDataRow(emptyRow2);



                // 成品 layout puts captions at columns 0, 2 and 5, with merges over 3–4, 5–6 and
                // 7–11. The contact row repeats this grid and writes the storefront address at
                // column 7, the start of the 7–11 merge.
                if (sheet.SheetName.Contains("成品"))

                {

                    ICell cell3 = emptyRow2.GetCell(0);

                    ICell cell4 = emptyRow2.GetCell(2);

                    ICell cell5 = emptyRow2.GetCell(5);

                    cell3.CellStyle = style;

                    cell4.CellStyle = style;

                    cell5.CellStyle = style;

                    cell3.SetCellValue("安装日期");

                    cell4.SetCellValue("客户签名");

                    cell5.SetCellValue("安装日期");

                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow2Num, emptyRow2Num, 3, 4));

                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow2Num, emptyRow2Num, 5, 6));

                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow2Num, emptyRow2Num, 7, 11));



                    int emptyRow3Num = sheet.LastRowNum + 1;

                    IRow emptyRow3 = sheet.CreateRow(emptyRow3Num);//padding 空行

                    emptyRow3.HeightInPoints = 23;

                    createTableEmptyDataRow(emptyRow3);



                    ICell cell6_1 = emptyRow3.GetCell(0);

                    ICell cell6 = emptyRow3.GetCell(2);

                    ICell cell7 = emptyRow3.GetCell(5);

                    ICell cell8 = emptyRow3.GetCell(7);

                    cell6_1.CellStyle = style;

                    cell6.CellStyle = style;

                    cell7.CellStyle = style;

                    cell8.CellStyle = style;

                    cell6_1.SetCellValue("安装日期");

                    cell6.SetCellValue("联系电话");

                    cell7.SetCellValue("店面地址");

                    cell8.SetCellValue(orderInfo.StorefrontAddress);

                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow3Num, emptyRow3Num, 3, 4));

                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow3Num, emptyRow3Num, 5, 6));

                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow3Num, emptyRow3Num, 7, 11));

                }

                else

                {

                    // Wider layout puts captions at 1, 4 and 10 with merges over 2–3, 4–5, 6–9,
                    // 10–11 and 12–16, so each caption is followed by an empty merged area.
                    ICell cell3 = emptyRow2.GetCell(1);

                    ICell cell4 = emptyRow2.GetCell(4);

                    ICell cell5 = emptyRow2.GetCell(10);



                    cell3.CellStyle = style;

                    cell4.CellStyle = style;

                    cell5.CellStyle = style;



                    cell3 = emptyRow2.GetCell(1);

                    cell4 = emptyRow2.GetCell(4);

                    cell5 = emptyRow2.GetCell(10);



                    cell3.SetCellValue("安装日期");

                    cell4.SetCellValue("客户签名");

                    cell5.SetCellValue("安装日期");



                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow2Num, emptyRow2Num, 2, 3));

                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow2Num, emptyRow2Num, 4, 5));

                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow2Num, emptyRow2Num, 6, 9));

                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow2Num, emptyRow2Num, 10, 11));

                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow2Num, emptyRow2Num, 12, 16));





                    int emptyRow3Num = sheet.LastRowNum + 1;

                    IRow emptyRow3 = sheet.CreateRow(emptyRow3Num);//padding 空行

                    emptyRow3.HeightInPoints = 23;

                    createTableEmptyDataRow(emptyRow3);



                    // The contact row reuses the same grid and writes the address at column 12,
                    // the start of the 12–16 merge.
                    ICell cell6 = emptyRow3.GetCell(1);

                    ICell cell7 = emptyRow3.GetCell(4);

                    ICell cell8 = emptyRow3.GetCell(10);

                    ICell cell9 = emptyRow3.GetCell(12);

                    cell6.CellStyle = style;

                    cell7.CellStyle = style;

                    cell8.CellStyle = style;

                    cell9.CellStyle = style;



                    cell6 = emptyRow3.GetCell(1);

                    cell7 = emptyRow3.GetCell(4);

                    cell8 = emptyRow3.GetCell(10);



                    cell6.SetCellValue("安装日期");

                    cell7.SetCellValue("联系电话");

                    cell8.SetCellValue("店面地址");

                    cell9.SetCellValue(orderInfo.StorefrontAddress);



                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow3Num, emptyRow3Num, 2, 3));

                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow3Num, emptyRow3Num, 4, 5));

                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow3Num, emptyRow3Num, 6, 9));

                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow3Num, emptyRow3Num, 10, 11));

                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRow3Num, emptyRow3Num, 12, 16));

                }

            }

            catch (Exception e)

            {

                throw (e);

            }

        }

        /// <summary>

        /// 生成报表数据底部防伪说明行

        /// </summary>

        /// <param name="row"></param>

        private static void createTableInstructionRow(IRow row)

        {

            // Creates unstyled cells 0 to 11. For sheets other than the two 成品 sheets, it also
            // creates cells 12 to 16 and gives only column 16 the class-level style.
            try

            {

                row.HeightInPoints = 23;

                //创建单元格

                ICell cellA = row.CreateCell(0);//编号

                ICell cellB = row.CreateCell(1);//图片

                ICell cellC = row.CreateCell(2);//数量

                ICell cellD = row.CreateCell(3);//型号

                ICell cellE = row.CreateCell(4);//颜色

                ICell cellF = row.CreateCell(5);//规格

                ICell cellG = row.CreateCell(6);//材质

                ICell cellH = row.CreateCell(7);//玻璃材质

                ICell cellI = row.CreateCell(8);//厚度

                ICell cellJ = row.CreateCell(9);//单价

                ICell cellK = row.CreateCell(10);//升高

                ICell cellL = row.CreateCell(11);//备注

                if (row.Sheet.SheetName != "成品销售报价表" && row.Sheet.SheetName != "成品出厂报价表")

                {

                    ICell cellM = row.CreateCell(12);//天花线条

                    ICell cellN = row.CreateCell(13);//地面线条

                    ICell cellO = row.CreateCell(14);//小计

                    ICell cellP = row.CreateCell(15);//折扣

                    ICell cellQ = row.CreateCell(16);//金额

                    cellQ.CellStyle = style;

                }

            }

            catch (Exception e)

            {

                throw (e);

            }

        }

        /// <summary>

        /// 生成表格日期底部行

        /// </summary>

        /// <param name="row"></param>

        /// <param name="style"></param>

        private static void createTableCustomerDateRow(IRow row, ICellStyle style)

        {

            try

            {

                // Builds the date and signature row in four steps: create the cells, apply the
                // passed style, merge by sheet name, and write the captions. The merges use
                // row.Sheet.LastRowNum rather than the row's own index, so the row passed in must
                // be the sheet's last row when this runs.
                row.HeightInPoints = 23;

                //创建单元格

                ICell cellA = row.CreateCell(0);

                ICell cellB = row.CreateCell(1);

                ICell cellC = row.CreateCell(2);

                ICell cellD = row.CreateCell(3);

                ICell cellE = row.CreateCell(4);

                ICell cellF = row.CreateCell(5);

                ICell cellG = row.CreateCell(6);

                ICell cellH = row.CreateCell(7);

                ICell cellI = row.CreateCell(8);

                ICell cellJ = row.CreateCell(9);

                ICell cellK = row.CreateCell(10);

                ICell cellL = row.CreateCell(11);

                // cellNum bounds the styling loop. It is 17 for the two full sheets, which also
                // get columns fontsize and 13–16, and fontsize otherwise.
                int cellNum = fontsize;

                if (row.Sheet.SheetName == "客户详细报价表" || row.Sheet.SheetName == "出厂报价表")

                {

                    ICell cellM = row.CreateCell(fontsize);

                    ICell cellN = row.CreateCell(13);

                    ICell cellO = row.CreateCell(14);

                    ICell cellP = row.CreateCell(15);

                    ICell cellQ = row.CreateCell(16);

                    cellNum = 17;

                }

                // Both loops style each cell from position 0 to cellNum − 1 and differ only in
                // which sheet skips position 0. 客户详细报价表 skips it in the first loop and 出厂报价表 in
                // the second, while the 成品 sheets style it. row.Cells[i] requires the row to hold
                // at least cellNum cells.
                if (row.Sheet.SheetName == "客户详细报价表" || row.Sheet.SheetName == "成品销售报价表")

                {



                    for (int i = 0; i < cellNum; i++)

                    {

                        if (row.Sheet.SheetName == "客户详细报价表" && i == 0)

                        {

                            continue;

                        }

                        ICell cell = row.Cells[i];

                        cell.CellStyle = style;

                    }

                }

                else

                {



                    for (int i = 0; i < cellNum; i++)

                    {

                        if (row.Sheet.SheetName == "出厂报价表" && i == 0)

                        {

                            continue;

                        }

                        ICell cell = row.Cells[i];

                        cell.CellStyle = style;

                    }





                }

                // The customer sheet writes 安装日期 at column 1 and 客户签名 at column 7, each the first
                // cell of its merge. The factory sheet leaves 1–6 merged and empty, and puts 制单时间：
                // at 7 and 审单人： at 11.
                if (row.Sheet.SheetName == "客户详细报价表")

                {



                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 1, 2));

                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 3, 6));

                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 7, 9));

                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 10, 16));

                    row.Cells[1].SetCellValue("安装日期");

                    row.Cells[7].SetCellValue("客户签名");

                }

                else if (row.Sheet.SheetName == "出厂报价表")

                {

                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 1, 6));

                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 8, 10));

                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 11, 12));

                    row.Cells[7].SetCellValue("制单时间：");

                    row.Cells[11].SetCellValue("审单人：");

                }

                else if (row.Sheet.SheetName == "成品销售报价表")

                {

                    // The two 成品 sheets share one grid, with merges over 0–4, 6–7, 8–9 and 10–11
                    // and captions at columns 5 and 8. The sales sheet asks for date and
                    // signature, and the factory sheet for preparation time and reviewer.
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 0, 4));

                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 6, 7));

                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 8, 9));

                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 10, 11));

                    row.Cells[5].SetCellValue("安装日期");

                    row.Cells[8].SetCellValue("客户签名");

                }

                else if (row.Sheet.SheetName == "成品出厂报价表")

                {

                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 0, 4));

                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 6, 7));

                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 8, 9));

                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 10, 11));

                    row.Cells[5].SetCellValue("制单时间：");

                    row.Cells[8].SetCellValue("审单人：");

                }

            }

            catch (Exception e)

            {

                throw (e);

            }

        }







        /// <summary>

        /// 设置excel footer

        /// </summary>

        /// <param name="sheet"></param>

        private static void SetFooter(ISheet sheet)

        {

            // HSSFFooter.Page and NumPages are Excel field codes replaced at print time by the
            // current page and the page count, giving text such as 第 2 页，共 5 页.
            sheet.Footer.Center = "第 " + HSSFFooter.Page + " 页，共 " + HSSFFooter.NumPages + " 页";

        }

    }

}
