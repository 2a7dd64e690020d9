/*
 * Builds customized-furniture quotation workbooks in the .xls format with NPOI and writes them to
 * a fixed file under the application folder. Each public export method creates a workbook and its
 * named sheets, then calls initSheetFonts to fill the static font and style fields for that
 * workbook. It then hands each sheet to a builder and adds a footer before saving.
 * createExcelSheetCustom lays out a sheet from top to bottom by appending each new row at
 * LastRowNum + 1: caption, order block, spacer, column head, then one section per room with
 * data-class groups, product rows and subtotal rows, and finally the tail. Because the styles live
 * in static fields, they hold the objects of whichever workbook last ran initSheetFonts.
 */
using DataModel.DataModel;
using DataModel.DocumentStructModel;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ExcelTemplateDLL
{
    public partial class ExcelTemplateSELTETEC
    {
        #region 变量定义
        /// <summary>
        /// All instances and both export methods share these static fields; each export refills
        /// them through initSheetFonts before any sheet is built.
        /// </summary>
        private static IFont fontCaption;//标题
        private static IFont fontContent;
        private static IFont fontOrderHead;
        private static IFont fontOrderDocument;
        private static IFont fontSheetHead;
        private static IFont fontGreenBold;
        private static ICellStyle backgroundStyle;
        private static ICellStyle priceStyle;
        /// <summary>
        /// Same as priceStyle but with no decimals: 1234.5 displays as ￥1,235.
        /// </summary>
        private static ICellStyle priceStyle2;
        /// <summary>
        /// Four decimals: 1234.5 displays as ￥1,234.5000.
        /// </summary>
        private static ICellStyle priceStyle4;
        private static ICellStyle style;
        private static ICellStyle specStyle;
        private static ICellStyle valueStyle;
        /// <summary>
        /// Four-decimal counterpart of valueStyle, built from a custom format string rather than a
        /// built-in format index.
        /// </summary>
        private static ICellStyle valueStyle4;
        /// <summary>
        /// Point size shared by the content, order head, sheet head and green bold fonts; the
        /// caption and order document fonts set their own sizes.
        /// </summary>
        private const int fontsize = 12;
        #endregion

        #region Excel Template
        /// <summary>
        /// Creates every font and cell style from the given workbook and stores each in a static
        /// field. It must run for each new workbook before its sheets are filled, because fonts and
        /// styles belong to the workbook that created them.
        /// </summary>
        private static void initSheetFonts(IWorkbook workbook)
        {
            // font caption
            fontCaption = workbook.CreateFont();
            // The caption font gets only size and weight, so it keeps the workbook's default font
            // name.
            fontCaption.FontHeightInPoints = 20;
            fontCaption.Boldweight = (short)FontBoldWeight.Bold;

            // font content
            fontContent = workbook.CreateFont();
            fontContent.FontName = "宋体";
            fontContent.FontHeightInPoints = fontsize;

            // font order head
            fontOrderHead = workbook.CreateFont();
            fontOrderHead.Boldweight = (short)FontBoldWeight.Bold;
            fontOrderHead.FontName = "宋体";
            fontOrderHead.FontHeightInPoints = fontsize;

            // font order document
            fontOrderDocument = workbook.CreateFont();
            fontOrderDocument.FontName = "宋体";
            fontOrderDocument.FontHeightInPoints = 16;

            // font sheetHead
            fontSheetHead = workbook.CreateFont();
            fontSheetHead.FontName = "宋体";
            fontSheetHead.Boldweight = (short)FontBoldWeight.Bold;
            fontSheetHead.FontHeightInPoints = fontsize;

            // font greenBold
            fontGreenBold = workbook.CreateFont();
            fontGreenBold.FontName = "宋体";
            fontGreenBold.Boldweight = (short)FontBoldWeight.Bold;
            fontGreenBold.Color = HSSFColor.Green.Index;
            fontGreenBold.FontHeightInPoints = fontsize;

            // cell style background
            backgroundStyle = workbook.CreateCellStyle();
            // No font is set on this style, so its cells use the workbook default font; the fill
            // is a sparse dot pattern with tan as both foreground and background color.
            backgroundStyle.Alignment = HorizontalAlignment.Center;
            backgroundStyle.VerticalAlignment = VerticalAlignment.Center;
            backgroundStyle.BorderBottom = BorderStyle.Thin;
            backgroundStyle.BorderLeft = BorderStyle.Thin;
            backgroundStyle.BorderRight = BorderStyle.Thin;
            backgroundStyle.BorderTop = BorderStyle.Thin;
            backgroundStyle.FillForegroundColor = HSSFColor.Tan.Index;
            backgroundStyle.FillPattern = FillPattern.LeastDots;
            backgroundStyle.FillBackgroundColor = HSSFColor.Tan.Index;

            // cell style price
            priceStyle = workbook.CreateCellStyle();
            priceStyle.Alignment = HorizontalAlignment.Center;
            priceStyle.VerticalAlignment = VerticalAlignment.Center;
            priceStyle.BorderBottom = BorderStyle.Thin;
            priceStyle.BorderLeft = BorderStyle.Thin;
            priceStyle.BorderRight = BorderStyle.Thin;
            priceStyle.BorderTop = BorderStyle.Thin;
            priceStyle.SetFont(fontContent);
            // GetFormat adds the pattern to the workbook's format table if it is new and returns
            // its index; with this pattern 1234.5 displays as ￥1,234.50.
            IDataFormat format = workbook.CreateDataFormat();
            priceStyle.DataFormat = format.GetFormat("￥#,##0.00");

            priceStyle2 = workbook.CreateCellStyle();
            priceStyle2.Alignment = HorizontalAlignment.Center;
            priceStyle2.VerticalAlignment = VerticalAlignment.Center;
            priceStyle2.BorderBottom = BorderStyle.Thin;
            priceStyle2.BorderLeft = BorderStyle.Thin;
            priceStyle2.BorderRight = BorderStyle.Thin;
            priceStyle2.BorderTop = BorderStyle.Thin;
            priceStyle2.SetFont(fontContent);
            IDataFormat format2 = workbook.CreateDataFormat();
            priceStyle2.DataFormat = format2.GetFormat("￥#,##0");

            priceStyle4 = workbook.CreateCellStyle();
            priceStyle4.Alignment = HorizontalAlignment.Center;
            priceStyle4.VerticalAlignment = VerticalAlignment.Center;
            priceStyle4.BorderBottom = BorderStyle.Thin;
            priceStyle4.BorderLeft = BorderStyle.Thin;
            priceStyle4.BorderRight = BorderStyle.Thin;
            priceStyle4.BorderTop = BorderStyle.Thin;
            priceStyle4.SetFont(fontContent);
            IDataFormat format4 = workbook.CreateDataFormat();
            priceStyle4.DataFormat = format4.GetFormat("￥#,##0.0000");

            // cell style value
            valueStyle = workbook.CreateCellStyle();
            valueStyle.BorderBottom = BorderStyle.Thin;
            valueStyle.BorderLeft = BorderStyle.Thin;
            valueStyle.BorderRight = BorderStyle.Thin;
            valueStyle.BorderTop = BorderStyle.Thin;
            valueStyle.Alignment = HorizontalAlignment.Center;
            valueStyle.VerticalAlignment = VerticalAlignment.Center;
            valueStyle.SetFont(fontContent);
            // Built-in two-decimal format: 3.14159 displays as 3.14, while the stored value keeps
            // its full precision.
            valueStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");

            valueStyle4 = workbook.CreateCellStyle();
            valueStyle4.BorderBottom = BorderStyle.Thin;
            valueStyle4.BorderLeft = BorderStyle.Thin;
            valueStyle4.BorderRight = BorderStyle.Thin;
            valueStyle4.BorderTop = BorderStyle.Thin;
            valueStyle4.Alignment = HorizontalAlignment.Center;
            valueStyle4.VerticalAlignment = VerticalAlignment.Center;
            valueStyle4.SetFont(fontContent);
            // Uses the format table obtained for priceStyle; it belongs to the same workbook, and
            // 3.14159 displays as 3.1416.
            valueStyle4.DataFormat = format.GetFormat("0.0000");


            // cell style
            style = workbook.CreateCellStyle();
            style.BorderBottom = BorderStyle.Thin;
            style.BorderLeft = BorderStyle.Thin;
            style.BorderRight = BorderStyle.Thin;
            style.BorderTop = BorderStyle.Thin;
            style.Alignment = HorizontalAlignment.Left;
            // Wraps long text inside the cell width instead of letting it run into neighbouring
            // cells.
            style.WrapText = true;
            style.Alignment = HorizontalAlignment.Center;
            style.VerticalAlignment = VerticalAlignment.Center;
            style.SetFont(fontContent);

            // cell style spec
            specStyle = workbook.CreateCellStyle();
            specStyle.BorderBottom = BorderStyle.Thin;
            specStyle.BorderLeft = BorderStyle.Thin;
            specStyle.BorderRight = BorderStyle.Thin;
            specStyle.BorderTop = BorderStyle.Thin;
            specStyle.Alignment = HorizontalAlignment.Center;
            specStyle.VerticalAlignment = VerticalAlignment.Center;
            specStyle.SetFont(fontContent);
            // Built-in whole-number format: 2.6 displays as 3, so values show without decimals.
            specStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0");



        }
        #endregion
        #region 定制家俱定单草图 excel导出

        /// <summary>
        /// Exports the full quotation. createExcelSheetCustom builds two detail sheets and
        /// createExcelSheetFinshProduct builds two finished-product sheets, each pair with the same
        /// inputs, and then everything is written to one .xls file.
        /// </summary>
        public void creatExcelOfferSTemplate(SceneBOM sceneBom, OrderInfoDataModel orderInfo)
        {
            IWorkbook workbook = new HSSFWorkbook();
            FileStream fs = null;
            ISheet sheet1 = workbook.CreateSheet("客户详细报价表"); //创建一个名称为第一个sheet页
            ISheet sheet2 = workbook.CreateSheet("出厂报价表");
            ISheet sheet3 = workbook.CreateSheet("成品销售报价表");
            ISheet sheet4 = workbook.CreateSheet("成品出厂报价表");
            // Runs before any builder, so the static styles refer to this workbook when the sheets
            // are filled.
            initSheetFonts(workbook);
            try
            {
                sheet1.DisplayGridlines = false;
                createExcelSheetCustom(sheet1, sceneBom, orderInfo);
                sheet2.DisplayGridlines = false;
                createExcelSheetCustom(sheet2, sceneBom, orderInfo);
                //成品
                List<ComposeGroup> ProductSumSales = sceneBom.ComposeGroupList.Where(a => (a.GoodsType == "成品家具" || (a.GoodsType == "模型"))).ToList();

                // ProductSumSales keeps only compose groups whose GoodsType equals one of the two
                // literals above. If none match, the finished-product sheets get an empty list but
                // still receive the full GoodList.
                sheet3.DisplayGridlines = false;
                createExcelSheetFinshProduct(sheet3, sceneBom.GoodList, ProductSumSales,orderInfo);
                sheet4.DisplayGridlines = false;
                createExcelSheetFinshProduct(sheet4, sceneBom.GoodList, ProductSumSales, orderInfo);
                // Footers are added only after every sheet has been filled.
                SetFooter(sheet1);
                SetFooter(sheet2);
                SetFooter(sheet3);
                SetFooter(sheet4);
                // The folder and file name are fixed, so each export replaces the previous file;
                // the staff export writes to the same path.
                string path = Path.Combine(Application.StartupPath, "excel", "定制家居报价.xls");
                // CreateDirectory does nothing when the folder already exists, so it only has an
                // effect on the first export.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // FileMode.Create truncates an existing file; if opening fails, the finally block
                // still disposes the workbook.
                fs = new FileStream(path, FileMode.Create);
                workbook.Write(fs);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // fs is still null when an exception happens before the stream opens, so this
                // check keeps cleanup from throwing.
                if (fs != null)
                {
                    fs.Close();
                }
                if (workbook != null)
                {
                    ((IDisposable)workbook).Dispose();
                }
            }
        }
        /// <summary>
        /// Staff variant: builds only the customer detail sheet and the finished-product sales
        /// sheet, leaving out the two factory sheets. Styling, footer and output path are the same
        /// as in creatExcelOfferSTemplate.
        /// </summary>
        public void createExcelOfferSTemplateStaff(SceneBOM sceneBom, OrderInfoDataModel orderInfo)
        {
            IWorkbook workbook = new HSSFWorkbook();
            FileStream fs = null;
            ISheet sheet1 = workbook.CreateSheet("客户详细报价表"); //创建一个名称为第一个sheet页
            ISheet sheet2 = workbook.CreateSheet("成品销售报价表"); //创建一个名称为第er个sheet页
            initSheetFonts(workbook);
            try
            {
                sheet1.DisplayGridlines = false;
                createExcelSheetCustom(sheet1, sceneBom, orderInfo);
                //成品
                List<ComposeGroup> ProductSumSales = sceneBom.ComposeGroupList.Where(a => (a.GoodsType == "成品家具" || (a.GoodsType == "模型"))).ToList();

                sheet2.DisplayGridlines = false;
                createExcelSheetFinshProduct(sheet2, sceneBom.GoodList, ProductSumSales, orderInfo);
                SetFooter(sheet1);
                SetFooter(sheet2);
                string path = Path.Combine(Application.StartupPath, "excel", "定制家居报价.xls");
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                fs = new FileStream(path, FileMode.Create);
                workbook.Write(fs);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
                if (workbook != null)
                {
                    ((IDisposable)workbook).Dispose();
                }
            }
        }
        /// <summary>
        /// Writes one detailed quotation sheet. Rows are appended in call order, so moving a call
        /// moves its block in the sheet. When ComposeGroupList is empty, only the caption, order
        /// block, spacer, head and tail are written.
        /// </summary>
        private static void createExcelSheetCustom(ISheet sheet, SceneBOM sceneBom, OrderInfoDataModel orderInfo)
        {
            try
            {
                int startRow = 0;//
                // DefaultColumnWidth is counted in characters, while SetColumnWidth below uses
                // units of 1/256 of a character, so 512 makes column A about two characters wide.
                sheet.DefaultColumnWidth = 10;
                //设置A列宽度
                sheet.SetColumnWidth(0, 512);
                //创建行
                IRow rowCaption = sheet.CreateRow(0);
                createTableCaption(rowCaption);
                startRow++;
                // Merges the caption across columns B to Q (indexes 1 to 16) of row 0; the Unsafe
                // variant adds the region without checking it against regions already present.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 1, 16));

                // Receives startRow = 1. The lines after it read LastRowNum instead of keeping a
                // counter, so the spacer lands right after however many rows the order block adds.
                createTableTheOrder(sheet, startRow, orderInfo);

                int tmpStart = sheet.LastRowNum + 1;

                IRow rowEmpty = sheet.CreateRow(tmpStart);
                createTableEmptyRow(rowEmpty);


                //create head
                int start = sheet.LastRowNum + 1;

                IRow rowHead = sheet.CreateRow(start);
                createDataTableHeadRow(rowHead);

                // color is passed unchanged to createTableReportTail at the end of the sheet.
                int color = 7;
                int endValue = 11;

                //空间
                List<string> listRoom = sceneBom.ComposeGroupList.Select(s => s.RoomName).Distinct().ToList();

                // Each distinct RoomName gets its own section: an area row, then one block for
                // each data class collected below.
                foreach (string dArea in listRoom)
                {
                    IRow rowArea = sheet.CreateRow(sheet.LastRowNum + 1);
                    endValue = sheet.LastRowNum + 1;

                    //设计区域
                    createTableDesignArea(rowArea, dArea);

                    int start3 = 13;
                    // roomCompose keeps the list's original order, which sets the order of rows
                    // inside each class block.
                    List<ComposeGroup> roomCompose = sceneBom.ComposeGroupList.Where(s => s.RoomName == dArea).ToList();

                    //分组信息
                    List<string> listNameDistinct = new List<string>();

                    // First pass collects the data-class names to show for this room. A group
                    // takes part only when its SplitName contains the split marker or its IsReport
                    // is "1". A null SplitName or an empty DataClass excludes it.
                    foreach (ComposeGroup compose in roomCompose)
                    {
                        if (compose.SplitName == null || (!compose.SplitName.Contains("拆分") && compose.IsReport != "1"))
                        {
                            continue;
                        }
                        if (compose.DataClass == null || compose.DataClass == "")
                        {
                            continue;
                        }
                        else
                        {
                            // For a split group, the group's own DataClass is never added; each
                            // qualifying single's DataClass is added once, and split singles
                            // without objects are skipped. A non-split group adds its own
                            // DataClass only if it is not already in the list. Example: a
                            // non-split group of class A plus a split group whose singles are B
                            // and A yield A and B.
                            List<string> isExist = listNameDistinct.Where(a => compose.DataClass == a).ToList();
                            if (isExist.Count > 0)
                            {
                                //存在该分类
                                if (compose.SplitName.Contains("拆分"))
                                {
                                    //存在该分类 而且是拆分出来的  判断里面是否存在非拆分数据
                                    foreach (SingleGroup single in compose.SingleGroupList)
                                    {
                                        if (single.SplitName == null || (!single.SplitName.Contains("拆分") && single.IsReport != "1"))
                                        {
                                            continue;
                                        }
                                        if (single.SplitName.Contains("拆分") && (single.ObjectList == null || single.ObjectList.Count == 0))
                                        {
                                            continue;
                                        }
                                        isExist = listNameDistinct.Where(a => single.DataClass == a).ToList();
                                        if (isExist.Count > 0)
                                        {
                                            //都存在
                                            continue;
                                        }
                                        listNameDistinct.Add(single.DataClass);
                                    }
                                }

                            }
                            else
                            {
                                if (compose.SplitName.Contains("拆分"))
                                {
                                    //拆分出来的  判断里面是否存在非拆分数据
                                    foreach (SingleGroup single in compose.SingleGroupList)
                                    {
                                        if (single.SplitName == null || (!single.SplitName.Contains("拆分") && single.IsReport != "1"))
                                        {
                                            continue;
                                        }

                                        if (single.SplitName.Contains("拆分") && (single.ObjectList == null || single.ObjectList.Count == 0))
                                        {
                                            continue;
                                        }
                                        isExist = listNameDistinct.Where(a => single.DataClass == a).ToList();
                                        if (isExist.Count > 0)
                                        {
                                            //都存在
                                            continue;
                                        }
                                        listNameDistinct.Add(single.DataClass);
                                    }
                                }
                                else
                                {
                                    listNameDistinct.Add(compose.DataClass);
                                }
                            }
                        }
                    }
                    // Sorted with the default string comparer, so class names with single-digit
                    // number prefixes, like the "1、" class checked below, come out in prefix
                    // order.
                    List<string> listName = listNameDistinct.OrderBy(a => a).ToList();
                    // Second pass: for each class name, the room's groups are scanned again with
                    // the same SplitName and IsReport filter, and only the rows that belong to
                    // that class are written.
                    foreach (string sName in listName)
                    {
                        IRow rowDataClass = sheet.CreateRow(sheet.LastRowNum + 1);
                        start3 = sheet.LastRowNum + 1;
                        // the data-class
                        createTableDataClass(rowDataClass, sName, "2"); //内柜名称框

                        foreach (ComposeGroup compose in roomCompose)
                        {
                            if (compose.SplitName == null || (!compose.SplitName.Contains("拆分") && compose.IsReport != "1"))
                            {
                                continue;
                            }
                            //判断拆分的单柜
                            if (compose.SplitName.Contains("拆分"))
                            {

                                // Only under this class does a split group get its own name row,
                                // so the group name appears once even when its singles fall under
                                // several classes.
                                if (sName == "1、柜身基本配置")
                                {
                                    //成套
                                    IRow rowcompose = sheet.CreateRow(sheet.LastRowNum + 1);
                                    start3 = sheet.LastRowNum + 1;
                                    createTableDataClass(rowcompose, compose.Name, "2"); //内柜名称框
                                }

                                foreach (SingleGroup single in compose.SingleGroupList)
                                {
                                    if (single.SplitName == null || (!single.SplitName.Contains("拆分") && single.IsReport != "1"))
                                    {
                                        continue;
                                    }
                                    // ParentNode is set on the shared model object before the
                                    // class check, so every single that passes the filter gets it,
                                    // including singles written under a later class; the helpers
                                    // below receive the single with its parent already set.
                                    single.ParentNode = compose;
                                    //单柜
                                    if (sName != single.DataClass)
                                    {

                                        continue;
                                    }
                                    //如果是抽屉需要判断是否需要拆分
                                    //单柜-抽屉
                                    switch (single.GoodsType)
                                    {
                                        // A continue inside these cases moves on to the next
                                        // single, so drawers and the listed door types are written
                                        // only by their helpers and skip the generic rows below.
                                        case "抽屉":
                                            OutputDrawData(single, sheet);
                                            continue;
                                        case "移门":
                                        case "掩门":
                                        case "上翻门":
                                        case "下翻门":
                                        case "榻榻米翻门":
                                            OutputDoorData(single, sheet);
                                            continue;
                                    }
                                    // The remaining split singles are written by OutPutSingleDatas
                                    // only when they have objects; a null or empty ObjectList
                                    // writes nothing.
                                    if (single.SplitName.Contains("拆分"))
                                    {
                                        if (single.ObjectList == null || single.ObjectList.Count == 0)
                                        {
                                            continue;
                                        }
                                        OutPutSingleDatas(single, sheet);
                                        continue;
                                    }

                                    //单柜
                                    IRow rowsingle = sheet.CreateRow(sheet.LastRowNum + 1);
                                    start3 = sheet.LastRowNum + 1;
                                    createTableDataClass(rowsingle, single.Name, "2"); //内柜名称框
                                    //产品数据
                                    int singleSplitRow = sheet.LastRowNum + 1;
                                    // singleSplitRow is the zero-based index of the product row.
                                    // createProductsubtotalRow gets singleSplitRow + 1, the
                                    // one-based row number shown in Excel, so index 20 passes 21.
                                    IRow product = sheet.CreateRow(singleSplitRow);
                                    createTableData(product, single, "");
                                    float singleSplitDrawerPrice = 0;
                                    // The subtotal is unit TotalPrice times Number as a float:
                                    // 199.5 with Number 2 gives 399. A float keeps about seven
                                    // significant digits.
                                    singleSplitDrawerPrice = Convert.ToSingle(single.TotalPrice) * single.Number;
                                    IRow subtotal = sheet.CreateRow(sheet.LastRowNum + 1);
                                    createProductsubtotalRow(subtotal, singleSplitDrawerPrice, singleSplitRow + 1);
                                }

                            }
                            else
                            {
                                // A non-split group is written as one row under its own class
                                // only, followed by a subtotal that uses the same price product
                                // and one-based row rule as singles.
                                if (sName != compose.DataClass)
                                {
                                    continue;
                                }
                                //成套
                                int composeRow = sheet.LastRowNum + 1;
                                IRow rowcompose = sheet.CreateRow(composeRow);
                                createComposeTableData(rowcompose, compose, "");
                                float pricecompose = 0;
                                pricecompose = Convert.ToSingle(compose.TotalPrice) * compose.Number;
                                IRow subtotal = sheet.CreateRow(sheet.LastRowNum + 1);
                                createProductsubtotalRow(subtotal, pricecompose, composeRow + 1);
                            }
                        }

                    }
                }
                //document footer
                createTableReportTail(sheet, color, orderInfo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
