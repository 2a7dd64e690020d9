/*
 * Builds a quotation workbook in the legacy .xls format with NPOI from a scene bill of materials
 * and order details, and writes it under the application's startup folder. ExportExcelReport picks
 * a two-sheet or one-sheet layout, and each sheet is laid out top-down by createExcelSheetCustom:
 * caption, order block, two header rows, one block per DataClass with a subtotal, a grand total
 * and signature rows. Each helper appends at sheet.LastRowNum + 1, so the order of calls fixes
 * every row index. The item rows come from the DealWidth methods, which walk the BOM tree into a
 * flat list of ReportDataModel, and from CreateCompareData, which folds identical rows by adding
 * their counts. Fonts and cell styles live in static fields that initSheetFonts fills for the
 * current workbook before any row is styled, and totals are written as Excel formulas so the file
 * recomputes them when opened.
 */
using DataModel.DataModel;
using DataModel.DocumentStructModel;
using ExcelTemplateDLL.Model;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace ExcelTemplateDLL
{
/// <summary>
/// Everything the export path uses is static and shares the style fields and InstallPath; the level
/// colours, GetXLColour and SetStyle are instance members and need an ExcelTemplate object.
/// </summary>
public class ExcelTemplate
	{
		/// <summary>
		/// Full path of the caption picture. ExportExcelReport sets it from the install folder
		/// before any sheet is built, and createTableCaption reads it for every sheet, leaving the
		/// caption without a picture when no file exists at that path.
		/// </summary>
		public static string InstallPath = "";
        /// <summary>
        /// excel全局字体
        /// </summary>
        private const int fontsize = 12;
        /// <summary>
        /// excel表格全局标题字体
        /// </summary>
        private static NPOI.SS.UserModel.IFont fontCaption = null;
        /// <summary>
        /// excel表格全局内容字体
        /// </summary>
        private static NPOI.SS.UserModel.IFont fontContent = null;
        /// <summary>
        /// excel表格全局表头字体
        /// </summary>
        private static NPOI.SS.UserModel.IFont fontSheetHead = null;

        /// <summary>
        /// excel表格标题样式
        /// </summary>
        private static NPOI.SS.UserModel.ICellStyle CaptiongStyle = null;
        /// <summary>
        /// excel表格表头样式
        /// </summary>
        private static NPOI.SS.UserModel.ICellStyle SheetHeadStyle = null;
        /// <summary>
        /// excel表格大类左对齐样式
        /// </summary>
        private static NPOI.SS.UserModel.ICellStyle AreaLeftStyle = null;
        /// <summary>
        /// excel表格报价错误行样式
        /// </summary>
        private static NPOI.SS.UserModel.ICellStyle ErrorStyle = null;
        /// <summary>
        /// excel表格通用样式
        /// </summary>
        private static NPOI.SS.UserModel.ICellStyle Style = null;
        /// <summary>
        /// excel表格通用样式
        /// </summary>
        private static NPOI.SS.UserModel.ICellStyle ValueStyle = null;
        /// <summary>
        /// excel表格通用样式
        /// </summary>
        private static NPOI.SS.UserModel.ICellStyle ValueStyle2 = null;
        /// <summary>
        /// excel表格通用样式
        /// </summary>
        private static NPOI.SS.UserModel.ICellStyle ValueStyle4 = null;
        /// <summary>
        /// excel表格人民币取整样式
        /// </summary>
        private static NPOI.SS.UserModel.ICellStyle PriceStyle = null;
        /// <summary>
        /// excel表格人民币千分位保留两位小数样式
        /// </summary>
        private static NPOI.SS.UserModel.ICellStyle PriceStyle2 = null;
        /// <summary>
        /// excel表格人民币千分位保留四位小数样式
        /// </summary>
        private static NPOI.SS.UserModel.ICellStyle PriceStyle4 = null;


        public static int ColCount = 15;

        /// <summary>
        /// excel表格一级颜色
        /// </summary>
        private System.Drawing.Color LevelOneColor = System.Drawing.Color.FromArgb(143, 176, 229);
        /// <summary>
        /// excel表格二级颜色
        /// </summary>
        private System.Drawing.Color LevelTwoColor = System.Drawing.Color.FromArgb(201, 217, 243);
        /// <summary>
        /// excel表格三级颜色
        /// </summary>
        private System.Drawing.Color LevelThreeColor = System.Drawing.Color.FromArgb(231, 238, 248);
        /// <summary>
        /// excel表格四级颜色
        /// </summary>
        private System.Drawing.Color LevelFourColor = System.Drawing.Color.FromArgb(232, 230, 231);
        /// <summary>
        /// excel表格五级颜色
        /// </summary>
        private System.Drawing.Color LevelFiveColor = System.Drawing.Color.FromArgb(250, 252, 213);
        
        /// <summary>
        /// <para>初始化所有元素的字体</para>
        /// </summary>
        /// <param name="workbook">excel工作区，通过nopi框架获取</param>
        private static void initSheetFonts(NPOI.SS.UserModel.IWorkbook workbook)
        {
            // Fonts and styles are created by this workbook and kept in static fields, so this
            // must run once for each new workbook before any builder assigns a CellStyle; styles
            // belong to the workbook that created them, and those from an earlier export are
            // replaced here.
            ExcelTemplate.fontCaption = workbook.CreateFont();
            ExcelTemplate.fontCaption.FontHeightInPoints = 28;
            ExcelTemplate.fontCaption.Boldweight = (short)NPOI.SS.UserModel.FontBoldWeight.Bold;

            // Content font, 宋体 at the 12-point global size; the item, order and price styles below
            // all use it.
            ExcelTemplate.fontContent = workbook.CreateFont();
            ExcelTemplate.fontContent.FontName = "宋体";
            ExcelTemplate.fontContent.FontHeightInPoints = fontsize;

            // Bold variant of the content font, used by the header, area and total rows.
            ExcelTemplate.fontSheetHead = workbook.CreateFont();
            ExcelTemplate.fontSheetHead.FontName = "宋体";
            ExcelTemplate.fontSheetHead.Boldweight = (short)NPOI.SS.UserModel.FontBoldWeight.Bold;
            ExcelTemplate.fontSheetHead.FontHeightInPoints = fontsize;

            // Every style below has thin borders on all four sides, so merged and single cells
            // draw one continuous grid while the sheets switch off gridlines.
            ExcelTemplate.CaptiongStyle = workbook.CreateCellStyle();
            ExcelTemplate.CaptiongStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ExcelTemplate.CaptiongStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ExcelTemplate.CaptiongStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.CaptiongStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.CaptiongStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.CaptiongStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.CaptiongStyle.SetFont(ExcelTemplate.fontCaption);

            // Header style, also used for the grand total row and the signature rows in the tail.
            ExcelTemplate.SheetHeadStyle = workbook.CreateCellStyle();
            ExcelTemplate.SheetHeadStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ExcelTemplate.SheetHeadStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ExcelTemplate.SheetHeadStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.SheetHeadStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.SheetHeadStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.SheetHeadStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.SheetHeadStyle.SetFont(ExcelTemplate.fontSheetHead);

            // Left-aligned bold style for the class header rows, whose text sits at the left of a
            // row merged across all columns.
            ExcelTemplate.AreaLeftStyle = workbook.CreateCellStyle();
            ExcelTemplate.AreaLeftStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
            ExcelTemplate.AreaLeftStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ExcelTemplate.AreaLeftStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.AreaLeftStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.AreaLeftStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.AreaLeftStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.AreaLeftStyle.SetFont(ExcelTemplate.fontSheetHead);

            // Centred plain style used for most item cells and the order block.
            ExcelTemplate.Style = workbook.CreateCellStyle();
            ExcelTemplate.Style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ExcelTemplate.Style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ExcelTemplate.Style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.Style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.Style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.Style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.Style.SetFont(ExcelTemplate.fontContent);

            // Dotted fill that SetErrorStyle applies to a whole item row when its price or area is
            // missing.
            ExcelTemplate.ErrorStyle = workbook.CreateCellStyle();
            ExcelTemplate.ErrorStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ExcelTemplate.ErrorStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ExcelTemplate.ErrorStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.ErrorStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.ErrorStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.ErrorStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.ErrorStyle.FillBackgroundColor = HSSFColor.Red.Index;
            ExcelTemplate.ErrorStyle.FillForegroundColor = HSSFColor.Tan.Index;
            ExcelTemplate.ErrorStyle.FillPattern = NPOI.SS.UserModel.FillPattern.LeastDots;
            ExcelTemplate.ErrorStyle.FillBackgroundColor = HSSFColor.Red.Index;
            ExcelTemplate.ErrorStyle.SetFont(ExcelTemplate.fontContent);

            // Currency styles differ only in decimals: PriceStyle shows 1234.56 as ￥1,235,
            // PriceStyle2 as ￥1,234.56 and PriceStyle4 as ￥1,234.5600.
            ExcelTemplate.PriceStyle = workbook.CreateCellStyle();
            ExcelTemplate.PriceStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ExcelTemplate.PriceStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ExcelTemplate.PriceStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.PriceStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.PriceStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.PriceStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.PriceStyle.SetFont(ExcelTemplate.fontContent);
            // Custom format strings are registered through the workbook's data format table, which
            // returns the index stored in DataFormat.
            NPOI.SS.UserModel.IDataFormat dataformat = workbook.CreateDataFormat();////创建一个数据格式
            ExcelTemplate.PriceStyle.DataFormat = dataformat.GetFormat("￥#,##0");

            ExcelTemplate.PriceStyle2 = workbook.CreateCellStyle();
            ExcelTemplate.PriceStyle2.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ExcelTemplate.PriceStyle2.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ExcelTemplate.PriceStyle2.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.PriceStyle2.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.PriceStyle2.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.PriceStyle2.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.PriceStyle2.SetFont(ExcelTemplate.fontContent);
            NPOI.SS.UserModel.IDataFormat dataformat2 = workbook.CreateDataFormat();////创建一个数据格式
            ExcelTemplate.PriceStyle2.DataFormat = dataformat2.GetFormat("￥#,##0.00");

            ExcelTemplate.PriceStyle4 = workbook.CreateCellStyle();
            ExcelTemplate.PriceStyle4.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ExcelTemplate.PriceStyle4.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ExcelTemplate.PriceStyle4.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.PriceStyle4.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.PriceStyle4.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.PriceStyle4.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.PriceStyle4.SetFont(ExcelTemplate.fontContent);
            NPOI.SS.UserModel.IDataFormat dataformat4 = workbook.CreateDataFormat();////创建一个数据格式
            ExcelTemplate.PriceStyle4.DataFormat = dataformat4.GetFormat("￥#,##0.0000");

            // ValueStyle uses the built-in whole-number format, so a non-standard rate of 1.5
            // would display as 2 while the cell keeps 1.5 for the total formula.
            ExcelTemplate.ValueStyle = workbook.CreateCellStyle();
            ExcelTemplate.ValueStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.ValueStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.ValueStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.ValueStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.ValueStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ExcelTemplate.ValueStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ExcelTemplate.ValueStyle.SetFont(ExcelTemplate.fontContent);
            ExcelTemplate.ValueStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0");

            ExcelTemplate.ValueStyle2 = workbook.CreateCellStyle();
            ExcelTemplate.ValueStyle2.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.ValueStyle2.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.ValueStyle2.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.ValueStyle2.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.ValueStyle2.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ExcelTemplate.ValueStyle2.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ExcelTemplate.ValueStyle2.SetFont(ExcelTemplate.fontContent);
            // Two decimals, used for the discount column: 0.85 shows as 0.85 and 1 as 1.00.
            ExcelTemplate.ValueStyle2.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");

            ExcelTemplate.ValueStyle4 = workbook.CreateCellStyle();
            ExcelTemplate.ValueStyle4.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.ValueStyle4.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.ValueStyle4.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.ValueStyle4.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            ExcelTemplate.ValueStyle4.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ExcelTemplate.ValueStyle4.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ExcelTemplate.ValueStyle4.SetFont(ExcelTemplate.fontContent);
            // Four decimals for the area column; this pattern is not among the built-in formats,
            // so it is registered through the data format table like the currency formats.
            ExcelTemplate.ValueStyle4.DataFormat = dataformat4.GetFormat("0.0000");
        }

        /// <summary>
        /// 导出Excel模板，结果写入程序目录下的excel文件夹
        /// </summary>
        /// <param name="sceneBom">场景BOM数据结构</param>
        /// <param name="orderInfo">订单数据模型</param>
        public static void ExportExcelReport(SceneBOM sceneBom, OrderInfoDataModel orderInfo, String type,string install)
        {
            try
            {
                // install is the folder that holds the caption picture; only the path is stored
                // here, and the file is looked up later when the caption row is built.
                InstallPath = Path.Combine(install, "title.png");
                // type "1" builds both a retail sheet and a supply sheet; any other value, null
                // included, builds the retail sheet alone. Both branches write to the same file
                // name, so each export replaces the previous one.
                if (type == "1")
                {
                    creatExcelOfferSTemplate(sceneBom, orderInfo);
                }
                else
                {
                    createExcelOfferSTemplateStaff(sceneBom, orderInfo);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        #region 数据处理
        /// <summary>
        /// 处理Scene下制作的所有产品
        /// </summary>
        /// <param name="scenBom"></param>
        /// <param name="modelList"></param>
        public static void DealWidthSceneBOMProducts(SceneBOM scenBom, List<ReportDataModel> modelList)
        {
            // Each ComposeGroup gets its ParentNode set before its children are walked, because
            // the part, face and box rows later reach their cabinet through these back links.
            if (scenBom != null && scenBom.ComposeGroupList != null)
            {
                foreach (ComposeGroup composeGroup in scenBom.ComposeGroupList)
                {
                    composeGroup.ParentNode = scenBom;
                    DealWidthComposeGroupProducts(composeGroup, modelList);
                }
            }
            // Loose goods are collected after all cabinets, so within any class their rows come
            // after the cabinet rows, since designList keeps modelList order.
            if (scenBom != null && scenBom.GoodList != null && scenBom.GoodList.GoodList != null)
            {
                foreach (GoodsData goods in scenBom.GoodList.GoodList)
                {
                    DealWidthGoodProduct(goods, modelList);
                }
            }
        }
        /// <summary>
        /// 处理柜体报价明细数据结构
        /// </summary>
        /// <param name="compose"></param>
        /// <param name="modelList"></param>
        public static void DealWidthComposeGroupProducts(ComposeGroup compose, List<ReportDataModel> modelList)
        {
			// Only nodes flagged "1" add a row, but the components below are walked whether or not
			// the cabinet itself is reported, so a cabinet can be left out while its panels still
			// appear.
			if (compose.IsReport == "1" )
			{
				ReportDataModel reportData = new ReportDataModel();
				reportData.ComposeGroup = compose;
				reportData.ComposeId = compose.ID;
				reportData.GroupID = compose.GroupID;
				reportData.SingleId = null;
				reportData.ParentId = null;
				reportData.NodeType = "柜体";
				reportData.GoodsType = compose.GoodsType;
				reportData.SubType = compose.SubType;
				reportData.ObjType = null;
				reportData.OClass = null;
				reportData.DataClass = compose.DataClass;
				reportData.Name = compose.Name;
				reportData.LinkCode = compose.LinkCode;
				reportData.BaseName = compose.BaseName;
				reportData.ColorName = compose.ColorName;
				// Width, Height and Depth are mapped to Length, Width and Thick; createTableData
				// sorts the three numbers before printing, so the order of this mapping does not
				// change the sheet.
				reportData.Length = compose.Width;
				reportData.Width = compose.Height;
				reportData.Thick = compose.Depth;
				reportData.TotalArea = 0.00;
				reportData.UnitName = compose.UnitName;
				reportData.Count = 1;
				// A customer price of 0 falls back to the sales price: CustomerPrice 0 with
				// SealsPrice 350 gives 350, while any non-zero CustomerPrice such as 320 is used
				// as is.
				reportData.Price = compose.CustomerPrice == 0 ? compose.SealsPrice : compose.CustomerPrice;
				reportData.FactoryPrice = compose.FactoryPrice;
				// The cabinet keeps a DiscountRate of 0 as is, unlike the lower levels;
				// createTableData prints a 0 discount as 1 in any case.
				reportData.Discount = compose.DiscountRate;
                reportData.TotalAmounts = Convert.ToDouble(compose.TotalAmounts == null || compose.TotalAmounts == "" ? "0" : compose.TotalAmounts);
				reportData.SplitName = compose.SplitName;
				reportData.CountMode = compose.CountMode;
                reportData.NoStandRate = 1.0;
                reportData.ProcessFee = compose.ProcessFee;
                reportData.MinAmount = compose.MinAmount;
                reportData.AddFeeRate = compose.AddFeeRate;
                reportData.TotalPrice = 0.00;
				modelList.Add(reportData);
			}
            // Each SingleGroup's back link is set before descent because the part, face and box
            // methods read single.ParentNode as the ComposeGroup of their rows.
            foreach (SingleGroup singleGroup in compose.SingleGroupList)
            {
                singleGroup.ParentNode = compose;
                DealWidthSingleGroupProducts(singleGroup, modelList, compose);
            }
        }
        /// <summary>
        /// 处理成品portGoods报价明细数据结构
        ///  <para>修改1：2017年6月29日：由于模型中只有配件，所以暂时不做报价的处理。</para>
        /// </summary>
        /// <param name="goods"></param>
        /// <param name="modelList"></param>
        public static void DealWidthGoodProduct(GoodsData goods, List<ReportDataModel> modelList)
        {
            // Goods without a name or part number, or not flagged "1", add no row at all.
            if (goods.PartsName == null || goods.PartsNumber == null || goods.PartsName == "" || goods.PartsNumber == ""|| goods.IsReport != "1")
            {
                return;
            }
            else
            {
                ReportDataModel reportData = new ReportDataModel();
                reportData.ComposeId = null;
                reportData.GroupID = null;
                reportData.SingleId = null;
                reportData.ParentId = null;
                // Goods rows use the cabinet node type and a fixed goods and sub type, and carry
                // no cabinet, group or parent links.
                reportData.NodeType = "柜体";
                reportData.GoodsType = "成品配饰";
                reportData.SubType = "成品配饰";
                reportData.ObjType = null;
                reportData.Name = goods.PartsName;
                reportData.DataClass = goods.DataClass;
                reportData.LinkCode = goods.PartsNumber;
                // Count is increased rather than assigned, so the row's count is the model's
                // starting Count plus the parsed goods count, with a missing or empty count taken
                // as 1.
                reportData.Count += Double.Parse(goods.Count == null || goods .Count == "" ? "1" : goods .Count );
                if (goods.Size != null && goods.Size != "")
                {

                    // Size is read as three values separated by '*': "600*400*18" yields "600",
                    // "400" and "18"; any other number of pieces leaves the dimensions unassigned.
                    string[] sizes = goods.Size.Split('*');
                    if (sizes.Length == 3)
                    {
                        reportData.Length = sizes[0];
                        reportData.Width = sizes[1];
                        reportData.Thick = sizes[2];
                    }
                }
                reportData.UnitName = goods .UnitName;
                reportData.Price = goods .CustomerPrice==0?goods .SealsPrice :goods.CustomerPrice;
				reportData.FactoryPrice = goods.FactoryPrice;
                reportData.TotalAmounts = Convert.ToDouble(goods.TotalAmounts == null || goods.TotalAmounts == "" ? "0" : goods.TotalAmounts);
                // A zero discount is stored as 1, meaning no reduction, so the total formula does
                // not collapse to the processing fee alone.
                reportData.Discount = goods.DiscountRate != 0 ? goods.DiscountRate : 1;
                reportData.SplitName = goods.SplitName;
				reportData.CountMode = goods.CountMode;
                reportData.NoStandRate = 1.0;
                reportData.ProcessFee = goods.ProcessFee;
                reportData.MinAmount = goods.MinAmount;
                reportData.AddFeeRate = goods.AddFeeRate;
                modelList.Add(reportData);
            }

        }
        /// <summary>
        /// 处理组件报价明细数据结构
        /// </summary>
        /// <param name="single"></param>
        /// <param name="modelList"></param>
        public static void DealWidthSingleGroupProducts(SingleGroup single, List<ReportDataModel> modelList,ComposeGroup compose)
        {
			// A component row links to its own node through SingleId and to its cabinet through
			// ParentId, which holds the cabinet's ID.
			if (single.IsReport == "1")
			{
				ReportDataModel reportData = new ReportDataModel();
				reportData.ComposeGroup = compose;
				reportData.SingleGroup = single;
				reportData.ComposeId = null;
				reportData.GroupID = null;
				reportData.SingleId = single.NodeID;
				reportData.ParentId = compose.ID;
				reportData.NodeType = "组件";
				reportData.GoodsType = single.GoodsType;
				reportData.SubType = single.SubType;
				reportData.ObjType = null;
				reportData.DataClass = single.DataClass;
				reportData.Name = single.Name;
				reportData.LinkCode = single.LinkCode;
				reportData.BaseName = single.BaseName;
				reportData.ColorName = single.ColorName;
				reportData.Length = single.Width;
				reportData.Width = single.Height;
				reportData.Thick = single.Depth;
				reportData.TotalArea = 0.00;
				reportData.UnitName = single.UnitName;
				reportData.Count = 1;
				reportData.Price = single.CustomerPrice == 0 ? single.SealsPrice : single.CustomerPrice;
				reportData.FactoryPrice = single.FactoryPrice;
                reportData.TotalAmounts = Convert.ToDouble(single.TotalAmounts == null || single.TotalAmounts == "" ? "0" : single.TotalAmounts);
                reportData.Discount = single.DiscountRate != 0 ? single.DiscountRate : 1;
                reportData.NoStandRate = 1.0;
				reportData.SplitName = single.SplitName;
				reportData.CountMode = single.CountMode;
                reportData.ProcessFee = single.ProcessFee;
                reportData.MinAmount = single.MinAmount;
                reportData.AddFeeRate = single.AddFeeRate;
                reportData.TotalPrice = 0.00;
				modelList.Add(reportData);
			}
			// Drawers carry an optional face and box; each is visited only when present and
			// flagged "1", and gets its ParentNode set first like the other children.
			if (single.GoodsType == "抽屉")
			{
				if (single.Face != null)
				{
					if (single.Face.IsReport == "1")
					{
						single.Face.ParentNode = single;
						DealWidthFaceProducts(single.Face, modelList, single);
					}
				}
				if (single.Box != null)
				{
					if (single.Box.IsReport == "1")
					{
						single.Box.ParentNode = single;
						DealWidthBoxProducts(single.Box, modelList, single);
					}
				}
			}
			// Parts are visited for every component, drawer or not, so a drawer can contribute its
			// face, its box and its parts.
			foreach (OObject obj in single.ObjectList)
            {
                obj.ParentNode = single;
                DealWidthObjectProducts(obj, modelList, single);
            }
        }
        /// <summary>
        /// 处理部件报价明细数据结构
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="modelList"></param>
        public static void DealWidthObjectProducts(OObject obj, List<ReportDataModel> modelList, SingleGroup single)
        {
			if (obj.IsReport == "1")
			{
				ReportDataModel reportData = new ReportDataModel();
				// The cabinet comes from the back link set in DealWidthComposeGroupProducts; when
				// ParentNode is not a ComposeGroup the "as" cast yields null.
				reportData.ComposeGroup = single.ParentNode as ComposeGroup;
				reportData.SingleGroup = single;
				reportData.OObject = obj;
				reportData.ComposeId = null;
				reportData.GroupID = null;
				reportData.SingleId = null;
				reportData.ObjId = obj.id;
				reportData.ParentId = single.NodeID;
				reportData.NodeType = "部件";
				reportData.GoodsType = null;
				reportData.SubType = null;
				reportData.ObjType = obj.ObjType;
				reportData.DataClass = obj.DataClass;
				reportData.Name = obj.Name;
				reportData.OClass = obj.Oclass;
				reportData.LinkCode = obj.LinkCode;
				// A part without a material lists an empty base name and colour.
				reportData.BaseName = obj.Material != null ? obj.Material.BaseName : "";
				reportData.ColorName = obj.Material != null ? obj.Material.ColorName : "";
				// The first three VarList entries are taken as length, width and thickness in that
				// order; when VarList is null or empty the dimensions are not assigned here.
				if (obj.VarList != null && obj.VarList.Count > 0)
				{
					reportData.Length = obj.VarList[0].Value;
					reportData.Width = obj.VarList[1].Value;
					reportData.Thick = obj.VarList[2].Value;
				}
				reportData.TotalArea = 0.00;
				reportData.UnitName = obj.UnitName;
				// Part counts arrive as text; empty or missing means 1, so "4" gives 4 pieces and
				// "" gives 1.
				reportData.Count = Double.Parse(obj.Count == null || obj.Count == "" ? "1" : obj.Count);
				reportData.Price = obj.CustomerPrice == 0 ? obj.SealsPrice : obj.CustomerPrice;
				reportData.FactoryPrice = obj.FactoryPrice;
                reportData.TotalAmounts = Convert.ToDouble(obj.TotalAmounts == null || obj.TotalAmounts == "" ? "0" : obj.TotalAmounts);
                reportData.Discount = obj.DiscountRate != 0 ? obj.DiscountRate : 1;
                reportData.NoStandRate = 1.0;
                reportData.SplitName = obj.SplitName;
				reportData.CountMode = obj.CountMode;
                reportData.ProcessFee = obj.ProcessFee;
                reportData.MinAmount = obj.MinAmount;
                reportData.AddFeeRate = obj.AddFeeRate;
                // The price memo is set only on part rows, and createTableData writes it to the
                // remarks column.
                reportData.PriceMemo = obj.PriceMemo;
                reportData.TotalPrice = 0.00;
				modelList.Add(reportData);
			}
        }
        /// <summary>
        /// 处理抽屉面板报价明细数据结构
        /// </summary>
        /// <param name="face"></param>
        /// <param name="modelList"></param>
		public static void DealWidthFaceProducts(Face face, List<ReportDataModel> modelList, SingleGroup single)
		{
			// Face rows take their dimensions from the face itself rather than from a VarList and
			// carry no link code, so outside the "1、柜身板" class their code column shows no code.
			if (face.IsReport == "1")
			{
				ReportDataModel reportData = new ReportDataModel();
				reportData.ComposeGroup = single.ParentNode as ComposeGroup;
				reportData.SingleGroup = single;
				reportData.Face = face;
				reportData.ComposeId = null;
				reportData.GroupID = null;
				reportData.SingleId = null;
				reportData.ObjId = null;
				reportData.ParentId = single.NodeID;
				reportData.NodeType = "部件";
				reportData.GoodsType = null;
				reportData.SubType = null;
				reportData.ObjType = null;
				reportData.DataClass = face.DataClass;
				reportData.Name = face.Name;
				reportData.OClass = null;
				reportData.LinkCode = null;
				reportData.BaseName = face.BaseName;
				reportData.ColorName = face.ColorName;
				reportData.Length = face.Width;
				reportData.Width = face.Height;
				reportData.Thick = face.Depth;
				reportData.TotalArea = 0.00;
				reportData.UnitName = face.UnitName;
				reportData.Count = 1;
				reportData.Price = face.CustomerPrice == 0 ? face.SealsPrice : face.CustomerPrice;
				reportData.FactoryPrice = face.FactoryPrice;
                reportData.TotalAmounts = Convert.ToDouble(face.TotalAmounts == null || face.TotalAmounts == "" ? "0" : face.TotalAmounts);
                reportData.Discount = face.DiscountRate != 0 ? face.DiscountRate : 1;
                reportData.NoStandRate = 1.0;
                reportData.SplitName = face.SplitName;
				reportData.CountMode = face.CountMode;
                reportData.ProcessFee = face.ProcessFee;
                reportData.MinAmount = face.MinAmount;
                reportData.AddFeeRate = face.AddFeeRate;
                reportData.TotalPrice = 0.00;
				modelList.Add(reportData);
			}
		}
        /// <summary>
		/// 处理抽屉箱体报价明细数据结构
		/// </summary>
		/// <param name="box"></param>
		/// <param name="modelList"></param>
		public static void DealWidthBoxProducts(Box box, List<ReportDataModel> modelList, SingleGroup single)
		{
			// Box rows follow the same pattern as face rows, with dimensions, material and prices
			// taken from the box node.
			if (box.IsReport == "1")
			{
				ReportDataModel reportData = new ReportDataModel();
				reportData.ComposeGroup = single.ParentNode as ComposeGroup;
				reportData.SingleGroup = single;
				reportData.Box = box;
				reportData.ComposeId = null;
				reportData.GroupID = null;
				reportData.SingleId = null;
				reportData.ObjId = null;
				reportData.ParentId = single.NodeID;
				reportData.NodeType = "部件";
				reportData.GoodsType = null;
				reportData.SubType = null;
				reportData.ObjType = null;
				reportData.DataClass =box.DataClass;
				reportData.Name = box.Name;
				reportData.OClass = null;
				reportData.LinkCode = null;
				reportData.BaseName =box.BaseName;
				reportData.ColorName = box.ColorName;
				reportData.Length = box.Width;
				reportData.Width = box.Height;
				reportData.Thick = box.Depth;
				reportData.TotalArea = 0.00;
				reportData.UnitName = box.UnitName;
				reportData.Count = 1;
				reportData.Price = box.CustomerPrice == 0 ? box.SealsPrice : box.CustomerPrice;
				reportData.FactoryPrice = box.FactoryPrice;
                reportData.TotalAmounts = Convert.ToDouble(box.TotalAmounts == null || box.TotalAmounts == "" ? "0" : box.TotalAmounts);
                reportData.Discount = box.DiscountRate != 0 ? box.DiscountRate : 1;
                reportData.NoStandRate = 1.0;
                reportData.SplitName = box.SplitName;
				reportData.CountMode = box.CountMode;
                reportData.ProcessFee = box.ProcessFee;
                reportData.MinAmount = box.MinAmount;
                reportData.AddFeeRate = box.AddFeeRate;
                reportData.TotalPrice = 0.00;
				modelList.Add(reportData);
			}
		}
	
        #endregion


		#region excel模板

		/// <summary>
		/// 创建定制报价模板
		/// </summary>
		/// <param name="sceneBom">场景BOM数据结构</param>
		/// <param name="orderInfo">订单数据模型</param>
		public static void creatExcelOfferSTemplate(SceneBOM sceneBom, OrderInfoDataModel orderInfo)
		{
			// The retail sheet is created before the supply sheet, so the tabs appear in that
			// order; createTableData tells the two apart only by the name "供货报价明细".
			var workbook = new HSSFWorkbook();
			var sheet1 = workbook.CreateSheet("零售报价明细");
			var sheet2 = workbook.CreateSheet("供货报价明细");
			FileStream fs = null;
			// The styles must exist in this workbook before either sheet assigns them.
			initSheetFonts(workbook);
			try
			{
				sheet1.DisplayGridlines = false;
				createExcelSheetCustom(sheet1, sceneBom, orderInfo);
				sheet2.DisplayGridlines = false;
				// The supply sheet is built from the same BOM a second time;
				// DealWidthSceneBOMProducts creates fresh ReportDataModel objects on each pass, so
				// counts folded in place for the retail sheet are not added again.
				createExcelSheetCustom(sheet2, sceneBom, orderInfo);
				SetFooter(sheet1);
				SetFooter(sheet2);
				// The file goes to excel\定制家居报价.xls under the startup folder; FileMode.Create
				// replaces an earlier export, and CreateDirectory does nothing when the folder
				// already exists.
				String filepath = Path.Combine(System.Windows.Forms.Application.StartupPath, "excel", "定制家居报价.xls");
				Directory.CreateDirectory(Path.GetDirectoryName(filepath));
				fs = new FileStream(filepath, FileMode.Create);
				workbook.Write(fs);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				// The stream is closed before the workbook is disposed, and both steps run even
				// when building or writing throws.
				if (fs != null)
				{
					fs.Close();
				}
				if (workbook != null)
				{
					((IDisposable)workbook).Dispose();//一般情况下，我们手动Dispose()就会调用析构函数。但是在我们没有机会这样做的情况下，比如说，你的对象是生成在系统的垃圾回收堆上，你没有办法或没有机会执行Dispose()操作。 
				}
			}
		}

		/// <summary>
		/// 创建个人报价模板
		/// </summary>
		/// <param name="sceneBom">场景BOM数据结构</param>
		/// <param name="orderInfo">订单数据模型</param>
		public static void createExcelOfferSTemplateStaff(SceneBOM sceneBom, OrderInfoDataModel orderInfo)
		{
			// Same flow as creatExcelOfferSTemplate with only the retail sheet, written to the
			// same path, so this export replaces a two-sheet file from an earlier call.
			var workbook = new HSSFWorkbook();
			var sheet1 = workbook.CreateSheet("零售报价明细");
			sheet1.DisplayGridlines = false;
			FileStream fs = null;
			initSheetFonts(workbook);

			try
			{
				sheet1.DisplayGridlines = false;
				createExcelSheetCustom(sheet1, sceneBom, orderInfo);
				SetFooter(sheet1);
				string filepath = Path.Combine(System.Windows.Forms.Application.StartupPath, "excel", "定制家居报价.xls");
				Directory.CreateDirectory(Path.GetDirectoryName(filepath));
				fs = new FileStream(filepath, FileMode.Create);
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
					((IDisposable)workbook).Dispose();//一般情况下，我们手动Dispose()就会调用析构函数。但是在我们没有机会这样做的情况下，比如说，你的对象是生成在系统的垃圾回收堆上，你没有办法或没有机会执行Dispose()操作。 
				}
			}
		}


        #region 创建sheet样式

        /// <summary>
        /// 创建定制家居报价sheet
        /// </summary>
        /// <param name="sheet">excel的sheet对象</param>
        /// <param name="sceneBom">场景BOM数据结构</param>
        /// <param name="orderInfo">订单数据模型</param>
        private static void createExcelSheetCustom(ISheet sheet, SceneBOM sceneBom, OrderInfoDataModel orderInfo)
		{
			try
			{
				// The default width is 10 characters; column A's width of 512 units (two
				// characters) is replaced when createDataTableHeadRow sets all fifteen widths.
				sheet.DefaultColumnWidth = 10;
				sheet.SetColumnWidth(0, 512);

				// This call order fixes the layout: caption at row index 0, order details at 1 to
				// 5, header rows at 6 and 7, so the first class row is index 8, Excel row 9, where
				// the grand total's SUM range starts.
				createTableCaption(sheet);       //创建标题

				createTableTheOrder(sheet, orderInfo);   //创建单据内容

				createDataTableHeadRow(sheet);		//创建数据结构的头部

				// A fresh list per sheet; CreateCompareData later changes counts on these objects
				// in place.
				List<ReportDataModel> modelList = new List<ReportDataModel>();      //所有系统算出来的数据的列表
				DealWidthSceneBOMProducts(sceneBom, modelList);             //从系统的scene  bom中获取到所有的列表             

				// Class names are sorted as text and made distinct, so numbered names such as
				// "1、柜身板" and "2、门板" come out in number order; rows with a null or empty DataClass
				// are left out of the sheet.
				List<String> designAreaList = modelList.Where(a => a.DataClass != null && a.DataClass != "").OrderBy(a => a.DataClass).Select(a => a.DataClass).Distinct().ToList();  //设计大类的字符串  ！=null表示不为空的数据结构
				foreach (String designArea in designAreaList)
				{
					if (designArea == null)
					{
						continue;
					}


					// The class row index is kept so the subtotal can sum from this row down to
					// the last item of the class.
					int locateRowAreaIndex = sheet.LastRowNum + 1;      //定位行,用于在表格中标识这一部分
					IRow areaRow = sheet.CreateRow(locateRowAreaIndex);
					createTableDesignArea(areaRow, designArea);   //创建大类名列表

					List<ReportDataModel> designList = modelList.Where(a => a.DataClass == designArea).ToList();  //未经处理的分拣列表
					// Numbering restarts at 1 in each class.
					int rowIndex = 1;          //序号计数器
					List<ReportDataModel> newDesignList = new List<ReportDataModel>();		//二次分拣列表
					#region 设计列表处理

					// Only the eight listed class names are folded into newDesignList; a class
					// with any other name still gets its header row and a subtotal, but no item
					// rows.
					switch (designArea)
					{
						case "1、柜身板":
							CreateCompareData(designList, newDesignList);
							break;
						case "2、门板":
							CreateCompareData(designList, newDesignList);
							break;
						case "3、铝框平开门":
							CreateCompareData(designList, newDesignList);
							break;
						case "4、趟门":
							CreateCompareData(designList, newDesignList);
							break;
						case "5、装饰件":
							CreateCompareData(designList, newDesignList);
							break;
						case "6、五金配件":
							CreateCompareData(designList, newDesignList);
							break;
						case "7、功能件":
							CreateCompareData(designList, newDesignList);
							break;
						case "8、成品":
							CreateCompareData(designList, newDesignList);
							break;
						default:
							break;
					}           //将没有经过二次分拣的制费列表，放到有经过二次分拣的列表中去
					#endregion

					foreach (ReportDataModel model in newDesignList)
					{
						// Each item row is appended directly below the previous one, which
						// createTableData relies on when it reads LastRowNum as the row's own
						// index in its formulas.
						IRow ofsRow = sheet.CreateRow(sheet.LastRowNum + 1);
						createTableData(ofsRow, model, rowIndex);     //创建数据列表
						rowIndex++;
					}
					// Example: a class row at index 8 with items at 9 and 10 puts the subtotal at
					// 11, summing N9:N11.
					createProductsubtotalRow(sheet, 0, locateRowAreaIndex);       //小计函数
				}

				// The grand total follows all classes, and the signature tail comes after it.
				createComposesubtotalRow(sheet);         //合计函数
				createTableReportTail(sheet, orderInfo);

			}
			catch (Exception ex)
			{
				throw ex;
			}

		}
		/// <summary>
		/// 填充设计区域列表
		/// </summary>
		/// <param name="row">区域行NPOI元素</param>
		/// <param name="designArea">设计区域名称</param>
		public static void createTableDesignArea(IRow row, string designArea)
		{
			try
			{
				//填充样式
				row.HeightInPoints = 23;
				// All fifteen cells get the bordered style so the merged region draws a full
				// frame.
				for (int i = 0; i < ColCount; i++)
				{
					ICell cell = row.CreateCell(i);
					cell.CellStyle = ExcelTemplate.AreaLeftStyle;
				}

				//合并单元格
				ICell areaNameCell = row.GetCell(0);
				areaNameCell.SetCellValue(designArea);
				// LastRowNum is this row's index only because the caller created it as the newest
				// row of the sheet; called on an earlier row, the merge would land on the last row
				// instead.
				int locateRowAreaIndex = row.Sheet.LastRowNum;      //定位行,用于在表格中标识这一部分
				row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(locateRowAreaIndex, locateRowAreaIndex, 0, ColCount - 1));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// 填充无需二次分拣的零售报价列表
		/// </summary>
		/// <param name="row">数据行NPOI元素</param>
		/// <param name="ofsData">组件报价对于的数据信息</param>
		public static void createTableData(IRow row, ReportDataModel ofsData, int index)
		{
			try
			{
				//样式
				row.HeightInPoints = 23;
				// err gathers every reason the row lacks a usable quote and is applied to the
				// whole row at the end, once all cells exist.
				bool err = false;


				ICell indexCell = row.CreateCell(0);
				indexCell.CellStyle = Style;
				indexCell.SetCellValue(index);


				ICell nameCell = row.CreateCell(1);
				nameCell.CellStyle = Style;
				nameCell.SetCellValue(ofsData.Name);


				ICell dataClassCell = row.CreateCell(2);
				dataClassCell.CellStyle = Style;
				// The "1、柜身板" class shows the board material in the code column; every other class
				// shows the link code.
				if (ofsData.DataClass == "1、柜身板")
				{
					dataClassCell.SetCellValue(ofsData.BaseName);
				}
				else
				{
					dataClassCell.SetCellValue(ofsData.LinkCode);
				}



				ICell colorCell = row.CreateCell(3);
				colorCell.CellStyle = Style;
				colorCell.SetCellValue(ofsData.ColorName);


				ICell lengthCell = row.CreateCell(4);
				lengthCell.CellStyle = Style;
				ICell widthCell = row.CreateCell(5);
				widthCell.CellStyle = Style;
				ICell thickCell = row.CreateCell(6);
				thickCell.CellStyle = Style;
				// Sizes are parsed, sorted and returned largest first, so a part stored as 18, 600
				// and 2000 shows 2000, 600 and 18 in columns E, F and G; a size of 0 prints as
				// blank.
				SpecDataModel ofsSize = orderSpecSize(ofsData.Length, ofsData.Width, ofsData.Thick);
				string ofsSizeWidth = DealWidthFloat(ofsSize.Width);
				string ofsSizeHeight = DealWidthFloat(ofsSize.Height);
				string ofsSizeDepth = DealWidthFloat(ofsSize.Depth);
				lengthCell.SetCellValue(ofsSizeWidth == "0" ? "" : ofsSizeWidth);
				widthCell.SetCellValue(ofsSizeHeight == "0" ? "" : ofsSizeHeight);
				thickCell.SetCellValue(ofsSizeDepth == "0" ? "" : ofsSizeDepth);


				ICell unitCell = row.CreateCell(7);
				unitCell.CellStyle = Style;
				unitCell.SetCellValue(ofsData.UnitName);


				ICell CountCell = row.CreateCell(8);
				CountCell.CellStyle = Style;
				double number = ofsData.Count;
				CountCell.SetCellValue(number);

				ICell areaCell = row.CreateCell(9);
				if (row.Sheet.SheetName == "供货报价明细")
				{
					areaCell.CellStyle = ValueStyle4;
					//小数
				}
				else
				{
					areaCell.CellStyle = ValueStyle4;
					//小数
				}
                // Area pricing applies when the unit name contains "平方" or the count mode is
                // "按面积计算"; the same test picks the area formula for the total below.
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode=="按面积计算")
                {

                    if (ofsData.TotalAmounts != 0)
                    {

                        // The area is fixed when the sheet is built, as a constant inside ROUND,
                        // with the minimum applied per piece: TotalAmounts 0.3, MinAmount 0.5 and
                        // 2 pieces give ROUND(1,4), while 0.8 per piece gives ROUND(1.6,4).
                        areaCell.CellFormula = "ROUND(" + ((ofsData.TotalAmounts < ofsData.MinAmount ? ofsData.MinAmount : ofsData.TotalAmounts) * number).ToString() + ",4)";
                    }
                    else
                    {
                        // A zero area marks the row as unquoted and puts 100 in the area cell,
                        // which the area total formula then multiplies.
                        err = true;
                        areaCell.SetCellValue(100);
                    }
                }
                else {
                    // Rows not priced by area leave the area column as empty text.
                    areaCell.SetCellValue("");
                }
                ICell priceCell = row.CreateCell(10);
				if (row.Sheet.SheetName == "供货报价明细")
				{
					priceCell.CellStyle = PriceStyle2;
					// The supply sheet prices from FactoryPrice, with AddFeeRate added on top as a
					// percentage through the factor 1 + AddFeeRate / 100.
					priceCell.SetCellValue((double)(ofsData.FactoryPrice) * (1 + ofsData.AddFeeRate / 100));
					// The error flag is also set here from the price. A price of 999999 or
					// 0 means the item has no quote.
					err = err || ofsData.FactoryPrice == 999999 || ofsData.FactoryPrice == 0;   //金额为999999或0表示无报价
				}
				else
				{

					priceCell.CellStyle = PriceStyle2;
					// The retail sheet uses Price, which the DealWidth methods took from the
					// customer price or, when that is 0, the sales price.
					priceCell.SetCellValue((double)(ofsData.Price) * (1 + ofsData.AddFeeRate / 100));
                    err = err || ofsData.Price == 999999 || ofsData.Price == 0;   //金额为999999或0表示无报价
				}



				ICell NoCell = row.CreateCell(11);
				NoCell.CellStyle = ValueStyle;
				// A non-standard rate of 0 prints as 1 so the product stays neutral; the DealWidth
				// methods always set 1.0.
				NoCell.SetCellValue(ofsData.NoStandRate == 0 ? 1 : ofsData.NoStandRate);


				ICell discountCell = row.CreateCell(12);
				discountCell.CellStyle = ValueStyle2;
				// A discount of 0 prints as 1, meaning no reduction.
				discountCell.SetCellValue(ofsData.Discount == 0 ? 1 : ofsData.Discount);


				ICell TotalCell = row.CreateCell(13);
				// The supply total is displayed in whole yuan and the retail total with two
				// decimals; only the display format differs.
				if (row.Sheet.SheetName == "供货报价明细")
				{
					TotalCell.CellStyle = ExcelTemplate.PriceStyle;
				}
				else
				{
					TotalCell.CellStyle = ExcelTemplate.PriceStyle2;
				}
				//公式编辑
				double processFee = ofsData.ProcessFee;
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode == "按面积计算")
                {
                    // Area rows: area × price × rate × discount + fee; J 1.6, K 220, L 1 and M 0.9
                    // with a fee of 0 give 316.8.
                    TotalCell.CellFormula = "J" + (row.Sheet.LastRowNum + 1) + "*" + "K" + (row.Sheet.LastRowNum + 1) + "*" + "L" + (row.Sheet.LastRowNum + 1) + "*" + "M" + (row.Sheet.LastRowNum + 1)+"+"+ processFee;
                }
                else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                {
                    // Metre rows read the longest sorted size in column E as millimetres: 2400 in
                    // E, 3 pieces, price 50, rate 1 and discount 1 give 2.4 × 3 × 50 = 360 plus
                    // the fee.
                    TotalCell.CellFormula = "(" + "E" + (row.Sheet.LastRowNum + 1) + "/" + "1000.0" + ")" + "*" + "I" + (row.Sheet.LastRowNum + 1) + "*" + "K" + (row.Sheet.LastRowNum + 1) + "*" + "L" + (row.Sheet.LastRowNum + 1) + "*" + "M" + (row.Sheet.LastRowNum + 1) + "+" + processFee;
                }
				else
				{
					// Every other row: pieces × price × rate × discount + fee.
					TotalCell.CellFormula = "I" + (row.Sheet.LastRowNum + 1) + "*" + "K" + (row.Sheet.LastRowNum + 1) + "*" + "L" + (row.Sheet.LastRowNum + 1) + "*" + "M" + (row.Sheet.LastRowNum + 1)+"+" + processFee;
				}


				ICell remarkCell = row.CreateCell(14);
				remarkCell.SetCellValue(ofsData.PriceMemo);
                // The remarks cell is kept as text whether or not a memo exists.
                remarkCell.SetCellType(CellType.String);
                remarkCell.CellStyle = Style;


				// The error style replaces the style of every created cell in the row, number and
				// currency formats included, and the remark is overwritten with the no-quote text,
				// replacing any price memo.
				if (err)
				{
					SetErrorStyle(row);
					remarkCell.SetCellValue("产品无报价");
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// 创建定制家居报价头部
		/// </summary>
		/// <param name="sheet">Excel的sheet对象</param>
		private static void createTableCaption(ISheet sheet)
		{
			try
			{

				// Row 0 is the 84-point caption band; columns A to B are merged for the picture
				// and C to O for the title text.
				IRow row = sheet.CreateRow(0);
				row.HeightInPoints = 84;
				for (int i = 0; i < ColCount; i++)
				{
					ICell cell = row.CreateCell(i);
					cell.CellStyle = ExcelTemplate.CaptiongStyle;

				}
				// The drawing container is created for every caption, whether or not a picture
				// file is found.
				IDrawing patriarch = row.Sheet.CreateDrawingPatriarch();
				if (File.Exists(ExcelTemplate.InstallPath))
				{
					// The picture is read from disk again for each sheet and added to the workbook
					// as JPEG picture data.
					byte[] bytes = System.IO.File.ReadAllBytes(ExcelTemplate.InstallPath);
					int pictureIdx = row.Sheet.Workbook.AddPicture(bytes, PictureType.JPEG);
					// The anchor runs from 310/1023 of the way into column A to 713/1023 into
					// column B, over the full height of row 0 (0 to 255), so the picture stays
					// inside the merged A–B cell.
					HSSFClientAnchor anchor = new HSSFClientAnchor(310, 0, 713, 255, 0, 0, 1, 0);
					IPicture pict = patriarch.CreatePicture(anchor, pictureIdx);
				}

				// The title goes in column C, the first cell of the C to O merge.
				ICell nameCell = row.GetCell(2);
				nameCell.SetCellValue("明岚定制家居报价单");
				sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 0, 1));
				sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 2, ColCount - 1));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// 创建空白列表
		/// </summary>
		/// <param name="row">空白行的NPOI元素</param>
		private static void createTableEmptyRow(IRow row)
		{
			try
			{
				// A 10-point spacer row with blank, unstyled cells merged across the full width.
				row.HeightInPoints = 10;
				for (int i = 0; i < ColCount; i++)
				{
					ICell cell = row.CreateCell(i);
				}
				int locateRowAreaIndex = row.Sheet.LastRowNum;      //定位行,用于在表格中标识这一部分
				row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(locateRowAreaIndex, locateRowAreaIndex, 0, ColCount - 1));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// 创建空白数据列表
		/// </summary>
		/// <param name="row">空白数据列表行的NPOI元素</param>
		private static void createTableEmptyDataRow(IRow row)
		{
			try
			{
				// A blank 23-point row with the bordered item style, used as the spacer before the
				// signature rows.
				row.HeightInPoints = 23;
				for (int i = 0; i < ColCount; i++)
				{
					ICell cell = row.CreateCell(i);
					cell.CellStyle = Style;
				}

			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// 创建数据类表头部
		/// </summary>
		/// <param name="sheet"></param>
		private static void createDataTableHeadRow(ISheet sheet)
		{
			try
			{
				//样式
				int rowIndex1 = sheet.LastRowNum + 1;            //生成数据列中的第一行
				// Both header rows are appended below the order block, at indices 6 and 7 when the
				// rows above are in place.
				IRow row1 = sheet.CreateRow(rowIndex1);
				int rowIndex2 = sheet.LastRowNum + 1;            //生成数据列中的第二行
				IRow row2 = sheet.CreateRow(rowIndex2);
				row1.HeightInPoints = 20;
				row2.HeightInPoints = 20;
				for (int i = 0; i < ColCount; i++)
				{
					ICell cell1 = row1.CreateCell(i);
					ICell cell2 = row2.CreateCell(i);
					cell1.CellStyle = SheetHeadStyle;
					cell2.CellStyle = SheetHeadStyle;
				}
				// Widths are in 1/256 of a character, so 2560 is 10 characters, 4608 is 18, 6400
				// is 25 and 1536 is 6.
				row1.Sheet.SetColumnWidth(0, 2560);
				row1.Sheet.SetColumnWidth(1, 4608);
				row1.Sheet.SetColumnWidth(2, 4608);
				row1.Sheet.SetColumnWidth(3, 6400);
				row1.Sheet.SetColumnWidth(4, 1536);
				row1.Sheet.SetColumnWidth(5, 1536);
				row1.Sheet.SetColumnWidth(6, 1536);
				row1.Sheet.SetColumnWidth(7, 3840);
				row1.Sheet.SetColumnWidth(8, 2048);
				row1.Sheet.SetColumnWidth(9, 2560);
				row1.Sheet.SetColumnWidth(10, 3840);
				row1.Sheet.SetColumnWidth(11, 3840);
				row1.Sheet.SetColumnWidth(12, 3072);
				row1.Sheet.SetColumnWidth(13, 3840);
				row1.Sheet.SetColumnWidth(14, 3840);
				//头部
				ICell indexCell1 = row1.GetCell(0);
				indexCell1.SetCellValue("序号");
				// Every column except the size block spans both header rows; the size heading
				// spans E to G on the first row, and the second row holds length, width and
				// thickness under it.
				row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 0, 0));
				ICell nameCell1 = row1.GetCell(1);
				nameCell1.SetCellValue("单元名称");
				row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 1, 1));

				ICell modelNumCell1 = row1.GetCell(2);
				modelNumCell1.SetCellValue("工艺编码/型号");
				row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 2, 2));

				ICell flowerCell1 = row1.GetCell(3);
				flowerCell1.SetCellValue("花色");
				row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 3, 3));

				ICell specCell1 = row1.GetCell(4);
				specCell1.CellStyle = SheetHeadStyle;
				specCell1.SetCellValue("规格（mm）");

				ICell lengthCell2 = row2.GetCell(4);
				lengthCell2.SetCellValue("长");
				ICell widthCell2 = row2.GetCell(5);
				widthCell2.SetCellValue("宽");
				ICell thickCell2 = row2.GetCell(6);
				thickCell2.CellStyle = SheetHeadStyle;
				thickCell2.SetCellValue("厚");
				row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex1, 4, 6));

				ICell unitCell1 = row1.GetCell(7);
				unitCell1.SetCellValue("计价单位");
				row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 7, 7));

				ICell countCell1 = row1.GetCell(8);
				countCell1.SetCellValue("件数");
				row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 8, 8));

				ICell areaCell1 = row1.GetCell(9);
				areaCell1.SetCellValue("总面积");
				row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 9, 9));

				ICell priceCell1 = row1.GetCell(10);
				priceCell1.SetCellValue("零售价");
				row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 10, 10));

				ICell NoStandCell1 = row1.GetCell(11);
				NoStandCell1.SetCellValue("非标系数");
				row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 11, 11));

				ICell discountCell1 = row1.GetCell(12);
				discountCell1.SetCellValue("折扣");
				row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 12, 12));

				ICell CountMoneyCell1 = row1.GetCell(13);
				CountMoneyCell1.SetCellValue("结算金额");
				row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 13, 13));

				ICell remarkCell1 = row1.GetCell(14);
				remarkCell1.SetCellValue("备注");
				row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 14, 14));

			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// 小计函数
		/// </summary>
		/// <param name="sheet">excel中的sheet</param>
		/// <param name="totalPrice">总合</param>
		/// <param name="startIndex">开始索引</param>
		private static void createProductsubtotalRow(ISheet sheet, float totalPrice, int startIndex)
		{
			try
			{
				// The subtotal row merges columns A to L into one blank cell, puts the label in M
				// and the sum in N.
				int rowIndex = sheet.LastRowNum + 1;
				IRow row = sheet.CreateRow(rowIndex);
				row.HeightInPoints = 23;
				for (int i = 0; i < ColCount; i++)
				{
					ICell cell = row.CreateCell(i);
					cell.CellStyle = ExcelTemplate.Style;
				}
				row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 0, 11));
				ICell nameCell = row.GetCell(12);
				nameCell.SetCellValue("小计");
				ICell moneyCell = row.GetCell(13);

				// startIndex is the 0-based class row, so startIndex + 1 is its Excel number, and
				// rowIndex, this row's 0-based index, is the Excel number of the last item above;
				// the range runs from the class header down to the last item.
				String mony = "SUM(N" + (startIndex + 1) + ":N" + (rowIndex) + ")";
				moneyCell.CellStyle = PriceStyle2;
				moneyCell.CellFormula = mony;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// 大类列表合计函数
		/// </summary>
		/// <param name="sheet">excel中的sheet</param>
		private static void createComposesubtotalRow(ISheet sheet)
		{
			try
			{
				int rowIndex = sheet.LastRowNum + 1;
				// The grand total row uses the bold header style and merges A to C for the label
				// and D to O for the amount.
				IRow row = sheet.CreateRow(rowIndex);
				row.HeightInPoints = 23;
				for (int i = 0; i < ColCount; i++)
				{
					ICell cell = row.CreateCell(i);
					cell.CellStyle = ExcelTemplate.SheetHeadStyle;
				}
				row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 0, 2));
				row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 3, ColCount - 1));

				ICell nameCell = row.GetCell(0);
				nameCell.SetCellValue("合计");
				ICell moneyCell = row.GetCell(3);

				// The range from N9, the first row after the fixed header block, up to the row
				// above counts every item once and every class subtotal once, and each subtotal
				// equals its items, so halving gives the grand total: items 100 and 200 with
				// subtotal 300 sum to 600, shown as 300.
				String mony = "SUM(N9" + ":N" + (rowIndex) + ")/2";
				moneyCell.CellStyle = PriceStyle2;
				moneyCell.CellFormula = mony;

			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// 合同报价头部
		/// 2017年6月7日 修改 报价信息和客户信息合并，删除备注
		/// </summary>
		/// <param name="sheet">Excel的Sheet对象</param>
		/// <param name="orderInfo">订单数据模型</param>
		private static void createTableTheOrder(ISheet sheet, OrderInfoDataModel orderInfo)
		{
			try
			{
				// Rows 1 to 5 are created with all fifteen bordered cells before any label is
				// written, so every merged region has a styled cell under each column.
				for (int j = 1; j < 6; j++)
				{
					IRow row = sheet.CreateRow(j);
					for (int i = 0; i < ColCount; i++)
					{
						ICell cell = row.CreateCell(i);
						cell.CellStyle = ExcelTemplate.Style;
					}
				}
				// Each info row pairs a label merged over two columns with a value merged over the
				// next ones; rows 1 and 2 hold three pairs (A–B/C–D, E–F/G–I, J–K/L–O), rows 3 to
				// 5 hold two (A–B/C–I, J–K/L–O).
				IRow orderTotalRow = sheet.GetRow(1);
				orderTotalRow.HeightInPoints = 23;
				ICell orderTotalNameCell = orderTotalRow.GetCell(0);
				orderTotalNameCell.SetCellValue("订单号：");
				orderTotalNameCell.CellStyle = ExcelTemplate.Style;
				ICell orderTotalValueCell = orderTotalRow.GetCell(2);
				orderTotalValueCell.CellStyle = ExcelTemplate.Style;
				orderTotalValueCell.SetCellValue(orderInfo.OrderNumber);
				ICell customerNameCell = orderTotalRow.GetCell(4);
				customerNameCell.CellStyle = ExcelTemplate.Style;
				customerNameCell.SetCellValue("客户姓名：");
				ICell customerNameValueCell = orderTotalRow.GetCell(6);
				customerNameValueCell.CellStyle = ExcelTemplate.Style;
				customerNameValueCell.SetCellValue(orderInfo.CustomerName);
				ICell orderDateCell = orderTotalRow.GetCell(9);
				orderDateCell.CellStyle = ExcelTemplate.Style;
				orderDateCell.SetCellValue("订货日期：");
				ICell orderDateValueCell = orderTotalRow.GetCell(11);
				orderDateValueCell.CellStyle = ExcelTemplate.Style;
				// Fields with no source in the order model are written as empty text for filling
				// in by hand.
				orderDateValueCell.SetCellValue("");
				orderTotalRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 0, 1));
				orderTotalRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 2, 3));
				orderTotalRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 4, 5));
				orderTotalRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 6, 8));
				orderTotalRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 9, 10));
				orderTotalRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 11, 14));

				IRow contactTelRow = sheet.GetRow(2);
				contactTelRow.HeightInPoints = 23;
				ICell contactTelCell = contactTelRow.GetCell(0);
				contactTelCell.SetCellValue("经销商电话：");
				contactTelCell.CellStyle = ExcelTemplate.Style;
				ICell contactTelValueCell = contactTelRow.GetCell(2);
				contactTelValueCell.CellStyle = ExcelTemplate.Style;
				contactTelValueCell.SetCellValue("");
				ICell cutomernTelCell = contactTelRow.GetCell(4);
				cutomernTelCell.CellStyle = ExcelTemplate.Style;
				cutomernTelCell.SetCellValue("客户电话：");
				ICell cutomernTelValueCell = contactTelRow.GetCell(6);
				cutomernTelValueCell.CellStyle = ExcelTemplate.Style;
				cutomernTelValueCell.SetCellValue(orderInfo.CustomerPhone);
				ICell ExpectDateCell = contactTelRow.GetCell(9);
				ExpectDateCell.CellStyle = ExcelTemplate.Style;
				ExpectDateCell.SetCellValue("交货日期：");
				ICell ExpectDateValueCell = contactTelRow.GetCell(11);
				ExpectDateValueCell.CellStyle = ExcelTemplate.Style;
				ExpectDateValueCell.SetCellValue("");
				contactTelRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 0, 1));
				contactTelRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 2, 3));
				contactTelRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 4, 5));
				contactTelRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 6, 8));
				contactTelRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 9, 10));
				contactTelRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 11, 14));

				IRow customerAddress = sheet.GetRow(3);
				customerAddress.HeightInPoints = 23;
				ICell customerAddressCell = customerAddress.GetCell(0);
				customerAddressCell.CellStyle = ExcelTemplate.Style;
				customerAddressCell.SetCellValue("客户地址：");
				ICell customerAddressValueCell = customerAddress.GetCell(2);
				customerAddressValueCell.CellStyle = ExcelTemplate.Style;
				customerAddressValueCell.SetCellValue(orderInfo.CustomerAddress);
				ICell designerCell = customerAddress.GetCell(9);
				designerCell.CellStyle = ExcelTemplate.Style;
				designerCell.SetCellValue("设计师电话：");
				ICell designerValueCell = customerAddress.GetCell(11);
				designerValueCell.CellStyle = ExcelTemplate.Style;
				designerValueCell.SetCellValue(orderInfo.DesignerTel);
				customerAddress.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 0, 1));
				customerAddress.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 2, 8));
				customerAddress.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 9, 10));
				customerAddress.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 11, 14));

				IRow storeTelRowAddress = sheet.GetRow(4);
				storeTelRowAddress.HeightInPoints = 23;
				ICell storeTelCell = storeTelRowAddress.GetCell(0);
				storeTelCell.CellStyle = ExcelTemplate.Style;
				storeTelCell.SetCellValue("专卖店地址：");
				ICell storeTelValueCell = storeTelRowAddress.GetCell(2);
				storeTelValueCell.CellStyle = ExcelTemplate.Style;
				storeTelValueCell.SetCellValue("");
				ICell producRoomCell = storeTelRowAddress.GetCell(9);
				producRoomCell.CellStyle = ExcelTemplate.Style;
				producRoomCell.SetCellValue("产品空间：");
				ICell producRoomValueCell = storeTelRowAddress.GetCell(11);
				producRoomValueCell.CellStyle = ExcelTemplate.Style;
				producRoomValueCell.SetCellValue("");
				storeTelRowAddress.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 0, 1));
				storeTelRowAddress.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 2, 8));
				storeTelRowAddress.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 9, 10));
				storeTelRowAddress.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 11, 14));

				IRow productNameRow = sheet.GetRow(5);
				productNameRow.HeightInPoints = 23;
				ICell productNameCell = productNameRow.GetCell(0);
				productNameCell.CellStyle = ExcelTemplate.Style;
				productNameCell.SetCellValue("产品名称：");
				ICell productNameValueCell = productNameRow.GetCell(2);
				productNameValueCell.CellStyle = ExcelTemplate.Style;
				productNameValueCell.SetCellValue("");
				ICell productSizeCell = productNameRow.GetCell(9);
				productSizeCell.CellStyle = ExcelTemplate.Style;
				productSizeCell.SetCellValue("产品尺寸：");
				ICell productSizeValueCell = productNameRow.GetCell(11);
				productSizeValueCell.CellStyle = ExcelTemplate.Style;
				productSizeValueCell.SetCellValue("");
				productNameRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 0, 1));
				productNameRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 2, 8));
				productNameRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 9, 10));
				productNameRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 11, 14));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// 创建底部的三排创建空一排创建六个格子的方法
		/// </summary>
		/// <param name="sheet"></param>
		/// <param name="orderInfo"></param>
		private static void createTableReportTail(ISheet sheet, OrderInfoDataModel orderInfo)
		{
			try
			{
				int locateEmptyRowIndex = sheet.LastRowNum + 1;
				IRow emptyRow = sheet.CreateRow(locateEmptyRowIndex);
				createTableEmptyDataRow(emptyRow);

				sheet.AddMergedRegionUnsafe(new CellRangeAddress(locateEmptyRowIndex, locateEmptyRowIndex, 0, ColCount - 1));
				int logRowIndex = sheet.LastRowNum + 1;
				IRow logRowItem = sheet.CreateRow(logRowIndex);
				logRowItem.HeightInPoints = 23;
				// Each row index is read from LastRowNum just after the row before it is created,
				// so the three rows stack in order.
				int customerRowInex = sheet.LastRowNum + 1;
				IRow customerRowItem = sheet.CreateRow(customerRowInex);
				customerRowItem.HeightInPoints = 23;
				for (int i = 0; i < ColCount; i++)
				{
					ICell cell1 = logRowItem.CreateCell(i);
					cell1.CellStyle = ExcelTemplate.SheetHeadStyle;
					ICell cell2 = customerRowItem.CreateCell(i);
					cell2.CellStyle = ExcelTemplate.SheetHeadStyle;
				}
				logRowItem.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(logRowIndex, logRowIndex, 0, 2));
				logRowItem.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(logRowIndex, logRowIndex, 3, 6));
				logRowItem.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(logRowIndex, logRowIndex, 7, 8));
				logRowItem.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(logRowIndex, logRowIndex, 9, ColCount - 1));

				customerRowItem.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(customerRowInex, customerRowInex, 0, 2));
				customerRowItem.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(customerRowInex, customerRowInex, 3, 6));
				customerRowItem.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(customerRowInex, customerRowInex, 7, 8));
				customerRowItem.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(customerRowInex, customerRowInex, 9, ColCount - 1));

				// The first signature row holds the handler and customer confirmation labels, and
				// the second holds their two date labels.
				ICell logicNameCell = logRowItem.GetCell(0);
				logicNameCell.SetCellValue("经手人:");
				ICell logicNameValueCell = logRowItem.GetCell(3);
				logicNameValueCell.SetCellValue("");
				ICell comfirNameCell = logRowItem.GetCell(7);
				comfirNameCell.SetCellValue("客户确认:");
				ICell comfirNameValueCell = logRowItem.GetCell(9);
				comfirNameValueCell.SetCellValue("");

				ICell logicDateCell = customerRowItem.GetCell(0);
				logicDateCell.SetCellValue("日期:");
				ICell logicDateValueCell = customerRowItem.GetCell(3);
				logicDateValueCell.SetCellValue("");
				ICell comfirDateCell = customerRowItem.GetCell(7);
				comfirDateCell.SetCellValue("日期:");
				ICell comfirDateValueCell = customerRowItem.GetCell(9);
				comfirDateValueCell.SetCellValue("");
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// 设置页脚页码
		/// </summary>
		/// <param name="sheet">excel表格,表格页</param>
		private static void SetFooter(ISheet sheet)
		{
			((HSSFFooter)sheet.Footer).Center = "第 " + HSSFFooter.Page + " 页，共 " + HSSFFooter.NumPages + " 页";
		}
		#endregion

		#region 公共方法
		/// <summary>
		/// 获取颜色索引
		/// </summary>
		/// <param name="workbook">excel工作区，通过nopi框架获取</param>
		/// <param name="SystemColour"></param>
		/// <returns>颜色索引</returns>
		private short GetXLColour(HSSFWorkbook workbook, Color SystemColour)
		{
			// S stays 0 when no palette entry is chosen; an exact RGB match already in the
			// workbook's custom palette is returned directly.
			short S = 0;
			HSSFPalette XlPalette = workbook.GetCustomPalette();
			HSSFColor XlColour = XlPalette.FindColor(SystemColour.R, SystemColour.G, SystemColour.B);
			if (XlColour == null)
			{
				// These checks compare the standard palette size constant, not the number of
				// entries in use; below 64 a new entry is added with the nearest colour as
				// fallback, otherwise the nearest existing colour is taken without adding one.
				if (NPOI.HSSF.Record.PaletteRecord.STANDARD_PALETTE_SIZE < 255)
				{
					if (NPOI.HSSF.Record.PaletteRecord.STANDARD_PALETTE_SIZE < 64)
					{
						try { XlColour = XlPalette.AddColor(SystemColour.R, SystemColour.G, SystemColour.B); }
						catch { XlColour = XlPalette.FindSimilarColor(SystemColour.R, SystemColour.G, SystemColour.B); } // no free palette index: the nearest colour
					}
					else
					{
						XlColour = XlPalette.FindSimilarColor(SystemColour.R, SystemColour.G, SystemColour.B);
					}
					S = XlColour.Indexed;
				}
			}
			else
				S = XlColour.Indexed;
			return S;
		}
		/// <summary>
		/// 单元格按层级设置样式
		/// </summary>
		/// <param name="workbook">excel工作区，通过nopi框架获取</param>
		/// <param name="layer">层级</param>
		/// <returns>ICellStyle单元格样式</returns>
		public ICellStyle SetStyle(HSSFWorkbook workbook, int layer)
		{
			// Layers 0 to 4 get the five level colours as a bar pattern with the same colour in
			// foreground and background, so the fill looks solid; any other layer gets only
			// borders and left alignment. Each call creates a new style in the workbook.
			ICellStyle cs = workbook.CreateCellStyle();
			cs.Alignment = HorizontalAlignment.Left;
			cs.VerticalAlignment = VerticalAlignment.Center;
			cs.BorderBottom = BorderStyle.Thin;
			cs.BorderLeft = BorderStyle.Thin;
			cs.BorderRight = BorderStyle.Thin;
			cs.BorderTop = BorderStyle.Thin;
			switch (layer)
			{
				case 0:
					cs.FillForegroundColor = GetXLColour(workbook, LevelOneColor);
					cs.FillPattern = FillPattern.AltBars;
					cs.FillBackgroundColor = GetXLColour(workbook, LevelOneColor);
					break;
				case 1:
					cs.FillForegroundColor = GetXLColour(workbook, LevelTwoColor);
					cs.FillPattern = FillPattern.AltBars;
					cs.FillBackgroundColor = GetXLColour(workbook, LevelTwoColor);
					break;
				case 2:
					cs.FillForegroundColor = GetXLColour(workbook, LevelThreeColor);
					cs.FillPattern = FillPattern.AltBars;
					cs.FillBackgroundColor = GetXLColour(workbook, LevelThreeColor);
					break;
				case 3:
					cs.FillForegroundColor = GetXLColour(workbook, LevelFourColor);
					cs.FillPattern = FillPattern.AltBars;
					cs.FillBackgroundColor = GetXLColour(workbook, LevelFourColor);
					break;
				case 4:
					cs.FillForegroundColor = GetXLColour(workbook, LevelFiveColor);
					cs.FillPattern = FillPattern.AltBars;
					cs.FillBackgroundColor = GetXLColour(workbook, LevelFiveColor);
					break;
			}
			return cs;
		}
		/// <summary>
		/// 二次分拣列表
		/// </summary>
		/// <param name="OldDataList">需要进行二次分拣的列表</param>
		/// <param name="newDataList">二次分拣完毕的列表</param>
		private static void CreateCompareData(List<ReportDataModel> OldDataList, List<ReportDataModel> newDataList)
		{
			try
			{
				// Rows merge when class, name, node type, material, colour and all three raw size
				// strings are equal: two identical door panels with counts 1 and 1 become one row
				// with count 2. The sizes are compared before sorting, so "600", "400", "18" and
				// "400", "600", "18" stay separate rows.
				foreach (ReportDataModel data in OldDataList)
				//遍历未经处理的整个零售报价
				{
					List<ReportDataModel> childDatas = newDataList.Where(a => a.DataClass == data.DataClass &&
						a.Name == data.Name &&
						a.NodeType == data.NodeType &&
						a.BaseName == data.BaseName &&
						a.ColorName == data.ColorName &&
						a.Length == data.Length &&
						a.Width == data.Width &&
						a.Thick == data.Thick).ToList();    //需要比较的大类、名称、类型、材质、花色和规格，相同则合并数量
					// newDataList starts empty for each class and gains only rows without a match,
					// so at most one match exists; the first row of a group keeps its other fields
					// and takes the later counts, which changes that ReportDataModel in place.
					if (childDatas.Count == 1)
					{
						childDatas[0].Count = childDatas[0].Count + data.Count;
					}
					else
					{
						newDataList.Add(data);
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// 设置excel错误样式
		/// </summary>
		/// <param name="row">需要设置样式的excel行</param>
		private static void SetErrorStyle(IRow row)
		{
			// row.Cells holds only cells that were created; null entries are passed over.
			foreach (ICell item in row.Cells)
			{
				if (item == null)
				{
					continue;
				}
				item.CellStyle = ExcelTemplate.ErrorStyle;
			}
		}
        /// <summary>
        /// 保留几位参与取整
        /// </summary>
        /// <param name="text">需要取整的数字</param>
        /// <param name="num">需要保留的位数</param>
        /// <param name="type">取整类型选择:0表示取整，1表示舍去，2表示入至</param>
        /// <returns></returns>
        private static string FloatFormal(string text, int num, string type)
        {
            try
            {
                // Text without a decimal point is returned as given, without parsing; empty or
                // unparsable text, and an unknown type, give "0".
                string reuslt = "0";
                if (text == "") return "0";
                if (text.Contains(".") == false)
                {
                    return text;
                }
                double val = 0;
                if (double.TryParse(text, out val) == false)
                {
                    return "0";
                }
                switch (type)
                {
                    case "0":
                        // Mode 0 uses Math.Round, which rounds halves to even: 2.5 with num 0
                        // gives 2 and 3.5 gives 4.
                        reuslt = Math.Round(val, num).ToString();
                        break;
                    case "1":
                        // Mode 1 truncates through the text form: 1.239 with num 2 becomes about
                        // 123.9, is cut to "123", and gives 1.23.
                        double gs = Math.Pow(10, num);
                        double mm = val * gs;
                        string s1 = mm.ToString();
                        if (s1.IndexOf(".") > 0)
                        {
                            s1 = s1.Substring(0, s1.IndexOf("."));
                        }
                        double end = Convert.ToDouble(s1) / gs;
                        reuslt = end.ToString();
                        break;
                    case "2":
                        double gg = Math.Pow(10, num);
                        double m = val * gg;
                        string s = m.ToString();
                        if (s.Contains("."))
                        {
                            // Round-up mode raises any fraction left after the shifted point.
                            // Example: 1.2305 with num 2 gives 123.05, which becomes 124, so
                            // 1.24. 1.235 gives 123.5, which becomes 124, so 1.24.
                            s = Math.Ceiling(Convert.ToDouble(s)).ToString();
                        }
                        // The raised value is divided back by the same power of ten; a shifted
                        // value with no fraction passes unchanged, so 1.5 with num 1 becomes 15
                        // and then 1.5 again.
                        double mmm = Convert.ToDouble(s) / gg;
                        reuslt = mmm.ToString();
                        break;
                }
                return reuslt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 实现string类型去掉小数点后面多余的零
        /// </summary>
        /// <param name="value">转换前的字符串</param>
        /// <returns>转换后的字符串</returns>
        public static string DealWidthFloat(string value)
        {
            // Empty or non-numeric text gives an empty string; text with a point loses trailing
            // zeros and then a bare point, so "12.500" gives "12.5" and "30.0" gives "30", while
            // "100" is returned as is because only text containing a point is trimmed.
            if (value == "") return "";
            float num = 0;
            if (float.TryParse(value, out num) == false)
            {
                return "";
            }
            else if (value.Contains('.'))
            {
                string[] values = new string[value.Length];
                for (int i = 0; i < value.Length; i++)
                {
                    values[i] = value[i].ToString();
                }
                // The scan from the end stops at the first digit other than zero, or at the point,
                // which it also removes, so zeros before the point are never touched.
                for (int i = values.Length - 1; i >= 0; i--)
                {
                    if (values[i] != "0" && values[i] != ".")
                    {
                        break;
                    }
                    else if (values[i] == ".")
                    {
                        values[i] = "";
                        break;
                    }
                    else
                    {
                        values[i] = "";
                    }
                }
                StringBuilder sb = new StringBuilder();
                foreach (string item in values)
                {
                    sb.Append(item);
                }
                return sb.ToString();
            }
            else
            {
                return value;
            }
        }
        /// <summary>
        /// float类型去掉小数点后面多余的零
        /// </summary>
        /// <param name="value">float类型</param>
        /// <returns>string类型</returns>
        public static string DealWidthFloat(float value)
        {
            // Works on value.ToString() with the same trimming as the string overload.
            string values = value.ToString();
            if (values == "") return "";
            float num = 0;
            if (float.TryParse(values, out num) == false)
            {
                return "";
            }
            else if (values.Contains('.') && !values.Contains('E') && !values.Contains('e'))
            {
                string[] _values = new string[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    _values[i] = values[i].ToString();
                }
                for (int i = _values.Length - 1; i >= 0; i--)
                {
                    if (_values[i] != "0" && _values[i] != ".")
                    {
                        break;
                    }
                    else if (_values[i] == ".")
                    {
                        _values[i] = "";
                        break;
                    }
                    else
                    {
                        _values[i] = "";
                    }
                }
                StringBuilder sb = new StringBuilder();
                foreach (string item in _values)
                {
                    sb.Append(item);
                }
                return sb.ToString();
            }
            else
            {
                return values;
            }
        }
        /// <summary>
        ///尺寸计算
        ///<para>2017年7月13日 修改：历史遗留问题，部件的三个尺寸均为键值对存储，会有些部件存储顺序不齐的情况</para>
        /// </summary>
        /// <param name="width">宽读</param>
        /// <param name="height">高度</param>
        /// <param name="depth">厚度</param>
        /// <returns></returns>
        public static SpecDataModel orderSpecSize(string width, string height, string depth)
        {
            // Empty text counts as 0, and other text must be numeric or the conversion throws. The
            // three values are sorted ascending and passed to SpecDataModel largest first, so
            // "600", "2000", "18" gives 2000, 600 and 18 whatever order the part stored them in.
            float w = Convert.ToSingle(width == "" ? "0" : width);
            float h = Convert.ToSingle(height == "" ? "0" : height);
            float d = Convert.ToSingle(depth == "" ? "0" : depth);
            List<float> psize = new List<float>();
            psize.Add(w);
            psize.Add(h);
            psize.Add(d);
            psize.Sort();
            return new SpecDataModel(psize[2], psize[1], psize[0]);
        }
		#endregion
		#endregion
	}
}
