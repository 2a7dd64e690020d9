/*
 * Builds the finished-furniture (成品家具) section of an NPOI worksheet on twelve columns A–L. The
 * first method writes rows in order: a caption row, the order details, a spacer, a title row, a
 * header row, and one data row per ComposeGroup and then per GoodsData. It finishes with two
 * spacer rows, a total row and the report-document rows. Every helper gets its row index from
 * sheet.LastRowNum instead of the row it was given, so each row must be created just before the
 * helper that fills it, and rows must be added strictly in order. The helpers share the class's
 * static fonts and priceStyle, and most of them create a new bordered cell style on each call.
 */
using System;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using DataModel.DataModel;
using System.Collections.Generic;
using DataModel.DocumentStructModel;
using NPOI.HSSF.Model;
using System.Drawing;

namespace ExcelTemplateDLL
{
    #region Excel模板生成类
    /// <summary>
    /// Excel模板生成
    /// </summary>
    public partial class ExcelTemplateSELTETEC
    {
        #region 成品家具制表方法
        /// <summary>
        /// 制作成品家具制表方法
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="goodDataList"></param>
        /// <param name="ofsDataList"></param>
        /// <param name="orderInfo"></param>
        private static void createExcelSheetFinshProduct(ISheet sheet, GoodsList goodDataList, List<DataModel.DocumentStructModel.ComposeGroup> ofsDataList, OrderInfoDataModel orderInfo)
        {
            try
            {
                // Unlike every later step, this takes LastRowNum itself rather than LastRowNum +
                // 1, so the caption goes on the sheet's current last row index instead of the row
                // after it.
                int rowIndex = sheet.LastRowNum;
                IRow row1 = sheet.CreateRow(rowIndex);
                createTableCaption2(row1);
                // The caption is split into three merged blocks, A:B, C:E and F:L, which together
                // cover the same twelve columns as the rest of the section.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 2, 4));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 5, 11));
                ////订单内容
                int orderRow = sheet.LastRowNum + 1;
                createTableTheOrderF(sheet, orderRow, orderInfo);
                ////空白行
                int emptyRowone = sheet.LastRowNum + 1;
                // This spacer row uses the content-font style from the one-argument overload and
                // is merged across A:L.
                IRow emptyRow = sheet.CreateRow(emptyRowone);
                createFinshProductEmptyRow(emptyRow);
                emptyRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRowone, emptyRowone, 0, 11));
                ////合并空白行
                ICellStyle style1 = sheet.Workbook.CreateCellStyle();
                style1.BorderLeft = BorderStyle.Thin;
                style1.BorderRight = BorderStyle.Thin;
                style1.BorderTop = BorderStyle.Thin;
                style1.BorderBottom = BorderStyle.Thin;
                style1.SetFont(fontCaption);
                style1.Alignment = HorizontalAlignment.Center;
                style1.VerticalAlignment = VerticalAlignment.Center;

                int emptyRowtwo = sheet.LastRowNum + 1;
                IRow emptyRowSecond = sheet.CreateRow(emptyRowtwo);
                emptyRowSecond.HeightInPoints = 35f;
                createFinshProductEmptyRow(emptyRowSecond, style1);
                // Only A gets the title text, because a merged region A:L shows its top-left cell.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRowtwo, emptyRowtwo, 0, 11));
                ICell cell = emptyRowSecond.GetCell(0);
                cell.SetCellValue("成品家具");
                cell.CellStyle = style1;
                ////表头
                ICellStyle style2 = sheet.Workbook.CreateCellStyle();
                style2.BorderLeft = BorderStyle.Thin;
                style2.BorderRight = BorderStyle.Thin;
                style2.BorderTop = BorderStyle.Thin;
                style2.BorderBottom = BorderStyle.Thin;
                style2.Alignment = HorizontalAlignment.Center;
                style2.VerticalAlignment = VerticalAlignment.Center;
                style2.SetFont(fontSheetHead);

                int emptyRowthree = sheet.LastRowNum + 1;
                IRow emptyRowThird = sheet.CreateRow(emptyRowthree);
                emptyRowThird.HeightInPoints = 23f;
                createFinshProductEmptyRow(emptyRowThird, style2);
                // Widths are in 1/256 of a character: 5120 is 20 characters, 10240 is 40, 3840 is
                // 15 and 2048 is 8. The narrow G–L columns are merged in pairs below.
                sheet.SetColumnWidth(0, 5120);
                sheet.SetColumnWidth(1, 10240);
                sheet.SetColumnWidth(2, 5120);
                sheet.SetColumnWidth(3, 5120);
                sheet.SetColumnWidth(4, 3840);
                sheet.SetColumnWidth(5, 3840);
                sheet.SetColumnWidth(6, 2048);
                sheet.SetColumnWidth(7, 2048);
                sheet.SetColumnWidth(8, 2048);
                sheet.SetColumnWidth(9, 2048);
                sheet.SetColumnWidth(10, 2048);
                sheet.SetColumnWidth(11, 2048);
                ICell cellone = emptyRowThird.GetCell(0);
                cellone.CellStyle = style2;
                cellone.SetCellValue("名称");

                ICell celltwo = emptyRowThird.GetCell(1);
                celltwo.CellStyle = style2;
                celltwo.SetCellValue("产品编码");

                ICell cellthr = emptyRowThird.GetCell(2);
                cellthr.CellStyle = style2;
                cellthr.SetCellValue("外观尺寸规格");

                ICell cellfour = emptyRowThird.GetCell(3);
                cellfour.CellStyle = style2;
                cellfour.SetCellValue("颜色");

                ICell cellfive = emptyRowThird.GetCell(4);
                cellfive.CellStyle = style2;
                cellfive.SetCellValue("材质");

                ICell cellsix = emptyRowThird.GetCell(5);
                cellsix.CellStyle = style2;
                cellsix.SetCellValue("单位");

                ICell cellseven = emptyRowThird.GetCell(6);
                cellseven.CellStyle = style2;
                cellseven.SetCellValue("数量");

                // H is left without text and merged with G, so 数量 spans two columns. 单价 over I:J
                // and 金额 over K:L follow the same pattern and match the merges that the data rows
                // make.
                ICell celleight = emptyRowThird.GetCell(7);
                celleight.CellStyle = style2;
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRowthree, emptyRowthree, 6, 7));

                ICell cellnine = emptyRowThird.GetCell(8);
                cellnine.CellStyle = style2;
                cellnine.SetCellValue("单价");

                ICell cellten = emptyRowThird.GetCell(9);
                cellten.CellStyle = style2;
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRowthree, emptyRowthree, 8, 9));

                ICell cellE = emptyRowThird.GetCell(10);
                cellE.CellStyle = style2;
                cellE.SetCellValue("金额");

                ICell cellF = emptyRowThird.GetCell(11);
                cellF.CellStyle = style2;
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRowthree, emptyRowthree, 10, 11));
                ////表格数据
                int tableDataStartRow = sheet.LastRowNum + 1;

                // ofsDataList is enumerated without a null check, so it must not be null.
                // ComposeGroup rows are always written before any goods rows.
                foreach (var item in ofsDataList)
                {
                    //非空数据行
                    int rowtwo = sheet.LastRowNum + 1;
                    IRow row2 = sheet.CreateRow(rowtwo);
                    // createFinshProductDataRow sets the height to 18 points after this line, so
                    // 18 is the height the row keeps.
                    row2.HeightInPoints = 80f;
                    createFinshProductDataRow(row2, item);
                }

                // When goodDataList is null or its GoodList is empty, no goods rows are written
                // and the section goes straight on to the spacer rows.
                if (goodDataList != null && goodDataList.GoodList.Count != 0)
                {
                    foreach (GoodsData fpf in goodDataList.GoodList)
                    {
                        // Only an exact empty string counts as missing here. A null PartsNumber or
                        // PartsName does not equal "" and is still written, while a SalesName of
                        // "其他" is always skipped.
                        if (fpf.PartsNumber == "" || fpf.PartsName == "" || fpf.SalesName == "其他")
                            continue;
                        //非空数据行
                        int rowtwo = sheet.LastRowNum + 1;
                        IRow row2 = sheet.CreateRow(rowtwo);
                        row2.HeightInPoints = 80f;
                        createFinshProductDataRow(row2, fpf);
                    }
                }
                ////空白行
                int emptyRowtwo1 = sheet.LastRowNum + 1;
                IRow emptyRowSecond2 = sheet.CreateRow(emptyRowtwo1);
                emptyRowSecond2.HeightInPoints = 23f;
                createFinshProductEmptyRow(emptyRowSecond2);
                emptyRowSecond2.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRowtwo1, emptyRowtwo1, 0, 11));
                ////空白行
                int emptyRowtwo2 = sheet.LastRowNum + 1;
                IRow emptyRowSecond3 = sheet.CreateRow(emptyRowtwo2);
                emptyRowSecond3.HeightInPoints = 23f;
                createFinshProductEmptyRow(emptyRowSecond3);
                emptyRowSecond3.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(emptyRowtwo2, emptyRowtwo2, 0, 11));
                ////合计
                int tabletwo = sheet.LastRowNum + 1;
                // The total row is created first so that createTableDataTotal sees its index as
                // LastRowNum.
                IRow row3 = sheet.CreateRow(tabletwo);
                createTableDataTotal(row3, tableDataStartRow);
                ////表格2
                createTableReportDocumentRow(sheet, orderInfo);

            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// 成品家具空白行
        /// </summary>
        /// <param name="row"></param>
        private static void createFinshProductEmpty(IRow row)
        {
            try
            {
                // Creates twelve unstyled cells A–L on the given row.
                ICell cell = row.CreateCell(0);
                ICell cell1 = row.CreateCell(1);
                ICell cell2 = row.CreateCell(2);
                ICell cell3 = row.CreateCell(3);
                ICell cell4 = row.CreateCell(4);
                ICell cell5 = row.CreateCell(5);
                ICell cell6 = row.CreateCell(6);
                ICell cell7 = row.CreateCell(7);
                ICell cell8 = row.CreateCell(8);
                ICell cell9 = row.CreateCell(9);
                ICell cell10 = row.CreateCell(10);
                ICell cell11 = row.CreateCell(11);
                // The merged region is fixed to sheet row 0, columns 0–11 (A1:L1), whatever row
                // was passed in.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 0, 11));
            }
            catch (Exception exc)
            {
                try
                {
                    throw exc;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// 成品家具空白行
        /// </summary>
        /// <param name="row"></param>
        /// <param name="style"></param>
        private static void createFinshProductEmptyRow(IRow row, ICellStyle style)
        {
            try
            {
                // All twelve cells share the caller's single style object, so any later change to
                // that style shows in every cell that uses it, as in the title and header rows.
                ICell cell = row.CreateCell(0);
                cell.CellStyle = style;
                ICell cell1 = row.CreateCell(1);
                cell1.CellStyle = style;
                ICell cell2 = row.CreateCell(2);
                cell2.CellStyle = style;
                ICell cell3 = row.CreateCell(3);
                cell3.CellStyle = style;
                ICell cell4 = row.CreateCell(4);
                cell4.CellStyle = style;
                ICell cell5 = row.CreateCell(5);
                cell5.CellStyle = style;
                ICell cell6 = row.CreateCell(6);
                cell6.CellStyle = style;
                ICell cell7 = row.CreateCell(7);
                cell7.CellStyle = style;
                ICell cell8 = row.CreateCell(8);
                cell8.CellStyle = style;
                ICell cell9 = row.CreateCell(9);
                cell9.CellStyle = style;
                ICell cell10 = row.CreateCell(10);
                cell10.CellStyle = style;
                ICell cell11 = row.CreateCell(11);
                cell11.CellStyle = style;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// 成品家具空白行
        /// </summary>
        /// <param name="row"></param>
        private static void createFinshProductEmptyRow(IRow row)
        {
            try
            {
                // A new thin-bordered, centred content-font style is created on every call and
                // shared by the twelve cells of this row only.
                ICellStyle style1 = row.Sheet.Workbook.CreateCellStyle();
                style1.BorderLeft = BorderStyle.Thin;
                style1.BorderRight = BorderStyle.Thin;
                style1.BorderTop = BorderStyle.Thin;
                style1.BorderBottom = BorderStyle.Thin;
                style1.Alignment = HorizontalAlignment.Center;
                style1.VerticalAlignment = VerticalAlignment.Center;
                style1.SetFont(fontContent);
                ICell cell = row.CreateCell(0);
                cell.CellStyle = style1;
                ICell cell1 = row.CreateCell(1);
                cell1.CellStyle = style1;
                ICell cell2 = row.CreateCell(2);
                cell2.CellStyle = style1;
                ICell cell3 = row.CreateCell(3);
                cell3.CellStyle = style1;
                ICell cell4 = row.CreateCell(4);
                cell4.CellStyle = style1;
                ICell cell5 = row.CreateCell(5);
                cell5.CellStyle = style1;
                ICell cell6 = row.CreateCell(6);
                cell6.CellStyle = style1;
                ICell cell7 = row.CreateCell(7);
                cell7.CellStyle = style1;
                ICell cell8 = row.CreateCell(8);
                cell8.CellStyle = style1;
                ICell cell9 = row.CreateCell(9);
                cell9.CellStyle = style1;
                ICell cell10 = row.CreateCell(10);
                cell10.CellStyle = style1;
                ICell cell11 = row.CreateCell(11);
                cell11.CellStyle = style1;
            }
            catch (Exception exc)
            {
                try
                {
                    throw exc;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// 成品家具基础数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="fpf"></param>
        private static void createFinshProductDataRow(IRow row, GoodsData fpf)
        {
            try
            {
                // The row height is always 18 points, whatever the caller set before.
                row.HeightInPoints = 18f;
                ICellStyle style1 = row.Sheet.Workbook.CreateCellStyle();
                style1.BorderLeft = BorderStyle.Thin;
                style1.BorderRight = BorderStyle.Thin;
                style1.BorderTop = BorderStyle.Thin;
                style1.BorderBottom = BorderStyle.Thin;
                style1.SetFont(fontContent);
                style1.Alignment = HorizontalAlignment.Center;
                style1.VerticalAlignment = VerticalAlignment.Center;
                ICell cell = row.CreateCell(0);
                cell.CellStyle = style1;
                cell.SetCellValue(fpf.PartsName);
                ICell cell1 = row.CreateCell(1);
                cell1.CellStyle = style1;
                cell1.SetCellValue(fpf.PartsNumber);
                ICell cell2 = row.CreateCell(2);
                cell2.CellStyle = style1;
                cell2.SetCellValue(fpf.Size);

                ICell cell3 = row.CreateCell(3);
                cell3.CellStyle = style1;
                cell3.SetCellValue("");

                ICell cell4 = row.CreateCell(4);
                cell4.CellStyle = style1;
                cell4.SetCellValue("");
                ICell cell5 = row.CreateCell(5);
                cell5.CellStyle = style1;
                cell5.SetCellValue(fpf.UnitName);
                // Like the ComposeGroup overload, this takes LastRowNum, which is this row's own
                // 0-based index because the caller creates the row first.
                int rowtwo = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowtwo, rowtwo, 6, 7));
                ICell cell6 = row.CreateCell(6);
                cell6.CellStyle = style1;
                cell6.SetCellValue(fpf.Count);
                ICell cell7 = row.CreateCell(7);
                cell7.CellStyle = style1;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowtwo, rowtwo, 8, 9));
                // The price depends on the sheet name. On "成品销售报价表", CustomerPrice is used unless
                // it is exactly 0, in which case SealsPrice is used. On any other sheet
                // FactoryPrice is used. For example, CustomerPrice 0 and SealsPrice 1200 give 1200
                // on the sales sheet.
                float price = 0f;
                if (row.Sheet.SheetName == "成品销售报价表")
                {
                    if (fpf.CustomerPrice == 0f)
                    {
                        price = fpf.SealsPrice;
                    }
                    else
                    {
                        price = fpf.CustomerPrice;
                    }
                }
                else
                {
                    price = fpf.FactoryPrice;
                }
                ICell cell8 = row.CreateCell(8);
                // The price and amount cells use the class-wide priceStyle, while the other cells
                // use the row's own style1.
                cell8.CellStyle = priceStyle;
                cell8.SetCellValue(price);
                ICell cell9 = row.CreateCell(9);
                cell9.CellStyle = style1;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowtwo, rowtwo, 10, 11));
                // Formula row numbers are 1-based, so the 0-based index rowtwo is raised by one.
                // For example, a row at index 9 yields "G10*I10".
                var cnoe = "G" + (rowtwo + 1) + "*I" + (rowtwo + 1);
                ICell cell10 = row.CreateCell(10);
                cell10.CellStyle = priceStyle;
                // Because the amount is a formula, it follows any later change to the count or
                // price cells in Excel.
                cell10.CellFormula = cnoe;
                ICell cell11 = row.CreateCell(11);
                cell11.CellStyle = style1;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// 成品家具基础数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="compose"></param>
        private static void createFinshProductDataRow(IRow row, DataModel.DocumentStructModel.ComposeGroup compose)
        {
            try
            {
                row.HeightInPoints = 18f;
                ICellStyle style1 = row.Sheet.Workbook.CreateCellStyle();
                style1.BorderLeft = BorderStyle.Thin;
                style1.BorderRight = BorderStyle.Thin;
                style1.BorderTop = BorderStyle.Thin;
                style1.BorderBottom = BorderStyle.Thin;
                style1.SetFont(fontContent);
                style1.Alignment = HorizontalAlignment.Center;
                style1.VerticalAlignment = VerticalAlignment.Center;
                // This overload writes the same column layout as the GoodsData one, but takes its
                // values from the ComposeGroup and its first SingleGroup entry.
                ICell cell = row.CreateCell(0);
                cell.CellStyle = style1;
                cell.SetCellValue(compose.Name);
                ICell cell1 = row.CreateCell(1);
                cell1.CellStyle = style1;
                // A null LinkCode is written as an empty string.
                cell1.SetCellValue(compose.LinkCode == null ? "" : compose.LinkCode);
                ICell cell2 = row.CreateCell(2);
                cell2.CellStyle = style1;
                // Index 0 is read without a check, so SingleGroupList must hold at least one
                // entry. Later entries are not used for this row.
                var singleGroup = compose.SingleGroupList[0];
                // The size text joins width, height and depth with "*". For example, 800, 2000 and
                // 600 give "800*2000*600".
                cell2.SetCellValue(singleGroup.Width + "*" + singleGroup.Height + "*" + singleGroup.Depth);

                ICell cell3 = row.CreateCell(3);
                cell3.CellStyle = style1;
                // A null or empty colour, and below it a null or empty material (BaseName), both
                // become an empty cell.
                if (singleGroup.ColorName != null && singleGroup.ColorName != "")
                {
                    cell3.SetCellValue(singleGroup.ColorName);
                }
                else
                {
                    cell3.SetCellValue("");
                }
                ICell cell4 = row.CreateCell(4);
                cell4.CellStyle = style1;
                if (singleGroup.BaseName != null && singleGroup.BaseName != "")
                {
                    cell4.SetCellValue(singleGroup.BaseName);
                }
                else
                {
                    cell4.SetCellValue("");
                }

                ICell cell5 = row.CreateCell(5);
                cell5.CellStyle = style1;
                cell5.SetCellValue(compose.UnitName);
                // The caller has already created this row, so LastRowNum is this row's own 0-based
                // index. Only these merges join the row's G:H, I:J and K:L.
                int rowtwo = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowtwo, rowtwo, 6, 7));
                ICell cell6 = row.CreateCell(6);
                cell6.CellStyle = style1;
                // The count in G comes from compose.Number and feeds the amount formula in K.
                cell6.SetCellValue(compose.Number);
                ICell cell7 = row.CreateCell(7);
                cell7.CellStyle = style1;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowtwo, rowtwo, 8, 9));
                float price = 0f;
                // The price follows the same sheet-name rule as the GoodsData overload:
                // CustomerPrice, falling back to SealsPrice when it is 0, on the sales quote
                // sheet, and FactoryPrice elsewhere.
                if (row.Sheet.SheetName == "成品销售报价表")
                {
                    if (compose.CustomerPrice == 0f)
                    {
                        price = compose.SealsPrice;
                    }
                    else
                    {
                        price = compose.CustomerPrice;
                    }
                }
                else
                {
                    price = compose.FactoryPrice;
                }
                ICell cell8 = row.CreateCell(8);
                cell8.CellStyle = priceStyle;
                cell8.SetCellValue(price);
                ICell cell9 = row.CreateCell(9);
                cell9.CellStyle = style1;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowtwo, rowtwo, 10, 11));
                // next equals rowtwo + 1, the 1-based row number, so a row at index 12 gives the
                // formula "G13*I13".
                int next = row.Sheet.LastRowNum + 1;
                var cnoe = "G" + next + "*I" + next;
                ICell cell10 = row.CreateCell(10);
                cell10.CellStyle = priceStyle;
                cell10.CellFormula = cnoe;
                ICell cell11 = row.CreateCell(11);
                // Here L gets priceStyle, whereas the GoodsData overload gives it style1. L is
                // hidden inside the K:L merge either way.
                cell11.CellStyle = priceStyle;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// 图片
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="fpfData"></param>
        /// <param name="patriarch"></param>
        private static void createTablePicture(ISheet sheet, List<GoodsData> fpfData, IDrawing patriarch)
        {
            try
            {
                // The counter starts one past the last row and is raised again before each item,
                // so with LastRowNum 20 the first picture goes on index 22, the second on 23, and
                // so on.
                int row = sheet.LastRowNum + 1;
                foreach (GoodsData fpf in fpfData)
                {
                    string picturepath = fpf.PicturePath;
                    // The increment comes before the file check, so an item whose file is missing
                    // still uses up its row and later pictures stay on their own item's row.
                    row++;
                    if (!File.Exists(picturepath))
                    {
                        continue;
                    }
                    byte[] bys = File.ReadAllBytes(picturepath);
                    // Every file is registered as JPEG, whatever its real format.
                    int pictureIdx = sheet.Workbook.AddPicture(bys, PictureType.JPEG);

                    // The anchor keeps the picture inside column F (index 5) of a single row. The
                    // HSSF offsets run 0–1023 across and 0–255 down, so 10,10 to 1020,250 nearly
                    // fills the cell.
                    var hssfAnchor = new HSSFClientAnchor(10, 10, 1020, 250, 5, row, 5, row);

                    var pict = patriarch.CreatePicture(hssfAnchor, pictureIdx);
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// 成品家具合计
        /// </summary>
        /// <param name="row"></param>
        /// <param name="startRow"></param>
        private static void createTableDataTotal(IRow row, int startRow)
        {
            try
            {
                // style1 right-aligns content-font cells with the "0.00" number format. style2 is
                // the centred header-font style used for the 合计 label.
                row.HeightInPoints = 23f;
                ICellStyle style1 = row.Sheet.Workbook.CreateCellStyle();
                style1.BorderLeft = BorderStyle.Thin;
                style1.BorderRight = BorderStyle.Thin;
                style1.BorderTop = BorderStyle.Thin;
                style1.BorderBottom = BorderStyle.Thin;
                style1.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");
                style1.SetFont(fontContent);
                style1.Alignment = HorizontalAlignment.Right;
                style1.VerticalAlignment = VerticalAlignment.Center;
                ICellStyle style2 = row.Sheet.Workbook.CreateCellStyle();
                style2.BorderLeft = BorderStyle.Thin;
                style2.BorderRight = BorderStyle.Thin;
                style2.BorderTop = BorderStyle.Thin;
                style2.BorderBottom = BorderStyle.Thin;
                style2.SetFont(fontSheetHead);
                style2.Alignment = HorizontalAlignment.Center;
                style2.VerticalAlignment = VerticalAlignment.Center;
                ICell cell = row.CreateCell(0);
                cell.CellStyle = style1;
                ICell cell1 = row.CreateCell(1);
                cell1.CellStyle = style1;
                ICell cell2 = row.CreateCell(2);
                cell2.CellStyle = style1;
                ICell cell3 = row.CreateCell(3);
                cell3.CellStyle = style1;
                ICell cell4 = row.CreateCell(4);
                cell4.CellStyle = style1;
                ICell cell5 = row.CreateCell(5);
                cell5.CellStyle = style1;
                ICell cell6 = row.CreateCell(6);
                cell6.CellStyle = style1;
                ICell cell7 = row.CreateCell(7);
                cell7.CellStyle = style1;
                ICell cell8 = row.CreateCell(8);
                cell8.CellStyle = style2;
                ICell cell9 = row.CreateCell(9);
                cell9.CellStyle = style1;
                ICell cell10 = row.CreateCell(10);
                cell10.CellStyle = priceStyle;
                ICell cell11 = row.CreateCell(11);
                cell11.CellStyle = style2;
                // The label goes in I, which is merged with J below. The sum goes in K, merged
                // with L.
                cell8.SetCellValue("合计");
                // LastRowNum is the total row's own 0-based index, which as a 1-based number
                // points at the row just above it. The caller places two spacer rows before the
                // total, so the check always passes there. For example, data at indexes 9–11,
                // spacers at 12–13 and the total at 14 give "SUM(K10:K14)", which covers the data
                // and both spacers.
                if (startRow != row.Sheet.LastRowNum)
                {
                    var cnoe = "SUM(K" + (startRow + 1) + ":K" + row.Sheet.LastRowNum + ")";
                    cell10.CellFormula = cnoe;
                }
                int rn1 = row.Sheet.LastRowNum;
                // A:H is merged into one blank block to the left of the label.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rn1, rn1, 0, 7));
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rn1, rn1, 8, 9));
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rn1, rn1, 10, 11));
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// 设计区域
        /// </summary>
        /// <param name="row"></param>
        /// <param name="designArea"></param>
        public static void createTableDesignArea(IRow row, string designArea)
        {
            try
            {
                // This public helper spans columns A–Q (0–16), wider than the twelve columns of
                // the finished-furniture rows.
                row.HeightInPoints = 23f;
                ICellStyle style1 = row.Sheet.Workbook.CreateCellStyle();
                style1.BorderBottom = BorderStyle.Thin;
                style1.BorderLeft = BorderStyle.Thin;
                style1.BorderRight = BorderStyle.Thin;
                style1.BorderTop = BorderStyle.Thin;
                style1.Alignment = HorizontalAlignment.Center;
                style1.VerticalAlignment = VerticalAlignment.Center;
                style1.SetFont(fontSheetHead);
                // Cell A is created without a style, so only B through Q get the bordered
                // header-font style.
                ICell cell = row.CreateCell(0);
                ICell cell1 = row.CreateCell(1);
                cell1.CellStyle = style1;
                ICell cell2 = row.CreateCell(2);
                cell2.CellStyle = style1;
                ICell cell3 = row.CreateCell(3);
                cell3.CellStyle = style1;
                ICell cell4 = row.CreateCell(4);
                cell4.CellStyle = style1;
                ICell cell5 = row.CreateCell(5);
                cell5.CellStyle = style1;
                ICell cell6 = row.CreateCell(6);
                cell6.CellStyle = style1;
                ICell cell7 = row.CreateCell(7);
                cell7.CellStyle = style1;
                ICell cell8 = row.CreateCell(8);
                cell8.CellStyle = style1;
                ICell cell9 = row.CreateCell(9);
                cell9.CellStyle = style1;
                ICell cell10 = row.CreateCell(10);
                cell10.CellStyle = style1;
                ICell cell11 = row.CreateCell(11);
                cell11.CellStyle = style1;
                ICell cell12 = row.CreateCell(12);
                cell12.CellStyle = style1;
                ICell cell13 = row.CreateCell(13);
                cell13.CellStyle = style1;
                ICell cell14 = row.CreateCell(14);
                cell14.CellStyle = style1;
                ICell cell15 = row.CreateCell(15);
                cell15.CellStyle = style1;
                ICell cell16 = row.CreateCell(16);
                cell16.CellStyle = style1;
                cell1.SetCellValue(designArea);
                // The merge uses LastRowNum, so the row passed in must be the sheet's last row for
                // B:Q to be merged on that row and not on another one.
                int rn = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rn, rn, 1, 16));
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        #endregion

    }
    #endregion
}
