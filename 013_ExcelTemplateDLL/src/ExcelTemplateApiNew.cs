/*
 * Builds an Excel .xls price quotation with NPOI from a scene bill of materials. The DealWidth*
 * methods walk a tree of compose groups, single groups, drawer faces and boxes, objects and loose
 * goods. On the way down they set ParentNode links, and they flatten each node flagged IsReport
 * "1" into ReportDataModel rows, the same row type the export methods consume. ExportExcelReport
 * picks one or two sheets, and createExcelSheetCustom lays out each sheet from top to bottom:
 * caption, order details, a two-row column header, then one block per price type with merged
 * duplicates and a subtotal, then a grand total and a signature tail. Fonts and styles live in
 * static fields that initSheetFonts must fill for the current workbook before any row is written.
 * Every row writer appends at LastRowNum + 1, so the calls must run in that order.
 */
using DataModel.DataModel;
using DataModel.DocumentStructModel;
using ExcelTemplateDLL.Helper;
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
    /// Static export API. Only SetStyle and GetXLColour are instance members, and they are the only
    /// code that reads the five level colours.
    /// </summary>
    public class ExcelTemplateApiNew
    {
        /// <summary>
        /// Five fill colours that SetStyle applies, one for each layer from 0 to 4. Each trailing
        /// comment gives the same colour as a hex RGB value.
        /// </summary>
        private Color LevelOneColor = Color.FromArgb(143, 176, 229);
        //8FB0E5
        private Color LevelTwoColor = Color.FromArgb(201, 217, 243);
        //C9D9F3
        private Color LevelThreeColor = Color.FromArgb(231, 238, 248);
        //e7eef8
        private Color LevelFourColor = Color.FromArgb(232, 230, 231);
        //e8e6e7
        private Color LevelFiveColor = Color.FromArgb(250, 252, 213);
        //fafcd5

        public static string InstallPath = "";

        /// <summary>
        /// These fonts and the styles below are static and belong to whichever workbook
        /// initSheetFonts last ran on. A cell style made by one NPOI workbook belongs to that
        /// workbook, so each export creates its workbook and calls initSheetFonts before any row
        /// builder reads these fields.
        /// </summary>
        private static IFont fontCaption = null;
        private static IFont fontContent = null;
        private static IFont fontSheetHead = null;

        /// <summary>
        /// Caption row style: centred text, thin borders on all sides, and the 28-point bold
        /// caption font.
        /// </summary>
        private static ICellStyle CaptiongStyle = null;

        /// <summary>
        /// Style for the column header, the grand total and the signature rows: centred, bordered,
        /// with the bold content-size font.
        /// </summary>
        private static ICellStyle SheetHeadStyle = null;

        /// <summary>
        /// Style for the price-type heading row: left-aligned bold text that runs across the merged
        /// full-width row.
        /// </summary>
        private static ICellStyle AreaLeftStyle = null;

        /// <summary>
        /// SetErrorStyle applies this to every cell of a row whose price or area is missing.
        /// </summary>
        private static ICellStyle ErrorStyle = null;

        /// <summary>
        /// Plain bordered, centred content style, used for most text cells and for the order-detail
        /// rows.
        /// </summary>
        private static ICellStyle Style = null;
        /// <summary>
        /// The ValueStyle fields look like Style but add number formats: whole numbers, two
        /// decimals, four decimals, and percent with two decimals.
        /// </summary>
        private static ICellStyle ValueStyle = null;
        private static ICellStyle ValueStyle2 = null;
        private static ICellStyle ValueStyle4 = null;
        private static ICellStyle ValueStyle5 = null;

        /// <summary>
        /// Currency styles with a yuan sign and thousands separators, showing zero, two and four
        /// decimals.
        /// </summary>
        private static ICellStyle PriceStyle = null;
        private static ICellStyle PriceStyle2 = null;
        private static ICellStyle PriceStyle4 = null;
        /// <summary>
        /// Point size for the content and header fonts. The caption font uses 28 instead.
        /// </summary>
        private const int fontsize = 12;

        /// <summary>
        /// Number of columns, A to P, that each row builder fills. The header and data builders
        /// also address indices up to 15 directly, so the layout expects 16.
        /// </summary>
        public static int ColCount = 16;

        /// <summary>
        /// Creates three fonts and all the shared styles in the given workbook and stores them in
        /// the static fields. It must run once per new workbook before any cell style is assigned,
        /// otherwise the fields are null on first use or still hold the previous workbook's styles.
        /// </summary>
        private static void initSheetFonts(IWorkbook workbook)
        {
            fontCaption = workbook.CreateFont();
            fontCaption.FontHeightInPoints = 28;
            fontCaption.Boldweight = (short)FontBoldWeight.Bold;

            fontContent = workbook.CreateFont();
            fontContent.FontName = "宋体";
            fontContent.FontHeightInPoints = fontsize;

            fontSheetHead = workbook.CreateFont();
            fontSheetHead.FontName = "宋体";
            fontSheetHead.Boldweight = (short)FontBoldWeight.Bold;
            fontSheetHead.FontHeightInPoints = fontsize;

            CaptiongStyle = workbook.CreateCellStyle();
            CaptiongStyle.Alignment = HorizontalAlignment.Center;
            CaptiongStyle.VerticalAlignment = VerticalAlignment.Center;
            CaptiongStyle.BorderBottom = BorderStyle.Thin;
            CaptiongStyle.BorderLeft = BorderStyle.Thin;
            CaptiongStyle.BorderRight = BorderStyle.Thin;
            CaptiongStyle.BorderTop = BorderStyle.Thin;
            CaptiongStyle.SetFont(fontCaption);

            SheetHeadStyle = workbook.CreateCellStyle();
            SheetHeadStyle.Alignment = HorizontalAlignment.Center;
            SheetHeadStyle.VerticalAlignment = VerticalAlignment.Center;
            SheetHeadStyle.BorderBottom = BorderStyle.Thin;
            SheetHeadStyle.BorderLeft = BorderStyle.Thin;
            SheetHeadStyle.BorderRight = BorderStyle.Thin;
            SheetHeadStyle.BorderTop = BorderStyle.Thin;
            SheetHeadStyle.SetFont(fontSheetHead);

            AreaLeftStyle = workbook.CreateCellStyle();
            AreaLeftStyle.Alignment = HorizontalAlignment.Left;
            AreaLeftStyle.VerticalAlignment = VerticalAlignment.Center;
            AreaLeftStyle.BorderBottom = BorderStyle.Thin;
            AreaLeftStyle.BorderLeft = BorderStyle.Thin;
            AreaLeftStyle.BorderRight = BorderStyle.Thin;
            AreaLeftStyle.BorderTop = BorderStyle.Thin;
            AreaLeftStyle.SetFont(fontSheetHead);

            Style = workbook.CreateCellStyle();
            Style.Alignment = HorizontalAlignment.Center;
            Style.VerticalAlignment = VerticalAlignment.Center;
            Style.BorderBottom = BorderStyle.Thin;
            Style.BorderLeft = BorderStyle.Thin;
            Style.BorderRight = BorderStyle.Thin;
            Style.BorderTop = BorderStyle.Thin;
            Style.SetFont(fontContent);

            // Fills with a sparse dot pattern of tan dots over a background that ends up red, so
            // rows with no price stand out from the plain bordered rows.
            ErrorStyle = workbook.CreateCellStyle();
            ErrorStyle.Alignment = HorizontalAlignment.Center;
            ErrorStyle.VerticalAlignment = VerticalAlignment.Center;
            ErrorStyle.BorderBottom = BorderStyle.Thin;
            ErrorStyle.BorderLeft = BorderStyle.Thin;
            ErrorStyle.BorderRight = BorderStyle.Thin;
            ErrorStyle.BorderTop = BorderStyle.Thin;
            ErrorStyle.FillBackgroundColor = (short)10;
            ErrorStyle.FillForegroundColor = HSSFColor.Tan.Index;
            ErrorStyle.FillPattern = FillPattern.LeastDots;
            ErrorStyle.FillBackgroundColor = HSSFColor.Red.Index;
            ErrorStyle.SetFont(fontContent);

            PriceStyle = workbook.CreateCellStyle();
            PriceStyle.Alignment = HorizontalAlignment.Center;
            PriceStyle.VerticalAlignment = VerticalAlignment.Center;
            PriceStyle.BorderBottom = BorderStyle.Thin;
            PriceStyle.BorderLeft = BorderStyle.Thin;
            PriceStyle.BorderRight = BorderStyle.Thin;
            PriceStyle.BorderTop = BorderStyle.Thin;
            PriceStyle.SetFont(fontContent);
            // Each price style asks the workbook's data format table for its custom format string.
            // The table adds the string if it is missing and returns the index that the style
            // stores.
            IDataFormat format = workbook.CreateDataFormat();
            PriceStyle.DataFormat = format.GetFormat("￥#,##0");

            PriceStyle2 = workbook.CreateCellStyle();
            PriceStyle2.Alignment = HorizontalAlignment.Center;
            PriceStyle2.VerticalAlignment = VerticalAlignment.Center;
            PriceStyle2.BorderBottom = BorderStyle.Thin;
            PriceStyle2.BorderLeft = BorderStyle.Thin;
            PriceStyle2.BorderRight = BorderStyle.Thin;
            PriceStyle2.BorderTop = BorderStyle.Thin;
            PriceStyle2.SetFont(fontContent);
            IDataFormat format2 = workbook.CreateDataFormat();
            PriceStyle2.DataFormat = format2.GetFormat("￥#,##0.00");

            PriceStyle4 = workbook.CreateCellStyle();
            PriceStyle4.Alignment = HorizontalAlignment.Center;
            PriceStyle4.VerticalAlignment = VerticalAlignment.Center;
            PriceStyle4.BorderBottom = BorderStyle.Thin;
            PriceStyle4.BorderLeft = BorderStyle.Thin;
            PriceStyle4.BorderRight = BorderStyle.Thin;
            PriceStyle4.BorderTop = BorderStyle.Thin;
            PriceStyle4.SetFont(fontContent);
            IDataFormat format4 = workbook.CreateDataFormat();
            PriceStyle4.DataFormat = format4.GetFormat("￥#,##0.0000");

            ValueStyle = workbook.CreateCellStyle();
            ValueStyle.BorderBottom = BorderStyle.Thin;
            ValueStyle.BorderLeft = BorderStyle.Thin;
            ValueStyle.BorderRight = BorderStyle.Thin;
            ValueStyle.BorderTop = BorderStyle.Thin;
            ValueStyle.Alignment = HorizontalAlignment.Center;
            ValueStyle.VerticalAlignment = VerticalAlignment.Center;
            ValueStyle.SetFont(fontContent);
            // Built-in formats such as "0", "0.00" and "0.00%" are looked up by their standard
            // index rather than added. "0.0000" is not built in, so ValueStyle4 takes its format
            // from the workbook's format table instead.
            ValueStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0");
            ValueStyle2 = workbook.CreateCellStyle();
            ValueStyle2.BorderBottom = BorderStyle.Thin;
            ValueStyle2.BorderLeft = BorderStyle.Thin;
            ValueStyle2.BorderRight = BorderStyle.Thin;
            ValueStyle2.BorderTop = BorderStyle.Thin;
            ValueStyle2.Alignment = HorizontalAlignment.Center;
            ValueStyle2.VerticalAlignment = VerticalAlignment.Center;
            ValueStyle2.SetFont(fontContent);
            ValueStyle2.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");
            ValueStyle4 = workbook.CreateCellStyle();
            ValueStyle4.BorderBottom = BorderStyle.Thin;
            ValueStyle4.BorderLeft = BorderStyle.Thin;
            ValueStyle4.BorderRight = BorderStyle.Thin;
            ValueStyle4.BorderTop = BorderStyle.Thin;
            ValueStyle4.Alignment = HorizontalAlignment.Center;
            ValueStyle4.VerticalAlignment = VerticalAlignment.Center;
            ValueStyle4.SetFont(fontContent);
            ValueStyle4.DataFormat = format4.GetFormat("0.0000");
            ValueStyle5 = workbook.CreateCellStyle();
            ValueStyle5.BorderBottom = BorderStyle.Thin;
            ValueStyle5.BorderLeft = BorderStyle.Thin;
            ValueStyle5.BorderRight = BorderStyle.Thin;
            ValueStyle5.BorderTop = BorderStyle.Thin;
            ValueStyle5.Alignment = HorizontalAlignment.Center;
            ValueStyle5.VerticalAlignment = VerticalAlignment.Center;
            ValueStyle5.SetFont(fontContent);
            // Percent format for the gross-margin cells, so a formula result of 0.4 shows as
            // 40.00%.
            ValueStyle5.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00%");


        }


        /// <summary>
        /// 导出报表Excel
        /// </summary>
        /// <param name="sceneBom">场景BOM</param>
        /// <param name="reportList">报表数据</param>
        /// <param name="orderInfo">订单表头信息</param>
        public static void ExportExcelReport(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo, string type,string install)
        {
            try
            {
                // createTableCaption later reads this logo path through the static field, so it
                // must be set before any sheet is built. If no image exists at that path, the
                // caption simply has no picture.
                InstallPath = Path.Combine(install, "title.png");
                // Type "1" builds both the dealer and the supply sheet. Any other value, including
                // null, builds only the dealer sheet.
                if (type == "1")
                {
                    creatExcelOfferSTemplate(sceneBom, reportList, orderInfo);
                }
                else
                {
                    createExcelOfferSTemplateStaff(sceneBom, reportList, orderInfo);
                }

            }
            catch (Exception e)
            {
                // Exceptions from either builder pass on to the caller, and no file is written in
                // that case.
                throw e;
            }
        }



        /// <summary>
        /// 给数据模型赋值
        /// </summary>
        /// <param name="scenBom"></param>
        /// <param name="modelList"></param>
        public static void DealWidthSceneBOMProducts(SceneBOM scenBom, List<ReportDataModel> modelList)
        {
            //组的遍历
            if (scenBom != null && scenBom.ComposeGroupList != null)
            {
                // Group nodes are processed first, in list order, and loose goods after them, so
                // rows land in modelList in that order. The ParentNode back-link is set before
                // descending because the object, face and box builders cast single.ParentNode to
                // ComposeGroup.
                foreach (ComposeGroup item in scenBom.ComposeGroupList)
                {
                    item.ParentNode = scenBom;
                    DealWidthComposeGroupProducts(item, modelList);
                }
            }
            // Loose goods sit one level deeper, in GoodList.GoodList. A null scene or any null
            // level skips them without an error.
            if (scenBom != null && scenBom.GoodList != null && scenBom.GoodList.GoodList != null)
            {
                foreach (GoodsData item in scenBom.GoodList.GoodList)
                {
                    DealWidthGoodProduct(item, modelList);
                }
            }
        }

        /// <summary>
        /// Adds one cabinet-level row when the group is flagged IsReport "1", then always recurses
        /// into its single groups. An unflagged group therefore still contributes its flagged
        /// children. SingleGroupList must not be null.
        /// </summary>
        public static void DealWidthComposeGroupProducts(ComposeGroup compose, List<ReportDataModel> modelList)
        {
            if (compose.IsReport == "1")
            {
                ReportDataModel csData = new ReportDataModel();
                csData.ComposeGroup = compose;
                csData.ComposeId = compose.ID;
                csData.GroupID = compose.GroupID;
                csData.SingleId = null;
                csData.ParentId = null;
                csData.NodeType = "柜体";
                csData.GoodsType = compose.GoodsType;
                csData.SubType = compose.SubType;
                csData.ObjType = null;
                csData.OClass = null;
                csData.DataClass = compose.DataClass;
                csData.B_PriceType = compose.B_PriceType;
                csData.PriceTypeSort = compose.PriceTypeSort;
                csData.Name = compose.Name;
                csData.LinkCode = compose.LinkCode;
                csData.BaseName = compose.BaseName;
                csData.ColorName = compose.ColorName;

                // The node's Width, Height and Depth go into Length, Width and Thick.
                // orderSpecSize later sorts the three by size for display, but CreateCompareData
                // compares them field by field in this order.
                csData.Length = compose.Width;
                csData.Width = compose.Height;
                csData.Thick = compose.Depth;
                csData.TotalArea = 0;//计价面积
                csData.UnitName = compose.UnitName;
                csData.Count = 1;//数量
                // A CustomerPrice of exactly 0 falls back to SealsPrice. For example,
                // CustomerPrice 0 and SealsPrice 1200 give Price 1200, while CustomerPrice 900
                // keeps 900.
                csData.Price = compose.CustomerPrice == 0 ? compose.SealsPrice : compose.CustomerPrice;
                csData.FactoryPrice = compose.FactoryPrice;
                // Here a zero DiscountRate is stored as 0. createTableData still writes 1 to the
                // discount column when it reads 0.
                csData.Discount = compose.DiscountRate;//折扣率
                csData.TotalAmounts = Convert.ToDouble((compose.TotalAmounts != null && compose.TotalAmounts != "") ? compose.TotalAmounts : "0");
                csData.SplitName = compose.SplitName;
                csData.CountMode = compose.CountMode;
                csData.NoStandRate = 1.0;//非标系数
                csData.ProcessFee = compose.ProcessFee;
                csData.MinAmount = compose.MinAmount;
                csData.AddFeeRate = compose.AddFeeRate;
                csData.TotalPrice = 0;//尺寸系数 * 非标系数 * 单价 * 工艺系数 +工艺费 得出小计
                modelList.Add(csData);
            }
            //组件的遍历
            foreach (SingleGroup single in compose.SingleGroupList)
            {
                single.ParentNode = compose;
                DealWidthSingleGroupProducts(single, modelList, compose);
            }
        }

        /// <summary>
        /// Turns a loose goods item into an accessory row. Items are skipped silently when the part
        /// name or part number is null or empty, or when IsReport is not "1".
        /// </summary>
        public static void DealWidthGoodProduct(GoodsData goods, List<ReportDataModel> modelList)
        {
            if (goods.PartsName == null || goods.PartsNumber == null || goods.PartsName == "" || goods.PartsNumber == "" || goods.IsReport != "1")
            {

            }
            else
            {
                ReportDataModel csData = new ReportDataModel();
                csData.ComposeId = null;
                csData.GroupID = null;
                csData.SingleId = null;
                csData.ParentId = null;
                csData.NodeType = "柜体";
                csData.GoodsType = "成品配饰";
                csData.SubType = "成品配饰";
                csData.ObjType = null;

                csData.Name = goods.PartsName;
                csData.DataClass = goods.DataClass;
                csData.B_PriceType = goods.B_PriceType;
                csData.PriceTypeSort = goods.PriceTypeSort;
                csData.LinkCode = goods.PartsNumber;
                // Adds the parsed count, or 1 when the count is blank, to the Count the new model
                // starts with, rather than assigning it. double.Parse throws on non-numeric text.
                csData.Count += double.Parse((goods.Count != null && goods.Count != "") ? goods.Count : "1");
                if (goods.Size != null && goods.Size != "")
                {
                    // Size is expected as three parts separated by '*'. "600*400*18" gives Length
                    // 600, Width 400 and Thick 18. "600*400" or an empty Size leaves all three
                    // unset.
                    string[] Str = goods.Size.Split('*');
                    if (Str.Length == 3)
                    {
                        csData.Length = Str[0];
                        csData.Width = Str[1];
                        csData.Thick = Str[2];
                    }
                }
                csData.UnitName = goods.UnitName;
                /*单价 = 客户等级价格*/
                csData.Price = goods.CustomerPrice == 0 ? goods.SealsPrice : goods.CustomerPrice;
                csData.FactoryPrice = goods.FactoryPrice;
                csData.TotalAmounts = Convert.ToDouble((goods.TotalAmounts != null && goods.TotalAmounts != "") ? goods.TotalAmounts : "0");
                // A zero discount is stored as 1, which the price formula treats as no discount.
                csData.Discount = goods.DiscountRate == 0 ? 1 : goods.DiscountRate;//折扣率
                csData.SplitName = goods.SplitName;
                csData.CountMode = goods.CountMode;
                csData.NoStandRate = 1.0;//非标系数
                csData.ProcessFee = goods.ProcessFee;
                csData.MinAmount = goods.MinAmount;
                csData.AddFeeRate = goods.AddFeeRate;
                modelList.Add(csData);
            }
        }

        /// <summary>
        /// Adds a component row for a flagged single group. It then handles the drawer parts and
        /// the objects, and each of those has its own IsReport flag.
        /// </summary>
        public static void DealWidthSingleGroupProducts(SingleGroup single, List<ReportDataModel> modelList, ComposeGroup compose)
        {
            if (single.IsReport == "1")
            {
                ReportDataModel csData = new ReportDataModel();
                csData.SingleGroup = single;
                csData.ComposeGroup = compose;

                csData.ComposeId = null;
                csData.GroupID = null;
                csData.SingleId = single.NodeID;
                // ParentId ties the component row to its group's ID. The object, face and box rows
                // under it use this group's NodeID as their ParentId.
                csData.ParentId = compose.ID;
                csData.NodeType = "组件";
                csData.GoodsType = single.GoodsType;
                csData.SubType = single.SubType;
                csData.ObjType = null;
                csData.DataClass = single.DataClass;
                csData.B_PriceType = single.B_PriceType;
                csData.PriceTypeSort = single.PriceTypeSort;
                csData.Name = single.Name;
                csData.LinkCode = single.LinkCode;
                csData.BaseName = single.BaseName;
                csData.ColorName = single.ColorName;
                csData.Length = single.Width;
                csData.Width = single.Height;
                csData.Thick = single.Depth;
                csData.TotalArea = 0;//计价面积
                csData.UnitName = single.UnitName;
                csData.Count = 1;//数量
                csData.Price = single.CustomerPrice == 0 ? single.SealsPrice : single.CustomerPrice;
                csData.FactoryPrice = single.FactoryPrice;
                csData.TotalAmounts = Convert.ToDouble((single.TotalAmounts != null && single.TotalAmounts != "") ? single.TotalAmounts : "0");
                csData.Discount = single.DiscountRate == 0 ? 1 : single.DiscountRate;//折扣率
                csData.NoStandRate = 1.0;//非标系数
                csData.SplitName = single.SplitName;
                csData.CountMode = single.CountMode;
                csData.ProcessFee = single.ProcessFee;
                csData.MinAmount = single.MinAmount;
                csData.AddFeeRate = single.AddFeeRate;
                csData.TotalPrice = 0;//尺寸系数 * 非标系数 * 单价 * 工艺系数 +工艺费 得出小计

                modelList.Add(csData);
            }
            // Only drawers are checked for a Face and a Box. Each is visited when it is present
            // and flagged, and the called method checks the same flag again.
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
            // Objects are walked for every single group, drawer or not, whether or not the group
            // itself was flagged. ObjectList must not be null.
            foreach (OObject obj in single.ObjectList)
            {
                obj.ParentNode = single;
                DealWidthObjectProducts(obj, modelList, single);
            }
        }

        /// <summary>
        /// Adds a part row for a flagged object. The group is read from single.ParentNode, so the
        /// traversal above must already have set that link to a ComposeGroup. Any other value there
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public static void DealWidthObjectProducts(OObject obj, List<ReportDataModel> modelList, SingleGroup single)
        {
            if (obj.IsReport == "1")
            {
                ReportDataModel csData = new ReportDataModel();
                csData.ComposeGroup = (ComposeGroup)single.ParentNode;
                csData.SingleGroup = single;
                csData.OObject = obj;

                csData.ComposeId = null;
                csData.GroupID = null;
                csData.SingleId = null;
                csData.ObjId = obj.id;
                csData.ParentId = single.NodeID;
                csData.NodeType = "部件";
                csData.GoodsType = null;
                csData.SubType = null;
                csData.ObjType = obj.ObjType;
                csData.DataClass = obj.DataClass;
                csData.B_PriceType = obj.B_PriceType;
                csData.PriceTypeSort = obj.PriceTypeSort;
                csData.Name = obj.Name;
                csData.OClass = obj.Oclass;
                csData.LinkCode = obj.LinkCode;
                // When the object has no material, the row gets empty names rather than null, and
                // CreateCompareData then compares them as empty strings.
                csData.BaseName = obj.Material != null ? obj.Material.BaseName : "";
                csData.ColorName = obj.Material != null ? obj.Material.ColorName : "";
                // A non-empty VarList is read by position: entries 0, 1 and 2 become length, width
                // and thickness, so it needs at least three entries. An empty or null list leaves
                // the sizes unset.
                if (obj.VarList != null && obj.VarList.Count > 0)
                {
                    csData.Length = obj.VarList[0].Value;
                    csData.Width = obj.VarList[1].Value;
                    csData.Thick = obj.VarList[2].Value;
                }
                csData.TotalArea = 0;//计价面积
                csData.UnitName = obj.UnitName;
                // Object counts come from text and default to 1 when blank. Non-numeric text
                // throws.
                csData.Count = double.Parse((obj.Count != null && obj.Count != "") ? obj.Count : "1");
                csData.Price = obj.CustomerPrice == 0 ? obj.SealsPrice : obj.CustomerPrice;
                csData.FactoryPrice = obj.FactoryPrice;
                csData.TotalAmounts = Convert.ToDouble((obj.TotalAmounts != null && obj.TotalAmounts != "") ? obj.TotalAmounts : "0");
                csData.Discount = obj.DiscountRate == 0 ? 1 : obj.DiscountRate;//折扣率
                csData.NoStandRate = 1.0;//非标系数
                csData.SplitName = obj.SplitName;
                csData.CountMode = obj.CountMode;
                csData.ProcessFee = obj.ProcessFee;
                csData.MinAmount = obj.MinAmount;
                csData.AddFeeRate = obj.AddFeeRate;
                // Among the row builders here, only object rows set PriceMemo. It becomes the
                // remark column in the sheet and is part of the merge key in CreateCompareData.
                csData.PriceMemo = obj.PriceMemo;

                csData.TotalPrice = 0;//尺寸系数 * 非标系数 * 单价 * 工艺系数 +工艺费 得出小计

                modelList.Add(csData);
            }
        }

        /// <summary>
        /// Builds a drawer-face row. It has no link code, object id or object type, so its code
        /// column stays empty unless its price type is a cabinet type, in which case BaseName is
        /// shown.
        /// </summary>
        public static void DealWidthFaceProducts(Face face, List<ReportDataModel> modelList, SingleGroup single)
        {
            if (face.IsReport == "1")
            {
                ReportDataModel csData = new ReportDataModel();
                // Uses the same cast as DealWidthObjectProducts: the single group's ParentNode
                // must already hold its ComposeGroup.
                csData.ComposeGroup = (ComposeGroup)single.ParentNode;
                csData.SingleGroup = single;
                csData.Face = face;

                csData.ComposeId = null;
                csData.GroupID = null;
                csData.SingleId = null;
                csData.ObjId = null;
                csData.ParentId = single.NodeID;
                csData.NodeType = "部件";
                csData.GoodsType = null;
                csData.SubType = null;
                csData.ObjType = null;
                csData.DataClass = face.DataClass;
                csData.B_PriceType = face.B_PriceType;
                csData.PriceTypeSort = face.PriceTypeSort;
                csData.Name = face.Name;
                csData.OClass = null;
                csData.LinkCode = null;
                csData.BaseName = face.BaseName;
                csData.ColorName = face.ColorName;
                csData.Length = face.Width;
                csData.Width = face.Height;
                csData.Thick = face.Depth;
                csData.TotalArea = 0;//计价面积
                csData.UnitName = face.UnitName;
                csData.Count = 1;//数量
                csData.Price = face.CustomerPrice == 0 ? face.SealsPrice : face.CustomerPrice;
                csData.FactoryPrice = face.FactoryPrice;
                csData.TotalAmounts = Convert.ToDouble((face.TotalAmounts != null && face.TotalAmounts != "") ? face.TotalAmounts : "0");
                csData.Discount = face.DiscountRate == 0 ? 1 : face.DiscountRate;//折扣率
                csData.NoStandRate = 1.0;//非标系数
                csData.SplitName = face.SplitName;
                csData.CountMode = face.CountMode;
                csData.ProcessFee = face.ProcessFee;
                csData.MinAmount = face.MinAmount;
                csData.AddFeeRate = face.AddFeeRate;
                csData.TotalPrice = 0;//尺寸系数 * 非标系数 * 单价 * 工艺系数 +工艺费 得出小计

                modelList.Add(csData);
            }
        }

        /// <summary>
        /// Builds a drawer-box row the same way as the face row, from the box's own size, price,
        /// discount and flag, with ParentId set to the drawer's NodeID.
        /// </summary>
        public static void DealWidthBoxProducts(Box box, List<ReportDataModel> modelList, SingleGroup single)
        {
            if (box.IsReport == "1")
            {
                ReportDataModel csData = new ReportDataModel();
                csData.ComposeGroup = (ComposeGroup)single.ParentNode;
                csData.SingleGroup = single;
                csData.Box = box;

                csData.ComposeId = null;
                csData.GroupID = null;
                csData.SingleId = null;
                csData.ObjId = null;
                csData.ParentId = single.NodeID;
                csData.NodeType = "部件";
                csData.GoodsType = null;
                csData.SubType = null;
                csData.ObjType = null;
                csData.DataClass = box.DataClass;
                csData.B_PriceType = box.B_PriceType;
                csData.PriceTypeSort = box.PriceTypeSort;
                csData.Name = box.Name;
                csData.OClass = null;
                csData.LinkCode = null;
                csData.BaseName = box.BaseName;
                csData.ColorName = box.ColorName;
                csData.Length = box.Width;
                csData.Width = box.Height;
                csData.Thick = box.Depth;
                csData.TotalArea = 0;//计价面积
                csData.UnitName = box.UnitName;
                csData.Count = 1;//数量
                csData.Price = box.CustomerPrice == 0 ? box.SealsPrice : box.CustomerPrice;
                csData.FactoryPrice = box.FactoryPrice;
                csData.TotalAmounts = Convert.ToDouble((box.TotalAmounts != null && box.TotalAmounts != "") ? box.TotalAmounts : "0");
                csData.Discount = box.DiscountRate == 0 ? 1 : box.DiscountRate;//折扣率
                csData.NoStandRate = 1.0;//非标系数
                csData.SplitName = box.SplitName;
                csData.CountMode = box.CountMode;
                csData.ProcessFee = box.ProcessFee;
                csData.MinAmount = box.MinAmount;
                csData.AddFeeRate = box.AddFeeRate;
                csData.TotalPrice = 0;//尺寸系数 * 非标系数 * 单价 * 工艺系数 +工艺费 得出小计

                modelList.Add(csData);
            }
        }

        #region 写数据

        /// <summary>
        /// 生成经销商报价表
        /// </summary>
        /// <param name="sceneBom"></param>
        /// <param name="reportList"></param>
        /// <param name="orderInfo"></param>
        public static void creatExcelOfferSTemplate(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            // The HSSF workbook writes the binary .xls format. The dealer sheet's name matters
            // beyond display, because the supply sheet's gross-margin formulas refer to 经销商报价明细 by
            // name.
            IWorkbook workbook = new HSSFWorkbook();
            ISheet dealerSheet = workbook.CreateSheet("经销商报价明细");
            ISheet suppitySheet = workbook.CreateSheet("供货报价明细");
            FileStream writeStream = null;
            //初始化字体
            initSheetFonts(workbook);
            // The styles now belong to this workbook. Both sheets are built by the same method
            // from the same list, so their rows line up one to one. The supply sheet's formulas
            // rely on this, because they read the dealer sheet at the same row numbers.
            try
            {
                //赋值函数
                dealerSheet.DisplayGridlines = false;
                createExcelSheetCustom(dealerSheet, sceneBom, reportList, orderInfo);

                suppitySheet.DisplayGridlines = false;
                createExcelSheetCustom(suppitySheet, sceneBom, reportList, orderInfo);

                // Footers hold page-number codes, so adding them after the content does not depend
                // on how many rows were written.
                SetFooter(dealerSheet);
                SetFooter(suppitySheet);
                // FileMode.Create replaces an existing file. Both export paths write to this same
                // fixed file under the startup folder.
                string path = Path.Combine(System.Windows.Forms.Application.StartupPath, "excel", "定制家居报价.xls");
                // CreateDirectory does nothing when the excel folder already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                writeStream = new FileStream(path, FileMode.Create);
                // Writes the whole workbook in one call. Formulas are stored as formula text, and
                // their results are not computed here.
                workbook.Write(writeStream);
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The stream is closed and the workbook disposed whether or not writing succeeded,
                // which releases the file so the next export can replace it at the same path.
                if (writeStream != null)
                {
                    writeStream.Close();
                }
                if (workbook != null)
                {
                    workbook.Dispose();
                }
            }
        }



        /// <summary>
        /// 生成导购报价表
        /// </summary>
        /// <param name="sceneBom"></param>
        /// <param name="reportList"></param>
        /// <param name="orderInfo"></param>
        public static void createExcelOfferSTemplateStaff(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            // Builds only the dealer sheet. The supply-sheet branches in the row builders never
            // run here, so this workbook gets no gross-margin cells or cross-sheet formulas.
            IWorkbook workbook = new HSSFWorkbook();
            ISheet dealerSheet = workbook.CreateSheet("经销商报价明细");
            dealerSheet.DisplayGridlines = false;
            FileStream writeStream = null;
            //初始化字体
            initSheetFonts(workbook);

            try
            {
                //赋值函数
                dealerSheet.DisplayGridlines = false;
                createExcelSheetCustom(dealerSheet, sceneBom, reportList, orderInfo);

                SetFooter(dealerSheet);
                // Writes to the same fixed path as the two-sheet export, so whichever export ran
                // last owns the file.
                string path = Path.Combine(System.Windows.Forms.Application.StartupPath, "excel", "定制家居报价.xls");
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                writeStream = new FileStream(path, FileMode.Create);
                workbook.Write(writeStream);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (writeStream != null)
                {
                    writeStream.Close();
                }
                if (workbook != null)
                {
                    workbook.Dispose();
                }
            }
        }



        /// <summary>
        /// Lays out one sheet in fixed order. Row 0 is the caption, rows 1 to 5 hold the order
        /// details, rows 6 and 7 the header, and price-type blocks start at row 8. Each later
        /// writer appends at LastRowNum + 1, so the calls must keep this order, and the grand-total
        /// formula depends on the first block starting at row index 8.
        /// </summary>
        private static void createExcelSheetCustom(ISheet sheet, SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            try
            {
                // Widths are in units of 1/256 of a character. 512 makes column A two characters
                // wide, and createDataTableHeadRow later replaces that with 2560.
                sheet.DefaultColumnWidth = 10;
                sheet.SetColumnWidth(0, 512);

                createTableCaption(sheet);

                createTableTheOrder(sheet, orderInfo);
                createDataTableHeadRow(sheet);
                // Non-empty price types, sorted by PriceTypeSort before duplicates are removed,
                // set the block order. Rows with a null or empty B_PriceType fall into no block
                // and are not written.
                List<string> b_PriceTypes = reportList.Where(a => a.B_PriceType != null && a.B_PriceType != "").OrderBy(a => a.PriceTypeSort).Select(a => a.B_PriceType).Distinct().ToList();
                foreach (string priceType in b_PriceTypes)
                {
                    if (priceType == null)
                        continue;
                    // Keeps the zero-based index of the block's heading row, so the subtotal can
                    // sum from there down to the last detail row.
                    int startRowIndex = sheet.LastRowNum + 1;
                    IRow tr = sheet.CreateRow(startRowIndex);
                    createTableDesignArea(tr, priceType);
                    List<ReportDataModel> list = reportList.Where(a => a.B_PriceType == priceType).ToList();
                    // Row numbering in column A restarts at 1 in each price-type block.
                    int index = 1;
                    List<ReportDataModel> modelList = new List<ReportDataModel>();
                    // Identical rows in the block are merged into one with their counts added, so
                    // the sheet shows one line per distinct item.
                    CreateCompareData(list, modelList);
                    foreach (ReportDataModel data in modelList)
                    {
                        IRow r = sheet.CreateRow(sheet.LastRowNum + 1);
                        createTableData(r, data, index, orderInfo);
                        index++;
                    }
                    // The subtotal is a SUM formula over column N, running from the heading row to
                    // the last detail row. The heading row has no value in N, so it adds nothing.
                    createProductsubtotalRow(sheet, 0, startRowIndex);
                }
                // The grand total comes after all the blocks, followed by a blank spacer and the
                // signature rows.
                createComposesubtotalRow(sheet);
                createTableReportTail(sheet, orderInfo);
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes the price type as a full-width heading row. The row must be the sheet's last row,
        /// because the merge uses LastRowNum rather than the row's own index.
        /// </summary>
        public static void createTableDesignArea(IRow row, string designArea)
        {
            try
            {
                row.HeightInPoints = 23;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                    cell.CellStyle = AreaLeftStyle;
                }
                ICell Areacell = row.GetCell(0);
                Areacell.SetCellValue(designArea);
                int endRowIndex = row.Sheet.LastRowNum;
                // AddMergedRegionUnsafe skips NPOI's overlap checks, so nothing here stops a range
                // from being merged twice; each caller merges a fresh row.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(endRowIndex, endRowIndex, 0, ColCount - 1));
            }

            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Writes one item across columns A to P. The formulas refer to this row as LastRowNum + 1,
        /// its one-based Excel row number, so the row passed in must be the sheet's last row.
        /// </summary>
        public static void createTableData(IRow row, ReportDataModel ofsData, int index, OrderInfoDataModel orderInfo)
        {
            try
            {
                row.HeightInPoints = 23;
                bool noPrice = false;
                ICell Indexcell = row.CreateCell(0);
                Indexcell.CellStyle = Style;
                Indexcell.SetCellValue(index);
                ICell Namecell = row.CreateCell(1);
                Namecell.CellStyle = Style;
                Namecell.SetCellValue(ofsData.Name);

                ICell codeOrModecell = row.CreateCell(2);
                codeOrModecell.CellStyle = Style;
                // B_PriceType is never null here, because the caller only groups rows with a
                // non-empty price type. Cabinet types show the model name, and other types show
                // the link code.
                if (ofsData.B_PriceType.Contains("柜身") || ofsData.B_PriceType.Contains("柜体"))
                {
                    //判断如果为柜体和柜身则为型号，否则为工艺编码
                    codeOrModecell.SetCellValue(ofsData.BaseName);
                }
                else
                {
                    codeOrModecell.SetCellValue(ofsData.LinkCode);
                }

                ICell HSdesigncell = row.CreateCell(3);
                HSdesigncell.CellStyle = Style;
                HSdesigncell.SetCellValue(ofsData.ColorName);

                ICell SpecWcell = row.CreateCell(4);
                SpecWcell.CellStyle = Style;
                ICell SpecHcell = row.CreateCell(5);
                SpecHcell.CellStyle = Style;
                ICell SpecDcell = row.CreateCell(6);
                SpecDcell.CellStyle = Style;
                // orderSpecSize sorts the three sizes and passes the largest first to
                // SpecDataModel. DealWidthFloat trims trailing zeros, and a size of zero shows as
                // an empty cell. For example, "600", "2000" and "18" are passed as 2000, 600 and
                // 18.
                SpecDataModel model = orderSpecSize(ofsData.Length, ofsData.Width, ofsData.Thick);
                string w = DealWidthFloat((float)model.Width);
                string h = DealWidthFloat((float)model.Height);
                string d = DealWidthFloat((float)model.Depth);
                SpecWcell.SetCellValue(w == "0" ? "" : w);
                SpecHcell.SetCellValue(h == "0" ? "" : h);
                SpecDcell.SetCellValue(d == "0" ? "" : d);

                ICell DUnitcell = row.CreateCell(7);
                DUnitcell.CellStyle = Style;
                DUnitcell.SetCellValue(ofsData.UnitName);

                ICell Numbercell = row.CreateCell(8);
                Numbercell.CellStyle = Style;

                double number = ofsData.Count;
                Numbercell.SetCellValue(number);


                ICell TotalAreacell = row.CreateCell(9);
                if (row.Sheet.SheetName == "供货报价明细")
                {
                    TotalAreacell.CellStyle = ValueStyle4;
                }
                else
                {
                    TotalAreacell.CellStyle = ValueStyle4;
                }
                // The && binds first. The area branch runs when the unit name contains 平方, or when
                // CountMode is 按面积计算, even if the unit name is null.
                if (ofsData.UnitName != null && ofsData.UnitName.Contains("平方") || ofsData.CountMode == "按面积计算")
                {
                    if (ofsData.TotalAmounts != 0)
                    {
                        // Billed area is TotalAmounts, raised to MinAmount when it is smaller,
                        // times the count, rounded in Excel to four places. For example,
                        // TotalAmounts 0.5, MinAmount 1 and count 2 give ROUND(2,4).
                        TotalAreacell.CellFormula="ROUND("+((ofsData.TotalAmounts<ofsData.MinAmount?ofsData.MinAmount:ofsData.TotalAmounts)*number)+",4)";
                    }
                    else
                    {
                        noPrice = true;
                        // An area-priced row with no area gets 100 in the area cell and is marked
                        // for the no-price style.
                        TotalAreacell.SetCellValue(100);
                    }
                }
                else
                    TotalAreacell.SetCellValue("");
                ICell Pricecell = row.CreateCell(10);
                if (row.Sheet.SheetName == "供货报价明细")
                {
                    Pricecell.CellStyle = PriceStyle2;
                    Pricecell.SetCellValue(ofsData.FactoryPrice);
                    // The supply sheet shows the factory price, and a factory price of 0 or 999999
                    // marks the row. The conditional operator binds last, so the mark is true when
                    // any of the three conditions holds.
                    noPrice = noPrice || ofsData.FactoryPrice == 999999 || ofsData.FactoryPrice == 0 ? true : false;
                }
                else
                {
                    Pricecell.CellStyle = PriceStyle2;
                    // The dealer sheet shows the retail price multiplied by the order's PriceRate.
                    // The checks for 0 or 999999 use the unscaled price.
                    Pricecell.SetCellValue(ofsData.Price * orderInfo.PriceRate);
                    noPrice = noPrice || ofsData.Price == 999999 || ofsData.Price == 0 ? true : false;
                }

                ICell Ratecell = row.CreateCell(11);
                Ratecell.CellStyle = ValueStyle;
                // Zero factors are written as 1 so the product in column N is not zeroed out.
                Ratecell.SetCellValue(ofsData.NoStandRate == 0 ? 1 : ofsData.NoStandRate);

                ICell Discountcell = row.CreateCell(12);
                Discountcell.CellStyle = ValueStyle2;
                Discountcell.SetCellValue(ofsData.Discount == 0 ? 1 : ofsData.Discount);

                ICell TotalPricecell = row.CreateCell(13);
                // The supply sheet shows its total in whole yuan, and the dealer sheet with two
                // decimals.
                if (row.Sheet.SheetName == "供货报价明细")
                {
                    TotalPricecell.CellStyle = PriceStyle;
                }
                else
                {
                    TotalPricecell.CellStyle = PriceStyle2;
                }
                // The processing fee is added once per row, not per piece, and goes into the
                // formula as a literal number.
                double msP = ofsData.ProcessFee;
                if (ofsData.UnitName != null && ofsData.UnitName.Contains("平方") || ofsData.CountMode == "按面积计算")
                {
                    TotalPricecell.CellFormula = "J" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*M" + (row.Sheet.LastRowNum + 1) + "+" + msP;
                }
                else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                {
                    // Length pricing turns the size in column E from millimetres into metres. E
                    // 2400, count 2, price 50 and both factors 1 give 2.4*2*50 = 240, plus the
                    // fee.
                    TotalPricecell.CellFormula = "(E" + (row.Sheet.LastRowNum + 1) + "/1000.0)*I" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*M" + (row.Sheet.LastRowNum + 1) + "+" + msP;

                }
                else
                {
                    // Per-piece pricing: count times price times both factors, plus the fee.
                    TotalPricecell.CellFormula = "I" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*M" + (row.Sheet.LastRowNum + 1) + "+" + msP;

                }
                //尺寸系数 * 非标系数 * 单价 * 折扣率 +加工费 得出小计
                if (row.Sheet.SheetName == "供货报价明细")
                {
                    ICell GPcell = row.CreateCell(14);
                    GPcell.CellStyle = ValueStyle5;
                    // Gross margin is (Price - FactoryPrice) / Price, with both written as literal
                    // numbers. Price 100 and FactoryPrice 60 give 0.4, shown as 40.00%.
                    GPcell.CellFormula = "(" + ofsData.Price + "-" + ofsData.FactoryPrice + ")/"+ofsData.Price;

                    ICell Remarkcell2 = row.CreateCell(15);
                    Remarkcell2.SetCellValue(ofsData.PriceMemo);
                    Remarkcell2.SetCellType(CellType.String);
                    Remarkcell2.CellStyle = Style;

                    // For a marked row, every existing cell gets ErrorStyle, and the margin cell's
                    // formula is replaced by the text 产品无报价. This must come after all cells are
                    // created, because SetErrorStyle only restyles cells that already exist.
                    if (noPrice)
                    {
                        SetErrorStyle(row);
                        GPcell.SetCellValue("产品无报价");
                    }
                }
                else
                {
                    // On the dealer sheet the remark sits in column O, and the merge below joins
                    // it with column P.
                    ICell Remarkcell2 = row.CreateCell(14);
                    Remarkcell2.SetCellValue(ofsData.PriceMemo);
                    Remarkcell2.SetCellType(CellType.String);
                    Remarkcell2.CellStyle = Style;
                    ICell Remarkcell2_1 = row.CreateCell(15);
                    Remarkcell2_1.CellStyle = Style;
                    //备注
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row.Sheet.LastRowNum, row.Sheet.LastRowNum, 14, ColCount - 1));
                    // On the dealer sheet, a marked row shows 产品无报价 in the remark cell in place of
                    // the price memo.
                    if (noPrice)
                    {
                        SetErrorStyle(row);
                        Remarkcell2.SetCellValue("产品无报价");
                    }
                }
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes row 0 as the caption: 16 caption-styled cells, an optional logo, and two merged
        /// areas, A:B and C:P.
        /// </summary>
        private static void createTableCaption(ISheet sheet)
        {
            try
            {
                IRow row = sheet.CreateRow(0);
                row.HeightInPoints = 84;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                    cell.CellStyle = CaptiongStyle;
                }
                IDrawing patriarch = row.Sheet.CreateDrawingPatriarch();

                // The logo is added only when a file exists at InstallPath. Otherwise the caption
                // row stays empty, with its borders.
                if (File.Exists(InstallPath))
                {
                    byte[] bytes = File.ReadAllBytes(InstallPath);
                    //add picture data to this workbook.
                    int pictureIdx = row.Sheet.Workbook.AddPicture(bytes, NPOI.SS.UserModel.PictureType.JPEG);
                    // HSSF anchors measure offsets in 1/1024 of a column width and 1/256 of a row
                    // height, so 1023 and 255 reach the far edges. The picture covers row 0 from
                    // the start of column A to the end of column O.
                    HSSFClientAnchor anchor = new HSSFClientAnchor(0, 0, 1023, 255, 0, 0, 14, 0);
                    IPicture pict = patriarch.CreatePicture(anchor, pictureIdx);
                }

                //标题
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 0, 1));
                //主题行
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 2, ColCount - 1));
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes a short merged spacer row of unstyled cells. The row must be the sheet's last
        /// row, because the merge uses LastRowNum.
        /// </summary>
        private static void createTableEmptyRow(IRow row)
        {
            try
            {
                row.HeightInPoints = 10;

                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                }
                int ridx = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(ridx, ridx, 0, ColCount - 1));
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes a full-height row of 16 bordered empty cells. The caller merges it into one cell.
        /// </summary>
        private static void createTableEmptyDataRow(IRow row)
        {
            try
            {
                row.HeightInPoints = 23;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                    cell.CellStyle = Style;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes the two header rows. Single-line headings are merged down both rows, while the
        /// size heading spans E:G on the first row, with 长, 宽 and 厚 beneath it.
        /// </summary>
        private static void createDataTableHeadRow(ISheet sheet)
        {
            try
            {
                int startRowIndex = sheet.LastRowNum + 1;
                IRow headRow = sheet.CreateRow(startRowIndex);
                // This is computed after headRow exists, so it equals startRowIndex + 1.
                int endRowIndex = sheet.LastRowNum + 1;
                IRow specWHDRow = sheet.CreateRow(endRowIndex);
                headRow.HeightInPoints = 20;
                specWHDRow.HeightInPoints = 20;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cellTemp = headRow.CreateCell(i);
                    cellTemp.CellStyle = SheetHeadStyle;
                    ICell cellTemp2 = specWHDRow.CreateCell(i);
                    cellTemp2.CellStyle = SheetHeadStyle;
                }

                // Column widths are in units of 1/256 of a character, so 2560 is ten characters
                // and 1536 is six.
                headRow.Sheet.SetColumnWidth(0, 2560);
                headRow.Sheet.SetColumnWidth(1, 4608);
                headRow.Sheet.SetColumnWidth(2, 4608);
                headRow.Sheet.SetColumnWidth(3, 6400);
                headRow.Sheet.SetColumnWidth(4, 1536);
                headRow.Sheet.SetColumnWidth(5, 1536);
                headRow.Sheet.SetColumnWidth(6, 1536);
                headRow.Sheet.SetColumnWidth(7, 3840);
                headRow.Sheet.SetColumnWidth(8, 2048);
                headRow.Sheet.SetColumnWidth(9, 2560);
                headRow.Sheet.SetColumnWidth(10, 3840);
                headRow.Sheet.SetColumnWidth(11, 3840);
                headRow.Sheet.SetColumnWidth(12, 3072);
                headRow.Sheet.SetColumnWidth(13, 3840);
                if (headRow.Sheet.SheetName == "供货报价明细")
                {
                    headRow.Sheet.SetColumnWidth(14, 3840);
                    headRow.Sheet.SetColumnWidth(15, 3840);
                }
                else
                {
                    headRow.Sheet.SetColumnWidth(14, 3840);
                    headRow.Sheet.SetColumnWidth(15, 3840);
                }


                //头部序号0
                ICell cindex = headRow.GetCell(0);
                cindex.SetCellValue("序号");
                headRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, endRowIndex, 0, 0));
                //头部单元名称1
                ICell cname = headRow.GetCell(1);
                cname.SetCellValue("单元名称");
                headRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, endRowIndex, 1, 1));
                //头部工艺编码/型号2
                ICell ccode = headRow.GetCell(2);
                ccode.SetCellValue("工艺编码/型号");
                headRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, endRowIndex, 2, 2));
                //头部花色3
                ICell chuase = headRow.GetCell(3);
                chuase.SetCellValue("花色");
                headRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, endRowIndex, 3, 3));
                // 头部 规格 4，5，6
                ICell cspec = headRow.GetCell(4);
                cspec.CellStyle = SheetHeadStyle;
                cspec.SetCellValue("规格（mm）");
                ICell cspec1 = specWHDRow.GetCell(4);
                cspec1.SetCellValue("长");
                ICell cspec2 = specWHDRow.GetCell(5);
                cspec2.SetCellValue("宽");
                ICell cspec3 = specWHDRow.GetCell(6);
                cspec3.CellStyle = SheetHeadStyle;
                cspec3.SetCellValue("厚");
                headRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, startRowIndex, 4, 6));

                //头部计价单位7
                ICell cunit = headRow.GetCell(7);
                cunit.SetCellValue("计价单位");
                headRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, endRowIndex, 7, 7));

                //头部件数8
                ICell cnumber = headRow.GetCell(8);
                cnumber.SetCellValue("件数");
                headRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, endRowIndex, 8, 8));

                //头部总面积9
                ICell ctotarea = headRow.GetCell(9);
                ctotarea.SetCellValue("总面积");
                headRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, endRowIndex, 9, 9));
                //头部零售价10
                ICell cactprice = headRow.GetCell(10);
                cactprice.SetCellValue("零售价");
                headRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, endRowIndex, 10, 10));
                //头部非标系数11
                ICell cnotstandardradio = headRow.GetCell(11);
                cnotstandardradio.SetCellValue("非标系数");
                headRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, endRowIndex, 11, 11));
                //头部折扣12
                ICell cdiscount = headRow.GetCell(12);
                cdiscount.SetCellValue("折扣");
                headRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, endRowIndex, 12, 12));
                //头部结算价13
                ICell csubtotal = headRow.GetCell(13);
                csubtotal.SetCellValue("结算金额");
                headRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, endRowIndex, 13, 13));
                // The supply sheet gets separate 毛利率 and 备注 headings in O and P. The dealer sheet
                // merges O:P into one 备注 heading, matching the merged remark cells in its data
                // rows.
                if (headRow.Sheet.SheetName == "供货报价明细")
                {
                    //头部毛利率14
                    ICell cgrossmarginrate = headRow.GetCell(14);
                    cgrossmarginrate.SetCellValue("毛利率");
                    headRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, endRowIndex, 14, 14));
                    //头部备注15
                    ICell cremark = headRow.GetCell(15);
                    cremark.SetCellValue("备注");
                    headRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, endRowIndex, 15, 15));
                }
                else
                {
                    //头部备注14，15
                    ICell cremark2 = headRow.GetCell(14);
                    cremark2.SetCellValue("备注");
                    headRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, endRowIndex, 14, 15));
                }



            }

            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Appends the subtotal row for one price-type block. startIndex is the zero-based heading
        /// row, and the SUM runs from its one-based number to the row above the subtotal. For
        /// example, a heading at index 8 with details at 9 to 11 puts the subtotal at index 12 with
        /// SUM(N9:N12).
        /// </summary>
        private static void createProductsubtotalRow(ISheet sheet, float totalPrice, int startIndex)
        {
            try
            {
                int startRowIndex = sheet.LastRowNum + 1;
                IRow subRow = sheet.CreateRow(startRowIndex);
                subRow.HeightInPoints = 23;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = subRow.CreateCell(i);
                    cell.CellStyle = Style;
                }
                // A:L is merged and left blank, M holds 小计 and N holds the sum.
                subRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, startRowIndex, 0, 11));
                ICell Polccell = subRow.GetCell(12);
                Polccell.SetCellValue("小计");
                ICell ptotalcell = subRow.GetCell(13);
                String Str = "SUM(N" + (startIndex + 1) + ":N" + startRowIndex + ")";
                ptotalcell.CellStyle = PriceStyle2;
                ptotalcell.CellFormula = Str;

                // The dealer sheet merges O:P. On the other sheet, O gets a margin formula that
                // compares the dealer sheet's subtotal at the same row with this sheet's: (dealer
                // N - this N) / dealer N.
                if (sheet.SheetName == "经销商报价明细")
                {
                    subRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(subRow.Sheet.LastRowNum, subRow.Sheet.LastRowNum, 14, ColCount - 1));
                }
                else
                {
                    //毛利率
                    ICell cgrossmarginrate1 = subRow.GetCell(14);
                    cgrossmarginrate1.CellStyle = ValueStyle5;
                    // Turns the zero-based index into the one-based row number the formula needs.
                    int hangshu = (startRowIndex + 1);
                    String Str1 = "(经销商报价明细!N" + hangshu + "-N" + hangshu + ")/经销商报价明细!N" + hangshu;
                    cgrossmarginrate1.CellFormula = Str1;
                }
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes the grand total. N9 is the first block's heading row, index 8, which follows the
        /// caption, order and header rows. The range covers every detail row and every subtotal,
        /// and each subtotal equals its block's details, so halving gives the detail total. For
        /// example, details 100 and 200 with subtotal 300 sum to 600, and half of that is 300.
        /// </summary>
        private static void createComposesubtotalRow(ISheet sheet)
        {
            try
            {
                int startRowIndex = sheet.LastRowNum + 1;
                IRow subRow = sheet.CreateRow(startRowIndex);
                subRow.HeightInPoints = 23;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = subRow.CreateCell(i);
                    cell.CellStyle = SheetHeadStyle;
                }
                // The label 合计 spans A:C and the amount spans D:N. The total formula is therefore
                // in column D rather than N.
                subRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, startRowIndex, 0, 2));
                subRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, startRowIndex, 3, 13));
                ICell Indexcell = subRow.GetCell(0);
                Indexcell.SetCellValue("合计");
                ICell totalcell = subRow.GetCell(3);
                String Str = "SUM(N" + 9 + ":N" + startRowIndex + ")/2";
                totalcell.CellStyle = PriceStyle2;
                totalcell.CellFormula = Str;
                // The dealer sheet merges O:P. The supply sheet puts its grand-total margin in O,
                // reading the dealer sheet's column D at the same row number.
                if (sheet.SheetName == "经销商报价明细")
                {
                    subRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, startRowIndex, 14, ColCount - 1));
                }
                else
                {
                    //毛利率
                    ICell cgrossmarginrate1 = subRow.GetCell(14);
                    cgrossmarginrate1.CellStyle = ValueStyle5;
                    int hangshu = (startRowIndex + 1);
                    String Str1 = "(经销商报价明细!D" + hangshu + "-D" + hangshu + ")/经销商报价明细!D" + hangshu;
                    cgrossmarginrate1.CellFormula = Str1;
                }
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 订单表头
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="orderInfo"></param>
        private static void createTableTheOrder(ISheet sheet, OrderInfoDataModel orderInfo)
        {
            // Creates rows 1 to 5 by fixed index, with 16 bordered cells each, then writes label
            // and value pairs. Row 0 must already be the caption, and the header that follows
            // starts at row 6 because LastRowNum is 5 afterwards.
            try
            {
                //创建空行
                for (int i = 1; i < 6; i++)
                {
                    IRow rowTemp = sheet.CreateRow(i);
                    for (int j = 0; j < ColCount; j++)
                    {
                        ICell cell = rowTemp.CreateCell(j);
                        cell.CellStyle = Style;
                    }
                }
                // Rows 1 and 2 hold three pairs: label A:B with value C:D, label E:F with value
                // G:I, and label J:K with value L:P. Values written as empty leave a bordered
                // space to fill in by hand.
                IRow row = sheet.GetRow(1);
                row.HeightInPoints = 23;
                ICell cestomContactperson = row.GetCell(0);
                cestomContactperson.SetCellValue("订单号：");
                cestomContactperson.CellStyle = Style;
                ICell cestomContactpersonv = row.GetCell(2);
                cestomContactpersonv.CellStyle = Style;
                cestomContactpersonv.SetCellValue(orderInfo.OrderNumber);
                ICell ccustomername = row.GetCell(4);
                ccustomername.CellStyle = Style;
                ccustomername.SetCellValue("客户姓名：");
                ICell ccustomernamev = row.GetCell(6);
                ccustomernamev.CellStyle = Style;
                ccustomernamev.SetCellValue(orderInfo.CustomerName);
                ICell corderdate = row.GetCell(9);
                corderdate.CellStyle = Style;
                corderdate.SetCellValue("订货日期：");
                ICell corderdatev = row.GetCell(11);
                corderdatev.CellStyle = Style;
                corderdatev.SetCellValue("");
                //订单号
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 0, 1));
                //订单号值
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 2, 3));
                //客户姓名
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 4, 5));
                //客户姓名值
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 6, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 11, 15));

                IRow row2 = sheet.GetRow(2);
                row2.HeightInPoints = 23;
                ICell cdealercontactphone = row2.GetCell(0);
                cdealercontactphone.SetCellValue("经销商电话：");
                cdealercontactphone.CellStyle = Style;
                ICell cdealercontactphonev = row2.GetCell(2);
                cdealercontactphonev.CellStyle = Style;
                cdealercontactphonev.SetCellValue("");
                ICell ccustomercontactphone = row2.GetCell(4);
                ccustomercontactphone.CellStyle = Style;
                ccustomercontactphone.SetCellValue("客户电话：");
                ICell ccustomercontactphonev = row2.GetCell(6);
                ccustomercontactphonev.CellStyle = Style;
                ccustomercontactphonev.SetCellValue(orderInfo.CustomerPhone);
                ICell cdeliverydate = row2.GetCell(9);
                cdeliverydate.CellStyle = Style;
                cdeliverydate.SetCellValue("交货日期：");
                ICell cdeliverydatev = row2.GetCell(11);
                cdeliverydatev.CellStyle = Style;
                cdeliverydatev.SetCellValue("");
                //经销商电话
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 0, 1));
                //经销商电话值
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 2, 3));
                //客户电话
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 4, 5));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 6, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 11, 15));

                // Rows 3 to 5 hold two pairs: label A:B with value C:I, and label J:K with value
                // L:P.
                IRow row3 = sheet.GetRow(3);
                row3.HeightInPoints = 23;
                ICell cestomaddress = row3.GetCell(0);
                cestomaddress.CellStyle = Style;
                cestomaddress.SetCellValue("客户地址：");
                ICell cestomaddressv = row3.GetCell(2);
                cestomaddressv.CellStyle = Style;
                cestomaddressv.SetCellValue(orderInfo.CustomerAddress);
                ICell cdesignercontactphone = row3.GetCell(9);
                cdesignercontactphone.CellStyle = Style;
                cdesignercontactphone.SetCellValue("设计师电话：");
                ICell cdesignercontactphonev = row3.GetCell(11);
                cdesignercontactphonev.CellStyle = Style;
                cdesignercontactphonev.SetCellValue(orderInfo.DesignerTel);
                //客户地址
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 0, 1));
                //客户地址值
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 2, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 11, 15));

                IRow row4 = sheet.GetRow(4);
                row4.HeightInPoints = 23;
                ICell cdealeraddress = row4.GetCell(0);
                cdealeraddress.CellStyle = Style;
                cdealeraddress.SetCellValue("专卖店地址：");
                ICell cdealeraddressv = row4.GetCell(2);
                cdealeraddressv.CellStyle = Style;
                cdealeraddressv.SetCellValue("");
                ICell cattachdate = row4.GetCell(9);
                cattachdate.CellStyle = Style;
                cattachdate.SetCellValue("产品空间：");
                ICell cattachdatev = row4.GetCell(11);
                cattachdatev.CellStyle = Style;
                cattachdatev.SetCellValue("");
                //经销商专卖店
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 0, 1));
                //经销商专卖店值
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 2, 8));
                //产品空间
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 9, 10));
                //产品空间值
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 11, 15));
                IRow row5 = sheet.GetRow(5);
                row5.HeightInPoints = 23;
                ICell cprojectname = row5.GetCell(0);
                cprojectname.CellStyle = Style;
                cprojectname.SetCellValue("产品名称：");
                ICell cprojectnamev = row5.GetCell(2);
                cprojectnamev.CellStyle = Style;
                cprojectnamev.SetCellValue("");
                ICell cprojectsize = row5.GetCell(9);
                cprojectsize.CellStyle = Style;
                cprojectsize.SetCellValue("产品尺寸：");
                ICell cprojectsizev = row5.GetCell(11);
                cprojectsizev.CellStyle = Style;
                cprojectsizev.SetCellValue("");
                //产品名称 产品名称    产品尺寸     产品尺寸
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 2, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 11, 15));
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        private static void createTableReportTail(ISheet sheet, OrderInfoDataModel orderInfo)
        {
            try
            {
                int startRowIndex = sheet.LastRowNum + 1;
                IRow dataRow = sheet.CreateRow(startRowIndex);
                createTableEmptyDataRow(dataRow);
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex, startRowIndex, 0, ColCount - 1));
                int startRowIndex2 = sheet.LastRowNum + 1;
                IRow row = sheet.CreateRow(startRowIndex2);
                row.HeightInPoints = 23;
                int startRowIndex3 = sheet.LastRowNum + 1;
                IRow row2 = sheet.CreateRow(startRowIndex3);
                row2.HeightInPoints = 23;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cellT = row.CreateCell(i);
                    cellT.CellStyle = SheetHeadStyle;
                    ICell cellT2 = row2.CreateCell(i);
                    cellT2.CellStyle = SheetHeadStyle;
                }
                //经手人 经手人    客户确认     客户信息
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex2, startRowIndex2, 0, 2));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex2, startRowIndex2, 3, 6));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex2, startRowIndex2, 7, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex2, startRowIndex2, 9, ColCount - 1));
                //日期    日期    日期     日期
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex3, startRowIndex3, 0, 2));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex3, startRowIndex3, 3, 6));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex3, startRowIndex3, 7, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(startRowIndex3, startRowIndex3, 9, ColCount - 1));


                ICell cestomInputterName = row.GetCell(0);
                cestomInputterName.SetCellValue("经手人:");
                ICell cestomInputterNamev = row.GetCell(3);
                cestomInputterNamev.SetCellValue("");
                ICell cestomInformation = row.GetCell(7);
                cestomInformation.SetCellValue("客户确认:");
                ICell cestomInformationv = row.GetCell(9);
                cestomInformationv.SetCellValue("");

                ICell cestomInformationv2 = row2.GetCell(0);
                cestomInformationv2.SetCellValue("日期:");
                ICell cestomInformationv3 = row2.GetCell(3);
                cestomInformationv3.SetCellValue("");
                ICell cestomInputterDate = row2.GetCell(7);
                cestomInputterDate.SetCellValue("日期:");
                ICell cestomInputterDatev = row2.GetCell(9);
                cestomInputterDatev.SetCellValue("");
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// HeaderFooter.Page and NumPages are Excel page field codes, so the centred footer shows
        /// the current page and the page total when the sheet is printed.
        /// </summary>
        private static void SetFooter(ISheet sheet)
        {
            sheet.Footer.Center = "第 " + HeaderFooter.Page + " 页，共 " + HeaderFooter.NumPages + " 页";
        }

        /// <summary>
        /// Returns the palette index for a color. An exact match is used if present. Otherwise,
        /// the color is added where a palette index is free, else the nearest existing color is used
        /// (STANDARD_PALETTE_SIZE is a constant, 56, in NPOI 2.x).
        /// </summary>
        private short GetXLColour(HSSFWorkbook workbook, Color SystemColour)
        {
            short s = 0;
            HSSFPalette XlPalette = workbook.GetCustomPalette();
            HSSFColor XlColour = XlPalette.FindColor(SystemColour.R, SystemColour.G, SystemColour.B);
            // The palette size constant is 56, so both size checks pass, and a colour that is not
            // found always goes to AddColor first.
            if (XlColour == null)
            {
                if (NPOI.HSSF.Record.PaletteRecord.STANDARD_PALETTE_SIZE < 255)
                {
                    if (NPOI.HSSF.Record.PaletteRecord.STANDARD_PALETTE_SIZE < 64)
                    {
                        // Allow myself to add a new colour
                        try { XlColour = XlPalette.AddColor(SystemColour.R, SystemColour.G, SystemColour.B); }
                        catch { XlColour = XlPalette.FindSimilarColor(SystemColour.R, SystemColour.G, SystemColour.B); } // no free palette index: the nearest colour
                    }
                    else
                    {
                        XlColour = XlPalette.FindSimilarColor(SystemColour.R, SystemColour.G, SystemColour.B);
                    }
                    s = XlColour.Indexed;
                }
            }
            else s = XlColour.Indexed;

            return s;
        }

        /// <summary>
        /// Returns a new left-aligned, bordered style. Layers 0 to 4 add an AltBars fill in the
        /// matching level colour, with foreground and background set to the same index. Any other
        /// layer gets borders only. Each call adds another style to the workbook.
        /// </summary>
        public ICellStyle SetStyle(HSSFWorkbook workbook, int layer)
        {
            ICellStyle style = workbook.CreateCellStyle();
            style.Alignment = HorizontalAlignment.Left;
            style.VerticalAlignment = VerticalAlignment.Center;
            style.BorderBottom = BorderStyle.Thin;
            style.BorderLeft = BorderStyle.Thin;
            style.BorderRight = BorderStyle.Thin;
            style.BorderTop = BorderStyle.Thin;
            switch (layer)
            {
                case 0:
                    style.FillForegroundColor = GetXLColour(workbook, LevelOneColor);
                    style.FillPattern = FillPattern.AltBars;
                    style.FillBackgroundColor = GetXLColour(workbook, LevelOneColor);
                    break;
                case 1:
                    style.FillForegroundColor = GetXLColour(workbook, LevelTwoColor);
                    style.FillPattern = FillPattern.AltBars;
                    style.FillBackgroundColor = GetXLColour(workbook, LevelTwoColor);
                    break;
                case 2:
                    style.FillForegroundColor = GetXLColour(workbook, LevelThreeColor);
                    style.FillPattern = FillPattern.AltBars;
                    style.FillBackgroundColor = GetXLColour(workbook, LevelThreeColor);
                    break;
                case 3:
                    style.FillForegroundColor = GetXLColour(workbook, LevelFourColor);
                    style.FillPattern = FillPattern.AltBars;
                    style.FillBackgroundColor = GetXLColour(workbook, LevelFourColor);
                    break;
                case 4:
                    style.FillForegroundColor = GetXLColour(workbook, LevelFiveColor);
                    style.FillPattern = FillPattern.AltBars;
                    style.FillBackgroundColor = GetXLColour(workbook, LevelFiveColor);
                    break;
                default:
                    break;
            }

            return style;
        }

        /// <summary>
        /// 对数据集合进行比较，相同的累加数量，不同的加入新的集合
        /// </summary>
        /// <param name="OldDataList">原有的list集合</param>
        /// <param name="newDataList">新生成的list集合</param>
        private static void CreateCompareData(List<ReportDataModel> OldDataList, List<ReportDataModel> newDataList)
        {
            // Merges rows that match on price type, name, node type, model, colour, the three
            // sizes and the memo. For example, two identical doors with count 1 each become one
            // row with count 2.
            try
            {
                foreach (ReportDataModel data in OldDataList)
                {
                    List<ReportDataModel> newdata = newDataList.Where(
                        a => a.B_PriceType == data.B_PriceType &&
                        a.Name == data.Name &&
                        a.NodeType == data.NodeType &&
                        a.BaseName == data.BaseName &&
                        a.ColorName == data.ColorName &&
                        a.Length == data.Length &&
                        a.Width == data.Width &&
                        a.Thick == data.Thick &&
                        a.PriceMemo == data.PriceMemo).ToList();
                    // A row is added only when no match exists, so each key appears at most once
                    // and the match count is 0 or 1. Price and count are not part of the key, so
                    // merged rows keep the first row's price.
                    if (newdata.Count == 1)
                        newdata[0].Count += data.Count;
                    else
                    {
                        // The row appended is whatever ObjectMapper.Mapper returns for the input,
                        // and later matches add their counts to it.
                        ReportDataModel model = ObjectMapper.Mapper<ReportDataModel, ReportDataModel>(data);
                        newDataList.Add(model);
                    }
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Restyles only the cells that exist when it is called, skipping null entries, so all
        /// cells of the row must be created first.
        /// </summary>
        private static void SetErrorStyle(IRow row)
        {
            foreach (ICell cell in row.Cells)
            {
                if (cell == null)
                    continue;
                cell.CellStyle = ErrorStyle;
            }
        }
        #endregion

        #region 工具
        /// <summary>
        /// Formats numeric text to num decimal places by mode: "0" rounds, "1" truncates and "2"
        /// rounds up. Empty or unparseable text gives "0", text with no '.' comes back unchanged,
        /// and an unknown mode also gives "0".
        /// </summary>
        private static String FloatFormal(String text, int num, String type)
        {
            try
            {
                String str = "0";
                if (text == "")
                    return str;
                if (text.Contains(".") == false)
                {
                    return text;
                }
                double v = 0.0;
                if (Double.TryParse(text, out v) == false)
                    return str;
                switch (type)
                {
                    case "0":
                        // Math.Round uses banker's rounding by default, so 0.125 with num 2 gives
                        // 0.12.
                        str = Math.Round(v, num).ToString();
                        break;
                    // Truncation works on the text of the scaled value. For example, 1.239 with
                    // num 2 becomes 123.9, is cut to 123, and gives 1.23.
                    case "1": //截断保存精度
                        double power = Math.Pow(10, num);
                        double tempV = v * power;
                        String rS = tempV.ToString();
                        if (rS.IndexOf(".") > 0)
                            rS = rS.Substring(0, rS.IndexOf("."));
                        double fv = Double.Parse(rS) / power;
                        str = fv.ToString();
                        break;
                    case "2": //小数进位
                        double pw = Math.Pow(10, num);
                        double v2 = v * pw;
                        String s1 = v2.ToString();
                        if (s1.Contains("."))
                        {
                            // Any fraction after the point rounds up. For example, 1.234 with
                            // num 2 gives 123.4, which becomes 124 and then 1.24. And 1.2304
                            // gives 123.04, which also becomes 124, so 1.24.
                            s1 = Math.Ceiling(Double.Parse(s1)).ToString();
                        }
                        double dx = Double.Parse(s1) / pw;
                        str = dx.ToString();
                        break;
                }
                return str;
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 去零
        /// </summary>
        /// <param name="value">小数</param>
        /// <returns>值</returns>
        public static string DealWidthFloat(string value)
        {
            // Removes trailing zeros after a decimal point, and the point itself when nothing is
            // left after it. "12.500" gives "12.5" and "3.000" gives "3". Text with no '.' comes
            // back unchanged, and empty or unparseable text gives "".
            if (value == "")
                return "";
            //转换成float类型
            float s = 0;
            //判断能否转换成小数，如果不能则直接返回
            if (!float.TryParse(value, out s))
            {
                return "";
            }
            else
            {
                //判断带有小数点
                if (value.Contains('.'))
                {
                    string[] strs = new string[value.Length];
                    //strs 为value分割开来的数组
                    for (int i = 0; i < value.Length; i++)
                    {
                        strs[i] = value[i].ToString();
                    }
                    // Scans from the end, blanking each '0' and stopping at the first other digit.
                    // Reaching the point first blanks it too and stops.
                    for (int i = strs.Length - 1; i >= 0; i--)
                    {
                        //将strs 中末尾的“0”替换成“”
                        if (strs[i] != "0" && strs[i] != ".")
                        {
                            break;
                        }
                        else if (strs[i] == ".")
                        {
                            strs[i] = "";
                            break;
                        }
                        else
                        {
                            strs[i] = "";
                        }
                    }
                    //重组value
                    StringBuilder str = new StringBuilder();
                    foreach (string strWidth in strs)
                    {
                        str.Append(strWidth);
                    }
                    //返回
                    return str.ToString();
                }
                else
                {
                    return value;
                }
            }
        }

        /// <summary>
        /// Applies the same trimming to the float's current-culture text. Text using a comma as the
        /// decimal separator has no '.', so it comes back unchanged.
        /// </summary>
        public static string DealWidthFloat(float value)
        {
            string str = value.ToString();
            if (str == "")
                return "";
            float s = 0;
            if (!float.TryParse(str, out s))
            {
                return "";
            }
            else
            {
                // Text in exponent form is returned as it is, so that "1.5E+10", for example, does
                // not lose the final 0 of its exponent.
                if (str.Contains('.') && !str.Contains('E') && !str.Contains('e'))
                {
                    string[] strs = new string[str.Length];
                    for (int i = 0; i < str.Length; i++)
                    {
                        strs[i] = str[i].ToString();
                    }
                    for (int i = strs.Length - 1; i >= 0; i--)
                    {
                        if (strs[i] != "0" && strs[i] != ".")
                        {
                            break;
                        }
                        else if (strs[i] == ".")
                        {
                            strs[i] = "";
                            break;
                        }
                        else
                        {
                            strs[i] = "";
                        }
                    }
                    StringBuilder s1 = new StringBuilder();
                    foreach (string str1 in strs)
                    {
                        s1.Append(str1);
                    }
                    return s1.ToString();
                }
                else
                {
                    return str;
                }
            }
        }

        /// <summary>
        /// Parses the three sizes, with empty text as 0, and sorts them ascending so SpecDataModel
        /// receives them largest first. "600", "2000" and "18" give 2000, 600 and 18.
        /// Convert.ToSingle returns 0 for a null string and throws FormatException on non-numeric
        /// text.
        /// </summary>
        public static SpecDataModel orderSpecSize(string width, string height, string depth)
        {
            float w = Convert.ToSingle(width == "" ? "0" : width);
            float h = Convert.ToSingle(height == "" ? "0" : height);
            float d = Convert.ToSingle(depth == "" ? "0" : depth);
            List<float> ds = new List<float>();
            ds.Add(w);
            ds.Add(h);
            ds.Add(d);
            ds.Sort();
            SpecDataModel model = new SpecDataModel(ds[2], ds[1], ds[0]);
            return model;
        }
        #endregion

    }
}
