/*
 * Builds customer and factory quote workbooks in the legacy .xls format with NPOI and saves them
 * to one fixed file under the application's startup folder, replacing any file already there. Each
 * public method creates its sheets and calls initSheetFonts on that workbook before filling any
 * sheet, because every row writer applies the static fonts and styles it sets. Room-by-room quote
 * sheets are laid out by createExcelSheetCustom, which groups compose groups by room and then by
 * data class. Within each class it sends each split item, by goods type, to a drawer, door or
 * generic row writer. Finished-product sheets receive only the groups whose goods type is one of
 * two literals. In both public methods the stream is closed and the workbook disposed in a finally
 * block.
 */
using DataModel.DataModel;
using DataModel.DocumentStructModel;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ExcelTemplateDLL
{
    public partial class ExcelHelper : IExcelHelper
    {
        /// <summary>
        /// Point size for body text; the content, order-head, sheet-head and green bold fonts all
        /// use it, while the caption (20) and order-document (16) fonts set their own sizes.
        /// </summary>
        const int fontsize = 12;
        #region 字体及样式
        /// <summary>
        /// These fonts and styles are static and are replaced by initSheetFonts each time a
        /// workbook is built. An NPOI style belongs to the workbook that created it, so it is only
        /// valid on cells of the workbook most recently passed to initSheetFonts.
        /// </summary>
        static IFont fontCaption;
        static IFont fontContent;
        static IFont fontOrderHead;
        static IFont fontOrderDocument;
        static IFont fontSheetHead;
        static IFont fontGreenBold;
        /// <summary>
        /// Tan, lightly dotted fill with thin borders and centred text; unlike the other styles it
        /// sets no font.
        /// </summary>
        static ICellStyle backgroundStyle;
        /// <summary>
        /// Currency with two decimals; priceStyle2 shows whole currency units and priceStyle4 shows
        /// four decimals.
        /// </summary>
        static ICellStyle priceStyle;
        static ICellStyle priceStyle2;
        static ICellStyle priceStyle4;
        /// <summary>
        /// Name cells: thin borders, wrapped text and the content font.
        /// </summary>
        static ICellStyle style;
        static ICellStyle specStyle;
        /// <summary>
        /// Plain numbers with two decimals; valueStyle4 uses four.
        /// </summary>
        static ICellStyle valueStyle;
        static ICellStyle valueStyle4;
        #endregion
        /// <summary>
        /// 销售和客户带颜色报价
        /// </summary>
        public void creatExcelOfferSTemplate(SceneBOM sceneBom, OrderInfoDataModel orderInfo)
        {
            //创建工作簿
            IWorkbook workOfferBook = new HSSFWorkbook();
            //创建sheet页（一个sheet页对应excel文档中的一页）
            ISheet sheet2 = workOfferBook.CreateSheet("客户详细报价表");
            // Sheets are created in this order, so the tab order is customer detail, factory
            // quote, finished-product sales, finished-product factory.
            ISheet sheetMain = workOfferBook.CreateSheet("出厂报价表");
            ISheet sheet3 = workOfferBook.CreateSheet("成品销售报价表");
            ISheet sheet4 = workOfferBook.CreateSheet("成品出厂报价表");
            // Starts as null so the finally block can tell whether the output file was ever
            // opened.
            FileStream fileStream = null;
            // Must run before any sheet writer, because the writers read the static styles it
            // assigns.
            initSheetFonts(workOfferBook);
            try
            {

                // Gridlines are hidden, so the only lines shown are the thin borders that the cell
                // styles draw.
                sheet2.DisplayGridlines = false;  //excel页是否显示网格线 默认true

                //打印表格基本信息
                createExcelSheetCustom(sheet2, sceneBom, orderInfo);

                sheetMain.DisplayGridlines = false;  //excel页是否显示网格线 默认true

                //打印表格基本信息
                createExcelSheetCustom(sheetMain, sceneBom, orderInfo);

                // Built once and shared by both finished-product sheets. Only groups whose
                // GoodsType equals one of the two literals are kept, and the full GoodList is
                // passed alongside them.
                List<ComposeGroup> listFinishProduct = sceneBom.ComposeGroupList.Where(a => a.GoodsType == "成品家具" || a.GoodsType == "模型").ToList();
                sheet3.DisplayGridlines = false;
                // The finished-product sales sheet and the factory sheet below get identical
                // arguments.
                createExcelSheetFinshProduct(sheet3, sceneBom.GoodList, listFinishProduct, orderInfo);

                sheet4.DisplayGridlines = false;
                createExcelSheetFinshProduct(sheet4, sceneBom.GoodList, listFinishProduct, orderInfo);

                //设置excel页脚
                SetFooter(sheet2);
                // Footers are set after every sheet's content has been written.
                SetFooter(sheetMain);
                SetFooter(sheet3);
                SetFooter(sheet4);

                //定义excel数据流地址
                string excelPath = Path.Combine(Application.StartupPath, "excel", "定制家居报价.xls");
                // Creates the "excel" folder beside the executable if it is missing; if it already
                // exists, nothing happens.
                Directory.CreateDirectory(Path.GetDirectoryName(excelPath));

                //输出文件
                //新建文件
                fileStream = new FileStream(excelPath, FileMode.Create);
                //写入数据流
                workOfferBook.Write(fileStream);
            }
            catch (Exception e)
            {
                // The exception reaches the caller only after the finally block has closed the
                // stream and disposed the workbook.
                throw e;
            }
            finally
            {
                //关闭数据流
                if (fileStream != null)
                {
                    // Runs on success and on failure; closing the stream releases the file handle
                    // on the output path.
                    fileStream.Close();
                }
                //释放内存
                if (workOfferBook != null)
                {
                    // Releases the workbook's resources once it has been written or the attempt
                    // has failed.
                    workOfferBook.Dispose();
                }
            }
        }
        /// <summary>
        /// 销售带颜色报价
        /// </summary>
        public void createExcelOfferSTemplateStaff(SceneBOM sceneBom, OrderInfoDataModel orderInfo)
        {
           

            //创建工作簿
            IWorkbook workOfferBook = new HSSFWorkbook();
            //创建sheet页（一个sheet页对应excel文档中的一页）
            ISheet sheet2 = workOfferBook.CreateSheet("客户详细报价表");
            // Builds only the customer detail and finished-product sales sheets, with no factory
            // sheets, and writes to the same file name as creatExcelOfferSTemplate, so the two
            // methods overwrite each other's output.
            ISheet sheet3 = workOfferBook.CreateSheet("成品销售报价表");
            // Stays null until the file is opened, so the finally block closes only a stream that
            // exists.
            FileStream fileStream = null;
            // Styles are created for this workbook before either sheet is written.
            initSheetFonts(workOfferBook);
            try
            {
                // Gridlines are hidden so that only the style borders frame the table.
                sheet2.DisplayGridlines = false;  //excel页是否显示网格线 默认true

                //打印表格基本信息
                createExcelSheetCustom(sheet2, sceneBom, orderInfo);

                //成品处理
                List<ComposeGroup> listFinishProduct = sceneBom.ComposeGroupList.Where(a => a.GoodsType == "成品家具" || a.GoodsType == "模型").ToList();
                // The finished-product sheet receives only groups whose GoodsType matches one of
                // the two literals.
                sheet3.DisplayGridlines = false;
                //打印表格基本信息
                createExcelSheetFinshProduct(sheet3, sceneBom.GoodList, listFinishProduct, orderInfo);

                //设置excel页脚
                SetFooter(sheet2);
                // Footers are applied to both sheets after their content is complete.
                SetFooter(sheet3);


                //定义excel数据流地址
                string excelPath = Path.Combine(Application.StartupPath, "excel", "定制家居报价.xls");
                // Makes sure the "excel" folder exists before FileMode.Create opens the file,
                // which truncates any file already there.
                Directory.CreateDirectory(Path.GetDirectoryName(excelPath));


                //输出文件
                //新建文件
                fileStream = new FileStream(excelPath, FileMode.Create);
                //写入数据流
                workOfferBook.Write(fileStream);
            }
            catch (Exception e)
            {
                // The exception is rethrown to the caller after the finally block runs.
                throw e;
            }
            finally
            {
                //关闭数据流
                if (fileStream != null)
                {
                    // Closes the output file whether or not the write succeeded.
                    fileStream.Close();
                }
                //释放内存
                if (workOfferBook != null)
                {
                    // Disposes the workbook in every case.
                    workOfferBook.Dispose();
                }
            }
        }

        /// <summary>
        /// 初始化sheel的字体
        /// </summary>
        private static void initSheetFonts(IWorkbook workbook)
        {
            //text font
            fontCaption = workbook.CreateFont();   //创建IFont对象
            // No font name is set, so the caption uses the workbook's default face at 20 points in
            // bold.
            fontCaption.FontHeightInPoints = 20;    //设置字体大小
            fontCaption.Boldweight = (short)FontBoldWeight.Bold;  //设置字体加粗样式

            // Every cell style in this method that sets a font uses this one.
            fontContent = workbook.CreateFont();   //创建IFont对象
            fontContent.FontName = "宋体";       //设置字体名称 
            fontContent.FontHeightInPoints = fontsize;    //设置字体大小

            fontOrderHead = workbook.CreateFont();//创建IFont对象
            fontOrderHead.Boldweight = (short)FontBoldWeight.Bold;//设置字体加粗样式
            fontOrderHead.FontName = "宋体";//设置字体名称
            fontOrderHead.FontHeightInPoints = fontsize;//设置字体大小

            fontOrderDocument = workbook.CreateFont();//创建IFont对象
            fontOrderDocument.FontName = "宋体";//设置字体名称
            // A larger, non-bold 16-point font.
            fontOrderDocument.FontHeightInPoints = 16;//设置字体大小

            fontSheetHead = workbook.CreateFont();   //创建IFont对象
            fontSheetHead.FontName = "宋体";
            fontSheetHead.Boldweight = (short)FontBoldWeight.Bold;  //设置字体加粗样式
            fontSheetHead.FontHeightInPoints = fontsize;//设置字体大小

            fontGreenBold = workbook.CreateFont();   //创建IFont对象
            fontGreenBold.FontName = "宋体";//设置字体名称
            fontGreenBold.Boldweight = (short)FontBoldWeight.Bold;//设置字体加粗样式
            // Green comes from the HSSF palette index, because .xls files store colours as palette
            // entries.
            fontGreenBold.Color = HSSFColor.Green.Index;
            fontGreenBold.FontHeightInPoints = fontsize;//设置字体大小

            //行背景色
            backgroundStyle = workbook.CreateCellStyle();   //创建ICellStyle对象
            backgroundStyle.Alignment = HorizontalAlignment.Center; //对齐格式--水平居中
            backgroundStyle.VerticalAlignment = VerticalAlignment.Center;  //对齐格式--垂直居中
            backgroundStyle.BorderBottom = BorderStyle.Thin;  //下边框
            backgroundStyle.BorderLeft = BorderStyle.Thin;  //左边框
            backgroundStyle.BorderRight = BorderStyle.Thin;  //右边框
            backgroundStyle.BorderTop = BorderStyle.Thin;  //上边框
            // With the LeastDots pattern, both the foreground and background colours are tan, so
            // the sparse dots and the gaps between them share one colour.
            backgroundStyle.FillForegroundColor = HSSFColor.Tan.Index;//背景颜色
            backgroundStyle.FillPattern = FillPattern.LeastDots;//填充样式
            backgroundStyle.FillBackgroundColor = HSSFColor.Tan.Index;          //背景填充颜

            //价格数据单元格格式
            priceStyle = workbook.CreateCellStyle();   //创建ICellStyle对象
            priceStyle.Alignment = HorizontalAlignment.Center; //对齐格式--水平居中
            priceStyle.VerticalAlignment = VerticalAlignment.Center;  //对齐格式--垂直居中

            priceStyle.BorderBottom = BorderStyle.Thin;  //下边框
            priceStyle.BorderLeft = BorderStyle.Thin;  //左边框
            priceStyle.BorderRight = BorderStyle.Thin;  //右边框
            priceStyle.BorderTop = BorderStyle.Thin;  //上边框

            priceStyle.SetFont(fontContent);//设置字体
            IDataFormat style1Format = workbook.CreateDataFormat();
            // A value of 1234.5 displays as ￥1,234.50; only the display changes, and the stored
            // number is unchanged.
            priceStyle.DataFormat = style1Format.GetFormat("￥#,##0.00");

            priceStyle2 = workbook.CreateCellStyle();   //创建ICellStyle对象
            priceStyle2.Alignment = HorizontalAlignment.Center; //对齐格式--水平居中
            priceStyle2.VerticalAlignment = VerticalAlignment.Center;  //对齐格式--垂直居中

            priceStyle2.BorderBottom = BorderStyle.Thin;  //下边框
            priceStyle2.BorderLeft = BorderStyle.Thin;  //左边框
            priceStyle2.BorderRight = BorderStyle.Thin;  //右边框
            priceStyle2.BorderTop = BorderStyle.Thin;  //上边框

            priceStyle2.SetFont(fontContent);//设置字体
            IDataFormat style2Format = workbook.CreateDataFormat();
            // 1234.5 displays as ￥1,235, rounded for display only.
            priceStyle2.DataFormat = style2Format.GetFormat("￥#,##0");

            priceStyle4 = workbook.CreateCellStyle();   //创建ICellStyle对象
            priceStyle4.Alignment = HorizontalAlignment.Center; //对齐格式--水平居中
            priceStyle4.VerticalAlignment = VerticalAlignment.Center;  //对齐格式--垂直居中

            priceStyle4.BorderBottom = BorderStyle.Thin;  //下边框
            priceStyle4.BorderLeft = BorderStyle.Thin;  //左边框
            priceStyle4.BorderRight = BorderStyle.Thin;  //右边框
            priceStyle4.BorderTop = BorderStyle.Thin;  //上边框

            priceStyle4.SetFont(fontContent);//设置字体
            IDataFormat style3Format = workbook.CreateDataFormat();
            // 1234.5 displays as ￥1,234.5000.
            priceStyle4.DataFormat = style3Format.GetFormat("￥#,##0.0000");

            //数据单元格格式
            valueStyle = workbook.CreateCellStyle();   //创建ICellStyle对象
            valueStyle.BorderBottom = BorderStyle.Thin;  //下边框
            valueStyle.BorderLeft = BorderStyle.Thin;  //左边框
            valueStyle.BorderRight = BorderStyle.Thin;  //右边框
            valueStyle.BorderTop = BorderStyle.Thin;  //上边框
            valueStyle.Alignment = HorizontalAlignment.Center; //对齐格式--水平居中
            valueStyle.VerticalAlignment = VerticalAlignment.Center;  //对齐格式--垂直居中
            valueStyle.SetFont(fontContent);//设置字体
            // A built-in format, so no custom format entry is added; 2.5 displays as 2.50.
            valueStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");

            //4位数据单元格格式
            valueStyle4 = workbook.CreateCellStyle();   //创建ICellStyle对象
            valueStyle4.BorderBottom = BorderStyle.Thin;  //下边框
            valueStyle4.BorderLeft = BorderStyle.Thin;  //左边框
            valueStyle4.BorderRight = BorderStyle.Thin;  //右边框
            valueStyle4.BorderTop = BorderStyle.Thin;  //上边框
            valueStyle4.Alignment = HorizontalAlignment.Center; //对齐格式--水平居中
            valueStyle4.VerticalAlignment = VerticalAlignment.Center;  //对齐格式--垂直居中
            valueStyle4.SetFont(fontContent);//设置字体
            // Reuses the same workbook data-format table as priceStyle4; 2.5 displays as 2.5000.
            valueStyle4.DataFormat = style3Format.GetFormat("0.0000");

            //名称单元格格式
            style = workbook.CreateCellStyle();   //创建ICellStyle对象
            style.BorderBottom = BorderStyle.Thin;  //下边框
            style.BorderLeft = BorderStyle.Thin;  //左边框
            style.BorderRight = BorderStyle.Thin;  //右边框
            style.BorderTop = BorderStyle.Thin;  //上边框
            // This left alignment is overwritten two lines below, and the later assignment wins,
            // so name cells end up centred.
            style.Alignment = HorizontalAlignment.Left; //对齐格式--水平居左
            style.WrapText = true;//文本换行
            style.Alignment = HorizontalAlignment.Center; //对齐格式--水平居中
            style.VerticalAlignment = VerticalAlignment.Center;  //对齐格式--垂直居中
            style.SetFont(fontContent);//设置字体

            //尺寸单位
            specStyle = workbook.CreateCellStyle();   //创建ICellStyle对象
            specStyle.BorderBottom = BorderStyle.Thin;  //下边框
            specStyle.BorderLeft = BorderStyle.Thin;  //左边框
            specStyle.BorderRight = BorderStyle.Thin;  //右边框
            specStyle.BorderTop = BorderStyle.Thin;  //上边框
            specStyle.Alignment = HorizontalAlignment.Center; //对齐格式--水平居中
            specStyle.VerticalAlignment = VerticalAlignment.Center;  //对齐格式--垂直居中
            specStyle.SetFont(fontContent);//设置字体
            // Built-in integer format; 599.6 displays as 600.
            specStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0");
        }

        /// <summary>
        /// 订单报价单,客户、工程出厂报价
        /// </summary>
        /// <param name="sheet">工作表对象</param>
        private static void createExcelSheetCustom(ISheet sheet, SceneBOM sceneBom, OrderInfoDataModel orderInfo)
        {
            // Any failure while laying out the sheet goes to the caller, which disposes the
            // workbook.
            try
            {
                // The row counter starts at zero and becomes 1 for the order header, which sits
                // below the caption in row 0.
                int rowIndex = 0;
                //列宽
                sheet.DefaultColumnWidth = 10;
                // Widths are in 1/256 of a character, so 512 makes column 0 about two characters
                // wide as a margin.
                sheet.SetColumnWidth(0, 512);
                //添加行
                IRow row1 = sheet.CreateRow(0);
                //使用RickTextString对象赋值创建Cell
                createTableCaption(row1);
                // The caption merge that follows spans columns 1 to 16 of row 0 only.
                rowIndex++;
                //合并单元格CellRangeAddress构造函数的4个参数分别为起始行，结束行，起始列，结束列
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 1, 16));
                //设计订单标题栏
                createTableTheOrder(sheet, rowIndex, orderInfo);

                // Each new row is placed at LastRowNum + 1, so rows follow whatever the header
                // writer produced, however many rows it added.
                int startRow1 = sheet.LastRowNum + 1;
                IRow rowSpe1 = sheet.CreateRow(startRow1);
                createTableEmptyRow(rowSpe1);
                //添加报价单列表
                int startRow = sheet.LastRowNum + 1;
                // The column header row of the quote table follows directly after the spacer row.
                IRow rowReportHead = sheet.CreateRow(startRow);
                createDataTableHeadRow(rowReportHead);

                // Passed unchanged to createTableReportTail.
                int heightPosition = 7;
                //空间报价列表
                int designAreaRow = 11;
                // Room names in group order; Distinct keeps first occurrences, so rooms print in
                // the order they first appear.
                var dataPoint = sceneBom.ComposeGroupList.Select(s => s.RoomName).ToList();
                //按区域添加数据
                foreach (var dArea in dataPoint.Distinct().ToList())
                {
                    // The room title row, followed by that room's class headings and data rows.
                    IRow compRow = sheet.CreateRow(sheet.LastRowNum + 1);
                    designAreaRow = sheet.LastRowNum + 1;
                    //添加区域
                    createTableDesignArea(compRow, dArea);
                    //设置封装体
                    int heightDataCalss = 13;

                    // All groups in the current room, in original order.
                    List<ComposeGroup> _listCompose = sceneBom.ComposeGroupList.Where(s =>s.RoomName == dArea).ToList();

                    // Collects the distinct data classes to print for this room. A split group
                    // contributes the classes of its qualifying singles, and an unsplit reported
                    // group contributes its own class.
                    List<string> listClassName = new List<string>();
                    foreach (var compose in _listCompose)
                    {
                        // && binds tighter than ||, so a group is skipped when SplitName is null,
                        // or when the name lacks the split marker and IsReport is not "1". A group
                        // named "X" with IsReport "0" is skipped, while "X拆分" with IsReport "0" is
                        // kept.
                        if (compose.SplitName == null || !compose.SplitName.Contains("拆分") && compose.IsReport != "1")
                        {
                            continue;
                        }
                        // Checks whether this group's own class has already been collected.
                        List<string> lists = listClassName.Where(a => compose.DataClass == a).ToList();
                        if (lists.Count > 0)
                        {
                            // Even when the group's own class is already listed, a split group
                            // still adds any new classes from its singles.
                            if (compose.SplitName.Contains("拆分") == true)
                            {
                                foreach (var single in compose.SingleGroupList)
                                {
                                    // A single is ignored if SplitName is null, if it is unsplit
                                    // and not reported, or if it is split but has no objects.
                                    if (single.SplitName == null || !single.SplitName.Contains("拆分") && single.IsReport != "1" || single.SplitName.Contains("拆分") && (single.ObjectList == null || single.ObjectList.Count == 0))
                                    {
                                        continue;
                                    }
                                    lists = listClassName.Where(a => single.DataClass == a).ToList();
                                    if (lists.Count > 0)
                                    {
                                        continue;
                                    }
                                    listClassName.Add(single.DataClass);

                                }
                            }

                        }
                        else
                        {
                            // For a split group, only its singles' classes count; the group's own
                            // DataClass is not added.
                            if (compose.SplitName.Contains("拆分") == true)
                            {

                                foreach (var single in compose.SingleGroupList)
                                {
                                    if (single.SplitName == null || !single.SplitName.Contains("拆分") && single.IsReport != "1" || single.SplitName.Contains("拆分") && (single.ObjectList == null || single.ObjectList.Count == 0))
                                    {

                                        continue;
                                    }
                                
                                    lists = listClassName.Where(a => single.DataClass == a).ToList();
                                    if (lists.Count > 0)
                                    {
                                        continue;
                                    }
                                    listClassName.Add(single.DataClass);
                                }
                            }
                            else
                            {
                                // Reached only when the class is not yet listed, so this adds no
                                // duplicate.
                                listClassName.Add(compose.DataClass);
                            }
                        }
                    }

                    // Classes are sorted with the default string comparer, so names with
                    // single-digit prefixes such as "1、" print in prefix order. Distinct is kept
                    // as a guard.
                    List<string> listDataClass = listClassName.OrderBy(a => a).Distinct().ToList();

                    //输出小类数据
                    foreach (var className in listDataClass)
                    {
                        // A heading row for the class, followed by every matching item from every
                        // group in this room.
                        IRow DataClassRow = sheet.CreateRow(sheet.LastRowNum + 1);
                        heightDataCalss = sheet.LastRowNum + 1;
                        createTableDataClass(DataClassRow, className, "2");
                        //封装体写入
                        foreach (var compose in _listCompose)
                        {
                            // Applies the same skip rule used while collecting classes, so only
                            // groups that fed the class list are printed.
                            if (compose.SplitName == null || !compose.SplitName.Contains("拆分") && compose.IsReport != "1")
                            {
                                continue;
                            }
                            if (compose.SplitName.Contains("拆分") == true)
                            {
						    	// Only under this class literal does each split group get a
						    	// heading row with its own name. The heading is written before the
						    	// singles are filtered, so it appears even if none of them match.
						    	if (className == "1、柜身基本配置")
                                {
									IRow DataClassRow1 = sheet.CreateRow(sheet.LastRowNum + 1);
									heightDataCalss = sheet.LastRowNum + 1;
									createTableDataClass(DataClassRow1, compose.Name, "2");

								}
                                foreach (var single in compose.SingleGroupList)
                                {
                                    // This filter does not check ObjectList. That check is done
                                    // only in the default branch below, so drawers and doors reach
                                    // their writers even with no objects.
                                    if (single.SplitName == null || !single.SplitName.Contains("拆分") && single.IsReport != "1" )
                                    {
                                        
                                        continue;
                                    }
                                    // The parent link is set on every reported single, whether or
                                    // not its class matches this pass.
                                    single.ParentNode = compose;
                                    if (className != single.DataClass)
                                    {
                                        continue;
                                    }
                                    // Drawers and five door kinds have their own writers; every
                                    // other goods type falls through to the default branch.
                                    switch (single.GoodsType)
                                    {
                                        case "抽屉":
                                            // OutputDrawData appends the drawer's rows after the
                                            // current last row.
                                            OutputDrawData(single, sheet);
                                            break;
                                
                                        case "移门":
                                        case "掩门":
                                        case "上翻门":
                                        case "下翻门":
                                        case "榻榻米翻门":
                                                // All five door types share one writer.
                                                OutputDoorData(single, sheet);
                                            break;
                                
                                        default:
                                            // Inside a switch, continue moves to the next single
                                            // in the foreach loop, so a split single with no
                                            // objects writes nothing.
                                            if (single.SplitName.Contains("拆分") == true && (single.ObjectList == null || single.ObjectList.Count == 0))
                                            {
                                                continue;
                                            }
                                            if (single.SplitName.Contains("拆分") == true)
                                            {
                                                // A split single's rows are written by
                                                // OutPutSingleDatas, and no subtotal row is written
                                                // here.
                                                OutPutSingleDatas(single, sheet);
                                                break;
                                            }
                                            // An unsplit reported single gets three rows: its name
                                            // heading, its data row and a subtotal row.
                                            IRow singleClassRow = sheet.CreateRow(sheet.LastRowNum + 1);
                                            heightDataCalss = sheet.LastRowNum + 1;
                                            createTableDataClass(singleClassRow, single.Name, "2");
                                            int singleRow = sheet.LastRowNum + 1;
                                            IRow dataSingleRow = sheet.CreateRow(singleRow);
                                            //添加采购类小类一层封装体
                                            createTableData(dataSingleRow, single, "");
                                            //价格小计                    
                                            float singlePrice = 0;
                                            //小类计算                         
                                            singlePrice = Convert.ToSingle(single.TotalPrice) * single.Number;
                                            //创建表格股价小计行,传入价格小计，并将行下移一位，形成表格
                                            IRow rowSinglePrice = sheet.CreateRow(sheet.LastRowNum + 1);
                                            // The subtotal is TotalPrice converted to float and
                                            // multiplied by Number; for example, 120.5 × 3 gives
                                            // 361.5. The last argument is the zero-based data row
                                            // plus one, so data row 20 passes 21.
                                            createProductsubtotalRow(rowSinglePrice, singlePrice, singleRow + 1);
                                            break;
                                    }

                                }
                                // A split group's output is only its singles, so its own data row
                                // is never written.
                                continue;
                            }
                            // An unsplit group prints only under its own class heading.
                            if (className != compose.DataClass)
                            {
                                continue;
                            }
                            // The group's data row goes after the last row, and its subtotal row
                            // directly below it.
                            int dataRow = sheet.LastRowNum + 1;
                            IRow dataRows = sheet.CreateRow(dataRow);
                            //添加采购类小类一层封装体
                            createComposeTableData(dataRows, compose, "");
                            //价格小计                    
                            float singleCountPrice = 0;
                            //小类计算                         
                            singleCountPrice = Convert.ToSingle(compose.TotalPrice) * compose.Number;
                            //创建表格股价小计行,传入价格小计，并将行下移一位，形成表格
                            IRow rowBGPrice = sheet.CreateRow(sheet.LastRowNum + 1);
                            // The subtotal is TotalPrice × Number as float; for example, 50 × 4
                            // gives 200. dataRow + 1 is passed as in the single-item case.
                            createProductsubtotalRow(rowBGPrice, singleCountPrice, dataRow + 1);
                        }
                    }
                }
                //添加表格尾部
                createTableReportTail(sheet, heightPosition, orderInfo);

            }
            catch (Exception e)
            {
                // Rethrown so the calling method's finally block still disposes the workbook.
                throw e;
            }
        }

    }
}
