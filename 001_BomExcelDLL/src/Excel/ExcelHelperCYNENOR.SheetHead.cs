/*
 * Builds the NPOI header rows for the workbook sheets. Each header is chosen by sheet name, and it
 * writes the customer, date and order-number line plus the column titles of the list below. Both
 * header methods switch on the sheet name, and a name they don't handle leaves the sheet
 * unchanged. Every header row goes through CreateRow first, so each cell up to the column count
 * already exists with a bordered bold style before the cases fetch cells by index and restyle
 * them. CreateRow keeps that style in static fields, one per workbook. For the cabinet detail
 * sheet, the MLSet argument decides the widths of the merged regions and inserts, drops and shifts
 * columns.
 */
using BomExcelDLL.DataModel.MLSetting;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;

namespace BomExcelDLL.Excel
{
    public partial class ExcelHelperCYNENOR
    {
        /// <summary>
        /// 中间表头
        /// </summary>
        private static void CreateOrderInfo(ISheet sheet, string sheetname, string customername, string orderID, BomExcelDLL.DataModel.MLSetting.MLSet mlset = null)
        {
            // Each call adds a new cell style and font to the workbook: a thin border on all four
            // sides, centered both ways, 18 points and bold. Labels and most values get this
            // style, which replaces the row style that CreateRow put on those cells.
            ICellStyle style = sheet.Workbook.CreateCellStyle();
            //边框样式
            style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;

            //字体
            IFont font = sheet.Workbook.CreateFont();
            font.FontHeightInPoints = 18;

            font.Boldweight = (short)FontBoldWeight.Bold;

            style.SetFont(font);

            //日期
            string datetime = DateTime.Now.ToString("yyyy-MM-dd");
            // Only the five names below write anything. The cabinet, hardware, door and decoration
            // lists start at row 2 and leave rows 0 and 1 untouched. The intermediate table writes
            // only row 0.
            switch (sheetname)
            {
                case "柜体清单明细":
                    // Rows 2 to 6 are laid out as follows. Row 2 holds customer, date and order
                    // number. Row 3 is the optional total-area line and row 4 a thin spacer. Rows
                    // 5 and 6 carry the column titles, and row 6 holds only the length and width
                    // subtitles.
                    IRow row3 = sheet.CreateRow(2);
                    IRow row4 = sheet.CreateRow(3);
                    IRow row5 = sheet.CreateRow(4);
                    IRow row6 = sheet.CreateRow(5);
                    IRow itemRow = sheet.CreateRow(6);

                    int columnCount = 0;

                    // Sheet "1" uses base count 13 and narrower merges. Any other value, including
                    // a null mlset, uses 15. The last merge ends at columnCount - 1, so the
                    // order-number value always stretches to the right edge of the header.
                    if (mlset != null && mlset.Sheet == "1")
                    {
                        columnCount = CalColumnCount(13, mlset);
                        // Sheet "1" merges the customer value over columns 1–2, the date value
                        // over 4–5, the order-number label over 6–7 and the order-number value
                        // from 8 to the last column. Label cells 0 and 3 stay single.
                        row3.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 1, 2));
                        row3.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 4, 5));
                        row3.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 6, 7));
                        row3.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 8, columnCount - 1));
                    }
                    else
                    {
                        columnCount = CalColumnCount(15, mlset);
                        // Otherwise the date value takes columns 4–7 and the order-number label
                        // 8–9, so the value region starts at column 10. The label and value cells
                        // chosen further down must start exactly where these merges start.
                        row3.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 1, 2));
                        row3.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 4, 7));
                        row3.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 8, 9));
                        row3.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 10, columnCount - 1));
                    }

                    // These calls must come before any GetCell below. CreateRow creates cells 0 to
                    // columnCount - 1, and NPOI's GetCell returns null for a cell never created,
                    // so a column index at or above columnCount would fail on the next property
                    // set.
                    CreateRow(row3, columnCount);
                    CreateRow(row4, columnCount);
                    CreateRow(row5, columnCount);
                    CreateRow(row6, columnCount);
                    CreateRow(itemRow, columnCount);

                    // This is set after CreateRow because CreateRow forces every row to 23 points.
                    // In the other order the 10-point spacer height would be lost.
                    row5.HeightInPoints = 10;

                    // The total-area line appears only when TotalArea's first variable is exactly
                    // "1". A null mlset, a missing TotalArea or Vars, or an empty Vars list all
                    // take the else branch.
                    if (mlset != null && mlset.TotalArea != null && mlset.TotalArea.Vars != null && mlset.TotalArea.Vars.Count > 0 && mlset.TotalArea.Vars[0].Value == "1")
                    {
                        row4.HeightInPoints = 23;
                        // On row 3, columns 1–2 and columns 4 to the last column are merged to
                        // hold the total-area and main-material values. Those value cells get the
                        // style here but no value. Row 4 is merged across every column into a
                        // blank spacer.
                        row4.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(3, 3, 1, 2));//合并行数列数
                        row4.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(3, 3, 4, columnCount - 1));
                        row5.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(4, 4, 0, columnCount - 1));


                        ICell totalArea = row4.GetCell(0);
                        totalArea.CellStyle = style;
                        totalArea.SetCellValue("总面积");
                        ICell totalAreaValue = row4.GetCell(1);
                        totalAreaValue.CellStyle = style;
                        ICell totalAreaLabel = row4.GetCell(3);
                        totalAreaLabel.CellStyle = style;
                        totalAreaLabel.SetCellValue("柜体主材");
                        ICell totalAreaValue2 = row4.GetCell(4);
                        totalAreaValue2.CellStyle = style;
                    }
                    else
                    {
                        // Without the total-area line, rows 3 and 4 are merged into one blank band
                        // across all columns, each 10 points high, so the gap under the order line
                        // is 20 points.
                        row4.HeightInPoints = 10;
                        row4.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(3, 4, 0, columnCount - 1));
                    }

                    //客户名称
                    ICell cell = row3.GetCell(0);
                    cell.CellStyle = style;

                    ICell cellcustomervalue = row3.GetCell(1);
                    cellcustomervalue.CellStyle = style;
                    cellcustomervalue.SetCellValue(customername);
                    cell.SetCellValue("客户名称");


                    ICell celldate = row3.GetCell(3);
                    celldate.CellStyle = style;
                    celldate.SetCellValue("订单日期");

                    //订单日期
                    ICell celldatevalue = row3.GetCell(4);
                    // The date value is not given the 18-point centered style, so it keeps the
                    // 17-point bold row style that CreateRow set.
                    celldatevalue.SetCellValue(datetime);

                    // These picks follow the merges above. With Sheet "1" the order-number label
                    // is at 6 and its value at 8; otherwise they are at 8 and 10.
                    ICell cellorderid = null;
                    ICell cellvalue = null;
                    if (mlset != null && mlset.Sheet == "1")
                    {
                        cellorderid = row3.GetCell(6);
                        cellvalue = row3.GetCell(8);
                    }
                    else
                    {
                        cellorderid = row3.GetCell(8);
                        cellvalue = row3.GetCell(10);
                    }
                    //订单编号
                    cellorderid.CellStyle = style;
                    cellorderid.SetCellValue("订单编号");
                    cellvalue.CellStyle = style;
                    cellvalue.SetCellValue(orderID);

                    // index is the column offset added to every title after 宽度. It grows by 2 when
                    // the cut-size pair is inserted and shrinks by 1 for each optional column that
                    // is left out.
                    int index = 0;
                    //柜体
                    ICell cabinetNameCell = row6.GetCell(0);
                    cabinetNameCell.CellStyle = style;
                    // Column widths are in 1/256 of a character width, so 3840 is 15 characters,
                    // 2048 is 8, 3072 is 12, 4608 is 18 and 5120 is 20.
                    row6.Sheet.SetColumnWidth(0, 3840);//设置列宽
                    // Single titles are merged down over rows 5 and 6. Only the size titles span
                    // two columns in row 5, with their 长度 and 宽度 subtitles beneath them in row 6.
                    row6.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(5, 6, 0, 0));//合并行数列数
                    cabinetNameCell.SetCellValue("柜体");
                    //组件名称
                    ICell TypeCell = row6.GetCell(1);
                    row6.Sheet.SetColumnWidth(1, 3840);//设置列宽
                    row6.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(5, 6, 1, 1));//合并行数列数
                    TypeCell.CellStyle = style;
                    TypeCell.SetCellValue("组件名称");
                    //厚度
                    ICell ThicknessCell = row6.GetCell(2);
                    row6.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(5, 6, 2, 2));//合并行数列数
                    row6.Sheet.SetColumnWidth(2, 2048);//设置列宽
                    ThicknessCell.CellStyle = style;
                    ThicknessCell.SetCellValue("厚度");
                    //部件名称
                    ICell CutLengthCell = row6.GetCell(3);
                    row6.Sheet.SetColumnWidth(3, 5120);//设置列宽
                    row6.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(5, 6, 3, 3));//合并行数列数
                    CutLengthCell.SetCellValue("部件名称");
                    CutLengthCell.CellStyle = style;

                    ICell ProductSizeCell = row6.GetCell(4);
                    ProductSizeCell.SetCellValue("成品尺寸");
                    ProductSizeCell.CellStyle = style;
                    // 成品尺寸 spans columns 4–5 in row 5, and its two subtitles are written into
                    // itemRow, which is row 6.
                    row6.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(5, 5, 4, 5));//合并行数列数 长度
                    ICell CutLengthCell2 = itemRow.GetCell(4);
                    row6.Sheet.SetColumnWidth(4, 3072);//设置列宽
                    CutLengthCell2.CellStyle = style;
                    CutLengthCell2.SetCellValue("长度");
                    ICell CutWidthCell = itemRow.GetCell(5);
                    row6.Sheet.SetColumnWidth(5, 3072);//设置列宽
                    CutWidthCell.CellStyle = style;
                    CutWidthCell.SetCellValue("宽度");
                    // Only Sheet "2" inserts the cut-size pair at columns 6–7. Sheet "1", any
                    // other value and a null mlset leave it out, so 基材 stays at column 6.
                    if (mlset != null && mlset.Sheet == "2")
                    {
                        ICell cellSize = row6.GetCell(6);
                        cellSize.SetCellValue("开料尺寸");
                        cellSize.CellStyle = style;
                        row6.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(5, 5, 6, 7));//合并行数列数 长度
                        ICell Length = itemRow.GetCell(6);
                        row6.Sheet.SetColumnWidth(6, 3072);//设置列宽
                        Length.CellStyle = style;
                        Length.SetCellValue("长度");
                        ICell Width = itemRow.GetCell(7);
                        row6.Sheet.SetColumnWidth(7, 3072);//设置列宽
                        Width.CellStyle = style;
                        Width.SetCellValue("宽度");
                        index = 2;
                    }
                    //材质
                    ICell CutMaterialCell = row6.GetCell(6 + index);
                    row6.Sheet.SetColumnWidth(6 + index, 3072);//设置列宽
                    row6.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(5, 6, 6 + index, 6 + index));//合并行数列数
                    CutMaterialCell.CellStyle = style;
                    CutMaterialCell.SetCellValue("基材");
                    //花色
                    ICell CutColorCell = row6.GetCell(7 + index);
                    row6.Sheet.SetColumnWidth(7 + index, 3072);//设置列宽
                    row6.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(5, 6, 7 + index, 7 + index));//合并行数列数
                    CutColorCell.CellStyle = style;
                    CutColorCell.SetCellValue("花色");


                    // The optional columns are read from OutPut.Vars only when it holds exactly
                    // two entries. A second entry of "0" leaves out 数量 and a first entry of "0"
                    // leaves out 板件类型. Each omission writes no cell and moves every later title
                    // one column to the left.
                    if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2 && mlset.OutPut.Vars[1].Value == "0")
                    {
                        // Decrementing here keeps 板件类型 and the titles after it adjacent to 花色
                        // instead of leaving an empty column.
                        index--;
                    }
                    else
                    {
                        //数量
                        ICell CountCell = row6.GetCell(8 + index);
                        row6.Sheet.SetColumnWidth(8 + index, 2304);//设置列宽
                        row6.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(5, 6, 8 + index, 8 + index));//合并行数列数
                        CountCell.CellStyle = style;
                        CountCell.SetCellValue("数量");
                    }

                    //板件类型
                    if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2 && mlset.OutPut.Vars[0].Value == "0")
                    {
                        // Same shift for a hidden 板件类型, so 板件编号 and both barcodes move one more
                        // column to the left.
                        index--;
                    }
                    else
                    {
                        ICell LabelCell = row6.GetCell(9 + index);
                        row6.Sheet.SetColumnWidth(9 + index, 3840);//设置列宽
                        row6.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(5, 6, 9 + index, 9 + index));//合并行数列数
                        LabelCell.CellStyle = style;
                        LabelCell.SetCellValue("板件类型");
                    }

                    //板件编号
                    ICell TypeNoCell = row6.GetCell(10 + index);
                    row6.Sheet.SetColumnWidth(10 + index, 4608);//设置列宽
                    row6.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(5, 6, 10 + index, 10 + index));//合并行数列数
                    TypeNoCell.CellStyle = style;
                    TypeNoCell.SetCellValue("板件编号");
                    //正面条码
                    ICell FrontBarCodeCell = row6.GetCell(11 + index);
                    // 板件编号 and the two barcode columns are each 18 characters wide.
                    row6.Sheet.SetColumnWidth(11 + index, 4608);//设置列宽
                    row6.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(5, 6, 11 + index, 11 + index));//合并行数列数
                    FrontBarCodeCell.CellStyle = style;
                    FrontBarCodeCell.SetCellValue("正面条码");
                    //反面条码
                    ICell ContraryBarCodeCell = row6.GetCell(12 + index);
                    row6.Sheet.SetColumnWidth(12 + index, 4608);//设置列宽
                    row6.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(5, 6, 12 + index, 12 + index));//合并行数列数

                    ContraryBarCodeCell.CellStyle = style;
                    ContraryBarCodeCell.SetCellValue("反面条码");
                    break;
                // The hardware list has seven columns and three rows: the order line at row 2, a
                // blank band at row 3, and a single title row at row 4 with no two-row titles.
                case "五金清单":
                    IRow wujinrow3 = sheet.CreateRow(2);
                    IRow wujinrow4 = sheet.CreateRow(3);
                    IRow wujinitemRow = sheet.CreateRow(4);

                    CreateRow(wujinrow3, 7);
                    CreateRow(wujinrow4, 7);
                    CreateRow(wujinitemRow, 7);

                    // Row 3 is merged across columns 0–6 into a blank separator between the order
                    // line and the titles.
                    wujinrow4.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(3, 3, 0, 6));
                    // Only the date value is merged, over columns 3–4. The customer value at 1 and
                    // the order number at 6 stay single cells, so label/value pairs sit at 0/1,
                    // 2/3 and 5/6.
                    wujinrow3.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 3, 4));

                    ICell wujincell = wujinrow3.GetCell(0);
                    wujincell.CellStyle = style;
                    wujincell.SetCellValue("客户名称");
                    ICell wujincellcustomervalue = wujinrow3.GetCell(1);
                    wujincellcustomervalue.CellStyle = style;
                    wujincellcustomervalue.SetCellValue(customername);

                    ICell wujincelldate = wujinrow3.GetCell(2);
                    wujincelldate.CellStyle = style;
                    wujincelldate.SetCellValue("订单日期");

                    ICell wujincelldatevalue = wujinrow3.GetCell(3);
                    // Like the cabinet sheet, the date value keeps CreateRow's row style instead
                    // of the centered 18-point style.
                    wujincelldatevalue.SetCellValue(datetime);

                    ICell wujincellorderid = wujinrow3.GetCell(5);
                    wujincellorderid.CellStyle = style;
                    wujincellorderid.SetCellValue("订单号");
                    ICell wujincellvalue = wujinrow3.GetCell(6);
                    wujincellvalue.CellStyle = style;
                    wujincellvalue.SetCellValue(orderID);

                    // Titles fill row 4 at columns 0–6, with widths of 30, 20, 20, 15, 15, 15 and
                    // 25 characters.
                    ICell namecell = wujinitemRow.GetCell(0);
                    wujinitemRow.Sheet.SetColumnWidth(0, 7680);//设置列宽
                    namecell.CellStyle = style;
                    namecell.SetCellValue("货品名称");
                    ICell spcell = wujinitemRow.GetCell(1);
                    wujinitemRow.Sheet.SetColumnWidth(1, 5120);//设置列宽
                    spcell.CellStyle = style;
                    spcell.SetCellValue("规格");
                    ICell lengthcell = wujinitemRow.GetCell(2);
                    wujinitemRow.Sheet.SetColumnWidth(2, 5120);//设置列宽
                    lengthcell.CellStyle = style;
                    lengthcell.SetCellValue("长度");
                    ICell countcell = wujinitemRow.GetCell(3);
                    wujinitemRow.Sheet.SetColumnWidth(3, 3840);//设置列宽
                    countcell.CellStyle = style;
                    countcell.SetCellValue("数量");
                    ICell unitcell = wujinitemRow.GetCell(4);
                    wujinitemRow.Sheet.SetColumnWidth(4, 3840);//设置列宽
                    unitcell.CellStyle = style;
                    unitcell.SetCellValue("单位");
                    ICell textrcell = wujinitemRow.GetCell(5);
                    wujinitemRow.Sheet.SetColumnWidth(5, 3840);//设置列宽
                    textrcell.CellStyle = style;
                    textrcell.SetCellValue("花色");
                    ICell codecell = wujinitemRow.GetCell(6);
                    wujinitemRow.Sheet.SetColumnWidth(6, 6400);//设置列宽
                    codecell.CellStyle = style;
                    codecell.SetCellValue("货品编码");
                    break;
                // The door list has nine columns on rows 2 to 4. Row 2 pairs each label with a
                // two-column value: customer at 0 and 1–2, date at 3 and 4–5, order number at 6
                // and 7–8, matching the merges below.
                case "门清单":
                    IRow menrow3 = sheet.CreateRow(2);
                    IRow menrow4 = sheet.CreateRow(3);
                    IRow menitemRow = sheet.CreateRow(4);
                    CreateRow(menrow3, 9);
                    CreateRow(menrow4, 9);
                    CreateRow(menitemRow, 9);

                    // Row 3 becomes a blank band across columns 0–8, separating the order line
                    // from the title row.
                    menrow4.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(3, 3, 0, 8));
                    menrow3.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 1, 2));
                    menrow3.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 4, 5));
                    menrow3.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 7, 8));

                    ICell mencell = menrow3.GetCell(0);
                    mencell.CellStyle = style;
                    mencell.SetCellValue("客户名称");
                    ICell mencellcustomervalue = menrow3.GetCell(1);
                    mencellcustomervalue.CellStyle = style;
                    mencellcustomervalue.SetCellValue(customername);


                    ICell mencelldate = menrow3.GetCell(3);
                    mencelldate.CellStyle = style;
                    mencelldate.SetCellValue("订单日期");
                    ICell mencelldatevalue = menrow3.GetCell(4);
                    // The date value keeps the row style from CreateRow rather than the centered
                    // 18-point style.
                    mencelldatevalue.SetCellValue(datetime);

                    ICell mencellorderid = menrow3.GetCell(6);
                    mencellorderid.CellStyle = style;
                    mencellorderid.SetCellValue("订单编号");
                    ICell mencellvalue = menrow3.GetCell(7);
                    mencellvalue.CellStyle = style;
                    mencellvalue.SetCellValue(orderID);

                    // The nine titles fill row 4 at columns 0–8. The last one, 货品编号, uses the
                    // final cell CreateRow made for a count of 9.
                    ICell menprocductnamecell = menitemRow.GetCell(0);
                    menitemRow.Sheet.SetColumnWidth(0, 7680);//设置列宽
                    menprocductnamecell.CellStyle = style;
                    menprocductnamecell.SetCellValue("货品名称");
                    ICell mentextttypecell = menitemRow.GetCell(1);
                    menitemRow.Sheet.SetColumnWidth(1, 5120);//设置列宽
                    mentextttypecell.CellStyle = style;
                    mentextttypecell.SetCellValue("花色");
                    ICell menmaterailcell = menitemRow.GetCell(2);
                    menitemRow.Sheet.SetColumnWidth(2, 5120);//设置列宽
                    menmaterailcell.CellStyle = style;
                    menmaterailcell.SetCellValue("基材");
                    ICell menprolengthcell = menitemRow.GetCell(3);
                    menitemRow.Sheet.SetColumnWidth(3, 5120);//设置列宽
                    menprolengthcell.CellStyle = style;
                    menprolengthcell.SetCellValue("成品长度");
                    ICell menprowidthcell = menitemRow.GetCell(4);
                    menitemRow.Sheet.SetColumnWidth(4, 3840);//设置列宽
                    menprowidthcell.CellStyle = style;
                    menprowidthcell.SetCellValue("成品宽度");
                    ICell menprothicknesscell = menitemRow.GetCell(5);
                    menitemRow.Sheet.SetColumnWidth(5, 3840);//设置列宽
                    menprothicknesscell.CellStyle = style;
                    menprothicknesscell.SetCellValue("成品厚度");
                    ICell porunitcell = menitemRow.GetCell(6);
                    menitemRow.Sheet.SetColumnWidth(6, 3840);//设置列宽
                    porunitcell.CellStyle = style;
                    porunitcell.SetCellValue("单位");
                    ICell numcell = menitemRow.GetCell(7);
                    menitemRow.Sheet.SetColumnWidth(7, 3840);//设置列宽
                    numcell.CellStyle = style;
                    numcell.SetCellValue("数量");
                    ICell productCodecell = menitemRow.GetCell(8);
                    menitemRow.Sheet.SetColumnWidth(8, 5120);//设置列宽
                    productCodecell.CellStyle = style;
                    productCodecell.SetCellValue("货品编号");
                    break;
                // The decoration parts list uses the same rows, merges, label positions and title
                // order as the door list. Only the column widths differ, for example 花色 and 基材 at
                // 15 characters instead of 20 and 数量 at 8.
                case "装饰部件清单":
                    IRow zhrow3 = sheet.CreateRow(2);
                    IRow zhrow4 = sheet.CreateRow(3);
                    IRow zhitemRow = sheet.CreateRow(4);

                    CreateRow(zhrow3, 9);
                    CreateRow(zhrow4, 9);
                    CreateRow(zhitemRow, 9);
                    // Blank band on row 3 plus the three two-column value regions on row 2, the
                    // same as the door list.
                    zhrow4.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(3, 3, 0, 8));
                    zhrow3.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 1, 2));
                    zhrow3.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 4, 5));
                    zhrow3.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 7, 8));

                    ICell zhcell = zhrow3.GetCell(0);
                    zhcell.CellStyle = style;
                    zhcell.SetCellValue("客户名称");
                    ICell zhcellcustomervalue = zhrow3.GetCell(1);
                    zhcellcustomervalue.CellStyle = style;
                    zhcellcustomervalue.SetCellValue(customername);

                    ICell zhcelldate = zhrow3.GetCell(3);
                    zhcelldate.CellStyle = style;
                    zhcelldate.SetCellValue("订单日期");
                    ICell zhcelldatevalue = zhrow3.GetCell(4);
                    // The date value again keeps the row style from CreateRow.
                    zhcelldatevalue.SetCellValue(datetime);

                    ICell zhcellorderid = zhrow3.GetCell(6);
                    zhcellorderid.CellStyle = style;
                    zhcellorderid.SetCellValue("订单编号");
                    ICell zhcellvalue = zhrow3.GetCell(7);
                    zhcellvalue.CellStyle = style;
                    zhcellvalue.SetCellValue(orderID);

                    ICell zhnamecell = zhitemRow.GetCell(0);
                    zhitemRow.Sheet.SetColumnWidth(0, 7680);//设置列宽
                    zhnamecell.CellStyle = style;
                    zhnamecell.SetCellValue("货品名称");
                    ICell zhspcell = zhitemRow.GetCell(1);
                    zhitemRow.Sheet.SetColumnWidth(1, 3840);//设置列宽
                    zhspcell.CellStyle = style;
                    zhspcell.SetCellValue("花色");
                    ICell zhlengthcell = zhitemRow.GetCell(2);
                    zhitemRow.Sheet.SetColumnWidth(2, 3840);//设置列宽
                    zhlengthcell.CellStyle = style;
                    zhlengthcell.SetCellValue("基材");
                    ICell zhcountcell = zhitemRow.GetCell(3);
                    zhitemRow.Sheet.SetColumnWidth(3, 5120);//设置列宽
                    zhcountcell.CellStyle = style;
                    zhcountcell.SetCellValue("成品长度");
                    ICell zhunitcell = zhitemRow.GetCell(4);
                    zhitemRow.Sheet.SetColumnWidth(4, 3840);//设置列宽
                    zhunitcell.CellStyle = style;
                    zhunitcell.SetCellValue("成品宽度");
                    ICell zhtextrcell = zhitemRow.GetCell(5);
                    zhitemRow.Sheet.SetColumnWidth(5, 3840);//设置列宽
                    zhtextrcell.CellStyle = style;
                    zhtextrcell.SetCellValue("成品厚度");
                    ICell zhcodecell = zhitemRow.GetCell(6);
                    zhitemRow.Sheet.SetColumnWidth(6, 3840);//设置列宽
                    zhcodecell.CellStyle = style;
                    zhcodecell.SetCellValue("单位");
                    ICell zhseccell = zhitemRow.GetCell(7);
                    zhitemRow.Sheet.SetColumnWidth(7, 2048);//设置列宽
                    zhseccell.CellStyle = style;
                    zhseccell.SetCellValue("数量");
                    ICell zhsCodecell = zhitemRow.GetCell(8);
                    zhitemRow.Sheet.SetColumnWidth(8, 5120);//设置列宽
                    zhsCodecell.CellStyle = style;
                    zhsCodecell.SetCellValue("货品编号");
                    break;
                // The intermediate table has a single title row at row 0 with 37 columns and no
                // customer, date or order line.
                case "中间表":
                    IRow infoRow = sheet.CreateRow(0);
                    CreateRow(infoRow, 37);
                    // This header uses its own bordered, centered style with a sky-blue fill
                    // background color and headFont. It does not use the 18-point font made at the
                    // top.
                    ICellStyle cucCss = sheet.Workbook.CreateCellStyle();
                    cucCss.BorderLeft = BorderStyle.Thin;
                    cucCss.BorderRight = BorderStyle.Thin;
                    cucCss.BorderTop = BorderStyle.Thin;
                    cucCss.BorderBottom = BorderStyle.Thin;
                    // Bold is set on headFont itself, a font held outside this method, so every
                    // style sharing that font object is bold as well.
                    headFont.Boldweight = (short)FontBoldWeight.Bold;
                    cucCss.FillBackgroundColor = HSSFColor.SkyBlue.Index;
                    cucCss.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                    cucCss.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                    cucCss.SetFont(headFont);
                    // All 37 columns get a width of 15 characters, the same count CreateRow used,
                    // so each title below has a cell.
                    for (int i = 0; i < 37; i++)
                    {
                        infoRow.Sheet.SetColumnWidth(i, 3840);
                    }
                    // Titles are placed at columns 0 to 36 in the order shown. Moving or adding
                    // one means changing the column index here and the count of 37 in the two
                    // places above.
                    CreateCell(0, infoRow, "客户订单编码", cucCss);
                    CreateCell(1, infoRow, "订单柜号", cucCss);
                    CreateCell(2, infoRow, "构件BOM  层级号", cucCss);
                    CreateCell(3, infoRow, "构件简称", cucCss);
                    CreateCell(4, infoRow, "构件（全）名称", cucCss);
                    CreateCell(5, infoRow, "构件数量", cucCss);
                    CreateCell(6, infoRow, "部件-成品长", cucCss);
                    CreateCell(7, infoRow, "部件-成品宽", cucCss);
                    CreateCell(8, infoRow, "部件-成品厚", cucCss);
                    CreateCell(9, infoRow, "物料-开料长", cucCss);
                    CreateCell(10, infoRow, "物料-开料宽", cucCss);
                    CreateCell(11, infoRow, "物料-开料厚", cucCss);
                    CreateCell(12, infoRow, "构件编码", cucCss);
                    CreateCell(13, infoRow, "物料材质", cucCss);
                    CreateCell(14, infoRow, "构件颜色", cucCss);
                    CreateCell(15, infoRow, "物料纹理", cucCss);
                    CreateCell(16, infoRow, "物料规格", cucCss);
                    CreateCell(17, infoRow, "物料用量", cucCss);
                    CreateCell(18, infoRow, "部件生产类别", cucCss);
                    CreateCell(19, infoRow, "五金安装类别", cucCss);
                    CreateCell(20, infoRow, "玻璃-加工工艺", cucCss);
                    CreateCell(21, infoRow, "外购件申购图号", cucCss);
                    CreateCell(22, infoRow, "部件-封边方式", cucCss);
                    CreateCell(23, infoRow, "部件加工图号", cucCss);
                    CreateCell(24, infoRow, "部件CNC加工条码(正面）", cucCss);
                    CreateCell(25, infoRow, "部件CNC加工条码(反面）", cucCss);
                    CreateCell(26, infoRow, "部件-是否开料", cucCss);
                    CreateCell(27, infoRow, "部件-是否封边", cucCss);
                    CreateCell(28, infoRow, "部件-是否打孔", cucCss);
                    CreateCell(29, infoRow, "部件-是否拉槽", cucCss);
                    CreateCell(30, infoRow, "部件-是否铣型", cucCss);
                    CreateCell(31, infoRow, "部件-是否加厚", cucCss);
                    CreateCell(32, infoRow, "移门门洞尺寸", cucCss);
                    CreateCell(33, infoRow, "门扇规格", cucCss);
                    CreateCell(34, infoRow, "门扇图号", cucCss);
                    CreateCell(35, infoRow, "备注", cucCss);
                    CreateCell(36, infoRow, "制单人", cucCss);
                    // Freezes the first row: no column split, one row split, and the lower pane
                    // scrolls from row 1, so the titles stay visible while scrolling.
                    sheet.CreateFreezePane(0, 1, 0, 1);
                    break;
            }
        }

        /// <summary>
        /// 单号等Head
        /// </summary>
        private static void CreateSheetHead(ISheet sheet, string sheetname, string customername, string orderID, BomExcelDLL.DataModel.MLSetting.MLSet mlset = null)
        {
            // Same style as CreateOrderInfo builds: thin borders, centered, 18-point bold, with a
            // new style and font added to the workbook on each call.
            ICellStyle style = sheet.Workbook.CreateCellStyle();
            //边框样式
            style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;

            //字体
            IFont font = sheet.Workbook.CreateFont();
            font.FontHeightInPoints = 18;

            font.Boldweight = (short)FontBoldWeight.Bold;

            style.SetFont(font);
            // Only 电子锯开料清单 is handled, and any other name leaves the sheet unchanged. It writes
            // one title row at row 0 with 29 columns and no customer or order line.
            switch (sheetname)
            {
                case "电子锯开料清单":
                    IRow dzRow = sheet.CreateRow(0);
                    CreateRow(dzRow, 29);
                    // Each title cell is fetched from the 29 cells that CreateRow created and
                    // given the header style. The first column is 30 characters wide.
                    ICell dzCustomerCell = dzRow.GetCell(0);
                    dzRow.Sheet.SetColumnWidth(0, 7680);//设置列宽.。
                    dzCustomerCell.CellStyle = style;
                    dzCustomerCell.SetCellValue("客户名称");

                    ICell dzAddressCell = dzRow.GetCell(1);
                    dzRow.Sheet.SetColumnWidth(1, 5120);//设置列宽
                    dzAddressCell.CellStyle = style;
                    dzAddressCell.SetCellValue("客户地址");

                    ICell dzProductName = dzRow.GetCell(2);
                    dzRow.Sheet.SetColumnWidth(2, 5120);//设置列宽
                    dzProductName.CellStyle = style;
                    dzProductName.SetCellValue("柜名");

                    ICell dzOrderNoCell = dzRow.GetCell(3);
                    dzRow.Sheet.SetColumnWidth(3, 3840);//设置列宽
                    dzOrderNoCell.CellStyle = style;
                    dzOrderNoCell.SetCellValue("订单号");

                    ICell dzBoardName = dzRow.GetCell(4);
                    dzRow.Sheet.SetColumnWidth(4, 3840);//设置列宽
                    dzBoardName.CellStyle = style;
                    dzBoardName.SetCellValue("板件名称");

                    ICell dzBoardCodeCell = dzRow.GetCell(5);
                    dzRow.Sheet.SetColumnWidth(5, 3840);//设置列宽
                    dzBoardCodeCell.CellStyle = style;
                    dzBoardCodeCell.SetCellValue("部件编码");

                    ICell dzThicknessCell = dzRow.GetCell(6);
                    dzRow.Sheet.SetColumnWidth(6, 2560);//设置列宽
                    dzThicknessCell.CellStyle = style;
                    dzThicknessCell.SetCellValue("厚度");


                    ICell dzProductLength = dzRow.GetCell(7);
                    dzRow.Sheet.SetColumnWidth(7, 3840);//设置列宽
                    dzProductLength.CellStyle = style;
                    dzProductLength.SetCellValue("成品长度");


                    ICell dzProductWidth = dzRow.GetCell(8);
                    dzRow.Sheet.SetColumnWidth(8, 3840);//设置列宽
                    dzProductWidth.CellStyle = style;
                    dzProductWidth.SetCellValue("成品宽度");

                    ICell dzCutLength = dzRow.GetCell(9);
                    dzRow.Sheet.SetColumnWidth(9, 3840);//设置列宽
                    dzCutLength.CellStyle = style;
                    dzCutLength.SetCellValue("开料长度");

                    ICell dzCutwidth = dzRow.GetCell(10);
                    dzRow.Sheet.SetColumnWidth(10, 3840);//设置列宽
                    dzCutwidth.CellStyle = style;
                    dzCutwidth.SetCellValue("开料宽度");

                    // 封边描述 sits at column 11. The six single edge columns 封边1 to 封边6 follow later
                    // at 22–27, each 10 characters wide.
                    ICell dzCutEdge = dzRow.GetCell(11);
                    dzRow.Sheet.SetColumnWidth(11, 3840);//设置列宽
                    dzCutEdge.CellStyle = style;
                    dzCutEdge.SetCellValue("封边描述");

                    // 基材, 花色, both barcode columns, 备注 and 材质 are 25 characters wide, and 数量 is 8.
                    ICell dzMaterialCodeCell = dzRow.GetCell(12);
                    dzRow.Sheet.SetColumnWidth(12, 6400);//设置列宽
                    dzMaterialCodeCell.CellStyle = style;
                    dzMaterialCodeCell.SetCellValue("基材");

                    ICell ColorName = dzRow.GetCell(13);
                    dzRow.Sheet.SetColumnWidth(13, 6400);//设置列宽
                    ColorName.CellStyle = style;
                    ColorName.SetCellValue("花色");

                    ICell Quantity = dzRow.GetCell(14);
                    dzRow.Sheet.SetColumnWidth(14, 2048);//设置列宽
                    Quantity.CellStyle = style;
                    Quantity.SetCellValue("数量");

                    ICell TypeCell = dzRow.GetCell(15);
                    dzRow.Sheet.SetColumnWidth(15, 3840);//设置列宽
                    TypeCell.CellStyle = style;
                    TypeCell.SetCellValue("板件类型");

                    ICell FrontBarCode = dzRow.GetCell(16);
                    dzRow.Sheet.SetColumnWidth(16, 6400);//设置列宽
                    FrontBarCode.CellStyle = style;
                    FrontBarCode.SetCellValue("正面条码");

                    ICell ReverseBarCodeCell = dzRow.GetCell(17);
                    dzRow.Sheet.SetColumnWidth(17, 6400);//设置列宽
                    ReverseBarCodeCell.CellStyle = style;
                    ReverseBarCodeCell.SetCellValue("反面条码");

                    ICell IsDrillCell = dzRow.GetCell(18);
                    dzRow.Sheet.SetColumnWidth(18, 3840);//设置列宽
                    IsDrillCell.CellStyle = style;
                    IsDrillCell.SetCellValue("打孔");

                    ICell IsMillingCell = dzRow.GetCell(19);
                    dzRow.Sheet.SetColumnWidth(19, 3840);//设置列宽
                    IsMillingCell.CellStyle = style;
                    IsMillingCell.SetCellValue("开槽");

                    ICell IsTextrCell = dzRow.GetCell(20);
                    dzRow.Sheet.SetColumnWidth(20, 3840);//设置列宽
                    IsTextrCell.CellStyle = style;
                    IsTextrCell.SetCellValue("纹理");

                    ICell CommentCell = dzRow.GetCell(21);
                    dzRow.Sheet.SetColumnWidth(21, 6400);//设置列宽
                    CommentCell.CellStyle = style;
                    CommentCell.SetCellValue("备注");

                    ICell Edege1 = dzRow.GetCell(22);
                    dzRow.Sheet.SetColumnWidth(22, 2560);//设置列宽
                    Edege1.CellStyle = style;
                    Edege1.SetCellValue("封边1");


                    ICell Edege2 = dzRow.GetCell(23);
                    dzRow.Sheet.SetColumnWidth(23, 2560);//设置列宽
                    Edege2.CellStyle = style;
                    Edege2.SetCellValue("封边2");

                    ICell Edege3 = dzRow.GetCell(24);
                    dzRow.Sheet.SetColumnWidth(24, 2560);//设置列宽
                    Edege3.CellStyle = style;
                    Edege3.SetCellValue("封边3");

                    ICell Edege4 = dzRow.GetCell(25);
                    dzRow.Sheet.SetColumnWidth(25, 2560);//设置列宽
                    Edege4.CellStyle = style;
                    Edege4.SetCellValue("封边4");

                    ICell Edege5 = dzRow.GetCell(26);
                    dzRow.Sheet.SetColumnWidth(26, 2560);//设置列宽
                    Edege5.CellStyle = style;
                    Edege5.SetCellValue("封边5");

                    ICell Edege6 = dzRow.GetCell(27);
                    dzRow.Sheet.SetColumnWidth(27, 2560);//设置列宽
                    Edege6.CellStyle = style;
                    Edege6.SetCellValue("封边6");

                    // 材质 at column 28 is the last cell CreateRow made for a count of 29. Another
                    // title would need that count raised, or GetCell would return null.
                    ICell SoftPackageImageCodeCell = dzRow.GetCell(28);
                    dzRow.Sheet.SetColumnWidth(28, 6400);//设置列宽
                    SoftPackageImageCodeCell.CellStyle = style;
                    SoftPackageImageCodeCell.SetCellValue("材质");

                    break;
            }
        }

        /// <summary>
        /// 创建行并设置样式。
        /// </summary>
        private static IRow CreateRow(IRow row, int columnCount)
        {
            // Every row passed in becomes 23 points high. Callers that want another height, like
            // the cabinet spacer rows, must set it after this call.
            row.HeightInPoints = 23;
            // All rows of a workbook share one cell style and font, made at its first call, as the
            // binary .xls format has a limited number of cell styles per workbook.
            ICellStyle style = rowStyle;
            // The cache is matched by workbook reference. The first row of a new workbook replaces
            // the cached style and font. A later call for an earlier workbook builds another
            // style, because only the most recent workbook is remembered.
            if (rowStyleWorkbook != row.Sheet.Workbook)
            {
                style = rowStyle = row.Sheet.Workbook.CreateCellStyle();
                rowStyleWorkbook = row.Sheet.Workbook;
                //边框样式
                style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;

                // Row cells get a 17-point bold font with thin borders and no alignment. Cells
                // that the header code does not restyle, such as the date values, show it that
                // way.
                IFont font = row.Sheet.Workbook.CreateFont();
                font.FontHeightInPoints = 17;
                font.Boldweight = (short)FontBoldWeight.Bold;
                style.SetFont(font);
            }
            // Creates cells 0 to columnCount - 1, so a count of 0 or less creates none. The row is
            // returned for chaining, but the calls in this file ignore the result.
            for (int i = 0; i < columnCount; i++)
            {
                ICell cel = row.CreateCell(i);
                cel.CellStyle = style;
            }
            return row;
        }
    }
}
