/*
 * Builds a furniture price quote as an Excel 97-2003 (.xls) workbook with NPOI and writes it under
 * the application's startup folder. The DealWidth methods walk a scene tree of cabinets,
 * components, drawer faces and boxes, parts and loose goods, and turn each node marked for
 * reporting into one flat ReportDataModel row. ExportExcelReport picks a layout: type "1" writes a
 * 19-column owner sheet (factory price, retail, discount, margin, memo) together with a 13-column
 * staff sheet, and any other type writes the staff sheet alone. Each sheet is built strictly
 * top-down by appending at LastRowNum + 1: caption, order block, two header rows, one group per
 * price type with a subtotal, a grand total and the signature tail. The static styles and ColCount
 * are shared by every helper, so initSheetFonts must run for the current workbook and ColCount
 * must be set for the current sheet before any row is built.
 */
using System.Collections.Generic;
using NPOI.SS.UserModel;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using DataModel.DocumentStructModel;
using ExcelTemplateDLL.Helper;
using DataModel.DataModel;
 
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using ExcelTemplateDLL.Model;
 

namespace ExcelTemplateDLL
{
    /// <summary>
    /// Static quote generator whose helpers talk through shared static fields instead of
    /// parameters. The styles belong to the last workbook passed to initSheetFonts, and ColCount
    /// matches the sheet that is being filled. Most formulas are built from Excel column letters
    /// (E, I, J, K, L, M, N, O, P, Q) tied to fixed cell indices, so moving a column means updating
    /// every formula string that names it.
    /// </summary>
    public  class ExcelTemplateApiNew2
    {
        /// <summary>
        /// The five level colours are read only by the instance method SetStyle, which maps each
        /// one to a palette index through GetXLColour. The static sheet builders never use them.
        /// </summary>
        private Color LevelOneColor = Color.FromArgb(143, 176, 229);//一级标题背景色 (暂定天蓝色)
        private Color LevelTwoColor = Color.FromArgb(201, 217, 243); //二级标题背景色  (暂定 淡蓝色)
        private Color LevelThreeColor = Color.FromArgb(231, 238, 248);//三级标题背景色
        private Color LevelFourColor = Color.FromArgb(232, 230, 231);//四级标题背景色 (暂定 浅灰色)
        private Color LevelFiveColor = Color.FromArgb(250, 252, 213);//五级标题背景色 (暂定 淡黄色)

        /// <summary>
        /// Point size shared by the content and header fonts. The caption font uses its own size of
        /// 28.
        /// </summary>
        private const int fontsize = 12;

        /// <summary>
        /// The sheet names double as layout switches. Every helper compares sheet.SheetName with
        /// BossTitle or StaffTitle to choose its columns, merges and formulas, so renaming a sheet
        /// would silently switch it to the other layout.
        /// </summary>
        private static string BossTitle = "老板权限价格";
        private static string StaffTitle = "导购设计师权限价格";
        /// <summary>
        /// Fonts are created per workbook by initSheetFonts and kept here so that the style objects
        /// below can reference them.
        /// </summary>
        private static IFont fontCaption = null; //标题字体
        private static IFont fontContent = null;//内容字体
        private static IFont fontSheetHead = null;//表头字体

        /// <summary>
        /// Each style is tied to the workbook that created it. A later export replaces all of them,
        /// so they must not be reused on a different workbook without calling initSheetFonts again.
        /// </summary>
        private static ICellStyle CaptiongStyle = null; //标题栏格式
        private static ICellStyle SheetHeadStyle = null; //表头格式
        private static ICellStyle AreaLeftStyle = null;//区域格式
        private static ICellStyle AreaLeftTopStyle = null;//区域格式
        private static ICellStyle ErrorStyle = null;//错误格式
        private static ICellStyle Style = null; //内容格式
        private static ICellStyle ValueStyle = null;//系数格式--整数
        private static ICellStyle ValueStyle2 = null;//系数格式--两位小数
        private static ICellStyle ValueStyle4 = null;//系数格式--四位小数
        private static ICellStyle ValueStyle5 = null;//系数格式--百分比

        private static ICellStyle PriceStyle = null;//价格格式--整数
        private static ICellStyle PriceStyle2 = null;//价格格式--两位小数
        private static ICellStyle PriceStyle4 = null;//价格格式--四位小数

        /// <summary>
        /// Number of columns the current sheet uses. createExcelSheetCustom sets it to 19 for the
        /// owner sheet and 13 for the staff sheet. Every row builder loops over it to create styled
        /// cells and uses ColCount - 1 as the right edge of its merged regions.
        /// </summary>
        public static int ColCount = 13;//单据列数

        /// <summary>
        /// Value written into the discount column of every data row: P on the owner sheet, L on the
        /// staff sheet. The discounted-price formulas multiply by that cell, so the default 1.0
        /// means no discount. Callers can change it before exporting.
        /// </summary>
        public  static double DisCount=1.0;
        /// <summary>
        /// Full path of the caption image. ExportExcelReport sets it before any sheet is built.
        /// createTableCaption embeds the picture only when a file exists at this path.
        /// </summary>
        public static string  InstallPath = "";
  

        //初始化字体及格式
        private static void initSheetFonts(IWorkbook workbook)
        {

            //初始化字体
            fontCaption = workbook.CreateFont();
            // Creates three fonts and eleven bordered cell styles on the given workbook and stores
            // them in the static fields. It must run before any sheet-building helper, because
            // those helpers assign these styles without checking for null. Both template methods
            // call it right after creating the workbook.
            fontCaption.FontHeightInPoints = 28;
            fontCaption.Boldweight = (short)FontBoldWeight.Bold;

            fontContent = workbook.CreateFont();
            fontContent.FontName = "宋体";
            fontContent.FontHeightInPoints = fontsize;

            fontSheetHead = workbook.CreateFont();
            fontSheetHead.FontName = "宋体";
            fontSheetHead.Boldweight = (short)FontBoldWeight.Bold;
            fontSheetHead.FontHeightInPoints = fontsize;
            //初始化格式 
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

            //设定区域头格式
            AreaLeftStyle = workbook.CreateCellStyle();
            AreaLeftStyle.Alignment = HorizontalAlignment.Left;
            AreaLeftStyle.VerticalAlignment = VerticalAlignment.Center;
            AreaLeftStyle.BorderBottom = BorderStyle.Thin;
            AreaLeftStyle.BorderLeft = BorderStyle.Thin;
            AreaLeftStyle.BorderRight = BorderStyle.Thin;
            AreaLeftStyle.BorderTop = BorderStyle.Thin;
            AreaLeftStyle.SetFont(fontSheetHead);


            AreaLeftTopStyle = workbook.CreateCellStyle();
            AreaLeftTopStyle.Alignment = HorizontalAlignment.Left;
            AreaLeftTopStyle.VerticalAlignment = VerticalAlignment.Top;
            AreaLeftTopStyle.BorderBottom = BorderStyle.Thin;
            AreaLeftTopStyle.BorderLeft = BorderStyle.Thin;
            AreaLeftTopStyle.BorderRight = BorderStyle.Thin;
            AreaLeftTopStyle.BorderTop = BorderStyle.Thin;
            AreaLeftTopStyle.SetFont(fontSheetHead);
  
            Style = workbook.CreateCellStyle();
            Style.Alignment = HorizontalAlignment.Center;
            Style.VerticalAlignment = VerticalAlignment.Center;
            Style.BorderBottom = BorderStyle.Thin;
            Style.BorderLeft = BorderStyle.Thin;
            Style.BorderRight = BorderStyle.Thin;
            Style.BorderTop = BorderStyle.Thin;
            Style.SetFont(fontContent);

            ErrorStyle = workbook.CreateCellStyle();
            ErrorStyle.Alignment = HorizontalAlignment.Center;
            ErrorStyle.VerticalAlignment = VerticalAlignment.Center;
            ErrorStyle.BorderBottom = BorderStyle.Thin;
            ErrorStyle.BorderLeft = BorderStyle.Thin;
            ErrorStyle.BorderRight = BorderStyle.Thin;
            ErrorStyle.BorderTop = BorderStyle.Thin;
            // The error style fills the cell with a dotted (LeastDots) pattern in tan and red.
            // SetErrorStyle applies it to owner-sheet rows that have no usable price.
            ErrorStyle.FillBackgroundColor = 10;
            ErrorStyle.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.Tan.Index;
            ErrorStyle.FillPattern = FillPattern.LeastDots;
            ErrorStyle.FillBackgroundColor = NPOI.HSSF.Util.HSSFColor.Red.Index;
            ErrorStyle.SetFont(fontContent);

            PriceStyle = workbook.CreateCellStyle();
            PriceStyle.Alignment = HorizontalAlignment.Center;
            PriceStyle.VerticalAlignment = VerticalAlignment.Center;
            PriceStyle.BorderBottom = BorderStyle.Thin;
            PriceStyle.BorderLeft = BorderStyle.Thin;
            PriceStyle.BorderRight = BorderStyle.Thin;
            PriceStyle.BorderTop = BorderStyle.Thin;
            PriceStyle.SetFont(fontContent);
            // Price styles prefix a yen sign and group thousands: PriceStyle shows 1234.5 as
            // ￥1,235, PriceStyle2 as ￥1,234.50, and PriceStyle4 with four decimal places.
            IDataFormat dataformat = workbook.CreateDataFormat();
            PriceStyle.DataFormat = dataformat.GetFormat("￥#,##0");

            PriceStyle2 = workbook.CreateCellStyle();
            PriceStyle2.Alignment = HorizontalAlignment.Center;
            PriceStyle2.VerticalAlignment = VerticalAlignment.Center;
            PriceStyle2.BorderBottom = BorderStyle.Thin;
            PriceStyle2.BorderLeft = BorderStyle.Thin;
            PriceStyle2.BorderRight = BorderStyle.Thin;
            PriceStyle2.BorderTop = BorderStyle.Thin;
            PriceStyle2.SetFont(fontContent);
            IDataFormat dataformat2 = workbook.CreateDataFormat();
            PriceStyle2.DataFormat = dataformat2.GetFormat("￥#,##0.00");

            PriceStyle4 = workbook.CreateCellStyle();
            PriceStyle4.Alignment = HorizontalAlignment.Center;
            PriceStyle4.VerticalAlignment = VerticalAlignment.Center;
            PriceStyle4.BorderBottom = BorderStyle.Thin;
            PriceStyle4.BorderLeft = BorderStyle.Thin;
            PriceStyle4.BorderRight = BorderStyle.Thin;
            PriceStyle4.BorderTop = BorderStyle.Thin;
            PriceStyle4.SetFont(fontContent);
            IDataFormat dataformat4 = workbook.CreateDataFormat();
            PriceStyle4.DataFormat = dataformat4.GetFormat("￥#,##0.0000");

            ValueStyle = workbook.CreateCellStyle();
            ValueStyle.BorderBottom = BorderStyle.Thin;
            ValueStyle.BorderLeft = BorderStyle.Thin;
            ValueStyle.BorderRight = BorderStyle.Thin;
            ValueStyle.BorderTop = BorderStyle.Thin;
            ValueStyle.Alignment = HorizontalAlignment.Center;
            ValueStyle.VerticalAlignment = VerticalAlignment.Center;
            ValueStyle.SetFont(fontContent);
            // ValueStyle and ValueStyle2 use Excel's built-in "0" and "0.00" formats. ValueStyle4
            // registers a custom "0.0000" format used for the area column. ValueStyle5 shows 0.4
            // as 40.00% and is used for the margin cells.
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
            ValueStyle4.DataFormat = dataformat4.GetFormat("0.0000");

            ValueStyle5 = workbook.CreateCellStyle();
            ValueStyle5.BorderBottom = BorderStyle.Thin;
            ValueStyle5.BorderLeft = BorderStyle.Thin;
            ValueStyle5.BorderRight = BorderStyle.Thin;
            ValueStyle5.BorderTop = BorderStyle.Thin;
            ValueStyle5.Alignment = HorizontalAlignment.Center;
            ValueStyle5.VerticalAlignment = VerticalAlignment.Center;
            ValueStyle5.SetFont(fontContent);
            ValueStyle5.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00%");
        }
 

        /// <summary>
        /// 导出Excel
        /// </summary>
        public static void ExportExcelReport(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo, string type, string install)
        {


            try
            {
                // Sets the image path before branching, because both template methods reach
                // createTableCaption, which reads InstallPath. The file name title.png is appended
                // to the install folder passed in.
                InstallPath = Path.Combine(install, "title.png");
                // Type "1" produces the workbook with both the staff and the owner sheet. Any
                // other value, including null, produces the staff sheet only. Both branches write
                // to the same output file name.
                if (type == "1")
                {
                    //老板
                    creatExcelOfferSTemplate(sceneBom, reportList, orderInfo);

                }
                else
                {
                    //员工
                    createExcelOfferSTemplateStaff(sceneBom, reportList, orderInfo);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 处理场景BOM模型--导出
        /// </summary>
        /// <param name="scenBom">场景</param>
        /// <param name="modelList"></param>
        public static void DealWidthSceneBOMProducts(SceneBOM scenBom, List<ReportDataModel> modelList)
        {
            // Flattens a scene into report rows in depth-first order: each cabinet's row, then its
            // components and their parts, and after all cabinets the loose goods. The ParentNode
            // back-link is set before recursing, because deeper levels read it to find their
            // cabinet. A null scene or null lists are skipped without error.
            if (scenBom != null && scenBom.ComposeGroupList != null)
            {
                foreach (ComposeGroup composegroup in scenBom.ComposeGroupList)
                {
                    composegroup.ParentNode = scenBom;
                    DealWidthComposeGroupProducts(composegroup, modelList);
                }
            }
            // Loose goods hang off scene.GoodList.GoodList, so all three levels are checked for
            // null before iterating.
            if (scenBom != null && scenBom.GoodList != null && scenBom.GoodList.GoodList != null)
            {
                foreach (var item in scenBom.GoodList.GoodList)
                {
                    DealWidthGoodProduct(item, modelList);
                }
            }
        }

        /// <summary>
        /// 处理柜体模型--导出
        /// </summary>
        /// <param name="compose"> --柜体</param>
        /// <param name="modelList"></param>
        public static void DealWidthComposeGroupProducts(ComposeGroup compose, List<ReportDataModel> modelList)
        {
            // A cabinet gets a row only when IsReport is the string "1". Its components are
            // visited either way, so a hidden cabinet can still contribute rows for its components
            // and parts.
            if (compose.IsReport == "1")
            {
                ReportDataModel repdatamodel = new ReportDataModel();
                repdatamodel.ComposeGroup = compose;

                repdatamodel.ComposeId = compose.ID;
                repdatamodel.GroupID = compose.GroupID;
                repdatamodel.SingleId = null;
                repdatamodel.ParentId = null;
                repdatamodel.NodeType = "柜体";
                repdatamodel.GoodsType = compose.GoodsType;
                repdatamodel.SubType = compose.SubType;
                repdatamodel.ObjType = null;
                repdatamodel.OClass = null;
                repdatamodel.DataClass = compose.DataClass;
                repdatamodel.B_PriceType = compose.B_PriceType;
                repdatamodel.PriceTypeSort = compose.PriceTypeSort;

                repdatamodel.Name = compose.Name;
                repdatamodel.LinkCode = compose.LinkCode;
                repdatamodel.BaseName = compose.BaseName;
                repdatamodel.ColorName = compose.ColorName;
                // The model's Length, Width and Thick receive the node's Width, Height and Depth.
                // The order does not matter for display, because createTableData sorts the three
                // values by size before writing the L/W/T columns.
                repdatamodel.Length = compose.Width;
                repdatamodel.Width = compose.Height;
                repdatamodel.Thick = compose.Depth;
                repdatamodel.TotalArea = 0;
                repdatamodel.UnitName = compose.UnitName;
                repdatamodel.Count = 1;
                // A CustomerPrice of zero means no customer price, so SealsPrice is used instead.
                // The same rule is applied to components, faces, boxes, parts and goods.
                repdatamodel.Price = compose.CustomerPrice == 0 ? compose.SealsPrice : compose.CustomerPrice;
                repdatamodel.FactoryPrice = compose.FactoryPrice;
                repdatamodel.Discount = compose.DiscountRate;
                repdatamodel.TotalAmounts = Convert.ToDouble( compose.TotalAmounts !=null && compose.TotalAmounts!=""? compose.TotalAmounts:"0");
                repdatamodel.SplitName = compose.SplitName;
                repdatamodel.CountMode=compose.CountMode;
                repdatamodel.NoStandRate = 1;
                repdatamodel.ProcessFee = compose.ProcessFee;
                repdatamodel.MinAmount = compose.MinAmount;
                repdatamodel.AddFeeRate=compose.AddFeeRate;
                repdatamodel.TotalPrice = 0;

                modelList.Add(repdatamodel);
            }

            // Components are visited whether or not the cabinet was reported. Each gets its
            // ParentNode set first, because DealWidthObjectProducts and the drawer handlers read
            // single.ParentNode to fill ComposeGroup.
            foreach (SingleGroup single in compose.SingleGroupList)
            {
                single.ParentNode = compose;
                DealWidthSingleGroupProducts(single, modelList, compose);
            }

        }

        public static void DealWidthGoodProduct(GoodsData goods, List<ReportDataModel> modelList)
        {
            // Goods missing a part name or a part number, or not marked IsReport "1", produce no
            // row. The empty branch is the skip path.
            if (goods.PartsName == null || goods.PartsNumber == null || goods.PartsName == "" || goods.PartsNumber == "" || goods.IsReport!="1")
            {

            }
            else
            {
                ReportDataModel repdatamodel = new ReportDataModel();
                repdatamodel.ComposeId = null;
                repdatamodel.GroupID = null;
                repdatamodel.SingleId = null;
                repdatamodel.ParentId = null;
                repdatamodel.NodeType = "柜体";
                repdatamodel.GoodsType = "成品配饰";
                repdatamodel.SubType = "成品配饰";
                repdatamodel.ObjType = null;
                repdatamodel.Name = goods.PartsName;
                repdatamodel.DataClass = goods.DataClass;
                repdatamodel.B_PriceType = goods.B_PriceType;
                repdatamodel.PriceTypeSort = goods.PriceTypeSort;
                repdatamodel.LinkCode = goods.PartsNumber;
                // The count is added to whatever Count the new model starts with. A null or empty
                // goods Count counts as one piece, and a non-numeric value makes double.Parse
                // throw.
                repdatamodel.Count += double.Parse(goods.Count != null && goods.Count != "" ? goods.Count : "1");

                if (goods.Size != null && goods.Size != "")
                {
                    // Size is read as "L*W*T", for example "600*400*18" gives Length "600", Width
                    // "400" and Thick "18". A string that does not split into exactly three parts
                    // leaves the dimensions unset.
                    string[] sizeList = goods.Size.Split('*');
                    if (sizeList.Length == 3)
                    {
                        repdatamodel.Length = sizeList[0];
                        repdatamodel.Width = sizeList[1];
                        repdatamodel.Thick = sizeList[2];
                    }
                }

                repdatamodel.UnitName = goods.UnitName;

                repdatamodel.Price = goods.CustomerPrice == 0 ? goods.SealsPrice : goods.CustomerPrice;
                repdatamodel.FactoryPrice = goods.FactoryPrice;
                repdatamodel.TotalAmounts = Convert.ToDouble(goods.TotalAmounts != null && goods.TotalAmounts != "" ? goods.TotalAmounts : "0");
                // A DiscountRate of zero is treated as missing and replaced by 1, meaning full
                // price.
                repdatamodel.Discount = goods.DiscountRate != 0 ? goods.DiscountRate : 1; //折扣
                repdatamodel.SplitName = goods.SplitName;
                repdatamodel.CountMode = goods.CountMode;
                repdatamodel.NoStandRate = 1;              

                repdatamodel.ProcessFee = goods.ProcessFee;
                repdatamodel.MinAmount=goods.MinAmount;
                repdatamodel.AddFeeRate = goods.AddFeeRate;
                modelList.Add(repdatamodel);
            }


        }

        /// <summary>
        /// 处理组件模型--导出
        /// </summary>
        /// <param name="single"> --组件</param>
        /// <param name="modelList"></param>
        /// <param name="compose"> --柜体</param>
        public static void DealWidthSingleGroupProducts(SingleGroup single, List<ReportDataModel> modelList, ComposeGroup compose)
        {

            // Adds a component row that links back to its cabinet through ParentId = compose.ID
            // and stores its own NodeID in SingleId. Components follow the same IsReport "1" gate
            // and the same price, discount and dimension rules as cabinets.
            if (single.IsReport == "1")
            {
                ReportDataModel repdatamodel = new ReportDataModel();
                repdatamodel.SingleGroup = single;
                repdatamodel.ComposeGroup = compose;
                repdatamodel.ComposeId = null;
                repdatamodel.GroupID = null;
                repdatamodel.SingleId = single.NodeID;
                repdatamodel.ParentId = compose.ID;
                repdatamodel.NodeType = "组件";
                repdatamodel.GoodsType = single.GoodsType;
                repdatamodel.SubType = single.SubType;
                repdatamodel.ObjType = null;
                repdatamodel.DataClass = single.DataClass;
                repdatamodel.B_PriceType = single.B_PriceType;
                repdatamodel.PriceTypeSort = single.PriceTypeSort;

                repdatamodel.Name = single.Name;
                repdatamodel.LinkCode = single.LinkCode;
                repdatamodel.BaseName = single.BaseName;
                repdatamodel.ColorName = single.ColorName;
                repdatamodel.Length = single.Width;
                repdatamodel.Width = single.Height;
                repdatamodel.Thick = single.Depth;
                repdatamodel.TotalArea = 0;
                repdatamodel.UnitName = single.UnitName;
                repdatamodel.Count = 1;
                repdatamodel.Price = single.CustomerPrice == 0 ? single.SealsPrice : single.CustomerPrice;
                repdatamodel.FactoryPrice = single.FactoryPrice;
                repdatamodel.TotalAmounts = Convert.ToDouble(single.TotalAmounts != null && single.TotalAmounts != "" ? single.TotalAmounts : "0");
                repdatamodel.Discount = single.DiscountRate != 0 ? single.DiscountRate : 1; //折扣
                repdatamodel.NoStandRate = 1;

                repdatamodel.SplitName = single.SplitName;
                repdatamodel.CountMode = single.CountMode;
                repdatamodel.ProcessFee = single.ProcessFee;
                repdatamodel.MinAmount = single.MinAmount;
                repdatamodel.AddFeeRate = single.AddFeeRate;

                repdatamodel.TotalPrice = 0; ;


                modelList.Add(repdatamodel);

            }

            #region 抽屉面板总成
            // Only components whose GoodsType is "抽屉" have their Face and Box reported. Each one
            // is checked for null and IsReport before its handler runs, and gets its ParentNode
            // set to the component first.
            if (single.GoodsType == "抽屉")
            {
                //处理抽屉的面板
                if (single.Face != null && single.Face.IsReport == "1")
                {
                    single.Face.ParentNode = single;
                    DealWidthFaceProducts(single.Face, modelList, single);
                }
                //处理抽屉的旁板
                if (single.Box != null && single.Box.IsReport == "1")
                {
                    single.Box.ParentNode = single;
                    DealWidthBoxProducts(single.Box, modelList, single);
                }

            }
            #endregion

            // Every part of the component is visited whether or not the component itself was
            // reported, with the component set as its ParentNode.
            foreach (OObject obj in single.ObjectList)
            {
                obj.ParentNode = single;
                DealWidthObjectProducts(obj, modelList, single);
            }
        }

        /// <summary>
        /// 处理部件模型--导出
        /// </summary>
        /// <param name="obj"> --部件</param>
        /// <param name="modelList"></param>
        /// <param name="single"> --组件</param>
        public static void DealWidthObjectProducts(OObject obj, List<ReportDataModel> modelList, SingleGroup single)
        {
            // Adds a part row. This is the only node type that carries ObjId, OClass, ObjType and
            // PriceMemo. PriceMemo later feeds the owner-sheet memo column and takes part in
            // duplicate merging.
            if (obj.IsReport == "1")
            {
                ReportDataModel repdatamodel = new ReportDataModel();
                // The cabinet comes from single.ParentNode, which DealWidthComposeGroupProducts
                // sets before this method runs. Calling this method directly on a component whose
                // ParentNode was never set leaves ComposeGroup with whatever that property held.
                repdatamodel.ComposeGroup = single.ParentNode;
                repdatamodel.SingleGroup = single;
                repdatamodel.OObject = obj;
                repdatamodel.ComposeId = null;
                repdatamodel.GroupID = null;
                repdatamodel.SingleId = null;
                repdatamodel.ObjId = obj.id;
                repdatamodel.ParentId = single.NodeID;
                repdatamodel.NodeType = "部件";
                repdatamodel.GoodsType = null;
                repdatamodel.SubType = null;
                repdatamodel.ObjType = obj.ObjType;

                repdatamodel.DataClass = obj.DataClass;
                repdatamodel.B_PriceType = obj.B_PriceType;
                repdatamodel.PriceTypeSort = obj.PriceTypeSort;

                repdatamodel.Name = obj.Name;
                repdatamodel.OClass = obj.Oclass;
                repdatamodel.LinkCode = obj.LinkCode;
                repdatamodel.BaseName = obj.Material!=null ? obj.Material.BaseName : "";
                repdatamodel.ColorName = obj.Material != null?obj.Material.ColorName:"";
                // When VarList has entries, the first three supply length, width and thickness.
                // Without a VarList the part keeps its default dimensions, and orderSpecSize later
                // treats empty strings as 0.
                if (obj.VarList != null && obj.VarList.Count>0)
                {
                    repdatamodel.Length = obj.VarList[0].Value;
                    repdatamodel.Width = obj.VarList[1].Value;
                    repdatamodel.Thick = obj.VarList[2].Value;
                }
                repdatamodel.TotalArea = 0;
                repdatamodel.UnitName = obj.UnitName;
                // Parts can carry a real quantity. Null or empty counts as 1, and any other text
                // must parse as a double.
                repdatamodel.Count = (double)double.Parse(obj.Count != null && obj.Count != "" ? obj.Count : "1");
                repdatamodel.Price = obj.CustomerPrice == 0 ? obj.SealsPrice : obj.CustomerPrice;

                repdatamodel.FactoryPrice = obj.FactoryPrice;
                repdatamodel.TotalAmounts = Convert.ToDouble(obj.TotalAmounts != null && obj.TotalAmounts != "" ? obj.TotalAmounts : "0");

                repdatamodel.Discount = obj.DiscountRate != 0 ? obj.DiscountRate : 1; //折扣
                repdatamodel.NoStandRate = 1;
                repdatamodel.SplitName = obj.SplitName;
                repdatamodel.CountMode = obj.CountMode;
                repdatamodel.ProcessFee = obj.ProcessFee;
                repdatamodel.MinAmount = obj.MinAmount;
                repdatamodel.AddFeeRate = obj.AddFeeRate;
                repdatamodel.PriceMemo = obj.PriceMemo;             

                repdatamodel.TotalPrice = 0; ;

                modelList.Add(repdatamodel);
            }
        }

        /// <summary>
        /// 处理抽屉面板模型--导出
        /// </summary>
        /// <param name="face"> --面板</param>
        /// <param name="modelList"></param>
        /// <param name="single"> --组件</param>
        public static void DealWidthFaceProducts(Face face, List<ReportDataModel> modelList, SingleGroup single)
        {
            // Adds a drawer-face row under the component, with NodeType "部件" like a part. It has
            // no LinkCode, so on sheets where the price type does not name a cabinet body, column
            // C of this row is empty.
            if (face.IsReport == "1")
            {
                ReportDataModel repdatamodel = new ReportDataModel();
                repdatamodel.ComposeGroup = single.ParentNode;
                repdatamodel.SingleGroup = single;
                repdatamodel.Face = face;
                repdatamodel.ComposeId = null;
                repdatamodel.GroupID = null;
                repdatamodel.SingleId = null;
                repdatamodel.ObjId =null;
                repdatamodel.ParentId = single.NodeID;
                repdatamodel.NodeType = "部件";
                repdatamodel.GoodsType = null;
                repdatamodel.SubType = null;
                repdatamodel.ObjType = null;

                repdatamodel.DataClass = face.DataClass;
                repdatamodel.B_PriceType = face.B_PriceType;
                repdatamodel.PriceTypeSort = face.PriceTypeSort;

                repdatamodel.Name = face.Name;
                repdatamodel.OClass = null;
                repdatamodel.LinkCode = null;
                repdatamodel.BaseName = face.BaseName;
                repdatamodel.ColorName = face.ColorName;
                repdatamodel.Length = face.Width;
                repdatamodel.Width = face.Height;
                repdatamodel.Thick = face.Depth;
                repdatamodel.TotalArea = 0;
                repdatamodel.UnitName = face.UnitName;
                repdatamodel.Count = 1;
                repdatamodel.Price = face.CustomerPrice == 0 ? face.SealsPrice : face.CustomerPrice;
                repdatamodel.FactoryPrice = face.FactoryPrice;
                repdatamodel.TotalAmounts = Convert.ToDouble(face.TotalAmounts != null && face.TotalAmounts != "" ? face.TotalAmounts : "0");
                repdatamodel.Discount = face.DiscountRate != 0 ? face.DiscountRate : 1; //折扣
                repdatamodel.NoStandRate = 1;

                repdatamodel.SplitName = face.SplitName;
                repdatamodel.CountMode = face.CountMode;
                repdatamodel.ProcessFee = face.ProcessFee;
                repdatamodel.MinAmount = face.MinAmount;
                repdatamodel.AddFeeRate = face.AddFeeRate;

                repdatamodel.TotalPrice = 0; 

                modelList.Add(repdatamodel);
            }


        }

        /// <summary>
        /// 处理抽屉旁板模型--导出
        /// </summary>
        /// <param name="box"> --旁板</param>
        /// <param name="modelList"></param>
        /// <param name="single"> --组件</param>
        public static void DealWidthBoxProducts(Box box, List<ReportDataModel> modelList, SingleGroup single)
        {
            // Adds a drawer-box row. It mirrors DealWidthFaceProducts field for field except that
            // it sets Box instead of Face.
            if (box.IsReport == "1")
            {
                ReportDataModel repdatamodel = new ReportDataModel();
                repdatamodel.ComposeGroup = single.ParentNode;
                repdatamodel.SingleGroup = single;
                repdatamodel.Box = box;
                repdatamodel.ComposeId = null;
                repdatamodel.GroupID = null;
                repdatamodel.SingleId = null;
                repdatamodel.ObjId = null;
                repdatamodel.ParentId = single.NodeID;
                repdatamodel.NodeType = "部件";
                repdatamodel.GoodsType = null;
                repdatamodel.SubType = null;
                repdatamodel.ObjType = null;
                repdatamodel.DataClass = box.DataClass;
                repdatamodel.B_PriceType = box.B_PriceType;
                repdatamodel.PriceTypeSort = box.PriceTypeSort;

                repdatamodel.Name = box.Name;
                repdatamodel.OClass = null;
                repdatamodel.LinkCode = null;
                repdatamodel.BaseName = box.BaseName;
                repdatamodel.ColorName = box.ColorName;
                repdatamodel.Length = box.Width;
                repdatamodel.Width = box.Height;
                repdatamodel.Thick = box.Depth;
                repdatamodel.TotalArea = 0;
                repdatamodel.UnitName = box.UnitName;
                repdatamodel.Count = 1;
                repdatamodel.Price = box.CustomerPrice == 0 ? box.SealsPrice : box.CustomerPrice;
                repdatamodel.FactoryPrice = box.FactoryPrice;
                repdatamodel.TotalAmounts = Convert.ToDouble(box.TotalAmounts != null && box.TotalAmounts != "" ? box.TotalAmounts : "0");
                repdatamodel.Discount = box.DiscountRate != 0 ? box.DiscountRate : 1; //折扣
                repdatamodel.NoStandRate = 1;
                repdatamodel.SplitName = box.SplitName;
                repdatamodel.CountMode = box.CountMode;
                repdatamodel.ProcessFee = box.ProcessFee;
                repdatamodel.MinAmount = box.MinAmount;
                repdatamodel.AddFeeRate = box.AddFeeRate;
                repdatamodel.TotalPrice = 0;
                modelList.Add(repdatamodel);
            }
        }


        /// <summary>
        /// 创建模板Excel
        /// </summary>
        public static void creatExcelOfferSTemplate(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            // Builds the two-sheet workbook for type "1". The staff sheet is created first and the
            // owner sheet second. Both are filled from the same reportList, and ColCount is reset
            // for each sheet inside createExcelSheetCustom.
            IWorkbook workbook = new HSSFWorkbook();
            ISheet sheet1 = workbook.CreateSheet(StaffTitle);
            ISheet sheet2 = workbook.CreateSheet(BossTitle);
            FileStream file = null;
            // Styles are created here, once per workbook, before either sheet is built, so both
            // sheets share the same style objects.
            initSheetFonts(workbook);
            try
            {
                sheet1.DisplayGridlines = false;
                createExcelSheetCustom(sheet1, sceneBom, reportList, orderInfo);

                sheet2.DisplayGridlines = false;
                createExcelSheetCustom(sheet2, sceneBom, reportList, orderInfo);

                SetFooter(sheet1);
                SetFooter(sheet2);
                // The output always goes to excel\定制家居报价.xls under the application startup folder.
                // The folder is created if needed, and FileMode.Create overwrites any earlier
                // quote.
                var path = Path.Combine(System.Windows.Forms.Application.StartupPath, "excel", "定制家居报价.xls");
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                file = new FileStream(path, FileMode.Create);
                workbook.Write(file);
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                // The stream is closed and the workbook disposed whether writing succeeded or
                // threw, so a failed export does not keep the file open.
                if (file != null)
                {
                    file.Close();
                }
                if (workbook != null)
                {
                    ((IDisposable)workbook).Dispose();
                }
            }
        }

        /// <summary>
        /// 创建模板Excel
        /// </summary>
        public static void createExcelOfferSTemplateStaff(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            // Builds the staff-only workbook. It follows the same order as
            // creatExcelOfferSTemplate (styles, sheet content, footer, write) and uses the same
            // output path.
            IWorkbook workbook = new HSSFWorkbook();
            ISheet sheet1 = workbook.CreateSheet(StaffTitle);
            sheet1.DisplayGridlines = false;
            FileStream file = null;
            initSheetFonts(workbook);
            try
            {
                sheet1.DisplayGridlines = false;
                createExcelSheetCustom(sheet1, sceneBom, reportList, orderInfo);

                SetFooter(sheet1);
                var path = Path.Combine(System.Windows.Forms.Application.StartupPath, "excel", "定制家居报价.xls");
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                file = new FileStream(path, FileMode.Create);
                workbook.Write(file);
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                if (file != null)
                {
                    file.Close();
                }
                if (workbook != null)
                {
                    ((IDisposable)workbook).Dispose();
                }
            }
        }


        /// <summary>
        /// 创建Excel页
        /// </summary>
        /// <param name="sheet">ISheet</param>
        private static void createExcelSheetCustom(ISheet sheet, SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            try
            {
                // ColCount must be set before any row helper runs, because they all size their
                // loops and merges from it. The rest of the build is order-dependent: caption at
                // row 0, order info at rows 1–6, headers at rows 7–8, then the price-type groups,
                // the grand total and the tail, each appended at LastRowNum + 1.
                if (sheet.SheetName == BossTitle)
                {
                    ColCount = 19;
                }
                else
                {
                    ColCount = 13;
                }

                // Widths are in 1/256 of a character, so 512 makes column A two characters wide.
                // createDataTableHeadRow later sets column A to 2560, which is ten characters.
                sheet.DefaultColumnWidth = 10;

                sheet.SetColumnWidth(0, 512);

                //创建标题行 标题高度84
                createTableCaption(sheet);
                //创建订单信息行
                createTableTheOrder(sheet, orderInfo);
                //创建表头行 行高20
                createDataTableHeadRow(sheet);

                // Collects the price types that appear, in PriceTypeSort order and without
                // duplicates. Rows whose B_PriceType is null or empty belong to no group and are
                // left out of the sheet.
                var dataformatList = reportList.Where(a => a.B_PriceType != null && a.B_PriceType != "").OrderBy(a => a.PriceTypeSort).Select(a => a.B_PriceType).ToList().Distinct().ToList();

                foreach (var priceType in dataformatList)
                {
                    if (priceType == null)
                    {
                        continue;
                    }
                    //创建大区域行
                    int index = sheet.LastRowNum + 1;
                    // The group header row's index is kept so that the group subtotal can start
                    // its SUM range there.
                    IRow designTypeRow = sheet.CreateRow(index);
                    createTableDesignArea(designTypeRow, priceType);
                    //创建数据行
                    List<ReportDataModel> OfferingStationDataDoc = reportList.Where(a => a.B_PriceType == priceType).ToList();

                    // Sequence numbers restart at 1 in each price-type group and count merged
                    // rows, not source items.
                    int i = 1;

                    List<ReportDataModel> newlist = new List<ReportDataModel>();
                    // Rows that describe the same item are merged into one row with a summed Count
                    // before writing. See CreateCompareData for the fields that must match.
                    CreateCompareData(OfferingStationDataDoc, newlist);

                    foreach (ReportDataModel ofsData in newlist)
                    {
                        IRow dataRow = sheet.CreateRow(sheet.LastRowNum + 1);
                        createTableData(dataRow, ofsData, i, orderInfo);
                        i++;
                    }

                    // Appends the subtotal for the rows from the group header to the last data
                    // row. After the loop, createComposesubtotalRow adds the grand total and
                    // createTableReportTail adds the signature rows.
                    createProductsubtotalRow(sheet, 0, index);
                }

                //创建区域小结
                createComposesubtotalRow(sheet);
                //创建尾行
                createTableReportTail(sheet, orderInfo);


            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 创建大区域行
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="designArea">区域名称</param>
        public static void createTableDesignArea(IRow row, string designArea)
        {
            try
            {


                // Writes the group title in the first cell and merges the row across all ColCount
                // columns. The caller has just created this row as the last one, so LastRowNum
                // equals this row's index.
                row.HeightInPoints = 23;

                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                    cell.CellStyle = AreaLeftStyle;

                }

                ICell cellDesignArea = row.GetCell(0);
                cellDesignArea.SetCellValue(designArea);


                int RowLastNum = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(RowLastNum, RowLastNum, 0, ColCount - 1));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 创建数据行
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="ofsData">数据</param>
        public static void createTableData(IRow row, ReportDataModel ofsData, int index, OrderInfoDataModel orderInfo)
        {
            try
            {
                // Fills one quote line. Because the caller has just created this row at LastRowNum
                // + 1, (row.Sheet.LastRowNum + 1) is this row's 1-based Excel number, and every
                // formula uses it to refer to cells in the same row. typeNo collects the reasons a
                // line has no usable price.
                row.HeightInPoints = 23;
                //创建序列号              
                bool typeNo = false;
                ICell cellIndex = row.CreateCell(0);
                cellIndex.CellStyle = Style;
                cellIndex.SetCellValue(index);


                ICell cellName = row.CreateCell(1);
                cellName.CellStyle = Style;
                cellName.SetCellValue(ofsData.Name);
                ICell cellOClass = row.CreateCell(2);
                cellOClass.CellStyle = Style;
                // Column C shows the base material for price types containing "柜身" or "柜体", and
                // the link code for everything else.
                if (ofsData.B_PriceType.Contains("柜身") || ofsData.B_PriceType.Contains("柜体"))
                {
                    cellOClass.SetCellValue(ofsData.BaseName);
                }
                else
                {
                    cellOClass.SetCellValue(ofsData.LinkCode);
                }
                ICell cellColorName = row.CreateCell(3);
                cellColorName.CellStyle = Style;
                cellColorName.SetCellValue(ofsData.ColorName);

                ICell cellL = row.CreateCell(4);
                cellL.CellStyle = Style;
                ICell cellW = row.CreateCell(5);
                cellW.CellStyle = Style;
                ICell cellT = row.CreateCell(6);
                cellT.CellStyle = Style;
                //计算规格  设置为永远都降序
                SpecDataModel orderSpec = orderSpecSize(ofsData.Length, ofsData.Width, ofsData.Thick);

                // orderSpecSize sorts the three dimensions in descending order, so column E always
                // holds the largest one. DealWidthFloat then trims trailing zeros, for example
                // 2400 gives "2400" and 18.5 gives "18.5".
                string lData = ExcelTemplateApiNew2.DealWidthFloat(orderSpec.Width);
                string hData = ExcelTemplateApiNew2.DealWidthFloat(orderSpec.Height);
                string tData = ExcelTemplateApiNew2.DealWidthFloat(orderSpec.Depth);

                // A dimension of zero is shown as a blank cell instead of "0". The length-priced
                // formulas read column E, which holds these text values.
                cellL.SetCellValue(lData=="0"?"":lData);
                cellW.SetCellValue(hData=="0"?"":hData);
                cellT.SetCellValue(tData=="0"?"":tData);



                ICell cellDisUnit = row.CreateCell(7);
                cellDisUnit.CellStyle = Style;
                cellDisUnit.SetCellValue(ofsData.UnitName);
                //创建件数行
                ICell cellCount = row.CreateCell(8);
                cellCount.CellStyle = Style;
                double a = ofsData.Count;
                cellCount.SetCellValue(a);

                ICell cellTotalArea = row.CreateCell(9);
                if (row.Sheet.SheetName == BossTitle)
                {
                    cellTotalArea.CellStyle = ValueStyle4;
                }
                else
                {
                    cellTotalArea.CellStyle = ValueStyle4;
                }
                // Area pricing applies when the unit name contains "平方" or CountMode is "按面积计算".
                // Because && binds tighter than ||, a null UnitName still qualifies through
                // CountMode.
                if (ofsData.UnitName != null && ofsData.UnitName.Contains("平方") || ofsData.CountMode == "按面积计算")
                {
                    if (ofsData.TotalAmounts != 0)
                    {
                        // The area is written as a constant formula: the larger of TotalAmounts
                        // and MinAmount, times the count, rounded to four places. For example,
                        // TotalAmounts 0.3, MinAmount 0.5 and count 2 give "ROUND(1,4)".
                        cellTotalArea.CellFormula = "ROUND(" + ((ofsData.TotalAmounts < (double)ofsData.MinAmount ? (double)ofsData.MinAmount : ofsData.TotalAmounts) * a) + ",4)";

                    }
                    else
                    {
                        // An area-priced line with no area is flagged. On the owner sheet this
                        // flag is what turns the row red.
                        typeNo = true;
                        cellTotalArea.SetCellValue(100);
                    }
                }
                else
                {
                    cellTotalArea.SetCellValue("");
                }
                //处理工艺费
                var addfeer=(double)ofsData.ProcessFee;
                // The retail unit price after the order's PriceRate multiplier. ProcessFee is
                // added once per row as a flat amount and is not multiplied by the count.
                var price = (double)(ofsData.Price * orderInfo.PriceRate);

                // The owner sheet uses columns K–S for factory price, non-standard rate, factory
                // total, retail unit price, retail total, discount, discounted total, margin and
                // memo. The staff sheet uses only K–M.
                if (row.Sheet.SheetName == BossTitle)
                {
                    //列 K 出厂单价
                    ICell cellPurchasePrice = row.CreateCell(10);
                    cellPurchasePrice.CellStyle = PriceStyle2;
                    cellPurchasePrice.SetCellValue(ofsData.FactoryPrice);
                    // On the owner sheet a factory price of 999999 or 0 also marks the row as
                    // unpriced.
                    typeNo = typeNo || ofsData.FactoryPrice == 999999 || ofsData.FactoryPrice == 0 ? true : false;
                    //列 L 非标系数
                    ICell cellNonStand = row.CreateCell(11);
                    cellNonStand.CellStyle = ValueStyle;
                    cellNonStand.SetCellValue(ofsData.NoStandRate == 0 ? 1 : ofsData.NoStandRate);
                    //列 M 合计

                    ICell cellSoumma = row.CreateCell(12);
                    cellSoumma.CellStyle = PriceStyle2;
                    if (ofsData.UnitName != null && ofsData.UnitName.Contains("平方") || ofsData.CountMode == "按面积计算")
                    {
                        // The factory total is area × factory price × rate + fee. For example, row
                        // 13 with a fee of 35 gives "J13*K13*L13+35".
                        cellSoumma.CellFormula = "J" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "+" + addfeer;
                    }
                    else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                    {
                        // Length pricing converts the largest dimension in column E from
                        // millimetres to metres and multiplies it by count, unit price and rate.
                        // For example, 2400 mm × 2 pieces × 100 gives 480 plus the fee.
                        cellSoumma.CellFormula = "(E" + (row.Sheet.LastRowNum + 1) + "/1000.0)*I" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "+" + addfeer;
                    }
                    else
                    {
                        cellSoumma.CellFormula = "I" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "+" + addfeer;
                    }
                    //正常零售价格
                    //列 N 零售单价
                    ICell cellRetailPrice = row.CreateCell(13);
                    cellRetailPrice.CellStyle = PriceStyle2;
                    // Column N holds the same Price × PriceRate value as price, but as a plain
                    // number, so the retail total in column O follows edits to N.
                    cellRetailPrice.SetCellValue((double)(ofsData.Price*orderInfo.PriceRate));
                    //列 O 合计
                    ICell cellRetailSum = row.CreateCell(14);
                    cellRetailSum.CellStyle = PriceStyle2;
                    if (ofsData.UnitName != null && ofsData.UnitName.Contains("平方") || ofsData.CountMode == "按面积计算")
                    {
                        cellRetailSum.CellFormula = "J" + (row.Sheet.LastRowNum + 1) + "*N" + (row.Sheet.LastRowNum + 1) + "+" + addfeer;
                    }
                    else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                    {
                        cellRetailSum.CellFormula = "(E" + (row.Sheet.LastRowNum + 1) + "/1000.0)*I" + (row.Sheet.LastRowNum + 1) + "*N"  + (row.Sheet.LastRowNum + 1) + "+" + addfeer;
                    }
                    else
                    {
                        cellRetailSum.CellFormula = "I" + (row.Sheet.LastRowNum + 1) + "*N" + (row.Sheet.LastRowNum + 1) + "+" + addfeer;
                    }

                    //折扣信息
                    //列 P 折扣
                    ICell cellDiscount = row.CreateCell(15);
                    cellDiscount.CellStyle = ValueStyle2;
                    // The discounted total (Q) multiplies by the discount cell P and by the price
                    // value written as a literal number into the formula, so editing N does not
                    // change Q.
                    cellDiscount.SetCellValue(DisCount);
                    //列 Q 折扣后价格
                    ICell cellDiscountSum = row.CreateCell(16);
                    cellDiscountSum.CellStyle = PriceStyle2;
                    if (ofsData.UnitName != null && ofsData.UnitName.Contains("平方") || ofsData.CountMode == "按面积计算")
                    {
                        cellDiscountSum.CellFormula = "J" + (row.Sheet.LastRowNum + 1) + "*P" + (row.Sheet.LastRowNum + 1) + "*" + price + "+" + addfeer;
                    }
                    else if(ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                    {
                        cellDiscountSum.CellFormula = "(E" + (row.Sheet.LastRowNum + 1) + "/1000.0)*I" + (row.Sheet.LastRowNum + 1) + "*P" + (row.Sheet.LastRowNum + 1) + "*" + price + "+" + addfeer;
                    }
                    else
                    {
                        cellDiscountSum.CellFormula = "I" + (row.Sheet.LastRowNum + 1) + "*P" + (row.Sheet.LastRowNum + 1) + "*" + price + "+" + addfeer;
                    }
                    //列 经销商毛利
                    ICell cellSumMll = row.CreateCell(17);
                    cellSumMll.CellStyle = ValueStyle5;
                    // The margin is (retail total − factory total) / retail total. For example, O
                    // = 1000 and M = 600 give 0.4, which ValueStyle5 shows as 40.00%.
                    cellSumMll.CellFormula = "(O" + (row.Sheet.LastRowNum + 1) + "-M" + (row.Sheet.LastRowNum + 1) + ")/O" + (row.Sheet.LastRowNum + 1);

                    ICell cellMemo = row.CreateCell(18);//备注信息
                    cellMemo.SetCellValue(ofsData.PriceMemo);
                    cellMemo.SetCellType(CellType.String);
                    cellMemo.CellStyle = Style;

                    //无报价设置为红色
                    if (typeNo)
                    {
                        // All cells created so far in the row, memo included, get the error style,
                        // and the memo text is replaced with "产品无报价". This happens after every
                        // cell is created, so the whole row is covered.
                        SetErrorStyle(row);
                        cellMemo.SetCellValue("产品无报价");
                    }

                }
                else
                {
                    //客户零售单价 
                    //列 K 零售单价
                    ICell cellRetailSum = row.CreateCell(10);
                    cellRetailSum.CellStyle = PriceStyle2;
                    // On the staff sheet column K holds price, and the discounted total in M
                    // refers to K through a cell reference rather than a literal number.
                    cellRetailSum.SetCellValue(price);
                    typeNo = ofsData.Price == 999999 || ofsData.Price == 0 ? true : false;

                    //折扣信息
                    //列 L 折扣
                    ICell cellDiscount = row.CreateCell(11);
                    cellDiscount.CellStyle = ValueStyle2;
                    cellDiscount.SetCellValue(DisCount);
                    //列 M 折扣后价格
                    ICell cellDiscountSum = row.CreateCell(12);
                    cellDiscountSum.CellStyle = PriceStyle2;
                    if (ofsData.UnitName != null && ofsData.UnitName.Contains("平方") || ofsData.CountMode == "按面积计算")
                    {
                        // The staff total in M mirrors the owner sheet's Q: area, length or count,
                        // times discount L and unit price K, plus the flat process fee.
                        cellDiscountSum.CellFormula = "J" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "+" + addfeer;
                    }
                    else if(ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                    {
                        cellDiscountSum.CellFormula = "(E" + (row.Sheet.LastRowNum + 1) + "/1000.0)*I" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "+" + addfeer;
                    }
                    else
                    {
                        cellDiscountSum.CellFormula = "I" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "+" + addfeer;
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 创建标题行--带图片
        /// </summary>
        /// <param name="sheet"></param>
        private static void createTableCaption(ISheet sheet)
        {
            try
            {
                // Row 0 is the caption. All ColCount cells get the caption style so that the
                // borders show across the merged range.
                IRow captionRow = sheet.CreateRow(0);
                captionRow.HeightInPoints = 84;//行高在84左右最美

                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = captionRow.CreateCell(i);
                    cell.CellStyle = CaptiongStyle;
                }

                var lastIndex = ColCount - 1;//最后一个列索引                

                // A drawing patriarch is created on the sheet even when no image file exists. The
                // picture is embedded only when the file at InstallPath is present.
                IDrawing dir = captionRow.Sheet.CreateDrawingPatriarch();//创建图片
                if (File.Exists(InstallPath))
                {
                    byte[] bytes = File.ReadAllBytes(InstallPath);//获取图片字节流
                    int pictIdx = captionRow.Sheet.Workbook.AddPicture(bytes, PictureType.JPEG);//将图片加入工作簿
                    // HSSF anchor offsets run from 0 to 1023 across a cell and from 0 to 255 down
                    // a cell. This anchor therefore stretches the picture from the top-left of A1
                    // to the bottom-right of the last caption column: S1 on the owner sheet, M1 on
                    // the staff sheet. Row 0 is then merged over the same span.
                    HSSFClientAnchor anchor = new HSSFClientAnchor(0, 0, 1023, 255, 0, 0, lastIndex, 0);//生成一个绘图锚点(图片在第一个单元格内位置)
                    IPicture pic = dir.CreatePicture(anchor, pictIdx);
                }

                //合并单元格行
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 0, lastIndex));
            }
            catch (Exception exp)
            {
                throw exp;
            }

        }

        /// <summary>
        /// 创建空行
        /// </summary>
        /// <param name="row"></param>
        private static void createTableEmptyRow(IRow row)
        {
            try
            {
                // Creates a 10-point spacer row with unstyled cells, merged across the full sheet
                // width.
                row.HeightInPoints = 10;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                }

                var rowLastNum = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowLastNum, rowLastNum, 0, ColCount - 1));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 创建空的数据行 用于备注签名
        /// </summary>
        /// <param name="row"></param>
        private static void createTableEmptyDataRow(IRow row)
        {
            try
            {
                // Creates a 23-point row of bordered, empty content cells. createTableReportTail
                // gives these rows a height of 120 to form the remarks block.
                row.HeightInPoints = 23;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                    cell.CellStyle = Style;
                }

            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 创建表头行
        /// </summary>
        /// <param name="sheet"></param>
        private static void createDataTableHeadRow(ISheet sheet)
        {
            try
            {
                // The two header rows are created one after the other at LastRowNum + 1. After the
                // six order-info rows this gives indices 7 and 8, which are Excel rows 8 and 9,
                // and the grand-total formulas start their SUM at row 9 for that reason.
                int headReg1Index = sheet.LastRowNum + 1;
                IRow headRow1 = sheet.CreateRow(headReg1Index);
                int headReg2Index = sheet.LastRowNum + 1;
                IRow headRow2 = sheet.CreateRow(headReg2Index);
                headRow1.HeightInPoints = 20;
                headRow2.HeightInPoints = 20;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell1 = headRow1.CreateCell(i);
                    cell1.CellStyle = SheetHeadStyle;
                    ICell cell2 = headRow2.CreateCell(i);
                    cell2.CellStyle = SheetHeadStyle;
                }
                //设置列宽
                headRow1.Sheet.SetColumnWidth(0, 2560);
                // Column widths are in 1/256 of a character, for example 4608 is 18 characters.
                // The three dimension columns get 1536, which is 6 characters each.
                headRow1.Sheet.SetColumnWidth(1, 4608);
                headRow1.Sheet.SetColumnWidth(2, 4608);
                headRow1.Sheet.SetColumnWidth(3, 6400);
                headRow1.Sheet.SetColumnWidth(4, 1536);
                headRow1.Sheet.SetColumnWidth(5, 1536);
                headRow1.Sheet.SetColumnWidth(6, 1536);
                headRow1.Sheet.SetColumnWidth(7, 3840);
                headRow1.Sheet.SetColumnWidth(8, 2048);
                headRow1.Sheet.SetColumnWidth(9, 2560);//面积

                ICell cellIndex = headRow1.GetCell(0);
                cellIndex.SetCellValue("序号");
                // Single-level headings are merged down across both header rows. The specification
                // heading instead spans E–G in the first row, with 长/宽/厚 below it in the second
                // row.
                headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 0, 0));
                ICell cellName = headRow1.GetCell(1);
                cellName.SetCellValue("名称");
                headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 1, 1));
                ICell cellOClass = headRow1.GetCell(2);
                cellOClass.SetCellValue("基材/编码");
                headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 2, 2));
                ICell cellColorName = headRow1.GetCell(3);
                cellColorName.SetCellValue("花色/规格");
                headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 3, 3));
                ICell cellSize = headRow1.GetCell(4);
                cellSize.CellStyle = SheetHeadStyle;
                cellSize.SetCellValue("规格（mm）");
                ICell cellL = headRow2.GetCell(4);
                cellL.SetCellValue("长");
                ICell cellW = headRow2.GetCell(5);
                cellW.SetCellValue("宽");
                ICell cellT = headRow2.GetCell(6);
                cellT.CellStyle = SheetHeadStyle;
                cellT.SetCellValue("厚");
                headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg1Index, 4, 6));
                ICell cellDisUnit = headRow1.GetCell(7);
                cellDisUnit.SetCellValue("计价单位");
                headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 7, 7));
                ICell cellCount = headRow1.GetCell(8);
                cellCount.SetCellValue("件数");
                headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 8, 8));
                ICell cellTotalArea = headRow1.GetCell(9);
                cellTotalArea.SetCellValue("总面积");
                headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 9, 9));
                // Column widths and headings for K through R are set only on the owner sheet,
                // where ColCount is 19 so that those header cells exist.
                if (headRow1.Sheet.SheetName == BossTitle)
                {
                    headRow1.Sheet.SetColumnWidth(10, 3840);//出厂单价
                    headRow1.Sheet.SetColumnWidth(11, 3840);//非标系数
                    headRow1.Sheet.SetColumnWidth(12, 3072);//合计
                    headRow1.Sheet.SetColumnWidth(13, 3840);//标准单价
                    headRow1.Sheet.SetColumnWidth(14, 3840);//合计
                    headRow1.Sheet.SetColumnWidth(15, 3840);//折扣
                    headRow1.Sheet.SetColumnWidth(16, 3840);//折后合计
                    headRow1.Sheet.SetColumnWidth(17, 3840);//经销商毛利                    
                    headRow1.Sheet.SetColumnWidth(18, 3840);//备注--宽度

                    ICell cellFPrice = headRow1.GetCell(10);
                    cellFPrice.SetCellValue("出厂单价");
                    headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 10, 10));
                    ICell cellFStand = headRow1.GetCell(11);
                    cellFStand.SetCellValue("非标系数");
                    headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 11, 11));
                    ICell cellFHe = headRow1.GetCell(12);
                    cellFHe.SetCellValue("合计");
                    headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 12, 12));

                    ICell cellDiscountPrice = headRow1.GetCell(13);
                    cellDiscountPrice.SetCellValue("标准单价");
                    headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 13, 13));
                    ICell cellSaleHe = headRow1.GetCell(14);
                    cellSaleHe.SetCellValue("合计");
                    headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 14, 14));
                    ICell cellDiscount = headRow1.GetCell(15);
                    cellDiscount.SetCellValue("折扣");
                    headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 15, 15));

                    ICell cellDiscountPrice2 = headRow1.GetCell(16);
                    cellDiscountPrice2.SetCellValue("合计");
                    headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 16, 16));

                    ICell cellMll = headRow1.GetCell(17);
                    cellMll.SetCellValue("经销商毛利");
                    headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 17, 17));

                    //备注
                    IRow headRow = sheet.GetRow(headReg1Index - 1);
                    // The memo column is merged from the group-heading row (index 6) down through
                    // both header rows. Its text "备注" comes from createTableTheOrder, so this
                    // merge depends on that method running first.
                    headRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index - 1, headReg2Index, 18, 18));
                }
                else
                {
                    //客户没有出厂价
                    headRow1.Sheet.SetColumnWidth(10, 3840);//零售单价
                    // The staff sheet has no factory columns. Its K–M headings are retail unit
                    // price, discount and the discounted retail amount that the data rows compute
                    // in M.
                    headRow1.Sheet.SetColumnWidth(11, 3840);//折扣
                    headRow1.Sheet.SetColumnWidth(12, 3072);//零售价

                    ICell cellDiscountPrice = headRow1.GetCell(10);
                    cellDiscountPrice.SetCellValue("零售单价");
                    headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 10, 10));

                    ICell cellDiscount = headRow1.GetCell(11);
                    cellDiscount.SetCellValue("折扣");
                    headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 11, 11));
                    ICell cellDiscountPrice2 = headRow1.GetCell(12);
                    cellDiscountPrice2.SetCellValue("零售价");
                    headRow1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(headReg1Index, headReg2Index, 12, 12));

                }

            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 创建行小计
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="totalPrice">柜体价格</param>
        private static void createProductsubtotalRow(ISheet sheet, float totalPrice, int startIndex)
        {
            try
            {
                // Appends a group subtotal. startIndex is the zero-based index of the group header
                // row, and rowLastindex is this subtotal row's index, which as a 1-based number is
                // the last data row.
                var rowLastindex = sheet.LastRowNum + 1;
                IRow row = sheet.CreateRow(rowLastindex);
                row.HeightInPoints = 23;
                //创建空白列数据
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                    cell.CellStyle = Style;
                }

                // Both layouts merge A–J into a blank block and K–L into the "小计" label. The owner
                // sheet also adds subtotals for O and Q and a margin cell.
                if (sheet.SheetName == StaffTitle)
                {
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowLastindex, rowLastindex, 0, 9));

                    ICell cellRetailHe = row.GetCell(9 + 1);
                    cellRetailHe.SetCellValue("小计");
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowLastindex, rowLastindex, (9 + 1), (10 + 1)));

                    ICell cellRetailHeSum = row.GetCell(12);
                    // For example, a header at index 9 with three data rows puts this row at index
                    // 13, giving "SUM(M10:M13)". That range covers the header row, whose M cell is
                    // empty, and the three data rows.
                    string retailHeSumFormula = "SUM(M" + (startIndex + 1) + ":M" + (rowLastindex) + ")";
                    cellRetailHeSum.CellStyle = PriceStyle2;
                    cellRetailHeSum.CellFormula = retailHeSumFormula;
                }
                else
                {
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowLastindex, rowLastindex, 0, 9));

                    ICell cellRetailHe = row.GetCell(9 + 1);
                    cellRetailHe.SetCellValue("小计");
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowLastindex, rowLastindex, (9 + 1), (10 + 1)));

                    ICell cellRetailHeSum = row.GetCell(12);
                    string retailHeSumFormula = "SUM(M" + (startIndex + 1) + ":M" + (rowLastindex) + ")";
                    cellRetailHeSum.CellStyle = PriceStyle2;
                    cellRetailHeSum.CellFormula = retailHeSumFormula;

                    ICell cellRetailHePirce = row.GetCell(13);
                    cellRetailHePirce.SetCellValue("小计");
                    ICell cellRetailHePirceSum = row.GetCell(14);
                    string retailHePirceFormula = "SUM(O" + (startIndex + 1) + ":O" + (rowLastindex) + ")";
                    cellRetailHePirceSum.CellStyle = PriceStyle2;
                    cellRetailHePirceSum.CellFormula = retailHePirceFormula;

                    ICell cellDiscountHeSum = row.GetCell(15);
                    cellDiscountHeSum.SetCellValue("小计");
                    ICell cellDiscountHe = row.GetCell(16);
                    //Q列
                    string purchaseHeSumFormula = "SUM(Q" + (startIndex + 1) + ":Q" + (rowLastindex) + ")";
                    cellDiscountHe.CellStyle = PriceStyle2;
                    cellDiscountHe.CellFormula = purchaseHeSumFormula;
                    //经销商毛利需要单独赋值
                    ICell cellSumMll = row.GetCell(17);
                    cellSumMll.CellStyle = ValueStyle5;
                    // index is this subtotal row's own 1-based number, so the margin is computed
                    // from the group's retail subtotal in O and factory subtotal in M.
                    int index = rowLastindex + 1;
                    string sumMllFormula = "(O" + (index) + "-M" + (index) + ")/O" + (index);
                    cellSumMll.CellFormula = sumMllFormula;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }


        /// <summary>
        /// 创建次级汇总
        /// </summary>
        /// <param name="sheet"></param>
        private static void createComposesubtotalRow(ISheet sheet)
        {
            try
            {
                // Adds the grand-total row after all groups. Its SUM ranges start at Excel row 9,
                // the second header row, and run to the row just above this one.
                var rowLastindex = sheet.LastRowNum + 1;
                IRow row = sheet.CreateRow(rowLastindex);
                row.HeightInPoints = 23;
                //创建空白列数据
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                    cell.CellStyle = SheetHeadStyle;
                }


                if (sheet.SheetName == StaffTitle)
                {
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowLastindex, rowLastindex, 0, 9));
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowLastindex, rowLastindex, (9 + 1), (10 + 1)));

                    ICell cellRetailHe = row.GetCell(9 + 1);
                    cellRetailHe.SetCellValue("零售价合计");

                    // The range M9 to the last row contains every data row and also every group
                    // subtotal, which repeats those same amounts, so the sum is halved. For
                    // example, data rows of 100 and 200 plus a subtotal of 300 add up to 600, and
                    // dividing by 2 gives 300.
                    ICell cellRetailHeSum = row.GetCell(12);

                    //正常零售价合计
                    string retailHeSumFormula = "SUM(M9:M" + (rowLastindex) + ")/2";
                    cellRetailHeSum.CellStyle = PriceStyle2;
                    cellRetailHeSum.CellFormula = retailHeSumFormula;
                }
                else
                {
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowLastindex, rowLastindex, 0, 9));
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowLastindex, rowLastindex, (9 + 1), (10 + 1)));

                    ICell cellPurchaseHe = row.GetCell(9 + 1);
                    cellPurchaseHe.SetCellValue("出厂价合计");

                    ICell cellPurchaseHeSum = row.GetCell(12);

                    //出厂价合计
                    string purchaseFormula = "SUM(M9:M" + (rowLastindex) + ")/2";
                    // The owner sheet halves the M, O and Q sums for the same reason: each group's
                    // data rows and its subtotal row both fall inside the range.
                    cellPurchaseHeSum.CellStyle = PriceStyle2;
                    cellPurchaseHeSum.CellFormula = purchaseFormula;
                    //正常零售价
                    //列 O

                    ICell cellNormalRetailHePrice = row.GetCell(13);
                    cellNormalRetailHePrice.SetCellValue("零售价合计");

                    ICell cellNormalRetailHePriceSum = row.GetCell(14);

                    //正常零售价合计
                    string retailFormula = "SUM(O9:O" + (rowLastindex) + ")/2";
                    cellNormalRetailHePriceSum.CellStyle = PriceStyle2;
                    cellNormalRetailHePriceSum.CellFormula = retailFormula;
                    //折扣信息-折后总价
                    //列 Q            
                    ICell cellDiscountHe = row.GetCell(15);
                    cellDiscountHe.SetCellValue("标准销售价合计");

                    ICell cellDiscountHeSum = row.GetCell(16);

                    //标准销售价合计
                    string disPurchaseFormula = "SUM(Q9:Q" + (rowLastindex) + ")/2";
                    cellDiscountHeSum.CellStyle = PriceStyle2;
                    cellDiscountHeSum.CellFormula = disPurchaseFormula;
                    //经销商毛利
                    ICell cellSumMll = row.GetCell(17);
                    cellSumMll.SetCellValue("毛利");

                    //经销商毛利需要单独赋值
                    ICell cellSumMll2 = row.GetCell(18);
                    cellSumMll2.CellStyle = ValueStyle5;
                    // The grand margin uses this row's own O and M totals, but is placed in column
                    // S, with the label "毛利" in R.
                    int index = rowLastindex + 1;
                    string sumMllFormula = "(O" + (index) + "-M" + (index) + ")/O" + (index);
                    cellSumMll2.CellFormula = sumMllFormula;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// 创建订单信息
        /// </summary>
        /// <param name="sheet"></param>
        private static void createTableTheOrder(ISheet sheet, OrderInfoDataModel orderInfo)
        {
            try
            {
                // Rows 1 through 6 are pre-created with ColCount bordered cells, so that the
                // GetRow and GetCell calls below find existing cells, and the merges show borders.
                for (int i = 1; i < 7; i++)
                {
                    IRow dataRow = sheet.CreateRow(i);
                    for (int j = 0; j < ColCount; j++)
                    {
                        ICell cell = dataRow.CreateCell(j);
                        cell.CellStyle = Style;
                    }
                }
                // The owner sheet puts the customer fields at columns K and N to fit its 19-column
                // width. The staff sheet uses columns E and G instead. The dealer phone, shop
                // address and product name values are written as empty strings.
                if (sheet.SheetName == BossTitle)
                {
                    //创建订单信息行
                    IRow row07 = sheet.GetRow(1);
                    row07.HeightInPoints = 23;
                    ICell cella1 = row07.GetCell(0);
                    cella1.SetCellValue("订单号：");
                    cella1.CellStyle = Style;
                    ICell cella2 = row07.GetCell(2);
                    cella2.CellStyle = Style;
                    cella2.SetCellValue(orderInfo.OrderNumber);
                    ICell cella3 = row07.GetCell(10);
                    cella3.CellStyle = Style;
                    cella3.SetCellValue("客户姓名：");
                    ICell cella4 = row07.GetCell(13);
                    cella4.CellStyle = Style;
                    cella4.SetCellValue(orderInfo.CustomerName);
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 0, 1));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 2, 9));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 10, 12));
                    // ColCount - 1 stretches the last field to the sheet's right edge: column S on
                    // the owner sheet, column M on the staff sheet.
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 13, ColCount - 1));

                    IRow row17 = sheet.GetRow(2);
                    row17.HeightInPoints = 23;

                    ICell cellb1 = row17.GetCell(0);
                    cellb1.SetCellValue("经销商电话：");
                    cellb1.CellStyle = Style;
                    ICell cellb2 = row17.GetCell(2);
                    cellb2.CellStyle = Style;
                    cellb2.SetCellValue("");
                    ICell cellb3 = row17.GetCell(10);
                    cellb3.CellStyle = Style;
                    cellb3.SetCellValue("客户电话：");
                    ICell cellb4 = row17.GetCell(13);
                    cellb4.CellStyle = Style;
                    cellb4.SetCellValue(orderInfo.CustomerPhone);
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 0, 1));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 2, 9));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 10, 12));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 13, ColCount - 1));

                    IRow row27 = sheet.GetRow(3);
                    row27.HeightInPoints = 23;

                    ICell cellc1 = row27.GetCell(0);
                    cellc1.CellStyle = Style;
                    cellc1.SetCellValue("客户地址：");
                    ICell cellc2 = row27.GetCell(2);
                    cellc2.CellStyle = Style;
                    cellc2.SetCellValue(orderInfo.CustomerAddress);
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 0, 1));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 2, ColCount - 1));

                    IRow row37 = sheet.GetRow(4);
                    row37.HeightInPoints = 23;

                    ICell celld1 = row37.GetCell(0);
                    celld1.CellStyle = Style;
                    celld1.SetCellValue("专卖店地址：");
                    ICell celld2 = row37.GetCell(2);
                    celld2.CellStyle = Style;
                    celld2.SetCellValue("");
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 0, 1));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 2, ColCount - 1));


                    IRow row47 = sheet.GetRow(5);
                    row47.HeightInPoints = 23;

                    ICell celle1 = row47.GetCell(0);
                    celle1.CellStyle = Style;
                    celle1.SetCellValue("产品名称：");
                    ICell celle2 = row47.GetCell(2);
                    celle2.CellStyle = Style;
                    celle2.SetCellValue("");
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 0, 1));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 2, ColCount - 1));

                    //创建表头行
                    IRow row67 = sheet.GetRow(6);
                    row67.HeightInPoints = 23;
                    ICell cellf1 = row67.GetCell(0);
                    cellf1.CellStyle = SheetHeadStyle;
                    cellf1.SetCellValue("基本信息");
                    ICell cellf2 = row67.GetCell(9);
                    cellf2.CellStyle = SheetHeadStyle;
                    cellf2.SetCellValue("出厂价");
                    ICell cellf3 = row67.GetCell(13);
                    cellf3.CellStyle = SheetHeadStyle;
                    cellf3.SetCellValue("标准销售价");
                    ICell cellf4 = row67.GetCell(15);
                    cellf4.CellStyle = SheetHeadStyle;
                    cellf4.SetCellValue("零售价");
                    ICell cellf5 = row67.GetCell(17);
                    cellf5.CellStyle = SheetHeadStyle;
                    cellf5.SetCellValue("毛利");

                    ICell cellf6 = row67.GetCell(18);
                    cellf6.CellStyle = SheetHeadStyle;
                    cellf6.SetCellValue("备注");

                    // The labels in R and S are not merged here. S is merged down into the header
                    // rows by createDataTableHeadRow.
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(6, 6, 0, 8));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(6, 6, 9, 12));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(6, 6, 13, 14));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(6, 6, 15, 16));

                }
                else
                {
                    //创建订单信息行
                    IRow row07 = sheet.GetRow(1);
                    // The staff layout squeezes the label/value pairs into columns A–G. Its row 6
                    // has only two groups: basic info over A–J and retail price over K to the last
                    // column.
                    row07.HeightInPoints = 23;
                    ICell cella1 = row07.GetCell(0);
                    cella1.SetCellValue("订单号：");
                    cella1.CellStyle = Style;
                    ICell cella2 = row07.GetCell(2);
                    cella2.CellStyle = Style;
                    cella2.SetCellValue(orderInfo.OrderNumber);
                    ICell cella3 = row07.GetCell(4);
                    cella3.CellStyle = Style;
                    cella3.SetCellValue("客户姓名：");
                    ICell cella4 = row07.GetCell(6);
                    cella4.CellStyle = Style;
                    cella4.SetCellValue(orderInfo.CustomerName);
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 0, 1));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 2, 3));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 4, 5));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 6, ColCount - 1));

                    IRow row1 = sheet.GetRow(2);
                    row1.HeightInPoints = 23;

                    ICell cellb1 = row1.GetCell(0);
                    cellb1.SetCellValue("经销商电话：");
                    cellb1.CellStyle = Style;
                    ICell cellb2 = row1.GetCell(2);
                    cellb2.CellStyle = Style;
                    cellb2.SetCellValue("");
                    ICell cellb3 = row1.GetCell(4);
                    cellb3.CellStyle = Style;
                    cellb3.SetCellValue("客户电话：");
                    ICell cellb4 = row1.GetCell(6);
                    cellb4.CellStyle = Style;
                    cellb4.SetCellValue(orderInfo.CustomerPhone);
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 0, 1));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 2, 3));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 4, 5));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 6, ColCount - 1));

                    IRow row2 = sheet.GetRow(3);
                    row2.HeightInPoints = 23;

                    ICell cellc1 = row2.GetCell(0);
                    cellc1.CellStyle = Style;
                    cellc1.SetCellValue("客户地址：");
                    ICell cellc2 = row2.GetCell(2);
                    cellc2.CellStyle = Style;
                    cellc2.SetCellValue(orderInfo.CustomerAddress);
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 0, 1));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 2, ColCount - 1));

                    IRow row3 = sheet.GetRow(4);
                    row3.HeightInPoints = 23;

                    ICell celld1 = row3.GetCell(0);
                    celld1.CellStyle = Style;
                    celld1.SetCellValue("专卖店地址：");
                    ICell celld2 = row3.GetCell(2);
                    celld2.CellStyle = Style;
                    celld2.SetCellValue("");
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 0, 1));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 2, ColCount - 1));


                    IRow row4 = sheet.GetRow(5);
                    row4.HeightInPoints = 23;

                    ICell celle1 = row4.GetCell(0);
                    celle1.CellStyle = Style;
                    celle1.SetCellValue("产品名称：");
                    ICell celle2 = row4.GetCell(2);
                    celle2.CellStyle = Style;
                    celle2.SetCellValue("");
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 0, 1));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 2, ColCount - 1));

                    //创建表头行
                    IRow row6 = sheet.GetRow(6);
                    row6.HeightInPoints = 23;
                    ICell cellf1 = row6.GetCell(0);
                    cellf1.CellStyle = Style;
                    cellf1.SetCellValue("基本信息");
                    ICell cellf2 = row6.GetCell(10);
                    cellf2.CellStyle = Style;
                    cellf2.SetCellValue("零售价");
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(6, 6, 0, 9));
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(6, 6, 10, ColCount - 1));
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 创建尾注
        /// </summary>
        /// <param name="sheet"></param>
        private static void createTableReportTail(ISheet sheet, OrderInfoDataModel orderInfo)
        {
            try
            {
                // Only the staff sheet gets the remarks block: four rows of 120 points each,
                // merged into one area with "其他备注：" at the top left. rindex is captured before the
                // loop because it is the first of these rows.
                if (sheet.SheetName == StaffTitle)
                {
                    //在底部创建4行空的数据行备注签
                    int rindex = sheet.LastRowNum + 1;
                    //创建备注签名信息
                    for (int i = 1; i < 5; i++)
                    {
                        int index = sheet.LastRowNum + 1;
                        IRow emptyRow = sheet.CreateRow(index);
                        emptyRow.HeightInPoints = 120;
                        createTableEmptyDataRow(emptyRow);
                    }
                    IRow rowb = sheet.GetRow(rindex);
                    ICell cello = rowb.GetCell(0);
                    cello.CellStyle = AreaLeftTopStyle;
                    cello.SetCellValue("其他备注：");
                    sheet.AddMergedRegionUnsafe(new CellRangeAddress(rindex, rindex + 3, 0, ColCount - 1));
                }

                //创建备注签名信息
                int rfindex = sheet.LastRowNum + 1;
                // Both sheets end with two signature rows: sales guide and cost total, then
                // customer confirmation and date. The value cells are left empty to be filled in
                // by hand.
                IRow dataRow1 = sheet.CreateRow(rfindex);
                dataRow1.HeightInPoints = 23;
                int index2 = sheet.LastRowNum + 1;
                IRow dataRow = sheet.CreateRow(index2);
                dataRow.HeightInPoints = 23;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell2 = dataRow1.CreateCell(i);
                    cell2.CellStyle = SheetHeadStyle;

                    ICell cell1 = dataRow.CreateCell(i);
                    cell1.CellStyle = SheetHeadStyle;
                }
                //赋值
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rfindex, rfindex, 0, 2));
                // The four merges per row (A–C, D–G, H–I, J to the last column) match the label
                // cells at 0 and 7 and the value cells at 3 and 9.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rfindex, rfindex, 3, 6));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rfindex, rfindex, 7, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rfindex, rfindex, 9, ColCount - 1));

                sheet.AddMergedRegionUnsafe(new CellRangeAddress(index2, index2, 0, 2));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(index2, index2, 3, 6));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(index2, index2, 7, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(index2, index2, 9, ColCount - 1));
                ICell cellBuyer = dataRow1.GetCell(0);
                cellBuyer.SetCellValue("导购：");

                var cellBuyerValue = dataRow1.GetCell(3);
                cellBuyerValue.SetCellValue("");

                ICell cellHz = dataRow1.GetCell(7);
                cellHz.SetCellValue("费用合计：");
                ICell cellMount = dataRow1.GetCell(9);
                cellMount.SetCellValue("");
                ICell cellCust = dataRow.GetCell(0);
                cellCust.SetCellValue("客户确认：");

                var cellCustOpinion = dataRow.GetCell(3);
                cellCustOpinion.SetCellValue("");

                ICell cellDate = dataRow.GetCell(7);
                cellDate.SetCellValue("日期:");
                ICell cellDateV = dataRow.GetCell(9);
                cellDateV.SetCellValue("");

            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 设置Excel表脚
        /// </summary>
        /// <param name="sheet"></param>
        private static void SetFooter(ISheet sheet)
        {
            // The centre footer uses NPOI's page-number and page-count fields, so each printed
            // page shows its own number out of the total.
            sheet.Footer.Center = "第 " + HeaderFooter.Page + " 页，共 " + HeaderFooter.NumPages + " 页";

        }

        /// <summary>
        /// Returns the HSSF palette index that matches a System.Drawing colour. An exact palette
        /// match is used first. Otherwise, depending on the library's STANDARD_PALETTE_SIZE
        /// constant, it adds the colour or takes the closest existing one. If neither branch runs,
        /// it returns 0.
        /// </summary>
        private short GetXLColour(HSSFWorkbook workbook, Color SystemColour)
        {
            short s = 0;
            HSSFPalette XlPalette = workbook.GetCustomPalette();

            NPOI.HSSF.Util.HSSFColor XlColour = XlPalette.FindColor(SystemColour.R, SystemColour.G, SystemColour.B);

            if (XlColour == null)
            {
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
                    // Indexed is read from whichever colour the add or find step produced.
                    s = XlColour.Indexed;
                }
            }
            else s = XlColour.Indexed;

            return s;
        }

        /// <summary>
        /// Returns a new left-aligned, bordered style whose fill colour comes from the level colour
        /// for layer 0–4. Any other layer value gives a style with borders only and no fill. Each
        /// call creates another style in the workbook.
        /// </summary>
        public ICellStyle SetStyle(HSSFWorkbook workbook, int layer)
        {
            ICellStyle SectionStyle = workbook.CreateCellStyle();

            SectionStyle.Alignment = HorizontalAlignment.Left;
            SectionStyle.VerticalAlignment = VerticalAlignment.Center;
            SectionStyle.BorderBottom = BorderStyle.Thin;
            SectionStyle.BorderLeft = BorderStyle.Thin;
            SectionStyle.BorderRight = BorderStyle.Thin;
            SectionStyle.BorderTop = BorderStyle.Thin;

            switch (layer)
            {
                case 0:
                    SectionStyle.FillForegroundColor = GetXLColour(workbook, LevelOneColor);
                    SectionStyle.FillPattern = FillPattern.AltBars;
                    SectionStyle.FillBackgroundColor = GetXLColour(workbook, LevelOneColor);
                    break;
                case 1:
                    SectionStyle.FillForegroundColor = GetXLColour(workbook, LevelTwoColor);
                    SectionStyle.FillPattern = FillPattern.AltBars;
                    SectionStyle.FillBackgroundColor = GetXLColour(workbook, LevelTwoColor);
                    break;
                case 2:
                    SectionStyle.FillForegroundColor = GetXLColour(workbook, LevelThreeColor);
                    SectionStyle.FillPattern = FillPattern.AltBars;
                    SectionStyle.FillBackgroundColor = GetXLColour(workbook, LevelThreeColor);
                    break;
                case 3:
                    SectionStyle.FillForegroundColor = GetXLColour(workbook, LevelFourColor);
                    SectionStyle.FillPattern = FillPattern.AltBars;
                    SectionStyle.FillBackgroundColor = GetXLColour(workbook, LevelFourColor);
                    break;
                case 4:
                    SectionStyle.FillForegroundColor = GetXLColour(workbook, LevelFiveColor);
                    SectionStyle.FillPattern = FillPattern.AltBars;
                    SectionStyle.FillBackgroundColor = GetXLColour(workbook, LevelFiveColor);
                    break;
            }
            return SectionStyle;
        }
        /// <summary>
        /// Merges items that describe the same product into one row with a summed Count. Items
        /// match on price type, name, node type, material, colour, the three dimensions and
        /// PriceMemo. Since newDataList starts empty and a key is added only when it has no match
        /// yet, each key has at most one entry.
        /// </summary>
        private static void CreateCompareData(List<ReportDataModel> OldDataList, List<ReportDataModel> newDataList)
        {
            try
            {
                //比对产品
                foreach (ReportDataModel data in OldDataList)
                {
                    // LinkCode, prices, unit and count mode are not compared, so two items that
                    // differ only in those fields are merged, and the first one's values are kept.
                    // For example, hinges with counts 2 and 3 become one row with a count of 5.
                    List<ReportDataModel> datalist = newDataList.Where(a =>a.B_PriceType==data.B_PriceType &&  a.Name == data.Name && a.NodeType == data.NodeType && a.BaseName == data.BaseName
                   && a.ColorName == data.ColorName && a.Length == data.Length && a.Width == data.Width && a.Thick == data.Thick && a.PriceMemo == data.PriceMemo).ToList();
                    if (datalist.Count == 1)
                    {
                        datalist[0].Count += data.Count;
                    }
                    else
                    {
                        // The first occurrence is added through ObjectMapper.Mapper. Later matches
                        // then add their Count to the added instance held in newDataList.
                        ReportDataModel model = ObjectMapper.Mapper<ReportDataModel, ReportDataModel>(data);
                        newDataList.Add(model);
                    }
                }
            }

            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 给行设置红色
        /// </summary>
        /// <param name="row"></param>
        private static void SetErrorStyle(IRow row)
        {
            // Cells missing from the row's cell collection are skipped. Only cells created before
            // this call receive the error style.
            foreach (var item in row.Cells)
            {
                if (item == null)
                    continue;
                item.CellStyle = ErrorStyle;
            }
        }

        /// <summary>
        /// Reduces a decimal string to num places. Type "0" rounds, "1" truncates and "2" rounds
        /// up. An empty string or text that does not parse returns "0", and text without a "." is
        /// returned unchanged.
        /// </summary>
        private static string FloatFormal(string text, int num, string type)
        {
            try
            {
                string obj = "0";
                if (text == "")
                    return "0";
                if (!text.Contains("."))
                {
                    return text;
                }
                double n = 0.0;
                if (!double.TryParse(text, out n))
                {
                    return "0";
                }
                if (type == "0")
                {
                    obj = Math.Round(n, num).ToString();
                }
                else if (type == "1")
                {
                    // Truncation scales up, drops the fraction and scales back. For example,
                    // "3.14159" with num 2 gives 314.159, then "314", then 3.14.
                    double p = Math.Pow(10, num);
                    double valueString = n * p;
                    string m = valueString.ToString();
                    if (m.IndexOf(".") > 0)
                    {
                        m = m.Substring(0, m.IndexOf("."));
                    }
                    double res = Convert.ToDouble(m) / p;
                    obj = res.ToString();
                }
                else if (type == "2")
                {
                    double p = Math.Pow(10, num);
                    double valueString = n * p;
                    string m = valueString.ToString();
                    if (m.Contains("."))
                    {
                        // Any fraction after the point rounds up, so 1.2301 to 2 places
                        // (123.01) is raised to 1.24.
                        m = Math.Ceiling(Convert.ToDouble(m)).ToString();
                    }
                    double res = Convert.ToDouble(m) / p;
                    obj = res.ToString();
                }
                return obj.ToString();
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// 去掉数值字符串末尾多余的0和小数点
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string DealWidthFloat(string value)
        {
            // Trims trailing zeros after the decimal point, and the point itself if nothing is
            // left after it. An empty string or one that does not parse as a float returns an
            // empty string.
            if (value == "") return "";
            float num = 0.0f;
            if (!float.TryParse(value, out num))
            {
                return "";
            }
            // Only strings containing "." are trimmed, so an integer such as "100" keeps its
            // zeros.
            if (value.Contains('.'))
            {
                string[] nStrings = new string[value.Length];

                for (int i = 0; i < value.Length; i++)
                {
                    nStrings[i] = value[i].ToString();
                }
                // The scan runs from the end: it blanks "0" characters and stops at the first
                // other digit, or blanks the point and stops. For example, "12.500" gives "12.5"
                // and "12.000" gives "12".
                for (int i = nStrings.Length - 1; i >=0 ; i--)
                {
                    if (nStrings[i] != "0" && nStrings[i]!=".")
                        break;
                    if (nStrings[i] == ".")
                    {
                        nStrings[i] = "";
                        break;
                    }
                    nStrings[i] = "";
                }
                StringBuilder sn = new StringBuilder();
                foreach (string n in nStrings)
                {
                    sn.Append(n);
                }
                return sn.ToString();
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Float overload used for the sorted dimensions. It formats the value with ToString and
        /// then applies the same trailing-zero trim.
        /// </summary>
        public static string DealWidthFloat(float value)
        {
            string valstring = value.ToString();
            if (valstring == "") return "";
            float num = 0.0f;
            if (!float.TryParse(valstring, out num))
            {
                return "";
            }
            // Exponent forms such as "1E+07" are returned untrimmed, because removing zeros from
            // the end would change the exponent.
            if (valstring.Contains('.') && !valstring.Contains('E') && !valstring.Contains('e'))
            {
                string[] nStrings = new string[valstring.Length];

                for (int i = 0; i < valstring.Length; i++)
                {
                    nStrings[i] = valstring[i].ToString();
                }
                for (int i = nStrings.Length - 1; i >= 0; i--)
                {
                    if (nStrings[i] != "0" && nStrings[i] != ".")
                        break;
                    if (nStrings[i] == ".")
                    {
                        nStrings[i] = "";
                        break;
                    }
                    nStrings[i] = "";
                }
                StringBuilder sn = new StringBuilder();

                foreach (string n in nStrings)
                {
                    sn.Append(n);
                }
                return sn.ToString();
            }
            else
            {
                return valstring;
            }
        }

        /// <summary>
        /// 根据规则生成排序后的规格
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        public static SpecDataModel orderSpecSize(string width, string height, string depth)
        {

            //正面
            float w = Convert.ToSingle(width == "" ? "0" : width);
            //顶面
            float h = Convert.ToSingle(height == "" ? "0" : height);
            //立面
            float d = Convert.ToSingle(depth == "" ? "0" : depth);

            // Each dimension string is parsed as a float, with an empty string read as 0. The
            // three values are sorted in ascending order.
            List<float> paramList = new List<float>();
            paramList.Add(w);
            paramList.Add(h);
            paramList.Add(d);
            paramList.Sort();
            // The values are passed largest first, so 18, 600 and 2400 become (2400, 600, 18). The
            // L/W/T columns therefore show sizes from largest to smallest, whatever order the node
            // stored them in.
            return new SpecDataModel(paramList[2], paramList[1], paramList[0]);


        }
    }

}
