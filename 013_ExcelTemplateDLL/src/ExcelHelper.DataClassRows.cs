/*
 * Writes quotation sections into an NPOI sheet. Two header helpers each build a full-width row:
 * column 0 is left unstyled, columns 1 to 16 are bordered, the label goes in column 1, and those
 * columns are merged. Three private routines each append one product group below the sheet's last
 * row. Each one writes a category row through createTableDataClass, picks detail rows by the
 * group's SplitName, adds one row per reported child object, and ends with a subtotal row. Every
 * new row is created at LastRowNum + 1, and the header merge targets LastRowNum, so calls must add
 * rows strictly in top-to-bottom order.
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
    /// <summary>
    /// 生成excel插件
    /// </summary>
    public partial class ExcelHelper:IExcelHelper
    {
        /// <summary>
        /// 创建报价设计区功能区域
        /// </summary>
        /// <param name="row"></param>
        /// <param name="designArea">设计区域名称</param>
        public static void createTableDesignArea(IRow row, string designArea)
        {
            // Styles a design-area heading row. All sixteen cells from column 1 to 16 share one
            // centred, bordered style. The designArea text is written into column 1 and the span
            // is then merged so it reads across the full width. Any exception is passed on to the
            // caller unchanged in type.
            try
            {
                // Fixed height of 23 points, the same height the category rows below use.
                row.HeightInPoints = 23;
                // A new ICellStyle is created on every call, so each heading row adds another
                // style to the workbook instead of reusing one.
                ICellStyle cellStyle = row.Sheet.Workbook.CreateCellStyle();//设置单元格样式
                //边框
                cellStyle.BorderBottom = BorderStyle.Thin;
                cellStyle.BorderLeft = BorderStyle.Thin;
                cellStyle.BorderRight = BorderStyle.Thin;
                cellStyle.BorderTop = BorderStyle.Thin;
                cellStyle.Alignment = HorizontalAlignment.Center;
                cellStyle.VerticalAlignment = VerticalAlignment.Center;
                // fontSheetHead is a class-level font defined outside these methods. Every heading
                // and category row shares that single font object.
                cellStyle.SetFont(fontSheetHead);
                // Column 0 is created without a style, which leaves an unbordered margin cell to
                // the left of the merged span.
                ICell tempCell = row.CreateCell(0);
             
                ICell cell = row.CreateCell(1);
                cell.CellStyle = cellStyle;
                ICell cell1 = row.CreateCell(2);
                cell1.CellStyle = cellStyle;
                ICell cell2 = row.CreateCell(3);
                cell2.CellStyle = cellStyle;
                ICell cell3 = row.CreateCell(4);
                cell3.CellStyle = cellStyle;
                ICell cell4 = row.CreateCell(5);
                cell4.CellStyle = cellStyle;
                ICell cell5 = row.CreateCell(6);
                cell5.CellStyle = cellStyle;
                ICell cell6 = row.CreateCell(7);
                cell6.CellStyle = cellStyle;
                ICell cell7 = row.CreateCell(8);
                cell7.CellStyle = cellStyle;
                ICell cell8 = row.CreateCell(9);
                cell8.CellStyle = cellStyle;
                ICell cell9 = row.CreateCell(10);
                cell9.CellStyle = cellStyle;
                ICell cell10 = row.CreateCell(11);
                cell10.CellStyle = cellStyle;
                // This cell's column index is read from the class member fontsize rather than a
                // literal. The merge below covers columns 1 to 16 whatever that value is.
                ICell cell11 = row.CreateCell(fontsize);
                cell11.CellStyle = cellStyle;
                ICell cell12 = row.CreateCell(13);
                cell12.CellStyle = cellStyle;
                ICell cell13 = row.CreateCell(14);
                cell13.CellStyle = cellStyle;
                ICell cell14 = row.CreateCell(15);
                cell14.CellStyle = cellStyle;
                ICell cell15 = row.CreateCell(16);
                cell15.CellStyle = cellStyle;
                // Only the first cell of the span gets text; once merged, Excel shows that value
                // across the whole region.
                cell.SetCellValue(designArea);
                // The merge row comes from LastRowNum, not from row.RowNum, so it hits this row
                // only when row is the newest row in the sheet. For example, if the last row index
                // is 7 and row is row 7, cells 1 through 16 of row 7 merge.
                int sheetNum = row.Sheet.LastRowNum;
                // AddMergedRegionUnsafe skips NPOI's overlap validation, so calling this twice on
                // the same row is not rejected at this point.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(sheetNum, sheetNum, 1, 16));//设计区合并列
            }
            catch (Exception ex)
            {
                // The caught exception is rethrown without cleanup, so a failure partway through
                // can leave the row partly created and styled.
                throw ex;
            }
        }
        /// <summary>
        /// 创建excel数据描述行
        /// </summary>
        /// <param name="row"></param>
        /// <param name="dataCalss">描述名称</param>
        /// <param name="type">1 面图斜体  2柜体或抽屉斜体</param>
        public static void createTableDataClass(IRow row, string dataCalss, string type)
        {
            // Same layout as createTableDesignArea: unstyled column 0, columns 1 to 16 bordered
            // and merged, text in column 1. The differences are left alignment and an optional tan
            // shading chosen by type.
            try
            {
                // Same 23-point height as the design-area row, so both kinds of heading line up
                // visually.
                row.HeightInPoints = 23;
                ICellStyle cellStyle = row.Sheet.Workbook.CreateCellStyle();//设置单元格样式
                //边框
                cellStyle.BorderBottom = BorderStyle.Thin;
                cellStyle.BorderLeft = BorderStyle.Thin;
                cellStyle.BorderRight = BorderStyle.Thin;
                cellStyle.BorderTop = BorderStyle.Thin;

                cellStyle.Alignment = HorizontalAlignment.Left;
                cellStyle.VerticalAlignment = VerticalAlignment.Center;
                // Only type "1" adds shading. Every caller in this file passes "2", so their
                // category rows are bordered but unshaded. Any other string, including null, also
                // leaves the cells unshaded.
                if (type=="1")
                {
                    // With the LeastDots pattern, both the foreground and background colours take
                    // part in drawing the fill. Setting both to Tan gives an even tan shade.
                    cellStyle.FillForegroundColor = HSSFColor.Tan.Index;
             
                    cellStyle.FillPattern = FillPattern.LeastDots;
               
                    cellStyle.FillBackgroundColor = HSSFColor.Tan.Index;
                }
                // Font is applied after the fill settings; the order does not matter because the
                // style is only assigned to cells afterwards.
                cellStyle.SetFont(fontSheetHead);
                ICell tempCell = row.CreateCell(0);
               
                ICell cell = row.CreateCell(1);
                cell.CellStyle = cellStyle;
                ICell cell1 = row.CreateCell(2);
                cell1.CellStyle = cellStyle;
                ICell cell2 = row.CreateCell(3);
                cell2.CellStyle = cellStyle;
                ICell cell3 = row.CreateCell(4);
                cell3.CellStyle = cellStyle;
                ICell cell4 = row.CreateCell(5);
                cell4.CellStyle = cellStyle;
                ICell cell5 = row.CreateCell(6);
                cell5.CellStyle = cellStyle;
                ICell cell6 = row.CreateCell(7);
                cell6.CellStyle = cellStyle;
                ICell cell7 = row.CreateCell(8);
                cell7.CellStyle = cellStyle;
                ICell cell8 = row.CreateCell(9);
                cell8.CellStyle = cellStyle;
                ICell cell9 = row.CreateCell(10);
                cell9.CellStyle = cellStyle;
                ICell cell10 = row.CreateCell(11);
                cell10.CellStyle = cellStyle;
                // As in the design-area helper, this column index comes from fontsize, while the
                // merge still spans columns 1 to 16.
                ICell cell11 = row.CreateCell(fontsize);
                cell11.CellStyle = cellStyle;
                ICell cell12 = row.CreateCell(13);
                cell12.CellStyle = cellStyle;
                ICell cell13 = row.CreateCell(14);
                cell13.CellStyle = cellStyle;
                ICell cell14 = row.CreateCell(15);
                cell14.CellStyle = cellStyle;
                ICell cell15 = row.CreateCell(16);
                cell15.CellStyle = cellStyle;
                cell.SetCellValue(dataCalss);
                // Every caller creates the row at LastRowNum + 1 just before calling here, so
                // LastRowNum equals that row's index and the merge lands on it.
                int sheetNum =row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(sheetNum, sheetNum,  1,16));//数据区合并列
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //门板数据拆分
        private static void OutputDoorData(SingleGroup single, ISheet sheet)
        {
            try
            {
                // number is the group's quantity. The child rows receive it, and child prices are
                // multiplied by it when the subtotal is accumulated.
                int number = single.Number;
                float productsubtotal = 0;

                // The label is the group name followed by a specification note of
                // Width*Height*Depth in parentheses. For example, sizes 600, 700 and 18 end in
                // "600*700*18)".
                string  nameSize = single.Name + "    (规格：" + single.Width + "*" + single.Height + "*" + single.Depth + ")";
                // The category row goes directly below the current last row, so
                // createTableDataClass finds it as LastRowNum and merges it.
                IRow dataClass = sheet.CreateRow(sheet.LastRowNum + 1);//下一行
                createTableDataClass(dataClass, nameSize,"2");  //创建数据分类行
                // productStart is the index the first detail row will take. The subtotal row later
                // receives productStart + 1. For example, a category row at index 10 gives a first
                // detail row at 11 and a value of 12 passed on.
                int productStart = sheet.LastRowNum + 1;
                // ro is 1 only for the first child row actually written. It becomes 2 afterwards,
                // so CreateRow can tell that first row from the rest. Skipped children do not use
                // up the 1.
                var ro = 1;
                switch (single.SplitName)
                {
                    // Whole: one row for the group itself, priced TotalPrice times Number.
                    // Children are neither written nor priced.
                    case "整体":
                        IRow zt = sheet.CreateRow(sheet.LastRowNum + 1);
                        createTableData(zt, single, "");
                        productsubtotal = Convert.ToSingle(single.TotalPrice) * single.Number;
                        break;
                    case "拆分":
                        // Split: each reported child adds price × its own Number × Count (when
                        // Count is set) × the group's number. For example, price 12.5, Number 2,
                        // Count "3" and group quantity 4 add 300.
                        foreach (var item in single.ObjectList)
                        {
                            // A child whose IsReport is anything other than "1" gets no row and
                            // adds nothing to the subtotal.
                            if (item.IsReport != "1") continue;
                            IRow rowdata = CreateRow(sheet, sheet.LastRowNum + 1, ro);
                            ro = 2;
                            createTableData(rowdata, item,number);
                            // A null or empty TotalPrice is treated as "0" so Convert.ToSingle
                            // does not throw. Any other non-numeric text still raises a
                            // FormatException, which the catch rethrows.
                            string price = item.TotalPrice != null && item.TotalPrice != "" ? item.TotalPrice : "0";
                            // When Count is null or empty it is left out of the product instead of
                            // being parsed. Non-numeric Count text makes Convert.ToInt32 throw.
                            if (item.Count != null && item.Count != "")
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * Convert.ToInt32(item.Count)* number;
                            }
                            else
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number*number;
                            }
                            
                        }
                        break;
                    case "门类拆分（边框+门板+五金）":
                        // Door frame + panel + hardware split: each reported child adds only price
                        // × the group's number, so the child's own Number and Count are not used.
                        // For example, price 40 with group quantity 3 adds 120.
                        foreach (var item in single.ObjectList)
                        {
                            if (item.IsReport != "1") continue;
                            IRow rowdata = CreateRow(sheet, sheet.LastRowNum + 1, ro);
                            ro = 2;
                            createTableData(rowdata, item, number);
                            string price = item.TotalPrice != null && item.TotalPrice != "" ? item.TotalPrice : "0";
                            productsubtotal = productsubtotal + Convert.ToSingle(price)*number;
                        }
                        break;
                    //门面拆分（门板+五金）
                    case "门类拆分（门板+五金）":
                    // Both labels share one path. The group row comes first and seeds the subtotal
                    // with TotalPrice × Number. Reported children are then added at price × the
                    // group's number.
                    case "门类拆分（组件+部件）":
                        IRow mxz = sheet.CreateRow(sheet.LastRowNum + 1);
                        createTableData(mxz, single, "");
                        productsubtotal = Convert.ToSingle(single.TotalPrice) * single.Number;
                        foreach (var item in single.ObjectList)
                        {
                            if (item.IsReport != "1") continue;
                            IRow rowdata = CreateRow(sheet, sheet.LastRowNum + 1, ro);
                            ro = 2;
                            createTableData(rowdata, item, number);
                            string price = item.TotalPrice != null && item.TotalPrice != "" ? item.TotalPrice : "0";
                            productsubtotal = productsubtotal + Convert.ToSingle(price)*number;
                        }
                        break;
                    default:
                        // Any other SplitName, including null, lands here. The group row is
                        // written only when the group itself is reported; its children are handled
                        // as in the branch above either way.
                        if (single.IsReport == "1")
                        { 
                            IRow mxq = sheet.CreateRow(sheet.LastRowNum + 1);
                            createTableData(mxq, single, "");
                            productsubtotal = Convert.ToSingle(single.TotalPrice) * single.Number;
                        }
                        foreach (OObject item in single.ObjectList)
                        {
                            if (item.IsReport != "1") continue;
                            IRow rowdata = CreateRow(sheet, sheet.LastRowNum + 1, ro);
                            ro = 2;
                            createTableData(rowdata, item,number);
                            string price = item.TotalPrice != null && item.TotalPrice != "" ? item.TotalPrice : "0";
                            productsubtotal = productsubtotal + Convert.ToSingle(price)*number;
                        }
                        break;
                }
                // The subtotal row follows the last detail row. It receives the accumulated float
                // total and the row index derived from productStart.
                IRow ffprice = sheet.CreateRow(sheet.LastRowNum + 1);
                createProductsubtotalRow(ffprice, productsubtotal, productStart+1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }

        //抽屉数据拆分
        private static void OutputDrawData(SingleGroup single, ISheet sheet)
        {
            try
            {
                // Follows the same shape as OutputDoorData for drawer groups, but the label is
                // SubType, or GoodsType when SubType is null or empty. No dimensions are appended.
                float productsubtotal = 0;
                int number = single.Number;
                IRow pdata = sheet.CreateRow(sheet.LastRowNum + 1);
                string nameSize =  single.SubType != null && single.SubType != "" ? single.SubType : single.GoodsType;
                createTableDataClass(pdata, nameSize, "2");  //创建数据分类行
                // The category row index plus 2 is computed here in one step. This equals the
                // productStart + 1 that the door routine passes; for example, a category row at 10
                // gives 12.
                int productStart = sheet.LastRowNum + 2;  //商品小计表头行开始位置
                // As in the door routine, ro marks only the first child row actually written as 1.
                var ro = 1;
                switch (single.SplitName)
                {
                    // Whole: only the group row is written, priced TotalPrice × Number.
                    case "整体":
                        IRow zt = sheet.CreateRow(sheet.LastRowNum + 1);
                        createTableData(zt, single, "");
                        productsubtotal = Convert.ToSingle(single.TotalPrice) * single.Number;
                        break;
                    case "拆分":
                        // Every drawer branch that loops over children uses the same price ×
                        // Number × Count (if set) × group-quantity formula. The branches differ
                        // only in the rows written before the loop.
                        foreach (var item in single.ObjectList)
                        {
                            if (item.IsReport != "1") continue;
                            IRow rowdata = CreateRow(sheet, sheet.LastRowNum + 1, ro);
                            ro = 2;
                            createTableData(rowdata, item,number);
                            string price = item.TotalPrice != null && item.TotalPrice != "" ? item.TotalPrice : "0";
                            if (item.Count != null && item.Count != "")
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * Convert.ToInt32(item.Count)*number;
                            }
                            else
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price)*item.Number*number;
                            }
                        }
                        break;
                    case "抽屉拆分":
                        foreach (var item in single.ObjectList)
                        {
                            if (item.IsReport != "1") continue;
                            IRow rowdata = CreateRow(sheet, sheet.LastRowNum + 1, ro);
                            ro = 2;
                            createTableData(rowdata, item,number);
                            string price = item.TotalPrice != null && item.TotalPrice != "" ? item.TotalPrice : "0";
                            if (item.Count != null && item.Count != "")
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * Convert.ToInt32(item.Count) * number;
                            }
                            else
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * number;
                            }
                        }
                        break;
                    //抽屉拆分（抽屉+五金）
                    case "抽屉拆分（抽屉+五金）":
                        // The group row comes first and its TotalPrice × Number seeds the
                        // subtotal. Reported children are then added on top.
                        IRow chouyi = sheet.CreateRow(sheet.LastRowNum + 1);
                        createTableData(chouyi, single, "");
                        productsubtotal = Convert.ToSingle(single.TotalPrice) * single.Number;
                        foreach (var item in single.ObjectList)
                        {
                            if (item.IsReport != "1") continue;
                            IRow rowdata = CreateRow(sheet, sheet.LastRowNum + 1, ro);
                            ro = 2;
                            createTableData(rowdata, item,number);
                            string price = item.TotalPrice != null && item.TotalPrice != "" ? item.TotalPrice : "0";
                            if (item.Count != null && item.Count != "")
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * Convert.ToInt32(item.Count)*number;
                            }
                            else
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number*number;
                            }
                        }
                        break;
                    //抽屉拆分（抽面+抽盒拆板+五金）
                    case "抽屉拆分（抽面+抽盒拆板+五金）":
                        // createDrawFaceTableData is given the sheet and group before the children
                        // loop. Nothing it produces is added to productsubtotal in this method, so
                        // the total comes from the children alone.
                        createDrawFaceTableData(sheet,single);
                        foreach (var item in single.ObjectList)
                        {
                            if (item.IsReport != "1") continue;
                            IRow rowdata = CreateRow(sheet, sheet.LastRowNum + 1, ro);
                            ro = 2;
                            createTableData(rowdata, item,number);
                            string price = item.TotalPrice != null && item.TotalPrice != "" ? item.TotalPrice : "0";
                            if (item.Count != null && item.Count != "")
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * Convert.ToInt32(item.Count) * number;
                            }
                            else
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * number;
                            }
                        }
                        break;
                    //抽屉拆分（抽面边框+板件+五金）
                    case "抽屉拆分（抽面边框+板件+五金）":
                        // Children only: no group row, with each reported child priced by the
                        // shared Count-aware formula.
                        foreach (OObject item in single.ObjectList)
                        {
                            if (item.IsReport != "1") continue;
                            IRow rowdata = CreateRow(sheet, sheet.LastRowNum + 1, ro);
                            ro = 2;
                            createTableData(rowdata, item, number);
                            string price = item.TotalPrice != null && item.TotalPrice != "" ? item.TotalPrice : "0";
                            if (item.Count != null && item.Count != "")
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * Convert.ToInt32(item.Count) * number;
                            }
                            else
                            {
                                {
                                    productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * number;
                                }
                            }
                        }
                        break;
                    //抽屉拆分（板件+五金）
                    case "抽屉拆分（板件+五金）":
                        // Same handling as the split branch: reported children only, each priced
                        // with Count when set.
                        foreach (OObject item in single.ObjectList)
                        {
                            if (item.IsReport != "1") continue;
                            IRow rowdata = CreateRow(sheet, sheet.LastRowNum + 1, ro);
                            ro = 2;
                            createTableData(rowdata, item,number);
                            string price = item.TotalPrice != null && item.TotalPrice != "" ? item.TotalPrice : "0";
                            if (item.Count != null && item.Count != "")
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * Convert.ToInt32(item.Count) * number;
                            }
                            else
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * number;
                            }
                        }
                        break;
                    //抽屉拆分（抽面边框+芯板+抽盒+五金）
                    case "抽屉拆分（抽面边框+芯板+抽盒+五金）":
                        foreach (OObject item in single.ObjectList)
                        {
                            if (item.IsReport != "1") continue;
                            IRow rowdata = CreateRow(sheet, sheet.LastRowNum + 1, ro);
                            ro = 2;
                            createTableData(rowdata, item,number);
                            string price = item.TotalPrice != null && item.TotalPrice != "" ? item.TotalPrice : "0";
                            if (item.Count != null && item.Count != "")
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * Convert.ToInt32(item.Count) * number;
                            }
                            else
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number*number;
                            }
                            
                        }
                        break;
                    //抽屉拆分（抽面边框平方+芯板+抽盒+拉手）
                    case "抽屉拆分（抽面边框平方+芯板+抽盒+拉手）":
                        foreach (OObject item in single.ObjectList)
                        {
                            if (item.IsReport != "1") continue;
                            IRow rowdata = CreateRow(sheet, sheet.LastRowNum + 1, ro);
                            ro = 2;
                            createTableData(rowdata, item,number);
                            string price = item.TotalPrice != null && item.TotalPrice != "" ? item.TotalPrice : "0";
                            if (item.Count != null && item.Count != "")
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * Convert.ToInt32(item.Count)*number;
                            }
                            else
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number*number;
                            }
                        }
                        break;
                    // 抽屉拆分（抽面+抽盒+拉手）
                    case "抽屉拆分（抽面+抽盒+拉手）":
                        foreach (OObject item in single.ObjectList)
                        {
                            if (item.IsReport != "1") continue;
                            IRow rowdata = CreateRow(sheet, sheet.LastRowNum + 1, ro);
                            ro = 2;
                            createTableData(rowdata, item, number);
                            string price = item.TotalPrice != null && item.TotalPrice != "" ? item.TotalPrice : "0";
                            if (item.Count != null && item.Count != "")
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * Convert.ToInt32(item.Count) * number;
                            }
                            else
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * number;
                            }
                        }
                        break;
                    // 抽屉拆分（抽屉+拉手）
                    case "抽屉拆分（抽屉+拉手）":
                        // Drawer + handle: like the drawer + hardware branch, the group row comes
                        // first and TotalPrice × Number seeds the subtotal before the children.
                        IRow fzwj = sheet.CreateRow(sheet.LastRowNum + 1);
                        createTableData(fzwj, single, "");
                        productsubtotal = Convert.ToSingle(single.TotalPrice) * single.Number;
                        // 组件部分
                        foreach (OObject item in single.ObjectList)
                        {
                            if (item.IsReport != "1") continue;
                            IRow rowdata = CreateRow(sheet, sheet.LastRowNum + 1, ro);
                            ro = 2;
                            createTableData(rowdata, item,number);
                            string price = item.TotalPrice != null && item.TotalPrice != "" ? item.TotalPrice : "0";
                            if (item.Count != null && item.Count != "")
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * Convert.ToInt32(item.Count) *number;
                            }
                            else
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number*number;
                            }
                        }
                        break;
                    default:
                        // The default writes no group row, even when the group itself is reported;
                        // only reported children appear.
                        foreach (OObject item in single.ObjectList)
                        {
                            if (item.IsReport != "1") continue;
                            IRow rowdata = CreateRow(sheet, sheet.LastRowNum + 1, ro);
                            ro = 2;
                            createTableData(rowdata, item,number);
                            string price = item.TotalPrice != null && item.TotalPrice != "" ? item.TotalPrice : "0";
                            if (item.Count != null && item.Count != "")
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * Convert.ToInt32(item.Count) *number;
                            }
                            else
                            {
                                productsubtotal = productsubtotal + Convert.ToSingle(price) * item.Number * number;
                            }
                        }
                        break;
                }

                // The subtotal row is added after whichever branch ran. It receives the total and
                // the productStart index computed above.
                IRow ffprice = sheet.CreateRow(sheet.LastRowNum + 1);
                createProductsubtotalRow(ffprice, productsubtotal, productStart);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }
        //五金  备用
        private static void OutPutSingleDatas(SingleGroup single, ISheet sheet)
        {
            try
            {
                // Keeps only the reported children. If there are none, the method returns before
                // writing anything, even a category row, including when the group itself is
                // reported.
                List<OObject> Fist = single.ObjectList.Where(item => item.IsReport == "1").ToList();  //判断是否有报表数据
                if (Fist.Count == 0)
                {
                    return;
                }
                // The rows written below come from ValidateSingleGroupCompare's result, not from
                // Fist. Fist only decides whether the method continues.
                List<OObject> SecondList = ValidateSingleGroupCompare(single);  //进行五金配件活动匹配
                float productsubtotal = 0;
                IRow ffdata = sheet.CreateRow(sheet.LastRowNum + 1);
                createTableDataClass(ffdata, single.Name, "2");  //创建数据分类行
                // productStart is the index just below the category row and is used as the row
                // index passed to CreateRow.
                int productStart = sheet.LastRowNum + 1; //配件表头起始位置
                var ro = 1;
                // A reported group writes its own row at productStart and seeds the subtotal with
                // TotalPrice × Number. ro moves to 2 so the children are not treated as the first
                // row.
                if (single.IsReport == "1") //第一个是配件表头
                {
                    IRow hardware = sheet.CreateRow(productStart);
                    ro = 2;
                    createTableData(hardware, single, "");
                    productsubtotal = Convert.ToSingle(single.TotalPrice) * single.Number;
                }
                foreach (OObject item in SecondList)
                {
                    // ParentNode is set to this group before the IsReport check, so items that are
                    // then skipped are still linked to the group.
                    item.ParentNode = single;
                    if (item.IsReport != "1") continue;
                    IRow rowdata = CreateRow(sheet, productStart, ro);
                    ro = 2;
                    // createTableData receives 1 here, where the other two routines pass the
                    // group's quantity.
                    createTableData(rowdata, item,1);
                }
                // productStart + 1 is the category row index plus 2, the same offset the door and
                // drawer routines pass to createProductsubtotalRow.
                IRow ffprice = sheet.CreateRow(sheet.LastRowNum + 1);
                createProductsubtotalRow(ffprice, productsubtotal, productStart + 1);
            }
            catch (Exception ex)
            {
                // As in the other routines, the exception goes back to the caller and leaves any
                // rows already written in the sheet.
                throw ex;
            }
            
        }


    }
}
