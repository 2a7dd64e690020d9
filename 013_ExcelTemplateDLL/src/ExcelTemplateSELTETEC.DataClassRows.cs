/*
 * Appends product groups to an NPOI worksheet as blocks: a merged caption row from
 * createTableDataClass, then a master row and/or one row per object whose IsReport is "1", then a
 * subtotal row from createProductsubtotalRow. OutputDoorData and OutputDrawData use the group's
 * SplitName to decide whether the master row is written and how each part's price is added into
 * the subtotal. OutPutSingleDatas writes a plain group whose subtotal comes only from its master
 * row. The door and drawer writers add every row at sheet.LastRowNum + 1, so they expect nothing
 * else to write at the sheet's end while a block is being built. A local flag passed to CreateRow
 * is 1 for the first part row and 2 after that. Parse errors from Convert propagate to the caller.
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
    public partial class ExcelTemplateSELTETEC
    {
        /// <summary>
        /// Turns row into a caption row: height 23 points, one new cell style shared by every cell
        /// it creates after cell 0 (thin borders, centred, font from the static fontSheetHead, tan
        /// solid fill only when type is "1"). It writes dataCalss into cell 1 and merges columns 1
        /// to 16 of the sheet's last row.
        /// </summary>
        public static void createTableDataClass(IRow row, string dataCalss, string type)
        {
            try
            {
                row.HeightInPoints = 23;
                // A new style object is made on each call rather than reused, so every caption row
                // adds one more style to the workbook.
                ICellStyle styles = row.Sheet.Workbook.CreateCellStyle();
                styles.BorderBottom = BorderStyle.Thin;
                styles.BorderLeft = BorderStyle.Thin;
                styles.BorderRight = BorderStyle.Thin;
                styles.BorderTop = BorderStyle.Thin;
                styles.Alignment = HorizontalAlignment.Center;
                styles.VerticalAlignment = VerticalAlignment.Center;
                // Only "1" gets the tan fill; any other value, including the "2" that every caller
                // in this file passes, leaves the cells unfilled.
                if (type == "1")
                {
                    // SolidForeground paints with the foreground colour; the background colour is
                    // set to the same tan.
                    styles.FillForegroundColor = HSSFColor.Tan.Index;
                    styles.FillPattern = FillPattern.SolidForeground;
                    styles.FillBackgroundColor = HSSFColor.Tan.Index;


                }

                // fontSheetHead is a static font, so all caption styles share one font object.
                styles.SetFont(fontSheetHead);

                // Cell 0 gets no style, so the first column stays borderless and outside the
                // merged caption.
                ICell cell0 = row.CreateCell(0);
                ICell cell1 = row.CreateCell(1);
                cell1.CellStyle = styles;
                ICell cell2 = row.CreateCell(2);
                cell2.CellStyle = styles;
                ICell cell3 = row.CreateCell(3);
                cell3.CellStyle = styles;
                ICell cell4 = row.CreateCell(4);
                cell4.CellStyle = styles;
                ICell cell5 = row.CreateCell(5);
                cell5.CellStyle = styles;
                ICell cell6 = row.CreateCell(6);
                cell6.CellStyle = styles;
                ICell cell7 = row.CreateCell(7);
                cell7.CellStyle = styles;
                ICell cell8 = row.CreateCell(8);
                cell8.CellStyle = styles;
                ICell cell9 = row.CreateCell(9);
                cell9.CellStyle = styles;
                ICell cell10 = row.CreateCell(10);
                cell10.CellStyle = styles;
                ICell cell11 = row.CreateCell(11);
                cell11.CellStyle = styles;
                ICell cell12 = row.CreateCell(fontsize);
                cell12.CellStyle = styles;
                ICell cell13 = row.CreateCell(13);
                cell13.CellStyle = styles;
                ICell cell14 = row.CreateCell(14);
                cell14.CellStyle = styles;
                ICell cell15 = row.CreateCell(15);
                cell15.CellStyle = styles;
                ICell cell16 = row.CreateCell(16);
                cell16.CellStyle = styles;

                // Only cell 1 holds the text; after the merge below, it is shown across columns 1
                // to 16.
                cell1.SetCellValue(dataCalss);

                // The merge uses LastRowNum rather than row.RowNum, so it lands on this row only
                // when row is the sheet's last row. That holds for every caller here, since each
                // creates the row at LastRowNum + 1 just before the call.
                int lastRowIndex = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(lastRowIndex, lastRowIndex, 1, 16));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Writes one door group: a caption with name and dimensions, rows picked by SplitName,
        /// then a subtotal row. The caption row is added even when no part is reported.
        /// </summary>
        private static void OutputDoorData(SingleGroup single, ISheet sheet)
        {
            try
            {
                // j is the group quantity; part prices are multiplied by it, and createTableData
                // receives it for part rows.
                int j = single.Number;

                float total = 0;

                // Example: Name "A", Width 600, Height 2000, Depth 18 gives "A
                // (规格：600*2000*18)".
                string caseName = single.Name + "    (规格：" + single.Width + "*" + single.Height + "*" + single.Depth + ")";
                IRow caserow = sheet.CreateRow(sheet.LastRowNum + 1);
                createTableDataClass(caserow, caseName, "2");

                // rowIndex is the first row below the caption. rowIndex + 1 is passed to the
                // subtotal row, the same value OutputDrawData gets from LastRowNum + 2.
                int rowIndex = sheet.LastRowNum + 1;

                // Starts at 1 for the first part row written through CreateRow and becomes 2 for
                // all later ones; master rows made with sheet.CreateRow do not change it.
                int dataColrowindex = 1;

                //不拆分的情况 以mastergroup的TotalPrice计价
                switch (single.SplitName)
                {
                    // Master row only; parts are not listed. Example: TotalPrice "120" with Number
                    // 3 gives a total of 360.
                    case "整体":
                        IRow caserow1 = sheet.CreateRow(sheet.LastRowNum + 1);
                        createTableData(caserow1, single, "");
                        total = Convert.ToSingle( single.TotalPrice) * single.Number;
                        break;
                    // Each reported part adds price × obj.Number × Count × j, or price ×
                    // obj.Number × j when Count is null or empty. Example: price "12.5", Number 2,
                    // Count "3", j 4 adds 300. A Count that is not an integer string makes
                    // Convert.ToInt32 throw.
                    case "拆分":
                        foreach (OObject obj in single.ObjectList)
                        {
                            //part
                            if (obj.IsReport != "1")
                                continue;

                            // CreateRow here is the class's own helper that takes the flag, not
                            // ISheet.CreateRow.
                            IRow row = CreateRow(sheet, sheet.LastRowNum + 1, dataColrowindex);
                            dataColrowindex = 2;
                            createTableData(row, obj, j);
                            // A part with a null or empty TotalPrice is priced at 0 instead of
                            // failing to parse.
                            string priceTotal = obj.TotalPrice != null && obj.TotalPrice != "" ? obj.TotalPrice : "0";
                            if (obj.Count != null && obj.Count != "")
                            {
                                // total is a float, so fractional prices are summed in single
                                // precision.
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * Convert.ToInt32(obj.Count) * j;
                            }
                            else
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * j;
                            }

                        }
                        break;
                    // Parts add only price × j; obj.Number and Count are ignored here, unlike in
                    // "拆分". Example: price "50" with j 2 adds 100.
                    case "门类拆分（边框+门板+五金）":
                        foreach (OObject obj in single.ObjectList)
                        {
                            //part
                            if (obj.IsReport != "1")
                                continue;

                            IRow row = CreateRow(sheet, sheet.LastRowNum + 1, dataColrowindex);
                            dataColrowindex = 2;
                            createTableData(row, obj, j);
                            string priceTotal = obj.TotalPrice != null && obj.TotalPrice != "" ? obj.TotalPrice : "0";

                            total = total + Convert.ToSingle(priceTotal) * j;
                        }
                        break;

                    // Both labels list the master row and then its parts. The total starts at
                    // master price × Number, and each reported part adds price × j on top.
                    case "门类拆分（门板+五金）":
                    case "门类拆分（组件+部件）":
                        IRow caserow2 = sheet.CreateRow(sheet.LastRowNum + 1);
                        createTableData(caserow2, single, "");
                        total = Convert.ToSingle(single.TotalPrice) * single.Number;
                        foreach (OObject obj in single.ObjectList)
                        {
                            //part
                            if (obj.IsReport != "1")
                                continue;

                            IRow row = CreateRow(sheet, sheet.LastRowNum + 1, dataColrowindex);
                            dataColrowindex = 2;
                            createTableData(row, obj, j);
                            string priceTotal = obj.TotalPrice != null && obj.TotalPrice != "" ? obj.TotalPrice : "0";

                            total = total + Convert.ToSingle(priceTotal) * j;
                        }
                        break;
                    // Any other SplitName: the master row is written, and seeds the total, only
                    // when the group itself has IsReport "1". Parts follow with price × j, as in
                    // the door split cases above.
                    default:
                        if (single.IsReport == "1")
                        {
                            IRow caserow0 = sheet.CreateRow(sheet.LastRowNum + 1);
                            createTableData(caserow0, single, "");
                            total = Convert.ToSingle(single.TotalPrice) * single.Number;
                        }
                        foreach (OObject obj in single.ObjectList)
                        {
                            //part
                            if (obj.IsReport != "1")
                                continue;

                            IRow row = CreateRow(sheet, sheet.LastRowNum + 1, dataColrowindex);
                            dataColrowindex = 2;
                            createTableData(row, obj, j);
                            string priceTotal = obj.TotalPrice != null && obj.TotalPrice != "" ? obj.TotalPrice : "0";

                            total = total + Convert.ToSingle(priceTotal) * j;
                        }
                        break;
                }
                // The subtotal row goes after the last written row. When nothing was reported,
                // total stays 0 and the row is still added.
                IRow row1 = sheet.CreateRow(sheet.LastRowNum + 1);
                createProductsubtotalRow(row1, total, rowIndex + 1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes one drawer group like OutputDoorData, but the caption is SubType, or GoodsType
        /// when SubType is null or empty. Every case that lists parts weights them by obj.Number
        /// and, when present, Count.
        /// </summary>
        private static void OutputDrawData(SingleGroup single, ISheet sheet)
        {
            try
            {
                float total = 0;
                int j = single.Number;

                // The caption row is added even when no part is reported.
                IRow caserow = sheet.CreateRow(sheet.LastRowNum + 1);
                string drawName =
                    single.SubType != null && single.SubType != "" ? single.SubType : single.GoodsType;
                createTableDataClass(caserow, drawName, "2");

                // LastRowNum + 2 equals OutputDoorData's rowIndex + 1: two rows below the caption.
                int rowIndex = sheet.LastRowNum + 2;
                int dataColrowindex = 1;

                //不拆分的情况 以mastergroup的TotalPrice计价
                switch (single.SplitName)
                {
                    case "整体":
                        IRow caserow1 = sheet.CreateRow(sheet.LastRowNum + 1);
                        createTableData(caserow1, single, "");
                        total = Convert.ToSingle(single.TotalPrice) * single.Number;
                        break;
                    case "拆分":
                        foreach (OObject obj in single.ObjectList)
                        {
                            //part
                            if (obj.IsReport != "1")
                                continue;

                            IRow row = CreateRow(sheet, sheet.LastRowNum + 1, dataColrowindex);
                            dataColrowindex = 2;
                            createTableData(row, obj, j);
                            string priceTotal = obj.TotalPrice != null && obj.TotalPrice != "" ? obj.TotalPrice : "0";
                            if (obj.Count != null && obj.Count != "")
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * Convert.ToInt32(obj.Count) * j;
                            }
                            else
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * j;
                            }

                        }
                        break;
                    // Parts only, with the same Number and Count weighting as "拆分".
                    case "抽屉拆分":
                        foreach (OObject obj in single.ObjectList)
                        {
                            //part
                            if (obj.IsReport != "1")
                                continue;

                            IRow row = CreateRow(sheet, sheet.LastRowNum + 1, dataColrowindex);
                            dataColrowindex = 2;
                            createTableData(row, obj, j);
                            string priceTotal = obj.TotalPrice != null && obj.TotalPrice != "" ? obj.TotalPrice : "0";
                            if (obj.Count != null && obj.Count != "")
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * Convert.ToInt32(obj.Count) * j;
                            }
                            else
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * j;
                            }

                        }
                        break;
                    // Master row first. The total starts at master price × Number, then the
                    // reported parts are added with the Number and Count weighting.
                    case "抽屉拆分（抽屉+五金）":
                        IRow caserow2 = sheet.CreateRow(sheet.LastRowNum + 1);
                        createTableData(caserow2, single, "");
                        total = Convert.ToSingle(single.TotalPrice) * single.Number;
                        foreach (OObject obj in single.ObjectList)
                        {
                            //part
                            if (obj.IsReport != "1")
                                continue;

                            IRow row = CreateRow(sheet, sheet.LastRowNum + 1, dataColrowindex);
                            dataColrowindex = 2;
                            createTableData(row, obj, j);
                            string priceTotal = obj.TotalPrice != null && obj.TotalPrice != "" ? obj.TotalPrice : "0";
                            if (obj.Count != null && obj.Count != "")
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * Convert.ToInt32(obj.Count) * j;
                            }
                            else
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * j;
                            }
                        }
                        break;
                    // createDrawFaceTableData writes its rows before the parts. total is local to
                    // this method, so nothing it writes enters the subtotal; only the parts below
                    // do.
                    case "抽屉拆分（抽面+抽盒拆板+五金）":
                        createDrawFaceTableData(sheet, single);
                        foreach (OObject obj in single.ObjectList)
                        {
                            //part
                            if (obj.IsReport != "1")
                                continue;

                            IRow row = CreateRow(sheet, sheet.LastRowNum + 1, dataColrowindex);
                            dataColrowindex = 2;
                            createTableData(row, obj, j);
                            string priceTotal = obj.TotalPrice != null && obj.TotalPrice != "" ? obj.TotalPrice : "0";
                            if (obj.Count != null && obj.Count != "")
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * Convert.ToInt32(obj.Count) * j;
                            }
                            else
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * j;
                            }

                        }
                        break;
                    // This case and the next four differ only in label: parts only, each weighted
                    // by Number and Count.
                    case "抽屉拆分（抽面边框+板件+五金）":
                        foreach (OObject obj in single.ObjectList)
                        {
                            //part
                            if (obj.IsReport != "1")
                                continue;

                            IRow row = CreateRow(sheet, sheet.LastRowNum + 1, dataColrowindex);
                            dataColrowindex = 2;
                            createTableData(row, obj, j);
                            string priceTotal = obj.TotalPrice != null && obj.TotalPrice != "" ? obj.TotalPrice : "0";
                            if (obj.Count != null && obj.Count != "")
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * Convert.ToInt32(obj.Count) * j;
                            }
                            else
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * j;
                            }

                        }
                        break;
                    case "抽屉拆分（板件+五金）":
                        foreach (OObject obj in single.ObjectList)
                        {
                            //part
                            if (obj.IsReport != "1")
                                continue;

                            IRow row = CreateRow(sheet, sheet.LastRowNum + 1, dataColrowindex);
                            dataColrowindex = 2;
                            createTableData(row, obj, j);
                            string priceTotal = obj.TotalPrice != null && obj.TotalPrice != "" ? obj.TotalPrice : "0";
                            if (obj.Count != null && obj.Count != "")
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * Convert.ToInt32(obj.Count) * j;
                            }
                            else
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * j;
                            }

                        }
                        break;
                    case "抽屉拆分（抽面边框+芯板+抽盒+五金）":
                        foreach (OObject obj in single.ObjectList)
                        {
                            //part
                            if (obj.IsReport != "1")
                                continue;

                            IRow row = CreateRow(sheet, sheet.LastRowNum + 1, dataColrowindex);
                            dataColrowindex = 2;
                            createTableData(row, obj, j);
                            string priceTotal = obj.TotalPrice != null && obj.TotalPrice != "" ? obj.TotalPrice : "0";
                            if (obj.Count != null && obj.Count != "")
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * Convert.ToInt32(obj.Count) * j;
                            }
                            else
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * j;
                            }

                        }
                        break;
                    case "抽屉拆分（抽面边框平方+芯板+抽盒+拉手）":
                        foreach (OObject obj in single.ObjectList)
                        {
                            //part
                            if (obj.IsReport != "1")
                                continue;

                            IRow row = CreateRow(sheet, sheet.LastRowNum + 1, dataColrowindex);
                            dataColrowindex = 2;
                            createTableData(row, obj, j);
                            string priceTotal = obj.TotalPrice != null && obj.TotalPrice != "" ? obj.TotalPrice : "0";
                            if (obj.Count != null && obj.Count != "")
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * Convert.ToInt32(obj.Count) * j;
                            }
                            else
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * j;
                            }

                        }
                        break;
                    case "抽屉拆分（抽面+抽盒+拉手）":
                        foreach (OObject obj in single.ObjectList)
                        {
                            //part
                            if (obj.IsReport != "1")
                                continue;

                            IRow row = CreateRow(sheet, sheet.LastRowNum + 1, dataColrowindex);
                            dataColrowindex = 2;
                            createTableData(row, obj, j);
                            string priceTotal = obj.TotalPrice != null && obj.TotalPrice != "" ? obj.TotalPrice : "0";
                            if (obj.Count != null && obj.Count != "")
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * Convert.ToInt32(obj.Count) * j;
                            }
                            else
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * j;
                            }
                        }
                        break;
                    // Same as "抽屉拆分（抽屉+五金）": the master row and its price come first, then the
                    // weighted parts.
                    case "抽屉拆分（抽屉+拉手）":
                        IRow caserow3 = sheet.CreateRow(sheet.LastRowNum + 1);
                        createTableData(caserow3, single, "");
                        total = Convert.ToSingle(single.TotalPrice) * single.Number;
                        foreach (OObject obj in single.ObjectList)
                        {
                            //part
                            if (obj.IsReport != "1")
                                continue;

                            IRow row = CreateRow(sheet, sheet.LastRowNum + 1, dataColrowindex);
                            dataColrowindex = 2;
                            createTableData(row, obj, j);
                            string priceTotal = obj.TotalPrice != null && obj.TotalPrice != "" ? obj.TotalPrice : "0";
                            if (obj.Count != null && obj.Count != "")
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * Convert.ToInt32(obj.Count) * j;
                            }
                            else
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * j;
                            }

                        }
                        break;
                    // Unlisted labels write only reported parts. Unlike OutputDoorData's default,
                    // the group's own row and price are never written, whatever its IsReport.
                    default:

                        foreach (OObject obj in single.ObjectList)
                        {
                            //part
                            if (obj.IsReport != "1")
                                continue;

                            IRow row = CreateRow(sheet, sheet.LastRowNum + 1, dataColrowindex);
                            dataColrowindex = 2;
                            createTableData(row, obj, j);
                            string priceTotal = obj.TotalPrice != null && obj.TotalPrice != "" ? obj.TotalPrice : "0";
                            if (obj.Count != null && obj.Count != "")
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * Convert.ToInt32(obj.Count) * j;
                            }
                            else
                            {
                                total = total + Convert.ToSingle(priceTotal) * obj.Number * j;
                            }
                        }
                        break;
                }

                IRow row1 = sheet.CreateRow(sheet.LastRowNum + 1);
                // rowIndex is passed as is because it was already computed as LastRowNum + 2.
                createProductsubtotalRow(row1, total, rowIndex);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes a plain group: a caption with its name, the master row if reported, rows for the
        /// objects returned by ValidateSingleGroupCompare, and a subtotal row.
        /// </summary>
        private static void OutPutSingleDatas(DataModel.DocumentStructModel.SingleGroup single, ISheet sheet)
        {
            try
            {
                // A group with no reported object in ObjectList writes nothing, not even a
                // caption. This test reads ObjectList, while the loop below walks the list
                // returned by ValidateSingleGroupCompare.
                if (single.ObjectList.Where(p => p.IsReport == "1").ToList().Count == 0)
                {
                    return;
                }

                List<OObject> opengroups = ValidateSingleGroupCompare(single);
                //类目小计
                float subtotalpricetotal = 0;

                IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                createTableDataClass(row, single.Name, "2");

                // The index just below the caption; the master row, when reported, is created
                // here.
                int rowIndex = sheet.LastRowNum + 1;

                int dataColrowindex = 1;

                if (single.IsReport == "1")
                {
                    //master
                    IRow masterRow = sheet.CreateRow(rowIndex);
                    // Once a master row is written, every part row is passed 2, so the value 1 is
                    // used only when the master is absent.
                    dataColrowindex = 2;
                    createTableData(masterRow, single, "");
                    // The category subtotal is the master price × Number only; part prices are not
                    // added in this method.
                    subtotalpricetotal = Convert.ToSingle(single.TotalPrice) * single.Number;
                }

                foreach (OObject obj in opengroups)
                {
                    // ParentNode is set before the IsReport filter, so unreported objects are
                    // linked to the group too.
                    obj.ParentNode = single;
                    //part
                    if (obj.IsReport != "1")
                        continue;

                    IRow row1 = CreateRow(sheet, rowIndex, dataColrowindex);
                    dataColrowindex = 2;
                    // Parts get a fixed multiplier of 1, not the group's Number as in the door and
                    // drawer writers.
                    createTableData(row1, obj, 1);

                }

                IRow row2 = sheet.CreateRow(sheet.LastRowNum + 1);
                // The subtotal row is added at LastRowNum + 1 and gets rowIndex + 1, two rows
                // below the caption, as in the door and drawer writers.
                createProductsubtotalRow(row2, subtotalpricetotal, rowIndex + 1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }
}
