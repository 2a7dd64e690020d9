/*
 * Builds a custom-furniture quotation workbook in the legacy .xls format with NPOI. The DealWidth*
 * methods walk a SceneBOM tree and flatten every node flagged IsReport "1" into ReportDataModel
 * rows. That tree holds compose groups, their single groups, drawer faces and parts, plus loose
 * goods. ExportExcelReport takes such a list, merges duplicate rows per data class, and lays out
 * each sheet from top to bottom: caption, order details, two header rows, one block per data class
 * with a subtotal, a grand total and a signature area. Every layout step appends at LastRowNum +
 * 1, so call order fixes the rows. The static styles from initSheetFonts must be rebuilt for each
 * new workbook before any layout call.
 */
using DataModel.DocumentStructModel;
using System;
using System.Collections.Generic;
using NPOI.SS.UserModel;
using System.IO;
using NPOI.HSSF.Util;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.Record;
using NPOI.HSSF.Model;
using DataModel.DataModel;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using ExcelTemplateDLL.Model;
namespace ExcelTemplateDLL
{
    /// <summary>
    /// All export and layout methods are static and share the static style fields. Only GetXLColour
    /// and SetStyle need an instance, because they read the instance colour fields.
    /// </summary>
    public class ExcelTemplateApi
    {
       
        //图片安装绝对路径
        public static  string InstallPath="";

        #region 字体和单元格模版
        /// <summary>
        /// initSheetFonts creates the fonts and styles below on one workbook and stores them in
        /// these static fields until its next call. A style from one workbook cannot be used on
        /// another workbook's cells, so an export must call initSheetFonts on its new workbook
        /// before any layout method reads these fields.
        /// </summary>
        private static IFont fontCaption = null;
        private static IFont fontContent = null;
        private static IFont fontSheetHead = null;
        private static ICellStyle CaptiongStyle = null;
        private static ICellStyle SheetHeadStyle = null;
        //私有字段-----------------
        private static ICellStyle AreaLeftStyle = null;
        /// <summary>
        /// SetErrorStyle applies this to a whole data row when the row has no usable price. It then
        /// replaces that row's number formats as well.
        /// </summary>
        private static ICellStyle ErrorStyle = null;
        private static ICellStyle Style = null;
        /// <summary>
        /// ValueStyle, ValueStyle2 and ValueStyle4 show plain numbers with 0, 2 and 4 decimals.
        /// PriceStyle, PriceStyle2 and PriceStyle4 add a yuan sign and thousands separators with
        /// the same decimal counts.
        /// </summary>
        private static ICellStyle ValueStyle = null;
        private static ICellStyle ValueStyle2 = null;
        private static ICellStyle ValueStyle4 = null;
        private static ICellStyle PriceStyle = null;
        private static ICellStyle PriceStyle2 = null;
        private static ICellStyle PriceStyle4 = null;
        /// <summary>
        /// Number of columns in every layout row, A through N (indexes 0 to 13). Loops and merge
        /// ranges use it. The formula letters (E, I, J, K, L, M) and the fixed order and header
        /// cells are written directly, so changing this value alone does not move them.
        /// </summary>
        public static int ColCount= 14;
        /// <summary>
        /// Besides setting the content font height, this value 12 serves as the column index of the
        /// settlement amount, column M. createTableData, createDataTableHeadRow and
        /// createProductsubtotalRow use it that way, and their formulas name column M. Changing the
        /// font size through this constant would move that cell away from those formulas.
        /// </summary>
        private  const int fontsize =12;
        /// <summary>
        /// Fill colours for SetStyle layers 0 to 4. They are instance fields, so only an instance
        /// of the class can reach them.
        /// </summary>
        private  Color LevelOneColor = Color.FromArgb(143, 176, 229);
        private  Color LevelTwoColor = Color.FromArgb(201, 217, 243);
        private  Color LevelThreeColor = Color.FromArgb(231, 238, 248);
        private  Color LevelFourColor = Color.FromArgb(232, 230, 231);
        private  Color LevelFiveColor = Color.FromArgb(250, 252, 213);
        #endregion

        #region 表格公式
        /// <summary>
        /// Creates three fonts and eleven cell styles on the given workbook and stores them in the
        /// static fields, replacing whatever an earlier call stored. The styles all use thin
        /// borders on four sides. They differ in font, horizontal alignment, fill and number
        /// format.
        /// </summary>
        private static void initSheetFonts(IWorkbook workbook)
        {
            // The caption font sets no font name, so it keeps the workbook's default face at 28
            // points bold.
            fontCaption = workbook.CreateFont();
            fontCaption.FontHeightInPoints = 28;
            fontCaption.Boldweight = (short)NPOI.SS.UserModel.FontBoldWeight.Bold;

            fontContent = workbook.CreateFont();
            fontContent.FontName = "宋体";
            fontContent.FontHeightInPoints = fontsize;

            fontSheetHead = workbook.CreateFont();
            fontSheetHead.FontName = "宋体";
            fontSheetHead.Boldweight = (short)NPOI.SS.UserModel.FontBoldWeight.Bold;
            fontSheetHead.FontHeightInPoints = fontsize;

            //表格标题
            CaptiongStyle = workbook.CreateCellStyle();
            CaptiongStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            CaptiongStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            CaptiongStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            CaptiongStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            CaptiongStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            CaptiongStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            CaptiongStyle.SetFont(fontCaption);

            //表格标题
            SheetHeadStyle = workbook.CreateCellStyle();
            SheetHeadStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            SheetHeadStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            SheetHeadStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            SheetHeadStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            SheetHeadStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            SheetHeadStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            SheetHeadStyle.SetFont(fontSheetHead);

            //表格标题
            AreaLeftStyle = workbook.CreateCellStyle();
            AreaLeftStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
            AreaLeftStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            AreaLeftStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            AreaLeftStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            AreaLeftStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            AreaLeftStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            AreaLeftStyle.SetFont(fontSheetHead);

            Style = workbook.CreateCellStyle();
            Style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            Style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            Style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            Style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            Style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            Style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            Style.SetFont(fontContent);

            ErrorStyle = workbook.CreateCellStyle();
            ErrorStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ErrorStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ErrorStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ErrorStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ErrorStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ErrorStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            // The background index is set twice, and the later HSSFColor.Red assignment is the one
            // kept. With the LeastDots pattern, tan foreground dots are drawn over that red
            // background.
            ErrorStyle.FillBackgroundColor = 10;
            ErrorStyle.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.Tan.Index;
            ErrorStyle.FillPattern = NPOI.SS.UserModel.FillPattern.LeastDots;
            ErrorStyle.FillBackgroundColor = HSSFColor.Red.Index;
            ErrorStyle.SetFont(fontContent);

            PriceStyle = workbook.CreateCellStyle();
            PriceStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            PriceStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            PriceStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            PriceStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            PriceStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            PriceStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            PriceStyle.SetFont(fontContent);
            // CreateDataFormat returns the workbook's format table. GetFormat registers the custom
            // pattern if it is not there yet and returns its index for the style.
            IDataFormat format = workbook.CreateDataFormat();
            PriceStyle.DataFormat = format.GetFormat("￥#,##0");

            PriceStyle2 = workbook.CreateCellStyle();
            PriceStyle2.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            PriceStyle2.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            PriceStyle2.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            PriceStyle2.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            PriceStyle2.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            PriceStyle2.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            PriceStyle2.SetFont(fontContent);
            IDataFormat format2 = workbook.CreateDataFormat();
            PriceStyle2.DataFormat = format2.GetFormat("￥#,##0.00");

            PriceStyle4 = workbook.CreateCellStyle();
            PriceStyle4.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            PriceStyle4.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            PriceStyle4.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            PriceStyle4.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            PriceStyle4.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            PriceStyle4.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            PriceStyle4.SetFont(fontContent);
            IDataFormat format3 = workbook.CreateDataFormat();
            PriceStyle4.DataFormat = format3.GetFormat("￥#,##0.0000");

            ValueStyle = workbook.CreateCellStyle();
            ValueStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ValueStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ValueStyle.SetFont(fontContent);
            // GetBuiltinFormat looks up Excel's predefined "0" and "0.00" formats, so no custom
            // entry is added for them. "0.0000" is registered through format3 below instead.
            ValueStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0");

            ValueStyle2 = workbook.CreateCellStyle();
            ValueStyle2.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle2.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle2.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle2.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle2.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ValueStyle2.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ValueStyle2.SetFont(fontContent);
            ValueStyle2.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");

            ValueStyle4 = workbook.CreateCellStyle();
            ValueStyle4.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle4.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle4.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle4.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle4.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ValueStyle4.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ValueStyle4.SetFont(fontContent);
            ValueStyle4.DataFormat = format3.GetFormat("0.0000");
        }

        #endregion

        #region 生成报价表模版入口
        /// <summary>
        /// reportList must already be built, for example by DealWidthSceneBOMProducts; this method
        /// does not walk sceneBom itself. type "1" writes a workbook with both the retail and the
        /// supply sheet. Any other value, null included, writes only the retail sheet. Both paths
        /// save to the same file under the application startup folder.
        /// </summary>
        public static  void ExportExcelReport(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo,string type,string install)
        {
            try
            {
                // The logo is looked up as title.png inside the install folder. createTableCaption
                // reads this static path later, so it must be set before either builder runs. A
                // missing file only leaves the caption row without a picture.
                InstallPath =Path.Combine(install, "title.png");
                if(type=="1") // 普通员工导出
                {
                    creatExcelOfferSTemplate(sceneBom, reportList, orderInfo);
                }
                else
                {
                    createExcelOfferSTemplateStaff(sceneBom, reportList, orderInfo); 
                }
            }
            catch (Exception ex) { 
                throw ex; 
            }
        }


        #endregion

        #region 单品报价---处理数据
        /// <summary>
        /// 处理0柜体下得商品
        /// </summary>
        /// <param name="scenBom">场景</param>
        /// <param name="modelList">返回的列表</param>
        public static void DealWidthSceneBOMProducts(SceneBOM scenBom, List<ReportDataModel> modelList)
        {
            // Compose groups are walked before the loose goods list, so their rows come first in
            // modelList; CompareReportList regroups by data class later anyway. A null scene or
            // null lists add nothing.
            if (scenBom != null && scenBom.ComposeGroupList != null)
            {
                
                foreach (ComposeGroup c in scenBom.ComposeGroupList)
                {
                    // ParentNode links are filled in on the way down the tree, before each child
                    // is processed. That way every node already points to its parent when its own
                    // handler runs.
                    c.ParentNode = scenBom;
                    DealWidthComposeGroupProducts(c, modelList);
                }
            }

            if (scenBom != null && scenBom.GoodList != null && scenBom.GoodList.GoodList != null)
            {
                foreach (GoodsData goods in scenBom.GoodList.GoodList)
                {
                    DealWidthGoodProduct(goods, modelList);
                }
            }
        }
        /// <summary>
        /// 处理一级成品
        /// </summary>
        /// <param name="compose"></param>
        /// <param name="modelList"></param>
        public static void DealWidthComposeGroupProducts(ComposeGroup compose, List<ReportDataModel> modelList)
        {
            // A compose group adds its own row only when IsReport is "1". Its single groups are
            // visited either way, so reported parts of an unreported cabinet still produce rows.
            if("1"==compose.IsReport)//柜体
            {
                ReportDataModel m =new ReportDataModel();
                m.ComposeGroup = compose;
                m.ComposeId = compose.ID;
                m.GroupID =compose.GroupID;
                m.SingleId = null;
                m.ParentId = null;
                m.NodeType = "柜体";
                m.GoodsType = compose.GoodsType;
                m.SubType =  compose.SubType;
                m.ObjType =  null;
                m.OClass =  null;
                m.DataClass = compose.DataClass;
                m.Name = compose.Name;//名称
                m.LinkCode = compose.LinkCode;//型号
                m.BaseName = compose.BaseName;//基材
                m.ColorName = compose.ColorName;//花色
                // Dimensions are renamed on copy: Width goes to Length, Height to Width, and Depth
                // to Thick. The same mapping is used for single groups, faces and boxes.
                // createTableData later shows them sorted unless CountMode is 按个计算.
                m.Length = compose.Width;//长
                m.Width = compose.Height;//宽
                m.Thick = compose.Depth;//厚
                m.TotalArea = 0;//总面积

                m.UnitName = compose.UnitName;//单位
                m.Count = 1;//数量
                // Every DealWidth* method applies the same price rule: a CustomerPrice of 0 falls
                // back to SealsPrice. A DiscountRate of 0 becomes 1, so createTableData's discount
                // factor does not zero the price. Example: CustomerPrice 0, SealsPrice 850 and
                // DiscountRate 0 give Price 850 and Discount 1.
                m.Price = (compose.CustomerPrice == 0) ? compose.SealsPrice : compose.CustomerPrice;//销售价
                m.FactoryPrice = compose.FactoryPrice;//出厂价
                m.Discount = (compose.DiscountRate == 0) ? 1 : compose.DiscountRate;//折扣
                m.TotalAmounts = Convert.ToDouble((compose.TotalAmounts != null && compose.TotalAmounts != "") ? compose.TotalAmounts : "0");//结算价格
                m.SplitName = compose.SplitName;//计价方式
                m.CountMode = compose.CountMode;//统计方式
                m.NoStandRate =1;//非标系数 暂无
                m.ProcessFee = compose.ProcessFee;//加工费
                m.MinAmount = compose.MinAmount;//突厥保护价
                m.AddFeeRate = compose.AddFeeRate;//附加百分比
                m.TotalPrice = 0;

                modelList.Add(m);
            }
            foreach(SingleGroup single in compose.SingleGroupList)
            {
                // The single group gets its ParentNode before DealWidthSingleGroupProducts runs.
                // The face and part handlers copy single.ParentNode into their rows' ComposeGroup,
                // so this link must already be set.
                single.ParentNode = compose;
                DealWidthSingleGroupProducts(single, modelList, compose);
            }
        }
        /// <summary>
        /// 处理柜体下得简易成品/配饰
        /// </summary>
        /// <param name="goods"></param>
        /// <param name="modelList"></param>
        public static void DealWidthGoodProduct(GoodsData goods, List<ReportDataModel> modelList)
        {
            // Loose goods are skipped unless they have a non-empty name and part number and
            // IsReport is "1". Their rows get NodeType 柜体 and goods type 成品配饰, with no
            // ComposeGroup or SingleGroup reference.
            if ((goods.PartsName == null || goods.PartsNumber == null || goods.PartsName == "" || goods.PartsNumber == "")
                ||  "1" != goods.IsReport)// 不报价
            {
                return;
            }
            ReportDataModel m = new ReportDataModel();
            m.ComposeId = null;
            m.GroupID = null;
            m.SingleId = null;
            m.ParentId = null;
            m.NodeType = "柜体";
            m.GoodsType = "成品配饰";
            m.SubType = "成品配饰";
            m.ObjType = null;
            m.Name = goods.PartsName;//名称
            m.DataClass = goods.DataClass;
            m.LinkCode = goods.PartsNumber;//型号
            // The count text is parsed with double.Parse, with null or empty taken as 1. The
            // parsed value is added to whatever Count the new model starts with. Non-numeric text
            // throws.
            m.Count +=double.Parse((goods.Count!=null && goods.Count!="")? goods.Count:"1");
            #region 尺寸
            if (goods.Size != null && goods.Size != "")
            {
                // Size is expected as three parts joined by '*'. For example, "600*400*18" gives
                // Length 600, Width 400 and Thick 18. Any other number of parts leaves the
                // dimensions unset.
                string[] str = goods.Size.Split('*');
                if (str.Length == 3)
                {
                    m.Length = str[0];
                    m.Width = str[1];
                    m.Thick = str[2];
                }

            }
            #endregion
          
            
            m.UnitName = goods.UnitName;//单位
            m.Price = (goods.CustomerPrice == 0) ? goods.SealsPrice : goods.CustomerPrice;//销售价
            m.FactoryPrice = goods.FactoryPrice;//出厂价
            m.TotalAmounts = Convert.ToDouble((goods.TotalAmounts != null && goods.TotalAmounts != "") ? goods.TotalAmounts : "0");//结算价格
            m.Discount = (goods.DiscountRate == 0) ? 1 : goods.DiscountRate;//折扣
            m.SplitName = goods.SplitName;//计价方式
            m.CountMode = goods.CountMode;//统计方式
            m.NoStandRate = 1;//非标系数 暂无
            m.ProcessFee = goods.ProcessFee;//加工费
            m.MinAmount = goods.MinAmount;//突厥保护价
            m.AddFeeRate = goods.AddFeeRate;//附加百分比
            modelList.Add(m);

        }
        /// <summary>
        /// 处理柜体下得储存单  单元
        /// </summary>
        /// <param name="single"></param>
        public static void DealWidthSingleGroupProducts(SingleGroup single, List<ReportDataModel> modelList,ComposeGroup compose)
        {
            // A single-group row points to its compose group through both ComposeGroup and
            // ParentId (compose.ID). The row is added only when IsReport is "1", while the drawer
            // face and the parts below are checked on their own flags regardless.
            if ("1" == single.IsReport)//报价
            {
                ReportDataModel m = new ReportDataModel();
                m.SingleGroup = single;
                m.ComposeGroup = compose;
                m.ComposeId =null;
                m.GroupID = null;
                m.SingleId = single.NodeID;
                m.ParentId = compose.ID;
                m.NodeType = "组件";
                m.GoodsType = single.GoodsType;
                m.SubType = single.SubType;
                m.ObjType = null;
                m.DataClass = single.DataClass;
                m.Name = single.Name;//名称
               
                m.LinkCode = single.LinkCode;//型号

                m.BaseName = single.BaseName;//基材
                m.ColorName = single.ColorName;//花色
                m.Length = single.Width;//长
                m.Width = single.Height;//宽
                m.Thick = single.Depth;//厚
                m.TotalArea = 0;//总面积

                m.UnitName = single.UnitName;//单位
                m.Count = 1;//数量
                m.Price = (single.CustomerPrice == 0) ? single.SealsPrice : single.CustomerPrice;//销售价
                m.FactoryPrice = single.FactoryPrice;//出厂价
                m.TotalAmounts = Convert.ToDouble((single.TotalAmounts != null && single.TotalAmounts!="") ? single.TotalAmounts:"0");//结算价格
                m.Discount = (single.DiscountRate == 0) ? 1 : single.DiscountRate;//折扣
                m.NoStandRate =1;//非标系数 暂无
                m.SplitName = single.SplitName;//计价方式
                m.CountMode = single.CountMode;//统计方式
                m.ProcessFee = single.ProcessFee;//加工费
                m.MinAmount = single.MinAmount;//突厥保护价
                m.AddFeeRate = single.AddFeeRate;//附加百分比
                m.TotalPrice = 0;
                modelList.Add(m);
            }
            #region 添加抽屉的面板
            // Only single groups whose GoodsType is 抽屉 contribute a face row, and only when Face
            // exists and is itself flagged "1". DealWidthFaceProducts checks that same flag again.
            if (single.GoodsType == "抽屉")
            {
                if (single.Face!=null && "1" == single.Face.IsReport)
                {
                    single.Face.ParentNode = single;
                    DealWidthFaceProducts(single.Face,modelList, single);
                }
            }
            #endregion
            // Each part is linked to its single group before DealWidthObjectProducts runs. That
            // method takes single.ParentNode as the row's ComposeGroup and single.NodeID as its
            // ParentId.
            foreach (OObject obj in single.ObjectList)
            {
                obj.ParentNode = single;
                DealWidthObjectProducts(obj, modelList, single);
            }
        }
        /// <summary>
        /// 处理储存单下得部件
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="modelList"></param>
        public static void DealWidthObjectProducts(OObject obj, List<ReportDataModel> modelList,SingleGroup single)
        {
            // Part rows differ from the other node rows in several ways. Their NodeType is 部件 and
            // their count comes from the part's own Count text, with empty meaning 1. Material
            // names come from obj.Material, or empty strings when it is null. PriceMemo is copied;
            // CreateCompareData uses it in its merge key and createTableData shows it in the
            // remark column.
            if ("1" == obj.IsReport)//报价
            {
                ReportDataModel m = new ReportDataModel();
                m.ComposeGroup = single.ParentNode;
                m.SingleGroup = single;
                m.OObject = obj;
                m.ComposeId =null;
                m.GroupID = null;
                m.SingleId = null;
                m.ObjId = obj.id;
                m.ParentId = single.NodeID;
                m.NodeType = "部件";
                m.GoodsType = null;
                m.SubType = null;
                m.ObjType = obj.ObjType;
                m.DataClass = obj.DataClass;
                m.OriName = obj.OriName;
                m.Name =  obj.Name;//名称
                m.OClass = obj.Oclass;
                m.LinkCode = obj.LinkCode;//型号

                m.BaseName =(obj.Material != null)?obj.Material.BaseName:"";//基材
                m.ColorName = (obj.Material != null) ? obj.Material.ColorName:"";//花色
                // VarList positions 0, 1 and 2 are taken as length, width and thickness in that
                // order. When VarList is null or empty, the dimensions stay unset.
                if(obj.VarList!=null && obj.VarList.Count>0)
                {
                    m.Length = obj.VarList[0].Value;//长
                    m.Width = obj.VarList[1].Value;//宽
                    m.Thick = obj.VarList[2].Value;//厚

                }
                m.TotalArea = 0;//总面积

                m.UnitName = obj.UnitName;//单位
                m.Count = double.Parse((obj.Count !=null &&obj.Count!="")?obj.Count:"1");//数量
                m.Price = (obj.CustomerPrice == 0) ? obj.SealsPrice : obj.CustomerPrice;//销售价
                m.FactoryPrice = obj.FactoryPrice;//出厂价
                m.TotalAmounts = Convert.ToDouble((obj.TotalAmounts != null && obj.TotalAmounts != "") ? obj.TotalAmounts : "0");//结算价格
                m.Discount = (obj.DiscountRate == 0) ? 1 : obj.DiscountRate;//折扣
                m.NoStandRate = 1;//非标系数 暂无
                m.SplitName = obj.SplitName;//计价方式
                m.CountMode = obj.CountMode;//统计方式
                m.ProcessFee = obj.ProcessFee;//加工费
                m.MinAmount = obj.MinAmount;//突厥保护价
                m.AddFeeRate = obj.AddFeeRate;//附加百分比
                m.PriceMemo = obj.PriceMemo;//价格备注
                m.TotalPrice = 0;
                modelList.Add(m);
            }
           
        }
        /// <summary>
        /// 处理储存单下的抽屉
        /// </summary>
        /// <param name="face"></param>
        /// <param name="modelList"></param>
        public static void DealWidthFaceProducts(Face face, List<ReportDataModel> modelList, SingleGroup single)
        {
            // Drawer-face row. It has no link code or object id, reads its dimensions and material
            // directly from the face, and fixes the count at 1.
            if ("1" == face.IsReport)//报价
            {
                ReportDataModel m = new ReportDataModel();
                m.ComposeGroup = single.ParentNode;
                m.SingleGroup = single;
                m.Face = face;
                m.ComposeId = null;
                m.GroupID = null;
                m.SingleId = null;
                m.ObjId = null;
                m.ParentId = single.NodeID;
                m.NodeType = "部件";
                m.GoodsType = null;
                m.SubType = null;
                m.ObjType = null;
                m.DataClass = face.DataClass;
                m.Name = face.Name;//名称
                m.OClass = null;
                m.LinkCode = null;//型号

                m.BaseName = face.BaseName;//基材
                m.ColorName = face.ColorName;//花色
                m.Length = face.Width;//长
                m.Width = face.Height;//宽
                m.Thick = face.Depth;//厚
                m.TotalArea = 0;//总面积

                m.UnitName = face.UnitName;//单位
                m.Count = 1;//数量
                m.Price = (face.CustomerPrice == 0) ? face.SealsPrice : face.CustomerPrice;//销售价
                m.FactoryPrice = face.FactoryPrice;//出厂价
                m.TotalAmounts = Convert.ToDouble((face.TotalAmounts != null && face.TotalAmounts != "") ? face.TotalAmounts : "0");//结算价格
                m.Discount = (face.DiscountRate == 0) ? 1 : face.DiscountRate;//折扣
                m.NoStandRate = 1;//非标系数 暂无
                m.SplitName = face.SplitName;//计价方式
                m.CountMode = face.CountMode;//统计方式
                m.ProcessFee = face.ProcessFee;//加工费
                m.MinAmount = face.MinAmount;//突厥保护价
                m.AddFeeRate = face.AddFeeRate;//附加百分比
                m.TotalPrice = 0;
                modelList.Add(m);
            }
        }
        /// <summary>
        /// 处理储存单下的抽屉侧板
        /// </summary>
        /// <param name="box"></param>
        /// <param name="modelList"></param>
        public static void DealWidthBoxProducts(Box box, List<ReportDataModel> modelList, SingleGroup single)
        {
            // Same shape as the face row, but for a Box, which is kept in m.Box. The count is
            // fixed at 1, and ComposeGroup comes from single.ParentNode, so that link must be set
            // before this is called.
            if ("1" == box.IsReport)//报价
            {
                ReportDataModel m = new ReportDataModel();
                m.ComposeGroup = single.ParentNode;
                m.SingleGroup = single;
                m.Box = box;
                m.ComposeId =null;
                m.GroupID = null;
                m.SingleId =null;
                m.ObjId = null;
                m.ParentId = single.NodeID;
                m.NodeType = "部件";
                m.GoodsType = null;
                m.SubType = null;
                m.ObjType = null;
                m.DataClass = box.DataClass;
                m.Name = box.Name;//名称
                m.OClass = null;
                m.LinkCode = null;//型号

                m.BaseName = box.BaseName;//基材
                m.ColorName = box.ColorName;//花色
                m.Length = box.Width;//长
                m.Width =box.Height;//宽
                m.Thick = box.Depth;//厚
                m.TotalArea = 0;//总面积

                m.UnitName = box.UnitName;//单位
                m.Count = 1;//数量
                m.Price = (box.CustomerPrice == 0) ? box.SealsPrice : box.CustomerPrice;//销售价
                m.FactoryPrice = box.FactoryPrice;//出厂价
                m.TotalAmounts = Convert.ToDouble((box.TotalAmounts != null && box.TotalAmounts != "") ? box.TotalAmounts : "0");//结算价格
                m.Discount = (box.DiscountRate == 0) ? 1 : box.DiscountRate;//折扣
                m.NoStandRate =1;//非标系数 暂无
                m.SplitName = box.SplitName;//计价方式
                m.CountMode = box.CountMode;//统计方式
                m.ProcessFee = box.ProcessFee;//加工费
                m.MinAmount = box.MinAmount;//突厥保护价
                m.AddFeeRate = box.AddFeeRate;//附加百分比
                m.TotalPrice = 0; modelList.Add(m);
            }
        }
        #endregion

        #region 单品报价--创建excel报价单
        /// <summary>
        /// 创建excel报价单
        /// </summary>
        /// <param name="sceneBom"></param>
        /// <param name="orderInfo"></param>
        public static void creatExcelOfferSTemplate(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            // Builds the retail sheet (零售报价明细) and the supply sheet (供货报价明细) from the same merged
            // list. createTableData compares the sheet name with 供货报价明细 to choose factory price
            // over sale price, so the two literals must match.
            IWorkbook workbook = new HSSFWorkbook();

            ISheet sheet = workbook.CreateSheet("零售报价明细");
            ISheet sheet1 = workbook.CreateSheet("供货报价明细");
            FileStream file = null;
            //创建字体样式
            initSheetFonts(workbook);
           
            try
            {
                //数据存储
                List<ReportDataModel> newList = CompareReportList(reportList);
                sheet.DisplayGridlines = false;
                createExcelSheetCustom(sheet, sceneBom, newList, orderInfo);
                sheet1.DisplayGridlines = false;
                createExcelSheetCustom(sheet1, sceneBom, newList, orderInfo);
                SetFooter(sheet);
                SetFooter(sheet1);
                // The output path is fixed: excel\定制家居报价.xls under the application startup folder.
                // The folder is created when needed and an existing file is deleted first, so each
                // export replaces the previous one.
                string foldPath = Path.Combine(Application.StartupPath, "excel", "定制家居报价.xls");
                Directory.CreateDirectory(Path.GetDirectoryName(foldPath));
                if (File.Exists(foldPath))
                {
                    File.Delete(foldPath);
                }
                // The delete above matters because OpenOrCreate does not truncate. Writing a
                // shorter workbook over a longer existing file would otherwise leave the old
                // file's tail behind.
                file = new FileStream(foldPath, FileMode.OpenOrCreate);
                workbook.Write(file);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The stream is closed and the workbook disposed whether or not writing succeeded.
                // file is still null when the failure happened before the stream was opened.
                if (file != null)
                {
                    file.Close();
                }
                if (workbook != null)
                {
                    workbook.Dispose();
                }
            }
        }
        #endregion

        #region 单品报价--创建excel报价单---员工版
        /// <summary>
        /// 创建excel报价单============员工版
        /// </summary>
        /// <param name="sceneBom"></param>
        /// <param name="orderInfo"></param>
        public static void createExcelOfferSTemplateStaff(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            // Single-sheet variant with only the retail sheet, so every unit price comes from
            // Price rather than FactoryPrice. It writes to the same path as
            // creatExcelOfferSTemplate and replaces that file.
            IWorkbook workbook = new HSSFWorkbook();

            //创建字体样式
            ISheet sheet = workbook.CreateSheet("零售报价明细");
            sheet.DisplayGridlines = false;
            FileStream file = null;
            initSheetFonts(workbook);
            try
            {
                //数据存储
                List<ReportDataModel> newList = CompareReportList(reportList);
                sheet.DisplayGridlines = false;
                createExcelSheetCustom(sheet, sceneBom, newList, orderInfo);
                SetFooter(sheet);
                string foldPath = Path.Combine(Application.StartupPath, "excel", "定制家居报价.xls");
                Directory.CreateDirectory(Path.GetDirectoryName(foldPath));
                if (File.Exists(foldPath))
                {
                    File.Delete(foldPath);
                }
                file = new FileStream(foldPath, FileMode.OpenOrCreate);
                workbook.Write(file);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (file != null)
                {
                    file.Close();
                }
                if (workbook != null)
                {
                    workbook.Dispose();
                }
            }
        }
        #endregion

        #region 单品报价--创建excel表格
        /// <summary>
        /// 创建excel表格
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="sceneBom"></param>
        /// <param name="orderInfo"></param>
        private static void createExcelSheetCustom(ISheet sheet, SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            try
            {

                // Default width is 10 characters. Column A is set to 2 characters here (512 /
                // 256), but createDataTableHeadRow sets every column width again later, so the
                // final widths come from there.
                sheet.DefaultColumnWidth = 10;
                sheet.SetColumnWidth(0, 512);
                #region 创建表格标题
                // Call order fixes the layout: caption in row 0, order details in rows 1 to 5,
                // headers in rows 6 and 7. The first category heading therefore lands in 0-based
                // row 8, which is Excel row 9. createComposesubtotalRow hard-codes M9 as its start
                // and depends on this.
                createTableCaption(sheet);
                
                #endregion
                #region 创建订单信息开始行
                createTableTheOrder(sheet, orderInfo);
                #endregion
                #region 创建数据表格标头
                createDataTableHeadRow(sheet);

                #endregion

                #region 创建表格内容数据
                // Categories are the distinct non-empty DataClass values in sorted order, so the
                // leading digits of the class names (1、 to 8、) set the block order. Rows without a
                // DataClass are never written.
                List<string> DataClass = reportList.Where(a => a.DataClass != null && a.DataClass != "").OrderBy(a => a.DataClass).Select(a => a.DataClass).Distinct().ToList();
                foreach (string dataclass in DataClass)
                {
                    if (dataclass == null)
                    {
                        continue;
                    }
                    List<ReportDataModel> productList = reportList.Where(a => a.DataClass == dataclass).ToList();
                    //如果有产品则创建

                    int startIndex = sheet.LastRowNum + 1;// 记录产品从哪行行开始
                    #region 创建报价单产品类别
                    // startIndex is this heading row's 0-based index. createProductsubtotalRow
                    // turns it into the first row of the subtotal's SUM range.
                    IRow row = sheet.CreateRow(startIndex);
                    createTableDesignArea(row, dataclass);
                    #endregion


                    #region 创建报价单明细
                    // index restarts at 1 in each category and goes into column A as the line
                    // number within the block.
                    int index = 1;
                    foreach (ReportDataModel data in productList)
                    {
                        // Each detail row is appended at LastRowNum + 1 and is the sheet's last
                        // row while createTableData runs. That matters because its formulas take
                        // their own row number from LastRowNum.
                        IRow rowDetail = sheet.CreateRow(sheet.LastRowNum + 1);
                        #region 数据的格式要求
                        createTableData(rowDetail, data, index);
                        #endregion
                        index++;
                    }
                    #endregion
                    // The subtotal goes right after the block's last detail row. Example: a
                    // heading at index 8 and details at 9 and 10 give a subtotal row at 11 with
                    // SUM(M9:M11).
                    createProductsubtotalRow(sheet, 0, startIndex);
                }

                #endregion

                // The grand total comes after all category blocks and before the signature area.
                // It sums column M across all blocks and halves the result, as explained in
                // createComposesubtotalRow.
                createComposesubtotalRow(sheet);



                #region 创建表格底部
                createTableReportTail(sheet, orderInfo);

                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region   单品报价----根据相同的原则将报价列表整合
        /// <summary>
        /// Returns a new list holding the rows CreateCompareData merged for each known data class,
        /// classes in sorted order. Only the eight class names in the switch are kept. Rows of any
        /// other class, and rows with a null or empty class, are left out of the result and so out
        /// of the workbook.
        /// </summary>
        private static List<ReportDataModel> CompareReportList(List<ReportDataModel> reportList)
        {
           
            List<string> DataClass = reportList.Where(a => a.DataClass != null && a.DataClass != "").OrderBy(a => a.DataClass).Select(a => a.DataClass).Distinct().ToList();
            List<ReportDataModel> result = new List<ReportDataModel>();
            foreach (string dataclass in DataClass)
            {
                if (dataclass == null)
                {
                    continue;
                }
                List<ReportDataModel> productList = reportList.Where(a => a.DataClass == dataclass).ToList();
                List<ReportDataModel> refreshResultData = new List<ReportDataModel>();
                // Every listed case does the same merge. A class that matches none of them leaves
                // refreshResultData empty, and the Count check below then adds nothing.
                switch (dataclass)
                {
                    //1柜身板
                    case "1、柜身板":
                            CreateCompareData(productList, refreshResultData);
                        break;
                    //2门板
                    case "2、门板":
                            CreateCompareData(productList, refreshResultData);
                        break;
                    case "3、铝框平开门":
                             CreateCompareData(productList, refreshResultData);
                        break;
                    case "4、趟门":
                            CreateCompareData(productList, refreshResultData);
                        break;
                    case "5、装饰件":
                             CreateCompareData(productList, refreshResultData);
                        break;
                    case "6、五金配件":
                             CreateCompareData(productList, refreshResultData);
                        break;
                    case "7、功能件":
                            CreateCompareData(productList, refreshResultData);
                        break;
                    case "8、成品":
                            CreateCompareData(productList, refreshResultData);
                        break;
                }

                if (refreshResultData.Count > 0)
                {
                    result.AddRange(refreshResultData);
                }

            }
            return result;

        }
        #endregion
        #region 单品报价--创建报价单行数据
        /// <summary>
        /// 创建报价单类别
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="data"></param>
        public static void createTableDesignArea(IRow row, string designArea)
        {
            try
            {
                // All 14 cells get the heading style so borders show along the whole merged row.
                // The class name goes in column A, and the row is merged from A to N.
                row.HeightInPoints =(float)23;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                    cell.CellStyle = AreaLeftStyle;
                }
               
                ICell cell22 = row.GetCell(0);
                cell22.SetCellValue(designArea);

               
                // This merges the sheet's last row, which is this row only because the caller has
                // just created it at LastRowNum + 1. Called on an earlier row, it would merge the
                // wrong one.
                int rowIndex = row.Sheet.LastRowNum;

                
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 0, ColCount-1));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 创建报价单表格数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="ofsData"></param>
        public static void createTableData(IRow row, ReportDataModel ofsData,int index)
        {
            try
            {

                row.HeightInPoints =(float)23;
                bool isUnitPriceNull = false;
                //序号
                ICell cell00 = row.CreateCell(0);
                cell00.CellStyle = Style;
                
                cell00.SetCellValue(index);

                //单元名称
                ICell cell0 = row.CreateCell(1);
                cell0.CellStyle = Style;
                cell0.SetCellValue(ofsData.Name);

                //工艺编码/型号
                ICell cell01 = row.CreateCell(2);
                cell01.CellStyle = Style;

                // For cabinet-body boards (1、柜身板), column C shows the base material instead of the
                // link code.
                if (ofsData.DataClass== "1、柜身板")
                {
                    cell01.SetCellValue(ofsData.BaseName);
                }
                else
                {
                    cell01.SetCellValue(ofsData.LinkCode);
                }

                //花色
                ICell cell02 = row.CreateCell(3);
                cell02.CellStyle = Style;
                cell02.SetCellValue(ofsData.ColorName);

                //规格（mm）
                ICell cell03 = row.CreateCell(4);
                cell03.CellStyle = Style;
                ICell cell04 = row.CreateCell(5);
                cell04.CellStyle = Style;
                ICell cell05 = row.CreateCell(6);
                cell05.CellStyle = Style;
                //长宽高排序
                SpecDataModel spec = orderSpecSize(ofsData.Length, ofsData.Width, ofsData.Thick);
                string length = "";
                string width = "";
                string depth = "";
                // 按个计算 rows show their dimensions as entered. All other rows show the three values
                // in the order orderSpecSize returns them. Either way, each value goes through
                // DealWidthFloat, so "2400.0" is shown as "2400".
                if (ofsData.CountMode == "按个计算")
                {
                   
                    length = DealWidthFloat(ofsData.Length);
                    width = DealWidthFloat(ofsData.Width);
                    depth =  DealWidthFloat(ofsData.Thick);
                }
                else
                {
                    length = DealWidthFloat(spec.Width);
                    width = DealWidthFloat(spec.Height);
                    depth = DealWidthFloat( spec.Depth);
                }
                // A value that comes out as "0" leaves the cell blank. For example, "0.00" is
                // trimmed to "0" by DealWidthFloat and shows as an empty cell.
                cell03.SetCellValue(length=="0"?"":length);
                cell04.SetCellValue(width=="0"?"":width);
                cell05.SetCellValue(depth=="0"?"":depth);

                //计价单位
                ICell cell06 = row.CreateCell(7);
                cell06.CellStyle = Style;
                cell06.SetCellValue(ofsData.UnitName);

                //件数
                ICell cell07 = row.CreateCell(8);
                cell07.CellStyle = Style;
                var countValue =  ofsData.Count;
                cell07.SetCellValue(countValue);

                //总面积
                ICell cell08 = row.CreateCell(9);
                // Both branches choose ValueStyle4, so the area shows four decimals on either
                // sheet.
                if (row.Sheet.SheetName == "供货报价明细")
                {
                    cell08.CellStyle = ValueStyle4;
                }
                else
                {
                    cell08.CellStyle = ValueStyle4;
                }

                // A row counts as area-priced when its unit name contains 平方 or its CountMode is
                // 按面积计算. The same test picks the J × K × L formula for column M below, so the two
                // conditions must change together. && binds tighter than ||, so the null check
                // guards only the unit-name test.
                if (ofsData.UnitName != null && ofsData.UnitName.Contains("平方") || ofsData.CountMode== "按面积计算")
                {
                    if (ofsData.TotalAmounts != 0)
                    {
                        // The area is the larger of TotalAmounts and MinAmount, times the count,
                        // rounded by Excel to four decimals. Example: TotalAmounts 0.35, MinAmount
                        // 0.5 and Count 2 give ROUND(1,4) = 1. The numbers are written into the
                        // formula text, so the cell does not refer to other cells.
                        cell08.CellFormula ="ROUND("+((ofsData.TotalAmounts<ofsData.MinAmount?ofsData.MinAmount:ofsData.TotalAmounts)*countValue).ToString()+",4)";

                    }
                    else
                    {
                        isUnitPriceNull = true;
                        // With no area available, 100 is written as a placeholder and the row is
                        // flagged. The price check below keeps that flag set.
                        cell08.SetCellValue(100);
                    }

                }
                else
                {
                    // Non-area rows leave J empty; their column M formula does not read J.
                    cell08.SetCellValue("");
                }

                //零售价
                ICell cell09 = row.CreateCell(10);
                if (row.Sheet.SheetName == "供货报价明细")
                {
                    cell09.CellStyle = PriceStyle2;
                    // On the supply sheet, the factory price is raised by AddFeeRate percent and
                    // then multiplied by the discount. Example: FactoryPrice 200, AddFeeRate 10
                    // and Discount 0.8 give 200 × 1.1 × 0.8 = 176.
                    cell09.SetCellValue(ofsData.FactoryPrice * (1+ofsData.AddFeeRate/100)* ofsData.Discount);
                    // 999999 and 0 both count as "no price". The OR keeps any flag already set by
                    // the area step, and a flagged row is restyled at the end of this method.
                    isUnitPriceNull = isUnitPriceNull || ofsData.FactoryPrice == 999999 || ofsData.FactoryPrice == 0;
                }
                else
                {
                    cell09.CellStyle = PriceStyle2;
                    // On the retail sheet, the same markup and discount are applied to Price,
                    // which the DealWidth* methods took from CustomerPrice or its SealsPrice
                    // fallback.
                    cell09.SetCellValue((ofsData.Price) * (1 + ofsData.AddFeeRate / 100) * ofsData.Discount);
                    isUnitPriceNull = isUnitPriceNull || ofsData.Price == 999999 || ofsData.Price == 0;
                }
                ICell cell011 = row.CreateCell(11);
                cell011.CellStyle = ValueStyle;
                // A nonstandard factor of 0 is shown as 1. Each DealWidth* method sets NoStandRate
                // to 1.
                cell011.SetCellValue((ofsData.NoStandRate==0?1:ofsData.NoStandRate));
                //结算金额
                ICell cell_ = row.CreateCell(fontsize);
                if (row.Sheet.SheetName == "供货报价明细")
                {
                    cell_.CellStyle = PriceStyle;
                }
                else
                {
                    cell_.CellStyle = PriceStyle2;
                }
                // ProcessFee is appended as a constant to each formula variant, so it is added
                // once per row, not once per piece.
                double processfee = ofsData.ProcessFee;
           
                if (ofsData.UnitName != null && ofsData.UnitName.Contains("平方")|| ofsData.CountMode=="按面积计算")
                {
                    // Formulas use 1-based Excel row numbers, hence LastRowNum + 1, which is this
                    // row's own number because it is the sheet's last row. Area variant: M = J × K
                    // × L + fee. Example on Excel row 12 with fee 0: J12*K12*L12+0.
                    cell_.CellFormula = "J" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() +"+"+ processfee.ToString();
                }
                else
                {
                    if (ofsData.UnitName== "米" || ofsData.CountMode == "按长度计算")
                    {
                        // Length variant, for 米 units or 按长度计算. Column E is read as millimetres
                        // and divided by 1000, then multiplied by count, price and factor.
                        // Example: E 2400, I 2, K 50, L 1 and fee 10 give 2.4 × 2 × 50 × 1 + 10 =
                        // 250.
                        cell_.CellFormula = "(E" + (row.Sheet.LastRowNum + 1).ToString() + "/1000.0)*I" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "+" + processfee.ToString();
                    }
                    else
                    {
                        // Any other unit: count × price × factor + fee. Example: I 3, K 120, L 1
                        // and fee 0 give 360.
                        cell_.CellFormula = "I" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "+" + processfee.ToString();
                    }
                }
                //设置备注
                ICell cell12 = row.CreateCell(13);
                cell12.SetCellValue(ofsData.PriceMemo);
                // The remark cell is set to string type after its value is written. For a flagged
                // row, the remark is replaced by 产品无报价 after the restyle below.
                cell12.SetCellType(CellType.String);
                cell12.CellStyle = Style;
                // SetErrorStyle runs after all styles are set, so it replaces every style in the
                // row, including the price and number formats.
                if (isUnitPriceNull)
                {
                    SetErrorStyle(row);
                    cell12.SetCellValue("产品无报价");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region  单品报价--创建表格的顶部标题区域
        /// <summary>
        /// 创建表格的标题区域
        /// </summary>
        /// <param name="sheet"></param>
        private static void createTableCaption(ISheet sheet)
        {
            try
            {
                // Row 0 is 84 points high. Columns A and B are merged to hold the logo, and C
                // through N are merged for the title text. Every cell gets the caption style first
                // so the merged ranges keep their borders.
                string title = "星岚定制家居报价单";
                IRow row = sheet.CreateRow(0);
                
                row.HeightInPoints = (float)84;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                    cell.CellStyle = CaptiongStyle;
                }

                // The drawing patriarch is created even when no picture is added.
                IDrawing patriarch = row.Sheet.CreateDrawingPatriarch();
                if (File.Exists(InstallPath))
                {
                    byte[] bytes = File.ReadAllBytes(InstallPath);
                    int pictureIdx = row.Sheet.Workbook.AddPicture(bytes, PictureType.JPEG);
                    // The anchor arguments are dx1, dy1, dx2, dy2, col1, row1, col2, row2. The
                    // picture starts 310/1024 of the way into column A and ends 713/1024 of the
                    // way into column B. It covers the full height of row 0 (0 to 255 of 256).
                    HSSFClientAnchor anchor = new HSSFClientAnchor(310, 0, 713, 255, 0, 0, (short)1, 0);
                    IPicture pict = patriarch.CreatePicture(anchor, pictureIdx);
                }

                ICell cell2 = row.GetCell(2);
               
                cell2.SetCellValue(title);

                sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 0,1));

                sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 2,ColCount-1));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 创建空白行占位
        /// </summary>
        /// <param name="sheet"></param>
        private static void createTableEmptyRow(IRow row)
        {
            try
            {
                // Builds a 10-point spacer row of unstyled cells merged across all columns. Like
                // createTableDesignArea, it merges LastRowNum, so the row must be the last one
                // created.
                row.HeightInPoints = (float)10;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                }
                int rowIndex = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 0, ColCount - 1));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 创建空白行占位
        /// </summary>
        /// <param name="sheet"></param>
        private static void createTableEmptyDataRow(IRow row)
        {
            try
            {
                // Builds a 23-point row whose 14 cells carry the bordered content style but no
                // values. createTableReportTail uses it as the blank line above the signatures and
                // does the merge itself.
                row.HeightInPoints =(float) 23;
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
        /// 创建数据表格标头
        /// </summary>
        /// <param name="sheet"></param>
        private static void createDataTableHeadRow(ISheet sheet)
        {
            try
            {
                // Two header rows are appended. rowIndex2 is read after the first row exists, so
                // it is one higher. Most columns are merged across both rows; only E to G differ.
                // Those are merged across the top row for 规格（mm）, while the bottom row holds 长, 宽
                // and 厚.
                int rowIndex = sheet.LastRowNum + 1;
                IRow row = sheet.CreateRow(rowIndex);
                int rowIndex2= sheet.LastRowNum + 1;
                IRow row2 = sheet.CreateRow(rowIndex2);
                
                row.HeightInPoints = (float)20;
                row2.HeightInPoints = (float)20;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                    cell.CellStyle = SheetHeadStyle;
                    
                    ICell cell2 = row2.CreateCell(i);
                    cell2.CellStyle = SheetHeadStyle;
                    
                }
                  // Widths are in 1/256 of a character: 2560 is 10 characters, 4608 is 18, 6400 is
                  // 25, 1536 is 6, 3840 is 15 and 2048 is 8. These replace the narrow column A
                  // width set in createExcelSheetCustom.
                  row.Sheet.SetColumnWidth(0, 2560);
                row.Sheet.SetColumnWidth(1, 4608);
                row.Sheet.SetColumnWidth(2, 4608);
                row.Sheet.SetColumnWidth(3, 6400);
                row.Sheet.SetColumnWidth(4, 1536);
                row.Sheet.SetColumnWidth(5, 1536);
                row.Sheet.SetColumnWidth(6, 1536);
                row.Sheet.SetColumnWidth(7, 3840);
                row.Sheet.SetColumnWidth(8, 2048);
                row.Sheet.SetColumnWidth(9, 2560);
                row.Sheet.SetColumnWidth(10, 3840);
                row.Sheet.SetColumnWidth(11, 3840);

                row.Sheet.SetColumnWidth(12, 3840);
                row.Sheet.SetColumnWidth(13, 3840);

                ICell cell0 = row.GetCell(0);
               
                cell0.SetCellValue("序号");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex2, 0, 0));
                ICell cell1 = row.GetCell(1);
                cell1.SetCellValue("单元名称");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex2, 1, 1));
                ICell cell3 = row.GetCell(2);
                cell3.SetCellValue("工艺编码/型号");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex2, 2, 2));
             
                ICell cell4 = row.GetCell(3);
                cell4.SetCellValue("花色");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex2, 3, 3));

                ICell cell5 = row.GetCell(4);
                cell5.CellStyle = SheetHeadStyle;
                cell5.SetCellValue("规格（mm）");
                ICell cell5_ = row2.GetCell(4);
                cell5_.SetCellValue("长");
                ICell cell6 = row2.GetCell(5);
                cell6.SetCellValue("宽");
                ICell cell7 = row2.GetCell(6);
                cell7.CellStyle = SheetHeadStyle;
                cell7.SetCellValue("厚");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 4, 6));

                ICell cell8 = row.GetCell(7);
                cell8.SetCellValue("计价单位");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex2, 7, 7));

                ICell cell9 = row.GetCell(8);
                cell9.SetCellValue("件数");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex2, 8, 8));

                ICell cell10 = row.GetCell(9);
                cell10.SetCellValue("总面积");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex2, 9, 9));

                ICell cell11 = row.GetCell(10);
                cell11.SetCellValue("零售价");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex2, 10, 10));

                ICell cell12 = row.GetCell(11);
                cell12.SetCellValue("非标系数");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex2, 11, 11));

                // fontsize is 12 here as well, placing the 结算金额 header over column M.
                ICell cell13 = row.GetCell(fontsize);
                cell13.SetCellValue("结算金额");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex2, fontsize, fontsize));

                ICell cell15 = row.GetCell(13);
                cell15.SetCellValue("备注");
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex2, 13, 13));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 创建每个产品小计
        /// <summary>
        /// 产品小计
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="totalPrice"></param>
        /// <param name="startIndex"></param>
        private static void createProductsubtotalRow(ISheet sheet, float totalPrice, int startIndex) {
            try {
                // Appends the subtotal row: A to K merged, 小计 in L, and the SUM formula in M. The
                // range starts at Excel row startIndex + 1, the heading row, whose M cell is
                // empty. It ends at Excel row rowIndex, the last detail row, because rowIndex is
                // this row's own 0-based index.
                int rowIndex = sheet.LastRowNum + 1;
                IRow row = sheet.CreateRow(rowIndex);
                
                    row.HeightInPoints = (float)23;
                    for (int i = 0; i < ColCount; i++)
                    {
                        ICell cell = row.CreateCell(i);
                        cell.CellStyle = Style;
                    }
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 0, 10));
                ICell cell11 = row.GetCell(11);
                cell11.SetCellValue("小计");
                ICell cell12 = row.GetCell(fontsize);

                // Example: a heading at index 8, details at 9 and 10, and a subtotal at 11 give
                // SUM(M9:M11). That covers Excel rows 9 to 11: the heading plus the two details.
                string formulaStr = "SUM(M" + (startIndex + 1).ToString() + ":M" + rowIndex.ToString() + ")";
                cell12.CellStyle = PriceStyle2;
                cell12.CellFormula = formulaStr;
            }
            catch (Exception ex) {
                throw ex;
            }
        }
        #region 创建柜体小计
        private static void createComposesubtotalRow(ISheet sheet)
        {
            try
            {
                // Grand-total row: 合计 merged over A to C, and the formula merged over D to N.
                int rowIndex = sheet.LastRowNum + 1;
                IRow row = sheet.CreateRow(rowIndex);

                row.HeightInPoints = (float)23;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                    cell.CellStyle = SheetHeadStyle;
                }
                ICell cell3 = row.GetCell(0);
                cell3.SetCellValue("合计");
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 0, 2));
                    row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 3, ColCount - 1));

                ICell cell12 = row.GetCell(3);

                // M9 is the first category heading (0-based row 8). From there to the row above,
                // column M holds every detail amount once, plus each subtotal, which repeats those
                // amounts. The sum is therefore twice the total and is halved. Example: details
                // 100 and 50 with subtotal 150 sum to 300, which halves to 150.
                string formulaStr = "SUM(M9:M" + rowIndex.ToString() + ")/2";
                cell12.CellStyle = PriceStyle2;
                cell12.CellFormula = formulaStr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #endregion
        #region 创建订单部分
        private static  void createTableTheOrder(ISheet sheet, OrderInfoDataModel orderInfo)
        {
            try
            {

                // Rows 1 to 5 are created with all 14 cells styled first. The GetRow and GetCell
                // calls below fetch existing objects and would get null for rows or cells not yet
                // created.
                for (int i = 1; i <6; i++)
                {
                    IRow row2 = sheet.CreateRow(i);
                    for (int j = 0; j < ColCount; j++)
                    {
                        ICell cell2 = row2.CreateCell(j);
                        cell2.CellStyle = Style;
                    }
                }
                //订单号
                
                IRow row = sheet.GetRow(1);//第二行
                row.HeightInPoints =(float) 23;
                // Each info row follows the same pattern: a label in A with its value in C,
                // further label/value pairs at E/G and J/L, then merges so each label or value
                // spans its block. Row 1 holds order number, customer name and order date.
                ICell cell00 =row.GetCell(0);
                cell00.SetCellValue("订单号：");
                cell00.CellStyle = Style;

                ICell cell01 = row.GetCell(2);
                cell01.CellStyle = Style;
                cell01.SetCellValue(orderInfo.OrderNumber);

                ICell cell02 = row.GetCell(4);
                cell02.CellStyle = Style;
                cell02.SetCellValue("客户姓名：");

                ICell cell03 = row.GetCell(6);
                cell03.CellStyle = Style;
                cell03.SetCellValue(orderInfo.CustomerName);

                ICell cell04 = row.GetCell(9);
                cell04.CellStyle = Style;
                cell04.SetCellValue("订货日期：");

                ICell cell05 = row.GetCell(11);
                cell05.CellStyle = Style;
                // Written as an empty value. Only order number, customer name, customer phone,
                // customer address and designer phone are taken from orderInfo.
                cell05.SetCellValue("");

                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 2, 3));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 4, 5));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 6, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 11, 13));


                IRow row2_ = sheet.GetRow(2);//第三行
                row2_.HeightInPoints =(float) 23;
                ICell cell10 = row2_.GetCell(0);
                cell10.SetCellValue("经销商电话：");
                cell10.CellStyle = Style;

                ICell cell11 = row2_.GetCell(2);
                cell11.CellStyle = Style;
                cell11.SetCellValue("");

                ICell cell12 = row2_.GetCell(4);
                cell12.CellStyle = Style;
                cell12.SetCellValue("客户电话：");

                ICell cell13 = row2_.GetCell(6);
                cell13.CellStyle = Style;
                cell13.SetCellValue(orderInfo.CustomerPhone);

                ICell cell14 = row2_.GetCell(9);
                cell14.CellStyle = Style;
                cell14.SetCellValue("交货日期：");

                ICell cell15 = row2_.GetCell(11);
                cell15.CellStyle = Style;
                cell15.SetCellValue("");

                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 2, 3));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 4, 5));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 6, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 11, 13));

                IRow rowdm = sheet.GetRow(3);//第四行
                rowdm.HeightInPoints = (float)23;
                ICell cell20 = rowdm.GetCell(0);
                cell20.CellStyle = Style;
                cell20.SetCellValue("客户地址：");

                ICell cell21 = rowdm.GetCell(2);
                cell21.CellStyle = Style;
                cell21.SetCellValue(orderInfo.CustomerAddress);

                ICell cell22 = rowdm.GetCell(9);
                cell22.CellStyle = Style;
                cell22.SetCellValue("设计师电话：");

                ICell cell23 = rowdm.GetCell(11);
                cell23.CellStyle = Style;
                cell23.SetCellValue(orderInfo.DesignerTel);

               

                sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 2, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 11, 13));


                IRow rowsd = sheet.GetRow(4);//第五行
                rowsd.HeightInPoints = (float)23;
                ICell cell30 = rowsd.GetCell(0);
                cell30.CellStyle = Style;
                cell30.SetCellValue("专卖店地址：");

                ICell cell31 = rowsd.GetCell(2);
                cell31.CellStyle = Style;
                cell31.SetCellValue("");

                ICell cell32 = rowsd.GetCell(9);
                cell32.CellStyle = Style;
                cell32.SetCellValue("产品空间：");

                ICell cell33 = rowsd.GetCell(11);
                cell33.CellStyle = Style;
                cell33.SetCellValue("");

                sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 2, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 11, 13));



                IRow rowfw = sheet.GetRow(5);//第六行
                rowfw.HeightInPoints = (float)23;
                ICell cell40 = rowfw.GetCell(0);
                cell40.CellStyle = Style;
                cell40.SetCellValue("产品名称：");

                ICell cell41 = rowfw.GetCell(2);
                cell41.CellStyle = Style;
                cell41.SetCellValue("");

                ICell cell42 = rowfw.GetCell(9);
                cell42.CellStyle = Style;
                cell42.SetCellValue("产品尺寸：");

                ICell cell43 = rowfw.GetCell(11);
                cell43.CellStyle = Style;
                cell43.SetCellValue("");

   
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 2, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 11, 13));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region 创建底部
        private static void createTableReportTail(ISheet sheet, OrderInfoDataModel orderInfo)
        {
            try
            {
              
                int rowIndex = sheet.LastRowNum + 1;
                IRow emptyRow = sheet.CreateRow(rowIndex);
                createTableEmptyDataRow(emptyRow);
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 0, ColCount - 1));
                
                int rowIndex2 = sheet.LastRowNum + 1;
                IRow rowHead = sheet.CreateRow(rowIndex2);
                rowHead.HeightInPoints = (float)23;

                int rowIndex3 = sheet.LastRowNum + 1;
                IRow rowHead2 = sheet.CreateRow(rowIndex3);
                rowHead2.HeightInPoints = (float)23;

                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell2 = rowHead.CreateCell(i);
                    cell2.CellStyle = SheetHeadStyle;

                    ICell cell3 = rowHead2.CreateCell(i);
                    cell3.CellStyle = SheetHeadStyle;
                }

                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex2, rowIndex2, 0, 2));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex2, rowIndex2, 3, 6));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex2, rowIndex2, 7, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex2, rowIndex2, 9, ColCount - 1));

                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex3, rowIndex3, 0, 2));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex3, rowIndex3, 3, 6));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex3, rowIndex3, 7, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex3, rowIndex3, 9, ColCount - 1));


                ICell cell0 = rowHead.GetCell(0);
                cell0.SetCellValue("经手人:");

                ICell cell1 = rowHead.GetCell(3);
                cell1.SetCellValue("");

               

                ICell cell2_ = rowHead.GetCell(7);

                cell2_.SetCellValue("客户确认:");

               

                ICell cell3_ = rowHead.GetCell(9);

                cell3_.SetCellValue("");


                ICell cell0_ = rowHead2.GetCell(0);
                cell0_.SetCellValue("日期:");

                ICell cell1_ = rowHead2.GetCell(3);
                cell1_.SetCellValue("");



                ICell cell2__ = rowHead2.GetCell(7);

                cell2__.SetCellValue("日期:");



                ICell cell3__ = rowHead2.GetCell(9);

                cell3__.SetCellValue("");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
        /// <summary>
        /// 创建页脚信息
        /// </summary>
        /// <param name="sheet"></param>
        private static void SetFooter(ISheet sheet)
        {
            // HSSFFooter.Page and NumPages insert Excel's page field codes. Excel fills in the
            // numbers, so printed pages read like 第 2 页，共 5 页.
            sheet.Footer.Center = "第 " + HSSFFooter.Page + " 页，共 " + HSSFFooter.NumPages + " 页";
        }
        #region 私有方法
        /// <summary>
        /// 使用HSSFColor
        /// </summary>
        /// <param name="workbook">Excel 工作表</param>
        /// <param name="SystemColour">标准 System.Drawing.Color </param>
        /// <returns> Excel 中 自定义调色板对应的 索引.</returns>
        private short GetXLColour(HSSFWorkbook workbook, Color SystemColour)
        {
            // Returns the palette index for an RGB colour: an exact match if the palette has one.
            // Otherwise, depending on how STANDARD_PALETTE_SIZE compares with 64 and 255, it
            // either tries to add the colour (falling back to the nearest one) or takes the
            // nearest one. When the outer check fails, S stays 0.
            short S = 0;
            //从课程部分可以看到进行类型转换时需要通过workbook来获取自定义调色板
            var oldPalette = workbook.GetCustomPalette();
            //需要知道RGB值
            HSSFColor XLColour = oldPalette.FindColor(SystemColour.R, SystemColour.G, SystemColour.B);

            //如果没有找到对应的颜色，增加它
            if (XLColour == null)
            {
                if (PaletteRecord.STANDARD_PALETTE_SIZE < 255) //255 is the maximum number of colors in a HSSFWorkbook
                {
                    //增加一个自定义颜色等同于替换一个已经存在的颜色（对应到调色板）
                    //但是对于默认的颜色修改会影响到其它已经存在此颜色的单元。
                    if (PaletteRecord.STANDARD_PALETTE_SIZE < 64)
                    {
                        //如果此颜色索引已经超过文件的标准颜色量，则经行增加。
                        try { XLColour = oldPalette.AddColor(SystemColour.R, SystemColour.G, SystemColour.B); }
                        catch { XLColour = oldPalette.FindSimilarColor(SystemColour.R, SystemColour.G, SystemColour.B); } // no free palette index: the nearest colour
                    }
                    else
                    {//如果已经超过255，则用下列找一个相似颜色。
                        XLColour = oldPalette.FindSimilarColor(SystemColour.R, SystemColour.G, SystemColour.B);
                    }

                    //得到颜色的索引值
                    S = XLColour.Indexed;

                }
            }
            else S = XLColour.Indexed;

            return S;
        }
        #region 设置单元格样式
        /// <summary>
        ///设置excel 单元格的样式
        /// </summary>
        /// <param name="layer">层级 0 1 2 一次</param>
        /// <returns></returns>
        public ICellStyle SetStyle(HSSFWorkbook workbook, int layer)
        {
            // Builds a left-aligned bordered style whose fill depends on layer: 0 to 4 map to
            // LevelOneColor through LevelFiveColor, and any other layer gets no fill. Foreground
            // and background share one palette index, so the AltBars pattern shows as a single
            // colour. Each call creates a new style in the workbook.
            ICellStyle cellStyle = workbook.CreateCellStyle();
            cellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
            cellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            
            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            cellStyle.BorderTop = BorderStyle.Thin;

            switch (layer)
            {
                case 0:
                    cellStyle.FillForegroundColor = GetXLColour(workbook, LevelOneColor);
                    cellStyle.FillPattern = NPOI.SS.UserModel.FillPattern.AltBars;
                    cellStyle.FillBackgroundColor = GetXLColour(workbook, LevelOneColor);
                    break;
                case 1:
                    cellStyle.FillForegroundColor = GetXLColour(workbook, LevelTwoColor);
                    cellStyle.FillPattern = NPOI.SS.UserModel.FillPattern.AltBars;
                    cellStyle.FillBackgroundColor = GetXLColour(workbook, LevelTwoColor);
                    break;
                case 2:
                    cellStyle.FillForegroundColor = GetXLColour(workbook, LevelThreeColor);
                    cellStyle.FillPattern = NPOI.SS.UserModel.FillPattern.AltBars;
                    cellStyle.FillBackgroundColor = GetXLColour(workbook, LevelThreeColor);
                    break;
                case 3:
                    cellStyle.FillForegroundColor = GetXLColour(workbook, LevelFourColor);
                    cellStyle.FillPattern = NPOI.SS.UserModel.FillPattern.AltBars;
                    cellStyle.FillBackgroundColor = GetXLColour(workbook, LevelFourColor);
                    break;
                case 4:
                    cellStyle.FillForegroundColor = GetXLColour(workbook, LevelFiveColor);
                    cellStyle.FillPattern = NPOI.SS.UserModel.FillPattern.AltBars;
                    cellStyle.FillBackgroundColor = GetXLColour(workbook, LevelFiveColor);
                    break;
            }
            return cellStyle;
        }

        /// <summary>
        /// Merges duplicate rows by comparing DataClass, Name, LinkCode, NodeType, BaseName,
        /// ColorName, Length, Width, Thick and PriceMemo. A row that equals an already kept row on
        /// all of these adds its Count to that row; otherwise it is kept as a new row. Prices and
        /// other fields are not compared, so the first kept row's values stand for the merged
        /// group. Example: two 门板 rows alike in all those fields, with counts 2 and 3, become one
        /// row with count 5.
        /// </summary>
        private static void CreateCompareData(List<ReportDataModel> OldDataList,List<ReportDataModel> newDataList)
        {
            try
            {

                foreach (ReportDataModel data in OldDataList)
                {
                    var list = newDataList.Where(a=>a.DataClass==data.DataClass&&a.Name==data.Name&&a.LinkCode==data.LinkCode&&a.NodeType==data.NodeType
                    && a.BaseName == data.BaseName
                    && a.ColorName == data.ColorName
                    && a.Length == data.Length
                    && a.Width == data.Width
                    && a.Thick == data.Thick
                    && a.PriceMemo == data.PriceMemo).ToList();
                    if (list.Count == 1)
                    {
                        // The kept row is the same object as in the input list, so its Count
                        // changes in place and the caller's reportList sees the summed count too.
                        // At most one row per key is ever kept, so list holds zero or one match.
                        list[0].Count += data.Count;
                    }
                    else
                    {
                        newDataList.Add(data);
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
      }



        #endregion
        #region 设置合并行的样式

        /// <summary>
        /// 设置合并行的样式
        /// </summary>
        /// <param name="row"></param>
        private static void SetErrorStyle(IRow row)
        {
            // Gives every created cell of the row ErrorStyle, replacing its number format as well.
            // The null check skips any empty slot in the enumeration.
            foreach (ICell cell in row.Cells)
            {
                if (cell == null)
                    continue;
                cell.CellStyle = ErrorStyle;
            }
        }
        #endregion
        /// <summary>
        ///  保留指定小数点位数
        ///  0 四舍五入
        ///  1 直接去除小数点多余的位置
        ///  2 进一法 非0
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        //小数点位数小于指定位数则不处理
        private static string FloatFormal(string text, int num,string type)
        {
            // Formats a number text to num decimals by mode: "0" rounds, "1" cuts off extra
            // digits, "2" rounds up. Empty text gives "0", and text without a point is returned
            // unchanged. Unparsable text gives "0", as does an unknown mode.
            try
            {
                string formatStr = "0";
                if (text == "")
                    return "0";
                if (!text.Contains("."))
                {
                    return text;
                }
               
                double doubleValue = 0;
                if (!double.TryParse(text, out doubleValue))
                {
                    return "0";
                }

                switch (type)//保留小数点位数
                {
                    case "0"://四舍五入
                        // Math.Round without a mode rounds halves to even. With num 2, 0.125 gives
                        // 0.12 and 0.375 gives 0.38.
                        formatStr = Math.Round(doubleValue, num).ToString();
                        break;
                    case "1"://直接舍去多余的小数值
                        // Truncation works on the text of the scaled value. Example: 2.347 with
                        // num 2 becomes 234.7, the digits after the point are dropped to give 234,
                        // and dividing back gives 2.34. Negative values move toward zero, so
                        // -2.347 gives -2.34.
                        var Ex = Math.Pow(10, num);
                        double doubleResult = doubleValue * Ex;
                        string StrTmp = doubleResult.ToString();
                        if (StrTmp.IndexOf(".")>0)
                        {
                            StrTmp = StrTmp.Substring(0, StrTmp.IndexOf("."));
                        }
                        double value= Convert.ToDouble(StrTmp) / Ex;
                        formatStr = value.ToString();
                        break;
                    case "2"://进一法取小数位的值
                        
                        // Math.Ceiling moves toward positive infinity, so negative values move
                        // toward zero. Example: -2.341 with num 2 becomes -234.1, which becomes
                        // -234, giving -2.34.
                        double EX = Math.Pow(10, num);
                        double intResult =(double)(doubleValue * EX);
                        string strTmp = intResult.ToString();

                        if (strTmp.Contains("."))
                        {
                            // Rounding up raises any fraction after the point. Example: 2.341
                            // with num 2 gives 234.1, which becomes 235, giving 2.35. 234.01
                            // also becomes 235.
                            strTmp = Math.Ceiling(Convert.ToDouble(strTmp)).ToString();
                        }
                        double resultValue = (double)(Convert.ToDouble(strTmp) / EX);
                        formatStr = resultValue.ToString();
                        break;
                }
                return formatStr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes trailing zeros after the decimal point, and the point itself when nothing is
        /// left after it. "12.500" gives "12.5", "3.000" gives "3", and "100" stays "100" because
        /// only texts containing a point are trimmed. Empty, null or non-numeric text gives "".
        /// </summary>
        public static string DealWidthFloat(string value)
        {
            if (value == "")
                return "";
            float floatvalue = 0;
            if (!float.TryParse(value, out floatvalue))
            {
                return "";
            }
            if (  value.Contains("."))//小数
            {

                string[] chars = new string[value.Length];

                for (int i = 0; i < value.Length; i++)
                {
                    chars[i] = value[i].ToString();
                }
                // The scan runs right to left, clearing zeros until it meets either another digit
                // (stop, keep it) or the point (clear it and stop). Zeros before the point are
                // never reached.
                for (int i = chars.Length - 1; i >= 0; i--)
                {
                    if (chars[i] != "0" && chars[i] != ".")
                    {
                        break;
                    }
                    if (chars[i] == ".")
                    {
                        chars[i] = "";
                        break;
                    }
                    chars[i] = "";
                }

                StringBuilder sb = new StringBuilder();
                foreach (string c in chars)
                {
                    sb.Append(c);
                }

                return sb.ToString();
            }
            else//整数
            {

                return value;
            }
        }

        /// <summary>
        /// Does the same trimming on the float's ToString text. Text in exponent form is returned
        /// unchanged, because stripping its zeros would corrupt the exponent: "1.5E+10" would
        /// become "1.5E+1".
        /// </summary>
        public static string DealWidthFloat(float value)
        {
            string result = value.ToString();
            if (result == "")
                return "";
            float floatvalue = 0;
            if (!float.TryParse(result, out floatvalue))
            {
                return "";
            }
            if (result.Contains(".") && !result.Contains('E') && !result.Contains('e'))//小数
            {

                string[] chars = new string[result.Length];

                for (int i = 0; i < result.Length; i++)
                {
                    chars[i] = result[i].ToString();
                }
                for (int i = chars.Length - 1; i >= 0; i--)
                {
                    if (chars[i] != "0" && chars[i] != ".")
                    {
                        break;
                    }
                    if (chars[i] == ".")
                    {
                        chars[i] = "";
                        break;
                    }
                    chars[i] = "";
                }

                StringBuilder sb = new StringBuilder();
                foreach (string c in chars)
                {
                    sb.Append(c);
                }

                return sb.ToString();
            }
            else//整数
            {

                return result;
            }
        }
        /// <summary>
        /// 将宽高进度排序
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        public static SpecDataModel orderSpecSize(string width, string height, string depth)
        {
            // Empty text counts as 0; other text goes through Convert.ToSingle and throws if it is
            // not numeric. The three values are sorted ascending and passed to SpecDataModel
            // largest first. For example, "600", "18" and "2400" are passed as 2400, 600, 18.
            float bWidth =Convert.ToSingle(width==""?"0":width);
            float bHeight = Convert.ToSingle(height == "" ? "0" : height);
            float bDepth = Convert.ToSingle(depth == "" ? "0" : depth);

            List<float> tmpSizeList = new List<float>();
            tmpSizeList.Add(bWidth);
            tmpSizeList.Add(bHeight);
            tmpSizeList.Add(bDepth);
            tmpSizeList.Sort();

            return new SpecDataModel(tmpSizeList[2], tmpSizeList[1], tmpSizeList[0]);
        }
        #endregion
    }
}
