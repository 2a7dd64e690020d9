/*
 * Fills the fixed header block and the subtotal rows of an order worksheet through NPOI. The two
 * header builders write three caption/value rows with merged cells from an order model: one lays
 * them out over columns B to Q and reads ShopName, the other over columns A to L and reads
 * StorefrontName. The two subtotal builders style one given row; one writes a known area and
 * total, the other puts a SUM formula over column M of the rows above. All of them create fresh
 * cell styles on every call and use the class's shared fonts and valueStyle. Each uses its row
 * index both for the row lookups and for the merged regions it adds, so that index has to match
 * the real row.
 */
using System;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.UserModel;
using DataModel.DataModel;
using Spire.Xls;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace ExcelTemplateDLL
{
    public partial class ExcelTemplateSELTETEC
    {
        /// <summary>
        /// 创建通货订单头尾
        /// </summary>
        /// <param name="sheet">excel表格</param>
        /// <param name="count">row下标</param>
        /// <param name="orderInfo">订单数据</param>
        private static void createTableTheOrder(ISheet sheet, int count, OrderInfoDataModel orderInfo)
        {
            try
            {
                //订单头表格式
                ICellStyle rangeStyle = sheet.Workbook.CreateCellStyle();
                // Plain thin-bordered style for every layout cell of the header rows; cells that
                // later get a caption or a value have it replaced by one of the styles below.
                rangeStyle.BorderBottom = BorderStyle.Thin;
                rangeStyle.BorderLeft = BorderStyle.Thin;
                rangeStyle.BorderRight = BorderStyle.Thin;
                rangeStyle.BorderTop = BorderStyle.Thin;

                //加盟店名表格式
                ICellStyle contentRangeStyle = sheet.Workbook.CreateCellStyle();
                // Style for the data values (shop name, order number, date, names, phones,
                // address): bordered, left aligned and vertically centered in the shared content
                // font.
                contentRangeStyle.BorderBottom = BorderStyle.Thin;
                contentRangeStyle.BorderLeft = BorderStyle.Thin;
                contentRangeStyle.BorderRight = BorderStyle.Thin;
                contentRangeStyle.BorderTop = BorderStyle.Thin;
                contentRangeStyle.SetFont(fontContent);
                contentRangeStyle.Alignment = HorizontalAlignment.Left;
                contentRangeStyle.VerticalAlignment = VerticalAlignment.Center;

                // Builds header rows 1 to 3 with cells 0 to 16 so the later GetRow and GetCell
                // calls find real objects; column 0 gets no style or value here, while columns 1
                // to 16 get borders.
                for (int i = 1; i < 4; i++)
                {
                    IRow rowFive = sheet.CreateRow(i);
                    ICell cellFiveFirst = rowFive.CreateCell(0);
                    ICell cellFiveSecond = rowFive.CreateCell(1);
                    cellFiveSecond.CellStyle = rangeStyle;
                    ICell cellFiveThird = rowFive.CreateCell(2);
                    cellFiveThird.CellStyle = rangeStyle;
                    ICell cellFiveFourth = rowFive.CreateCell(3);
                    cellFiveFourth.CellStyle = rangeStyle;
                    ICell cellFiveFifth = rowFive.CreateCell(4);
                    cellFiveFifth.CellStyle = rangeStyle;
                    ICell cellFiveSixth = rowFive.CreateCell(5);
                    cellFiveSixth.CellStyle = rangeStyle;
                    ICell cellFiveSeventh = rowFive.CreateCell(6);
                    cellFiveSeventh.CellStyle = rangeStyle;
                    ICell cellFiveEighth = rowFive.CreateCell(7);
                    cellFiveEighth.CellStyle = rangeStyle;
                    ICell cellFiveNineth = rowFive.CreateCell(8);
                    cellFiveNineth.CellStyle = rangeStyle;
                    ICell cellFiveTenth = rowFive.CreateCell(9);
                    cellFiveTenth.CellStyle = rangeStyle;
                    ICell cellFiveEleventh = rowFive.CreateCell(10);
                    cellFiveEleventh.CellStyle = rangeStyle;
                    ICell cellFiveTwelfth = rowFive.CreateCell(11);
                    cellFiveTwelfth.CellStyle = rangeStyle;
                    ICell cellFiveThirteenth = rowFive.CreateCell(12);
                    cellFiveThirteenth.CellStyle = rangeStyle;
                    ICell cellFiveFourteenth = rowFive.CreateCell(13);
                    cellFiveFourteenth.CellStyle = rangeStyle;
                    ICell cellFiveFifteenth = rowFive.CreateCell(14);
                    cellFiveFifteenth.CellStyle = rangeStyle;
                    ICell cellFiveSixteenth = rowFive.CreateCell(15);
                    cellFiveSixteenth.CellStyle = rangeStyle;
                    ICell cellFiveSeventeenth = rowFive.CreateCell(16);
                    cellFiveSeventeenth.CellStyle = rangeStyle;
                }

                // GetRow only returns rows that already exist, so rows count, count+1 and count+2
                // must be present; with count = 1 they are exactly the three rows the loop above
                // just created, and any larger count reaches a row the loop did not make.
                IRow rowSix = sheet.GetRow(count);
                // Each of the three header rows is set to 23 points, the same height the subtotal
                // rows below use.
                rowSix.HeightInPoints = 23;

                //订单头表格式
                ICellStyle headRangeStyle = sheet.Workbook.CreateCellStyle();
                // Caption style: same borders as the value style but in the order-head font, used
                // for every caption cell.
                headRangeStyle.BorderBottom = BorderStyle.Thin;
                headRangeStyle.BorderLeft = BorderStyle.Thin;
                headRangeStyle.BorderRight = BorderStyle.Thin;
                headRangeStyle.BorderTop = BorderStyle.Thin;
                headRangeStyle.Alignment = HorizontalAlignment.Left;
                headRangeStyle.VerticalAlignment = VerticalAlignment.Center;
                headRangeStyle.SetFont(fontOrderHead);

                // The caption sits alone in column 1; its value in column 2 is the top-left cell
                // of the C to H merge added below, which is the cell a merged region shows.
                ICell cellrowOneFirst = rowSix.GetCell(1);
                cellrowOneFirst.SetCellValue("加盟店名称");
                cellrowOneFirst.CellStyle = headRangeStyle;
                ICell cellrowOneSecond = rowSix.GetCell(2);
                cellrowOneSecond.CellStyle = contentRangeStyle;
                cellrowOneSecond.SetCellValue(orderInfo.ShopName);

                ICell cellrowOneNineth = rowSix.GetCell(8);

                //订单头表格式
                ICellStyle documentRangeStyle = sheet.Workbook.CreateCellStyle();
                // Centered style in the document font for the wide slogan cell on the first header
                // row.
                documentRangeStyle.Alignment = HorizontalAlignment.Center;
                documentRangeStyle.VerticalAlignment = VerticalAlignment.Center;
                documentRangeStyle.SetFont(fontOrderDocument);
                documentRangeStyle.BorderBottom = BorderStyle.Thin;
                documentRangeStyle.BorderLeft = BorderStyle.Thin;
                documentRangeStyle.BorderRight = BorderStyle.Thin;
                documentRangeStyle.BorderTop = BorderStyle.Thin;

                cellrowOneNineth.CellStyle = documentRangeStyle;

                // The leading full-width spaces shift the text right inside the centered merged
                // area.
                cellrowOneNineth.SetCellValue("　　　　　　　　—中国整体衣柜·橱柜十大品牌");

                // The merge ranges take their row from count, not from rowSix, so they land on the
                // same row only because both come from count; changing one without the other
                // separates text from its merge.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 2, 7));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 8, 16));

                count++;

                IRow rowSeven = sheet.GetRow(count);
                rowSeven.HeightInPoints = 23;

                ICell cellrowTwoFirst = rowSeven.GetCell(1);
                cellrowTwoFirst.SetCellValue("定 单 号");
                cellrowTwoFirst.CellStyle = headRangeStyle;
                ICell cellrowTwoSecond = rowSeven.GetCell(2);
                cellrowTwoSecond.CellStyle = contentRangeStyle;
                cellrowTwoSecond.SetCellValue(orderInfo.OrderNumber);
                ICell cellrowTwoThird = rowSeven.GetCell(3);
                cellrowTwoThird.CellStyle = headRangeStyle;
                cellrowTwoThird.SetCellValue("定单日期");
                // The date goes to column 5, not 4, because columns 3 and 4 are merged for the
                // caption and column 5 starts the 5 to 7 value merge; the same pattern puts the
                // designer in 10 and the designer phone in 14.
                ICell cellrowTwoFourth = rowSeven.GetCell(5);
                cellrowTwoFourth.CellStyle = contentRangeStyle;
                cellrowTwoFourth.SetCellValue(orderInfo.OrderDate);
                ICell cellrowTwoFifth = rowSeven.GetCell(8);
                cellrowTwoFifth.CellStyle = headRangeStyle;
                cellrowTwoFifth.SetCellValue("设 计 师");
                ICell cellrowTwoSixth = rowSeven.GetCell(10);
                cellrowTwoSixth.CellStyle = contentRangeStyle;
                cellrowTwoSixth.SetCellValue(orderInfo.Designer);
                ICell cellrowTwoSeventh = rowSeven.GetCell(12);
                cellrowTwoSeventh.CellStyle = headRangeStyle;
                cellrowTwoSeventh.SetCellValue("设计师电话");
                ICell cellrowTwoEighth = rowSeven.GetCell(14);
                cellrowTwoEighth.CellStyle = contentRangeStyle;
                cellrowTwoEighth.SetCellValue(orderInfo.DesignerTel);

                // Second row from left to right: caption 1, order number 2, then caption/value
                // merge pairs 3-4/5-7, 8-9/10-11 and 12-13/14-16, ending at column 16 like the
                // first row.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 3, 4));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 5, 7));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 8, 9));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 10, 11));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 12, 13));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 14, 16));

                count++;

                // Third row reuses the second row's positions for its first two caption/value
                // pairs and lets the address run to the end of the row.
                IRow rowEight = sheet.GetRow(count);
                rowEight.HeightInPoints = 23;

                ICell cellrowThreeFirst = rowEight.GetCell(1);
                cellrowThreeFirst.SetCellValue("业主姓名");
                cellrowThreeFirst.CellStyle = headRangeStyle;
                ICell cellrowThreeSecond = rowEight.GetCell(2);
                cellrowThreeSecond.CellStyle = contentRangeStyle;
                cellrowThreeSecond.SetCellValue(orderInfo.CustomerName);
                ICell cellrowThreeThird = rowEight.GetCell(3);
                cellrowThreeThird.CellStyle = headRangeStyle;
                cellrowThreeThird.SetCellValue("业主电话");
                ICell cellrowThreeFourth = rowEight.GetCell(5);
                cellrowThreeFourth.CellStyle = contentRangeStyle;
                cellrowThreeFourth.SetCellValue(orderInfo.CustomerPhone);
                ICell cellrowThreeFifth = rowEight.GetCell(8);
                cellrowThreeFifth.CellStyle = headRangeStyle;
                cellrowThreeFifth.SetCellValue("业主地址");
                ICell cellrowThreeSixth = rowEight.GetCell(10);
                cellrowThreeSixth.CellStyle = contentRangeStyle;
                cellrowThreeSixth.SetCellValue(orderInfo.CustomerAddress);

                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 3, 4));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 5, 7));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 8, 9));
                // The address merge 10 to 16 replaces the 10-11, 12-13 and 14-16 split of the row
                // above with one wide cell.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 10, 16));

                count++;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 创建飞机订单头尾
        /// </summary>
        /// <param name="sheet">excel表格</param>
        /// <param name="count">row下标</param>
        /// <param name="orderInfo">订单数据</param>
        private static void createTableTheOrderF(ISheet sheet, int count, OrderInfoDataModel orderInfo)
        {
            try
            {
                //订单头表格式
                ICellStyle rangeStyle = sheet.Workbook.CreateCellStyle();
                // Same border-only layout style as in the wider header, but here it covers columns
                // 1 to 11.
                rangeStyle.BorderBottom = BorderStyle.Thin;
                rangeStyle.BorderLeft = BorderStyle.Thin;
                rangeStyle.BorderRight = BorderStyle.Thin;
                rangeStyle.BorderTop = BorderStyle.Thin;

                //加盟店名表格式
                ICellStyle contentRangeStyle = sheet.Workbook.CreateCellStyle();
                contentRangeStyle.BorderBottom = BorderStyle.Thin;
                contentRangeStyle.BorderLeft = BorderStyle.Thin;
                contentRangeStyle.BorderRight = BorderStyle.Thin;
                contentRangeStyle.BorderTop = BorderStyle.Thin;
                contentRangeStyle.SetFont(fontContent);
                contentRangeStyle.Alignment = HorizontalAlignment.Left;
                contentRangeStyle.VerticalAlignment = VerticalAlignment.Center;

                // Creates rows 1 to 3 with cells 0 to 11 only, a 12-column grid; column 0 is left
                // unstyled here but gets the caption style further down, so in this layout it is
                // the first caption column.
                for (int i = 1; i < 4; i++)
                {
                    IRow rowFive = sheet.CreateRow(i);
                    ICell cellFiveFirst = rowFive.CreateCell(0);
                    ICell cellFiveSecond = rowFive.CreateCell(1);
                    cellFiveSecond.CellStyle = rangeStyle;
                    ICell cellFiveThird = rowFive.CreateCell(2);
                    cellFiveThird.CellStyle = rangeStyle;
                    ICell cellFiveFourth = rowFive.CreateCell(3);
                    cellFiveFourth.CellStyle = rangeStyle;
                    ICell cellFiveFifth = rowFive.CreateCell(4);
                    cellFiveFifth.CellStyle = rangeStyle;
                    ICell cellFiveSixth = rowFive.CreateCell(5);
                    cellFiveSixth.CellStyle = rangeStyle;
                    ICell cellFiveSeventh = rowFive.CreateCell(6);
                    cellFiveSeventh.CellStyle = rangeStyle;
                    ICell cellFiveEighth = rowFive.CreateCell(7);
                    cellFiveEighth.CellStyle = rangeStyle;
                    ICell cellFiveNineth = rowFive.CreateCell(8);
                    cellFiveNineth.CellStyle = rangeStyle;
                    ICell cellFiveTenth = rowFive.CreateCell(9);
                    cellFiveTenth.CellStyle = rangeStyle;
                    ICell cellFiveEleventh = rowFive.CreateCell(10);
                    cellFiveEleventh.CellStyle = rangeStyle;
                    ICell cellFiveTwelfth = rowFive.CreateCell(11);
                    cellFiveTwelfth.CellStyle = rangeStyle;
                }

                // As in the wider header, rows count to count+2 must exist for GetRow to return
                // them; count = 1 matches the rows just created.
                IRow rowSix = sheet.GetRow(count);
                rowSix.HeightInPoints = 23;

                //订单头表格式
                ICellStyle headRangeStyle = sheet.Workbook.CreateCellStyle();
                headRangeStyle.BorderBottom = BorderStyle.Thin;
                headRangeStyle.BorderLeft = BorderStyle.Thin;
                headRangeStyle.BorderRight = BorderStyle.Thin;
                headRangeStyle.BorderTop = BorderStyle.Thin;
                headRangeStyle.Alignment = HorizontalAlignment.Left;
                headRangeStyle.VerticalAlignment = VerticalAlignment.Center;
                headRangeStyle.SetFont(fontOrderHead);

                ICell cellrowOneFirst = rowSix.GetCell(0);
                cellrowOneFirst.SetCellValue("加盟店名称");
                cellrowOneFirst.CellStyle = headRangeStyle;
                ICell cellrowOneSecond = rowSix.GetCell(1);
                cellrowOneSecond.CellStyle = contentRangeStyle;
                // This layout reads StorefrontName where the 17-column layout reads ShopName, so
                // the model has to carry the field this layout reads.
                cellrowOneSecond.SetCellValue(orderInfo.StorefrontName);

                // Column 3 holds the slogan and anchors the 3 to 11 merge, which leaves the store
                // name columns 1 and 2.
                ICell cellrowOneNineth = rowSix.GetCell(3);

                //订单头表格式
                ICellStyle documentRangeStyle = sheet.Workbook.CreateCellStyle();
                documentRangeStyle.Alignment = HorizontalAlignment.Center;
                documentRangeStyle.VerticalAlignment = VerticalAlignment.Center;
                documentRangeStyle.SetFont(fontOrderDocument);
                documentRangeStyle.BorderBottom = BorderStyle.Thin;
                documentRangeStyle.BorderLeft = BorderStyle.Thin;
                documentRangeStyle.BorderRight = BorderStyle.Thin;
                documentRangeStyle.BorderTop = BorderStyle.Thin;

                cellrowOneNineth.CellStyle = documentRangeStyle;

                cellrowOneNineth.SetCellValue("　　　　　　　　—中国整体衣柜·橱柜十大品牌");

                // First row: caption at 0, store name merged over 1-2, slogan merged over 3-11,
                // reaching the last column the loop created.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 1, 2));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 3, 11));

                count++;

                IRow rowSeven = sheet.GetRow(count);
                rowSeven.HeightInPoints = 23;

                // The second row uses single cells for columns 0 to 5, so caption and value
                // alternate one column each; only the designer phone caption (6-7) and its value
                // (8-11) are merged.
                ICell cellrowTwoFirst = rowSeven.GetCell(0);
                cellrowTwoFirst.SetCellValue("定 单 号");
                cellrowTwoFirst.CellStyle = headRangeStyle;
                ICell cellrowTwoSecond = rowSeven.GetCell(1);
                cellrowTwoSecond.CellStyle = contentRangeStyle;
                cellrowTwoSecond.SetCellValue(orderInfo.OrderNumber);
                ICell cellrowTwoThird = rowSeven.GetCell(2);
                cellrowTwoThird.CellStyle = headRangeStyle;
                cellrowTwoThird.SetCellValue("订单日期");
                ICell cellrowTwoFourth = rowSeven.GetCell(3);
                cellrowTwoFourth.CellStyle = contentRangeStyle;
                cellrowTwoFourth.SetCellValue(orderInfo.OrderDate);
                ICell cellrowTwoFifth = rowSeven.GetCell(4);
                cellrowTwoFifth.CellStyle = headRangeStyle;
                cellrowTwoFifth.SetCellValue("设　计 师");
                ICell cellrowTwoSixth = rowSeven.GetCell(5);
                cellrowTwoSixth.CellStyle = contentRangeStyle;
                cellrowTwoSixth.SetCellValue(orderInfo.Designer);
                ICell cellrowTwoSeventh = rowSeven.GetCell(6);
                cellrowTwoSeventh.CellStyle = headRangeStyle;
                cellrowTwoSeventh.SetCellValue("设计师电话");
                // The value goes in column 8 because 6 and 7 form the caption merge; in column 7
                // it would be hidden inside that merge.
                ICell cellrowTwoEighth = rowSeven.GetCell(8);
                cellrowTwoEighth.CellStyle = contentRangeStyle;
                cellrowTwoEighth.SetCellValue(orderInfo.DesignerTel);

                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 6, 7));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 8, 11));

                count++;

                IRow rowEight = sheet.GetRow(count);
                rowEight.HeightInPoints = 23;

                // The third row matches the second row's first three caption/value positions
                // column for column, with the address at 5 stretched to 11.
                ICell cellrowThreeFirst = rowEight.GetCell(0);
                cellrowThreeFirst.SetCellValue("业主姓名");
                cellrowThreeFirst.CellStyle = headRangeStyle;
                ICell cellrowThreeSecond = rowEight.GetCell(1);
                cellrowThreeSecond.CellStyle = contentRangeStyle;
                cellrowThreeSecond.SetCellValue(orderInfo.CustomerName);
                ICell cellrowThreeThird = rowEight.GetCell(2);
                cellrowThreeThird.CellStyle = headRangeStyle;
                cellrowThreeThird.SetCellValue("业主电话");
                ICell cellrowThreeFourth = rowEight.GetCell(3);
                cellrowThreeFourth.CellStyle = contentRangeStyle;
                cellrowThreeFourth.SetCellValue(orderInfo.CustomerPhone);
                ICell cellrowThreeFifth = rowEight.GetCell(4);
                cellrowThreeFifth.CellStyle = headRangeStyle;
                cellrowThreeFifth.SetCellValue("业主地址");
                ICell cellrowThreeSixth = rowEight.GetCell(5);
                cellrowThreeSixth.CellStyle = contentRangeStyle;
                cellrowThreeSixth.SetCellValue(orderInfo.CustomerAddress);

                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 5, 11));

                count++;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 创建通货相差价小计
        /// </summary>
        /// <param name="row">excel表格</param>
        /// <param name="count">row下标</param>
        /// <param name="totalArea">总面积</param>
        /// <param name="totalPrice">总价格</param>
        private static void createTableCombined(IRow row, int count, float totalArea, float totalPrice)
        {
            try
            {
                // The row passed in must be the one at index count, because the merges at the end
                // are placed by count, not by the row's own index; for example, a row created at
                // index 20 needs count = 20.
                row.HeightInPoints = 23;
                //左对齐表格式
                ICellStyle leftAlignmentStyle = row.Sheet.Workbook.CreateCellStyle();
                // Border-only style for the spacer cells; its alignment is set to centered further
                // down.
                leftAlignmentStyle.BorderBottom = BorderStyle.Thin;
                leftAlignmentStyle.BorderLeft = BorderStyle.Thin;
                leftAlignmentStyle.BorderRight = BorderStyle.Thin;
                leftAlignmentStyle.BorderTop = BorderStyle.Thin;

                //面积头表格式
                ICellStyle headRangeStyle = row.Sheet.Workbook.CreateCellStyle();
                // Caption style for the 面积 and 合计 labels in the sheet-head font.
                headRangeStyle.BorderBottom = BorderStyle.Thin;
                headRangeStyle.BorderLeft = BorderStyle.Thin;
                headRangeStyle.BorderRight = BorderStyle.Thin;
                headRangeStyle.BorderTop = BorderStyle.Thin;
                headRangeStyle.SetFont(fontSheetHead);
                leftAlignmentStyle.Alignment = HorizontalAlignment.Center;

                //面积表格式
                ICellStyle rangeStyle = row.Sheet.Workbook.CreateCellStyle();
                // Number style with two decimals through the built-in "0.00" format, so an area of
                // 3.5 shows as 3.50 while the cell keeps the full stored value.
                rangeStyle.BorderBottom = BorderStyle.Thin;
                rangeStyle.BorderLeft = BorderStyle.Thin;
                rangeStyle.BorderRight = BorderStyle.Thin;
                rangeStyle.BorderTop = BorderStyle.Thin;
                rangeStyle.Alignment = HorizontalAlignment.Left;
                rangeStyle.Alignment = HorizontalAlignment.Center;
                rangeStyle.VerticalAlignment = VerticalAlignment.Center;
                rangeStyle.SetFont(fontContent);
                rangeStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");

                // Column 0 is created without a style, like the unstyled column 0 of the 17-column
                // header.
                ICell cellSixOne = row.CreateCell(0);
                ICell cellSixTwo = row.CreateCell(1);
                cellSixTwo.CellStyle = leftAlignmentStyle;
                ICell cellSixThree = row.CreateCell(2);
                cellSixThree.CellStyle = leftAlignmentStyle;
                ICell cellSixFour = row.CreateCell(3);
                cellSixFour.CellStyle = leftAlignmentStyle;
                ICell cellSixFive = row.CreateCell(4);
                cellSixFive.CellStyle = leftAlignmentStyle;
                ICell cellSixSix = row.CreateCell(5);
                cellSixSix.CellStyle = leftAlignmentStyle;
                ICell cellSixSeven = row.CreateCell(6);
                cellSixSeven.CellStyle = leftAlignmentStyle;
                ICell cellSixEight = row.CreateCell(7);
                cellSixEight.CellStyle = leftAlignmentStyle;

                // Area caption at 8 and its value at 9, a bordered spacer at 10, then the total
                // caption at 11 and its value at 12, which is column M.
                ICell cellSixNine = row.CreateCell(8);
                cellSixNine.CellStyle = headRangeStyle;
                cellSixNine.SetCellValue("面积");
                ICell cellSixTen = row.CreateCell(9);
                cellSixTen.CellStyle = rangeStyle;
                // totalArea is a float widened to double by SetCellValue, so a value such as 0.1f
                // is stored as 0.100000001490116 and only the "0.00" format hides the extra
                // digits.
                cellSixTen.SetCellValue(totalArea);

                ICell cellSixEleven = row.CreateCell(10);
                cellSixEleven.CellStyle = leftAlignmentStyle;

                ICell cellSixTwelve = row.CreateCell(11);
                cellSixTwelve.CellStyle = headRangeStyle;
                cellSixTwelve.SetCellValue("合计");
                ICell cellSixThirteen = row.CreateCell(12);
                cellSixThirteen.CellStyle = rangeStyle;
                cellSixThirteen.SetCellValue(totalPrice);

                // Columns 13 to 16 are bordered blanks so the row's outline reaches column 16, the
                // same width as the 17-column header.
                ICell cellSixFourteen = row.CreateCell(13);
                cellSixFourteen.CellStyle = leftAlignmentStyle;
                ICell cellSixFifteen = row.CreateCell(14);
                cellSixFifteen.CellStyle = leftAlignmentStyle;
                ICell cellSixSixteen = row.CreateCell(15);
                cellSixSixteen.CellStyle = leftAlignmentStyle;
                ICell cellSixSeventeen = row.CreateCell(16);
                cellSixSeventeen.CellStyle = leftAlignmentStyle;

                // Merges B to F and G to H into two blank blocks; no value written in this row
                // falls inside either range.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 1, 5));
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 6, 7));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 创建快捷型号相差价小计
        /// </summary>
        /// <param name="row">excel表格</param>
        /// <param name="classStart">类的起始位置</param>
        /// <param name="count">row下标</param>
        private static void createTableCombined(IRow row, int classStart, int count)
        {
            try
            {
                // Same 17-column outline as the other overload but without area data; the total
                // comes from the prices already in column M of the rows from classStart to count -
                // 1.
                row.HeightInPoints = 23;
                //左对齐表格式
                ICellStyle leftAlignmentStyle = row.Sheet.Workbook.CreateCellStyle();
                // Unlike the other overload, this spacer style is centered both horizontally and
                // vertically from the start.
                leftAlignmentStyle.BorderBottom = BorderStyle.Thin;
                leftAlignmentStyle.BorderLeft = BorderStyle.Thin;
                leftAlignmentStyle.BorderRight = BorderStyle.Thin;
                leftAlignmentStyle.BorderTop = BorderStyle.Thin;
                leftAlignmentStyle.Alignment = HorizontalAlignment.Center;
                leftAlignmentStyle.VerticalAlignment = VerticalAlignment.Center;

                //合计表格式
                ICellStyle headRangeStyle = row.Sheet.Workbook.CreateCellStyle();
                headRangeStyle.BorderBottom = BorderStyle.Thin;
                headRangeStyle.BorderLeft = BorderStyle.Thin;
                headRangeStyle.BorderRight = BorderStyle.Thin;
                headRangeStyle.BorderTop = BorderStyle.Thin;
                headRangeStyle.SetFont(fontSheetHead);
                headRangeStyle.Alignment = HorizontalAlignment.Center;
                headRangeStyle.VerticalAlignment = VerticalAlignment.Center;

                ICell cellSixOne = row.CreateCell(0);
                ICell cellSixTwo = row.CreateCell(1);
                cellSixTwo.CellStyle = leftAlignmentStyle;
                ICell cellSixThree = row.CreateCell(2);
                cellSixThree.CellStyle = leftAlignmentStyle;
                ICell cellSixFour = row.CreateCell(3);
                cellSixFour.CellStyle = leftAlignmentStyle;
                ICell cellSixFive = row.CreateCell(4);
                cellSixFive.CellStyle = leftAlignmentStyle;
                ICell cellSixSix = row.CreateCell(5);
                cellSixSix.CellStyle = leftAlignmentStyle;
                ICell cellSixSeven = row.CreateCell(6);
                cellSixSeven.CellStyle = leftAlignmentStyle;
                ICell cellSixEight = row.CreateCell(7);
                cellSixEight.CellStyle = leftAlignmentStyle;

                // The area caption and value cells at 8 and 9 get their styles but no content, so
                // the outline still matches the other subtotal row.
                ICell cellSixNine = row.CreateCell(8);
                cellSixNine.CellStyle = headRangeStyle;
                ICell cellSixTen = row.CreateCell(9);
                // valueStyle is a class-level style shared across calls, not one built in this
                // method.
                cellSixTen.CellStyle = valueStyle;
                // Stays empty unless the formula branch below runs.
                string formulaStr = "";
                ICell cellSixEleven = row.CreateCell(10);
                cellSixEleven.CellStyle = leftAlignmentStyle;

                ICell cellSixTwelve = row.CreateCell(11);
                cellSixTwelve.CellStyle = headRangeStyle;
                cellSixTwelve.SetCellValue("合计");
                ICell cellSixThirteen = row.CreateCell(12);
                cellSixThirteen.CellStyle = valueStyle;
                // With count below 11 no formula is written and the total cell stays blank; at 11
                // or more the sum is built.
                if (count >= 11)
                {
                    // Excel row numbers start at 1 while NPOI indexes start at 0, so 0-based rows
                    // classStart to count - 1 are Excel rows classStart+1 to count; with
                    // classStart = 10 and count = 15 the formula is SUM(M11:M15), the five rows
                    // directly above this subtotal row, in column M, index 12, the same column as
                    // this cell.
                    formulaStr = "SUM(M" + (classStart + 1) + ":M" + count + ")";
                    cellSixThirteen.CellFormula = formulaStr;
                }

                ICell cellSixFourteen = row.CreateCell(13);
                cellSixFourteen.CellStyle = leftAlignmentStyle;
                ICell cellSixFifteen = row.CreateCell(14);
                cellSixFifteen.CellStyle = leftAlignmentStyle;
                ICell cellSixSixteen = row.CreateCell(15);
                cellSixSixteen.CellStyle = leftAlignmentStyle;
                ICell cellSixSeventeen = row.CreateCell(16);
                cellSixSeventeen.CellStyle = leftAlignmentStyle;

                // Same blank merges as the other overload; count must equal the row's own index
                // for them to land on this row.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 1, 5));
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 6, 7));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
