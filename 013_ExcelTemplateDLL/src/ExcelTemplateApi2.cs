/*
 * Builds an Excel 97–2003 (.xls) furniture quotation with NPOI from a flat list of priced items.
 * The DealWidth… methods walk a SceneBOM tree: compose groups, their single groups, drawer faces
 * and boxes, part objects, and last the loose goods. On the way they set ParentNode back-links and
 * append one ReportDataModel for each item whose IsReport is "1". ExportExcelReport then writes
 * either a retail sheet plus a supply sheet, or a retail sheet alone, and createExcelSheetCustom
 * lays out each sheet: caption with picture, order details, a two-row header, one block per
 * category with merged duplicate rows and a subtotal, a grand total and a signature tail. Fonts
 * and cell styles live in static fields that initSheetFonts must rebuild for each workbook before
 * any row is built. Every row builder appends after the sheet's last row, and the amount, subtotal
 * and total formulas name fixed columns A–O and row numbers that follow from this layout, so the
 * order of calls decides what the formulas add up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DataModel.DocumentStructModel;
using DataModel.DataModel;
using NPOI.HSSF.UserModel;
using System.Windows.Forms;
using System.IO;
using ExcelTemplateDLL.Model;
using System.Drawing;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.Util;
using NPOI.HSSF;
using NPOI.HSSF.Record;
namespace ExcelTemplateDLL
{
    /// <summary>
    /// Most members are static and share the static font and style fields below. The five level
    /// colours, GetXLColour and SetStyle are instance members, so using them needs an object of
    /// this class.
    /// </summary>
    public class ExcelTemplateApi2
    {
        /// <summary>
        /// Fill colours for the five layers SetStyle supports, layers 0 to 4 in this order.
        /// GetXLColour turns each one into an HSSF palette index, because .xls cells refer to
        /// palette entries rather than to raw RGB values.
        /// </summary>
        private Color LevelOneColor = Color.FromArgb(0x8F, 0xB0, 0xE5);
        private Color LevelTwoColor = Color.FromArgb(0xc9, 0xd9, 0xf3);
        private Color LevelThreeColor = Color.FromArgb(0xe7, 0xee, 0xf8);
        private Color LevelFourColor = Color.FromArgb(0xE8, 0xE6, 0xE7);
        private Color LevelFiveColor = Color.FromArgb(0xFA, 0xFC, 0xD5);



        /// <summary>
        /// Used by both the content font and the bold table-head font; the caption font is set to
        /// 28 points instead.
        /// </summary>
        private const int fontsize = 12; //字体大小


        /// <summary>
        /// ExportExcelReport sets this to title.png inside the given install folder before any
        /// sheet is built, and createTableCaption reads it for the caption picture. Being static,
        /// it keeps the last value between exports.
        /// </summary>
        public static string InstallPath = "";


        /// <summary>
        /// Filled by initSheetFonts for each new workbook. A font belongs to the workbook that
        /// created it, so these are rebuilt before each workbook's rows are styled.
        /// </summary>
        private static IFont fontCaption = null; //标题字体
        private static IFont fontContent = null; //内容字体
        private static IFont fontSheetHead = null; //表头字体



        /// <summary>
        /// All of these styles get thin borders on every side. They differ only in alignment, font
        /// and number format, and ErrorStyle also gets a fill. initSheetFonts recreates them for
        /// each workbook.
        /// </summary>
        private static ICellStyle CaptiongStyle = null;//标题样式
        private static ICellStyle SheetHeadStyle = null; //表头样式
        private static ICellStyle AreaLeftStyle = null;//设计空间大类标题
        private static ICellStyle ErrorStyle = null;
        private static ICellStyle Style = null;//内容样式
        private static ICellStyle ValueStyle = null;//内容样式值
        private static ICellStyle ValueStyle2 = null;//内容样式 小数位为两位的数值
        private static ICellStyle ValueStyle4 = null; //保留四位的数值
        private static ICellStyle PriceStyle = null;//金额样式
        private static ICellStyle PriceStyle2 = null;//价格模式保留两位
        private static ICellStyle PriceStyle4 = null;//保留四位

        /// <summary>
        /// The width of every full row. Loops create cells 0 to ColCount-1, and full-width merges
        /// end at ColCount-1. The header column widths, the order-info merges and the amount
        /// formulas name columns 0 to 14 (A to O) directly, so changing this value alone puts them
        /// out of step.
        /// </summary>
        public static int ColCount = 15;//表格列数


        /// <summary>
        /// 初始化excel样式，字体等。
        /// </summary>
        /// <param name="workbook"></param>
        private static void initSheetFonts(IWorkbook workbook)
        {
            // Must run once for each workbook, before any sheet content is built. Every row
            // builder reads the static fields filled here, so calling a builder first would give
            // null styles or styles from an earlier workbook.
            fontCaption = workbook.CreateFont();
            fontCaption.FontHeightInPoints = 28;
            fontCaption.Boldweight = (short)FontBoldWeight.Bold;

            // The body font: 宋体 at fontsize points, shared by every content, price and value
            // style.
            fontContent = workbook.CreateFont();
            fontContent.FontName = "宋体";
            fontContent.FontHeightInPoints = fontsize;


            // A bold 宋体 at the same size, used for table headings, category headings, the grand
            // total and the signature rows.
            fontSheetHead = workbook.CreateFont();
            fontSheetHead.FontName = "宋体";
            fontSheetHead.Boldweight = (short)FontBoldWeight.Bold;

            fontSheetHead.FontHeightInPoints = fontsize;


            // The caption row style: centred in both directions and bordered, with the 28-point
            // bold caption font.
            CaptiongStyle = workbook.CreateCellStyle();
            CaptiongStyle.Alignment = HorizontalAlignment.Center;
            CaptiongStyle.VerticalAlignment = VerticalAlignment.Center;
            CaptiongStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            CaptiongStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            CaptiongStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            CaptiongStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            CaptiongStyle.SetFont(fontCaption);


            // Centred bold style for the two header rows, the grand-total row and the signature
            // rows.
            SheetHeadStyle = workbook.CreateCellStyle();
            SheetHeadStyle.Alignment = HorizontalAlignment.Center;
            SheetHeadStyle.VerticalAlignment = VerticalAlignment.Center;
            SheetHeadStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            SheetHeadStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            SheetHeadStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            SheetHeadStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            SheetHeadStyle.SetFont(fontSheetHead);


            // Left-aligned bold style for category heading rows. The heading text sits in column A
            // and is merged across the whole row.
            AreaLeftStyle = workbook.CreateCellStyle();
            AreaLeftStyle.Alignment = HorizontalAlignment.Left;
            AreaLeftStyle.VerticalAlignment = VerticalAlignment.Center;
            AreaLeftStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            AreaLeftStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            AreaLeftStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            AreaLeftStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            AreaLeftStyle.SetFont(fontSheetHead);


            // The plain centred content style. Text cells, the subtotal row and the order-info
            // grid use it, and it is also the default for data cells.
            Style = workbook.CreateCellStyle();
            Style.Alignment = HorizontalAlignment.Center;
            Style.VerticalAlignment = VerticalAlignment.Center;
            Style.BorderBottom = BorderStyle.Thin;
            Style.BorderLeft = BorderStyle.Thin;
            Style.BorderRight = BorderStyle.Thin;
            Style.BorderTop = BorderStyle.Thin;
            Style.SetFont(fontContent);


            // SetErrorStyle puts this style on every cell of a row that has no price or no area.
            // It uses a sparse dot pattern over tan. FillBackgroundColor is assigned twice, and
            // the later red index is the one that remains.
            ErrorStyle = workbook.CreateCellStyle();
            ErrorStyle.Alignment = HorizontalAlignment.Center;
            ErrorStyle.VerticalAlignment = VerticalAlignment.Center;
            ErrorStyle.BorderBottom = BorderStyle.Thin;
            ErrorStyle.BorderLeft = BorderStyle.Thin;
            ErrorStyle.BorderRight = BorderStyle.Thin;
            ErrorStyle.BorderTop = BorderStyle.Thin;
            ErrorStyle.FillBackgroundColor = 10;
            ErrorStyle.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.Tan.Index;
            ErrorStyle.FillPattern = FillPattern.LeastDots;
            ErrorStyle.FillBackgroundColor = NPOI.HSSF.Util.HSSFColor.Red.Index;
            ErrorStyle.SetFont(fontContent);


            // A whole-yuan currency format with thousands separators; for example 12345.6 displays
            // as ￥12,346. createTableData uses it for the amount column on the supply sheet.
            PriceStyle = workbook.CreateCellStyle();
            PriceStyle.Alignment = HorizontalAlignment.Center;
            PriceStyle.VerticalAlignment = VerticalAlignment.Center;
            PriceStyle.BorderBottom = BorderStyle.Thin;
            PriceStyle.BorderLeft = BorderStyle.Thin;
            PriceStyle.BorderRight = BorderStyle.Thin;
            PriceStyle.BorderTop = BorderStyle.Thin;
            PriceStyle.SetFont(fontContent);
            // CreateDataFormat gives the workbook's format table. GetFormat registers the pattern
            // if it is new and returns its index for DataFormat.
            var format = workbook.CreateDataFormat();
            PriceStyle.DataFormat = format.GetFormat("￥#,##0");


            // Currency with two decimals. It is used for unit prices, retail amounts, subtotals
            // and the grand total; for example 725 displays as ￥725.00.
            PriceStyle2 = workbook.CreateCellStyle();
            PriceStyle2.Alignment = HorizontalAlignment.Center;
            PriceStyle2.VerticalAlignment = VerticalAlignment.Center;
            PriceStyle2.BorderBottom = BorderStyle.Thin;
            PriceStyle2.BorderLeft = BorderStyle.Thin;
            PriceStyle2.BorderRight = BorderStyle.Thin;
            PriceStyle2.BorderTop = BorderStyle.Thin;
            PriceStyle2.SetFont(fontContent);
            var format2 = workbook.CreateDataFormat();
            PriceStyle2.DataFormat = format2.GetFormat("￥#,##0.00");

            // Currency with four decimals. No builder in this class assigns it.
            PriceStyle4 = workbook.CreateCellStyle();
            PriceStyle4.Alignment = HorizontalAlignment.Center;
            PriceStyle4.VerticalAlignment = VerticalAlignment.Center;
            PriceStyle4.BorderBottom = BorderStyle.Thin;
            PriceStyle4.BorderLeft = BorderStyle.Thin;
            PriceStyle4.BorderRight = BorderStyle.Thin;
            PriceStyle4.BorderTop = BorderStyle.Thin;
            PriceStyle4.SetFont(fontContent);
            var format4 = workbook.CreateDataFormat();
            PriceStyle4.DataFormat = format4.GetFormat("￥#,##0.0000");


            // Built-in integer format "0". It is used for the non-standard rate column, so a rate
            // such as 1.25 displays rounded.
            ValueStyle = workbook.CreateCellStyle();
            ValueStyle.BorderBottom = BorderStyle.Thin;
            ValueStyle.BorderLeft = BorderStyle.Thin;
            ValueStyle.BorderRight = BorderStyle.Thin;
            ValueStyle.BorderTop = BorderStyle.Thin;
            ValueStyle.Alignment = HorizontalAlignment.Center;
            ValueStyle.VerticalAlignment = VerticalAlignment.Center;
            ValueStyle.SetFont(fontContent);
            ValueStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0");

            // Built-in two-decimal format. It is used for the discount column, so 0.85 displays as
            // 0.85 and 1 as 1.00.
            ValueStyle2 = workbook.CreateCellStyle();
            ValueStyle2.BorderBottom = BorderStyle.Thin;
            ValueStyle2.BorderLeft = BorderStyle.Thin;
            ValueStyle2.BorderRight = BorderStyle.Thin;
            ValueStyle2.BorderTop = BorderStyle.Thin;
            ValueStyle2.Alignment = HorizontalAlignment.Center;
            ValueStyle2.VerticalAlignment = VerticalAlignment.Center;
            ValueStyle2.SetFont(fontContent);
            ValueStyle2.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");


            // Four decimals through a custom format string rather than a built-in index. It is
            // used for the total-area column, matching the ROUND(…,4) in the area formula.
            ValueStyle4 = workbook.CreateCellStyle();
            ValueStyle4.BorderBottom = BorderStyle.Thin;
            ValueStyle4.BorderLeft = BorderStyle.Thin;
            ValueStyle4.BorderRight = BorderStyle.Thin;
            ValueStyle4.BorderTop = BorderStyle.Thin;
            ValueStyle4.Alignment = HorizontalAlignment.Center;
            ValueStyle4.VerticalAlignment = VerticalAlignment.Center;
            ValueStyle4.SetFont(fontContent);
            ValueStyle4.DataFormat = format4.GetFormat("0.0000");
        }

        /// <summary>
        /// Entry point. When type is "1", the workbook holds a retail sheet and a supply sheet; any
        /// other value, including null, produces only the retail sheet. install is a folder in
        /// which the caption picture title.png is looked up. reportList should already be filled,
        /// for example by DealWidthSceneBOMProducts.
        /// </summary>
        public static void ExportExcelReport(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo, string type, string install)
        {
            try
            {
                // Must be set before the writer runs, because createTableCaption reads this static
                // path while building row 0 of each sheet.
                InstallPath = Path.Combine(install, "title.png");
                if (type == "1")//定制家居报价
                {
                    creatExcelOfferSTemplate(sceneBom, reportList, orderInfo);
                }
                else//员工定制报价表
                {
                    createExcelOfferSTemplateStaff(sceneBom, reportList, orderInfo);
                }




            }
            catch (Exception ex)
            {
                throw ex;
            }

        }



        /// <summary>
        /// Flattens the BOM tree into modelList depth first: each compose group with all of its
        /// children, then the loose goods. Rows are appended and the list is never cleared, so
        /// running this twice on the same list duplicates every row. A null scenBom, or null lists
        /// inside it, simply adds nothing for that part.
        /// </summary>
        public static void DealWidthSceneBOMProducts(SceneBOM scenBom, List<ReportDataModel> modelList)
        {
            if (scenBom != null && scenBom.ComposeGroupList != null)
            {
                foreach (var compose in scenBom.ComposeGroupList)
                {
                    // Back-links are set at each level before recursing. The object, face and box
                    // builders read single.ParentNode to fill ComposeGroup.
                    compose.ParentNode = scenBom;
                    DealWidthComposeGroupProducts(compose, modelList);
                }
            }
            // Loose goods are handled after all compose groups, so their rows come last in
            // modelList.
            if (scenBom != null && scenBom.GoodList != null && scenBom.GoodList.GoodList != null)
            {
                foreach (var goods in scenBom.GoodList.GoodList)
                {
                    DealWidthGoodProduct(goods, modelList);
                }
            }
        }

        /// <summary>
        /// Adds a 柜体 row only when IsReport is "1", but it recurses into the single groups in every
        /// case, so an unreported group can still contribute rows for its children. SingleGroupList
        /// must not be null, because the foreach would throw.
        /// </summary>
        public static void DealWidthComposeGroupProducts(ComposeGroup compose, List<ReportDataModel> modelList)
        {
            if (compose.IsReport == "1")
            {
                ReportDataModel data = new ReportDataModel();
                data.ComposeGroup = compose;
                data.ComposeId = compose.ID;
                data.GroupID = compose.GroupID;
                data.SingleId = null;
                data.ParentId = null;
                data.NodeType = "柜体";
                data.GoodsType = compose.GoodsType;
                data.SubType = compose.SubType;
                data.ObjType = null;
                data.OClass = null;
                data.DataClass = compose.DataClass;
                data.Name = compose.Name;
                data.LinkCode = compose.LinkCode;
                data.BaseName = compose.BaseName;
                data.ColorName = compose.ColorName;
                // Width is stored as Length, Height as Width and Depth as Thick. orderSpecSize
                // later sorts the three by size, so this assignment does not decide which column
                // each value lands in.
                data.Length = compose.Width;
                data.Width = compose.Height;
                data.Thick = compose.Depth;
                data.TotalArea = 0;
                data.UnitName = compose.UnitName;
                data.Count = 1;
                // CustomerPrice is used unless it is 0, in which case SealsPrice is used; for
                // example CustomerPrice 0 with SealsPrice 350 gives 350.
                data.Price = compose.CustomerPrice == 0 ? compose.SealsPrice : compose.CustomerPrice;
                data.FactoryPrice = compose.FactoryPrice;
                // Unlike the other builders, this one does not replace a 0 discount with 1.
                // createTableData shows 1 for a 0 discount, so the sheet looks the same.
                data.Discount = compose.DiscountRate;
                data.TotalAmounts = Convert.ToDouble(compose.TotalAmounts != null && compose.TotalAmounts != "" ? compose.TotalAmounts : "0");
                data.SplitName = compose.SplitName;
                data.CountMode = compose.CountMode;
                // Every builder sets the non-standard rate to 1, so column L normally multiplies
                // by 1.
                data.NoStandRate = 1;
                data.ProcessFee = compose.ProcessFee;
                data.MinAmount = compose.MinAmount;
                data.AddFeeRate = compose.AddFeeRate;
                data.TotalPrice = 0;

                modelList.Add(data);
            }

            // The loop visits every single group, whether or not the compose group itself was
            // reported.
            foreach (SingleGroup single in compose.SingleGroupList)
            {
                // This is set before the recursion because the single-group builder's children
                // copy single.ParentNode into their ComposeGroup.
                single.ParentNode = compose;
                DealWidthSingleGroupProducts(single, modelList, compose);
            }
        }
        /// <summary>
        /// Returns without adding a row when the goods lack a name or a parts number, or when
        /// IsReport is not "1". Every goods row is typed 成品配饰 and carries no compose or group ids.
        /// </summary>
        public static void DealWidthGoodProduct(GoodsData goods, List<ReportDataModel> modelList)
        {
            if (goods.PartsName == null || goods.PartsNumber == null || goods.PartsName == ""
                            || goods.PartsNumber == "" || goods.IsReport != "1")
            {
                return;
            }
            ReportDataModel data = new ReportDataModel();
            data.ComposeId = null;
            data.GroupID = null;
            data.SingleId = null;
            data.ParentId = null;
            data.NodeType = "柜体";
            data.GoodsType = "成品配饰";
            data.SubType = "成品配饰";
            data.ObjType = null;
            data.Name = goods.PartsName;
            data.DataClass = goods.DataClass;
            data.LinkCode = goods.PartsNumber;
            // A null or empty Count counts as 1; other text that is not a number makes
            // double.Parse throw. The value is added with += to the Count the new model starts
            // with.
            data.Count += double.Parse(goods.Count != null && goods.Count != "" ? goods.Count : "1");
            // Size is expected as three parts joined by '*'; for example "800*400*300" gives 800,
            // 400 and 300. Any other number of parts leaves the three dimensions unset.
            if (goods.Size != null && goods.Size != "")
            {
                string[] widthHeightDeeps = goods.Size.Split('*');
                if (widthHeightDeeps.Length == 3)
                {

                    data.Length = widthHeightDeeps[0];
                    data.Width = widthHeightDeeps[1];
                    data.Thick = widthHeightDeeps[2];
                }
            }
            data.UnitName = goods.UnitName;
            data.Price = goods.CustomerPrice == 0 ? goods.SealsPrice : goods.CustomerPrice;
            data.FactoryPrice = goods.FactoryPrice;
            data.TotalAmounts = Convert.ToDouble(goods.TotalAmounts != null && goods.TotalAmounts != "" ? goods.TotalAmounts : "0");
            // A 0 discount rate is stored as 1, meaning no discount.
            data.Discount = goods.DiscountRate != 0 ? goods.DiscountRate : 1;
            data.SplitName = goods.SplitName;
            data.CountMode = goods.CountMode;
            data.NoStandRate = 1;
            data.ProcessFee = goods.ProcessFee;
            data.MinAmount = goods.MinAmount;
            data.AddFeeRate = goods.AddFeeRate;
            modelList.Add(data);
        }
        /// <summary>
        /// Adds a 组件 row linked to its compose group through ParentId when IsReport is "1". Then,
        /// for a drawer, it handles the face and box, and finally every part object. Children are
        /// visited even when the single group itself is not reported.
        /// </summary>
        public static void DealWidthSingleGroupProducts(SingleGroup single, List<ReportDataModel> modelList, ComposeGroup compose)
        {
            if (single.IsReport == "1")
            {
                ReportDataModel data = new ReportDataModel();
                data.SingleGroup = single;
                data.ComposeGroup = compose;
                data.ComposeId = null;
                data.GroupID = null;
                data.SingleId = single.NodeID;
                data.ParentId = compose.ID;
                data.NodeType = "组件";
                data.GoodsType = single.GoodsType;
                data.SubType = single.SubType;
                data.ObjType = null;
                data.DataClass = single.DataClass;
                data.Name = single.Name;
                data.LinkCode = single.LinkCode;
                data.BaseName = single.BaseName;
                data.ColorName = single.ColorName;
                data.Length = single.Width;
                data.Width = single.Height;
                data.Thick = single.Depth;
                data.TotalArea = 0;
                data.UnitName = single.UnitName;
                data.Count = 1;
                data.Price = single.CustomerPrice == 0 ? single.SealsPrice : single.CustomerPrice;
                data.FactoryPrice = single.FactoryPrice;
                data.TotalAmounts = Convert.ToDouble(single.TotalAmounts != null && single.TotalAmounts != "" ? single.TotalAmounts : "0");
                data.Discount = single.DiscountRate != 0 ? single.DiscountRate : 1;
                data.NoStandRate = 1;
                data.SplitName = single.SplitName;
                data.CountMode = single.CountMode;
                data.ProcessFee = single.ProcessFee;
                data.MinAmount = single.MinAmount;
                data.AddFeeRate = single.AddFeeRate;
                data.TotalPrice = 0;


                modelList.Add(data);
            }

            // Only a single group typed 抽屉 contributes face and box rows. IsReport is tested here
            // and again inside those builders, and a null Face or Box is skipped.
            if (single.GoodsType == "抽屉")
            {
                if (single.Face != null && single.Face.IsReport == "1")
                {
                    single.Face.ParentNode = single;
                    DealWidthFaceProducts(single.Face, modelList, single);
                }
                if (single.Box != null && single.Box.IsReport == "1")
                {
                    single.Box.ParentNode = single;
                    DealWidthBoxProducts(single.Box, modelList, single);
                }
            }
            // ObjectList must not be null. Each object gets its parent link before
            // DealWidthObjectProducts reads single.ParentNode.
            foreach (OObject obj in single.ObjectList)
            {
                obj.ParentNode = single;
                DealWidthObjectProducts(obj, modelList, single);
            }

        }

        /// <summary>
        /// Adds a 部件 row for a part object marked IsReport "1", linking it to its single group
        /// through ParentId and to the compose group taken from single.ParentNode.
        /// </summary>
        public static void DealWidthObjectProducts(OObject obj, List<ReportDataModel> modelList, SingleGroup single)
        {
            if (obj.IsReport == "1")
            {
                ReportDataModel data = new ReportDataModel();

                data.ComposeGroup = single.ParentNode;
                data.SingleGroup = single;
                data.OObject = obj;
                data.ComposeId = null;
                data.GroupID = null;
                data.SingleId = null;
                data.ObjId = obj.id;
                data.ParentId = single.NodeID;
                data.NodeType = "部件";
                data.GoodsType = null;
                data.SubType = null;
                data.ObjType = obj.ObjType;
                data.DataClass = obj.DataClass;
                data.Name = obj.Name;
                data.OClass = obj.Oclass;
                data.LinkCode = obj.LinkCode;
                // A null Material gives empty base and colour names instead of failing.
                data.BaseName = obj.Material != null ? obj.Material.BaseName : "";
                data.ColorName = obj.Material != null ? obj.Material.ColorName : "";
                // The first three entries are read as the dimensions, so a VarList that is not
                // empty must hold at least three entries.
                if (obj.VarList != null && obj.VarList.Count > 0)
                {
                    data.Length = obj.VarList[0].Value;
                    data.Width = obj.VarList[1].Value;
                    data.Thick = obj.VarList[2].Value;
                }

                data.TotalArea = 0;
                data.UnitName = obj.UnitName;
                // A null or empty Count counts as 1; for example "4" gives 4 pieces.
                data.Count = double.Parse(obj.Count != null && obj.Count != "" ? obj.Count : "1");
                data.Price = obj.CustomerPrice == 0 ? obj.SealsPrice : obj.CustomerPrice;
                data.FactoryPrice = obj.FactoryPrice;
                data.TotalAmounts = Convert.ToDouble(obj.TotalAmounts != null && obj.TotalAmounts != "" ? obj.TotalAmounts : "0");
                data.Discount = obj.DiscountRate != 0 ? obj.DiscountRate : 1;
                data.NoStandRate = 1;
                data.SplitName = obj.SplitName;
                data.CountMode = obj.CountMode;
                data.ProcessFee = obj.ProcessFee;
                data.MinAmount = obj.MinAmount;
                data.AddFeeRate = obj.AddFeeRate;
                // Only object rows carry a PriceMemo. It is part of the duplicate key in
                // CreateCompareData and fills column O.
                data.PriceMemo = obj.PriceMemo;
                data.TotalPrice = 0;
                modelList.Add(data);
            }
        }
        /// <summary>
        /// Adds a 部件 row for a drawer face. It has no link code, so a face row's column C is empty
        /// unless its class is 1、柜身板.
        /// </summary>
        public static void DealWidthFaceProducts(Face face, List<ReportDataModel> modelList, SingleGroup single)
        {
            if (face.IsReport == "1")
            {
                ReportDataModel data = new ReportDataModel();
                data.ComposeGroup = single.ParentNode;
                data.SingleGroup = single;
                data.Face = face;
                data.ComposeId = null;
                data.GroupID = null;
                data.SingleId = null;
                data.ObjId = null;
                data.ParentId = single.NodeID;
                data.NodeType = "部件";
                data.GoodsType = null;
                data.SubType = null;
                data.ObjType = null;
                data.DataClass = face.DataClass;
                data.Name = face.Name;
                data.OClass = null;
                data.LinkCode = null;
                data.BaseName = face.BaseName;
                data.ColorName = face.ColorName;
                data.Length = face.Width;
                data.Width = face.Height;
                data.Thick = face.Depth;
                data.TotalArea = 0;
                data.UnitName = face.UnitName;
                data.Count = 1;
                data.Price = face.CustomerPrice == 0 ? face.SealsPrice : face.CustomerPrice;
                data.FactoryPrice = face.FactoryPrice;
                data.TotalAmounts = Convert.ToDouble(face.TotalAmounts != null && face.TotalAmounts != "" ? face.TotalAmounts : "0");
                data.Discount = face.DiscountRate != 0 ? face.DiscountRate : 1;
                data.NoStandRate = 1;
                data.SplitName = face.SplitName;
                data.CountMode = face.CountMode;
                data.ProcessFee = face.ProcessFee;
                data.MinAmount = face.MinAmount;
                data.AddFeeRate = face.AddFeeRate;
                data.TotalPrice = 0;
                modelList.Add(data);

            }
        }

        /// <summary>
        /// Adds a 部件 row for a drawer box, with the same fields and rules as the face row.
        /// </summary>
        public static void DealWidthBoxProducts(Box box, List<ReportDataModel> modelList, SingleGroup single)
        {
            if (box.IsReport == "1")
            {
                ReportDataModel data = new ReportDataModel();
                data.ComposeGroup = single.ParentNode;
                data.SingleGroup = single;
                data.Box = box;
                data.ComposeId = null;
                data.GroupID = null;
                data.SingleId = null;
                data.ObjId = null;
                data.ParentId = single.NodeID;
                data.NodeType = "部件";
                data.GoodsType = null;
                data.SubType = null;
                data.ObjType = null;
                data.DataClass = box.DataClass;
                data.Name = box.Name;
                data.OClass = null;
                data.LinkCode = null;
                data.BaseName = box.BaseName;
                data.ColorName = box.ColorName;
                data.Length = box.Width;
                data.Width = box.Height;
                data.Thick = box.Depth;
                data.TotalArea = 0;
                data.UnitName = box.UnitName;
                data.Count = 1;
                data.Price = box.CustomerPrice == 0 ? box.SealsPrice : box.CustomerPrice;
                data.FactoryPrice = box.FactoryPrice;
                data.TotalAmounts = Convert.ToDouble(box.TotalAmounts != null && box.TotalAmounts != "" ? box.TotalAmounts : "0");
                data.Discount = box.DiscountRate != 0 ? box.DiscountRate : 1;
                data.NoStandRate = 1;
                data.SplitName = box.SplitName;
                data.CountMode = box.CountMode;
                data.ProcessFee = box.ProcessFee;
                data.MinAmount = box.MinAmount;
                data.AddFeeRate = box.AddFeeRate;
                data.TotalPrice = 0;
                modelList.Add(data);

            }

        }


        /// <summary>
        /// 创建零售报价EXCEL
        /// </summary>
        /// <param name="sceneBom"></param>
        /// <param name="reportList"></param>
        /// <param name="orderInfo"></param>
        public static void creatExcelOfferSTemplate(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            // HSSFWorkbook writes the binary .xls format, which matches the .xls file name used
            // below.
            IWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("零售报价明细");
            // Sheet names matter: createTableData checks for 供货报价明细 to choose factory prices and
            // the whole-yuan amount format.
            ISheet sheet2 = workbook.CreateSheet("供货报价明细");
            FileStream fs = null;
            // Styles must exist in this workbook before either sheet is built.
            initSheetFonts(workbook);
            try {

                sheet.DisplayGridlines = false;
                // CreateCompareData adds each duplicate row's count into the first matching
                // object, and those are the same objects held in reportList. The counts are saved
                // and restored so the second sheet merges from the original values. For example,
                // two equal rows of 1 become 2 on the first sheet; without the reset the second
                // sheet would show 3.
                List<double> originalCounts = reportList.Select(a => a.Count).ToList();
                createExcelSheetCustom(sheet, sceneBom, reportList, orderInfo);
                for (int i = 0; i < reportList.Count; i++) { reportList[i].Count = originalCounts[i]; }
                sheet2.DisplayGridlines = false;
                createExcelSheetCustom(sheet2, sceneBom, reportList, orderInfo);
                // Footers are added after the content; they only affect printing and do not change
                // row numbers.
                SetFooter(sheet);
                SetFooter(sheet2);
                // The file always goes to excel\定制家居报价.xls under the application's startup folder.
                // The folder is created if it is missing.
                string fileFullName = Path.Combine(System.Windows.Forms.Application.StartupPath, "excel", "定制家居报价.xls");
                Directory.CreateDirectory(Path.GetDirectoryName(fileFullName));
                // FileMode.Create replaces any earlier report with the same name.
                fs = new FileStream(fileFullName, FileMode.Create);
                workbook.Write(fs);
            } 
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs whether or not writing succeeded, so the file handle is released and the
                // workbook disposed even after an exception.
                if (fs != null) { fs.Close(); }
                if(workbook!=null){workbook.Dispose();}               
            }


        }

        /// <summary>
        /// 创建员工报价EXCEL
        /// </summary>
        /// <param name="sceneBom"></param>
        /// <param name="reportList"></param>
        /// <param name="orderInfo"></param>
        public static void createExcelOfferSTemplateStaff(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            // Same as the retail writer, but with a single sheet named 零售报价明细, so every row uses
            // retail prices. It writes to the same path and therefore replaces any earlier report.
            IWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("零售报价明细");
            sheet.DisplayGridlines = false;
            FileStream fs = null;
            initSheetFonts(workbook);
            try
            {
                sheet.DisplayGridlines = false;
                // With only one sheet no count reset is needed. The merged counts stay on
                // reportList's objects after this returns.
                createExcelSheetCustom(sheet, sceneBom, reportList, orderInfo);
                SetFooter(sheet);
                string fileFullName = Path.Combine(System.Windows.Forms.Application.StartupPath, "excel", "定制家居报价.xls");
                Directory.CreateDirectory(Path.GetDirectoryName(fileFullName));
                fs = new FileStream(fileFullName, FileMode.Create);
                workbook.Write(fs);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (fs != null) { fs.Close(); }
                if (workbook != null) { workbook.Dispose(); }

            }


        }
        /// <summary>
        /// 创建EXCEL行
        /// </summary>
        /// <param name="sheet">sheet</param>
        /// <param name="sceneBom">sceneBom</param>
        /// <param name="reportList">list</param>
        /// <param name="orderInfo"></param>
        private static void createExcelSheetCustom(ISheet sheet, SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            try
            {

                // DefaultColumnWidth is in characters. The 512 for column 0 (two characters, in
                // 1/256 units) is later replaced by the header builder's 2560.
                sheet.DefaultColumnWidth = 10;//默认列宽
                sheet.SetColumnWidth(0, 512);//单独设置第一列列宽  
                // Caption and order info use fixed rows 0 to 5, the header takes rows 6 and 7, and
                // every later builder appends at LastRowNum + 1. The first category heading
                // therefore lands at row index 8, which the grand-total formula relies on.
                createTableCaption(sheet);//创建表格标题
                createTableTheOrder(sheet, orderInfo);//创建订单信息
                createDataTableHeadRow(sheet);//创建清单表头


                //产品分类
                List<string> classList = reportList.Where(a => a.DataClass != null && a.DataClass != "").OrderBy(a => a.DataClass).Select(a => a.DataClass).Distinct().ToList();
                // Null and empty classes are dropped and duplicates removed after sorting, so each
                // category appears once, in sorted order.
                foreach (string dataclass in classList)
                {
                    if (dataclass == null) { continue; }
                    //***************创建改类别开始*****************************
                    int LastRowNum1 = sheet.LastRowNum + 1;
                    // The heading row's index is kept as the start of this category's subtotal
                    // range.
                    IRow DesignRow = sheet.CreateRow(LastRowNum1);//设计空间标题
                    createTableDesignArea(DesignRow, dataclass);//创建设计单元
                    //每个类别的list
                    var curList = reportList.Where(a => a.DataClass == dataclass).ToList();
                    int index1 = 1;
                    List<ReportDataModel> newDataList = new List<ReportDataModel>();
                    // Only these eight class names fill newDataList. Any other class still gets a
                    // heading and a subtotal row, but no product rows.
                    switch (dataclass)
                    {
                        case "1、柜身板":
                            CreateCompareData(curList, newDataList);
                            break;
                        case "2、门板":
                            CreateCompareData(curList, newDataList);
                            break;
                        case "3、铝框平开门":
                            CreateCompareData(curList, newDataList);
                            break;
                        case "4、趟门":
                            CreateCompareData(curList, newDataList);
                            break;
                        case "5、装饰件":
                            CreateCompareData(curList, newDataList);
                            break;
                        case "6、五金配件":
                            CreateCompareData(curList, newDataList);
                            break;
                        case "7、功能件":
                            CreateCompareData(curList, newDataList);
                            break;
                        case "8、成品":
                            CreateCompareData(curList, newDataList);
                            break;
                        default: { break; }


                    }
                    // Numbering starts again at 1 in each category.
                    foreach (ReportDataModel data in newDataList)
                    {
                        // createTableData builds its formulas from sheet.LastRowNum, so the row
                        // must be created as the new last row right before the call.
                        IRow Productrow = sheet.CreateRow(sheet.LastRowNum + 1);//产品行
                        createTableData(Productrow, data, index1);//创建产品数据行
                        index1++;

                    }
                    //***************创建改类别结束*****************************  
                    int start0 = LastRowNum1;
                    float Price = 0;
                    // The subtotal sums column N from the heading row to the last product row of
                    // this category. The 0 passed for Price does not enter the formula.
                    createProductsubtotalRow(sheet, Price, start0);//小计
                }
                // Appended after every category block, because its formula sums from row 9 down to
                // the row above it.
                createComposesubtotalRow(sheet);//合计

                // The signature block comes last, after the grand total.
                createTableReportTail(sheet, orderInfo);



            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        #region ***********计算部分方法***********

        /// <summary>
        /// Parses the three size strings and passes them to the SpecDataModel constructor from
        /// largest to smallest. Empty text and null become 0; other text that is not a number
        /// throws FormatException. For example ("600", "2000", "18") sorts to 18, 600, 2000 and is
        /// passed as (2000, 600, 18).
        /// </summary>
        public static DataModel.DataModel.SpecDataModel orderSpecSize(string width, string height, string depth)
        {
            float widthTemp = Convert.ToSingle(width == "" ? "0" : width);
            float heightTemp = Convert.ToSingle(height == "" ? "0" : height);
            float depthTemp = Convert.ToSingle(depth == "" ? "0" : depth);
            List<float> sizeList = new List<float>();
            sizeList.Add(widthTemp);
            sizeList.Add(heightTemp);
            sizeList.Add(depthTemp);
            sizeList.Sort();
            return new DataModel.DataModel.SpecDataModel(sizeList[2], sizeList[1], sizeList[0]);
        }

        #endregion

        #region ********创建表格*******************

        /// <summary>
        /// 清单标题
        /// </summary>
        /// <param name="sheet"></param>
        private static void createTableCaption(ISheet sheet)
        {
            try
            {
                // Row 0 is the caption, 84 points high so the picture fits. All 15 cells get the
                // bordered caption style, so the merged areas show borders.
                IRow Captionrow = sheet.CreateRow(0);//标题行
                Captionrow.HeightInPoints = 84;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell titleCell = Captionrow.CreateCell(i);
                    titleCell.CellStyle = CaptiongStyle;
                }
                IDrawing patriarch = Captionrow.Sheet.CreateDrawingPatriarch();
                // Without title.png the caption row is built with text only; no error is raised.
                if (File.Exists(InstallPath))
                {
                    //加载图片
                    byte[] bytes = System.IO.File.ReadAllBytes(InstallPath);
                    // The bytes are registered as PictureType.JPEG. The returned index links the
                    // stored picture to the anchor below.
                    int pictureIdx = Captionrow.Sheet.Workbook.AddPicture(bytes, PictureType.JPEG);
                    //图片插入位置                   
                    HSSFClientAnchor anchor1 = new HSSFClientAnchor(310, 0, 713, 255, 0, 0, 1, 0);
                    // HSSF anchors measure dx in 1/1024 of a column and dy in 1/256 of a row. This
                    // one runs from column 0 to column 1 within row 0, with dy2 at 255 reaching
                    // the bottom of the row, so the picture sits in the A–B area merged below.
                    IPicture pict = patriarch.CreatePicture(anchor1, pictureIdx);
                }
                // The title goes into C1 before C1:O1 is merged, so the merged cell shows it.
                ICell cell = Captionrow.GetCell(2);//标题
                cell.SetCellValue("云杉定制家居报价单");
                // AddMergedRegionUnsafe skips NPOI's overlap validation, so the builders must keep
                // their merged regions apart themselves.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 2, ColCount - 1));

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// 创建空白行
        /// </summary>
        /// <param name="row"></param>
        private static void createTableEmptyRow(IRow row)
        {
            try
            {
                // A 10-point spacer row with unstyled cells. The merge uses sheet.LastRowNum, so
                // the row passed in must be the sheet's newest row.
                row.HeightInPoints = 10;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                }
                int CurrRow = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(CurrRow, CurrRow, 0, ColCount - 1));
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// Gives all 15 cells the bordered content style at 23 points. The tail uses it as its
        /// blank first row and merges it afterwards.
        /// </summary>
        private static void createTableEmptyDataRow(IRow row)
        {
            try
            {
                row.HeightInPoints = 23f;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell dataCell = row.CreateCell(i);
                    dataCell.CellStyle = Style;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 产品清单表头
        /// </summary>
        /// <param name="sheet"></param>
        private static void createDataTableHeadRow(ISheet sheet)
        {
            try
            {

                // When called after the order info, these are rows 6 and 7.
                int LastRowNum1 = sheet.LastRowNum + 1;
                IRow row = sheet.CreateRow(LastRowNum1);//标题行
                // LastRowNum already counts the row just created, so this is LastRowNum1 + 1.
                int LastRowNum2 = sheet.LastRowNum + 1;
                IRow row2 = sheet.CreateRow(LastRowNum2);//标题行
                row.HeightInPoints = 20;
                row2.HeightInPoints = 20;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell rowCell1 = row.CreateCell(i);
                    rowCell1.CellStyle = SheetHeadStyle;
                    ICell rowCell2 = row2.CreateCell(i);
                    rowCell2.CellStyle = SheetHeadStyle;
                }
                row.Sheet.SetColumnWidth(0, 2560);//序号
                row.Sheet.SetColumnWidth(1, 4608);//单元名称
                row.Sheet.SetColumnWidth(2, 4608);//型号
                row.Sheet.SetColumnWidth(3, 6400);//花色
                row.Sheet.SetColumnWidth(4, 1536);//长
                row.Sheet.SetColumnWidth(5, 1536);//宽
                row.Sheet.SetColumnWidth(6, 1536);//厚
                row.Sheet.SetColumnWidth(7, 3840);//计价单位
                row.Sheet.SetColumnWidth(8, 2048);//件数
                row.Sheet.SetColumnWidth(9, 2560);//总面积
                row.Sheet.SetColumnWidth(10, 3840);//零售价
                row.Sheet.SetColumnWidth(11, 3840);//非标系数
                row.Sheet.SetColumnWidth(12, 3072);//折扣
                row.Sheet.SetColumnWidth(13, 3840);//结算金额
                row.Sheet.SetColumnWidth(14, 3840);//备注


                ICell SeriaCell = row.GetCell(0);//序号
                SeriaCell.SetCellValue("序号");
                // Every heading except the size group spans both header rows vertically.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum1, LastRowNum2, 0, 0));
                ICell NameCell = row.GetCell(1);//单元名称
                NameCell.SetCellValue("单元名称");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum1, LastRowNum2, 1, 1));
                ICell NumberCell = row.GetCell(2);//型号
                NumberCell.SetCellValue("工艺编码/型号");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum1, LastRowNum2, 2, 2));
                ICell ColorCell = row.GetCell(3);//花色
                ColorCell.SetCellValue("花色");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum1, LastRowNum2, 3, 3));
                // 规格（mm） spans E–G in the top row, and 长, 宽 and 厚 sit beneath it in the second
                // row.
                ICell SpecCell = row.GetCell(4);//规格
                SpecCell.CellStyle = SheetHeadStyle;
                SpecCell.SetCellValue("规格（mm）");
                ICell LCell = row2.GetCell(4);//长
                LCell.SetCellValue("长");
                ICell WCell = row2.GetCell(5);//宽
                WCell.SetCellValue("宽");
                ICell HCell = row2.GetCell(6);//厚
                HCell.CellStyle = SheetHeadStyle;
                HCell.SetCellValue("厚");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum1, LastRowNum1, 4, 6));
                ICell UnitCell = row.GetCell(7);//计件单位
                UnitCell.SetCellValue("计价单位");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum1, LastRowNum2, 7, 7));
                ICell NumCell = row.GetCell(8);//件数
                NumCell.SetCellValue("件数");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum1, LastRowNum2, 8, 8));
                ICell AreaCell = row.GetCell(9);//总面积
                AreaCell.SetCellValue("总面积");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum1, LastRowNum2, 9, 9));
                ICell PriceCell = row.GetCell(10);//零售价
                PriceCell.SetCellValue("零售价");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum1, LastRowNum2, 10, 10));
                ICell NoStandRateCell = row.GetCell(11);//非标系数
                NoStandRateCell.SetCellValue("非标系数");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum1, LastRowNum2, 11, 11));
                ICell DiscountRateCell = row.GetCell(12);//折扣
                DiscountRateCell.SetCellValue("折扣");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum1, LastRowNum2, 12, 12));
                ICell Count1Cell = row.GetCell(13);//结算金额
                Count1Cell.SetCellValue("结算金额");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum1, LastRowNum2, 13, 13));
                ICell Count2Cell = row.GetCell(14);//备注
                Count2Cell.SetCellValue("备注");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum1, LastRowNum2, 14, 14));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 设计空间
        /// </summary>
        /// <param name="row"></param>
        /// <param name="designArea"></param>
        public static void createTableDesignArea(IRow row, string designArea)
        {
            try
            {
                row.HeightInPoints = 23f;



                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell0 = row.CreateCell(i);
                    cell0.CellStyle = AreaLeftStyle;
                }
                ICell Area = row.GetCell(0);//设计空间标题
                Area.SetCellValue(designArea);
                int CurrRow = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(CurrRow, CurrRow, 0, ColCount - 1));
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }


        /// <summary>
        /// 创建产品数据行
        /// </summary>
        /// <param name="row">当前行</param>
        /// <param name="ofsData">当前数据对象</param>
        /// <param name="index">序号索引</param>
        public static void createTableData(IRow row, ReportDataModel ofsData, int index)
        {
            try
            {

                row.HeightInPoints = 23f;
                // Set by any of the three checks below: area missing, price equal to 999999, or
                // price equal to 0.
                bool HasError = false;//无法报价标识
                ICell seriaCell = row.CreateCell(0);//序号
                seriaCell.CellStyle = Style;
                // The sequence number within the category, counted by the caller.
                seriaCell.SetCellValue(index);
                ICell NameCell = row.CreateCell(1);//组件名称
                NameCell.CellStyle = Style;
                NameCell.SetCellValue(ofsData.Name);
                ICell LinkCodeCell = row.CreateCell(2);//工艺编码
                LinkCodeCell.CellStyle = Style;
                // Rows of class 1、柜身板 show BaseName in column C; every other class shows LinkCode
                // there.
                if (ofsData.DataClass == "1、柜身板")
                {
                    LinkCodeCell.SetCellValue(ofsData.BaseName);
                }
                else
                {
                    LinkCodeCell.SetCellValue(ofsData.LinkCode);
                }
                ICell ColorNameCell = row.CreateCell(3);//花色
                ColorNameCell.CellStyle = Style;
                ColorNameCell.SetCellValue(ofsData.ColorName);
                ICell Length1Cell = row.CreateCell(4);//长
                Length1Cell.CellStyle = Style;
                ICell Width1Cell = row.CreateCell(5);//宽
                Width1Cell.CellStyle = Style;
                ICell Thick1Cell = row.CreateCell(6);//厚
                Thick1Cell.CellStyle = Style;
                // The sizes are sorted so the largest comes first and trailing zeros are trimmed.
                DataModel.DataModel.SpecDataModel spec = orderSpecSize(ofsData.Length, ofsData.Width, ofsData.Thick);
                string Width = DealWidthFloat(spec.Width);
                string Height = DealWidthFloat(spec.Height);
                string Depth = DealWidthFloat(spec.Depth);
                // A zero size is left blank, so a missing depth shows as an empty cell. Sizes are
                // written as text cells.
                Length1Cell.SetCellValue(Width == "0" ? "" : Width);
                Width1Cell.SetCellValue(Height == "0" ? "" : Height);
                Thick1Cell.SetCellValue(Depth == "0" ? "" : Depth);


                ICell UnitCell = row.CreateCell(7);//计价单位
                UnitCell.CellStyle = Style;
                UnitCell.SetCellValue(ofsData.UnitName);
                ICell NumCell = row.CreateCell(8);//件数
                NumCell.CellStyle = Style;
                // This is the count after CreateCompareData has merged duplicates.
                double count = ofsData.Count;
                NumCell.SetCellValue(count);

                ICell AreaCell = row.CreateCell(9);//总面积
                // Both sheets use the four-decimal style for the area.
                if (row.Sheet.SheetName == "供货报价明细")
                {
                    AreaCell.CellStyle = ValueStyle4;
                }
                else
                {
                    AreaCell.CellStyle = ValueStyle4;
                }
                // A row is priced by area when its unit name contains 平方 or CountMode is 按面积计算.
                // The same test chooses the amount formula below.
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode == "按面积计算")
                {
                    // The area is written as a formula around a fixed number: the larger of
                    // TotalAmounts and MinAmount, times count, rounded to 4 places in Excel. For
                    // example TotalAmounts 0.6, MinAmount 1 and count 2 give ROUND(2,4).
                    if (ofsData.TotalAmounts != 0)
                        AreaCell.CellFormula = "ROUND(" + ((ofsData.TotalAmounts < ofsData.MinAmount ? ofsData.MinAmount : ofsData.TotalAmounts) * count) + ",4)";
                    else
                    {
                        // With no area the row is flagged and 100 is written into J, which the
                        // area amount formula then multiplies.
                        HasError = true;
                        AreaCell.SetCellValue(100);
                    }


                }
                else
                {
                    // Rows not priced by area leave J as empty text; only the area formula reads
                    // J.
                    AreaCell.SetCellValue("");
                }
                // Column K holds the unit price including the AddFeeRate surcharge, taken as a
                // percentage.
                ICell FactoryPriceCell = row.CreateCell(10);//单价
                if (row.Sheet.SheetName == "供货报价明细")
                {
                    FactoryPriceCell.CellStyle = PriceStyle2;
                    // The supply sheet uses FactoryPrice.
                    FactoryPriceCell.SetCellValue(ofsData.FactoryPrice * (1 + ofsData.AddFeeRate / 100));
                    // A factory price equal to 999999 or 0 flags the row as having no price.
                    if (ofsData.FactoryPrice == 999999 || ofsData.FactoryPrice == 0)
                    {
                        HasError = true;
                    }
                }
                else
                {
                    FactoryPriceCell.CellStyle = PriceStyle2;
                    // Every other sheet uses the retail Price, checked the same way.
                    FactoryPriceCell.SetCellValue(ofsData.Price * (1 + ofsData.AddFeeRate / 100));
                    if (ofsData.Price == 999999 || ofsData.Price == 0)
                    {
                        HasError = true;
                    }

                }
                ICell NoStandRateCell = row.CreateCell(11);//非标系数
                NoStandRateCell.CellStyle = ValueStyle;
                // A 0 rate is shown as 1, so the product in N is not wiped out.
                NoStandRateCell.SetCellValue(ofsData.NoStandRate == 0 ? 1 : ofsData.NoStandRate);
                ICell DiscountRateCell = row.CreateCell(12);//折扣
                DiscountRateCell.CellStyle = ValueStyle2;
                // A 0 discount is shown as 1, meaning full price.
                DiscountRateCell.SetCellValue(ofsData.Discount == 0 ? 1 : ofsData.Discount);

                ICell PriceCell = row.CreateCell(13);//结算金额
                // Supply amounts show whole yuan, retail amounts show two decimals.
                if (row.Sheet.SheetName == "供货报价明细")
                {
                    PriceCell.CellStyle = PriceStyle;
                }
                else
                {
                    PriceCell.CellStyle = PriceStyle2;
                }
                // ProcessFee is added to every amount formula as a literal number.
                double ess = ofsData.ProcessFee;
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode == "按面积计算")
                {
                    // For a row at index 10 this gives J11*K11*L11*M11+fee. For example area 2.5,
                    // price 300, rate 1, discount 0.9 and fee 50 give 725.
                    PriceCell.CellFormula = ("J" + (row.Sheet.LastRowNum + 1) + "*" + "K" + (row.Sheet.LastRowNum + 1) + "*" + "L" + (row.Sheet.LastRowNum + 1) + "*" +"M" + (row.Sheet.LastRowNum + 1) + "+" + ess);
                }
                else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                {
                    // Length pricing converts column E, which holds the longest side in mm, to
                    // metres. For example E 2400, count 2, price 50, rate 1, discount 1 and fee 0
                    // give 240.
                    PriceCell.CellFormula = ("(E" + (row.Sheet.LastRowNum + 1) + "/1000.0)*" + "I" + (row.Sheet.LastRowNum + 1) + "*" + "K" + (row.Sheet.LastRowNum + 1) + "*" + "L" + (row.Sheet.LastRowNum + 1) + "*" + "M" + (row.Sheet.LastRowNum + 1) + "+" + ess);
                }
                else
                {
                    // Pricing by piece: count × price × rate × discount + fee; for example 3 × 100
                    // × 1 × 1 + 10 = 310.
                    PriceCell.CellFormula = ("I" + (row.Sheet.LastRowNum + 1) + "*" + "K" + (row.Sheet.LastRowNum + 1) + "*" + "L" + (row.Sheet.LastRowNum + 1) + "*" + "M" + (row.Sheet.LastRowNum + 1) + "+" + ess);

                }
                ICell PriceMemoCell = row.CreateCell(14);//备注
                // The memo is forced to a string cell, so a numeric-looking memo stays text.
                PriceMemoCell.SetCellValue(ofsData.PriceMemo);
                PriceMemoCell.SetCellType(CellType.String);
                PriceMemoCell.CellStyle = Style;
                // The memo is replaced by 产品无报价 and every cell in the row gets ErrorStyle. This
                // also drops the number formats of columns J, K and N.
                if (HasError == true)
                {
                    PriceMemoCell.SetCellValue("产品无报价");
                    SetErrorStyle(row);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }




        }
        /// <summary>
        ///  总价合计
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="totalPrice"></param>
        /// <param name="startIndex"></param>
        private static void createProductsubtotalRow(ISheet sheet, float totalPrice, int startIndex)
        {
            try
            {
                // Appended straight after the category's last product row.
                int LastRowNum = sheet.LastRowNum + 1;
                IRow row = sheet.CreateRow(LastRowNum);
                row.HeightInPoints = 23f;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell rowCell = row.CreateCell(i);
                    rowCell.CellStyle = Style;
                }
                //*****合并单元格
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum, LastRowNum, 0, 11));
                // A–L are merged and left blank, M holds the label and N holds the sum.
                ICell leftOne = row.GetCell(12);//小计
                leftOne.CellStyle = Style;
                leftOne.SetCellValue("小计");
                ICell valueTwo = row.GetCell(13);//小计
                // startIndex is the heading's 0-based index, so +1 gives its Excel row. LastRowNum
                // is this row's 0-based index, which as an Excel row is the row just above. For
                // example, heading at 8, products at 9–11 and subtotal at 12 give SUM(N9:N12).
                var Total3 = ("SUM(N" + (startIndex+1) + ":N" + LastRowNum + ")");
                valueTwo.CellStyle = PriceStyle2;
                valueTwo.CellFormula = Total3;

            }
            catch (Exception ex)
            {
                throw ex;
            }



        }

        /// <summary>
        /// 总合计
        /// </summary>
        /// <param name="sheet"></param>
        private static void createComposesubtotalRow(ISheet sheet)
        {
            try
            {
                // Appended after the last category's subtotal row.
                int LastRowNum = sheet.LastRowNum + 1;
                IRow row = sheet.CreateRow(LastRowNum);
                row.HeightInPoints = 23f;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell rowCell = row.CreateCell(i);
                    rowCell.CellStyle = SheetHeadStyle;
                }
                //*****合并单元格
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum, LastRowNum, 0, 2));
                // A–C carry the label and D–O the amount.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum, LastRowNum, 3, ColCount - 1));
                ICell valueName = row.GetCell(0);//合计
                valueName.SetCellValue("合计");

                ICell valueTotal = row.GetCell(3);//合计
                // N9 is the first category heading at index 8, and the range ends at the row
                // above. That range holds every product amount once plus every subtotal, and each
                // subtotal equals its products, so halving gives the total. For example,
                // categories of 100 and 50 sum to 300, and 300/2 = 150.
                var Total2 = ("SUM(N9:N" + (LastRowNum) + ")/2");
                valueTotal.CellStyle = PriceStyle2;
                valueTotal.CellFormula = Total2;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 订单信息
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="orderInfo"></param>
        private static void createTableTheOrder(ISheet sheet, OrderInfoDataModel orderInfo)
        {
            try
            {

                // Rows 1–5 are created with 15 styled cells first, so the GetCell calls below
                // never return null and the merged areas keep their borders.
                for (int i = 1; i < 6; i++)
                {
                    IRow TheOrderRow = sheet.CreateRow(i);
                    for (int j = 0; j < ColCount; j++)
                    {
                        ICell TheOrderCell = TheOrderRow.CreateCell(j);
                        TheOrderCell.CellStyle = Style;
                    }
                }
                // Labels sit in A, E and J and values in C, G and L; each pair is widened by the
                // merges that follow.
                IRow row = sheet.GetRow(1);
                row.HeightInPoints = 23f;
                ICell Theordercell = row.GetCell(0);//订单号
                Theordercell.SetCellValue("订单号：");
                Theordercell.CellStyle = Style;
                ICell numbercell = row.GetCell(2);//订单号
                numbercell.CellStyle = Style;
                numbercell.SetCellValue(orderInfo.OrderNumber);
                ICell numbercell2 = row.GetCell(4);//客户姓名
                numbercell2.CellStyle = Style;
                numbercell2.SetCellValue("客户姓名：");
                ICell numbercell3 = row.GetCell(6);//客户姓名
                numbercell3.CellStyle = Style;
                numbercell3.SetCellValue(orderInfo.CustomerName);
                ICell numbercell4 = row.GetCell(9);//订货日期
                numbercell4.CellStyle = Style;
                numbercell4.SetCellValue("订货日期：");
                ICell numbercell5 = row.GetCell(11);//订货日期
                numbercell5.CellStyle = Style;
                // The order date is written as empty text; orderInfo supplies no date here.
                numbercell5.SetCellValue("");
                // The six merges cover all 15 columns of row 1 without overlapping.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 2, 3));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 4, 5));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 6, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 11, 14));


                row = sheet.GetRow(2);
                row.HeightInPoints = 23f;
                ICell Theordercell2 = row.GetCell(0);//经销商电话
                Theordercell2.SetCellValue("经销商电话：");
                Theordercell2.CellStyle = Style;
                ICell numbercell21 = row.GetCell(2);//经销商电话
                numbercell21.CellStyle = Style;
                // The dealer phone is left blank.
                numbercell21.SetCellValue("");
                ICell numbercell22 = row.GetCell(4);//客户电话
                numbercell22.CellStyle = Style;
                numbercell22.SetCellValue("客户电话：");
                ICell numbercell23 = row.GetCell(6);//客户电话
                numbercell23.CellStyle = Style;
                numbercell23.SetCellValue(orderInfo.CustomerPhone);
                ICell numbercell24 = row.GetCell(9);//交货日期
                numbercell24.CellStyle = Style;
                numbercell24.SetCellValue("交货日期：");
                ICell numbercell25 = row.GetCell(11);//交货日期
                numbercell25.CellStyle = Style;
                numbercell25.SetCellValue("");
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 2, 3));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 4, 5));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 6, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 11, 14));

                // Row 3 has no middle pair, so the address value spans C–I.
                row = sheet.GetRow(3);
                row.HeightInPoints = 23f;
                ICell Theordercell3 = row.GetCell(0);//客户地址
                Theordercell3.CellStyle = Style;
                Theordercell3.SetCellValue("客户地址：");
                ICell numbercell31 = row.GetCell(2);//客户地址
                numbercell31.CellStyle = Style;
                numbercell31.SetCellValue(orderInfo.CustomerAddress);
                ICell numbercell34 = row.GetCell(9);//设计师电话
                numbercell34.CellStyle = Style;
                numbercell34.SetCellValue("设计师电话：");
                ICell numbercell35 = row.GetCell(11);//设计师电话
                numbercell35.CellStyle = Style;
                numbercell35.SetCellValue(orderInfo.DesignerTel);
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 2, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 11, 14));


                // Shop address and product space are written as empty text.
                row = sheet.GetRow(4);
                row.HeightInPoints = 23f;
                ICell Theordercell4 = row.GetCell(0);//专卖店地址
                Theordercell4.CellStyle = Style;
                Theordercell4.SetCellValue("专卖店地址：");
                ICell numbercell41 = row.GetCell(2);//专卖店地址
                numbercell41.CellStyle = Style;
                numbercell41.SetCellValue("");
                ICell numbercell44 = row.GetCell(9);//产品空间
                numbercell44.CellStyle = Style;
                numbercell44.SetCellValue("产品空间：");
                ICell numbercell45 = row.GetCell(11);//产品空间
                numbercell45.CellStyle = Style;
                numbercell45.SetCellValue("");
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 2, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 11, 14));


                // Product name and size are left blank, closing the fixed block at row 5.
                row = sheet.GetRow(5);
                row.HeightInPoints = 23f;
                ICell Theordercell5 = row.GetCell(0);//产品名称
                Theordercell5.CellStyle = Style;
                Theordercell5.SetCellValue("产品名称：");
                ICell numbercell51 = row.GetCell(2);//产品名称
                numbercell51.CellStyle = Style;
                numbercell51.SetCellValue("");
                ICell numbercell54 = row.GetCell(9);//产品尺寸
                numbercell54.CellStyle = Style;
                numbercell54.SetCellValue("产品尺寸：");
                ICell numbercell55 = row.GetCell(11);//产品尺寸
                numbercell55.CellStyle = Style;
                numbercell55.SetCellValue("");
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 2, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 11, 14));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }





        /// <summary>
        /// 创建报价单尾部
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="orderInfo"></param>
        private static void createTableReportTail(ISheet sheet, OrderInfoDataModel orderInfo)
        {
            try
            {
                // A blank bordered row merged across the sheet separates the total from the
                // signatures.
                int LastRowNum = sheet.LastRowNum + 1;
                IRow row = sheet.CreateRow(LastRowNum);
                createTableEmptyDataRow(row);
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum, LastRowNum, 0, ColCount - 1));

                // Two signature rows follow: handler and customer confirmation first, then a date
                // for each.
                int LastRowNum1 = sheet.LastRowNum + 1;
                IRow row1 = sheet.CreateRow(LastRowNum1);
                row1.HeightInPoints = 23f;
                int LastRowNum2 = sheet.LastRowNum + 1;
                IRow row2 = sheet.CreateRow(LastRowNum2);
                row2.HeightInPoints = 23f;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell rowCell1 = row1.CreateCell(i);
                    rowCell1.CellStyle = SheetHeadStyle;
                    ICell rowCell2 = row2.CreateCell(i);
                    rowCell2.CellStyle = SheetHeadStyle;
                }
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum1, LastRowNum1, 0, 2));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum1, LastRowNum1, 3, 6));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum1, LastRowNum1, 7, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum1, LastRowNum1, 9, ColCount - 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum2, LastRowNum2, 0, 2));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum2, LastRowNum2, 3, 6));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum2, LastRowNum2, 7, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(LastRowNum2, LastRowNum2, 9, ColCount - 1));
                ICell ReportCell1 = row1.GetCell(0);
                ReportCell1.SetCellValue("经手人:");
                ICell ReportCell2 = row1.GetCell(3);
                ReportCell2.SetCellValue("");
                ICell ReportCell3 = row1.GetCell(7);
                ReportCell3.SetCellValue("客户确认:");
                ICell ReportCell4 = row1.GetCell(9);
                ReportCell4.SetCellValue("");
                ICell ReportCell21 = row2.GetCell(0);
                ReportCell21.SetCellValue("日期:");
                ICell ReportCell22 = row2.GetCell(3);
                ReportCell22.SetCellValue("");
                ICell ReportCell23 = row2.GetCell(7);
                ReportCell23.SetCellValue("日期:");
                ICell ReportCell24 = row2.GetCell(9);
                ReportCell24.SetCellValue("");
            }
            catch (Exception ex)
            {
                throw ex;
            }



        }
        /// <summary>
        /// 底部页码
        /// </summary>
        /// <param name="sheet"></param>
        private static void SetFooter(ISheet sheet)
        {
            // NPOI's HeaderFooter.Page and NumPages insert field codes that Excel replaces with
            // the current page and the total page count when printing.
            sheet.Footer.Center = "第 " + HeaderFooter.Page + " 页，共 " + HeaderFooter.NumPages + " 页";
        }

        #endregion

        #region ***********私有方法***********
        /// <summary>
        /// Returns the palette index for an RGB colour. An exact match in the workbook's palette is
        /// used directly. Otherwise, depending on PaletteRecord.STANDARD_PALETTE_SIZE, a new entry
        /// is added or the nearest colour is taken. The result stays 0 when neither path runs.
        /// </summary>
        private short GetXLColour(HSSFWorkbook workbook, Color SystemColour)
        {
            short s = 0;
            HSSFPalette XlPalette = workbook.GetCustomPalette();

            HSSFColor XlColour = XlPalette.FindColor((byte)(SystemColour.R), (byte)(SystemColour.G), (byte)(SystemColour.B));
            if (XlColour == null)
            {
                // Both size tests compare a library constant, so which branch runs is fixed at
                // compile time rather than by the workbook.
                if (PaletteRecord.STANDARD_PALETTE_SIZE < 255)
                {
                    // 检查16调色板是否需要调整 
                    if (PaletteRecord.STANDARD_PALETTE_SIZE < 64)
                    {
                        // 如果它没有用于HSSF的颜色进行定制，则创建一个新颜色。 
                        try { XlColour = XlPalette.AddColor((byte)(SystemColour.R), (byte)(SystemColour.G), (byte)(SystemColour.B)); }
                        catch { XlColour = XlPalette.FindSimilarColor((byte)(SystemColour.R), (byte)(SystemColour.G), (byte)(SystemColour.B)); } // no free palette index: the nearest colour

                    }
                    else
                    {
                        // 找最匹配的颜色 
                        XlColour = XlPalette.FindSimilarColor((byte)(SystemColour.R), (byte)(SystemColour.G), (byte)(SystemColour.B));
                    }
                    // Read after either branch; the index of the added or nearest colour is
                    // returned.
                    s = XlColour.Indexed;
                }
            }
            else

                s = XlColour.Indexed;
            return s;
        }
        //设置各级样式
        public ICellStyle SetStyle(HSSFWorkbook workbook, int layer)
        {

            // Each call creates a new style in the workbook. Layers 0 to 4 get their level colour;
            // any other layer gets the left-aligned bordered style with no fill.
            ICellStyle cellstyle = workbook.CreateCellStyle();
            cellstyle.Alignment = HorizontalAlignment.Left;
            cellstyle.VerticalAlignment = VerticalAlignment.Center;
            cellstyle.BorderBottom = BorderStyle.Thin;
            cellstyle.BorderLeft = BorderStyle.Thin;
            cellstyle.BorderRight = BorderStyle.Thin;
            cellstyle.BorderTop = BorderStyle.Thin;
            switch (layer)
            {
                case 0:
                    {
                        cellstyle.FillForegroundColor = GetXLColour(workbook, LevelOneColor);//背景色
                        // AltBars with the same foreground and background colour shows as a solid
                        // fill.
                        cellstyle.FillPattern = FillPattern.AltBars;//填充
                        cellstyle.FillBackgroundColor = GetXLColour(workbook, LevelOneColor);
                    }
                    break;//第一行的数据设置样式
                case 1:
                    {
                        cellstyle.FillForegroundColor = GetXLColour(workbook, LevelTwoColor);//背景色
                        cellstyle.FillPattern = FillPattern.AltBars;//填充
                        cellstyle.FillBackgroundColor = GetXLColour(workbook, LevelTwoColor);
                    }
                    break;//第二层data设置样式
                case 2:
                    {
                        cellstyle.FillForegroundColor = GetXLColour(workbook, LevelThreeColor);//背景色
                        cellstyle.FillPattern = FillPattern.AltBars;//填充
                        cellstyle.FillBackgroundColor = GetXLColour(workbook, LevelThreeColor);
                    }
                    break;//第三层
                case 3:
                    {
                        cellstyle.FillForegroundColor = GetXLColour(workbook, LevelFourColor);//背景色
                        cellstyle.FillPattern = FillPattern.AltBars;//填充
                        cellstyle.FillBackgroundColor = GetXLColour(workbook, LevelFourColor);
                    }
                    break;//第四层
                case 4:
                    {
                        cellstyle.FillForegroundColor = GetXLColour(workbook, LevelFiveColor);//背景色
                        cellstyle.FillPattern = FillPattern.AltBars;//填充
                        cellstyle.FillBackgroundColor = GetXLColour(workbook, LevelFiveColor);
                    }
                    break;//第五层

            }
            return cellstyle;
        }



        /// <summary>
        /// 处理集合数据相同的情况
        /// </summary>
        /// <param name="OldDataList"></param>
        /// <param name="newDataList"></param>
        private static void CreateCompareData(List<ReportDataModel> OldDataList, List<ReportDataModel> newDataList)
        {
            // Merges duplicate rows of one category into newDataList, keeping the first object of
            // each group and adding later counts to it. Starting from an empty list, newDataList
            // never holds two objects with the same key, so each search finds 0 or 1.
            try
            {
                foreach (ReportDataModel data in OldDataList)
                {
                    // Price, link code and unit are not part of the key, so rows that differ only
                    // in those are merged and show the first row's price.
                    var temp = newDataList.Where(a => a.DataClass == data.DataClass && a.Name == data.Name && a.NodeType == data.NodeType && a.BaseName == data.BaseName
                                                    && a.ColorName == data.ColorName && a.Length == data.Length && a.Width == data.Width && a.Thick == data.Thick && a.PriceMemo == data.PriceMemo).ToList();
                    if (temp.Count == 1)
                    {
                        // This changes the shared object in the caller's list; see the count reset
                        // in creatExcelOfferSTemplate.
                        temp[0].Count = temp[0].Count + data.Count;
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
        private static void SetErrorStyle(IRow row)
        {
            // Only cells that were created appear in row.Cells; the null check skips any gaps.
            foreach (ICell cell in row.Cells)
            {
                if (cell == null) { continue; }
                else
                    cell.CellStyle = ErrorStyle;
            }
        }


        #endregion


        #region ********普通方法********

        //格式化数值类数据
        private static string FloatFormal(string text, int num, string type)
        {
            // Formats a number string to num decimals according to type: "0" rounds, "1" truncates
            // and "2" rounds up. Any other type returns "0".
            try
            {
                string result = "0";
                // Empty text gives "0", and text without a dot is returned unchanged, even when it
                // is not a number.
                if (text == "") return "0";
                if (!text.Contains(".")) { return text; }
                double floatTemp = 0;
                // Text with a dot that does not parse also gives "0".
                if (!double.TryParse(text, out floatTemp))
                {
                    return "0";
                }
                switch (type)
                {
                    case "0"://四股五入
                        {
                            result = Math.Round(floatTemp, num).ToString();

                        }
                        break;
                    // Truncation: scale by 10^num, cut the text at its dot, then scale back. For
                    // example 1.239 with 2 decimals becomes 123.9, then 123, then 1.23; negative
                    // values are cut toward zero.
                    case "1"://舍去
                        {
                            double temp = Math.Pow(10, num);

                            double tempValue1 = floatTemp * temp;
                            string tempString = tempValue1.ToString();
                            if (tempString.IndexOf(".") > 0)
                            {
                                tempString = tempString.Substring(0, tempString.IndexOf("."));
                            }
                            double cc = Convert.ToDouble(tempString) / temp;
                            result = cc.ToString();
                        }
                        break;
                    case "2"://进位
                        {
                            // The same scaling is used for rounding up, but the scaled value is
                            // ceiled instead of cut.
                            double temp = Math.Pow(10, num);

                            double tempValue1 = floatTemp * temp;
                            string tempString = tempValue1.ToString();
                            if (tempString.Contains("."))
                            {
                                // Any fraction after the scaled point rounds up. So 1.231 with 2
                                // decimals gives 1.24, and 1.2301 gives 123.01, which also becomes
                                // 124, so 1.24.
                                tempString = Math.Ceiling(Convert.ToDouble(tempString)).ToString();

                            }
                            double cc = Convert.ToDouble(tempString) / temp;
                            result = cc.ToString();
                        }
                        break;
                } return result;

            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /*清除小数点后面的0*/
        public static string DealWidthFloat(string value)
        {
            // Empty text and text that does not parse as float both give an empty string.
            if (value == "") return "";
            float s = 0;
            if (!float.TryParse(value, out s))
            {
                return "";
            }
            // Trailing zeros and a trailing dot are removed; for example "12.500" becomes "12.5"
            // and "3.0" becomes "3". Text without a dot is returned as given.
            if (value.Contains('.'))
            {
                string[] chars = new string[value.Length];
                for (int i = 0; i < value.Length; i++)
                {
                    chars[i] = value[i].ToString();
                }
                // Walks back from the end, blanking zeros until it meets another digit or blanks
                // the dot.
                for (int i = chars.Length - 1; i >= 0; i--)
                {
                    if (chars[i] != "0" && chars[i] != ".")
                    {
                        break;
                    }
                    else if (chars[i] == ".")
                    {
                        chars[i] = "";
                        break;
                    }
                    else chars[i] = "";

                }

                StringBuilder strsb = new StringBuilder();
                foreach (string str in chars)
                {
                    strsb.Append(str);
                }
                return strsb.ToString();
            }
            else return value;
        }

        /// <summary>
        /// Formats a float with ToString and trims trailing zeros as the string overload does.
        /// Exponent forms such as 1E+08 are returned unchanged. A 0 gives "0", which
        /// createTableData shows as a blank cell.
        /// </summary>
        public static string DealWidthFloat(float value)
        {
            string str = value.ToString();
            if (str == "") return "";
            float s = 0;
            if (!float.TryParse(str, out s))
            {
                return "";
            }
            // Forms containing 'E' or 'e' are skipped, because trimming zeros from them would
            // change the exponent.
            if (str.Contains('.') && !str.Contains('E') && !str.Contains('e'))
            {
                string[] chars = new string[str.Length];
                for (int i = 0; i < str.Length; i++)
                {
                    chars[i] = str[i].ToString();
                }
                for (int i = chars.Length - 1; i >= 0; i--)
                {
                    if (chars[i] != "0" && chars[i] != ".")
                    {
                        break;
                    }
                    else if (chars[i] == ".")
                    {
                        chars[i] = "";
                        break;
                    }
                    else chars[i] = "";

                }

                StringBuilder strsb = new StringBuilder();
                foreach (string str1 in chars)
                {
                    strsb.Append(str1);
                }
                return strsb.ToString();
            }
            else return str;
        }
        #endregion

    }




}
