using System;
using System.Collections.Generic;
using System.Linq;
using Spire.Xls;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using System.IO;
using DataModel.DataModel;
using DataModel.DocumentStructModel;

namespace ExcelTemplateDLL
{
    public partial class ExcelHelper : IExcelHelper
    {
        /// <summary>
        /// 创建成品家具明细
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="goodDataList"></param>
        /// <param name="ofsDataList"></param>
        /// <param name="orderInfo"></param>
        private static void createExcelSheetFinshProduct(ISheet sheet, GoodsList goodDataList, List<ComposeGroup> ofsDataList, OrderInfoDataModel orderInfo)
        {
            try
            {
                // Unlike every later block, the caption index is LastRowNum itself, not LastRowNum
                // + 1, so the caption goes onto the sheet's current last index; on a sheet with no
                // rows that is index 0.
                int firstRow = sheet.LastRowNum;
                // Sheet标题
                IRow row1 = sheet.CreateRow(firstRow);
                createTableCaption2(row1);
                // The three merges split columns 0–11 into caption bands of 2, 3 and 7 cells;
                // AddMergedRegionUnsafe does not check for overlap with regions already on the
                // sheet.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(firstRow, firstRow, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(firstRow, firstRow, 2, 4));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(firstRow, firstRow, 5, 11));

                // createTableTheOrderF gets the first free index and may write several rows;
                // whatever it leaves as LastRowNum decides where the blank row goes.
                int firshProduceheadRow = sheet.LastRowNum + 1;
                createTableTheOrderF(sheet, firshProduceheadRow, orderInfo);

                // 空白行
                int blackRow = sheet.LastRowNum + 1;
                IRow blankRow = sheet.CreateRow(blackRow);
                // The one-argument overload builds its own bordered content style for the 12 cells
                // before the row is merged across.
                createFinshProductEmptyRow(blankRow);
                blankRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(blackRow, blackRow, 0, 11));

                // 样式
                ICellStyle headstyle = sheet.Workbook.CreateCellStyle();
                // Section-title style: thin borders on all four sides, centred both ways, caption
                // font. It is applied to all 12 cells so the merged block shows a full border.
                headstyle.BorderLeft = BorderStyle.Thin;
                headstyle.BorderRight = BorderStyle.Thin;
                headstyle.BorderTop = BorderStyle.Thin;
                headstyle.BorderBottom = BorderStyle.Thin;
                headstyle.SetFont(fontCaption);
                headstyle.Alignment = HorizontalAlignment.Center;
                headstyle.VerticalAlignment = VerticalAlignment.Center;

                // 分割行
                int headRow = sheet.LastRowNum + 1;
                IRow row2 = sheet.CreateRow(headRow);
                row2.HeightInPoints = 35;
                createFinshProductEmptyRow(row2, headstyle);
                // After the 0–11 merge only cell 0's value shows, so the title text is written to
                // that cell.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(headRow, headRow, 0, 11));
                ICell cell2 = row2.GetCell(0);
                cell2.SetCellValue("成品家具");
                cell2.CellStyle = headstyle;


                // Column-header style: same borders and centring as the title, but with the
                // sheet-head font.
                ICellStyle headstyle2 = sheet.Workbook.CreateCellStyle();
                headstyle2.BorderLeft = BorderStyle.Thin;
                headstyle2.BorderRight = BorderStyle.Thin;
                headstyle2.BorderTop = BorderStyle.Thin;
                headstyle2.BorderBottom = BorderStyle.Thin;
                headstyle2.Alignment = HorizontalAlignment.Center;
                headstyle2.VerticalAlignment = VerticalAlignment.Center;
                headstyle2.SetFont(fontSheetHead);

                // 分割行
                int headRow2 = sheet.LastRowNum + 1;
                IRow row3 = sheet.CreateRow(headRow2);
                row3.HeightInPoints = 23;
                createFinshProductEmptyRow(row3, headstyle2);
                // Widths are in 1/256 of a character: 5 * 1024 = 5120 is 20 characters, 10 * 1024
                // is 40, 3840 is 15 and 2 * 1024 = 2048 is 8.
                sheet.SetColumnWidth(0, 5 * 1024);
                sheet.SetColumnWidth(1, 10 * 1024);
                sheet.SetColumnWidth(2, 5 * 1024);
                sheet.SetColumnWidth(3, 5 * 1024);
                sheet.SetColumnWidth(4, 3840);
                sheet.SetColumnWidth(5, 3840);
                sheet.SetColumnWidth(6, 2 * 1024);
                sheet.SetColumnWidth(7, 2 * 1024);
                sheet.SetColumnWidth(8, 2 * 1024);
                sheet.SetColumnWidth(9, 2 * 1024);
                sheet.SetColumnWidth(10, 2 * 1024);
                sheet.SetColumnWidth(11, 2 * 1024);
                // Columns 0–5 each get their own heading; the numeric headings that follow span
                // two columns each.
                ICell cell3 = row3.GetCell(0);
                cell3.CellStyle = headstyle2;
                cell3.SetCellValue("名称");
                ICell cell4 = row3.GetCell(1);
                cell4.CellStyle = headstyle2;
                cell4.SetCellValue("产品编码");
                ICell cell5 = row3.GetCell(2);
                cell5.CellStyle = headstyle2;
                cell5.SetCellValue("外观尺寸规格");
                ICell cell6 = row3.GetCell(3);
                cell6.CellStyle = headstyle2;
                cell6.SetCellValue("颜色");
                ICell cell7 = row3.GetCell(4);
                cell7.CellStyle = headstyle2;
                cell7.SetCellValue("材质");
                ICell cell8 = row3.GetCell(5);
                cell8.CellStyle = headstyle2;
                cell8.SetCellValue("单位");
                ICell cell9 = row3.GetCell(6);
                cell9.CellStyle = headstyle2;
                // Quantity, unit price and amount each span a pair of columns (6–7, 8–9, 10–11).
                // The left cell holds the text, and the right cell only gets the style so the
                // border runs along the whole merged block.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(headRow2, headRow2, 6, 7));
                cell9.SetCellValue("数量/面积");
                ICell cell10 = row3.GetCell(7);
                cell10.CellStyle = headstyle2;
                ICell cell11 = row3.GetCell(8);
                cell11.CellStyle = headstyle2;
                cell11.SetCellValue("单价");
                ICell cell12 = row3.GetCell(9);
                cell12.CellStyle = headstyle2;
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(headRow2, headRow2, 8, 9));
                ICell cell13 = row3.GetCell(10);
                cell13.CellStyle = headstyle2;
                cell13.SetCellValue("金额");
                ICell cell14 = row3.GetCell(11);
                cell14.CellStyle = headstyle2;
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(headRow2, headRow2, 10, 11));


                // 填充数据
                int total_firstRow = sheet.LastRowNum + 1;
                // total_firstRow, read just before this loop, is the 0-based index of the first
                // data row; createTableDataTotal turns it into the start of the SUM range.
                foreach (ComposeGroup com in ofsDataList)
                {
                    // A group row is written only when IsReport is the string "1". Its pieces are
                    // checked on their own, so pieces can appear without their group row and a
                    // group row can appear without its pieces.
                    if (com.IsReport == "1")
                    {
                        //主组成
                        int comRow = sheet.LastRowNum + 1;
                        IRow comDataRow = sheet.CreateRow(comRow);
                        // This 80-point height does not remain: createFinshProductDataRow sets the
                        // row to 18 points.
                        comDataRow.HeightInPoints = 80;
                        createFinshProductDataRow(comDataRow, com);
                    }

                    //单件
                    foreach( var single in com.SingleGroupList)
                    {
                        // SingleGroupList is iterated with no null check, so every group must
                        // carry a list, even an empty one.
                        if (single.IsReport == "1")
                        {
                            int singRow = sheet.LastRowNum + 1;
                            IRow singleDataRow = sheet.CreateRow(singRow);
                            singleDataRow.HeightInPoints = 80;
                            createFinshProductDataRow(singleDataRow, single);
                        }
                    }
                }
                // When goodDataList is null or its GoodList is empty, no goods rows are written;
                // when goodDataList is set, GoodList itself must not be null.
                if (goodDataList != null && goodDataList.GoodList.Count != 0)
                {
                    foreach (GoodsData good in goodDataList.GoodList)
                    {
                        // Goods with an empty PartsNumber or PartsName, or with SalesName "其他",
                        // are left out. The test compares with "" only, so a null name or number
                        // passes through.
                        if (good.PartsNumber == "" || good.PartsName == "" || good.SalesName == "其他")
                            continue;
                        int goodRow = sheet.LastRowNum + 1;
                        IRow goodDataRow = sheet.CreateRow(goodRow);
                        // As with the group rows, the helper later replaces this height with 18
                        // points.
                        goodDataRow.HeightInPoints = 80;
                        createFinshProductDataRow(goodDataRow, good);
                    }
                }


                // 分页
                int emtry_blkRow1 = sheet.LastRowNum + 1;
                // Two bordered blank rows, each merged across 0–11, separate the data from the
                // total. They also fall inside the SUM range, but their column K is empty.
                IRow blankRow1 = sheet.CreateRow(emtry_blkRow1);
                blankRow1.HeightInPoints = 23;
                createFinshProductEmptyRow(blankRow1);
                blankRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(emtry_blkRow1, emtry_blkRow1, 0, 11));

                int emtry_blkRow2 = sheet.LastRowNum + 1;
                IRow blankRow2 = sheet.CreateRow(emtry_blkRow2);
                blankRow2.HeightInPoints = 23;
                createFinshProductEmptyRow(blankRow2);
                blankRow2.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(emtry_blkRow2, emtry_blkRow2, 0, 11));

                // 总行
                int totalRow = sheet.LastRowNum + 1;
                IRow rowFinshProduct = sheet.CreateRow(totalRow);
                // createTableDataTotal locates its own row through LastRowNum, so it must run
                // right after this CreateRow and before any other row is added.
                createTableDataTotal(rowFinshProduct, total_firstRow);

                // The document row is appended below the total row, again at LastRowNum + 1 as
                // seen by that helper.
                createTableReportDocumentRow(sheet, orderInfo);
            }
            catch (Exception ex)
            {
                // Rethrows to the caller; with throw ex the reported stack trace starts at this
                // line.
                throw ex;
            }
        }

        /// <summary>
        /// Creates 12 unstyled cells on the row. The merge it adds is always at sheet row index 0,
        /// columns 0–11, whatever row is passed in.
        /// </summary>
        private static void createFinshProductEmpty(IRow row)
        {
            try
            {
                // 创建单元格
                ICell cell_column1 = row.CreateCell(0);
                ICell cell_column2 = row.CreateCell(1);
                ICell cell_column3 = row.CreateCell(2);
                ICell cell_column4 = row.CreateCell(3);
                ICell cell_column5 = row.CreateCell(4);
                ICell cell_column6 = row.CreateCell(5);
                ICell cell_column7 = row.CreateCell(6);
                ICell cell_column8 = row.CreateCell(7);
                ICell cell_column9 = row.CreateCell(8);
                ICell cell_column10 = row.CreateCell(9);
                ICell cell_column11 = row.CreateCell(10);
                ICell cell_column12 = row.CreateCell(11);
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 0, 11));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Fills columns 0–11 with new cells that all share the caller's style. No merge or value
        /// is set; callers add those. It is used for the section-title and column-header rows.
        /// </summary>
        private static void createFinshProductEmptyRow(IRow row, ICellStyle style)
        {
            try
            {

                // 创建单元格 
                ICell cell_column1 = row.CreateCell(0);
                cell_column1.CellStyle = style;
                ICell cell_column2 = row.CreateCell(1);
                cell_column2.CellStyle = style;
                ICell cell_column3 = row.CreateCell(2);
                cell_column3.CellStyle = style;
                ICell cell_column4 = row.CreateCell(3);
                cell_column4.CellStyle = style;
                ICell cell_column5 = row.CreateCell(4);
                cell_column5.CellStyle = style;
                ICell cell_column6 = row.CreateCell(5);
                cell_column6.CellStyle = style;
                ICell cell_column7 = row.CreateCell(6);
                cell_column7.CellStyle = style;
                ICell cell_column8 = row.CreateCell(7);
                cell_column8.CellStyle = style;
                ICell cell_column9 = row.CreateCell(8);
                cell_column9.CellStyle = style;
                ICell cell_column10 = row.CreateCell(9);
                cell_column10.CellStyle = style;
                ICell cell_column11 = row.CreateCell(10);
                cell_column11.CellStyle = style;
                ICell cell_column12 = row.CreateCell(11);
                cell_column12.CellStyle = style;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds a new bordered, centred, content-font style on each call and applies it to 12 new
        /// cells. Callers merge the row afterwards; it is used for the blank spacer rows.
        /// </summary>
        private static void createFinshProductEmptyRow(IRow row)
        {
            try
            {
                ICellStyle style = row.Sheet.Workbook.CreateCellStyle();
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
                style.BorderBottom = BorderStyle.Thin;
                style.Alignment = HorizontalAlignment.Center;
                style.VerticalAlignment = VerticalAlignment.Center;
                style.SetFont(fontContent);
                // 创建单元格 
                ICell cell_column1 = row.CreateCell(0);
                cell_column1.CellStyle = style;
                ICell cell_column2 = row.CreateCell(1);
                cell_column2.CellStyle = style;
                ICell cell_column3 = row.CreateCell(2);
                cell_column3.CellStyle = style;
                ICell cell_column4 = row.CreateCell(3);
                cell_column4.CellStyle = style;
                ICell cell_column5 = row.CreateCell(4);
                cell_column5.CellStyle = style;
                ICell cell_column6 = row.CreateCell(5);
                cell_column6.CellStyle = style;
                ICell cell_column7 = row.CreateCell(6);
                cell_column7.CellStyle = style;
                ICell cell_column8 = row.CreateCell(7);
                cell_column8.CellStyle = style;
                ICell cell_column9 = row.CreateCell(8);
                cell_column9.CellStyle = style;
                ICell cell_column10 = row.CreateCell(9);
                cell_column10.CellStyle = style;
                ICell cell_column11 = row.CreateCell(10);
                cell_column11.CellStyle = style;
                ICell cell_column12 = row.CreateCell(11);
                cell_column12.CellStyle = style;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Writes one goods line: name, part number, size, unit, count, price and an amount
        /// formula. Merges and the formula are placed by LastRowNum, not row.RowNum, so row must be
        /// the sheet's last row when this is called.
        /// </summary>
        private static void createFinshProductDataRow(IRow row, GoodsData fpf)
        {
            try
            {
                // This overrides any height the caller set before the call.
                row.HeightInPoints = 18;
                ICellStyle style = row.Sheet.Workbook.CreateCellStyle();
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
                style.BorderBottom = BorderStyle.Thin;
                style.SetFont(fontContent);
                style.Alignment = HorizontalAlignment.Center;
                style.VerticalAlignment = VerticalAlignment.Center;

                // 创建单元格
                ICell cell_column1 = row.CreateCell(0);
                cell_column1.CellStyle = style;
                cell_column1.SetCellValue(fpf.PartsName);
                ICell cell_column2 = row.CreateCell(1);
                cell_column2.CellStyle = style;
                cell_column2.SetCellValue(fpf.PartsNumber);
                ICell cell_column3 = row.CreateCell(2);
                cell_column3.CellStyle = style;
                cell_column3.SetCellValue(fpf.Size);
                ICell cell_column4 = row.CreateCell(3);
                cell_column4.CellStyle = style;
                // Goods rows carry no colour or material, so columns 3 and 4 get empty strings.
                cell_column4.SetCellValue("");
                ICell cell_column5 = row.CreateCell(4);
                cell_column5.CellStyle = style;
                cell_column5.SetCellValue("");
                ICell cell_column6 = row.CreateCell(5);
                cell_column6.CellStyle = style;
                cell_column6.SetCellValue(fpf.UnitName);
                // The row has just been created, so LastRowNum is its 0-based index, which the
                // merges take, and dis is its 1-based Excel number. For example, index 9 gives dis 10
                // and the formula "G10*I10".
                int dis = row.Sheet.LastRowNum + 1;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(dis - 1, dis - 1, 6, 7));
                ICell cell_column7 = row.CreateCell(6);
                cell_column7.CellStyle = style;
                cell_column7.SetCellValue(fpf.Count);
                ICell cell_column8 = row.CreateCell(7);
                cell_column8.CellStyle = style;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(dis - 1, dis - 1, 8, 9));
                // On the sheet named "成品销售报价表" the customer price is used, falling back to
                // SealsPrice when CustomerPrice is exactly 0; any other sheet uses FactoryPrice.
                // For example, CustomerPrice 0 and SealsPrice 120 gives 120, and CustomerPrice 95
                // gives 95 whatever SealsPrice is.
                float price = 0;
                if (row.Sheet.SheetName == "成品销售报价表")
                {
                    if (fpf.CustomerPrice == 0)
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
                ICell cell_column9 = row.CreateCell(8);
                // Price and amount cells use the class-level priceStyle, while the other cells use
                // the per-row style built above.
                cell_column9.CellStyle = priceStyle;
                cell_column9.SetCellValue(price);
                ICell cell_column10 = row.CreateCell(9);
                cell_column10.CellStyle = style;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(dis - 1, dis - 1, 10, 11));
                // The amount is quantity times unit price, recomputed by Excel. For example, a
                // count of 2 and a price of 150 show 300.
                string formula = "G" + dis + "*I" + dis;
                ICell cell_column11 = row.CreateCell(10);
                cell_column11.CellStyle = priceStyle;
                cell_column11.CellFormula = formula;
                // Here the last cell of the merged amount block keeps the plain style; the group
                // and piece overloads give it priceStyle.
                ICell cell_column12 = row.CreateCell(11);
                cell_column12.CellStyle = style;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes a compose-group line. Size, colour and material come from the group's first
        /// SingleGroup, so SingleGroupList needs at least one entry; otherwise the indexer throws
        /// and the catch rethrows.
        /// </summary>
        private static void createFinshProductDataRow(IRow row, ComposeGroup compose)
        {
            try
            {
                row.HeightInPoints = 18;
                ICellStyle style = row.Sheet.Workbook.CreateCellStyle();
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
                style.BorderBottom = BorderStyle.Thin;
                style.SetFont(fontContent);
                style.Alignment = HorizontalAlignment.Center;
                style.VerticalAlignment = VerticalAlignment.Center;

                // 创建单元格
                ICell cell_column1 = row.CreateCell(0);
                cell_column1.CellStyle = style;
                cell_column1.SetCellValue(compose.Name);
                ICell cell_column2 = row.CreateCell(1);
                cell_column2.CellStyle = style;
                // A null LinkCode is written as an empty string instead of being passed on.
                cell_column2.SetCellValue(compose.LinkCode != null ? compose.LinkCode : "");
                ICell cell_column3 = row.CreateCell(2);
                cell_column3.CellStyle = style;
                SingleGroup s = compose.SingleGroupList[0];
                // Width, Height and Depth are joined with "*" as they are, so 1200, 750 and 600
                // give "1200*750*600".
                cell_column3.SetCellValue(s.Width + "*" + s.Height + "*" + s.Depth);
                ICell cell_column4 = row.CreateCell(3);
                cell_column4.CellStyle = style;
                // A null or empty colour name becomes ""; the same rule applies to the material
                // name below.
                if (s.ColorName != null && s.ColorName !="")
                {
                    cell_column4.SetCellValue(s.ColorName);
                }
                else
                {
                    cell_column4.SetCellValue("");
                }
                ICell cell_column5 = row.CreateCell(4);
                cell_column5.CellStyle = style;
                if (s.BaseName != null && s.BaseName != "")
                {
                    cell_column5.SetCellValue(s.BaseName);
                }
                else
                {
                    cell_column5.SetCellValue("");
                }
                ICell cell_column6 = row.CreateCell(5);
                cell_column6.CellStyle = style;
                cell_column6.SetCellValue(compose.UnitName);
                // dis is the 0-based index used by the merges, and dis2 below is the 1-based Excel
                // row used in the formula; both refer to this row. For example, index 9 gives
                // formula row 10.
                int dis = row.Sheet.LastRowNum ;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(dis, dis, 6, 7));
                ICell cell_column7 = row.CreateCell(6);
                cell_column7.CellStyle = style;
                // The group's quantity comes from Number, not Count as on goods and piece rows.
                cell_column7.SetCellValue(compose.Number);
                ICell cell_column8 = row.CreateCell(7);
                cell_column8.CellStyle = style;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(dis, dis, 8, 9));
                float price = 0;
                // Same price rule as for goods, applied to the group's own CustomerPrice,
                // SealsPrice and FactoryPrice.
                if (row.Sheet.SheetName == "成品销售报价表")
                {
                    if (compose.CustomerPrice == 0)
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
                ICell cell_column9 = row.CreateCell(8);
                cell_column9.CellStyle = priceStyle;
                cell_column9.SetCellValue(price);
                ICell cell_column10 = row.CreateCell(9);
                cell_column10.CellStyle = style;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(dis, dis, 10, 11));
                int dis2 = row.Sheet.LastRowNum + 1;
                string formula = "G" + dis2 + "*I" + dis2;
                ICell cell_column11 = row.CreateCell(10);
                cell_column11.CellStyle = priceStyle;
                cell_column11.CellFormula = formula;
                ICell cell_column12 = row.CreateCell(11);
                cell_column12.CellStyle = priceStyle;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Writes one single-piece line. Unlike the group row, its size text goes through
        /// Common.orderSpecSize first; its quantity comes from Count.
        /// </summary>
        private static void createFinshProductDataRow(IRow row, SingleGroup single)
        {
            try
            {
                row.HeightInPoints = 18;
                ICellStyle style = row.Sheet.Workbook.CreateCellStyle();
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
                style.BorderBottom = BorderStyle.Thin;
                style.SetFont(fontContent);
                style.Alignment = HorizontalAlignment.Center;
                style.VerticalAlignment = VerticalAlignment.Center;

                // 创建单元格
                ICell cell_column1 = row.CreateCell(0);
                cell_column1.CellStyle = style;
                cell_column1.SetCellValue(single.Name);
                ICell cell_column2 = row.CreateCell(1);
                cell_column2.CellStyle = style;
                cell_column2.SetCellValue(single.LinkCode != null ? single.LinkCode : "");
                ICell cell_column3 = row.CreateCell(2);
                cell_column3.CellStyle = style;
                // The piece's Width, Height and Depth are passed to Common.orderSpecSize, and the
                // returned Width, Height and Depth are joined with "*".
                SpecDataModel spec =   Common.orderSpecSize( single.Width , single.Height , single.Depth);
                cell_column3.SetCellValue(spec.Width.ToString() + "*" + spec.Height.ToString() + "*" + spec.Depth.ToString());
                ICell cell_column4 = row.CreateCell(3);
                cell_column4.CellStyle = style;
                if (single.ColorName != null && single.ColorName != "")
                {
                    cell_column4.SetCellValue(single.ColorName);
                }
                else
                {
                    cell_column4.SetCellValue("");
                }
                ICell cell_column5 = row.CreateCell(4);
                cell_column5.CellStyle = style;
                if (single.BaseName != null && single.BaseName != "")
                {
                    cell_column5.SetCellValue(single.BaseName);
                }
                else
                {
                    cell_column5.SetCellValue("");
                }
                ICell cell_column6 = row.CreateCell(5);
                cell_column6.CellStyle = style;
                cell_column6.SetCellValue(single.UnitName);
                // 0-based index of this row for the merges; the formula row dis2 below is one
                // higher.
                int dis = row.Sheet.LastRowNum ;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(dis, dis, 6, 7));
                ICell cell_column7 = row.CreateCell(6);
                cell_column7.CellStyle = style;
                cell_column7.SetCellValue(single.Count);
                ICell cell_column8 = row.CreateCell(7);
                cell_column8.CellStyle = style;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(dis, dis, 8, 9));
                float price = 0;
                // Same price rule as the other two overloads, using the piece's own prices.
                if (row.Sheet.SheetName == "成品销售报价表")
                {
                    if (single.CustomerPrice == 0)
                    {
                        price = single.SealsPrice;
                    }
                    else
                    {
                        price = single.CustomerPrice;
                    }
                }
                else
                {
                    price = single.FactoryPrice;
                }
                ICell cell_column9 = row.CreateCell(8);
                cell_column9.CellStyle = priceStyle;
                cell_column9.SetCellValue(price);
                ICell cell_column10 = row.CreateCell(9);
                cell_column10.CellStyle = style;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(dis, dis, 10, 11));
                int dis2 = row.Sheet.LastRowNum + 1;
                string formula = "G" + dis2 + "*I" + dis2;
                ICell cell_column11 = row.CreateCell(10);
                cell_column11.CellStyle = priceStyle;
                cell_column11.CellFormula = formula;
                ICell cell_column12 = row.CreateCell(11);
                cell_column12.CellStyle = priceStyle;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// For each goods item, reads the image at PicturePath and anchors it in column 5, one row
        /// per item, starting two rows below the current last row.
        /// </summary>
        private static void createTablePicture(ISheet sheet, List<GoodsData> fpfData, IDrawing patriarch)
        {
            try
            {
                // 写入图片
                int rowCount = sheet.LastRowNum + 1;
                foreach (GoodsData fpf in fpfData)
                {
                    string path = fpf.PicturePath;
                    // rowCount advances before the file check, so an item with no file still uses
                    // up its row and the pictures after it keep their rows. With LastRowNum 10,
                    // three items map to rows 12, 13 and 14.
                    rowCount++;
                    if (!File.Exists(path))
                    {
                        continue;
                    }

                    byte[] bytes = System.IO.File.ReadAllBytes(path);
                    // Every file is added with PictureType.JPEG, whatever its real format;
                    // AddPicture returns the index that CreatePicture takes.
                    int pictureIdx = sheet.Workbook.AddPicture(bytes, PictureType.JPEG);
                    // Both anchor corners are in column 5 of the same row, with the 10, 10, 1020,
                    // 250 offsets placing the image inside that one cell.
                    HSSFClientAnchor anchor = new HSSFClientAnchor(10, 10, 1020, 250, 5, rowCount, 5, rowCount);
                    NPOI.SS.UserModel.IPicture pict = patriarch.CreatePicture(anchor, pictureIdx);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 写入合计
        /// </summary>
        /// <param name="row"></param>
        /// <param name="startRow"></param>
        private static void createTableDataTotal(IRow row, int startRow)
        {
            try
            {
                // The row passed in must be the sheet's last row, because the merges and the end
                // of the SUM range are taken from LastRowNum.
                row.HeightInPoints = 23;
                ICellStyle style = row.Sheet.Workbook.CreateCellStyle();
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
                style.BorderBottom = BorderStyle.Thin;
                // The plain cells use the built-in "0.00" number format, aligned right.
                style.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");
                style.SetFont(fontContent);
                style.Alignment = HorizontalAlignment.Right;
                style.VerticalAlignment = VerticalAlignment.Center;


                // style2 uses the header font for the label cells 8 and 11.
                ICellStyle style2 = row.Sheet.Workbook.CreateCellStyle();
                style2.BorderLeft = BorderStyle.Thin;
                style2.BorderRight = BorderStyle.Thin;
                style2.BorderTop = BorderStyle.Thin;
                style2.BorderBottom = BorderStyle.Thin;
                style2.SetFont(fontSheetHead);
                style2.Alignment = HorizontalAlignment.Center;
                style2.VerticalAlignment = VerticalAlignment.Center;

                ICell cell_title1 = row.CreateCell(0);
                cell_title1.CellStyle = style;
                ICell cell_title2 = row.CreateCell(1);
                cell_title2.CellStyle = style;
                ICell cell_title3 = row.CreateCell(2);
                cell_title3.CellStyle = style;
                ICell cell_title4 = row.CreateCell(3);
                cell_title4.CellStyle = style;
                ICell cell_title5 = row.CreateCell(4);
                cell_title5.CellStyle = style;
                ICell cell_title6 = row.CreateCell(5);
                cell_title6.CellStyle = style;
                ICell cell_title7 = row.CreateCell(6);
                cell_title7.CellStyle = style;
                ICell cell_title8 = row.CreateCell(7);
                cell_title8.CellStyle = style;
                ICell cell_title9 = row.CreateCell(8);
                cell_title9.CellStyle = style2;
                ICell cell_title10 = row.CreateCell(9);
                cell_title10.CellStyle = style;
                ICell cell_title11 = row.CreateCell(10);
                cell_title11.CellStyle = priceStyle;
                ICell cell_title12 = row.CreateCell(11);
                cell_title12.CellStyle = style2;

                // The label goes in cell 8, the left cell of the 8–9 merge made below.
                cell_title9.SetCellValue("合计");
                // SUM runs from Excel row startRow + 1 (the first data row) to Excel row
                // LastRowNum, which is the row just above the total. For example, data at indices
                // 8–10, blanks at 11–12 and the total at 13 give SUM(K9:K13). In the caller the
                // two blank rows always come first, so startRow never equals LastRowNum.
                if (startRow != row.Sheet.LastRowNum)
                {
                    string formula11 = "SUM(K" + (startRow + 1) + ":K" + (row.Sheet.LastRowNum ) + ")";
                    cell_title11.CellFormula = formula11;
                }
                // The row is merged into a blank block 0–7, the label 8–9 and the total 10–11.
                int t = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(t, t, 0, 7));
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(t, t, 8, 9));
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(t, t, 10, 11));


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
