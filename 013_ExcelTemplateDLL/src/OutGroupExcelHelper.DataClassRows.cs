/*
 * Writes the body block for one group on an NPOI sheet: a merged, bordered header row naming the
 * group, then detail rows for the group or its reported child objects, then a subtotal row.
 * OutputDoorData, OutputDrawData and OutPutSingleDatas each append below sheet.LastRowNum, so
 * blocks stack on the sheet in the order the methods are called. The door and drawer writers pick
 * which rows to write, and how to sum the subtotal, from the group's SplitName string. Child
 * prices arrive as strings and are scaled by counts and the group quantity. The content of detail
 * and subtotal rows comes from createTableData, CreateRow, createDrawFaceTableData and
 * createProductsubtotalRow.
 */
using DataModel.DataModel;
using DataModel.DocumentStructModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ExcelTemplateDLL
{
    public partial class OutGroupExcelHelper
    {
        /// <summary>
        /// Formats a row as a category header: columns 1 through 16 share one bordered,
        /// left-aligned, vertically centred style and are merged, and dataCalss is written into
        /// column 1. The merge uses sheet.LastRowNum rather than the row's own index, so row must
        /// be the last row created on the sheet. Every caller here makes sure of this by creating
        /// the row at LastRowNum + 1 immediately before the call.
        /// </summary>
        public static void createTableDataClass(IRow row, string dataCalss, string type)
        {
            try
            {
                // The height belongs to the row, so it applies to all seventeen cells created
                // below, whether or not they get the style.
                row.HeightInPoints = 23;//行高

                // Each call adds a new style object to the workbook, so changing it here affects
                // only this header row and never other rows.
                ICellStyle styleTmp = row.Sheet.Workbook.CreateCellStyle();//表头样式
                styleTmp.BorderBottom = BorderStyle.Thin;
                styleTmp.BorderLeft = BorderStyle.Thin;
                styleTmp.BorderRight = BorderStyle.Thin;
                styleTmp.BorderTop = BorderStyle.Thin;
                styleTmp.Alignment = HorizontalAlignment.Left;
                styleTmp.VerticalAlignment = VerticalAlignment.Center;
                // Only type "1" adds a fill. Every caller in this file passes "2", so those
                // headers get borders and font but no background.
                if (type == "1")
                {
                    // Tan is set as both the foreground and background colour under the LeastDots
                    // pattern, so the dots and the gaps between them are the same colour.
                    styleTmp.FillForegroundColor = HSSFColor.Tan.Index;//背景色
                    styleTmp.FillPattern = FillPattern.LeastDots;
                    styleTmp.FillBackgroundColor = HSSFColor.Tan.Index; ;
                }
                //字体
                styleTmp.SetFont(fontSheetHead);

                // Column 0 is created but keeps the default style, so the header's border and
                // merged area start at column 1.
                ICell cell1 = row.CreateCell(0);

                ICell cell2 = row.CreateCell(1);
                cell2.CellStyle = styleTmp;


                ICell cell3 = row.CreateCell(2);
                cell3.CellStyle = styleTmp;

                ICell cell4 = row.CreateCell(3);
                cell4.CellStyle = styleTmp;

                ICell cell5 = row.CreateCell(4);
                cell5.CellStyle = styleTmp;

                ICell cell6 = row.CreateCell(5);
                cell6.CellStyle = styleTmp;

                ICell cell7 = row.CreateCell(6);
                cell7.CellStyle = styleTmp;

                ICell cell8 = row.CreateCell(7);
                cell8.CellStyle = styleTmp;
                ICell cell9 = row.CreateCell(8);
                cell9.CellStyle = styleTmp;
                ICell cell10 = row.CreateCell(9);
                cell10.CellStyle = styleTmp;
                ICell cell11 = row.CreateCell(10);
                cell11.CellStyle = styleTmp;
                ICell cell12 = row.CreateCell(11);
                cell12.CellStyle = styleTmp;

                ICell cell13 = row.CreateCell(12);
                cell13.CellStyle = styleTmp;

                ICell cell14 = row.CreateCell(13);
                cell14.CellStyle = styleTmp;
                ICell cell15 = row.CreateCell(14);
                cell15.CellStyle = styleTmp;
                ICell cell16 = row.CreateCell(15);
                cell16.CellStyle = styleTmp;
                ICell cell17 = row.CreateCell(16);
                cell17.CellStyle = styleTmp;



                // Only column 1 gets text; after the merge it is the visible value of the whole
                // region from column 1 to 16.
                cell2.SetCellValue(dataCalss);
                //合并单元格
                int rowNumber = row.Sheet.LastRowNum;
                // AddMergedRegionUnsafe skips NPOI's overlap check against existing merged
                // regions, so a second merge on the same row is not rejected here.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNumber, rowNumber, 1, 16));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Writes one block for a door-type group: a header with the group name and its
        /// width*height*depth, then detail rows chosen by SplitName, then a subtotal row. Each
        /// SplitName case both writes rows and builds totalPrice. A SplitName that matches no case,
        /// including null, writes no detail rows and leaves the total at 0, but the header and
        /// subtotal rows are still written.
        /// </summary>
        private static void OutputDoorData(SingleGroup single, ISheet sheet)
        {
            try
            {
                // Group quantity. Every child price below is multiplied by it, and it is also
                // passed to createTableData for each child row.
                int number = single.Number;
                // The whole-group cases assign this value and the child loops add to it.
                float totalPrice = 0f;
                // Builds text like "Name    (规格：600*720*18)" from the dimension strings "600",
                // "720" and "18". A null part is concatenated as empty text.
                string categoryString = string.Concat(new string[]
                {
                    single.Name,
                    "    (规格：",
                    single.Width,
                    "*",
                    single.Height,
                    "*",
                    single.Depth,
                    ")"
                });
                // The header goes directly under the last row of the previous block.
                IRow rowTmpD = sheet.CreateRow(sheet.LastRowNum + 1);
                OutGroupExcelHelper.createTableDataClass(rowTmpD, categoryString, "2");
                // Zero-based index of the first detail row, the row just after the header; the
                // subtotal receives startRowD + 1. Example: a header created at row 9 gives
                // startRowD 10, and 11 is passed on.
                int startRowD = sheet.LastRowNum + 1;
                // CreateRow receives 1 for the first reported child row and 2 for every later one.
                // The variable is local, so each group starts again at 1.
                int firstRow = 1;
                string splitName = single.SplitName;
                switch (splitName)
                {
                    case "整体":
                        //整体
                        rowTmpD = sheet.CreateRow(sheet.LastRowNum + 1);
                        // The group itself is the only detail row, written through the
                        // createTableData overload that takes a string third argument, here empty.
                        createTableData(rowTmpD, single, "");
                        // The total is the group's own price times its quantity: "35.5" with
                        // Number 2 gives 71. Convert.ToSingle returns 0 for a null string but
                        // throws FormatException for an empty one, and the catch rethrows it.
                        totalPrice = (float)Convert.ToSingle(single.TotalPrice) * single.Number;
                        break;
                    case "拆分":
                        // Only children flagged IsReport "1" are listed. Other children add
                        // neither a row nor any price.
                        foreach (OObject singleGroup in single.ObjectList)
                        {
                            if (singleGroup.IsReport != "1")
                            {
                                continue;
                            }
                            // Each child row is appended at LastRowNum + 1, so the reported
                            // children stay contiguous under the header.
                            rowTmpD = CreateRow(sheet, sheet.LastRowNum + 1, firstRow);
                            firstRow = 2;
                            OutGroupExcelHelper.createTableData(rowTmpD, singleGroup, number);
                            // A null or empty child price counts as "0", so the child still gets a
                            // row but adds nothing to the total.
                            string messageTotalPrice = (singleGroup.TotalPrice != null && singleGroup.TotalPrice != "") ? singleGroup.TotalPrice : "0";
                            // When Count is present, the price is scaled by child Number, Count
                            // and group quantity: price "12.5", Number 2, Count "3" and group
                            // number 4 give 12.5*2*3*4 = 300. Without Count the same values give
                            // 100. A Count that is not an integer makes Convert.ToInt32 throw.
                            if (singleGroup.Count != null && singleGroup.Count != "")
                            {
                                totalPrice += (float)Convert.ToSingle(messageTotalPrice) * singleGroup.Number * Convert.ToInt32(singleGroup.Count) * number;
                            }
                            else
                            {
                                totalPrice += (float)Convert.ToSingle(messageTotalPrice) * singleGroup.Number * number;
                            }
                        }
                        break;
                    // Each reported child's price is multiplied only by the group quantity,
                    // ignoring the child's Number and Count: price "12.5" with group number 4 adds
                    // 50.
                    case "门类拆分（边框+门板+五金）":
                        // The using block disposes the enumerator on exit, including when a price
                        // fails to parse, just as a foreach loop would.
                        using (List<OObject>.Enumerator enumerator2 = single.ObjectList.GetEnumerator())
                        {
                            while (enumerator2.MoveNext())
                            {
                                OObject singleGroup2 = enumerator2.Current;
                                if (singleGroup2.IsReport != "1")
                                {
                                    continue;
                                }
                                rowTmpD = CreateRow(sheet, sheet.LastRowNum + 1, firstRow);
                                firstRow = 2;
                                OutGroupExcelHelper.createTableData(rowTmpD, singleGroup2, number);
                                string messageTotalPrice9 = (singleGroup2.TotalPrice != null && singleGroup2.TotalPrice != "") ? singleGroup2.TotalPrice : "0";
                                totalPrice += (float)Convert.ToSingle(messageTotalPrice9) * number;
                            }
                        }
                        break;
                    // This label has no statements of its own and falls through to the next case,
                    // so both labels write the same rows and total.
                    case "门类拆分（门板+五金）":

                    case "门类拆分（组件+部件）":

                        // The group row comes first and sets totalPrice to the group price times
                        // its quantity. Each reported child's price times the group quantity is
                        // then added on top, again without the child's Number or Count.
                        rowTmpD = sheet.CreateRow(sheet.LastRowNum + 1);
                        createTableData(rowTmpD, single, "");
                        totalPrice = (float)Convert.ToSingle(single.TotalPrice) * single.Number;
                        using (List<OObject>.Enumerator enumerator3 = single.ObjectList.GetEnumerator())
                        {
                            while (enumerator3.MoveNext())
                            {
                                OObject singleGroup3 = enumerator3.Current;
                                if (singleGroup3.IsReport != "1")
                                {
                                    continue;
                                }
                                rowTmpD = CreateRow(sheet, sheet.LastRowNum + 1, firstRow);
                                firstRow = 2;
                                OutGroupExcelHelper.createTableData(rowTmpD, singleGroup3, number);
                                string messageTotalPrice10 = (singleGroup3.TotalPrice != null && singleGroup3.TotalPrice != "") ? singleGroup3.TotalPrice : "0";
                                totalPrice += (float)Convert.ToSingle(messageTotalPrice10) * number;
                            }
                        }
                        break;
                }
                // The subtotal row goes directly after the last detail row; with no detail rows it
                // sits right under the header.
                IRow rowTmp = sheet.CreateRow(sheet.LastRowNum + 1);
                OutGroupExcelHelper.createProductsubtotalRow(rowTmp, totalPrice, startRowD + 1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes one block for a drawer-type group: a header, detail rows chosen by SplitName, and
        /// a subtotal row. "整体" writes only the group row, two cases write the group row and then
        /// its children, and one case adds rows through createDrawFaceTableData before the
        /// children. The rest, including default, list only the reported children. Unlike
        /// OutputDoorData, an unrecognised SplitName still produces child rows and a total.
        /// </summary>
        private static void OutputDrawData(SingleGroup single, ISheet sheet)
        {
            try
            {
                float totalPrice = 0f;
                // Group quantity, multiplied into every child price and passed to createTableData
                // for each child row.
                int number = single.Number;
                {
                    IRow rowTmpD = sheet.CreateRow(sheet.LastRowNum + 1);
                    // SubType is chosen whenever it is non-null, even if it is empty. Only a null
                    // SubType falls back to GoodsType.
                    string categoryString = (single.SubType != null && single.SubType != null) ? single.SubType : single.GoodsType;
                    OutGroupExcelHelper.createTableDataClass(rowTmpD, categoryString, "2");
                    // Taken as LastRowNum + 2 right after the header, which is the same value
                    // OutputDoorData passes as startRowD + 1, and here it goes to the subtotal
                    // unchanged. Example: a header at row 9 gives 11.
                    int startRowD = sheet.LastRowNum + 2;
                    // 1 for the first reported child row, 2 for every later one, as in
                    // OutputDoorData.
                    int firstRow = 1;
                    string splitName = single.SplitName;
                    switch (splitName)
                    {
                        case "整体":
                            rowTmpD = sheet.CreateRow(sheet.LastRowNum + 1);
                            createTableData(rowTmpD, single, "");
                            // Same whole-group rule as for doors: price "80" with Number 3 gives
                            // 240.
                            totalPrice = (float)Convert.ToSingle(single.TotalPrice) * single.Number;
                            break;
                        case "拆分":
                            // This loop and every child loop below price children the same way as
                            // the door "拆分" case: price times child Number times group quantity,
                            // and also times Count when Count is non-empty.
                            foreach (OObject SingleGroup in single.ObjectList)
                            {
                                if (SingleGroup.IsReport != "1")
                                {
                                    continue;
                                }
                                rowTmpD = CreateRow(sheet, sheet.LastRowNum + 1, firstRow);
                                firstRow = 2;
                                OutGroupExcelHelper.createTableData(rowTmpD, SingleGroup, number);
                                string messageTotalPrice5 = (SingleGroup.TotalPrice != null && SingleGroup.TotalPrice != "") ? SingleGroup.TotalPrice : "0";
                                if (SingleGroup.Count == null || SingleGroup.Count == "")
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice5) * SingleGroup.Number * number;
                                }
                                else
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice5) * SingleGroup.Number * Convert.ToInt32(SingleGroup.Count) * number;
                                }
                            }
                            break;
                        // Handled exactly like "拆分"; only the label differs.
                        case "抽屉拆分":
                            //抽面
                            foreach (OObject SingleGroup2 in single.ObjectList)
                            {
                                if (SingleGroup2.IsReport != "1")
                                {
                                    continue;
                                }
                                rowTmpD = CreateRow(sheet, sheet.LastRowNum + 1, firstRow);
                                firstRow = 2;
                                OutGroupExcelHelper.createTableData(rowTmpD, SingleGroup2, number);
                                string messageTotalPrice6 = (SingleGroup2.TotalPrice != null && SingleGroup2.TotalPrice != "") ? SingleGroup2.TotalPrice : "0";
                                if (SingleGroup2.Count == null || SingleGroup2.Count == "")
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice6) * SingleGroup2.Number * number;
                                }
                                else
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice6) * SingleGroup2.Number * Convert.ToInt32(SingleGroup2.Count) * number;
                                }
                            }
                            break;
                        case "抽屉拆分（抽屉+五金）":
                            //抽屉总成
                            rowTmpD = sheet.CreateRow(sheet.LastRowNum + 1);
                            createTableData(rowTmpD, single, "");
                            // The group row and its price come first. Reported children are added
                            // after it, so the subtotal covers the group and its listed children
                            // together.
                            totalPrice = (float)Convert.ToSingle(single.TotalPrice) * single.Number;
                            foreach (OObject SingleGroup3 in single.ObjectList)
                            {
                                if (SingleGroup3.IsReport != "1")
                                {
                                    continue;
                                }
                                rowTmpD = CreateRow(sheet, sheet.LastRowNum + 1, firstRow);
                                firstRow = 2;
                                OutGroupExcelHelper.createTableData(rowTmpD, SingleGroup3, number);
                                string messageTotalPrice7 = (SingleGroup3.TotalPrice != null && SingleGroup3.TotalPrice != "") ? SingleGroup3.TotalPrice : "0";
                                if (SingleGroup3.Count == null || SingleGroup3.Count == "")
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice7) * SingleGroup3.Number * number;
                                }
                                else
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice7) * SingleGroup3.Number * Convert.ToInt32(SingleGroup3.Count) * number;
                                }
                            }
                            break;
                        case "抽屉拆分（抽面+抽盒拆板+五金）":
                            //抽面
                            OutGroupExcelHelper.createDrawFaceTableData(sheet, single);
                            // Children are listed after whatever rows createDrawFaceTableData
                            // appended. firstRow is still 1 here, so the first child row is
                            // flagged as first even when rows precede it. Only the children's
                            // prices go into totalPrice in this method.
                            foreach (OObject SingleGroup4 in single.ObjectList)
                            {
                                if (SingleGroup4.IsReport != "1")
                                {
                                    continue;
                                }
                                rowTmpD = CreateRow(sheet, sheet.LastRowNum + 1, firstRow);
                                firstRow = 2;
                                OutGroupExcelHelper.createTableData(rowTmpD, SingleGroup4, number);
                                string messageTotalPrice8 = (SingleGroup4.TotalPrice != null && SingleGroup4.TotalPrice != "") ? SingleGroup4.TotalPrice : "0";
                                if (SingleGroup4.Count == null || SingleGroup4.Count == "")
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice8) * SingleGroup4.Number * number;
                                }
                                else
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice8) * SingleGroup4.Number * Convert.ToInt32(SingleGroup4.Count) * number;
                                }
                            }
                            break;
                        // This case and the ones after it, up to "抽屉拆分（抽面+抽盒+拉手）", differ only in
                        // their label. Each lists the reported children using the shared child
                        // pricing rule.
                        case "抽屉拆分（抽面边框+板件+五金）":
                            foreach (OObject SingleGroup5 in single.ObjectList)
                            {
                                if (SingleGroup5.IsReport != "1")
                                {
                                    continue;
                                }
                                rowTmpD = CreateRow(sheet, sheet.LastRowNum + 1, firstRow);
                                firstRow = 2;
                                OutGroupExcelHelper.createTableData(rowTmpD, SingleGroup5, number);
                                string messageTotalPrice9 = (SingleGroup5.TotalPrice != null && SingleGroup5.TotalPrice != "") ? SingleGroup5.TotalPrice : "0";
                                if (SingleGroup5.Count == null || SingleGroup5.Count == "")
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice9) * SingleGroup5.Number * number;
                                }
                                else
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice9) * SingleGroup5.Number * Convert.ToInt32(SingleGroup5.Count) * number;
                                }
                            }
                            break;
                        case "抽屉拆分（板件+五金）":
                            foreach (OObject SingleGroup6 in single.ObjectList)
                            {
                                if (SingleGroup6.IsReport != "1")
                                {
                                    continue;
                                }
                                rowTmpD = CreateRow(sheet, sheet.LastRowNum + 1, firstRow);
                                firstRow = 2;
                                OutGroupExcelHelper.createTableData(rowTmpD, SingleGroup6, number);
                                string messageTotalPrice10 = (SingleGroup6.TotalPrice != null && SingleGroup6.TotalPrice != "") ? SingleGroup6.TotalPrice : "0";
                                if (SingleGroup6.Count == null || SingleGroup6.Count == "")
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice10) * SingleGroup6.Number * number;
                                }
                                else
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice10) * SingleGroup6.Number * Convert.ToInt32(SingleGroup6.Count) * number;
                                }
                            }
                            break;
                        case "抽屉拆分（抽面边框+芯板+抽盒+五金）":
                            foreach (OObject SingleGroup7 in single.ObjectList)
                            {
                                if (SingleGroup7.IsReport != "1")
                                {
                                    continue;
                                }
                                rowTmpD = CreateRow(sheet, sheet.LastRowNum + 1, firstRow);
                                firstRow = 2;
                                OutGroupExcelHelper.createTableData(rowTmpD, SingleGroup7, number);
                                string messageTotalPrice11 = (SingleGroup7.TotalPrice != null && SingleGroup7.TotalPrice != "") ? SingleGroup7.TotalPrice : "0";
                                if (SingleGroup7.Count == null || SingleGroup7.Count == "")
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice11) * SingleGroup7.Number * number;
                                }
                                else
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice11) * SingleGroup7.Number * Convert.ToInt32(SingleGroup7.Count) * number;
                                }
                            }
                            break;
                        case "抽屉拆分（抽面边框平方+芯板+抽盒+拉手）":
                            foreach (OObject SingleGroup8 in single.ObjectList)
                            {
                                if (SingleGroup8.IsReport != "1")
                                {
                                    continue;
                                }
                                rowTmpD = CreateRow(sheet, sheet.LastRowNum + 1, firstRow);
                                firstRow = 2;
                                OutGroupExcelHelper.createTableData(rowTmpD, SingleGroup8, number);
                                string messageTotalPrice12 = (SingleGroup8.TotalPrice != null && SingleGroup8.TotalPrice != "") ? SingleGroup8.TotalPrice : "0";
                                if (SingleGroup8.Count == null || SingleGroup8.Count == "")
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice12) * SingleGroup8.Number * number;
                                }
                                else
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice12) * SingleGroup8.Number * Convert.ToInt32(SingleGroup8.Count) * number;
                                }
                            }
                            break;
                        case "抽屉拆分（抽面+抽盒+拉手）":
                            foreach (OObject SingleGroup9 in single.ObjectList)
                            {
                                if (SingleGroup9.IsReport != "1")
                                {
                                    continue;
                                }
                                rowTmpD = CreateRow(sheet, sheet.LastRowNum + 1, firstRow);
                                firstRow = 2;
                                OutGroupExcelHelper.createTableData(rowTmpD, SingleGroup9, number);
                                string messageTotalPrice13 = (SingleGroup9.TotalPrice != null && SingleGroup9.TotalPrice != "") ? SingleGroup9.TotalPrice : "0";
                                if (SingleGroup9.Count == null || SingleGroup9.Count == "")
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice13) * SingleGroup9.Number * number;
                                }
                                else
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice13) * SingleGroup9.Number * Convert.ToInt32(SingleGroup9.Count) * number;
                                }
                            }
                            break;
                        case "抽屉拆分（抽屉+拉手）":
                            // Works like "抽屉拆分（抽屉+五金）": the group row and the group price come
                            // first, then the reported children are added.
                            rowTmpD = sheet.CreateRow(sheet.LastRowNum + 1);
                            createTableData(rowTmpD, single, "");
                            totalPrice = (float)Convert.ToSingle(single.TotalPrice) * single.Number;
                            foreach (OObject SingleGroup10 in single.ObjectList)
                            {
                                if (SingleGroup10.IsReport != "1")
                                {
                                    continue;
                                }
                                rowTmpD = CreateRow(sheet, sheet.LastRowNum + 1, firstRow);
                                firstRow = 2;
                                OutGroupExcelHelper.createTableData(rowTmpD, SingleGroup10, number);
                                string messageTotalPrice14 = (SingleGroup10.TotalPrice != null && SingleGroup10.TotalPrice != "") ? SingleGroup10.TotalPrice : "0";
                                if (SingleGroup10.Count == null || SingleGroup10.Count == "")
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice14) * SingleGroup10.Number * number;
                                }
                                else
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice14) * SingleGroup10.Number * Convert.ToInt32(SingleGroup10.Count) * number;
                                }
                            }
                            break;
                        // Any other SplitName, including null, lands here and is handled as a
                        // plain listing of children.
                        default:
                            foreach (OObject SingleGroup11 in single.ObjectList)
                            {
                                if (SingleGroup11.IsReport != "1")
                                {
                                    continue;
                                }
                                rowTmpD = CreateRow(sheet, sheet.LastRowNum + 1, firstRow);
                                firstRow = 2;
                                OutGroupExcelHelper.createTableData(rowTmpD, SingleGroup11, number);
                                string messageTotalPrice15 = (SingleGroup11.TotalPrice != null && SingleGroup11.TotalPrice != "") ? SingleGroup11.TotalPrice : "0";
                                if (SingleGroup11.Count == null || SingleGroup11.Count == "")
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice15) * SingleGroup11.Number * number;
                                }
                                else
                                {
                                    totalPrice += (float)Convert.ToSingle(messageTotalPrice15) * SingleGroup11.Number * Convert.ToInt32(SingleGroup11.Count) * number;
                                }
                            }
                            break;
                    }
                    // The subtotal row is appended after everything written above, including any
                    // rows createDrawFaceTableData added.
                    IRow rowTmp = sheet.CreateRow(sheet.LastRowNum + 1);
                    OutGroupExcelHelper.createProductsubtotalRow(rowTmp, totalPrice, startRowD);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes a block for a group headed by its Name: a header row, rows for the reported
        /// children, then a subtotal row. Unlike the door and drawer writers, it does not branch on
        /// SplitName and does not scale by the group's Number.
        /// </summary>
        private static void OutPutSingleDatas(SingleGroup single, ISheet sheet)
        {
            try
            {
                float totalPrice = 0f;
                IRow rowTmpD = sheet.CreateRow(sheet.LastRowNum + 1);
                OutGroupExcelHelper.createTableDataClass(rowTmpD, single.Name, "2");
                int startRowD = sheet.LastRowNum + 1;
                int firstRow = 1;
                foreach (OObject singleGroup in single.ObjectList)
                {
                    // ParentNode is set before the IsReport check, so every child, reported or
                    // not, is linked back to this group.
                    singleGroup.ParentNode = single;
                    if (singleGroup.IsReport != "1")
                    {
                        continue;
                    }
                    // Each reported child is passed startRowD, the index just after the header, as
                    // its row position, together with the same first-row flag of 1 and then 2.
                    rowTmpD = CreateRow(sheet, startRowD, firstRow);
                    firstRow = 2;
                    // A quantity of 1 is passed rather than the group's Number, so child rows are
                    // not multiplied by the group quantity.
                    OutGroupExcelHelper.createTableData(rowTmpD, singleGroup, 1);
                }
                IRow rowTmp = sheet.CreateRow(sheet.LastRowNum + 1);
                // startRowD + 1 follows the same convention as in OutputDoorData: one more than
                // the zero-based index just after the header.
                OutGroupExcelHelper.createProductsubtotalRow(rowTmp, totalPrice, startRowD + 1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
