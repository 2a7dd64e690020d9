/*
 * Turns a scene bill of materials into a furniture price quote saved as an .xls workbook through
 * NPOI. The DealWidth methods walk compose groups, singles, parts, drawer boxes and goods, and
 * append one ReportDataModel per reported node to a shared list. Compose groups with BigClass "1"
 * also get a rolled-up priced line. ExportExcelReport fills the static styles through
 * initSheetFonts, then writes two or three sheets that choose rows and prices by sheet name. Each
 * sheet is built top to bottom: caption, order rows, headers, one block per price type with a
 * subtotal, a grand total and a signature tail, with formulas that refer to the rows' positions.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using NPOI.SS.UserModel;
using System.IO;
using System.Drawing;
using DataModel.DocumentStructModel;
using DataModel.DataModel;
using ExcelTemplateDLL.Helper;
using ExcelTemplateDLL.Model;
using System.Windows.Forms;
using NPOI.HSSF.Record;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.Util;

namespace ExcelTemplateDLL
{
    /// <summary>
    /// The export path uses only static members, so no instance is needed. The colour fields and
    /// SetStyle with GetXLColour are instance members and are not reached from ExportExcelReport.
    /// The fonts and styles live in static fields, and each points into the workbook last passed to
    /// initSheetFonts. Two exports running at the same time would therefore overwrite each other's
    /// styles.
    /// </summary>
    public class ExcelTemplateApi3
    {
        #region 空间颜色
        /// <summary>
        /// These five fills are read only by SetStyle, which maps layers 0 to 4 onto them in this
        /// order. GetXLColour then turns each RGB value into a palette index of the workbook given
        /// to SetStyle.
        /// </summary>
        System.Drawing.Color LevelOneColor = System.Drawing.Color.FromArgb(143, 176, 229);
        System.Drawing.Color LevelTwoColor = System.Drawing.Color.FromArgb(201, 217, 243);
        System.Drawing.Color LevelThreeColor = System.Drawing.Color.FromArgb(231, 238, 248);
        System.Drawing.Color LevelFourColor = System.Drawing.Color.FromArgb(232, 230, 231);
        System.Drawing.Color LevelFiveColor = System.Drawing.Color.FromArgb(250, 252, 213);
        #endregion 空间颜色
        /// <summary>
        /// This point size is shared by the content font and the header font. Changing it alters
        /// every data, order and header cell, but not the 28-point caption font.
        /// </summary>
        private const int fontsize = 12;
        /// <summary>
        /// ExportExcelReport sets this path and createTableCaption reads it. The caption picture
        /// therefore comes from whatever the most recent export set, not from a parameter.
        /// </summary>
        public static string InstallPath = "";
        #region Excel报表样式 - 静态对象共享赋值
        ///标题字体
        private static IFont fontCaption = null;
        ///默认字体
        private static IFont fontContent = null;
        ///表格头字体
        private static IFont fontSheetHead = null;

        ///标题样式
        private static ICellStyle CaptiongStyle = null;
        ///表格头样式
        private static ICellStyle SheetHeadStyle = null;
        ///区域标题样式
        private static ICellStyle AreaLeftStyle = null;        
        ///非标行样式
        private static ICellStyle ErrorStyle = null;
        ///默认样式
        private static ICellStyle Style = null;
        ///数值样式-默认
        private static ICellStyle ValueStyle = null;
        ///数值样式-小数2
        private static ICellStyle ValueStyle2 = null;
        ///数值样式-小数4
        private static ICellStyle ValueStyle4 = null;
        ///价格样式-默认
        private static ICellStyle PriceStyle = null;
        ///价格样式-小数2
        private static ICellStyle PriceStyle2 = null;
        ///价格样式-小数4
        private static ICellStyle PriceStyle4 = null;
        /// <summary>
        /// 列数量
        /// </summary>
        public static int ColCount = 15;
        #endregion Excel报表样式 - 静态对象共享赋值


        #region 复合组件Excel报表相关 - 方法
        /// <summary>
        /// 生成导出Excel格式报价单报表
        /// </summary>
        /// <param name="sceneBom"> 数据模型 场景Bom</param>
        /// <param name="reportList"> 数据模型 报表元素生成数据list</param> 
        /// <param name="orderInfo">报价单基本信息</param>
        /// <param name="type">1零售报价单 2员工报价单</param>
        public static void ExportExcelReport(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo, string type, string install)
        {
            try
            {
                // The title picture path is built from the install folder plus title.png before
                // any sheet exists. If that file is missing, createTableCaption simply leaves the
                // title row without a picture.
                ExcelTemplateApi3.InstallPath = Path.Combine(install, "title.png");
                // Only the exact string "1" selects the retail layout, which adds the supply-price
                // sheet. Every other value, including null, selects the two-sheet staff layout.
                if (type == "1")
                {
                    creatExcelOfferSTemplate(sceneBom, reportList, orderInfo);
                }
                else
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
        /// 处理Bom数据 零售版本
        /// </summary>
        /// <param name="scenBom">场景bom数据</param>
        /// <param name="modelList">处理之后的数据集合</param>
        public static void DealWidthSceneBOMProducts(SceneBOM scenBom, List<ReportDataModel> modelList)
        {
            // A null BOM or a null group list skips only the compose pass. The goods pass below
            // has its own null checks, and goods rows are appended after every compose row.
            if (scenBom != null && scenBom.ComposeGroupList != null)
            {
                foreach (var compose in scenBom.ComposeGroupList)
                {
                    // BigClass "1" selects the rolled-up path. That path adds one summed line per
                    // compose group and lists the children with ptype "1", so board and door
                    // children are tagged type 2. Any other BigClass lists each node at its own
                    // price.
                    if (compose.BigClass == "1")
                    {
                        compose.ParentNode = scenBom;
                        DealWidthComposeGroupProducts2(compose, modelList);
                    }
                    else
                    {
                        compose.ParentNode = scenBom;
                        DealWidthComposeGroupProducts(compose, modelList);
                    }

                }
            }
            // Finished goods sit one level down, in GoodList.GoodList. DealWidthGoodProduct drops
            // entries without a name, without a part number, or not marked for the report.
            if (scenBom != null && scenBom.GoodList != null && scenBom.GoodList.GoodList != null)
            {
                foreach (var goods in scenBom.GoodList.GoodList)
                {
                    DealWidthGoodProduct(goods, modelList);
                }
            }
        }

        /// <summary>
        ///  处理柜体数据 零售Excel版本
        /// </summary>
        /// <param name="compose">柜体 数据模型类</param>
        /// <param name="modelList">数据集合</param>
        public static void DealWidthComposeGroupProducts2(ComposeGroup compose, List<ReportDataModel> modelList)
        {
            {
                // This rolled-up line is added even when compose.IsReport is not "1". Count,
                // Discount and TotalAmounts are fixed at 1, AddFeeRate and ProcessFee at 0, and
                // Price starts at 0. In the per-piece branch of createTableData the line's amount
                // therefore equals the Price summed below.
                ReportDataModel data = new ReportDataModel();
                // Type "1" marks the rolled-up line. createExcelSheetCustom shows it on the 零售报价
                // sheet and skips it on both detail sheets.
                data.OutPutType = "1";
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
                // The fixed price type 橱柜 with sort key 999 gathers every rolled-up line into one
                // area block. Blocks are ordered by PriceTypeSort, so types with keys such as 1 or
                // 5 print before this block.
                data.B_PriceType = "橱柜";
                data.PriceTypeSort = 999;
                data.Name = compose.Name;
                data.LinkCode = compose.LinkCode;
                data.BaseName = compose.BaseName;
                data.ColorName = compose.ColorName;
                // Height goes into Length and Depth into Thick. createTableData writes Width to
                // column E (宽), Length to F (高) and Thick to G (深).
                data.Length = compose.Height;
                data.Width = compose.Width;
                data.Thick = compose.Depth;
                data.TotalArea = 0;
                data.UnitName = "套";
                data.Count = 1;
                data.Price = 0;
                data.FactoryPrice = 0;
                data.Discount = 1;
                data.TotalAmounts = 1;
                data.SplitName = compose.SplitName;
                data.CountMode = compose.CountMode;
                data.NoStandRate = 1;
                data.ProcessFee = 0;
                data.MinAmount = 1;
                data.AddFeeRate = 0;
                data.TotalPrice = 0;

                // Drawer front panels (ObjType 门板) are priced into the rolled-up line here. Every
                // priced item in these loops follows one rule: take TotalAmounts, raise it to
                // MinAmount when CountMode is 按面积计算, multiply by CustomerPrice (SealsPrice when
                // CustomerPrice is 0), then multiply by 1 + AddFeeRate/100. Example: 0.8 m² with a
                // minimum of 1, no customer price, sales price 300 and AddFeeRate 0 gives 1 × 300
                // × 1 = 300.
                List<SingleGroup> drawTypeList = compose.SingleGroupList.Where(a => a.GoodsType == "抽屉").ToList();
                if (drawTypeList.Count > 0)
                {
                    foreach (var drawer in drawTypeList)
                    {
                        var drawerPanel = drawer.ObjectList.Where(a => a.ObjType == "门板").ToList();
                        foreach (var objDraw in drawerPanel)
                        {
                            if (objDraw.IsReport == "1")
                            {
                                double totalAmounts = Convert.ToDouble(objDraw.TotalAmounts);
                                if (objDraw.CountMode == "按面积计算")
                                {
                                    double mintamont = Convert.ToDouble(objDraw.MinAmount);
                                    totalAmounts = totalAmounts < mintamont ? mintamont : totalAmounts;
                                }
                                double price = totalAmounts * Convert.ToDouble(objDraw.CustomerPrice == 0 ? objDraw.SealsPrice : objDraw.CustomerPrice) * (1 + objDraw.AddFeeRate / 100);
                                // The factory total uses the same amount and add-fee factor but
                                // has no fallback price. createTableData shows this sum only on
                                // the 供货报价明细 sheet.
                                double factoryPrcie = totalAmounts * Convert.ToDouble(objDraw.FactoryPrice) * (1 + objDraw.AddFeeRate / 100);
                                data.Price += price;
                                data.FactoryPrice += factoryPrcie;
                            }
                        }
                    }
                }

                // Any single whose GoodsType contains 门 is taken here. Its own price is added when
                // it is reported, and so are the prices of its reported objects whose ObjType
                // lacks 五金. Hardware objects stay out of this loop.
                var doorTypeList = compose.SingleGroupList.Where(a => a.GoodsType.Contains("门")).ToList();
                if (doorTypeList.Count > 0)
                {
                    foreach (var mendan in doorTypeList)
                    {
                        // Only the door single's own price depends on its IsReport flag. Its
                        // objects are scanned whether or not the door itself is reported, and each
                        // object is checked on its own flag.
                        if (mendan.IsReport == "1")
                        {
                            double totalAmounts = Convert.ToDouble(mendan.TotalAmounts);
                            if (mendan.CountMode == "按面积计算")
                            {
                                double mintamont = Convert.ToDouble(mendan.MinAmount);
                                totalAmounts = totalAmounts < mintamont ? mintamont : totalAmounts;
                            }
                            double price = totalAmounts * Convert.ToDouble(mendan.CustomerPrice == 0 ? mendan.SealsPrice : mendan.CustomerPrice) * (1 + mendan.AddFeeRate / 100);
                            double factoryPrcie = totalAmounts * Convert.ToDouble(mendan.FactoryPrice) * (1 + mendan.AddFeeRate / 100);
                            data.Price += price;
                            data.FactoryPrice += factoryPrcie;
                        }

                        var objContainer = mendan.ObjectList.Where(a => !a.ObjType.Contains("五金")).ToList();
                        foreach (var objDoor in objContainer)
                        {
                            if (objDoor.IsReport == "1")
                            {
                                double totalAmounts = Convert.ToDouble(objDoor.TotalAmounts);
                                if (objDoor.CountMode == "按面积计算")
                                {
                                    double mintamont = Convert.ToDouble(objDoor.MinAmount);
                                    totalAmounts = totalAmounts < mintamont ? mintamont : totalAmounts;
                                }
                                double price = totalAmounts * Convert.ToDouble(objDoor.CustomerPrice == 0 ? objDoor.SealsPrice : objDoor.CustomerPrice) * (1 + objDoor.AddFeeRate / 100);
                                double factoryPrcie = totalAmounts * Convert.ToDouble(objDoor.FactoryPrice) * (1 + objDoor.AddFeeRate / 100);
                                data.Price += price;
                                data.FactoryPrice += factoryPrcie;
                            }
                        }
                    }
                }

                // Singles with an empty B_PriceType would get no area block, because
                // createExcelSheetCustom only builds blocks for non-empty types. Their price is
                // therefore folded into the rolled-up line here.
                foreach (var single in compose.SingleGroupList)
                {
                    if (single.B_PriceType == "" && single.IsReport == "1")
                    {
                        double totalAmounts = Convert.ToDouble(single.TotalAmounts);
                        if (single.CountMode == "按面积计算")
                        {
                            double mintamont = Convert.ToDouble(single.MinAmount);
                            totalAmounts = totalAmounts < mintamont ? mintamont : totalAmounts;
                        }
                        double price = totalAmounts * Convert.ToDouble(single.CustomerPrice == 0 ? single.SealsPrice : single.CustomerPrice) * (1 + single.AddFeeRate / 100);
                        double factoryPrcie = totalAmounts * Convert.ToDouble(single.FactoryPrice) * (1 + single.AddFeeRate / 100);
                        data.Price += price;
                        data.FactoryPrice += factoryPrcie;
                    }

                    // Board parts not already counted above also go into the rolled-up line. Their own
                    // rows are marked type 2 and hidden on the summary sheet.
                    var objList = single.ObjectList.Where(a => a.IsReport == "1" && a.B_PriceType == "板材"
                        && !(single.GoodsType.Contains("门") && !a.ObjType.Contains("五金"))
                        && !(single.GoodsType == "抽屉" && a.ObjType == "门板")).ToList();
                    if (objList.Count > 0)
                    {
                        foreach (var obj in objList)
                        {
                            double totalAmounts = Convert.ToDouble(obj.TotalAmounts);
                            if (obj.CountMode == "按面积计算")
                            {
                                double mintamont = Convert.ToDouble(obj.MinAmount);
                                totalAmounts = totalAmounts < mintamont ? mintamont : totalAmounts;
                            }
                            double price = totalAmounts * Convert.ToDouble(obj.CustomerPrice == 0 ? obj.SealsPrice : obj.CustomerPrice) * (1 + obj.AddFeeRate / 100);
                            double factoryPrcie = totalAmounts * Convert.ToDouble(obj.FactoryPrice) * (1 + obj.AddFeeRate / 100);
                            data.Price += price;
                            data.FactoryPrice += factoryPrcie;
                        }
                    }
                    
                }
                // The rolled-up line is added before the walk over its children. The walk passes
                // ptype "1", so board and door children are written as type 2 and shown only on
                // the detail sheets, apart from the 五金 block.
                modelList.Add(data);

                foreach (var single in compose.SingleGroupList)
                {
                    // ParentNode must be set before the call. DealWidthObjectProducts,
                    // DealWidthFaceProducts and DealWidthBoxProducts read single.ParentNode to
                    // fill ComposeGroup.
                    single.ParentNode = compose;
                    DealWidthSingleGroupProducts(single, modelList, compose, "1");
                }

            }

        }

        /// <summary>
        ///  处理柜体数据 Excel版本
        /// </summary>
        /// <param name="compose">柜体 数据模型类</param>
        /// <param name="modelList">数据集合</param>
        public static void DealWidthComposeGroupProducts(ComposeGroup compose, List<ReportDataModel> modelList)
        {
            // Only the compose line itself depends on IsReport. Its singles are walked below in
            // any case, so an unreported compose group can still contribute child rows.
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
                // Here the price type and sort key come from the compose group itself, so the line
                // lands in the block of its own B_PriceType. An empty type keeps the line off
                // every sheet, since no block is built for it.
                data.B_PriceType = compose.B_PriceType;
                data.PriceTypeSort = compose.PriceTypeSort;
                data.Name = compose.Name;
                data.LinkCode = compose.LinkCode;
                data.BaseName = compose.BaseName;
                data.ColorName = compose.ColorName;
                data.Length = compose.Height;
                data.Width = compose.Width;
                data.Thick = compose.Depth;
                data.TotalArea = 0;
                data.UnitName = compose.UnitName;
                data.Count = 1;
                // A CustomerPrice of 0 falls back to SealsPrice. Every node type in this file
                // resolves its price by the same rule.
                data.Price = compose.CustomerPrice == 0 ? compose.SealsPrice : compose.CustomerPrice;
                data.FactoryPrice = compose.FactoryPrice;
                // DiscountRate is copied as is, so a 0 stays 0 here. createTableData prints 0 as
                // 1, while singles, parts, faces, boxes and goods already turn 0 into 1 at this
                // stage.
                data.Discount = compose.DiscountRate;
                data.TotalAmounts = compose.TotalAmounts == null || compose.TotalAmounts == "" ? 0 : Convert.ToDouble(compose.TotalAmounts);
                data.SplitName = compose.SplitName;
                data.CountMode = compose.CountMode;
                data.NoStandRate = 1;
                data.ProcessFee = compose.ProcessFee;
                data.MinAmount = compose.MinAmount;
                data.AddFeeRate = compose.AddFeeRate;
                data.TotalPrice = 0;
                modelList.Add(data);
            }

            foreach (var single in compose.SingleGroupList)
            {
                single.ParentNode = compose;
                // The default ptype "0" applies here, so no child of a non-rolled-up compose group
                // is tagged type 2, except faces and any boxes its callers mark.
                DealWidthSingleGroupProducts(single, modelList, compose);
            }
        }

        /// <summary>
        /// 处理组件数据
        /// </summary>
        /// <param name="single">组件数据 数据模型类</param>
        /// <param name="modelList">数据结合</param>
        /// <param name="compose">柜体</param>
        public static void DealWidthSingleGroupProducts(SingleGroup single, List<ReportDataModel> modelList, ComposeGroup compose, string ptype = "0")
        {
            // Only the single's own row depends on IsReport. Its drawer box and its objects are
            // still visited below, each gated by its own flag.
            if (single.IsReport == "1")
            {
                ReportDataModel data = new ReportDataModel();
                // Under ptype "1", a board single or any single whose GoodsType contains 门 becomes
                // type 2, because the rolled-up line already includes its price. Example: a door
                // single under a BigClass "1" compose group is type 2, and the same single
                // elsewhere is type 0. GoodsType must be non-null, since Contains is called on it.
                if (ptype == "1" && (single.B_PriceType == "板材" || single.GoodsType.Contains("门")))
                {
                    data.OutPutType = "2";
                }
                else
                {
                    data.OutPutType = "0";
                }
                data.SingleGroup = single;
                data.ComposeGroup = compose;
                data.ComposeId = null;
                data.GroupID = null;
                data.SingleId = single.NodeID;
                // On child rows ParentId holds the compose ID and SingleId the single's node ID.
                // ComposeId and GroupID are set only on compose rows.
                data.ParentId = compose.ID;
                data.NodeType = "组件";
                data.GoodsType = single.GoodsType;
                data.SubType = single.SubType;
                data.ObjType = null;
                data.DataClass = single.DataClass;
                data.B_PriceType = single.B_PriceType;
                data.PriceTypeSort = single.PriceTypeSort;
                data.Name = single.Name;
                data.LinkCode = single.LinkCode;
                data.BaseName = single.BaseName;
                data.ColorName = single.ColorName;
                data.Length = single.Height;
                data.Width = single.Width;
                data.Thick = single.Depth;
                data.TotalArea = 0;
                data.UnitName = single.UnitName;
                data.Count = 1;
                data.Price = single.CustomerPrice == 0 ? single.SealsPrice : single.CustomerPrice;
                data.FactoryPrice = single.FactoryPrice;
                data.TotalAmounts = single.TotalAmounts == null || single.TotalAmounts == "" ? 0 : Convert.ToDouble(single.TotalAmounts);
                // A DiscountRate of 0 is read as a factor of 1. The discount column and the amount
                // formula then leave the price unchanged.
                data.Discount = single.DiscountRate == 0 ? 1 : single.DiscountRate;
                data.NoStandRate = 1;
                data.SplitName = single.SplitName;
                data.CountMode = single.CountMode;
                data.ProcessFee = single.ProcessFee;
                data.MinAmount = single.MinAmount;
                data.AddFeeRate = single.AddFeeRate;
                data.TotalPrice = 0;
                modelList.Add(data);
            }
            // A Box is listed only when GoodsType is exactly 抽屉 and the box is reported. A type
            // that merely contains 抽屉 skips this branch, although DealWidthObjectProducts uses
            // Contains for its drawer test.
            if (single.GoodsType == "抽屉")
            {
                if (single.Box != null && single.Box.IsReport == "1")
                {
                    single.Box.ParentNode = single;
                    DealWidthBoxProducts(single.Box, modelList, single, ptype);
                }
            }

            // Each object gets its back-link before the call, so ParentNode is set even for
            // objects that are not reported and produce no row.
            foreach (var obj in single.ObjectList)
            {
                obj.ParentNode = single;
                DealWidthObjectProducts(obj, modelList, single, ptype);
            }
        }

        /// <summary>
        /// 处理生产部件数据 Excel版本
        /// </summary>
        /// <param name="obj">部件 数据模型</param>
        /// <param name="modelList">数据集合</param>
        /// <param name="single">组件</param>
        public static void DealWidthObjectProducts(OObject obj, List<ReportDataModel> modelList, SingleGroup single, string ptype = "0")
        {
            if (obj.IsReport == "1")
            {
                ReportDataModel data = new ReportDataModel();
                // Under ptype "1", a part becomes type 2 in any of three cases: it is board, its
                // single's GoodsType contains 门, or its single is a drawer type and its PriceType
                // contains 门. Only PriceType is null-checked, so B_PriceType and GoodsType must be
                // non-null here.
                if (ptype == "1" && ((obj.B_PriceType == "板材" || single.GoodsType.Contains("门"))
                    || (single.GoodsType.Contains("抽屉") && obj.PriceType != null && obj.PriceType.Contains("门"))))
                {
                    data.OutPutType = "2";
                }
                else
                {
                    data.OutPutType = "0";
                }

                // ComposeGroup is taken from single.ParentNode, which both walkers set just before
                // they reach this method. A direct call must set that link first.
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
                data.B_PriceType = obj.B_PriceType;
                data.PriceTypeSort = obj.PriceTypeSort;
                data.Name = obj.Name;
                data.OClass = obj.Oclass;
                data.LinkCode = obj.LinkCode;
                data.BaseName = obj.Material == null ? "" : obj.Material.BaseName;
                data.ColorName = obj.Material == null ? "" : obj.Material.ColorName;
                // A non-empty VarList is read positionally as Length, Width and Thick, so it must
                // hold at least three entries. A null or empty list leaves the three dimensions
                // unset.
                if (obj.VarList != null && obj.VarList.Count > 0)
                {
                    data.Length = obj.VarList[0].Value;
                    data.Width = obj.VarList[1].Value;
                    data.Thick = obj.VarList[2].Value;
                }
                data.TotalArea = 0;
                data.UnitName = obj.UnitName;
                // A null or empty Count means one piece. Other text must parse as a number, for
                // example "4" gives 4.
                data.Count = Convert.ToDouble(obj.Count == null || obj.Count == "" ? "1" : obj.Count);
                data.Price = obj.CustomerPrice == 0 ? obj.SealsPrice : obj.CustomerPrice;
                data.FactoryPrice = obj.FactoryPrice;
                data.TotalAmounts = obj.TotalAmounts == null || obj.TotalAmounts == "" ? 0 : Convert.ToDouble(obj.TotalAmounts);
                data.Discount = obj.DiscountRate == 0 ? 1 : obj.DiscountRate;
                data.NoStandRate = 1;
                data.SplitName = obj.SplitName;
                data.CountMode = obj.CountMode;
                data.ProcessFee = obj.ProcessFee;
                data.MinAmount = obj.MinAmount;
                data.AddFeeRate = obj.AddFeeRate;
                // Only part rows carry PriceMemo. It fills the remark column and is also one of
                // the keys CreateCompareData matches on, so parts with different memos never
                // merge.
                data.PriceMemo = obj.PriceMemo;
                data.TotalPrice = 0;
                modelList.Add(data);
            }
        }

        /// <summary>
        /// 处理板材商品数据
        /// </summary>
        /// <param name="face">板材 数据模型</param>
        /// <param name="modelList">数据集合</param>
        /// <param name="single">组件 数据模型</param>
        public static void DealWidthFaceProducts(Face face, List<ReportDataModel> modelList, SingleGroup single, string ptype = "0")
        {
            if (face.IsReport == "1")
            {
                ReportDataModel data = new ReportDataModel();
                // Face rows are type 2 whatever ptype holds. On the 零售报价 sheet they therefore
                // appear only inside the 五金 block.
                data.OutPutType = "2";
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
                data.B_PriceType = face.B_PriceType;
                data.PriceTypeSort = face.PriceTypeSort;
                data.Name = face.Name;
                data.OClass = null;
                data.LinkCode = null;
                data.BaseName = face.BaseName;
                data.ColorName = face.ColorName;
                data.Length = face.Height;
                data.Width = face.Width;
                data.Thick = face.Depth;
                data.TotalArea = 0;
                data.UnitName = face.UnitName;
                data.Count = 1;
                data.Price = face.CustomerPrice == 0 ? face.SealsPrice : face.CustomerPrice;
                data.FactoryPrice = face.FactoryPrice;
                data.TotalAmounts = face.TotalAmounts == null || face.TotalAmounts == "" ? 0 : Convert.ToDouble(face.TotalAmounts);
                data.Discount = face.DiscountRate == 0 ? 1 : face.DiscountRate;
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
        /// 处理抽屉盒数据
        /// </summary>
        /// <param name="box">盒子 数据模型</param>
        /// <param name="modelList">数据集合</param>
        /// <param name="single">组件 数据模型</param>
        public static void DealWidthBoxProducts(DataModel.DocumentStructModel.Box box, List<ReportDataModel> modelList, SingleGroup single, string ptype = "0")
        {
            if (box.IsReport == "1")
            {
                ReportDataModel data = new ReportDataModel();
                // Without ptype "1" this method assigns no OutPutType. Any later filtering then
                // depends only on what ReportDataModel starts with.
                if (ptype == "1")
                {
                    data.OutPutType = "2";
                }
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
                data.B_PriceType = box.B_PriceType;
                data.PriceTypeSort = box.PriceTypeSort;
                data.Name = box.Name;
                data.OClass = null;
                data.LinkCode = null;
                data.BaseName = box.BaseName;
                data.ColorName = box.ColorName;
                data.Length = box.Height;
                data.Width = box.Width;
                data.Thick = box.Depth;
                data.TotalArea = 0;
                data.UnitName = box.UnitName;
                data.Count = 1;
                data.Price = box.CustomerPrice == 0 ? box.SealsPrice : box.CustomerPrice;
                // The add-fee percentage is applied when the price cell is written.
                data.FactoryPrice = box.FactoryPrice;
                data.TotalAmounts = box.TotalAmounts == null || box.TotalAmounts == "" ? 0 : Convert.ToDouble(box.TotalAmounts);
                data.Discount = box.DiscountRate == 0 ? 1 : box.DiscountRate;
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
        /// 处理成品配件数据，并添加到传入集合
        /// </summary>
        /// <param name="goods">成品配件 数据模型</param>
        /// <param name="modelList">数据集合</param>
        public static void DealWidthGoodProduct(GoodsData goods, List<ReportDataModel> modelList)
        {
            // A good is dropped when its name or part number is null or empty, or when IsReport is
            // anything but "1". Such goods produce no row and no price.
            if (goods.PartsName == null || goods.PartsNumber == null || goods.PartsName == "" || goods.PartsNumber == "" || goods.IsReport != "1")
            {
                return;
            }
            ReportDataModel data = new ReportDataModel();
            data.ComposeId = null;
            data.GroupID = null;
            data.SingleId = null;
            data.ParentId = null;
            // Goods are filed as top-level 柜体 nodes with GoodsType and SubType set to 成品配饰 and
            // every ID left null. LinkCode carries the part number, so createTableData prints it
            // as the model for non-board types.
            data.NodeType = "柜体";
            data.GoodsType = "成品配饰";
            data.SubType = "成品配饰";
            data.ObjType = null;
            data.Name = goods.PartsName;
            data.DataClass = goods.DataClass;
            data.B_PriceType = goods.B_PriceType;
            data.PriceTypeSort = goods.PriceTypeSort;
            data.LinkCode = goods.PartsNumber;
            // Count is added onto the model's starting value rather than assigned. A missing count
            // text counts as "1".
            data.Count += Convert.ToDouble(goods.Count == null || goods.Count == "" ? "1" : goods.Count);
            if (goods.Size != null && goods.Size != "")
            {
                // Size is split on '*' into length, width and thickness. For example "600*400*18"
                // gives 600, 400 and 18. Any other number of parts, such as "600*400", leaves the
                // dimensions unset.
                string[] array = goods.Size.Split('*');
                if (array.Length == 3)
                {
                    data.Length = array[0];
                    data.Width = array[1];
                    data.Thick = array[2];
                }
            }
            data.UnitName = goods.UnitName;
            data.Price = goods.CustomerPrice == 0 ? goods.SealsPrice : goods.CustomerPrice;
            data.FactoryPrice = goods.FactoryPrice;
            data.TotalAmounts = goods.TotalAmounts == null || goods.TotalAmounts == "" ? 0 : Convert.ToDouble(goods.TotalAmounts);
            data.Discount = goods.DiscountRate == 0 ? 1 : goods.DiscountRate;
            data.SplitName = goods.SplitName;
            data.CountMode = goods.CountMode;
            data.NoStandRate = 1;
            data.ProcessFee = goods.ProcessFee;
            data.MinAmount = goods.MinAmount;
            data.AddFeeRate = goods.AddFeeRate;
            modelList.Add(data);
        }

        #endregion 复合组件Excel报表相关 - 方法

        #region 创建EXCEL报表 - 方法
        /// <summary>
        /// 生成 导出报价单 模板
        /// </summary>
        public static void creatExcelOfferSTemplate(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            //创建一个Excel工作簿
            IWorkbook workbook = new HSSFWorkbook();
            //创建一个Excel Sheet
            ISheet sheet = workbook.CreateSheet("零售报价");
            // All three sheets are built from the same list. createExcelSheetCustom selects rows
            // and the price column by sheet name, so these names are part of the logic. 零售报价 hides
            // type 2 rows outside 五金, the other two hide type 1 rows, and only 供货报价明细 prints
            // factory prices.
            ISheet sheet2 = workbook.CreateSheet("零售报价明细");
            ISheet sheet3 = workbook.CreateSheet("供货报价明细");
            FileStream file = null;
            //初始化基本样式
            initSheetFonts(workbook);
            // initSheetFonts runs just above, outside the try. Every row writer reads the static
            // styles it creates, and those styles must belong to this workbook before any cell is
            // styled.
            try
            {
                sheet.DisplayGridlines = false;
                createExcelSheetCustom(sheet, sceneBom, reportList, orderInfo);
                sheet2.DisplayGridlines = false;
                createExcelSheetCustom(sheet2, sceneBom, reportList, orderInfo);
                sheet3.DisplayGridlines = false;
                createExcelSheetCustom(sheet3, sceneBom, reportList, orderInfo);
                //页脚
                SetFooter(sheet);
                // Only the summary sheet and the supply sheet get the page footer. The 零售报价明细
                // sheet prints without one.
                SetFooter(sheet3);

                // The output path is fixed, so each export replaces the last file. CreateDirectory
                // does nothing when the folder exists, and FileMode.Create truncates an existing
                // file.
                string fileNames = Path.Combine(Application.StartupPath, "excel", "定制家居报价.xls");
                Directory.CreateDirectory(Path.GetDirectoryName(fileNames));
                //保存工作簿
                file = new FileStream(fileNames, FileMode.Create);
                workbook.Write(file);
            }
            catch (Exception e)
            {
                throw (e);
            }
            finally
            {
                // The stream is closed before the workbook is disposed, and both steps run even
                // when building or writing throws. file stays null when the failure comes before
                // the stream opens.
                if (file != null)
                {
                    file.Close();
                }
                if (workbook != null)
                {
                    //释放资源
                    workbook.Dispose();
                }
            }
        }

        /// <summary>
        /// 生成 导出报价单 模板
        /// </summary>
        public static void createExcelOfferSTemplateStaff(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            //创建一个Excel工作簿
            IWorkbook workbook = new HSSFWorkbook();
            //创建一个Excel Sheet
            ISheet sheet = workbook.CreateSheet("零售报价");
            // The staff workbook has no 供货报价明细 sheet. createTableData uses factory prices only for
            // that sheet name, so this workbook shows retail prices only.
            ISheet sheet2 = workbook.CreateSheet("零售报价明细");
            sheet.DisplayGridlines = false;
            sheet2.DisplayGridlines = false;
            FileStream file = null;
            //初始化基本样式
            initSheetFonts(workbook);
            try
            {
                sheet.DisplayGridlines = false;
                createExcelSheetCustom(sheet, sceneBom, reportList, orderInfo);
                sheet2.DisplayGridlines = false;
                createExcelSheetCustom(sheet2, sceneBom, reportList, orderInfo);
                //页脚
                SetFooter(sheet);

                // Staff and retail exports write the same file name, so the most recent export of
                // either kind is the one left on disk.
                string fileNames = Path.Combine(Application.StartupPath, "excel", "定制家居报价.xls");
                Directory.CreateDirectory(Path.GetDirectoryName(fileNames));
                //保存工作簿
                file = new FileStream(fileNames, FileMode.Create);
                workbook.Write(file);
            }
            catch (Exception e)
            {
                throw (e);
            }
            finally
            {
                if (file != null)
                {
                    file.Close();
                }
                if (workbook != null)
                {
                    //释放资源
                    workbook.Dispose();
                }
            }
        }

        /// <summary>
        /// 创建Excel报价标准报表 - 零售样式2015-12-14 14:28:36
        /// </summary>
        /// <param name="sheet">EXCEL工作薄 - Sheet</param>
        /// <param name="sceneBom">数据模型 场景Bom</param>
        /// <param name="reportList">数据模型 报表元素生成数据list</param> 
        /// <param name="orderInfo">报价单基本信息</param>
        private static void createExcelSheetCustom(ISheet sheet, SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            try
            {
                // Column widths are in 1/256 of a character. Column 0 is first set to 2 × 256, two
                // characters wide, but createDataTableHeadRow later resets it to 2.5 × 1024 = 2560
                // units, which is ten characters.
                sheet.DefaultColumnWidth = (10);
                sheet.SetColumnWidth(0, (int)(2 * 256));
                // The writers must run in this order. The caption is row 0, the order info rows 1
                // to 5, the headers rows 6 and 7, and blocks start at row 8, which is Excel row 9.
                // createComposesubtotalRow's SUM starts at N9 and relies on this layout.
                createTableCaption(sheet);
                createTableTheOrder(sheet, orderInfo);
                createDataTableHeadRow(sheet);
                // The list holds one entry per non-empty price type, in order of PriceTypeSort.
                // Distinct keeps the first occurrence, so a type seen with several sort keys takes
                // its smallest key's place. Rows with a null or empty type never reach any sheet.
                var typelist = reportList.Where(a => a.B_PriceType != null && a.B_PriceType != "").OrderBy(a => a.PriceTypeSort).Select(a => a.B_PriceType).Distinct().ToList();
                foreach (var priceType in typelist)
                {
                    if (priceType == null)
                    {
                        continue;
                    }
                    List<ReportDataModel> dataList = reportList.Where(a => a.B_PriceType == priceType).ToList();
                    if (dataList.Count == 0)
                    {
                        continue;
                    }
                    // startIndex is the zero-based row of the block's title.
                    // createProductsubtotalRow turns it into the first Excel row of its SUM.
                    int startIndex = sheet.LastRowNum + 1;
                    IRow row = sheet.CreateRow(startIndex);
                    createTableDesignArea(row, priceType);
                    int index = 1;
                    List<ReportDataModel> dataList2 = new List<ReportDataModel>();
                    // Rows are merged per block before the sheet filter runs. OutPutType is one of
                    // the match keys, so type 1 and type 2 rows never merge with type 0 rows.
                    CreateCompareData(dataList, dataList2);
                    foreach (var data in dataList2)
                    {
                        // On 零售报价, type 2 rows are skipped except in the 五金 block. On the detail
                        // sheets, type 1 rolled-up lines are skipped. Example: a type 2 hinge in
                        // the 五金 block prints on all sheets, while a type 2 door panel prints only
                        // on the detail sheets.
                        if (sheet.SheetName == "零售报价" && priceType != "五金" && data.OutPutType == "2")
                        {
                            continue;
                        }
                        else if (sheet.SheetName != "零售报价" && data.OutPutType == "1")
                        {
                            continue;
                        }
                        // The row is created at LastRowNum + 1 just before createTableData.
                        // createTableData relies on LastRowNum being this row when it builds its
                        // formula references.
                        IRow tableRow = sheet.CreateRow(sheet.LastRowNum + 1);
                        createTableData(tableRow, data, index);
                        // Serial numbers restart at 1 in every block and count only rows written
                        // to this sheet. The same item can carry different numbers on different
                        // sheets.
                        index++;
                    }
                    // The subtotal is added even when every row of the block was skipped. Its SUM
                    // then covers only the title row and yields 0.
                    createProductsubtotalRow(sheet, 0, startIndex);
                }
                // The grand total follows the last block. Its formula divides by two because the N
                // column it sums holds both the item amounts and the block subtotals.
                createComposesubtotalRow(sheet);
                createTableReportTail(sheet, orderInfo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion 创建EXCEL报表 - 方法

        #region 基本样式 - 方法
        /// <summary>
        /// 创建设计区域
        /// </summary>
        /// <param name="row">数据行</param>
        /// <param name="designArea">设计区域名称</param>
        public static void createTableDesignArea(IRow row, string designArea)
        {
            try
            {
                // An area title row fills all ColCount cells with the bold left-aligned style, so
                // borders run across the full width before the merge joins them.
                row.HeightInPoints = 23;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                    cell.CellStyle = AreaLeftStyle;
                }
                ICell titleCell = row.GetCell(0);
                titleCell.SetCellValue(designArea);
                // LastRowNum equals this row only because the caller has just created it at
                // LastRowNum + 1. AddMergedRegionUnsafe skips NPOI's overlap checks, so the ranges
                // these writers add must never overlap.
                int lastRow = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(lastRow, lastRow, 0, ColCount - 1));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 创建 表格 数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="ofsData"></param>
        public static void createTableData(IRow row, ReportDataModel ofsData, int index)
        {
            try
            {
                row.HeightInPoints = 23;
                
                bool isError = false;
                ICell indexCell = row.CreateCell(0);// 序号
                indexCell.CellStyle = Style;
                indexCell.SetCellValue(index);

                ICell proCell = row.CreateCell(1);// 名称
                proCell.CellStyle = Style;
                proCell.SetCellValue(ofsData.Name);

                #region // 没有型号的获取编码
                ICell modelCell = row.CreateCell(2);// 型号
                modelCell.CellStyle = Style;
                // B_PriceType is non-null here because createExcelSheetCustom passes only rows
                // from non-empty price types. Board and cabinet rows show BaseName, and all other
                // types show LinkCode.
                if(ofsData.B_PriceType.Contains("板材") || ofsData.B_PriceType.Contains("柜体"))
                {
                    modelCell.SetCellValue(ofsData.BaseName);
                }
                else
                {
                    modelCell.SetCellValue(ofsData.LinkCode);
                }
                #endregion

                ICell colorCell = row.CreateCell(3);// 花色
                colorCell.CellStyle = Style;
                colorCell.SetCellValue(ofsData.ColorName);

                ICell w1Cell = row.CreateCell(4);// 规格 - 宽
                w1Cell.CellStyle = Style;
                ICell h1Cell = row.CreateCell(5);// 规格 - 高
                h1Cell.CellStyle = Style;
                ICell d1Cell = row.CreateCell(6);// 规格 - 深
                d1Cell.CellStyle = Style;
                #region 尺寸赋值
                // DealWidthFloat trims trailing zeros, for example "600.50" becomes "600.5". A
                // trimmed result of "0" is shown as an empty cell below, and non-numeric or null
                // text also comes out empty.
                string width = DealWidthFloat(ofsData.Width);
                string length = DealWidthFloat(ofsData.Length);
                string thick = DealWidthFloat(ofsData.Thick);
                SpecDataModel specModel = null;
                // For the 1、柜身基本配置 type, Length, Width and Thick go through float.Parse, which
                // throws on null or non-numeric text. Other types go through orderSpecSize, which
                // treats empty strings as 0.
                if (ofsData.B_PriceType == "1、柜身基本配置")
                {
                    specModel = new SpecDataModel(float.Parse(ofsData.Length), float.Parse(ofsData.Width), float.Parse(ofsData.Thick));
                }
                else
                {
                    specModel = orderSpecSize(ofsData.Length, ofsData.Width, ofsData.Thick);
                }
                w1Cell.SetCellValue(width == "0" ? "" : width);
                h1Cell.SetCellValue(length == "0" ? "" : length);
                d1Cell.SetCellValue(thick == "0" ? "" : thick);
                #endregion

                ICell unitCell = row.CreateCell(7);// 单位
                unitCell.CellStyle = Style;
                unitCell.SetCellValue(ofsData.UnitName);
               
                ICell countCell = row.CreateCell(8);// 数量
                countCell.CellStyle = Style;
                double count = ofsData.Count;
                countCell.SetCellValue(count);

                #region 面积赋值

                ICell totalAmount = row.CreateCell(9);// 总面积
                totalAmount.CellStyle = ValueStyle4;
                
                // && binds tighter than ||, so a row is area-priced when its unit contains 平方 or
                // its CountMode is 按面积计算. Only the unit test guards against a null UnitName.
                if (ofsData.UnitName != null && ofsData.UnitName.Contains("平方") || ofsData.CountMode == "按面积计算")
                {
                    if (ofsData.TotalAmounts != 0)
                    {
                        // The area is written into the formula as a number rather than as a cell
                        // reference: max(TotalAmounts, MinAmount) × count, rounded to four places.
                        // Example: 0.3 m² with a minimum of 0.5 and a count of 2 gives ROUND(1,4).
                        totalAmount.CellFormula = "ROUND(" + ((ofsData.TotalAmounts < ofsData.MinAmount ? ofsData.MinAmount : ofsData.TotalAmounts) * count).ToString() + ",4)";
                    }
                    else
                    {
                        // An area-priced row with a TotalAmounts of 0 is flagged, and 100 is
                        // written into the area cell in place of a computed area.
                        isError = true;
                        totalAmount.SetCellValue(100);
                    }
                }
                else
                {
                    // Rows not priced by area get an empty string. The area column is then blank
                    // text, and only the area branch of the amount formula reads J.
                    totalAmount.SetCellValue("");
                }

                #endregion
                #region 单价字段赋值
                // The unit price in column K already includes the add-fee factor 1 +
                // AddFeeRate/100. The amount formulas multiply K directly and do not apply the fee
                // again.
                ICell prodPriceCell = row.CreateCell(10);// 单价
                if (row.Sheet.SheetName == "供货报价明细")// - 供货报价明细
                {
                    prodPriceCell.CellStyle = PriceStyle2;
                    prodPriceCell.SetCellValue(ofsData.FactoryPrice * (1 + ofsData.AddFeeRate / 100));
                    // A factory price of 0 or 999999 counts as unpriced and turns the row red.
                    // Any flag set by the area check above is kept.
                    isError = isError || (ofsData.FactoryPrice != 999999 && ofsData.FactoryPrice != 0 ? false : true);
                }
                else
                {
                    prodPriceCell.CellStyle = PriceStyle2;
                    prodPriceCell.SetCellValue(ofsData.Price * (1 + ofsData.AddFeeRate / 100));
                    isError = isError || (ofsData.Price != 999999 && ofsData.Price != 0 ? false : true);
                }

                #endregion
                ICell noStandCell = row.CreateCell(11);// 非标系数
                noStandCell.CellStyle = ValueStyle;
                // A NoStandRate of 0 is shown as 1. ValueStyle uses the format "0", so a factor
                // such as 1.5 displays as 2 while the formula still multiplies by 1.5.
                noStandCell.SetCellValue(ofsData.NoStandRate == 0 ? 1 : ofsData.NoStandRate);

                ICell cheapCell = row.CreateCell(12);// 折扣
                cheapCell.CellStyle = ValueStyle2;
                // A discount of 0 is printed as 1. ValueStyle2 shows two decimals, so 0.85 appears
                // as 0.85.
                cheapCell.SetCellValue(ofsData.Discount == 0 ? 1 : ofsData.Discount);

                #region 金额字段赋值
                // The supply sheet shows amounts in whole yuan through PriceStyle, so 1234.56
                // displays as ￥1,235. The other sheets show two decimals.
                ICell consumeTotalCell = row.CreateCell(13);// 金额
                if (row.Sheet.SheetName == "供货报价明细")// - 供货报价明细
                {
                    consumeTotalCell.CellStyle = PriceStyle;
                }
                else
                {
                    consumeTotalCell.CellStyle = PriceStyle2;
                }
                double processFee = ofsData.ProcessFee;//加工费
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode == "按面积计算")
                {
                    // LastRowNum + 1 is this row's one-based Excel number. For an area row on
                    // Excel row 12 with a fee of 50, the formula reads J12*K12*L12*M12+50: area ×
                    // unit price × factor × discount plus the processing fee. The count is already
                    // inside J.
                    consumeTotalCell.CellFormula = "J" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*M" + (row.Sheet.LastRowNum + 1) + "+" + processFee.ToString();
                }
                else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                {
                    // Length-priced rows use the largest of width, length and thickness, converted
                    // from millimetres to metres. Depth wins a tie first, then height, otherwise
                    // width. Example: width 600, length 2400 and thickness 18 pick F, giving
                    // (F12/1000.0)*I12*K12*L12*M12 plus the fee.
                    string area = "E";
                    double w = System.Convert.ToDouble(ofsData.Width);
                    double h = System.Convert.ToDouble(ofsData.Length);
                    double d = System.Convert.ToDouble(ofsData.Thick);
                    double maxnum = (h > d ? h : d) > w ? (h > d ? h : d) : w;
                    if (maxnum == d)
                    {
                        area = "G";
                    }
                    else if (maxnum == h)
                    {
                        area = "F";
                    }
                    consumeTotalCell.CellFormula = "(" + area + (row.Sheet.LastRowNum + 1) + "/1000.0)*I" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*M" + (row.Sheet.LastRowNum + 1) + "+" + processFee.ToString();
                }
                else
                {
                    // Every other row is priced per piece: count × unit price × factor × discount
                    // + fee. A rolled-up line with count, factor and discount all 1 yields just
                    // its summed price.
                    consumeTotalCell.CellFormula = "I" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*M" + (row.Sheet.LastRowNum + 1) + "+" + processFee.ToString();
                }
                #endregion

                // The remark cell is forced to string type after its value is set. Any PriceMemo
                // therefore stays text even when it looks numeric.
                ICell memoCell = row.CreateCell(14);// 报表备注信息
                memoCell.SetCellValue(ofsData.PriceMemo);
                memoCell.SetCellType(CellType.String);
                memoCell.CellStyle = Style;
                //设置红底
                if (isError)
                {
                    // SetErrorStyle restyles every cell in the row, and the remark is overwritten
                    // with 产品无报价 even when PriceMemo had text.
                    SetErrorStyle(row);
                    memoCell.SetCellValue("产品无报价");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 创建 表格 标题
        /// </summary>
        /// <param name="sheet">EXCEL工作薄 - Sheet</param>
        private static void createTableCaption(ISheet sheet)
        {
            try
            {
                IRow row = sheet.CreateRow(0);
                row.HeightInPoints = 84;
                for (int j = 0; j < ColCount; j++)
                {
                    ICell newCell = row.CreateCell(j);
                    newCell.CellStyle = CaptiongStyle;
                }
                // The drawing patriarch is created on every sheet, whether or not title.png exists
                // and a picture is placed.
                var pa = row.Sheet.CreateDrawingPatriarch();//贴图片   
                if (File.Exists(ExcelTemplateApi3.InstallPath))
                {
                    byte[] bytes = System.IO.File.ReadAllBytes(ExcelTemplateApi3.InstallPath);
                    // Each sheet registers the image with the workbook again, so a three-sheet
                    // export stores three copies of the same bytes.
                    int pictureIdx = row.Sheet.Workbook.AddPicture(bytes, PictureType.JPEG);
                    // HSSF anchor offsets are measured out of 1024 across a cell and 256 down a
                    // cell. The values 1023 and 255 therefore stretch the picture from the
                    // top-left of A1 to the far edge of column O in row 0.
                    HSSFClientAnchor anchor = new HSSFClientAnchor(0, 0, 1023, 255, 0, 0, 14, 0);
                    IPicture pict = pa.CreatePicture(anchor, pictureIdx);
                }
                //合并单元格，第一个参数代表起始行，第二个参数代表结束行，第三个参数代表起始列，第四个参数代表结束列
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 0, 1));
                // The title row is split into A–B and C–O, and no text is written to it. It shows
                // only the picture, or stays blank when the file is missing.
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 2, (ColCount - 1)));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 创建 表格 - 空行
        /// </summary>
        private static void createTableEmptyRow(IRow row)
        {
            try
            {
                // This 10-point spacer has unstyled cells merged across all columns. Like the
                // other writers, it assumes the row is the sheet's last, because the merge uses
                // LastRowNum.
                row.HeightInPoints = 10;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell valueCell = row.CreateCell(i);
                }
                var lastRow = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(lastRow, lastRow, 0, (ColCount - 1)));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 创建 表格 - 空行
        /// </summary>
        private static void createTableEmptyDataRow(IRow row)
        {
            try
            {
                // The blank cells are bordered and sized like a data row but not merged.
                // createTableReportTail adds its own full-width merge.
                row.HeightInPoints = 23;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell indexCell = row.CreateCell(i);
                    indexCell.CellStyle = Style;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 创建EXCEL - 明细 表头
        /// </summary>
        private static void createDataTableHeadRow(ISheet sheet)
        {
            try
            {
                // row2Index is read after row1 exists, so it is always row1Index + 1. With the
                // caption and order rows in place, these are rows 6 and 7, which are Excel rows 7
                // and 8.
                var row1Index = (sheet.LastRowNum + 1);
                IRow row1 = sheet.CreateRow(row1Index);
                var row2Index = (sheet.LastRowNum + 1);
                IRow row2 = sheet.CreateRow(row2Index);
                row1.HeightInPoints = 20;
                row2.HeightInPoints = 20;
                // 创建列
                for (int j = 0; j < ColCount; j++)
                {
                    ICell newCell1 = row1.CreateCell(j);
                    newCell1.CellStyle = SheetHeadStyle;
                    ICell newCell2 = row2.CreateCell(j);
                    newCell2.CellStyle = SheetHeadStyle;
                }
                #region 设定列宽
                // Widths are in 1/256 of a character, so 2.5 × 1024 = 2560 units is ten
                // characters. These values override the default set in createExcelSheetCustom, and
                // the last sheet to run sets only its own columns.
                row1.Sheet.SetColumnWidth(0, (int)(2.5 * 1024));
                row1.Sheet.SetColumnWidth(1, (int)(4.5 * 1024));
                row1.Sheet.SetColumnWidth(2, (int)(4.5 * 1024));
                row1.Sheet.SetColumnWidth(3, (int)(6.25 * 1024));
                row1.Sheet.SetColumnWidth(4, (int)(1.5 * 1024));
                row1.Sheet.SetColumnWidth(5, (int)(1.5 * 1024));
                row1.Sheet.SetColumnWidth(6, (int)(1.5 * 1024));
                row1.Sheet.SetColumnWidth(7, (int)(3.75 * 1024));
                row1.Sheet.SetColumnWidth(8, (int)(2 * 1024));
                row1.Sheet.SetColumnWidth(9, (int)(2.5 * 1024));
                row1.Sheet.SetColumnWidth(10, (int)(3.75 * 1024));
                row1.Sheet.SetColumnWidth(11, (int)(3.75 * 1024));
                row1.Sheet.SetColumnWidth(12, (int)(3 * 1024));
                row1.Sheet.SetColumnWidth(13, (int)(3.75 * 1024));
                row1.Sheet.SetColumnWidth(14, (int)(3.75 * 1024));

                #endregion
                ICell noCell = row1.GetCell(0);
                noCell.SetCellValue("序号");
                row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row1Index, row2Index, 0, 0));
                ICell name = row1.GetCell(1);
                name.SetCellValue("单元名称");
                row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row1Index, row2Index, 1, 1));
                ICell modeCell = row1.GetCell(2);
                modeCell.SetCellValue("工艺编码/型号");
                row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row1Index, row2Index, 2, 2));
                ICell colorCell = row1.GetCell(3);
                colorCell.SetCellValue("花色");
                row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row1Index, row2Index, 3, 3));
                // 规格
                ICell spaceCell = row1.GetCell(4);//规格
                // The 规格 title sits in the first header row only. Its width, height and depth
                // labels go into the second row below it, while every other label is merged down
                // across both rows.
                spaceCell.CellStyle = SheetHeadStyle;
                spaceCell.SetCellValue("规格（mm）");
                ICell hcCell = row2.GetCell(4);//宽
                hcCell.SetCellValue("宽");
                ICell wcCell = row2.GetCell(5);//高
                wcCell.SetCellValue("高");
                ICell deptCell = row2.GetCell(6);//深
                deptCell.CellStyle = SheetHeadStyle;
                deptCell.SetCellValue("深");
                // The merge spans E to G in the first row only. The three sub-labels in the second
                // row line up with the Width, Length and Thick values that createTableData writes.
                row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row1Index, row1Index, 4, 6));

                ICell unitCell = row1.GetCell(7);
                unitCell.SetCellValue("计价单位");
                row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row1Index, row2Index, 7, 7));
                ICell numCell = row1.GetCell(8);
                numCell.SetCellValue("件数");
                row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row1Index, row2Index, 8, 8));
                ICell areaCell = row1.GetCell(9);
                areaCell.SetCellValue("总面积");
                row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row1Index, row2Index, 9, 9));
                ICell priceCell = row1.GetCell(10);
                priceCell.SetCellValue("零售价");
                row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row1Index, row2Index, 10, 10));
                ICell hebiaoCell = row1.GetCell(11);
                hebiaoCell.SetCellValue("非标系数");
                row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row1Index, row2Index, 11, 11));
                ICell cheapCell = row1.GetCell(12);
                cheapCell.SetCellValue("折扣");
                row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row1Index, row2Index, 12, 12));
                ICell sumCell = row1.GetCell(13);
                sumCell.SetCellValue("结算金额");
                row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row1Index, row2Index, 13, 13));
                ICell memoCell = row1.GetCell(14);
                memoCell.SetCellValue("备注");
                row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row1Index, row2Index, 14, 14));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 创建EXCEL - 零售报价单 计算汇总
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="totalPrice"></param>
        /// <param name="startIndex"></param>
        private static void createProductsubtotalRow(ISheet sheet, float totalPrice, int startIndex)
        {
            try
            {
                // The subtotal row takes the next free row, so it must be written right after the
                // block's last data row.
                var subtotalIndex = (sheet.LastRowNum + 1);
                IRow subtotalRow = sheet.CreateRow(subtotalIndex);
                subtotalRow.HeightInPoints = 23;

                for (int j = 0; j < ColCount; j++)
                {
                    ICell newCell = subtotalRow.CreateCell(j);
                    newCell.CellStyle = Style;
                }

                // Columns A to L are merged and left empty, because ColCount − 4 is 11. The label
                // goes in M and the sum in N.
                subtotalRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(subtotalIndex, subtotalIndex, 0, (ColCount - 4)));
                ICell titleCell = subtotalRow.GetCell(12);
                const string AREA_TIP = "小计";
                titleCell.SetCellValue(AREA_TIP);

                ICell valueCell = subtotalRow.GetCell(13);
                // startIndex + 1 is the title's one-based row, and subtotalIndex as a one-based
                // number is the last data row. Example: a title at index 8 with data at indexes 9
                // to 11 puts the subtotal at index 12 with SUM(N9:N12).
                string indexStr = "SUM(N" + (startIndex + 1) + ":N" + (subtotalIndex) + ")";
                valueCell.CellStyle = PriceStyle2;
                valueCell.CellFormula = indexStr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 创建 表格 - 合计行
        /// </summary>
        private static void createComposesubtotalRow(ISheet sheet)
        {
            try
            {
                var subtotalIndex = (sheet.LastRowNum + 1);
                IRow subtotalRow = sheet.CreateRow(subtotalIndex);
                subtotalRow.HeightInPoints = 23;

                for (int j = 0; j < ColCount; j++)
                {
                    ICell newCell = subtotalRow.CreateCell(j);
                    newCell.CellStyle = SheetHeadStyle;
                }
                // A to C carry the label and D to O the value. The full width is covered with
                // header styling to set the total apart from the block subtotals.
                subtotalRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(subtotalIndex, subtotalIndex, 0, (2)));
                subtotalRow.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(subtotalIndex, subtotalIndex, 3, (ColCount - 1)));
                ICell titleCell = subtotalRow.GetCell(0);
                titleCell.SetCellValue("合计");

                ICell valueCell = subtotalRow.GetCell(3);
                // N9 is the first block's title row. The sum covers every data row and every
                // subtotal, and those subtotals repeat the data amounts, so halving gives the true
                // total. Example: two blocks of 100 and 50 sum to 300, and dividing by 2 gives
                // 150.
                string indexStr = "SUM(N9" + ":N" + (subtotalIndex) + ")/2";
                valueCell.CellStyle = PriceStyle2;
                valueCell.CellFormula = indexStr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 报价单订单信息 - 表格生成
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="orderInfo"></param>
        private static void createTableTheOrder(ISheet sheet, OrderInfoDataModel orderInfo)
        {
            try
            {
                #region 创建订单信息表格
                // Rows 1 to 5 are created at fixed indexes, so this method must run after the
                // caption and before anything is appended. In NPOI, creating a row at an existing
                // index replaces that row.
                for (int i = 1; i < 6; i++)
                {
                    IRow row3 = sheet.CreateRow(i);
                    for (int j = 0; j < ColCount; j++)
                    {
                        ICell newCell = row3.CreateCell(j);
                        newCell.CellStyle = Style;
                    }
                }
                // 第一行
                IRow row3_0 = sheet.GetRow(1);
                row3_0.HeightInPoints = 23;
                ICell cellTitle1 = row3_0.GetCell(0);
                cellTitle1.SetCellValue("订单号：");
                cellTitle1.CellStyle = Style;

                ICell cellValue1 = row3_0.GetCell(2);
                cellValue1.CellStyle = Style;
                cellValue1.SetCellValue(orderInfo.OrderNumber);

                ICell cellTitle2 = row3_0.GetCell(4);
                cellTitle2.CellStyle = Style;
                cellTitle2.SetCellValue("客户姓名：");

                ICell cellValue2 = row3_0.GetCell(6);
                cellValue2.CellStyle = Style;
                cellValue2.SetCellValue(orderInfo.CustomerName);

                ICell cellTitle3 = row3_0.GetCell(9);
                cellTitle3.CellStyle = Style;
                cellTitle3.SetCellValue("订货日期：");

                ICell cellValue3 = row3_0.GetCell(11);
                cellValue3.CellStyle = Style;
                // The order date is written blank, and so are the delivery date, dealer phone,
                // shop address, product space, name and size further down. Those cells keep only
                // their borders.
                cellValue3.SetCellValue((""));

                row3_0.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 0, 1));
                row3_0.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 2, 3));
                row3_0.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 4, 5));
                row3_0.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 6, 8));
                row3_0.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 9, 10));
                row3_0.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 11, 14));
                // 第二行
                IRow row3_1 = sheet.GetRow(2);
                row3_1.HeightInPoints = 23;
                ICell cellTitle4 = row3_1.GetCell(0);
                cellTitle4.SetCellValue("经销商电话：");
                cellTitle4.CellStyle = Style;

                ICell cellValue4 = row3_1.GetCell(2);
                cellValue4.CellStyle = Style;
                cellValue4.SetCellValue(("")); ;

                ICell cellTitle5 = row3_1.GetCell(4);
                cellTitle5.CellStyle = Style;
                cellTitle5.SetCellValue("客户电话：");

                ICell cellValue5 = row3_1.GetCell(6);
                cellValue5.CellStyle = Style;
                cellValue5.SetCellValue(orderInfo.CustomerPhone);

                ICell cellTitle6 = row3_1.GetCell(9);
                cellTitle6.CellStyle = Style;
                cellTitle6.SetCellValue("交货日期：");

                ICell cellValue6 = row3_1.GetCell(11);
                cellValue6.CellStyle = Style;
                cellValue6.SetCellValue("");

                row3_1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 0, 1));
                row3_1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 2, 3));
                row3_1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 4, 5));
                row3_1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 6, 8));
                row3_1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 9, 10));
                row3_1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 11, 14));
                // 第三行
                IRow row3_2 = sheet.GetRow(3);
                row3_2.HeightInPoints = 23;
                ICell cellTitle7 = row3_2.GetCell(0);
                cellTitle7.CellStyle = Style;
                cellTitle7.SetCellValue("客户地址：");

                ICell cellValue7 = row3_2.GetCell(2);
                cellValue7.CellStyle = Style;
                cellValue7.SetCellValue(orderInfo.CustomerAddress);

                ICell cellTitle8 = row3_2.GetCell(9);
                cellTitle8.CellStyle = Style;
                cellTitle8.SetCellValue("设计师电话：");

                ICell cellValue8 = row3_2.GetCell(11);
                cellValue8.CellStyle = Style;
                cellValue8.SetCellValue(orderInfo.DesignerTel);

                // Rows 3 to 5 have no middle pair, so each value spans C to I, next to the J–K
                // label and the L–O value.
                row3_2.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 0, 1));
                row3_2.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 2, 8));
                row3_2.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 9, 10));
                row3_2.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 11, 14));
                // 第四行
                IRow row3_3 = sheet.GetRow(4);
                row3_3.HeightInPoints = 23;
                ICell cellTitle9 = row3_3.GetCell(0);
                cellTitle9.CellStyle = Style;
                cellTitle9.SetCellValue("专卖店地址：");

                ICell cellValue9 = row3_3.GetCell(2);
                cellValue9.CellStyle = Style;
                cellValue9.SetCellValue("");

                ICell cellTitle10 = row3_3.GetCell(9);
                cellTitle10.CellStyle = Style;
                cellTitle10.SetCellValue("产品空间：");

                ICell cellValue10 = row3_3.GetCell(11);
                cellValue10.CellStyle = Style;
                cellValue10.SetCellValue("");

                row3_3.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 0, 1));
                row3_3.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 2, 8));
                row3_3.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 9, 10));
                row3_3.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 11, 14));
                // 第五行
                IRow row3_4 = sheet.GetRow(5);
                row3_4.HeightInPoints = 23;
                ICell cellTitle11 = row3_4.GetCell(0);
                cellTitle11.CellStyle = Style;
                cellTitle11.SetCellValue("产品名称：");

                ICell cellValue11 = row3_4.GetCell(2);
                cellValue11.CellStyle = Style;
                cellValue11.SetCellValue("");

                ICell cellTitle12 = row3_4.GetCell(9);
                cellTitle12.CellStyle = Style;
                cellTitle12.SetCellValue("产品尺寸：");

                ICell cellValue12 = row3_4.GetCell(11);
                cellValue12.CellStyle = Style;
                cellValue12.SetCellValue("");

                row3_4.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 0, 1));
                row3_4.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 2, 8));
                row3_4.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 9, 10));
                row3_4.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(5, 5, 11, 14));
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 报价单 报表尾部，经手人和业主确认
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="orderInfo"></param>
        private static void createTableReportTail(ISheet sheet, OrderInfoDataModel orderInfo)
        {
            try
            {
                // The tail starts with a blank bordered row merged across all columns. The two
                // signature rows follow it.
                var row5Index = (sheet.LastRowNum + 1);
                IRow row5 = sheet.CreateRow(row5Index);
                createTableEmptyDataRow(row5);
                row5.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row5Index, row5Index, 0, (ColCount - 1)));

                var row6Index = (sheet.LastRowNum + 1);
                IRow row6 = sheet.CreateRow(row6Index);
                row6.HeightInPoints = 23;
                var row7Index = (sheet.LastRowNum + 1);
                IRow row7 = sheet.CreateRow(row7Index);
                row7.HeightInPoints = 23;
                for (int j = 0; j < ColCount; j++)
                {
                    ICell newCell1 = row6.CreateCell(j);
                    newCell1.CellStyle = SheetHeadStyle;
                    ICell newCell2 = row7.CreateCell(j);
                    newCell2.CellStyle = SheetHeadStyle;
                }
                row6.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row6Index, row6Index, 0, 2));
                row6.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row6Index, row6Index, 3, 6));
                row6.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row6Index, row6Index, 7, 8));
                row6.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row6Index, row6Index, 9, (ColCount - 1)));

                row7.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row7Index, row7Index, 0, 2));
                row7.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row7Index, row7Index, 3, 6));
                row7.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row7Index, row7Index, 7, 8));
                row7.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(row7Index, row7Index, 9, (ColCount - 1)));

                // Only the labels are filled in. The blank blocks are left for a handler's name,
                // the customer's confirmation and both dates to be written by hand.
                ICell cell6_0 = row6.GetCell(0);
                cell6_0.SetCellValue("经手人:");

                ICell cell6_3 = row6.GetCell(3);
                cell6_3.SetCellValue((""));

                ICell cell6_7 = row6.GetCell(7);
                cell6_7.SetCellValue("客户确认:");

                ICell cell6_9 = row6.GetCell(9);
                cell6_9.SetCellValue((""));

                ICell cell7_0 = row7.GetCell(0);
                cell7_0.SetCellValue("日期:");

                ICell cell7_3 = row7.GetCell(3);
                cell7_3.SetCellValue((""));

                ICell cell7_7 = row7.GetCell(7);
                cell7_7.SetCellValue("日期:");

                ICell cell7_9 = row7.GetCell(9);
                cell7_9.SetCellValue((""));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion 基本样式 - 方法

        #region SpireXls - 颜色与样式

        /// <summary>
        /// 设置页角信息
        /// </summary>
        /// <param name="sheet"></param>
        private static void SetFooter(ISheet sheet)
        {
            // HeaderFooter.Page and HeaderFooter.NumPages insert the print-time page number and
            // page count. The footer reads 第 n 页，共 m 页 when printed.
            sheet.Footer.Center = "第 " + NPOI.HSSF.UserModel.HeaderFooter.Page + " 页，共 " + NPOI.HSSF.UserModel.HeaderFooter.NumPages + " 页";
        }


        private short GetXLColour(HSSFWorkbook workbook, Color SystemColour)
        {
            // The result stays 0 when the colour is not found and the palette-size checks do not
            // pass.
            short s = 0;
            HSSFPalette XlPalette = workbook.GetCustomPalette();
            HSSFColor XlColour = XlPalette.FindColor(SystemColour.R, SystemColour.G, SystemColour.B);
            // An exact palette match is used directly. Otherwise the colour is added to the custom
            // palette, and when no slot is free the nearest existing colour is used.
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
                        XlColour = XlPalette.FindSimilarColor(SystemColour.R, SystemColour.G, SystemColour.B);
                    // The returned value is the palette index that HSSF fill properties expect,
                    // not an RGB value.
                    s = XlColour.Indexed;
                }
            }
            else
                s = XlColour.Indexed;
            return s;
        }

        /// <summary>
        /// 设置样式
        /// </summary>
        public ICellStyle SetStyle(HSSFWorkbook workbook, int layer)
        {
            // Every layered style is left-aligned, centred vertically and thinly bordered on all
            // sides. Only the fill depends on the layer.
            ICellStyle style = workbook.CreateCellStyle();
            style.Alignment = (HorizontalAlignment.Left);
            style.VerticalAlignment = (VerticalAlignment.Center);
            style.BorderBottom = (BorderStyle.Thin);
            style.BorderLeft = (BorderStyle.Thin);
            style.BorderRight = (BorderStyle.Thin);
            style.BorderTop = (BorderStyle.Thin);
            // Layers 0 to 4 pick the five fill colours. Foreground and background get the same
            // index, so the AltBars pattern shows as one solid tint. Any other layer returns a
            // bordered style with no fill.
            switch (layer)
            {
                case 0:
                    style.FillForegroundColor = (GetXLColour(workbook, LevelOneColor));
                    style.FillPattern = (FillPattern.AltBars);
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
            }
            return style;
        }
        #endregion

        #region 基本样式 - 方法
        private static void CreateCompareData(List<ReportDataModel> OldDataList, List<ReportDataModel> newDataList)
        {
            try
            {
                foreach (var data in OldDataList)
                {
                    // Two rows match when price type, name, node type, base material, colour, the
                    // three dimensions, memo, both prices and OutPutType are all equal. Fields
                    // outside this key, such as LinkCode, Discount, TotalAmounts and ProcessFee,
                    // keep the first row's values.
                    var cList = newDataList.Where(a => a.B_PriceType == data.B_PriceType
                        && a.Name == data.Name
                        && a.NodeType == data.NodeType
                        && a.BaseName == data.BaseName
                        && a.ColorName == data.ColorName
                        && a.Length == data.Length
                        && a.Width == data.Width
                        && a.Thick == data.Thick
                        && a.PriceMemo == data.PriceMemo
                        && a.Price == data.Price
                        && a.FactoryPrice == data.FactoryPrice
                        && a.OutPutType == data.OutPutType
                        ).ToList();
                    // When exactly one entry matches, its Count grows by the row's count. Example:
                    // two identical hinge rows with counts 2 and 3 become one row with count 5.
                    if (cList.Count == 1)
                    {
                        cList[0].Count += data.Count;
                    }
                    else
                    {
                        // Every other row is added as the result of ObjectMapper.Mapper. Later
                        // matching rows then add their counts onto that entry.
                        ReportDataModel model = ObjectMapper.Mapper<ReportDataModel, ReportDataModel>(data);
                        newDataList.Add(model);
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
            // Every created cell of the row gets ErrorStyle. That style has no number format, so
            // flagged rows lose the currency and decimal formats their cells had.
            foreach (var cell in row.Cells)
            {
                if (cell == null)
                {
                    continue;
                }
                cell.CellStyle = ErrorStyle;
            }
        }

        /// <summary>
        /// double类型数据,根据精度进行格式化
        /// </summary>
        /// <param name="text">数据</param>
        /// <param name="num">保留位小数点</param>
        /// <param name="type">0-四舍五入 1-向下取整 2-向上取整</param>
        /// <returns></returns>
        private static string FloatFormal(string text, int num, string type)
        {
            //text为空的时候返回0
            try
            {
                // Empty text gives "0". Text with no '.' is returned unchanged, without parsing or
                // rounding.
                string value = "0";
                if (text == "")
                    return "0";
                // Text without a decimal point is returned as it stands, even when it is not a
                // number. TryParse below only runs for text that contains a point.
                if (!text.Contains("."))
                {
                    return text;
                }

                double old = 0;
                if (!double.TryParse(text, out old))
                {
                    return "0";
                }
                // Mode "0" rounds to num places, "1" truncates and "2" rounds up. An unknown mode
                // returns "0".
                switch (type)
                {
                    //四舍五入
                    case "0":
                        value = Math.Round(old, num).ToString();
                        break;
                    //向下取整
                    case "1":
                        // Truncation scales by 10^num and cuts the text at the point. Example:
                        // 1.239 with two places becomes 123.9, then 123, then 1.23.
                        Double tmp1 = Math.Pow(10, num);
                        double tmpnum = old * tmp1;
                        string stringnum = tmpnum.ToString();
                        if (stringnum.IndexOf(".") > 0)
                        {
                            stringnum = stringnum.Substring(0, stringnum.IndexOf(".")).ToString();
                        }
                        double hasnum = Convert.ToDouble(stringnum) / tmp1;
                        value = hasnum.ToString();
                        break;
                    //向上取整
                    case "2":
                        // Rounding up also scales by 10^num. A scaled value with no fractional
                        // part is left as is, so 1.23 with two places stays 1.23.
                        Double tmp = Math.Pow(10, num);
                        double tmpnum2 = old * tmp;
                        string stringnum2 = tmpnum2.ToString();
                        if (stringnum2.Contains("."))
                        {
                            // Any fraction after the point rounds up. For example, 1.231 with two
                            // places becomes 123.1, then 124, then 1.24. A value such as 123.05
                            // also becomes 124.
                            stringnum2 = Math.Ceiling(Convert.ToDouble(stringnum2)).ToString();
                        }
                        double hasnum2 = Convert.ToDouble(stringnum2) / tmp;
                        value = hasnum2.ToString();
                        break;
                }

                return value;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 特殊处理浮点型 - 去尾
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string DealWidthFloat(string value)
        {
            // Empty or non-numeric text gives an empty string. float.TryParse also returns false
            // for null, so null yields "" as well.
            if (value == "")
                return "";
            float f = 0;
            if (!float.TryParse(value, out f))
            {
                return "";
            }
            else
            {
                // Only text with a point is trimmed. Integers such as "600" or "600000" keep their
                // zeros.
                if (value.Contains('.'))
                {
                    string[] tmparry = new string[value.Length];
                    for (int i = 0; i < value.Length; i++)
                    {
                        tmparry[i] = value[i].ToString();
                    }
                    // Zeros are cleared from the end until another digit appears. Reaching the
                    // point clears it and stops. Example: "18.00" becomes "18", "600.50" becomes
                    // "600.5", and "0.0" becomes "0".
                    for (int i = tmparry.Length - 1; i >= 0; i--)
                    {
                        if (tmparry[i] == "0" || tmparry[i] == ".")
                        {
                            if (tmparry[i] == ".")
                            {
                                tmparry[i] = "";
                                break;
                            }
                            tmparry[i] = "";
                        }
                        else
                        {
                            break;
                        }
                    }
                    StringBuilder returnvalue = new StringBuilder();
                    foreach (string steval in tmparry)
                    {
                        returnvalue.Append(steval);
                    }
                    return returnvalue.ToString();
                }
                else
                {
                    return value;
                }
            }


        }

        /// <summary>
        /// 特殊处理浮点型 - 去尾
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string DealWidthFloat(float value)
        {
            // The float is turned into text with the current culture, then trimmed the same way as
            // the string overload.
            string str = value.ToString();
            if (str == "")
                return "";
            float f = 0;
            if (!float.TryParse(str, out f))
            {
                return "";
            }
            else
            {
                // Exponent forms are returned untouched, because trimming would damage the
                // exponent. Example: "1.5E+10" would otherwise lose its final 0 and become
                // "1.5E+1".
                if (str.Contains('.') && !str.Contains('E') && !str.Contains('e'))
                {
                    string[] tmparry = new string[str.Length];
                    for (int i = 0; i < str.Length; i++)
                    {
                        tmparry[i] = str[i].ToString();
                    }
                    for (int i = tmparry.Length - 1; i >= 0; i--)
                    {
                        if (tmparry[i] == "0" || tmparry[i] == ".")
                        {
                            if (tmparry[i] == ".")
                            {
                                tmparry[i] = "";
                                break;
                            }
                            tmparry[i] = "";
                        }
                        else
                        {
                            break;
                        }
                    }
                    StringBuilder returnvalue = new StringBuilder();
                    foreach (string steval in tmparry)
                    {
                        returnvalue.Append(steval);
                    }
                    return returnvalue.ToString();
                }
                else
                {
                    return str;
                }
            }
        }

        /// <summary>
        /// 生成统一的SPEC, 组件接收这个
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        public static SpecDataModel orderSpecSize(string width, string height, string depth)
        {
            // Empty strings count as 0. Other text must parse as a float, or Convert.ToSingle
            // throws.
            float widthfloat = Convert.ToSingle(width == "" ? "0" : width);
            float heightfloat = Convert.ToSingle(height == "" ? "0" : height);
            float hightfloat = Convert.ToSingle(depth == "" ? "0" : depth);
            List<float> sortfloatlist = new List<float>();
            sortfloatlist.Add(widthfloat);
            sortfloatlist.Add(heightfloat);
            sortfloatlist.Add(hightfloat);
            // The three sizes are sorted ascending and passed largest, middle, smallest, so the
            // parameter order does not matter. Example: ("600", "2400", "18") gives (2400, 600,
            // 18).
            sortfloatlist.Sort();
            return new SpecDataModel(sortfloatlist[2], sortfloatlist[1], sortfloatlist[0]);
        }

        #endregion 基本样式 - 方法

        private static void initSheetFonts(IWorkbook workbook)
        {
            // Every font and style is created fresh on the workbook passed in and stored in the
            // static fields. This must run once per workbook before any sheet writer styles a
            // cell.
            fontCaption = workbook.CreateFont();
            fontCaption.FontHeightInPoints = (short)28;
            fontCaption.Boldweight = (short)700;

            fontContent = workbook.CreateFont();
            fontContent.FontName = "宋体";
            fontContent.FontHeightInPoints = (short)fontsize;

            fontSheetHead = workbook.CreateFont();
            fontSheetHead.FontName = "宋体";
            fontSheetHead.Boldweight = (short)700;
            fontSheetHead.FontHeightInPoints = (short)fontsize;

            // 标题格式
            CaptiongStyle = workbook.CreateCellStyle();
            // The caption style is centred with a 28-point bold font. Its cells span the title row
            // behind the picture.
            CaptiongStyle.Alignment = HorizontalAlignment.Center;
            CaptiongStyle.VerticalAlignment = VerticalAlignment.Center;
            CaptiongStyle.BorderBottom = BorderStyle.Thin;
            CaptiongStyle.BorderLeft = BorderStyle.Thin;
            CaptiongStyle.BorderRight = BorderStyle.Thin;
            CaptiongStyle.BorderTop = BorderStyle.Thin;
            CaptiongStyle.SetFont(fontCaption);

            // 表格头格式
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

            // 数据内容格式
            Style = workbook.CreateCellStyle();
            Style.Alignment = HorizontalAlignment.Center;
            Style.VerticalAlignment = VerticalAlignment.Center;
            Style.BorderBottom = BorderStyle.Thin;
            Style.BorderLeft = BorderStyle.Thin;
            Style.BorderRight = BorderStyle.Thin;
            Style.BorderTop = BorderStyle.Thin;
            Style.SetFont(fontContent);

            // The error style keeps the bordered centred layout of Style, with a dotted fill so
            // flagged rows stand out across the whole width.
            ErrorStyle = workbook.CreateCellStyle();
            ErrorStyle.Alignment = HorizontalAlignment.Center;
            ErrorStyle.VerticalAlignment = VerticalAlignment.Center;
            ErrorStyle.BorderBottom = BorderStyle.Thin;
            ErrorStyle.BorderLeft = BorderStyle.Thin;
            ErrorStyle.BorderRight = BorderStyle.Thin;
            ErrorStyle.BorderTop = BorderStyle.Thin;
            // The first background assignment is replaced by Red further down. The fill combines a
            // Tan foreground and a Red background in the LeastDots pattern.
            ErrorStyle.FillBackgroundColor = 10;
            ErrorStyle.FillForegroundColor = HSSFColor.Tan.Index;
            ErrorStyle.FillPattern = FillPattern.LeastDots;
            ErrorStyle.FillBackgroundColor = HSSFColor.Red.Index;
            ErrorStyle.SetFont(fontContent);

            // 数据内容格式
            PriceStyle = workbook.CreateCellStyle();
            PriceStyle.Alignment = HorizontalAlignment.Center;
            PriceStyle.VerticalAlignment = VerticalAlignment.Center;
            PriceStyle.BorderBottom = BorderStyle.Thin;
            PriceStyle.BorderLeft = BorderStyle.Thin;
            PriceStyle.BorderRight = BorderStyle.Thin;
            PriceStyle.BorderTop = BorderStyle.Thin;
            PriceStyle.SetFont(fontContent);
            IDataFormat format = workbook.CreateDataFormat();
            // Whole-yuan currency format: 1234.56 shows as ￥1,235. Only the supply sheet's amount
            // column uses it.
            PriceStyle.DataFormat = format.GetFormat("￥#,##0");

            // 数据内容格式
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

            // 数据内容格式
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
            // Built-in format "0" shows whole numbers only. The non-standard factor column
            // displays rounded, while formulas still use the exact value.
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
            // Four-decimal number format for the area column. For example ROUND(1.23456,4)
            // displays as 1.2346.
            ValueStyle4.DataFormat = format4.GetFormat("0.0000");
        }
    }
}
