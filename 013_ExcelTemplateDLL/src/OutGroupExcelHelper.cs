/*
 * Builds a legacy .xls quote workbook from a SceneBOM and order info, and writes it to an "excel"
 * folder under the application's startup path. Each public entry point creates a fresh
 * HSSFWorkbook and calls initSheetFonts once to fill the static fonts and cell styles with objects
 * owned by that workbook. It then draws each sheet, adds footers and writes the file.
 * createExcelSheetCustom lays out a custom-furniture sheet top to bottom: a caption, the order
 * table, a blank row and a header row, then one section per room with sorted data-class headings,
 * and finally a report tail. Every row position comes from the sheet's LastRowNum, so each step
 * appends directly below the previous one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.Util;
using DataModel.DataModel;
using DataModel.DocumentStructModel;

using System.Windows.Forms;
namespace ExcelTemplateDLL
{
    public partial class OutGroupExcelHelper
    {
        #region Font Style

        /// <summary>
        /// Point size shared by the body, order-head, sheet-head and green-bold fonts; the caption
        /// and order-document fonts set their own sizes.
        /// </summary>
        private const int fontsize = 12;
        /// <summary>
        /// These fields are static and are reassigned by initSheetFonts for every new workbook. An
        /// HSSF font or style belongs to the workbook that created it, so these values only match
        /// the workbook most recently passed to initSheetFonts.
        /// </summary>
        private static IFont fontCaption = null;
        private static IFont fontContent = null;
        private static IFont fontOrderHead = null;
        private static IFont fontOrderDocument = null;
        private static IFont fontSheetHead = null;
        private static IFont fontGreenBold = null;

        /// <summary>
        /// Every style below has thin borders on all four sides. All of them except backgroundStyle
        /// also use the body font fontContent.
        /// </summary>
        private static ICellStyle backgroundStyle = null;
        private static ICellStyle priceStyle = null;
        private static ICellStyle priceStyle2 = null;
        private static ICellStyle priceStyle4 = null;
        private static ICellStyle style = null;
        private static ICellStyle specStyle = null;

        /// <summary>
        /// Plain number styles with no currency sign: two decimals and four decimals.
        /// </summary>
        private static ICellStyle valueStyle = null;
        private static ICellStyle valueStyle4 = null;

        /// <summary>
        /// Creates every font and style once on the given workbook and stores them in the static
        /// fields. Creating them once per workbook, rather than per cell, keeps the workbook's
        /// style table small. It runs before any sheet is drawn.
        /// </summary>
        private static void initSheetFonts(IWorkbook workbook)
        {
            // 封面页标题字体
            fontCaption = workbook.CreateFont();
            // The caption font sets no FontName, so it uses the workbook's default face at 20
            // points.
            fontCaption.FontHeightInPoints = 20;
            // A weight of 700 is bold in the font record; 400 is normal.
            fontCaption.Boldweight = 700;

            // 常规字体
            fontContent = workbook.CreateFont();
            fontContent.FontName = "宋体";
            fontContent.FontHeightInPoints = fontsize;

            // 订单信息表标题
            fontOrderHead = workbook.CreateFont();
            fontOrderHead.Boldweight = 700;
            fontOrderHead.FontName = "宋体";
            fontOrderHead.FontHeightInPoints = fontsize;

            // 订单信息表文档头
            fontOrderDocument = workbook.CreateFont();
            fontOrderDocument.FontName = "宋体";
            fontOrderDocument.FontHeightInPoints = 16;

            // 清单表标题头
            fontSheetHead = workbook.CreateFont();
            fontSheetHead.FontName = "宋体";
            fontSheetHead.Boldweight = 700;
            fontSheetHead.FontHeightInPoints = fontsize;

            // 墨绿色字体
            fontGreenBold = workbook.CreateFont();
            fontGreenBold.FontName = "宋体";
            fontGreenBold.Boldweight = 700;
            // Green is looked up by index in the fixed .xls colour palette.
            fontGreenBold.Color = HSSFColor.Green.Index;
            fontGreenBold.FontHeightInPoints = fontsize;

            // 数据表中的[头行]样式
            // 背景设置为灰棕色
            backgroundStyle = workbook.CreateCellStyle();
            backgroundStyle.Alignment = HorizontalAlignment.Center;
            backgroundStyle.VerticalAlignment = VerticalAlignment.Center;
            backgroundStyle.BorderBottom = BorderStyle.Thin;
            backgroundStyle.BorderLeft = BorderStyle.Thin;
            backgroundStyle.BorderRight = BorderStyle.Thin;
            backgroundStyle.BorderTop = BorderStyle.Thin;
            // LeastDots mixes the foreground and background colours. Both are set to Tan, so the
            // pattern shows as an even tan fill.
            backgroundStyle.FillForegroundColor = HSSFColor.Tan.Index;
            backgroundStyle.FillPattern = FillPattern.LeastDots;
            backgroundStyle.FillBackgroundColor = HSSFColor.Tan.Index;

            // 数据表中的[价格]样式
            // 金额格式(保留2位小数)->正文字体
            priceStyle = workbook.CreateCellStyle();
            priceStyle.Alignment = HorizontalAlignment.Center;
            priceStyle.VerticalAlignment = VerticalAlignment.Center;
            priceStyle.BorderBottom = BorderStyle.Thin;
            priceStyle.BorderLeft = BorderStyle.Thin;
            priceStyle.BorderRight = BorderStyle.Thin;
            priceStyle.BorderTop = BorderStyle.Thin;
            priceStyle.SetFont(fontContent);

            // GetFormat returns the index of a pattern in the workbook's format table and adds the
            // pattern if it is not already there.
            IDataFormat format = workbook.CreateDataFormat();
            // Currency with thousands separators and two decimals: 12345.6 displays as ￥12,345.60.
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
            // Currency rounded to whole units: 12345.6 displays as ￥12,346.
            priceStyle2.DataFormat = format2.GetFormat("￥#,##0");

            priceStyle4 = workbook.CreateCellStyle();
            priceStyle4.Alignment = HorizontalAlignment.Center;
            priceStyle4.VerticalAlignment = VerticalAlignment.Center;
            priceStyle4.BorderBottom = BorderStyle.Thin;
            priceStyle4.BorderLeft = BorderStyle.Thin;
            priceStyle4.BorderRight = BorderStyle.Thin;
            priceStyle4.BorderTop = BorderStyle.Thin;
            priceStyle4.SetFont(fontContent);

            IDataFormat formatx = workbook.CreateDataFormat();
            // Currency with four decimals: 1.23456 displays as ￥1.2346.
            priceStyle4.DataFormat = formatx.GetFormat("￥#,##0.0000");

            // 数值-居中(保留2位小数)
            valueStyle = workbook.CreateCellStyle();
            valueStyle.BorderBottom = BorderStyle.Thin;
            valueStyle.BorderLeft = BorderStyle.Thin;
            valueStyle.BorderRight = BorderStyle.Thin;
            valueStyle.BorderTop = BorderStyle.Thin;
            valueStyle.Alignment = HorizontalAlignment.Center;
            valueStyle.VerticalAlignment = VerticalAlignment.Center;
            valueStyle.SetFont(fontContent);
            // "0.00" is a built-in format, so GetBuiltinFormat returns its fixed index without
            // adding to the table.
            valueStyle.DataFormat =
                HSSFDataFormat.GetBuiltinFormat("0.00");


            // 数值-居中(保留4位小数)
            valueStyle4 = workbook.CreateCellStyle();
            valueStyle4.BorderBottom = BorderStyle.Thin;
            valueStyle4.BorderLeft = BorderStyle.Thin;
            valueStyle4.BorderRight = BorderStyle.Thin;
            valueStyle4.BorderTop = BorderStyle.Thin;
            valueStyle4.Alignment = HorizontalAlignment.Center;
            valueStyle4.VerticalAlignment = VerticalAlignment.Center;
            valueStyle4.SetFont(fontContent);
            // "0.0000" is not built in, so it is registered through the same format table as the
            // price patterns: 3.14159 displays as 3.1416.
            valueStyle4.DataFormat =
                format.GetFormat("0.0000");

            style = workbook.CreateCellStyle();
            style.BorderBottom = BorderStyle.Thin;
            style.BorderLeft = BorderStyle.Thin;
            style.BorderRight = BorderStyle.Thin;
            style.BorderTop = BorderStyle.Thin;
            // The later assignment to Center overrides this one, so the final alignment of this
            // style is centred.
            style.Alignment = HorizontalAlignment.Left;
            // WrapText lets long text break across lines inside the cell width. Among these
            // styles, only this one wraps.
            style.WrapText = true;
            style.Alignment = HorizontalAlignment.Center;
            style.VerticalAlignment = VerticalAlignment.Center;
            style.SetFont(fontContent);

            specStyle = workbook.CreateCellStyle();
            specStyle.BorderBottom = BorderStyle.Thin;
            specStyle.BorderLeft = BorderStyle.Thin;
            specStyle.BorderRight = BorderStyle.Thin;
            specStyle.BorderTop = BorderStyle.Thin;
            specStyle.Alignment = HorizontalAlignment.Center;
            specStyle.VerticalAlignment = VerticalAlignment.Center;
            specStyle.SetFont(fontContent);
            // The built-in "0" format shows whole numbers, so 3.6 displays as 4.
            specStyle.DataFormat =
                HSSFDataFormat.GetBuiltinFormat("0");

        }

        #endregion

        #region publicMethod

        /// <summary>
        /// 生成定制的Excel表格
        /// </summary>
        /// <param name="sceneBom">部件数据</param>
        /// <param name="orderInfo">订单信息</param>
        public static void creatExcelOfferSTemplate(SceneBOM sceneBom, OrderInfoDataModel orderInfo)
        {
            // 生成一个.xls格式的workbook(.xls文件生成的workbook必须使用HSSFWorkbook类,目前微软生成的Excel2007使用XSSFWorkbook类)
            IWorkbook workbook = new HSSFWorkbook();
            // The order of CreateSheet calls fixes the tab order in the saved file.
            ISheet sheetD = workbook.CreateSheet("客户详细报价表"); // 报价表-详细版
            ISheet sheetX = workbook.CreateSheet("出厂报价表");
            ISheet sheetP = workbook.CreateSheet("成品销售报价表");
            ISheet sheetF = workbook.CreateSheet("成品出厂报价表");

            // Declared outside the try so the finally block can still close it if drawing or
            // writing throws.
            FileStream fs = null;

            // Must run before any drawing so the static styles belong to this workbook.
            initSheetFonts(workbook);
            try
            {
                // 客户报价表
                {
                    // 取消显示网格线
                    sheetD.DisplayGridlines = false;

                    // 工作表1 数据绘制
                    createExcelSheetCustom(sheetD, sceneBom, orderInfo);
                }

                // 工厂出厂价报价
                {
                    // 取消显示网格线
                    sheetX.DisplayGridlines = false;

                    // 工作表1 数据绘制
                    createExcelSheetCustom(sheetX, sceneBom, orderInfo);
                }

                // 成品家具客户表
                {
                    // 分组中的成品数据,不包括组合部件接口
                    List<ComposeGroup> groupList = sceneBom.ComposeGroupList.Where(a => a.GoodsType == "成品家具" || a.GoodsType == "模型").ToList();
                    // 取消显示网格线
                    sheetP.DisplayGridlines = false;

                    // 工作表1 数据绘制
                    createExcelSheetFinshProduct(sheetP, sceneBom.GoodList, groupList, orderInfo);
                }

                // 成品家具出厂表
                {
                    // 分组中的成品数据,不包括组合部件接口
                    List<ComposeGroup> groupList = sceneBom.ComposeGroupList.Where(a => a.GoodsType == "成品家具" || a.GoodsType == "模型").ToList();

                    // 取消显示网格线
                    sheetF.DisplayGridlines = false;

                    // 工作表1 数据绘制
                    createExcelSheetFinshProduct(sheetF, sceneBom.GoodList, groupList, orderInfo);
                }
                // sheetD and sheetX are drawn by identical createExcelSheetCustom calls, and
                // sheetP and sheetF by identical createExcelSheetFinshProduct calls. Both
                // finished-product sheets see only groups whose GoodsType is "成品家具" or "模型".
                // Footers are added only after all four sheets are drawn.
                SetFooter(sheetD);
                SetFooter(sheetX);
                SetFooter(sheetP);          
                SetFooter(sheetF);
                string outputpath = "";
                // The file name is fixed, and FileMode.Create truncates an existing file, so each
                // run replaces the previous workbook.
                outputpath = Path.Combine(Application.StartupPath, "excel", "定制家居报价.xls");
                // CreateDirectory does nothing when the folder already exists, so only the first
                // run creates it.
                Directory.CreateDirectory(Path.GetDirectoryName(outputpath));
                fs = new FileStream(outputpath, FileMode.Create);
                // Serialises the whole workbook into the stream in one call.
                workbook.Write(fs);
            }
            catch (Exception e)
            {
                // Any error from drawing or writing reaches the caller; the finally block still
                // runs first.
                throw e;
            }
            finally
            {
                // fs is still null if the failure happened before the file was opened. Otherwise
                // closing flushes the written bytes and releases the file handle.
                if (fs != null) fs.Close();
                // Releases the workbook after the stream has been closed.
                if (workbook != null) ((IDisposable)workbook).Dispose();
            }
        }
        /// <summary>
        /// 生成定制的Excel表格给员工
        /// </summary>
        /// <param name="sceneBom">部件数据</param>
        /// <param name="orderInfo">订单信息</param>
        public static void createExcelOfferSTemplateStaff(SceneBOM sceneBom, OrderInfoDataModel orderInfo)
        {
            // 生成一个.xls格式的workbook(.xls文件生成的workbook必须使用HSSFWorkbook类,目前微软生成的Excel2007使用XSSFWorkbook类)
            IWorkbook workbook = new HSSFWorkbook();
            // The staff variant builds only two sheets, the detailed customer quote and the
            // finished-product sales quote. They are drawn exactly as in creatExcelOfferSTemplate.
            ISheet sheetD = workbook.CreateSheet("客户详细报价表"); // 报价表-详细版
            ISheet sheetP = workbook.CreateSheet("成品销售报价表");

            // Kept outside the try for the same reason as in creatExcelOfferSTemplate: the finally
            // block needs it.
            FileStream fs = null;

            // Binds the static fonts and styles to this workbook before its two sheets are drawn.
            initSheetFonts(workbook);
            try
            {
                // 客户报价表
                {
                    // 取消显示网格线
                    sheetD.DisplayGridlines = false;

                    // 工作表1 数据绘制
                    createExcelSheetCustom(sheetD, sceneBom, orderInfo);
                }

                // 成品家具客户表
                {
                    // 分组中的成品数据,不包括组合部件接口
                    List<ComposeGroup> groupList = sceneBom.ComposeGroupList.Where(a => a.GoodsType == "成品家具" || a.GoodsType == "模型").ToList();
                    // 取消显示网格线
                    sheetP.DisplayGridlines = false;

                    // 工作表1 数据绘制
                    createExcelSheetFinshProduct(sheetP, sceneBom.GoodList, groupList, orderInfo);
                }

                // Footers go on only the two sheets this variant creates.
                SetFooter(sheetD);
                SetFooter(sheetP);
                string outputpath = "";
                // The path and file name are the same as in creatExcelOfferSTemplate, so whichever
                // method runs last leaves its workbook on disk.
                outputpath = Path.Combine(Application.StartupPath, "excel", "定制家居报价.xls");
                Directory.CreateDirectory(Path.GetDirectoryName(outputpath));
                fs = new FileStream(outputpath, FileMode.Create);
                workbook.Write(fs);
            }
            catch (Exception e)
            {
                // Errors reach the caller after the finally block closes the stream and disposes
                // the workbook.
                throw e;
            }
            finally
            {
                if (fs != null) fs.Close();
                if (workbook != null) ((IDisposable)workbook).Dispose();
            }
        }
        /// <summary>
        /// 生成Excel表格内容[定制家具]
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="sceneBom">部件数据</param>
        /// <param name="orderInfo">订单信息</param>
        private static void createExcelSheetCustom(ISheet sheet, SceneBOM sceneBom, OrderInfoDataModel orderInfo)
        {
            // The catch only rethrows, so any failure surfaces in the public entry point, whose
            // finally block releases the file and workbook.
            try
            {
                // Starts at row 0. After the caption it becomes 1, the row where
                // createTableTheOrder begins the order table.
                int sheetNowLocation = 0;
                //设置列宽
                sheet.DefaultColumnWidth = 10;
                // Widths are in 1/256 of a character, so 512 makes column 0 a two-character
                // margin. Other columns default to 10 characters.
                sheet.SetColumnWidth(0, 512);
                // 生成表头  
                IRow row = sheet.CreateRow(0);
                createTableCaption(row);
                sheetNowLocation++;

                // Merges the caption across columns 1 to 16 of row 0, leaving column 0 as the
                // margin. The Unsafe variant skips NPOI's overlap validation.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 1, 16));

                //订单信息表
                createTableTheOrder(sheet, sheetNowLocation, orderInfo);

                // From here on every new row index is LastRowNum + 1. Each helper therefore
                // appends directly below the last row written, however many rows the previous
                // helper used.
                int rowNo = sheet.LastRowNum + 1;
                IRow sumRow = sheet.CreateRow(rowNo);
                createTableEmptyRow(sumRow);

                rowNo = sheet.LastRowNum + 1;
                IRow titleRow = sheet.CreateRow(rowNo);
                createDataTableHeadRow(titleRow);

                // Fixed row 7 is what createTableReportTail receives as the start of the data
                // area.
                int dArea_Start = 7;
                int dArea_End = 11;

                // Distinct room names in first-seen order; each room becomes one section. An empty
                // ComposeGroupList yields only the caption, the order table, the header row and
                // the tail.
                List<string> lstDesignArea = sceneBom.ComposeGroupList.Select(s => s.RoomName).Distinct().ToList();

                //遍历设计区域
                foreach (string dArea in lstDesignArea)
                {
                    // Room heading row; everything down to the next room heading belongs to this
                    // room.
                    IRow rowHead = sheet.CreateRow(sheet.LastRowNum + 1);
                    dArea_End = sheet.LastRowNum + 1;

                    createTableDesignArea(rowHead, dArea);//生成样式头

                    //拆分里的单柜名称
                    int dClass_Start = 13;

                    //数据类别
                    List<ComposeGroup> cpList = sceneBom.ComposeGroupList.Where(s => s.RoomName == dArea).ToList();

                    // First pass: collects the distinct data-class names used in this room, so the
                    // second pass can emit one heading per class.
                    List<string> dataClassNames = new List<string>();
                    foreach (ComposeGroup compose in cpList)
                    {
                        // A combination counts only if its SplitName contains "拆分" or its IsReport
                        // is "1". A null SplitName always skips it, which also keeps the later
                        // Contains calls off null.
                        if (compose.SplitName == null || (!compose.SplitName.Contains("拆分") && compose.IsReport != "1"))
                        {
                            continue;
                        }
                        else
                        {
                            //按照数据类型分类，如【1、背板配置】
                            if (compose.DataClass == null || compose.DataClass == "") { continue; }




                            // lstN is non-empty when this combination's own DataClass has already
                            // been collected.
                            List<string> lstN = dataClassNames.Where(a => compose.DataClass == a).ToList();
                            {
                                // When the class is already listed, an unsplit combination adds
                                // nothing. A split one still contributes its parts' classes,
                                // exactly as in the first-seen branch below.
                                if (lstN.Count > 0)
                                {
                                    //单柜拆分
                                    if (compose.SplitName.Contains("拆分"))
                                    {
                                        foreach (SingleGroup single in compose.SingleGroupList)
                                        {
                                            //单柜的配件没有被拆分或者是不需要出配置表的
                                            if (single.SplitName == null || (!single.SplitName.Contains("拆分") && single.IsReport != "1") || (single.SplitName.Contains("拆分") && (single.ObjectList == null || single.ObjectList.Count == 0)))
                                            {
                                                // A part is skipped when its SplitName is null, when
                                                // it is neither split nor reported, or when it is
                                                // split but has no ObjectList entries.
                                                continue;
                                            }

                                            //如果数据名称已经存在 下一个
                                            lstN = dataClassNames.Where(a => single.DataClass == a).ToList();
                                            // Keeps dataClassNames free of duplicates across all
                                            // parts of all combinations in the room.
                                            if (lstN.Count > 0) { continue; }


                                            dataClassNames.Add(single.DataClass);
                                        }
                                    }
                                    // Moves on to the next combination, bypassing the first-seen
                                    // branch.
                                    continue;//找下个单柜
                                }

                                //需要拆分
                                if (compose.SplitName.Contains("拆分"))
                                {
                                    // A split combination contributes only its qualifying parts'
                                    // classes, never its own DataClass.
                                    foreach (SingleGroup single in compose.SingleGroupList)
                                    {
                                        //单柜名称没有被拆分或者是不需要出配置表的
                                        if (single.SplitName == null || (!single.SplitName.Contains("拆分") && single.IsReport != "1") || (single.SplitName.Contains("拆分") && (single.ObjectList == null || single.ObjectList.Count == 0)))
                                        {
                                            // Same part filter as in the branch above, so both
                                            // paths collect the same classes.
                                            continue;
                                        }

                                        //如果数据名称已经存在 下一个
                                        lstN = dataClassNames.Where(a => single.DataClass == a).ToList();
                                        if (lstN.Count > 0) { continue; }

                                        // For example, three parts classed "2、..." and one classed
                                        // "1、..." add two names.
                                        dataClassNames.Add(single.DataClass);

                                    }
                                }
                                //是组合
                                else
                                {
                                    // An unsplit, reported combination contributes its own
                                    // DataClass.
                                    dataClassNames.Add(compose.DataClass);
                                }
                            }
                        }
                    }

                    // Sorts by string comparison, so leading numbers such as "1、" and "2、" order
                    // the sections. A name starting "10、" would sort before one starting "2、".
                    List<string> lstStableClassNames = dataClassNames.OrderBy(a => a).ToList();

                    //遍历数据类型名称
                    foreach (string dataClass in lstStableClassNames)
                    {
                        //生成数据类型行[dClass_No,dClass_No],
                        IRow rowDataClass = sheet.CreateRow(sheet.LastRowNum + 1);
                        dClass_Start = sheet.LastRowNum + 1;
                        // One heading row per data class, each with the same "2" argument.
                        createTableDataClass(rowDataClass, dataClass, "2");//生成数据类型行

                        //遍历组件
                        foreach (ComposeGroup compose in cpList)
                        {
                            // Same combination filter as the first pass. Parts are not checked for
                            // an empty ObjectList until further down.
                            if (compose.SplitName == null || (!compose.SplitName.Contains("拆分") && compose.IsReport != "1"))
                            {
                                continue;
                            }

                            //如果需要拆分
                            if (compose.SplitName.Contains("拆分"))
                            {
                                //如果是单柜
                                //生成单柜名称行

                                if (dataClass == "1、柜身基本配置")
                                {
                                    // Only under the "1、柜身基本配置" heading does each split
                                    // combination get a name row. That row is written even when
                                    // none of its parts belong to that class.
                                    IRow rowCompose = sheet.CreateRow(sheet.LastRowNum + 1);
                                    dClass_Start = sheet.LastRowNum + 1;
                                    createTableDataClass(rowCompose, compose.Name, "2"); //生成数据类型行
                                }

                                //遍历配件
                                foreach (SingleGroup single in compose.SingleGroupList)
                                {
                                    //单柜名称没有被拆分或者是不需要出配置表的
                                    if (single.SplitName == null || (!single.SplitName.Contains("拆分") && single.IsReport != "1"))
                                    {
                                        // Unlike the first pass, split parts with an empty
                                        // ObjectList get through here. They are dropped further
                                        // down unless they are drawers or doors.
                                        continue;
                                    }

                                    // Links the part back to its combination before any output
                                    // helper receives it.
                                    single.ParentNode = compose;

                                    //如果类型相同
                                    if (dataClass == single.DataClass)
                                    {
                                        //判断构件类型
                                        if (single.GoodsType == "抽屉")
                                        {
                                            // Drawers go to OutputDrawData whatever their
                                            // SplitName or ObjectList. No subtotal row is added
                                            // here.
                                            OutputDrawData(single, sheet);
                                            continue;
                                        }
                                        else if (single.GoodsType == "移门" || single.GoodsType == "掩门" || single.GoodsType == "上翻门" || single.GoodsType == "下翻门" || single.GoodsType == "榻榻米翻门")
                                        {
                                            // The five door types share OutputDoorData, which
                                            // writes their rows in place of the generic path.
                                            OutputDoorData(single, sheet);
                                            continue;
                                        }

                                        //需要拆分
                                        else if (single.SplitName.Contains("拆分"))
                                        {
                                            // A split part with no ObjectList entries produces no
                                            // rows at all.
                                            if (single.ObjectList == null || single.ObjectList.Count == 0)//不出配置表，则不再
                                            {
                                                continue;
                                            }

                                            // Writes the rows of a split part that has objects. No
                                            // subtotal row is added here.
                                            OutPutSingleDatas(single, sheet);
                                            continue;
                                        }
                                        //单柜名称没有被拆分
                                        else
                                        {
                                            //生成数据类型行
                                            IRow rowSingle = sheet.CreateRow(sheet.LastRowNum + 1);
                                            // An unsplit, reported part gets three rows: its name,
                                            // one data row and a subtotal.
                                            dClass_Start = sheet.LastRowNum + 1;
                                            createTableDataClass(rowSingle, single.Name, "2"); //生成数据类型行

                                            //生成数据行
                                            int tableDateRowLocation = sheet.LastRowNum + 1;
                                            // Keeps the data row's 0-based index. The subtotal
                                            // helper receives index + 1, the row number Excel
                                            // displays: index 20 becomes 21.
                                            IRow dataRow = sheet.CreateRow(tableDateRowLocation);
                                            createTableData(dataRow, single, "");

                                            // Starts at 0 and is overwritten by the part's price
                                            // times its quantity.
                                            float totalPrice = 0;

                                            // The price times the quantity, as a float: a
                                            // TotalPrice of 125.5 and a Number of 2 give 251. A
                                            // float keeps about seven significant digits.
                                            totalPrice = Convert.ToSingle(single.TotalPrice) * single.Number;

                                            //小计
                                            IRow subtotalRow = sheet.CreateRow(sheet.LastRowNum + 1);
                                            // The subtotal row sits directly under the data row it
                                            // refers to.
                                            createProductsubtotalRow(subtotalRow, totalPrice, tableDateRowLocation + 1);
                                        }
                                    }
                                    //如果类型不同
                                    else{ continue; }
                                }
                            }
                            else
                            {
                                //如果是组合
                                if (dataClass == compose.DataClass)
                                {
                                    //生成数据行
                                    int tableDateLocation = sheet.LastRowNum + 1;
                                    // An unsplit, reported combination whose class matches the
                                    // heading gets a data row and a subtotal, with no separate
                                    // name row.
                                    IRow rowCompose = sheet.CreateRow(tableDateLocation);
                                    createComposeTableData(rowCompose, compose, "");

                                    float totalPrice = 0;
                                    {
                                        // Same calculation as for parts: 80 times 3 gives 240.
                                        totalPrice = Convert.ToSingle(compose.TotalPrice) * compose.Number;
                                    }

                                    //小计
                                    IRow subtotalRow = sheet.CreateRow(sheet.LastRowNum + 1);
                                    // Passes the combination row's 1-based number, so a row at
                                    // index 15 is given as 16.
                                    createProductsubtotalRow(subtotalRow, totalPrice, tableDateLocation + 1);
                                }
                                //不是相同的类型
                                else
                                    continue;

                            }
                        }
                    }
                }

                // 生成结束表
                createTableReportTail(sheet, dArea_Start, orderInfo);

            }
            catch (Exception e)
            {
                // Rethrows so the public caller's finally block closes the file and disposes the
                // workbook.
                throw e;
            }
        }

        #endregion
    }
}
