/*
 * Writes the header block and the totals rows of an order sheet with NPOI. createTableTheOrder and
 * createTableTheOrderF build the same three-row block of labels and order fields (store, order
 * number and date, designer and phone, customer name, phone and address) in two widths: columns 1
 * to 16 and columns 0 to 11. Each first recreates rows 1 to 3 with bordered blank cells, then
 * fills rows count to count+2 by looking those cells up again, and finally merges cells so that
 * each value spans its planned width. The two createTableCombined overloads turn one given row
 * into a totals line: one writes a fixed area and price, the other writes a SUM formula over
 * column M. Fonts, the fontsize column index and valueStyle are read from shared fields of the
 * partial class.
 */
using DataModel;
using DataModel.DataModel;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;

namespace ExcelTemplateDLL
{
    public partial class OutGroupExcelHelper
    {
        /// <summary>
        /// Builds the wide header, with cells in columns 1 to 16. Labels use headStyle and values
        /// use sqlStyle. Every value is written into the leftmost cell of its merged range, because
        /// a merged region shows only that cell's content.
        /// </summary>
        private static void createTableTheOrder(ISheet sheet,int count, OrderInfoDataModel orderInfo)
        {
            try
            {
                #region 设置样式
                // borderStyle only draws a thin frame and goes on the blank filler cells. sqlStyle
                // adds the content font and left/centre alignment for the order values. Each call
                // adds new style objects to the workbook.
                ICellStyle borderStyle = sheet.Workbook.CreateCellStyle();
                borderStyle.BorderBottom = BorderStyle.Thin;
                borderStyle.BorderLeft = BorderStyle.Thin;
                borderStyle.BorderRight = BorderStyle.Thin;
                borderStyle.BorderTop = BorderStyle.Thin;
                ICellStyle sqlStyle = sheet.Workbook.CreateCellStyle();
                sqlStyle.BorderBottom = BorderStyle.Thin;
                sqlStyle.BorderLeft = BorderStyle.Thin;
                sqlStyle.BorderRight = BorderStyle.Thin;
                sqlStyle.BorderTop = BorderStyle.Thin;
                sqlStyle.SetFont(fontContent);
                sqlStyle.Alignment = HorizontalAlignment.Left;
                sqlStyle.VerticalAlignment = VerticalAlignment.Center;
                #endregion

                #region 适应单元格
                // Pre-creates rows 1 to 3 with cells 0 to 16, so that the GetRow and GetCell
                // lookups below find real objects rather than null. Giving every cell in a future
                // merged range a border makes the merged block draw a complete outline. When count
                // is 1, the three header rows are exactly the rows made here.
                for (int i = 1; i < 4; i++)
                {
                    IRow rowSql = sheet.CreateRow(i);
                    // Cell 0 is created but left without a style, so column 0 stays unframed in
                    // this layout.
                    var sqil = rowSql.CreateCell(0);
                    var RemarksCell = rowSql.CreateCell(1);
                    RemarksCell.CellStyle = borderStyle;
                    var CarListCell = rowSql.CreateCell(2);
                    CarListCell.CellStyle = borderStyle;
                    var PrintTimeCell = rowSql.CreateCell(3);
                    PrintTimeCell.CellStyle = borderStyle;
                    var PrintScale = rowSql.CreateCell(4);
                    PrintScale.CellStyle = borderStyle;
                    var Total = rowSql.CreateCell(5);
                    Total.CellStyle = borderStyle;
                    var PrintPage = rowSql.CreateCell(6);
                    PrintPage.CellStyle = borderStyle;
                    var PrintHead = rowSql.CreateCell(7);
                    PrintHead.CellStyle = borderStyle;
                    var Status = rowSql.CreateCell(8);
                    Status.CellStyle = borderStyle;
                    var UnitName = rowSql.CreateCell(9);
                    UnitName.CellStyle = borderStyle;
                    var PrintType = rowSql.CreateCell(10);
                    PrintType.CellStyle = borderStyle;
                    var PrintTail = rowSql.CreateCell(11);
                    PrintTail.CellStyle = borderStyle;
                    var Code = rowSql.CreateCell(12);
                    Code.CellStyle = borderStyle;
                    var Class = rowSql.CreateCell(13);
                    Class.CellStyle = borderStyle;
                    var PName = rowSql.CreateCell(14);
                    PName.CellStyle = borderStyle;
                    var Num = rowSql.CreateCell(15);
                    Num.CellStyle = borderStyle;
                    var Price = rowSql.CreateCell(16);
                    Price.CellStyle = borderStyle;
                }
                #endregion

                #region 行1
                // Row count holds the store name and the slogan. Its 23-point height is repeated
                // for the next two rows.
                IRow headRow = sheet.GetRow(count);
                headRow.HeightInPoints = 23f;
                // headStyle is shared by every label cell in all three header rows, so changing it
                // restyles every label at once.
                ICellStyle headStyle = sheet.Workbook.CreateCellStyle();
                headStyle.BorderBottom = BorderStyle.Thin;
                headStyle.BorderLeft = BorderStyle.Thin;
                headStyle.BorderRight = BorderStyle.Thin;
                headStyle.BorderTop = BorderStyle.Thin;
                headStyle.Alignment = HorizontalAlignment.Left;
                headStyle.VerticalAlignment = VerticalAlignment.Center;
                headStyle.SetFont(fontOrderHead);

                #region 加盟店名称
               
                var storeName = headRow.GetCell(1);
                storeName.SetCellValue("加盟店名称");
                storeName.CellStyle = headStyle;
                var storeNameCell = headRow.GetCell(2);
                // Value cell at column 2. The merge further down stretches it across columns 2 to
                // 7.
                storeNameCell.CellStyle = sqlStyle; storeNameCell.SetCellValue(orderInfo.ShopName);
                #endregion
                #region 中国整体衣柜·橱柜十大品牌
                // The slogan sits at column 8 and is merged through column 16, so it fills the
                // right half of the first row.
                var zhengTiYiGui = headRow.GetCell(8);
                ICellStyle zhengTiStyle = sheet.Workbook.CreateCellStyle();
                zhengTiStyle.Alignment = HorizontalAlignment.Center;
                zhengTiStyle.VerticalAlignment = VerticalAlignment.Center;
                zhengTiStyle.SetFont(fontOrderDocument);
                zhengTiStyle.BorderBottom = BorderStyle.Thin;
                zhengTiStyle.BorderLeft = BorderStyle.Thin;
                zhengTiStyle.BorderRight = BorderStyle.Thin;
                zhengTiStyle.BorderTop = BorderStyle.Thin;
                zhengTiYiGui.CellStyle = zhengTiStyle;
                // The leading full-width spaces are part of the text. Because the cell is centred,
                // they push the visible words to the right within the merged block.
                zhengTiYiGui.SetCellValue("　　　　　　　　—中国整体衣柜·橱柜十大品牌");
                #endregion
                #region 剩余单一格子样式
                // AddMergedRegionUnsafe does not check for overlap with existing regions. The
                // ranges here must therefore not collide with merges added elsewhere on the same
                // rows, or the file can end up with conflicting regions.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 2, 7));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 8, 16));
                #endregion
                #endregion
                #region 行2
                // count is advanced so that the second header row is the one right below the store
                // name row.
                count++;
                IRow rowCount2 = sheet.GetRow(count);
                rowCount2.HeightInPoints = 23f;
                #region 定单号
                var ID = rowCount2.GetCell(1);
                ID.SetCellValue("定 单 号");
                ID.CellStyle = headStyle;  
                var OrderModelCell = rowCount2.GetCell(2);
                // The order number value occupies column 2 alone. No merge is added for it in this
                // row.
                OrderModelCell.CellStyle = sqlStyle; OrderModelCell.SetCellValue(orderInfo.OrderNumber);
                #endregion
                #region 定单日期
                var singerTime = rowCount2.GetCell(3);
                singerTime.SetCellValue("定单日期");
                singerTime.CellStyle = headStyle;              
                // The value goes to column 5 because the label in column 3 is merged with column
                // 4. The value then spans columns 5 to 7.
                var SingerTimeCell = rowCount2.GetCell(5);
                SingerTimeCell.CellStyle = sqlStyle;
                SingerTimeCell.SetCellValue(orderInfo.OrderDate);   
                #endregion
                #region 设计师
                var designerCell = rowCount2.GetCell(8);
                designerCell.SetCellValue("设 计 师");
                designerCell.CellStyle = headStyle;
                // The designer label spans columns 8 to 9, so the name starts at column 10 and is
                // merged through column 11.
                var designerNameCell = rowCount2.GetCell(10);
                designerNameCell.CellStyle = sqlStyle;
                designerNameCell.SetCellValue(orderInfo.Designer);  
               
                #endregion
               
                #region 设计师电话
                // The label's column comes from the fontsize field rather than a literal. It must
                // fall within 0 to 16 to reach one of the cells created above; otherwise GetCell
                // returns null and setting the value throws.
                var designerTelCell = rowCount2.GetCell(fontsize);
                designerTelCell.SetCellValue("设计师电话");
                designerTelCell.CellStyle = headStyle;
                // The phone value sits at column 14 and is merged with columns 15 to 16.
                var designerTelValueCell = rowCount2.GetCell(14);
                designerTelValueCell.CellStyle = sqlStyle;             
                designerTelValueCell.SetCellValue(orderInfo.DesignerTel); 
                #endregion

                #region 剩余单一格子样式
                // Six merges cover the second row as label/value pairs: 3–4, 5–7, 8–9, 10–11,
                // 12–13 and 14–16. Columns 1 and 2 stay single cells.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 3, 4));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 5, 7));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 8, 9));        
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 10, 11));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 12, 13));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 14, 16));
                #endregion
                #endregion
                #region 行3
                // Third header row: customer name, phone and address, in the same column pattern
                // as the row above.
                count++;
                IRow rowCount3 = sheet.GetRow(count);
                rowCount3.HeightInPoints = 23f;
                #region 业主姓名
                var customerName = rowCount3.GetCell(1);
                customerName.SetCellValue("业主姓名");
                customerName.CellStyle = headStyle;
                var customerNameCell = rowCount3.GetCell(2);
                customerNameCell.CellStyle = sqlStyle;
                // The customer name stays in column 2 without a merge, matching the order number
                // above it.
                customerNameCell.SetCellValue(orderInfo.CustomerName); 
               
                #endregion
                #region 业主电话
                var customerPhone = rowCount3.GetCell(3);
                customerPhone.SetCellValue("业主电话");
                customerPhone.CellStyle = headStyle;
                var customerPhoneCell = rowCount3.GetCell(5);
                customerPhoneCell.CellStyle = sqlStyle;
                customerPhoneCell.SetCellValue(orderInfo.CustomerPhone); 
              
                #endregion
                #region 业主地址
                var customerAddress = rowCount3.GetCell(8);
                customerAddress.SetCellValue("业主地址");
                customerAddress.CellStyle = headStyle;
                // The address value starts at column 10 and is merged all the way to column 16, so
                // a long address has the rest of the row.
                var customerAddressCell = rowCount3.GetCell(10);
                customerAddressCell.CellStyle = sqlStyle;
                customerAddressCell.SetCellValue(orderInfo.CustomerAddress);

                #endregion
                #region 剩余单一格子样式
                // Same label merges as the second row up to column 9, followed by a single wide
                // region for the address.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 3, 4));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 5, 7));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 8, 9));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 10, 16));
                #endregion
                #endregion
                count++;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Narrow variant of the header, limited to columns 0 to 11. Labels start in column 0 and
        /// most label/value pairs sit in adjacent single cells, so fewer merges are needed. The
        /// store value is taken from StorefrontName instead of ShopName.
        /// </summary>
        private static void createTableTheOrderF(ISheet sheet, int count, OrderInfoDataModel orderInfo)
        {
            try
            {
                #region 设置样式
                ICellStyle borderStyle = sheet.Workbook.CreateCellStyle();
                borderStyle.BorderBottom = BorderStyle.Thin;
                borderStyle.BorderLeft = BorderStyle.Thin;
                borderStyle.BorderRight = BorderStyle.Thin;
                borderStyle.BorderTop = BorderStyle.Thin;
                ICellStyle sqlStyle = sheet.Workbook.CreateCellStyle();
                sqlStyle.BorderBottom = BorderStyle.Thin;
                sqlStyle.BorderLeft = BorderStyle.Thin;
                sqlStyle.BorderRight = BorderStyle.Thin;
                sqlStyle.BorderTop = BorderStyle.Thin;
                sqlStyle.SetFont(fontContent);
                sqlStyle.Alignment = HorizontalAlignment.Left;
                sqlStyle.VerticalAlignment = VerticalAlignment.Center;
                #endregion

                #region 适应单元格
                // Creates cells 0 to 11 only, so every GetCell index used below must stay within
                // that range. Column 0 gets no border here; it picks up borders only where a label
                // with headStyle is written into it.
                for (int i = 1; i < 4; i++)
                {
                    IRow rowSql = sheet.CreateRow(i);
                    var sqil = rowSql.CreateCell(0);
                    var RemarksCell = rowSql.CreateCell(1);
                    RemarksCell.CellStyle = borderStyle;
                    var CarListCell = rowSql.CreateCell(2);
                    CarListCell.CellStyle = borderStyle;
                    var PrintTimeCell = rowSql.CreateCell(3);
                    PrintTimeCell.CellStyle = borderStyle;
                    var PrintScale = rowSql.CreateCell(4);
                    PrintScale.CellStyle = borderStyle;
                    var Total = rowSql.CreateCell(5);
                    Total.CellStyle = borderStyle;
                    var PrintPage = rowSql.CreateCell(6);
                    PrintPage.CellStyle = borderStyle;
                    var PrintHead = rowSql.CreateCell(7);
                    PrintHead.CellStyle = borderStyle;
                    var Status = rowSql.CreateCell(8);
                    Status.CellStyle = borderStyle;
                    var UnitName = rowSql.CreateCell(9);
                    UnitName.CellStyle = borderStyle;
                    var PrintType = rowSql.CreateCell(10);
                    PrintType.CellStyle = borderStyle;
                    var PrintTail = rowSql.CreateCell(11);
                    PrintTail.CellStyle = borderStyle;
                }
                #endregion
                #region 行1
                IRow headRow = sheet.GetRow(count);
                headRow.HeightInPoints = 23f;
                ICellStyle headStyle = sheet.Workbook.CreateCellStyle();
                headStyle.BorderBottom = BorderStyle.Thin;
                headStyle.BorderLeft = BorderStyle.Thin;
                headStyle.BorderRight = BorderStyle.Thin;
                headStyle.BorderTop = BorderStyle.Thin;
                headStyle.Alignment = HorizontalAlignment.Left;
                headStyle.VerticalAlignment = VerticalAlignment.Center;
                headStyle.SetFont(fontOrderHead);

                #region 加盟店名称
                // The label is placed in column 0, which the loop left unstyled. headStyle
                // supplies both its frame and its font.
                var storeName = headRow.GetCell(0);
                storeName.SetCellValue("加盟店名称");
                storeName.CellStyle = headStyle;
                var storeNameCell = headRow.GetCell(1);
                // The store value in column 1 is merged with column 2 further down.
                storeNameCell.CellStyle = sqlStyle; storeNameCell.SetCellValue(orderInfo.StorefrontName);
                #endregion
                #region 中国整体衣柜·橱柜十大品牌
                // The slogan starts at column 3 and is merged through column 11, the last column
                // of this layout.
                var zhengTiYiGui = headRow.GetCell(3);
                ICellStyle zhengTiStyle = sheet.Workbook.CreateCellStyle();
                zhengTiStyle.Alignment = HorizontalAlignment.Center;
                zhengTiStyle.VerticalAlignment = VerticalAlignment.Center;
                zhengTiStyle.SetFont(fontOrderDocument);
                zhengTiStyle.BorderBottom = BorderStyle.Thin;
                zhengTiStyle.BorderLeft = BorderStyle.Thin;
                zhengTiStyle.BorderRight = BorderStyle.Thin;
                zhengTiStyle.BorderTop = BorderStyle.Thin;
                zhengTiYiGui.CellStyle = zhengTiStyle;
                zhengTiYiGui.SetCellValue("　　　　　　　　—中国整体衣柜·橱柜十大品牌");
                #endregion
                #region 剩余单一格子样式
                // Two merges fill the first row: 1–2 for the store value and 3–11 for the slogan.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 1, 2));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 3, 11));
                #endregion
                #endregion
                #region 行2
                count++;
                IRow rowCount2 = sheet.GetRow(count);
                rowCount2.HeightInPoints = 23f;
                #region 定单号
                // In this layout, labels and values alternate across columns 0 to 5 with no
                // merges.
                var ID = rowCount2.GetCell(0);
                ID.SetCellValue("定 单 号");
                ID.CellStyle = headStyle;
                var OrderModelCell = rowCount2.GetCell(1);
                OrderModelCell.CellStyle = sqlStyle; OrderModelCell.SetCellValue(orderInfo.OrderNumber);
                #endregion
                #region 定单日期
                var singerTime = rowCount2.GetCell(2);
                // The label text here differs in one character from the wide layout's date label.
                singerTime.SetCellValue("订单日期");
                singerTime.CellStyle = headStyle;
                var SingerTimeCell = rowCount2.GetCell(3);
                SingerTimeCell.CellStyle = sqlStyle;
                SingerTimeCell.SetCellValue(orderInfo.OrderDate);
                #endregion
                #region 设计师
                var designerCell = rowCount2.GetCell(4);
                designerCell.SetCellValue("设　计 师");
                designerCell.CellStyle = headStyle;
                var designerNameCell = rowCount2.GetCell(5);
                designerNameCell.CellStyle = sqlStyle;
                designerNameCell.SetCellValue(orderInfo.Designer);

                #endregion

                #region 设计师电话
                // The phone label is merged over columns 6 to 7, so its value begins at column 8
                // and runs to column 11.
                var designerTelCell = rowCount2.GetCell(6);
                designerTelCell.SetCellValue("设计师电话");
                designerTelCell.CellStyle = headStyle;
                var designerTelValueCell = rowCount2.GetCell(8);
                designerTelValueCell.CellStyle = sqlStyle;
                designerTelValueCell.SetCellValue(orderInfo.DesignerTel);
                #endregion

                #region 剩余单一格子样式
                // Only the designer phone pair is merged in this row; columns 0 to 5 remain single
                // cells.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 6, 7));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 8, 11));
                #endregion
                #endregion
                #region 行3
                count++;
                IRow rowCount3 = sheet.GetRow(count);
                rowCount3.HeightInPoints = 23f;
                #region 业主姓名
                var customerName = rowCount3.GetCell(0);
                customerName.SetCellValue("业主姓名");
                customerName.CellStyle = headStyle;
                var customerNameCell = rowCount3.GetCell(1);
                customerNameCell.CellStyle = sqlStyle;
                customerNameCell.SetCellValue(orderInfo.CustomerName);

                #endregion
                #region 业主电话
                var customerPhone = rowCount3.GetCell(2);
                customerPhone.SetCellValue("业主电话");
                customerPhone.CellStyle = headStyle;
                var customerPhoneCell = rowCount3.GetCell(3);
                customerPhoneCell.CellStyle = sqlStyle;
                customerPhoneCell.SetCellValue(orderInfo.CustomerPhone);

                #endregion
                #region 业主地址
                // The address value at column 5 takes the rest of the row through column 11.
                var customerAddress = rowCount3.GetCell(4);
                customerAddress.SetCellValue("业主地址");
                customerAddress.CellStyle = headStyle;
                var customerAddressCell = rowCount3.GetCell(5);
                customerAddressCell.CellStyle = sqlStyle;
                customerAddressCell.SetCellValue(orderInfo.CustomerAddress);

                #endregion
                #region 剩余单一格子样式
                // A single merge stretches the address from column 5 to column 11.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 5, 11));
                #endregion
                #endregion
                count++;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Fills one existing row as a totals line with literal values: the area at column 9 and
        /// the price at column 12, each beside a bold label. count must equal the index of row,
        /// because the merges are placed at row count, not on row itself. Cells 0 to 16 are created
        /// afresh.
        /// </summary>
        private static void createTableCombined(IRow row,int count, float totalArea,float totalPrice)
        {
            try
            {
                row.HeightInPoints = 23f;
                //定制商品样式
                ICellStyle cellStyleA = row.Sheet.Workbook.CreateCellStyle();
                // cellStyleA frames the blank filler cells. cellStyleB adds fontSheetHead for the
                // two labels.
                cellStyleA.BorderBottom = BorderStyle.Thin;
                cellStyleA.BorderLeft = BorderStyle.Thin;
                cellStyleA.BorderRight = BorderStyle.Thin;
                cellStyleA.BorderTop = BorderStyle.Thin;
                ICellStyle cellStyleB = row.Sheet.Workbook.CreateCellStyle();
                cellStyleB.BorderBottom = BorderStyle.Thin;
                cellStyleB.BorderLeft = BorderStyle.Thin;
                cellStyleB.BorderRight = BorderStyle.Thin;
                cellStyleB.BorderTop = BorderStyle.Thin;
                cellStyleB.SetFont(fontSheetHead);
                // Centering is applied to cellStyleA after cellStyleB is built. Only the filler
                // cells are centred; the labels keep the default alignment.
                cellStyleA.Alignment = HorizontalAlignment.Center;
                ICellStyle valueStyle = row.Sheet.Workbook.CreateCellStyle();
                valueStyle.BorderBottom = BorderStyle.Thin;
                valueStyle.BorderLeft = BorderStyle.Thin;
                valueStyle.BorderRight = BorderStyle.Thin;
                valueStyle.BorderTop = BorderStyle.Thin;
                // Alignment is set twice. Center, the last assignment, is the one that takes
                // effect.
                valueStyle.Alignment = HorizontalAlignment.Left;
                valueStyle.Alignment = HorizontalAlignment.Center;
                valueStyle.VerticalAlignment = VerticalAlignment.Center;
                valueStyle.SetFont(fontContent);
                // The built-in "0.00" format shows two decimals. For example, an area of 12.5 is
                // displayed as 12.50, while the stored value stays unrounded.
                valueStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");
                // Cell 0 stays unstyled, as in the header rows, so the left margin column has no
                // frame.
                var RemarksCell = row.CreateCell(0);
                var addressCell = row.CreateCell(1);
                addressCell.CellStyle = cellStyleA;
                var CarListCell = row.CreateCell(2);
                CarListCell.CellStyle = cellStyleA;
                var PrintTimeCell = row.CreateCell(3);
                PrintTimeCell.CellStyle = cellStyleA;
                var PrintScale = row.CreateCell(4);
                PrintScale.CellStyle = cellStyleA;
                var Total = row.CreateCell(5);
                Total.CellStyle = cellStyleA;
                var PrintPage = row.CreateCell(6);
                PrintPage.CellStyle = cellStyleA;
                var PrintHead = row.CreateCell(7);
                PrintHead.CellStyle = cellStyleA;


                var StoreName = row.CreateCell(8);
                StoreName.CellStyle = cellStyleB;
                StoreName.SetCellValue("面积");
                var MeasureOrder = row.CreateCell(9);
                MeasureOrder.CellStyle = valueStyle;
                // The float is widened to double before storing. A value such as 0.1f becomes
                // 0.100000001490116 in the cell, and the "0.00" format still displays it as 0.10.
                MeasureOrder.SetCellValue((double)totalArea);

                var Status = row.CreateCell(10);
                Status.CellStyle = cellStyleA;
                var UnitName = row.CreateCell(11);           
                UnitName.CellStyle = cellStyleB;
                UnitName.SetCellValue("合计");
                var PrintType = row.CreateCell(12);
                //订单价格
                PrintType.CellStyle = valueStyle;
                // The price goes in column 12 next to its label in column 11. Both are single
                // cells, not merged.
                PrintType.SetCellValue((double)totalPrice);
                var PrintTail = row.CreateCell(13);
                PrintTail.CellStyle = cellStyleA;
                var Code = row.CreateCell(14);
                Code.CellStyle = cellStyleA;
                var Class = row.CreateCell(15);
                Class.CellStyle = cellStyleA;
                var PName = row.CreateCell(16);
                PName.CellStyle = cellStyleA; 

                // Columns 1 to 5 and 6 to 7 are merged into blank framed blocks. Columns 8 and up
                // stay single so that each label and value keeps its own cell.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 1, 5));
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(count, count, 6, 7));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Builds the totals row with a formula instead of a literal. Column 12 (letter M) sums the
        /// rows from classStart up to the row just above this one. This overload has no local
        /// valueStyle and uses the class's shared valueStyle field, so every row built here shares
        /// that one style object.
        /// </summary>
        private static void createTableCombined(IRow row,int classStart, int count)
        {
            try
            {
                row.HeightInPoints = 23f;            //定制商品样式
                ICellStyle cellStyleA = row.Sheet.Workbook.CreateCellStyle();
                cellStyleA.BorderBottom = BorderStyle.Thin;
                cellStyleA.BorderLeft = BorderStyle.Thin;
                cellStyleA.BorderRight = BorderStyle.Thin;
                cellStyleA.BorderTop = BorderStyle.Thin;
                cellStyleA.Alignment = HorizontalAlignment.Center;
                // Unlike the other overload, both styles here are centred horizontally and
                // vertically.
                cellStyleA.VerticalAlignment = VerticalAlignment.Center;

                ICellStyle cellStyleB = row.Sheet.Workbook.CreateCellStyle();
                cellStyleB.BorderBottom = BorderStyle.Thin;
                cellStyleB.BorderLeft = BorderStyle.Thin;
                cellStyleB.BorderRight = BorderStyle.Thin;
                cellStyleB.BorderTop = BorderStyle.Thin;
                cellStyleB.SetFont(fontSheetHead);
                cellStyleB.Alignment = HorizontalAlignment.Center;
                cellStyleB.VerticalAlignment = VerticalAlignment.Center;

                var RemarksCell = row.CreateCell(0);
                var addressCell = row.CreateCell(1);
                addressCell.CellStyle = cellStyleA;
                var CarListCell = row.CreateCell(2);
                CarListCell.CellStyle = cellStyleA;
                var PrintTimeCell = row.CreateCell(3);
                PrintTimeCell.CellStyle = cellStyleA;
                var PrintScale = row.CreateCell(4);
                PrintScale.CellStyle = cellStyleA;
                var Total = row.CreateCell(5);
                Total.CellStyle = cellStyleA;
                var PrintPage = row.CreateCell(6);
                PrintPage.CellStyle = cellStyleA;
                var PrintHead = row.CreateCell(7);
                PrintHead.CellStyle = cellStyleA;

                // The label cell at column 8 gets the bold style but no text, and the value cell
                // at column 9 stays empty. Only the total at column 12 is filled.
                var StoreName = row.CreateCell(8);
                StoreName.CellStyle = cellStyleB;
                var CsvFile = row.CreateCell(9);
                CsvFile.CellStyle = valueStyle;
                string str = string.Empty;
                var Status = row.CreateCell(10);
                Status.CellStyle = cellStyleA;
                var UnitName = row.CreateCell(11);
                // Column 11 holds the total label, to the left of the formula cell.
                UnitName.SetCellValue("合计");
                UnitName.CellStyle = cellStyleB;
                var PrintType = row.CreateCell(12);
                PrintType.CellStyle = valueStyle;
                // The formula is written only when count is at least 11; below that, column 12 is
                // left blank.
                if (count >= 11)
                {
                    // Excel rows are 1-based while NPOI indexes are 0-based. classStart+1
                    // therefore names row classStart itself, and count names the row just above
                    // the totals row, which keeps the formula from referring to its own cell. For
                    // example, classStart 10 and count 15 give "SUM(M11:M15)", covering 0-based
                    // rows 10 to 14.
                    str = "SUM(M" + (classStart + 1).ToString() + ":M" + count.ToString() + ")";
                    PrintType.CellFormula = str;
                }
               
                // The cells after the total, columns 13 to 16, are framed blanks that complete the
                // row border out to column 16.
                var PrintTail = row.CreateCell(13);
                PrintTail.CellStyle = cellStyleA;

                var Code = row.CreateCell(14);
                Code.CellStyle = cellStyleA;

                   var Class = row.CreateCell(15);
                Class.CellStyle = cellStyleA;
                var PName = row.CreateCell(16);
                PName.CellStyle = cellStyleA;

                // The same merges as in the other overload. The row at index count must be the one
                // passed in, or these regions land on a different row.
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
