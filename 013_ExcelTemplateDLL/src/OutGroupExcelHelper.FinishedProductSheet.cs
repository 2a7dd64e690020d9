using DataModel;
using DataModel.DataModel;
using DataModel.DocumentStructModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
namespace ExcelTemplateDLL
{
    public partial class OutGroupExcelHelper
    {
        /// <summary>
        /// Builds the whole table in order, each step reading LastRowNum again so it starts below
        /// whatever the previous step wrote. ofsDataList must not be null, because it is enumerated
        /// without a check. goodDataList may be null.
        /// </summary>
        private static void createExcelSheetFinshProduct(ISheet sheet, GoodsList goodDataList, List<ComposeGroup> ofsDataList, OrderInfoDataModel orderInfo)
        {
            try
            {
                // Unlike every later step this has no +1, so the caption row uses the index
                // LastRowNum reports right now.
                var startRow = sheet.LastRowNum;
                IRow captionRow = sheet.CreateRow(startRow);
                createTableCaption2(captionRow);
                // Splits the caption row into three merged bands: A to B, C to E and F to L.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRow, startRow, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRow, startRow, 2, 4));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRow, startRow, 5, 11));
                // createTableTheOrderF gets its first row index. The next step reads LastRowNum
                // again, so it picks up however many rows that call added.
                var startRow1 = sheet.LastRowNum + 1;
                createTableTheOrderF(sheet, startRow1, orderInfo);
                var startRow2 = sheet.LastRowNum + 1;
                IRow emptyRow = sheet.CreateRow(startRow2);
                createFinshProductEmptyRow(emptyRow);
                // The spacer is merged across all twelve columns. Its cells were created first, so
                // the border shows along the whole band.
                emptyRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRow2, startRow2, 0, 11));
                // Style for the title band. It is applied to all twelve cells of that row so the
                // merged region keeps borders on every side.
                ICellStyle bodyStyle = sheet.Workbook.CreateCellStyle();
                bodyStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                bodyStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                bodyStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                bodyStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                bodyStyle.SetFont(fontCaption);
                bodyStyle.Alignment = HorizontalAlignment.Center;
                bodyStyle.VerticalAlignment = VerticalAlignment.Center;
                var startRow3 = sheet.LastRowNum + 1;
                IRow emptyRow2 = sheet.CreateRow(startRow3);
                // The title band is taller than the header and totals rows, which use 23 points.
                emptyRow2.HeightInPoints = 35f;
                // Passing bodyStyle gives these cells the caption font instead of the content font
                // the one-argument overload would use.
                createFinshProductEmptyRow(emptyRow2, bodyStyle);
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRow3, startRow3, 0, 11));
                // After the A:L merge only the top-left cell's content is shown, so the title is
                // written to cell 0.
                ICell tableName = emptyRow2.GetCell(0);
                tableName.SetCellValue("成品家具");
                tableName.CellStyle = bodyStyle;
                // Header style: thin borders, centred, with the sheet-head font.
                ICellStyle headStyle = sheet.Workbook.CreateCellStyle();
                headStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                headStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                headStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                headStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                headStyle.Alignment = HorizontalAlignment.Center;
                headStyle.VerticalAlignment = VerticalAlignment.Center;
                headStyle.SetFont(fontSheetHead);
                var startRow4 = sheet.LastRowNum + 1;
                IRow firstRow = sheet.CreateRow(startRow4);
                firstRow.HeightInPoints = 23f;
                createFinshProductEmptyRow(firstRow, headStyle);
                // Widths are in 1/256 of a character: 5120 is 20 characters, 10240 is 40, 3840 is
                // 15 and 2048 is 8. Column B, which holds the product code, is the widest. The
                // widths apply to the whole sheet, including the rows above this table.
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
                ICell name = firstRow.GetCell(0);
                name.CellStyle = headStyle;
                name.SetCellValue("名称");
                ICell code = firstRow.GetCell(1);
                code.CellStyle = headStyle;
                code.SetCellValue("产品编码");
                ICell spec = firstRow.GetCell(2);
                spec.CellStyle = headStyle;
                spec.SetCellValue("外观尺寸规格");
                ICell color = firstRow.GetCell(3);
                color.CellStyle = headStyle;
                color.SetCellValue("颜色");
                ICell material = firstRow.GetCell(4);
                material.CellStyle = headStyle;
                material.SetCellValue("材质");
                ICell unit = firstRow.GetCell(5);
                unit.CellStyle = headStyle;
                unit.SetCellValue("单位");
                ICell count = firstRow.GetCell(6);
                count.CellStyle = headStyle;
                count.SetCellValue("数量");
                ICell count2 = firstRow.GetCell(7);
                count2.CellStyle = headStyle;
                // Merges G:H so the quantity label spans both columns, as the data rows do.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRow4, startRow4, 6, 7));
                ICell priceOut = firstRow.GetCell(8);
                priceOut.CellStyle = headStyle;
                priceOut.SetCellValue("单价");
                ICell priceOut2 = firstRow.GetCell(9);
                priceOut2.CellStyle = headStyle;
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRow4, startRow4, 8, 9));
                ICell totalPriceOut = firstRow.GetCell(10);
                totalPriceOut.CellStyle = headStyle;
                totalPriceOut.SetCellValue("金额");
                ICell totalPriceOut2 = firstRow.GetCell(11);
                totalPriceOut2.CellStyle = headStyle;
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRow4, startRow4, 10, 11));
                // startRow5 is the 0-based index of the first data row. It is passed to
                // createTableDataTotal as the top of the SUM range.
                var startRow5 = sheet.LastRowNum + 1;
                // Composed groups are written before single items. Each row takes the next free
                // index, and its row writer merges the quantity, price and amount pairs.
                foreach (ComposeGroup compose in ofsDataList)
                {
                    var startRow6 = sheet.LastRowNum + 1;
                    IRow dataRow = sheet.CreateRow(startRow6);
                    dataRow.HeightInPoints = 80f;
                    // dataRow was just created at LastRowNum + 1, so it is the sheet's last row,
                    // which the writer needs for its merges and formula.
                    createFinshProductDataRow(dataRow, compose);
                }
                // With a null or empty goods list only composed-group rows appear, and the totals
                // row still follows.
                if (goodDataList != null && goodDataList.GoodList.Count != 0)
                {
                    foreach (GoodsData good in goodDataList.GoodList)
                    {
                        // Skips items whose part number or part name is exactly the empty string,
                        // and items whose sales name equals the literal in this check.
                        if (good.PartsNumber == "" || good.PartsName == "" || good.SalesName == "其他")
                        {
                            continue;
                        }
                        var startRow6 = sheet.LastRowNum + 1;
                        IRow dataRow = sheet.CreateRow(startRow6);
                        dataRow.HeightInPoints = 80f;
                        // Each goods row gets its index the same way as the composed rows, so they
                        // stay contiguous and fall inside the later SUM range.
                        createFinshProductDataRow(dataRow, good);
                    }
                }
                // Two full-width spacer rows sit between the data and the totals. They fall inside
                // the SUM range, which ends at the row above the totals, but their K cells are
                // blank and add nothing.
                var startRow7 = sheet.LastRowNum + 1;
                IRow emptyRow3 = sheet.CreateRow(startRow7);
                emptyRow3.HeightInPoints = 23f;
                createFinshProductEmptyRow(emptyRow3);
                emptyRow3.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRow7, startRow7, 0, 11));
                var startRow8 = sheet.LastRowNum + 1;
                IRow emptyRow4 = sheet.CreateRow(startRow8);
                emptyRow4.HeightInPoints = 23f;
                createFinshProductEmptyRow(emptyRow4);
                emptyRow4.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRow8, startRow8, 0, 11));
                // The totals row is created before createTableDataTotal runs, so inside that
                // method LastRowNum is the totals row's own index.
                var startRowDataTotal = sheet.LastRowNum + 1;
                IRow dataTotalRow = sheet.CreateRow(startRowDataTotal);
                createTableDataTotal(dataTotalRow, startRow5);
                createTableReportDocumentRow(sheet, orderInfo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Creates twelve unstyled cells A to L. The merge uses the fixed region row 0, columns A
        /// to L, not this row's index, so it spans the sheet's first row whichever row is passed.
        /// </summary>
        private static void createFinshProductEmpty(IRow row)
        {
            try
            {
                ICell cell = row.CreateCell(0);
                ICell cell2 = row.CreateCell(1);
                ICell cell3 = row.CreateCell(2);
                ICell cell4 = row.CreateCell(3);
                ICell cell5 = row.CreateCell(4);
                ICell cell6 = row.CreateCell(5);
                ICell cell7 = row.CreateCell(6);
                ICell cell8 = row.CreateCell(7);
                ICell cell9 = row.CreateCell(8);
                ICell cell10 = row.CreateCell(9);
                ICell cell11 = row.CreateCell(10);
                ICell cell12 = row.CreateCell(11);
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 0, 11));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Creates cells A to L with one given style and no values. It adds no merge, so callers
        /// merge the row themselves. Styling all twelve cells, not only the first, is what draws
        /// the border along a merged region.
        /// </summary>
        private static void createFinshProductEmptyRow(IRow row, ICellStyle style)
        {
            try
            {
                ICell cell = row.CreateCell(0);
                cell.CellStyle = style;
                ICell cell2 = row.CreateCell(1);
                cell2.CellStyle = style;
                ICell cell3 = row.CreateCell(2);
                cell3.CellStyle = style;
                ICell cell4 = row.CreateCell(3);
                cell4.CellStyle = style;
                ICell cell5 = row.CreateCell(4);
                cell5.CellStyle = style;
                ICell cell6 = row.CreateCell(5);
                cell6.CellStyle = style;
                ICell cell7 = row.CreateCell(6);
                cell7.CellStyle = style;
                ICell cell8 = row.CreateCell(7);
                cell8.CellStyle = style;
                ICell cell9 = row.CreateCell(8);
                cell9.CellStyle = style;
                ICell cell10 = row.CreateCell(9);
                cell10.CellStyle = style;
                ICell cell11 = row.CreateCell(10);
                cell11.CellStyle = style;
                ICell cell12 = row.CreateCell(11);
                cell12.CellStyle = style;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Works like the styled overload, but builds a new bordered, centred style with the
        /// content font on each call.
        /// </summary>
        private static void createFinshProductEmptyRow(IRow row)
        {
            try
            {
                ICellStyle bodyStyle = row.Sheet.Workbook.CreateCellStyle();
                bodyStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                bodyStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                bodyStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                bodyStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                bodyStyle.Alignment = HorizontalAlignment.Center;
                bodyStyle.VerticalAlignment = VerticalAlignment.Center;
                bodyStyle.SetFont(fontContent);
                var cell = row.CreateCell(0);
                cell.CellStyle = bodyStyle;
                var cell2 = row.CreateCell(1);
                cell2.CellStyle = bodyStyle;
                var cell3 = row.CreateCell(2);
                cell3.CellStyle = bodyStyle;
                var cell4 = row.CreateCell(3);
                cell4.CellStyle = bodyStyle;
                var cell5 = row.CreateCell(4);
                cell5.CellStyle = bodyStyle;
                var cell6 = row.CreateCell(5);
                cell6.CellStyle = bodyStyle;
                var cell7 = row.CreateCell(6);
                cell7.CellStyle = bodyStyle;
                var cell8 = row.CreateCell(7);
                cell8.CellStyle = bodyStyle;
                var cell9 = row.CreateCell(8);
                cell9.CellStyle = bodyStyle;
                var cell10 = row.CreateCell(9);
                cell10.CellStyle = bodyStyle;
                var cell11 = row.CreateCell(10);
                cell11.CellStyle = bodyStyle;
                var cell12 = row.CreateCell(11);
                cell12.CellStyle = bodyStyle;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private static void createFinshProductDataRow(IRow row, GoodsData fpf)
        {
            try
            {
                // Sets the row height to 18 points whatever height the caller gave it.
                row.HeightInPoints = 18f;
                ICellStyle bodyStyle = row.Sheet.Workbook.CreateCellStyle();
                bodyStyle.BorderLeft = BorderStyle.Thin;
                bodyStyle.BorderRight = BorderStyle.Thin;
                bodyStyle.BorderTop = BorderStyle.Thin;
                bodyStyle.BorderBottom = BorderStyle.Thin;
                bodyStyle.SetFont(fontContent);
                bodyStyle.Alignment = HorizontalAlignment.Center;
                bodyStyle.VerticalAlignment = VerticalAlignment.Center;
                ICell celName = row.CreateCell(0);
                celName.CellStyle = bodyStyle;
                celName.SetCellValue(fpf.PartsName);
                ICell celCode = row.CreateCell(1);
                celCode.CellStyle = bodyStyle;
                celCode.SetCellValue(fpf.PartsNumber);
                ICell celScop = row.CreateCell(2);
                celScop.CellStyle = bodyStyle;
                celScop.SetCellValue(fpf.Size);
                ICell celColor = row.CreateCell(3);
                celColor.CellStyle = bodyStyle;
                // Goods rows carry no colour or material. The cells are still created with the
                // bordered style so the grid stays closed.
                celColor.SetCellValue("");
                ICell celMaterial = row.CreateCell(4);
                celMaterial.CellStyle = bodyStyle;
                celMaterial.SetCellValue("");
                ICell celUnit = row.CreateCell(5);
                celUnit.CellStyle = bodyStyle;
                celUnit.SetCellValue(fpf.UnitName);
                // The row is already created here and is the last one, so LastRowNum is its own
                // index for these merges.
                var startRow = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRow, startRow, 6, 7));
                ICell celNumber = row.CreateCell(6);
                celNumber.CellStyle = bodyStyle;
                celNumber.SetCellValue(fpf.Count);
                // H is the empty second half of the G:H quantity merge.
                ICell celNumber2 = row.CreateCell(7);
                celNumber2.CellStyle = bodyStyle;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRow, startRow, 8, 9));
                // On a sheet whose name equals this literal, the customer price is used, falling
                // back to SealsPrice when CustomerPrice is 0. On any other sheet FactoryPrice is
                // used. For example, CustomerPrice 0 with SealsPrice 120 gives 120 on that sheet,
                // while CustomerPrice 95 gives 95.
                float priceOut = 0.00f;
                if (row.Sheet.SheetName == "成品销售报价表")
                {
                    if (fpf.CustomerPrice == 0)
                    {
                        priceOut = fpf.SealsPrice;
                    }
                    else
                    {
                        priceOut = fpf.CustomerPrice;
                    }
                }
                else
                {
                    priceOut = fpf.FactoryPrice;
                }
                // The unit price uses the shared priceStyle, while the empty J half of the merge
                // keeps bodyStyle.
                ICell celPrice = row.CreateCell(8);
                celPrice.CellStyle = priceStyle;
                // SetCellValue takes a double, so the float is widened. A float like 0.1f becomes
                // 0.100000001490116, which only shows if the format has enough decimals.
                celPrice.SetCellValue((double)priceOut);
                ICell celPrice2 = row.CreateCell(9);
                celPrice2.CellStyle = bodyStyle;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRow, startRow, 10, 11));
                // startRow + 1 is this row's 1-based Excel number. Row index 9 gives "G10*I10":
                // quantity in G times unit price in I.
                string celTotalPriceFormula = "G" + (startRow + 1).ToString() + "*I" + (startRow + 1).ToString();
                // The amount is a formula, not a stored value, so editing quantity or price in the
                // workbook updates K and the totals row SUM.
                ICell celTotalPrice = row.CreateCell(10);
                celTotalPrice.CellStyle = priceStyle;
                celTotalPrice.CellFormula = celTotalPriceFormula;
                ICell celTotalPrice2 = row.CreateCell(11);
                celTotalPrice2.CellStyle = bodyStyle;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Writes one composed-group row with the same column layout as the goods writer. Size,
        /// colour and material come from the first SingleGroup in the group. SingleGroupList must
        /// hold at least one item, or the [0] index throws ArgumentOutOfRangeException. The row
        /// must be the sheet's last, because LastRowNum gives its index.
        /// </summary>
        private static void createFinshProductDataRow(IRow row, ComposeGroup compose)
        {
            try
            {
                row.HeightInPoints = 18f;
                ICellStyle bodyStyle = row.Sheet.Workbook.CreateCellStyle();
                bodyStyle.BorderLeft = BorderStyle.Thin;
                bodyStyle.BorderRight = BorderStyle.Thin;
                bodyStyle.BorderTop = BorderStyle.Thin;
                bodyStyle.BorderBottom = BorderStyle.Thin;
                bodyStyle.SetFont(fontContent);
                bodyStyle.Alignment = HorizontalAlignment.Center;
                bodyStyle.VerticalAlignment = VerticalAlignment.Center;
                ICell celName = row.CreateCell(0);
                celName.CellStyle = bodyStyle;
                celName.SetCellValue(compose.Name);
                ICell celCode = row.CreateCell(1);
                celCode.CellStyle = bodyStyle;
                // A null LinkCode becomes an empty cell instead of a null value.
                celCode.SetCellValue(compose.LinkCode != null ? compose.LinkCode : "");
                ICell celScop = row.CreateCell(2);
                celScop.CellStyle = bodyStyle;
                SingleGroup single = compose.SingleGroupList[0];
                // The size text joins Width, Height and Depth with '*'. For example, 800, 600 and
                // 400 give "800*600*400".
                celScop.SetCellValue(single.Width + "*" + single.Height + "*" + single.Depth);
                ICell celColor = row.CreateCell(3);
                celColor.CellStyle = bodyStyle;
                // A null or empty colour, and below a null or empty material, both produce an
                // empty string cell.
                if (single.ColorName != null && single.ColorName != "")
                {
                    celColor.SetCellValue(single.ColorName);
                }
                else
                {
                    celColor.SetCellValue("");
                }
                ICell celMaterial = row.CreateCell(4);
                celMaterial.CellStyle = bodyStyle;
                if (single.BaseName != null && single.BaseName != "")
                {
                    celMaterial.SetCellValue(single.BaseName);
                }
                else
                {
                    celMaterial.SetCellValue("");
                }
                ICell celUnit = row.CreateCell(5);
                celUnit.CellStyle = bodyStyle;
                celUnit.SetCellValue(compose.UnitName);
                // This index drives the G:H, I:J and K:L merges. The formula's row number below is
                // derived from LastRowNum in the same way.
                var startRow = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRow, startRow, 6, 7));
                ICell celNumber = row.CreateCell(6);
                celNumber.CellStyle = bodyStyle;
                celNumber.SetCellValue((double)compose.Number);
                ICell celNumber2 = row.CreateCell(7);
                celNumber2.CellStyle = bodyStyle;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRow, startRow, 8, 9));
                // Uses the same price rule as the goods writer, with the group's own
                // CustomerPrice, SealsPrice and FactoryPrice.
                float priceOut = 0.00f;
                if (row.Sheet.SheetName == "成品销售报价表")
                {
                    if (compose.CustomerPrice == 0)
                    {
                        priceOut = compose.SealsPrice;
                    }
                    else
                    {
                        priceOut = compose.CustomerPrice;
                    }
                }
                else
                {
                    priceOut = compose.FactoryPrice;
                }
                ICell celPrice = row.CreateCell(8);
                celPrice.CellStyle = priceStyle;
                celPrice.SetCellValue((double)priceOut);
                ICell celPrice2 = row.CreateCell(9);
                celPrice2.CellStyle = bodyStyle;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRow, startRow, 10, 11));
                // This is the 1-based Excel row number, the same value as startRow + 1. Row index
                // 14 gives "G15*I15".
                var dataRowIndex = row.Sheet.LastRowNum + 1;
                string celTotalPriceFormula = "G" + dataRowIndex.ToString() + "*I" + dataRowIndex.ToString();
                ICell celTotalPrice = row.CreateCell(10);
                celTotalPrice.CellStyle = priceStyle;
                celTotalPrice.CellFormula = celTotalPriceFormula;
                ICell celTotalPrice2 = row.CreateCell(11);
                celTotalPrice2.CellStyle = priceStyle;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Places one picture per goods item in column F, one row further down for each item. The
        /// row counter advances before the file check, so a missing file leaves a gap and later
        /// pictures keep their rows. Each file's bytes are added to the workbook as JPEG, whatever
        /// their real format.
        /// </summary>
        private static void createTablePicture(ISheet sheet, List<GoodsData> fpfData, IDrawing patriarch)
        {
            try
            {
                // startRow is incremented before its first use, so the first picture lands at
                // LastRowNum + 2. With LastRowNum 10 the pictures go to 0-based rows 12, 13, 14
                // and so on.
                var startRow = sheet.LastRowNum + 1;
                foreach (GoodsData item in fpfData)
                {
                    string ART_BM = item.PicturePath;
                    startRow++;
                    if (!File.Exists(ART_BM))
                    {
                        continue;
                    }
                    // Reads the whole file into memory, because AddPicture takes a byte array.
                    byte[] bytes = File.ReadAllBytes(ART_BM);
                    int pictureIdx = sheet.Workbook.AddPicture(bytes, NPOI.SS.UserModel.PictureType.JPEG);
                    // In an HSSF anchor dx runs 0 to 1023 across a cell and dy 0 to 255 down it.
                    // With both corners in column 5 and the same row, the picture fills that
                    // single cell from offset (10,10) to (1020,250), almost the whole cell.
                    HSSFClientAnchor anchor = new HSSFClientAnchor(10, 10, 1020, 250, 5, startRow, 5, startRow);
                    var picture = patriarch.CreatePicture(anchor, pictureIdx);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Writes the totals row: blank A to H merged as one block, the label in merged I:J, and a
        /// SUM over column K in merged K:L. startRow is the 0-based index of the first data row.
        /// The row must be the sheet's last, so LastRowNum is its own index.
        /// </summary>
        private static void createTableDataTotal(IRow row, int startRow)
        {
            try
            {
                row.HeightInPoints = 23f;
                // dataStyle is right-aligned with the built-in "0.00" format and is used for the
                // blank left block and J.
                ICellStyle dataStyle = row.Sheet.Workbook.CreateCellStyle();
                dataStyle.BorderLeft = BorderStyle.Thin;
                dataStyle.BorderRight = BorderStyle.Thin;
                dataStyle.BorderTop = BorderStyle.Thin;
                dataStyle.BorderBottom = BorderStyle.Thin;
                dataStyle.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.00");
                dataStyle.SetFont(fontContent);
                dataStyle.Alignment = HorizontalAlignment.Right;
                dataStyle.VerticalAlignment = VerticalAlignment.Center;
                ICellStyle dataStyle2 = row.Sheet.Workbook.CreateCellStyle();
                dataStyle2.BorderLeft = BorderStyle.Thin;
                dataStyle2.BorderRight = BorderStyle.Thin;
                dataStyle2.BorderTop = BorderStyle.Thin;
                dataStyle2.BorderBottom = BorderStyle.Thin;
                dataStyle2.SetFont(fontSheetHead);
                dataStyle2.Alignment = HorizontalAlignment.Center;
                dataStyle2.VerticalAlignment = VerticalAlignment.Center;
                ICell tableTitle = row.CreateCell(0);
                tableTitle.CellStyle = dataStyle;
                ICell tableTitle2 = row.CreateCell(1);
                tableTitle2.CellStyle = dataStyle;
                ICell tableTitle3 = row.CreateCell(2);
                tableTitle3.CellStyle = dataStyle;
                ICell tableTitle4 = row.CreateCell(3);
                tableTitle4.CellStyle = dataStyle;
                ICell tableTitle5 = row.CreateCell(4);
                tableTitle5.CellStyle = dataStyle;
                ICell tableTitle6 = row.CreateCell(5);
                tableTitle6.CellStyle = dataStyle;
                ICell tableTitle7 = row.CreateCell(6);
                tableTitle7.CellStyle = dataStyle;
                ICell tableTitle8 = row.CreateCell(7);
                tableTitle8.CellStyle = dataStyle;
                ICell tableTitle9 = row.CreateCell(8);
                tableTitle9.CellStyle = dataStyle2;
                ICell tableTitle10 = row.CreateCell(9);
                tableTitle10.CellStyle = dataStyle;
                ICell tableTitle11 = row.CreateCell(10);
                // K uses the shared priceStyle, so the total is formatted like the amounts above
                // it.
                tableTitle11.CellStyle = priceStyle;
                ICell tableTitle12 = row.CreateCell(11);
                tableTitle12.CellStyle = dataStyle2;
                tableTitle9.SetCellValue("合计");
                // If startRow is this row's own index, there is nothing above to sum and K is left
                // empty. Otherwise the range runs from Excel row startRow + 1 to LastRowNum, which
                // as a 1-based number is the row just above this one. With the first data row at
                // index 6 and this row at 10, the formula is SUM(K7:K10), covering indexes 6 to 9.
                if (startRow != row.Sheet.LastRowNum)
                {
                    string tablePrice = "SUM(K" + (startRow + 1).ToString() + ":K" + row.Sheet.LastRowNum.ToString() + ")";
                    tableTitle11.CellFormula = tablePrice;
                }
                // All three merges use this row's own index, read after the row was created.
                var thisRowIndex = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(thisRowIndex, thisRowIndex, 0, 7));
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(thisRowIndex, thisRowIndex, 8, 9));
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(thisRowIndex, thisRowIndex, 10, 11));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Writes a 17-cell band, A to Q, with designArea in B. Cell A is created without a style,
        /// so it has no border, and B to Q are merged into one bordered region, wider than the
        /// twelve-column table. The row must be the sheet's last, because the merge uses
        /// LastRowNum.
        /// </summary>
        public static void createTableDesignArea(IRow row, string designArea)
        {
            try
            {
                row.HeightInPoints = 23f;
                ICellStyle bodyStyle = row.Sheet.Workbook.CreateCellStyle();
                bodyStyle.BorderBottom = BorderStyle.Thin;
                bodyStyle.BorderLeft = BorderStyle.Thin;
                bodyStyle.BorderRight = BorderStyle.Thin;
                bodyStyle.BorderTop = BorderStyle.Thin;
                bodyStyle.Alignment = HorizontalAlignment.Center;
                bodyStyle.VerticalAlignment = VerticalAlignment.Center;
                bodyStyle.SetFont(fontSheetHead);
                ICell celFirst = row.CreateCell(0);
                ICell celLeft = row.CreateCell(1);
                celLeft.CellStyle = bodyStyle;
                ICell celLeft2 = row.CreateCell(2);
                celLeft2.CellStyle = bodyStyle;
                ICell celLeft3 = row.CreateCell(3);
                celLeft3.CellStyle = bodyStyle;
                ICell celLeft4 = row.CreateCell(4);
                celLeft4.CellStyle = bodyStyle;
                ICell celLeft5 = row.CreateCell(5);
                celLeft5.CellStyle = bodyStyle;
                ICell celLeft6 = row.CreateCell(6);
                celLeft6.CellStyle = bodyStyle;
                ICell celLeft7 = row.CreateCell(7);
                celLeft7.CellStyle = bodyStyle;
                ICell celLeft8 = row.CreateCell(8);
                celLeft8.CellStyle = bodyStyle;
                ICell celLeft9 = row.CreateCell(9);
                celLeft9.CellStyle = bodyStyle;
                ICell celLeft10 = row.CreateCell(10);
                celLeft10.CellStyle = bodyStyle;
                ICell celLeft11 = row.CreateCell(11);
                celLeft11.CellStyle = bodyStyle;
                ICell celRight = row.CreateCell(12);
                celRight.CellStyle = bodyStyle;
                ICell celRight2 = row.CreateCell(13);
                celRight2.CellStyle = bodyStyle;
                ICell celRight3 = row.CreateCell(14);
                celRight3.CellStyle = bodyStyle;
                ICell celRight4 = row.CreateCell(15);
                celRight4.CellStyle = bodyStyle;
                ICell celRight5 = row.CreateCell(16);
                celRight5.CellStyle = bodyStyle;
                // The text goes in B, the top-left cell of the B:Q merge, because only that cell's
                // content is shown.
                celLeft.SetCellValue(designArea);
                var startRow = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRow, startRow, 1, 16));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
