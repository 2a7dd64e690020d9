/*
 * Turns a SceneBOM tree into a priced .xls quotation, written to an excel folder under the
 * application's startup directory. The DealWidth* builders walk the tree (ComposeGroups, their
 * SingleGroups, each SingleGroup's OObjects and drawer Face, then loose GoodsData). They set
 * ParentNode back-links and append one ReportDataModel per node whose IsReport is "1", with its
 * price already scaled by PriceRate. ExportExcelReport takes such a list, merges equal rows per
 * DataClass, and writes with NPOI either one retail sheet or a retail sheet plus a supply sheet.
 * Each sheet has a caption and order details in rows 0–5 and a two-row header, then per class a
 * title row, numbered data rows and a SUM subtotal, then a halved grand-total SUM and a signature
 * block. Fonts, cell styles, InstallPath and PriceRate are static fields, so initSheetFonts must
 * run on each new workbook before any row is written.
 */
using DataModel.DataModel;
using DataModel.DocumentStructModel;
using ExcelTemplateDLL.Model;
using NPOI.HSSF.Record;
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
using System.Windows.Forms;

namespace ExcelTemplateDLL
{

    /// <summary>
    /// GetXLColour, SetStyle and the five colour fields are instance members. Every other member is
    /// static, and the row writers all read the style fields that initSheetFonts fills.
    /// </summary>
    public class CloudExcelTemplateApi
    {
        /// <summary>
        /// 云订单Excel格式报表
        /// </summary>
        /// <param name="sceneBom"></param>
        /// <param name="reportList"></param>
        /// <param name="orderInfo"></param>
        /// <param name="type">判断什么表</param>
        /// <param name="install">安装目录</param>
        public static void ExportExcelReport(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo, string type, string install)
        {
            try
            {
                // InstallPath is a static field that createTableCaption reads when it draws the
                // title picture, so it has to be set before either builder runs. A null install
                // makes Path.Combine throw ArgumentNullException before any workbook is made.
                InstallPath = Path.Combine(install, "title.png");
                // Only the exact string "1" gives the two-sheet workbook with retail and supply
                // prices. Any other value, null included, gives the single retail sheet. Both
                // paths write the same file name.
                if (type == "1")
                {
                    //报表数据填充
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
        //零售报价明细表Excel导出代码----------------生成数据表(导出EXCEL)

        public static void creatExcelOfferSTemplate(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            IWorkbook workbook = null;//创建工作簿
            workbook = new HSSFWorkbook();
            // The sheet names also act as switches. createTableData compares SheetName with
            // "供货报价明细" to choose FactoryPrice and the no-decimal amount style, so renaming a sheet
            // changes which prices it shows.
            ISheet sheet = workbook.CreateSheet("零售报价明细");
            ISheet sheet2 = workbook.CreateSheet("供货报价明细");

            FileStream filestream = null;
            // initSheetFonts must run on this workbook before any row is built. Every row writer
            // reads the static style fields it fills, and an NPOI cell style belongs to the
            // workbook that created it.
            initSheetFonts(workbook);
            try
            {

                // Rows are merged once, and the same merged list feeds both sheets. The merge adds
                // counts into the first matching ReportDataModel object, which is also an element
                // of the caller's reportList, so those objects come back with summed counts. Rows
                // with a null or empty DataClass are dropped here.
                List<ReportDataModel> newReportList = CompareReportList(reportList);

                //------sheet1数据开始------------------------------------

                sheet.DisplayGridlines = false;
                createExcelSheetCustom(sheet, sceneBom, newReportList, orderInfo);

                sheet2.DisplayGridlines = false;
                // The second sheet repeats the same layout from the same rows. Only the price in
                // column K, the style of column M and the no-quote test differ, and
                // createTableData picks them by sheet name.
                createExcelSheetCustom(sheet2, sceneBom, newReportList, orderInfo);
                ////------sheet1数据结束--------------------------------------------------

                SetFooter(sheet);
                SetFooter(sheet2);
                // The target path is fixed, so each export replaces the previous file.
                // CreateDirectory does nothing when the excel folder already exists.
                string path = Path.Combine(Application.StartupPath, "excel", "定制家居报价.xls");
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // The old file is deleted first because FileMode.OpenOrCreate does not truncate: a
                // shorter workbook written over a longer file would leave old bytes after its end.
                // If another program has the file open, File.Delete throws, and the exception
                // leaves this method after the finally block has run.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                filestream = new FileStream(path, FileMode.OpenOrCreate);
                workbook.Write(filestream);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The stream is closed and the workbook disposed even when building or writing
                // fails. filestream is still null when the failure came before the file was
                // opened.
                if (filestream != null)
                {
                    filestream.Close();
                }
                if (workbook != null)
                {
                    workbook.Dispose();

                }
            }

        }
        /// <summary>
        /// Same steps as creatExcelOfferSTemplate, but with only the retail sheet. Column K
        /// therefore always uses Price, and column M always shows two decimals.
        /// </summary>
        public static void createExcelOfferSTemplateStaff(SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            IWorkbook workbook = null;//创建工作簿
            workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("零售报价明细");
            sheet.DisplayGridlines = false;
            FileStream filestream = null;
            initSheetFonts(workbook);
            try
            {

                List<ReportDataModel> newReportList = CompareReportList(reportList);

                //------sheet1数据开始------------------------------------

                sheet.DisplayGridlines = false;
                createExcelSheetCustom(sheet, sceneBom, newReportList, orderInfo);

                SetFooter(sheet);
                string path = Path.Combine(Application.StartupPath, "excel", "定制家居报价.xls");
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                filestream = new FileStream(path, FileMode.OpenOrCreate);
                workbook.Write(filestream);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (filestream != null)
                {
                    filestream.Close();
                }
                if (workbook != null)
                {
                    workbook.Dispose();

                }
            }

        }
        

        #region ”处理填充生成导出的集合”

        /// <summary>
        /// 处理报表集合生成
        /// </summary>
        /// <param name="scenBom"></param>
        /// <returns></returns>
        public static void DealWidthSceneBOMProducts(SceneBOM scenBom, List<ReportDataModel> modelList)
        {
            // Rows are appended in a fixed order: every ComposeGroup with its SingleGroups, faces
            // and objects, depth first, and then the loose goods. A null scene or null top-level
            // lists append nothing. Rows are only ever added, so calling this twice on one list
            // duplicates every row.
            if (scenBom != null)
            {
                if (scenBom.ComposeGroupList != null)
                {
                    foreach (var compose in scenBom.ComposeGroupList)
                    {
                        compose.ParentNode = scenBom;
                        DealWidthComposeGroupProducts(compose, modelList);
                    }
                }

            }

            if (scenBom != null)
            {
                if (scenBom.GoodList != null)
                {
                    if (scenBom.GoodList.GoodList != null)
                    {
                        foreach (var goods in scenBom.GoodList.GoodList)
                        {
                            DealWidthGoodProduct(goods, modelList);
                        }
                    }
                }

            }

        }

        /// <summary>
        /// 添加柜体下新的报表项
        /// </summary>
        /// <param name="modelList"></param>
        /// <param name="compose"></param>
        public static void DealWidthComposeGroupProducts(ComposeGroup compose, List<ReportDataModel> modelList)
        {
            // A ComposeGroup gets its own row only when IsReport is exactly "1". Its SingleGroups
            // are visited either way below, so children of an unreported ComposeGroup still
            // appear.
            if (compose.IsReport == "1")
            {
                ReportDataModel item = new ReportDataModel();
                item.ComposeGroup = compose;
                item.ComposeId = compose.ID;//柜体id
                item.GroupID = compose.GroupID;
                item.SingleId = null;
                item.ParentId = null;
                item.NodeType = "柜体";
                item.GoodsType = compose.GoodsType;
                item.SubType = compose.SubType;
                item.ObjType = null;
                item.OClass = null;
                item.DataClass = compose.DataClass;
                item.Name = compose.Name;
                item.LinkCode = compose.LinkCode;
                item.BaseName = compose.BaseName;
                item.ColorName = compose.ColorName;
                // Sizes are copied as strings under other names: the node's Width becomes Length,
                // Height becomes Width and Depth becomes Thick. createTableData later parses them,
                // and all three are part of the merge key in CreateCompareData.
                item.Length = compose.Width;
                item.Width = compose.Height;
                item.Thick = compose.Depth;
                item.TotalArea = 0;
                item.UnitName = compose.UnitName;
                item.Count = 1;
                // CustomerPrice is used unless it is exactly 0, in which case SealsPrice is used.
                // The result is then scaled by the static PriceRate. Example: CustomerPrice 0,
                // SealsPrice 500 and PriceRate 1.2 give Price 600. FactoryPrice is copied without
                // scaling.
                item.Price = compose.CustomerPrice == 0 ? compose.SealsPrice : compose.CustomerPrice;

                item.Price = item.Price * CloudExcelTemplateApi.PriceRate;


                item.FactoryPrice = compose.FactoryPrice;
                // This builder takes DiscountRate only when it is above 0, so a negative rate
                // becomes 1 here. The goods, SingleGroup, object, face and box builders keep any
                // non-zero rate, including a negative one.
                item.Discount = compose.DiscountRate > 0 ? compose.DiscountRate : 1;
                item.TotalAmounts = Convert.ToDouble((compose.TotalAmounts != null && compose.TotalAmounts != "") ? compose.TotalAmounts : "0");
                item.SplitName = compose.SplitName;
                item.CountMode = compose.CountMode;
                item.NoStandRate = 1;
                item.ProcessFee = compose.ProcessFee;
                item.MinAmount = compose.MinAmount;
                item.AddFeeRate = compose.AddFeeRate;
                item.TotalPrice = 0;
                modelList.Add(item);
            }

            // SingleGroupList must not be null; foreach throws NullReferenceException on a null
            // list.
            foreach (var single in compose.SingleGroupList)
            {
                // ParentNode has to be set before recursing, because DealWidthObjectProducts and
                // DealWidthFaceProducts fill the row's ComposeGroup from single.ParentNode.
                single.ParentNode = compose;
                DealWidthSingleGroupProducts(single, modelList, compose);

            }
        }

        /// <summary>
        /// 配饰报表
        /// </summary>
        /// <param name="goods"></param>
        /// <param name="modelList"></param>
        public static void DealWidthGoodProduct(GoodsData goods, List<ReportDataModel> modelList)
        {
            // A goods item needs a non-empty PartsName, a non-empty PartsNumber and IsReport "1".
            // Anything else is skipped without a row.
            if (goods.PartsName != null && goods.PartsNumber != null && goods.PartsName != "" && goods.PartsNumber != "" && goods.IsReport == "1")
            {
                ReportDataModel item = new ReportDataModel();
                item.ComposeId = null;
                item.GroupID = null;
                item.SingleId = null;
                item.ParentId = null;
                // Goods rows use NodeType "柜体" and the fixed type "成品配饰". NodeType is part of the
                // merge key, so a goods row can merge with a ComposeGroup row whose other key
                // fields are equal.
                item.NodeType = "柜体";
                item.GoodsType = "成品配饰";
                item.SubType = "成品配饰";
                item.ObjType = null;
                item.Name = goods.PartsName;
                item.DataClass = goods.DataClass;
                item.LinkCode = goods.PartsNumber;
                // Count is added to on a freshly made item rather than assigned. Null or empty
                // Count text counts as 1, and non-numeric text makes double.Parse throw
                // FormatException.
                item.Count += double.Parse(goods.Count != null && goods.Count != "" ? goods.Count : "1");
                if (goods.Size != null && goods.Size != "")
                {
                    // Size is read as three '*'-separated parts: "600*400*18" gives Length 600,
                    // Width 400 and Thick 18. Any other number of parts, such as "600*400", leaves
                    // all three sizes unset.
                    string[] NumArr = goods.Size.Split('*');
                    if (NumArr.Length == 3)
                    {
                        item.Length = NumArr[0];
                        item.Width = NumArr[1];
                        item.Thick = NumArr[2];

                    }
                }
                item.UnitName = goods.UnitName;
                item.Price = goods.CustomerPrice == 0 ? goods.SealsPrice : goods.CustomerPrice;

                // Same price rule as ComposeGroup rows: CustomerPrice unless it is 0, else
                // SealsPrice, then multiplied by PriceRate.
                item.Price = item.Price * CloudExcelTemplateApi.PriceRate;


                item.FactoryPrice = goods.FactoryPrice;
                item.TotalAmounts = Convert.ToDouble((goods.TotalAmounts != null && goods.TotalAmounts != "") ? goods.TotalAmounts : "0");

                item.Discount = goods.DiscountRate != 0 ? goods.DiscountRate : 1;
                item.SplitName = goods.SplitName;
                item.CountMode = goods.CountMode;
                item.NoStandRate = 1;
                item.ProcessFee = goods.ProcessFee;
                item.MinAmount = goods.MinAmount;
                item.AddFeeRate = goods.AddFeeRate;
                modelList.Add(item);
            }
        }

        /// <summary>
        /// 添加组件下新的报表项
        /// </summary>
        /// <param name="single"></param>
        /// <param name="modelList"></param>
        /// <param name="compose"></param>
        public static void DealWidthSingleGroupProducts(SingleGroup single, List<ReportDataModel> modelList, ComposeGroup compose)
        {
            // SingleGroups follow the same rule: a row only for IsReport "1", but the face and
            // objects below are visited either way. SingleId is the node's NodeID and ParentId the
            // ComposeGroup's ID, while ComposeId stays null; this is what tells a "组件" row apart
            // from a "柜体" row.
            if (single.IsReport == "1")
            {
                ReportDataModel item = new ReportDataModel();
                item.SingleGroup = single;
                item.ComposeGroup = compose;
                item.ComposeId = null;
                item.GroupID = null;
                item.SingleId = single.NodeID;
                item.ParentId = compose.ID;
                item.NodeType = "组件";

                item.GoodsType = single.GoodsType;
                item.SubType = single.SubType;
                item.ObjType = null;
                item.DataClass = single.DataClass;
                item.Name = single.Name;
                item.LinkCode = single.LinkCode;
                item.BaseName = single.BaseName;
                item.ColorName = single.ColorName;
                item.Length = single.Width;
                item.Width = single.Height;
                item.Thick = single.Depth;
                item.TotalArea = 0;
                item.UnitName = single.UnitName;
                item.Count = 1;
                item.Price = single.CustomerPrice == 0 ? single.SealsPrice : single.CustomerPrice;

                item.Price = item.Price * CloudExcelTemplateApi.PriceRate;

                item.FactoryPrice = single.FactoryPrice;
                item.TotalAmounts = Convert.ToDouble((single.TotalAmounts != null && single.TotalAmounts != "") ? single.TotalAmounts : "0");

                item.Discount = single.DiscountRate != 0 ? single.DiscountRate : 1;
                item.NoStandRate = 1;
                item.SplitName = single.SplitName;
                item.CountMode = single.CountMode;
                item.ProcessFee = single.ProcessFee;
                item.MinAmount = single.MinAmount;
                item.AddFeeRate = single.AddFeeRate;
                item.TotalPrice = 0;
                modelList.Add(item);
            }

            //处理抽屉单元的抽面
            if (single.GoodsType == "抽屉")
            {
                if (single.Face != null)
                {
                    if (single.Face.IsReport == "1")
                    {
                        //处理抽面
                        single.Face.ParentNode = single;
                        DealWidthFaceProducts(single.Face, modelList, single);
                    }

                }
            }

            //处理组件下的部件和功能件
            foreach (var obj in single.ObjectList)
            {
                // ObjectList must not be null. Each object gets its ParentNode before its row is
                // built, whether or not it is reported.
                obj.ParentNode = single;
                DealWidthObjectProducts(obj, modelList, single);


            }

        }

        /// <summary>
        /// 添加部件下新的报表项
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="modelList"></param>
        /// <param name="single"></param>
        public static void DealWidthObjectProducts(OObject obj, List<ReportDataModel> modelList, SingleGroup single)
        {
            // An object row is added only for IsReport "1". It takes its sizes from VarList, its
            // material names from Material (empty strings when Material is null) and its count
            // from Count text. It is the only builder that copies PriceMemo.
            if (obj.IsReport == "1")
            {
                ReportDataModel item = new ReportDataModel();
                // ComposeGroup is filled from single.ParentNode, which
                // DealWidthComposeGroupProducts sets before calling down. Called on a SingleGroup
                // without that link, the row gets whatever ParentNode currently holds.
                item.ComposeGroup = single.ParentNode;
                item.SingleGroup = single;
                item.OObject = obj;
                item.ComposeId = null;
                item.GroupID = null;
                item.SingleId = null;
                item.ObjId = obj.id;
                item.ParentId = single.NodeID;
                item.NodeType = "部件";
                item.GoodsType = null;
                item.SubType = obj.PriceType;
                item.ObjType = obj.ObjType;
                item.DataClass = obj.DataClass;
                item.Name = obj.Name;
                item.OClass = obj.Oclass;
                item.LinkCode = obj.LinkCode;
                item.BaseName = obj.Material != null ? obj.Material.BaseName : "";
                item.ColorName = obj.Material != null ? obj.Material.ColorName : "";
                // A non-empty VarList is read at indexes 0, 1 and 2 as length, width and
                // thickness, so a list with only one or two entries makes the indexer throw. An
                // empty or null list leaves the sizes unset.
                if (obj.VarList != null && obj.VarList.Count > 0)
                {
                    item.Length = obj.VarList[0].Value;
                    item.Width = obj.VarList[1].Value;
                    item.Thick = obj.VarList[2].Value;
                }
                item.TotalArea = 0;
                item.UnitName = obj.UnitName;
                // Null or empty Count text counts as 1, and "4" gives 4. Non-numeric text makes
                // double.Parse throw FormatException.
                item.Count = double.Parse(obj.Count != null && obj.Count != "" ? obj.Count : "1");
                item.Price = obj.CustomerPrice == 0 ? obj.SealsPrice : obj.CustomerPrice;

                item.Price = item.Price * CloudExcelTemplateApi.PriceRate;

                item.FactoryPrice = obj.FactoryPrice;
                item.TotalAmounts = Convert.ToDouble((obj.TotalAmounts != null && obj.TotalAmounts != "") ? obj.TotalAmounts : "0");

                item.Discount = obj.DiscountRate != 0 ? obj.DiscountRate : 1;
                item.NoStandRate = 1;
                item.SplitName = obj.SplitName;
                item.CountMode = obj.CountMode;
                item.ProcessFee = obj.ProcessFee;
                item.MinAmount = obj.MinAmount;
                item.AddFeeRate = obj.AddFeeRate;
                // PriceMemo fills the note column and is part of the merge key, so objects that
                // differ only in their memo stay on separate rows.
                item.PriceMemo = obj.PriceMemo;
                item.TotalPrice = 0;
                modelList.Add(item);

            }

        }
        /// <summary>
        /// 添加抽面下新的报表项
        /// </summary>
        /// <param name="face"></param>
        /// <param name="modelList"></param>
        /// <param name="single"></param>
        public static void DealWidthFaceProducts(Face face, List<ReportDataModel> modelList, SingleGroup single)
        {
            // A face row is an object-level "部件" row with SubType "抽面" and no LinkCode or ObjId.
            // Its sizes are renamed as for ComposeGroups: Width to Length, Height to Width, Depth
            // to Thick.
            if (face.IsReport == "1")
            {
                ReportDataModel item = new ReportDataModel();
                item.ComposeGroup = single.ParentNode;
                item.SingleGroup = single;
                item.Face = face;
                item.ComposeId = null;
                item.GroupID = null;
                item.SingleId = null;
                item.ObjId = null;
                item.ParentId = single.NodeID;
                item.NodeType = "部件";

                item.GoodsType = null;
                item.SubType = "抽面";
                item.ObjType = null;
                item.DataClass = face.DataClass;
                item.Name = face.Name;
                item.OClass = null;
                item.LinkCode = null;
                item.BaseName = face.BaseName;
                item.ColorName = face.ColorName;
                item.Length = face.Width;
                item.Width = face.Height;
                item.Thick = face.Depth;
                item.TotalArea = 0;
                item.UnitName = face.UnitName;
                item.Count = 1;
                item.Price = face.CustomerPrice == 0 ? face.SealsPrice : face.CustomerPrice;

                item.Price = item.Price * CloudExcelTemplateApi.PriceRate;

                item.FactoryPrice = face.FactoryPrice;
                item.TotalAmounts = Convert.ToDouble((face.TotalAmounts != null && face.TotalAmounts != "") ? face.TotalAmounts : "0");

                item.Discount = face.DiscountRate != 0 ? face.DiscountRate : 1;
                item.NoStandRate = 1;
                item.SplitName = face.SplitName;
                item.CountMode = face.CountMode;
                item.ProcessFee = face.ProcessFee;
                item.MinAmount = face.MinAmount;
                item.AddFeeRate = face.AddFeeRate;
                item.TotalPrice = 0;
                modelList.Add(item);

            }

        }
        /// <summary>
        /// 添加抽盒下新的报表项
        /// </summary>
        /// <param name="box"></param>
        /// <param name="modelList"></param>
        /// <param name="single"></param>
        public static void DealWidthBoxProducts(Box box, List<ReportDataModel> modelList, SingleGroup single)
        {
            // Builds a box row the same way DealWidthFaceProducts builds a face row. It uses
            // SubType "抽盒" and links the Box instead of the Face.
            if (box.IsReport == "1")
            {
                ReportDataModel item = new ReportDataModel();
                item.ComposeGroup = single.ParentNode;
                item.SingleGroup = single;
                item.Box = box;
                item.ComposeId = null;
                item.GroupID = null;
                item.SingleId = null;
                item.ObjId = null;
                item.ParentId = single.NodeID;
                item.NodeType = "部件";

                item.GoodsType = null;
                item.SubType = "抽盒";
                item.ObjType = null;
                item.DataClass = box.DataClass;
                item.Name = box.Name;
                item.OClass = null;
                item.LinkCode = null;
                item.BaseName = box.BaseName;
                item.ColorName = box.ColorName;
                item.Length = box.Width;
                item.Width = box.Height;
                item.Thick = box.Depth;
                item.TotalArea = 0;
                item.UnitName = box.UnitName;
                item.Count = 1;
                item.Price = box.CustomerPrice == 0 ? box.SealsPrice : box.CustomerPrice;

                item.Price = item.Price * CloudExcelTemplateApi.PriceRate;

                item.FactoryPrice = box.FactoryPrice;
                item.TotalAmounts = Convert.ToDouble((box.TotalAmounts != null && box.TotalAmounts != "") ? box.TotalAmounts : "0");

                item.Discount = box.DiscountRate != 0 ? box.DiscountRate : 1;
                item.NoStandRate = 1;
                item.SplitName = box.SplitName;
                item.CountMode = box.CountMode;
                item.ProcessFee = box.ProcessFee;
                item.MinAmount = box.MinAmount;
                item.AddFeeRate = box.AddFeeRate;
                item.TotalPrice = 0;
                modelList.Add(item);

            }

        }
        #endregion

        #region Sheet1生成

        /// <summary>
        /// 生成客户Sheet(除店长账号外客户表格数据导出代码)
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="spaceScene"></param>
        private static void createExcelSheetCustom(ISheet sheet, SceneBOM sceneBom, List<ReportDataModel> reportList, OrderInfoDataModel orderInfo)
        {
            try
            {

                // Column widths are in 1/256 of a character, so 512 is two characters.
                // createDataTableHeadRow later sets column 0 to 2560, and that later value is the
                // one that stays.
                sheet.DefaultColumnWidth = 10;
                sheet.SetColumnWidth(0, 512);

                // This call order fixes the layout the formulas depend on: caption in row 0, order
                // details in rows 1–5 and header in rows 6–7. The first category row is therefore
                // index 8, which is Excel row 9, the start that createComposesubtotalRow
                // hard-codes as M9.
                createTableCaption(sheet);
                createTableTheOrder(sheet, orderInfo);
                createDataTableHeadRow(sheet);
                // Each class appears once, sorted by the default string order, and null or empty
                // classes are skipped. Because reportList here was merged class by class, rows
                // within a class keep their merged order.
                List<string> dataClassList = reportList.Where(a => a.DataClass != null && a.DataClass != "").OrderBy(a => a.DataClass).Select(a => a.DataClass).Distinct().ToList();
                foreach (var dataclass in dataClassList)
                {
                    if (dataclass == null)
                    {
                        continue;
                    }
                    List<ReportDataModel> dataClassLists = reportList.Where(a => a.DataClass == dataclass).ToList();
                    // subtotalRowStart is the index of the category title row. It is passed to
                    // createProductsubtotalRow so that the subtotal's SUM starts at this row,
                    // which has no value in column M.
                    int subtotalRowStart = sheet.LastRowNum + 1;
                    //插入一个类别
                    IRow rowdata = sheet.CreateRow(subtotalRowStart);

                    createTableDesignArea(rowdata, dataclass);

                    // Item numbers in column A restart at 1 for each class.
                    int index = 1;

                    //插入数据
                    foreach (var ofsData in dataClassLists)
                    {
                        // Each row is created at LastRowNum + 1 and is therefore the sheet's last
                        // row. createTableData relies on that to build the row references in its
                        // formulas.
                        IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                        createTableData(row, ofsData, index);
                        index++;
                    }

                    createProductsubtotalRow(sheet, 0, subtotalRowStart);

                }


                //插入合计
                createComposesubtotalRow(sheet);

                //插入报表尾
                createTableReportTail(sheet, orderInfo);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Groups rows by non-empty DataClass in sorted order and merges equal rows within each
        /// class through CreateCompareData. Rows with a null or empty DataClass are left out of the
        /// result. The merged objects are the caller's own objects with their Count increased.
        /// </summary>
        private static List<ReportDataModel> CompareReportList(List<ReportDataModel> reportList)
        {
            List<string> dataClassList = reportList.Where(a => a.DataClass != null && a.DataClass != "").OrderBy(a => a.DataClass).Select(a => a.DataClass).Distinct().ToList();
            List<ReportDataModel> newReportList = new List<ReportDataModel>();
            foreach (var dataclass in dataClassList)
            {
                if (dataclass == null)
                {
                    continue;
                }
                List<ReportDataModel> oldDataList = reportList.Where(a => a.DataClass == dataclass).ToList();
                List<ReportDataModel> newDataList = new List<ReportDataModel>();
                CreateCompareData(oldDataList, newDataList);
                if (newDataList.Count > 0)
                {
                    newReportList.AddRange(newDataList);

                }

            }
            return newReportList;
        }
        /// <summary>
        /// 创建表格统计分类（橱柜，衣柜，吊柜等）
        /// </summary>
        /// <param name="row"></param>
        /// <param name="designArea"></param>
        public static void createTableDesignArea(IRow row, string designArea)
        {
            try
            {
                row.HeightInPoints = 23;

                // All 14 cells are created and styled before the merge, so the merged band has
                // borders along its whole length. The label goes in cell 0, the cell whose content
                // remains after merging.
                for (int i = 0; i < CloudExcelTemplateApi.ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                    cell.CellStyle = AreaLeftStyle;
                }

                ICell cell0 = row.GetCell(0);
                cell0.SetCellValue(designArea);




                // LastRowNum is this row's index only because the caller has just created it as
                // the newest row. Passed any other row, this would merge the wrong line.
                int rowIndex = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 0, CloudExcelTemplateApi.ColCount - 1));

            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// 创建Excel表数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="ofsData"></param>
        /// <returns></returns>
        public static void createTableData(IRow row, ReportDataModel ofsData, int index)
        {



            try
            {
                // Fills one data row across columns A–N. The formula in M refers to its own row
                // through LastRowNum + 1, so this row must be the sheet's last row when the method
                // runs.
                row.HeightInPoints = 23;

                bool isError = false;//判断是否有错误
                ICell cell0 = row.CreateCell(0);
                cell0.CellStyle = Style;
                cell0.SetCellValue(index);//设置序号

                ICell cell1 = row.CreateCell(1);
                cell1.CellStyle = Style;
                cell1.SetCellValue(ofsData.Name);//设置单元名称


                ICell cell2 = row.CreateCell(2);
                cell2.CellStyle = Style;
                // For rows whose DataClass is exactly "1、柜身板", column C shows BaseName. Every
                // other class shows LinkCode.
                if (ofsData.DataClass == "1、柜身板")
                {
                    cell2.SetCellValue(ofsData.BaseName);//设置工艺编码/型号
                }
                else
                {
                    cell2.SetCellValue(ofsData.LinkCode);//设置工艺编码/型号
                }

                ICell cell3 = row.CreateCell(3);
                cell3.CellStyle = Style;
                cell3.SetCellValue(ofsData.ColorName);//设置花色
                ICell cell4 = row.CreateCell(4);
                cell4.CellStyle = Style;
                ICell cell5 = row.CreateCell(5);
                cell5.CellStyle = Style;
                ICell cell6 = row.CreateCell(6);
                cell6.CellStyle = Style;
                // orderSpecSize parses all three sizes for every row, even in "按个计算" mode.
                // Non-numeric size text therefore throws FormatException here, while null or empty
                // sizes count as 0.
                SpecDataModel editspec = orderSpecSize(ofsData.Length, ofsData.Width, ofsData.Thick);
                string Length = "";
                string Width = "";
                string Thick = "";
                // In "按个计算" mode the sizes are shown in their stored order. In every other mode
                // they come from the SpecDataModel that orderSpecSize builds from the sizes sorted
                // by value. Both paths drop trailing zeros through DealWidthFloat, so "600.0"
                // shows as "600".
                if (ofsData.CountMode == "按个计算")
                {
                    Length = DealWidthFloat(ofsData.Length);
                    Width = DealWidthFloat(ofsData.Width);
                    Thick = DealWidthFloat(ofsData.Thick);
                }
                else
                {
                    Length = DealWidthFloat(editspec.Width);
                    Width = DealWidthFloat(editspec.Height);
                    Thick = DealWidthFloat(editspec.Depth);
                }
                // A size of "0" is written as an empty cell, so a row without a thickness leaves
                // column G blank.
                cell4.SetCellValue((Length == "0") ? "" : Length);//设置长
                cell5.SetCellValue((Width == "0") ? "" : Width);//设置宽
                cell6.SetCellValue((Thick == "0") ? "" : Thick);//设置高


                ICell cell7 = row.CreateCell(7);
                cell7.CellStyle = Style;
                cell7.SetCellValue(ofsData.UnitName);//设置计价单位
                ICell cell8 = row.CreateCell(8);
                cell8.CellStyle = Style;
                double Count = ofsData.Count;
                cell8.SetCellValue(Count);//设置数量

                ICell cell9 = row.CreateCell(9);
                if (row.Sheet.SheetName == "供货报价明细")
                {
                    cell9.CellStyle = ValueStyle4;
                }
                else
                {
                    cell9.CellStyle = ValueStyle4;
                }
                // A row is area-priced when its unit name contains "平方" or its CountMode is
                // "按面积计算". The same test later picks the area formula for column M.
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode == "按面积计算")
                {
                    if (ofsData.TotalAmounts != 0)
                    {
                        // The area charged is the larger of TotalAmounts and MinAmount, times the
                        // count, rounded to 4 places inside the formula. Example: TotalAmounts
                        // 0.3, MinAmount 0.5 and Count 2 give ROUND(1,4). With TotalAmounts 0.8
                        // the formula is ROUND(1.6,4).
                        cell9.CellFormula = "ROUND(" + ((ofsData.TotalAmounts < ofsData.MinAmount) ? ofsData.MinAmount * Count : ofsData.TotalAmounts * Count).ToString() + ",4)";

                    }
                    else
                    {
                        // A zero area marks the row as having no quote and puts 100 in column J,
                        // so the M formula for this row uses 100 as its area.
                        isError = true;
                        cell9.SetCellValue(100);
                    }
                }
                else
                {
                    cell9.SetCellValue("");//设置总面积
                }



                ICell cell10 = row.CreateCell(10);
                if (row.Sheet.SheetName == "供货报价明细")
                {
                    cell10.CellStyle = PriceStyle2;
                    // Column K shows base × (1 + AddFeeRate/100) × Discount. On the supply sheet
                    // the base is FactoryPrice, which the builders copy without applying
                    // PriceRate.
                    cell10.SetCellValue(ofsData.FactoryPrice * (1 + (ofsData.AddFeeRate) / 100) * ofsData.Discount);//设置零售价
                    // A base price of 0 or 999999 marks the row as having no quote. This
                    // assignment keeps any mark the area check set above.
                    isError = ofsData.FactoryPrice != 999999 && ofsData.FactoryPrice != 0 ? isError : true;

                }
                else
                {
                    cell10.CellStyle = PriceStyle2;
                    // The retail sheet uses Price, which was multiplied by PriceRate when the row
                    // was built. Example: Price 200, AddFeeRate 0 and Discount 0.9 give 180.
                    // Discount is 1 whenever the source rate was 0, so an undiscounted row shows
                    // the full price.
                    cell10.SetCellValue(ofsData.Price * (1 + (ofsData.AddFeeRate) / 100) * ofsData.Discount);//设置零售价
                    isError = ofsData.Price != 999999 && ofsData.Price != 0 ? isError : true;

                }


                ICell cell11 = row.CreateCell(11);
                cell11.CellStyle = ValueStyle;
                // A rate of 0 is written as 1. Every builder sets NoStandRate to 1, and column L
                // is multiplied into the amount formula in M.
                cell11.SetCellValue(ofsData.NoStandRate == 0 ? 1 : ofsData.NoStandRate);//设置非标系数
                ICell cell12 = row.CreateCell(12);
                // The supply sheet shows the amount with no decimals and the retail sheet with
                // two.
                if (row.Sheet.SheetName == "供货报价明细")
                {
                    cell12.CellStyle = PriceStyle;

                }
                else
                {
                    cell12.CellStyle = PriceStyle2;


                }
                double ProcessFee = ofsData.ProcessFee;//工艺费
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode == "按面积计算")
                {
                    // For area rows, M = J × K × L + ProcessFee: charged area times unit price
                    // times rate, plus the processing fee once per row rather than per piece.
                    // Example for the row at index 9 with a fee of 50: J10*K10*L10+50.
                    cell12.CellFormula = "J" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "+" + ProcessFee;
                }
                else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                {


                    // For length rows (unit "米" or "按长度计算"), the spec's Width is compared with
                    // TotalAmounts × 1000. If Width is smaller, the formula charges TotalAmounts;
                    // otherwise it charges column E divided by 1000. Example: Width 800 and
                    // TotalAmounts 1.2 give 800 < 1200, so 1.2*I*K*L+fee; Width 1500 gives
                    // (E/1000.0)*I*K*L+fee.
                    if (editspec.Width < ofsData.TotalAmounts * 1000)
                    {
                        cell12.CellFormula = ofsData.TotalAmounts + "*I" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "+" + ProcessFee;
                    }
                    else
                    {
                        cell12.CellFormula = "(E" + (row.Sheet.LastRowNum + 1) + "/1000.0)*I" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "+" + ProcessFee;
                    }
                }
                else
                {
                    // For every other row, the amount is count × unit price × rate plus the
                    // processing fee, for example I10*K10*L10+0.
                    cell12.CellFormula = "I" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "+" + ProcessFee;
                }



                ICell cell13 = row.CreateCell(13);
                cell13.SetCellValue(ofsData.PriceMemo);//设置备注
                cell13.SetCellType(CellType.String);
                cell13.CellStyle = Style;
                // The note is forced to text. For a no-quote row every cell gets ErrorStyle, and
                // "产品无报价" replaces any PriceMemo in the note.
                if (isError)
                {
                    SetErrorStyle(row);
                    cell13.SetCellValue("产品无报价");

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }



        }
        /// <summary>
        /// 创建Caption
        /// </summary>
        /// <param name="sheet"></param>
        private static void createTableCaption(ISheet sheet)
        {
            try
            {

                IRow rowCaption = sheet.CreateRow(0);
                // Row 0 is 84 points high to hold the title picture. All 14 cells get the caption
                // style before the merges so the merged areas keep their borders.
                rowCaption.HeightInPoints = 84;

                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = rowCaption.CreateCell(i);
                    cell.CellStyle = CaptiongStyle;
                }
                IDrawing patriarch = rowCaption.Sheet.CreateDrawingPatriarch();
                // The picture is optional. Without a file at InstallPath, the caption holds only
                // the title text.
                if (File.Exists(InstallPath))
                {
                    var pathPic = InstallPath;
                    byte[] bytes2 = File.ReadAllBytes(pathPic);
                    int index = rowCaption.Sheet.Workbook.AddPicture(bytes2, PictureType.JPEG);

                    // HSSF anchor offsets run 0–1023 across a column and 0–255 down a row. This
                    // anchor therefore spans from the top-left of A1 to the right edge of B1 and
                    // the bottom of row 0, the same cells merged for the picture below.
                    HSSFClientAnchor anchor = new HSSFClientAnchor(0, 0, 1023, 255, 0, 0, 1, 0);//左 上 右 下  1023 255
                    IPicture pict = patriarch.CreatePicture(anchor, index);

                }

                // The title text goes in C1, which is then merged across columns C to N.
                ICell cell0 = rowCaption.GetCell(2);
                cell0.SetCellValue("定制家居报价单");

                //为合并单元格设置值
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(0, 0, 2, ColCount - 1));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 创建表格中的分隔行
        /// </summary>
        /// <param name="row"></param>
        private static void createTableEmptyRow(IRow row)
        {
            try
            {
                // Makes a 10-point spacer row merged across all columns. Like
                // createTableDesignArea, it uses LastRowNum, so it must be given the sheet's last
                // row.
                row.HeightInPoints = 10;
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
        /// 创建空数据行
        /// </summary>
        /// <param name="row"></param>
        private static void createTableEmptyDataRow(IRow row)
        {
            try
            {
                // Makes a blank 23-point row of bordered cells. It does not merge them; the caller
                // does.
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
        /// 创建数据行标题
        /// </summary>
        /// <param name="sheet"></param>
        private static void createDataTableHeadRow(ISheet sheet)
        {

            try
            {
                //插入标题行
                // 合并单元格，左索引、右索引、首行、末行、
                int rowIndex1 = sheet.LastRowNum + 1;
                // The two header rows are added at the end of the sheet, which after
                // createTableTheOrder means indexes 6 and 7. Every cell of both rows gets the
                // header style first, so the merged headings keep their borders.
                IRow row = sheet.CreateRow(rowIndex1);
                int rowIndex2 = sheet.LastRowNum + 1;
                IRow row2 = sheet.CreateRow(rowIndex2);
                row.HeightInPoints = 20;
                row2.HeightInPoints = 20;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                    cell.CellStyle = SheetHeadStyle;
                    ICell headCell2 = row2.CreateCell(i);
                    headCell2.CellStyle = SheetHeadStyle;
                }
                //序号宽度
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
                //为合并单元格设置值
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 0, 0));
                //单元格名称
                ICell cell1 = row.GetCell(1);
                cell1.SetCellValue("单元名称");
                //为合并单元格设置值
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 1, 1));
                //工艺编码/型号
                ICell cell2 = row.GetCell(2);
                cell2.SetCellValue("工艺编码/型号");
                //为合并单元格设置值
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 2, 2));

                ICell cell3 = row.GetCell(3);
                cell3.SetCellValue("花色");
                //为合并单元格设置值
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 3, 3));

                ICell cell4 = row.GetCell(4);
                cell4.CellStyle = SheetHeadStyle;
                cell4.SetCellValue("规格（mm）");

                ICell cell41 = row2.GetCell(4);
                cell41.SetCellValue("长");
                ICell cell51 = row2.GetCell(5);
                cell51.SetCellValue("宽");
                ICell cell61 = row2.GetCell(6);
                cell61.CellStyle = SheetHeadStyle;
                cell61.SetCellValue("厚");
                // Only the size heading spans columns E–G in the top row, with 长, 宽 and 厚 in the
                // second row below it. Every other heading is merged down across both header rows.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex1, 4, 6));

                //计价单位
                ICell cell7 = row.GetCell(7);
                cell7.SetCellValue("计价单位");
                //为合并单元格设置值
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 7, 7));

                ICell cell8 = row.GetCell(8);
                cell8.SetCellValue("件数");
                //为合并单元格设置值
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 8, 8));

                ICell cell9 = row.GetCell(9);
                cell9.SetCellValue("总面积");
                //为合并单元格设置值
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 9, 9));

                ICell cell10 = row.GetCell(10);
                cell10.SetCellValue("零售价");
                //为合并单元格设置值
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 10, 10));

                ICell cell11 = row.GetCell(11);
                cell11.SetCellValue("非标系数");
                //为合并单元格设置值
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 11, 11));

                ICell cell12 = row.GetCell(12);
                cell12.SetCellValue("结算金额");
                //为合并单元格设置值
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 12, 12));

                ICell cell13 = row.GetCell(13);
                cell13.SetCellValue("备注");
                //为合并单元格设置值
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex2, 13, 13));

            }
            catch (Exception ex)
            {
                throw ex;
            }




        }

        /// <summary>
        /// 创建柜体小计行
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="totalPrice"></param>
        private static void createProductsubtotalRow(ISheet sheet, float totalPrice, int startIndex)
        {
            try
            {

                int rowIndex1 = sheet.LastRowNum + 1;
                IRow row = sheet.CreateRow(rowIndex1);
                row.HeightInPoints = 23;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                    cell.CellStyle = Style;
                }
                // The first 11 columns are merged into one blank area, "小计" goes in column L and
                // the amount goes in M.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex1, 0, 10));
                ICell cell0 = row.GetCell(11);
                cell0.SetCellValue("小计");
                ICell cell1 = row.GetCell(12);
                // The SUM runs over column M from the category title row to the last data row.
                // Example: title at index 8, data at 9 and 10 and this row at 11 give SUM(M9:M11),
                // which is Excel rows 9–11. The title row has no value in M, so it adds nothing.
                string totalaom = "SUM(M" + (startIndex + 1) + ":M" + rowIndex1 + ")";
                cell1.CellStyle = PriceStyle2;
                cell1.CellFormula = totalaom;
            }
            catch (Exception ex)
            {
                throw ex;
            }



        }
        /// <summary>
        /// 创建合计行
        /// </summary>
        /// <param name="sheet"></param>
        private static void createComposesubtotalRow(ISheet sheet)
        {
            try
            {

                int rowIndex1 = sheet.LastRowNum + 1;
                IRow row = sheet.CreateRow(rowIndex1);
                row.HeightInPoints = 23;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell = row.CreateCell(i);
                    cell.CellStyle = SheetHeadStyle;
                }
                // The "合计" label is merged over A–C and the total over D–N.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex1, 0, 2));
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex1, 3, ColCount - 1));

                ICell cell0 = row.GetCell(0);
                cell0.SetCellValue("合计");
                ICell cell1 = row.GetCell(3);
                // The range starts at Excel row 9, the first category row under the fixed header,
                // and ends at the row just above this one. It covers every data amount and every
                // class subtotal, so each amount is counted twice and the sum is halved. Example:
                // amounts 50 and 30 with subtotal 80 give SUM = 160, and 160 / 2 = 80.
                string totalaom = "SUM(M9:M" + rowIndex1 + ")/2";
                cell1.CellStyle = PriceStyle2;
                cell1.CellFormula = totalaom;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// 创建订单信息行
        /// </summary>
        /// <param name="sheet"></param>
        private static void createTableTheOrder(ISheet sheet, OrderInfoDataModel orderInfo)
        {
            try
            {
                // Rows 1–5 are created with all 14 bordered cells first, because the code below
                // reaches them with GetRow and GetCell, which return null for rows or cells that
                // were never created.
                for (int i = 1; i < 6; i++)
                {


                    var inforow1 = sheet.CreateRow(i);

                    for (int t = 0; t < ColCount; t++)
                    {
                        ICell cell = inforow1.CreateCell(t);
                        cell.CellStyle = Style;
                    }

                }



                // Rows 1 and 2 hold three label/value pairs: labels in columns 0, 4 and 9, values
                // in 2, 6 and 11, each pair merged as below. Rows 3–5 drop the middle pair and let
                // the first value span columns 2–8. Fields with no source in orderInfo are written
                // as empty strings.
                var infoRow = sheet.GetRow(1);
                infoRow.HeightInPoints = 23;
                ICell cell0 = infoRow.GetCell(0);
                cell0.SetCellValue("订单号：");
                cell0.CellStyle = Style;

                ICell cell1 = infoRow.GetCell(2);
                cell1.CellStyle = Style;
                cell1.SetCellValue(orderInfo.OrderNumber);


                ICell cell2 = infoRow.GetCell(4);
                cell2.CellStyle = Style;
                cell2.SetCellValue("客户姓名：");

                ICell cell3 = infoRow.GetCell(6);
                cell3.CellStyle = Style;
                cell3.SetCellValue(orderInfo.CustomerName);


                ICell cell4 = infoRow.GetCell(9);
                cell4.CellStyle = Style;
                cell4.SetCellValue("订货日期：");

                ICell cell5 = infoRow.GetCell(11);
                cell5.CellStyle = Style;
                cell5.SetCellValue("");


                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 2, 3));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 4, 5));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 6, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(1, 1, 11, 13));


                var infoRow2 = sheet.GetRow(2);

                infoRow2.HeightInPoints = 23;
                ICell cell6 = infoRow2.GetCell(0);
                cell6.SetCellValue("经销商电话：");
                cell6.CellStyle = Style;

                ICell cell7 = infoRow2.GetCell(2);
                cell7.CellStyle = Style;
                cell7.SetCellValue("");

                ICell cell8 = infoRow2.GetCell(4);
                cell8.CellStyle = Style;
                cell8.SetCellValue("客户电话：");

                ICell cell9 = infoRow2.GetCell(6);
                cell9.CellStyle = Style;
                cell9.SetCellValue(orderInfo.CustomerPhone);

                ICell cell10 = infoRow2.GetCell(9);
                cell10.CellStyle = Style;
                cell10.SetCellValue("交货日期：");

                ICell cell11 = infoRow2.GetCell(11);
                cell11.CellStyle = Style;
                cell11.SetCellValue("");


                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 2, 3));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 4, 5));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 6, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(2, 2, 11, 13));

                var infoRow3 = sheet.GetRow(3);
                infoRow3.HeightInPoints = 23;
                ICell cell12 = infoRow3.GetCell(0);
                cell12.CellStyle = Style;
                cell12.SetCellValue("客户地址：");

                ICell cell13 = infoRow3.GetCell(2);
                cell13.CellStyle = Style;
                cell13.SetCellValue(orderInfo.CustomerAddress);

                ICell cell15 = infoRow3.GetCell(9);
                cell15.CellStyle = Style;
                cell15.SetCellValue("设计师电话：");

                ICell cell16 = infoRow3.GetCell(11);
                cell16.CellStyle = Style;
                cell16.SetCellValue(orderInfo.DesignerTel);

                sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 2, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(3, 3, 11, 13));

                var infoRow4 = sheet.GetRow(4);
                infoRow4.HeightInPoints = 23;
                ICell cell17 = infoRow4.GetCell(0);
                cell17.CellStyle = Style;
                cell17.SetCellValue("专卖店地址：");

                ICell cell18 = infoRow4.GetCell(2);
                cell18.CellStyle = Style;
                cell18.SetCellValue("");

                ICell cell20 = infoRow4.GetCell(9);
                cell20.CellStyle = Style;
                cell20.SetCellValue("产品空间：");

                ICell cell21 = infoRow4.GetCell(11);
                cell21.CellStyle = Style;
                cell21.SetCellValue("");

                sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 0, 1));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 2, 8));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 9, 10));
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(4, 4, 11, 13));

                var infoRow5 = sheet.GetRow(5);
                infoRow5.HeightInPoints = 23;
                ICell cell22 = infoRow5.GetCell(0);
                cell22.CellStyle = Style;
                cell22.SetCellValue("产品名称：");

                ICell cell23 = infoRow5.GetCell(2);
                cell23.CellStyle = Style;
                cell23.SetCellValue("");

                ICell cell25 = infoRow5.GetCell(9);
                cell25.CellStyle = Style;
                cell25.SetCellValue("产品尺寸：");

                ICell cell26 = infoRow5.GetCell(11);
                cell26.CellStyle = Style;
                cell26.SetCellValue("");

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
        /// <summary>
        /// 创建报表尾
        /// </summary>
        /// <param name="sheet"></param>
        private static void createTableReportTail(ISheet sheet, OrderInfoDataModel orderInfo)
        {
            try
            {

                //插入空行
                int rowIndex = sheet.LastRowNum + 1;
                // An empty bordered row, merged across all columns, separates the total from the
                // signature block.
                IRow rowEmpty = sheet.CreateRow(rowIndex);
                createTableEmptyDataRow(rowEmpty);
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex, rowIndex, 0, ColCount - 1));
                //插入签名行
                int rowIndex1 = sheet.LastRowNum + 1;
                IRow row1 = sheet.CreateRow(rowIndex1);
                row1.HeightInPoints = 23;
                int rowIndex5 = sheet.LastRowNum + 1;
                IRow row5 = sheet.CreateRow(rowIndex5);
                row5.HeightInPoints = 23;
                for (int i = 0; i < ColCount; i++)
                {
                    ICell cell0 = row1.CreateCell(i);
                    cell0.CellStyle = SheetHeadStyle;
                    ICell signCell4 = row5.CreateCell(i);
                    signCell4.CellStyle = SheetHeadStyle;
                }
                row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex1, 0, 2));
                row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex1, 3, 6));
                row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex1, 7, 8));
                row1.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex1, rowIndex1, 9, ColCount - 1));
                row5.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex5, rowIndex5, 0, 2));
                row5.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex5, rowIndex5, 3, 6));
                row5.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex5, rowIndex5, 7, 8));
                row5.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowIndex5, rowIndex5, 9, ColCount - 1));

                ICell cell1 = row1.GetCell(0);
                cell1.SetCellValue("经手人:");
                ICell cell2 = row1.GetCell(3);
                cell2.SetCellValue("");//经手人姓名
                ICell cell3 = row1.GetCell(7);
                cell3.SetCellValue("客户确认:");
                ICell cell4 = row1.GetCell(9);
                cell4.SetCellValue("");//设定客户姓名

                ICell cell5 = row5.GetCell(0);
                cell5.SetCellValue("日期:");
                ICell cell6 = row5.GetCell(3);
                cell6.SetCellValue("");//订货日期
                ICell cell7 = row5.GetCell(7);
                cell7.SetCellValue("日期:");
                ICell cell8 = row5.GetCell(9);
                cell8.SetCellValue("");// 客户日期
            }
            catch (Exception ex)
            {
                throw ex;
            }



        }
        private static void SetFooter(ISheet sheet)
        {
            // HSSFFooter.Page and NumPages insert Excel's page-number and page-count codes. The
            // printed footer therefore reads 第 n 页，共 m 页, with the numbers filled in at print
            // time.
            sheet.Footer.Center = "第 " + HSSFFooter.Page + " 页，共 " + HSSFFooter.NumPages + " 页";
        }

        /// <summary>
        /// 获取excel对应的颜色序号
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="SystemColour"></param>
        /// <returns></returns>
        private short GetXLColour(HSSFWorkbook workbook, Color SystemColour)
        {
            // Looks for an exact RGB match in the workbook palette and returns its index. If there
            // is none, the nested branch adds the colour or takes the closest palette colour.
            short s = 0;
            HSSFPalette XlPalette = workbook.GetCustomPalette();
            HSSFColor XlColour = XlPalette.FindColor(SystemColour.R, SystemColour.G, SystemColour.B);
            if (XlColour == null)
            {
                if (PaletteRecord.STANDARD_PALETTE_SIZE < 255)
                {
                    // The standard palette size is a constant (56) in NPOI 2.x: the exact colour is
                    // added where a palette index is free, else the closest palette colour is used.
                    if (PaletteRecord.STANDARD_PALETTE_SIZE < 64)
                    {
                        //NPOI 不允许在自定义颜色序列中添加颜色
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
            else
                s = XlColour.Indexed;
            // s stays 0 only when no match was found and the outer palette-size test is false.
            return s;
        }


        /// <summary>
        /// 不同层级设定不同的背景色
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="layer"></param>
        /// <returns></returns>
        public ICellStyle SetStyle(HSSFWorkbook workbook, int layer)
        {
            // Each call adds a new style to the workbook. An .xls file holds a limited number of
            // cell styles (about 4,000), so making one style per layer and reusing it keeps within
            // that limit, where making one per cell may not.
            ICellStyle cellstyle = workbook.CreateCellStyle();
            cellstyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
            cellstyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            cellstyle.BorderBottom = BorderStyle.Thin;
            cellstyle.BorderLeft = BorderStyle.Thin;
            cellstyle.BorderRight = BorderStyle.Thin;
            cellstyle.BorderTop = BorderStyle.Thin;
            switch (layer)
            {
                case 0:
                    cellstyle.FillForegroundColor = GetXLColour(workbook, LevelOneColor);
                    // AltBars with the same foreground and background index gives a fill that
                    // looks solid. Layers outside 0–4 get borders but no fill.
                    cellstyle.FillPattern = FillPattern.AltBars;
                    cellstyle.FillBackgroundColor = GetXLColour(workbook, LevelOneColor);
                    break;
                case 1:
                    cellstyle.FillForegroundColor = GetXLColour(workbook, LevelTwoColor);
                    cellstyle.FillPattern = FillPattern.AltBars;
                    cellstyle.FillBackgroundColor = GetXLColour(workbook, LevelTwoColor);
                    break;
                case 2:
                    cellstyle.FillForegroundColor = GetXLColour(workbook, LevelThreeColor);
                    cellstyle.FillPattern = FillPattern.AltBars;
                    cellstyle.FillBackgroundColor = GetXLColour(workbook, LevelThreeColor);
                    break;
                case 3:
                    cellstyle.FillForegroundColor = GetXLColour(workbook, LevelFourColor);
                    cellstyle.FillPattern = FillPattern.AltBars;
                    cellstyle.FillBackgroundColor = GetXLColour(workbook, LevelFourColor);
                    break;
                case 4:
                    cellstyle.FillForegroundColor = GetXLColour(workbook, LevelFiveColor);
                    cellstyle.FillPattern = FillPattern.AltBars;
                    cellstyle.FillBackgroundColor = GetXLColour(workbook, LevelFiveColor);
                    break;
                default:
                    break;
            }

            return cellstyle;
        }

        /// <summary>
        /// Fill colours for layers 0 to 4 in SetStyle. They are instance fields, so only instance
        /// members such as SetStyle can read them.
        /// </summary>
        private System.Drawing.Color LevelOneColor = System.Drawing.Color.FromArgb(143, 176, 229);
        private System.Drawing.Color LevelTwoColor = System.Drawing.Color.FromArgb(201, 217, 243);
        private System.Drawing.Color LevelThreeColor = System.Drawing.Color.FromArgb(231, 238, 248);
        private System.Drawing.Color LevelFourColor = System.Drawing.Color.FromArgb(232, 230, 231);
        private System.Drawing.Color LevelFiveColor = System.Drawing.Color.FromArgb(250, 252, 213);

        #endregion

        /// <summary>
        /// 对比得到集合（合并同类项）
        /// </summary>
        /// <param name="OldDataList"></param>
        /// <returns></returns>
        private static void CreateCompareData(List<ReportDataModel> OldDataList, List<ReportDataModel> newDataList)
        {
            // Merges the rows of one class into newDataList. Each incoming row is added unless a
            // row with the same key is already there, in which case only that row's Count grows.
            // Example: three rows with the same key and counts 1, 2 and 1 leave one row with count
            // 4.
            try
            {
                foreach (var data in OldDataList)
                {

                    // The key is DataClass, Name, LinkCode, NodeType, BaseName, ColorName, the
                    // three size strings and PriceMemo, each compared with ==. Price, discount,
                    // CountMode and TotalAmounts are not part of it, so a merged row keeps the
                    // first row's values for those.
                    List<ReportDataModel> NewDataList = newDataList.Where(a => a.DataClass == data.DataClass
                    && a.Name == data.Name
                    && a.LinkCode == data.LinkCode
                    && a.NodeType == data.NodeType

                    && a.BaseName == data.BaseName
                    && a.ColorName == data.ColorName
                    && a.Length == data.Length
                    && a.Width == data.Width
                    && a.Thick == data.Thick
                    && a.PriceMemo == data.PriceMemo
                    ).ToList();
                    // A key is added only once, so the match count here is 0 or 1. With 0, the
                    // incoming object itself is appended, so newDataList shares its objects with
                    // the input.
                    if (NewDataList.Count == 1)
                    {
                        // The count is added to the first object of that key, which the caller's
                        // list also holds.
                        NewDataList[0].Count += data.Count;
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
        /// 错误行标色
        /// </summary>
        /// <param name="row"></param>
        private static void SetErrorStyle(IRow row)
        {
            // row.Cells lists only cells that were created. createTableData creates all 14 cells,
            // so a data row is highlighted across its full width.
            foreach (var cell in row.Cells)
            {
                if (cell == null) continue;
                cell.CellStyle = ErrorStyle;
            }
        }
        /// <summary>
        /// 浮点数转换
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string FloatFormal(string text, int num, string type)
        {
            // Formats decimal text to num places: type "0" rounds, "1" truncates and "2" rounds
            // up. Any other type gives "0". Empty text and text that does not parse also give "0".
            try
            {
                //"0 四舍五入 非四舍五入小数点后数值 " +
                //"1 截断";       

                string reslut = "0";
                if (text == "") return "0";
                // Text without a decimal point is returned untouched even when it is not a number,
                // so "abc" stays "abc". Null text makes this Contains call throw.
                if (!text.Contains("."))
                {
                    return text;
                }
                double value = 0;
                if (!double.TryParse(text, out value))
                {
                    return "0";
                }
                switch (type)
                {
                    case "0":
                        // Math.Round(double, int) rounds halves to even. With num 2, 0.125 becomes
                        // 0.12, not 0.13.
                        reslut = Math.Round(value, num).ToString();
                        break;
                    case "1":
                        // Truncation drops the digits after num places by cutting the scaled value
                        // at its point. Example: 1.239 with num 2 scales to 123.9, is cut to 123
                        // and gives 1.23. A negative value is cut toward zero, so -1.239 gives
                        // -1.23.
                        double del = Math.Pow(10, num);
                        double tempValue = value * del;
                        string tempValueStr = tempValue.ToString();
                        if (tempValueStr.IndexOf(".") > 0)
                        {
                            tempValueStr = tempValueStr.Substring(0, tempValueStr.IndexOf("."));
                        }
                        double returnValue = Convert.ToDouble(tempValueStr) / del;
                        reslut = returnValue.ToString();
                        break;
                    case "2":
                        // "2" rounds up whenever the scaled value has a fraction. Example: 1.231
                        // with num 2 gives 123.1, which becomes 124 and then 1.24. 1.2305 gives
                        // 123.05, which also becomes 124, so 1.24.
                        double del2 = Math.Pow(10, num);
                        double tempValue2 = value * del2;
                        string tempValueStr2 = tempValue2.ToString();
                        if (tempValueStr2.Contains("."))
                        {
                            //进一
                            tempValueStr2 = Math.Ceiling(Convert.ToDouble(tempValueStr2)).ToString();
                            double returnValue2 = Convert.ToDouble(tempValueStr2) / del2;
                            reslut = returnValue2.ToString();
                            break;

                        }
                        else
                        {
                            double returnValue2 = Convert.ToDouble(tempValueStr2) / del2;
                            reslut = returnValue2.ToString();
                            break;
                        }

                    default:
                        break;
                }
                return reslut;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// 去除数字字符串的0个位数返回新的字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string DealWidthFloat(string value)
        {

            // Empty or non-numeric text gives "", which createTableData shows as a blank size.
            // Null also gives "", because float.TryParse fails on null.
            if (value == "") return "";
            float valuenumber = 0;
            if (!float.TryParse(value, out valuenumber))
            {
                return "";
            }
            // Text without a point is returned as is, so "600" stays "600".
            if (value.Contains('.'))
            {
                string[] valuearray = new string[value.Length];
                for (int i = 0; i < value.Length; i++)
                {
                    valuearray[i] = value[i].ToString();
                }
                // Scanning from the end, zeros are removed until a non-zero digit stops the scan
                // or the point is reached; the point is removed too, and the scan ends there.
                // Examples: "12.500" becomes "12.5", "18.00" becomes "18" and "0.0" becomes "0".
                for (int i = valuearray.Length - 1; i >= 0; i--)
                {
                    if (valuearray[i] == "0" || valuearray[i] == ".")
                    {
                        if (valuearray[i] == ".")
                        {
                            valuearray[i] = "";
                            break;
                        }
                        else
                        {
                            valuearray[i] = "";

                        }

                    }
                    else
                    {
                        break;
                    }
                }
                StringBuilder newvalueSB = new StringBuilder();
                foreach (var newvalue in valuearray)
                {
                    newvalueSB.Append(newvalue);
                }
                return newvalueSB.ToString();

            }
            else
            {
                return value;
            }

        }
        public static string DealWidthFloat(float value)
        {

            string valuenew = value.ToString();
            if (valuenew == "") return "";
            float valuenumber = 0;
            if (!float.TryParse(valuenew, out valuenumber))
            {
                return "";
            }
            // Exponent forms are returned unchanged. Trimming "1.5E+10" would remove the final 0
            // of the exponent and change the value.
            if (valuenew.Contains('.') && !valuenew.Contains('E') && !valuenew.Contains('e'))
            {
                string[] valuearray = new string[valuenew.Length];
                for (int i = 0; i < valuenew.Length; i++)
                {
                    valuearray[i] = valuenew[i].ToString();
                }
                for (int i = valuearray.Length - 1; i >= 0; i--)
                {
                    if (valuearray[i] == "0" || valuearray[i] == ".")
                    {
                        if (valuearray[i] == ".")
                        {
                            valuearray[i] = "";
                            break;
                        }
                        else
                        {
                            valuearray[i] = "";

                        }

                    }
                    else
                    {
                        break;
                    }
                }
                StringBuilder newvalueSB = new StringBuilder();
                foreach (var newvalue in valuearray)
                {
                    newvalueSB.Append(newvalue);
                }
                return newvalueSB.ToString();

            }
            else
            {
                return valuenew;
            }

        }
        /// <summary>
        /// 计算尺寸
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        public static SpecDataModel orderSpecSize(string width, string height, string depth)
        {
            // Null or empty sizes count as 0, because Convert.ToSingle returns 0 for null.
            // Non-numeric text throws FormatException, and parsing follows the current culture.
            float num1 = Convert.ToSingle((width == "") ? "0" : width);
            float num2 = Convert.ToSingle((height == "") ? "0" : height);
            float num3 = Convert.ToSingle((depth == "") ? "0" : depth);
            List<float> list = new List<float>();
            list.Add(num1);
            list.Add(num2);
            list.Add(num3);
            // The three values are sorted ascending and passed to SpecDataModel largest first,
            // then middle, then smallest. Example: ("18", "600", "400") becomes SpecDataModel(600,
            // 400, 18).
            list.Sort();
            return new SpecDataModel(list[2], list[1], list[0]);

        }

        /// <summary>
        /// These fonts are created by initSheetFonts on the current workbook: a 28-point bold
        /// caption font, a 12-point 宋体 content font and a bold 12-point 宋体 header font.
        /// </summary>
        private static IFont fontCaption = null;
        private static IFont fontContent = null;
        private static IFont fontSheetHead = null;

        private const int fontsize = 12;

        /// <summary>
        /// Creates every font and cell style on the given workbook and stores them in the static
        /// fields the row writers read. It runs once per export, before any row is built. Because
        /// the fields belong to the whole class, an export started while another is still writing
        /// replaces the styles the first one is using with styles of a different workbook.
        /// </summary>
        private static void initSheetFonts(IWorkbook workbook)
        {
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


            // Caption, header, category and content styles all have thin borders and centred
            // vertical alignment. AreaLeftStyle is the only left-aligned one and is used for
            // category title rows.
            CaptiongStyle = workbook.CreateCellStyle();
            CaptiongStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            CaptiongStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;

            CaptiongStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            CaptiongStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            CaptiongStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            CaptiongStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;

            CaptiongStyle.SetFont(fontCaption);

            SheetHeadStyle = workbook.CreateCellStyle();
            SheetHeadStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            SheetHeadStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;

            SheetHeadStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            SheetHeadStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            SheetHeadStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            SheetHeadStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;


            SheetHeadStyle.SetFont(fontSheetHead);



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

            //错误背景
            ErrorStyle = workbook.CreateCellStyle();
            ErrorStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ErrorStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ErrorStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ErrorStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ErrorStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ErrorStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            // This background index is replaced by the red index a few lines below. The visible
            // fill is the LeastDots pattern: tan dots over a red background.
            ErrorStyle.FillBackgroundColor = 10;
            ErrorStyle.FillForegroundColor = HSSFColor.Tan.Index;
            ErrorStyle.FillPattern = FillPattern.LeastDots;
            ErrorStyle.FillBackgroundColor = HSSFColor.Red.Index;
            ErrorStyle.SetFont(fontContent);

            //价格样式
            PriceStyle = workbook.CreateCellStyle();
            PriceStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            PriceStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;

            PriceStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            PriceStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            PriceStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            PriceStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;

            PriceStyle.SetFont(fontContent);
            IDataFormat format = workbook.CreateDataFormat();
            // Prices use the ￥ sign and thousands separators. PriceStyle shows no decimals,
            // PriceStyle2 two and PriceStyle4 four. PriceStyle is applied only to the supply
            // sheet's amount column; PriceStyle2 covers unit prices, retail amounts, subtotals and
            // the total.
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
            IDataFormat format4 = workbook.CreateDataFormat();
            PriceStyle4.DataFormat = format4.GetFormat("￥#,##0.0000");

            //值
            ValueStyle = workbook.CreateCellStyle();
            ValueStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ValueStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ValueStyle.SetFont(fontContent);
            // GetBuiltinFormat("0") is Excel's built-in whole-number format. It changes only the
            // display, so 1.5 shows as 2 but keeps 1.5 as its value.
            ValueStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0");//设置为整数类型


            //值
            ValueStyle2 = workbook.CreateCellStyle();
            ValueStyle2.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle2.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle2.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle2.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle2.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ValueStyle2.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ValueStyle2.SetFont(fontContent);
            ValueStyle2.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");//设置为两位小数类型

            //值
            ValueStyle4 = workbook.CreateCellStyle();
            ValueStyle4.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle4.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle4.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle4.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            ValueStyle4.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            ValueStyle4.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            ValueStyle4.SetFont(fontContent);
            // Four-decimal format, used for the total area column.
            ValueStyle4.DataFormat = format4.GetFormat("0.0000");//设置为四位小数类型

        }
        /// <summary>
        /// 列数索引
        /// </summary>
        public static int ColCount = 14;

        /// <summary>
        /// These styles are shared by every row writer. They hold nothing usable until
        /// initSheetFonts has run on the current workbook.
        /// </summary>
        private static ICellStyle CaptiongStyle = null;
        private static ICellStyle SheetHeadStyle = null;
        private static ICellStyle AreaLeftStyle = null;

        private static ICellStyle ErrorStyle = null;
        private static ICellStyle Style = null;
        private static ICellStyle ValueStyle = null;
        private static ICellStyle ValueStyle2 = null;
        private static ICellStyle ValueStyle4 = null;

        private static ICellStyle PriceStyle = null;
        private static ICellStyle PriceStyle2 = null;
        private static ICellStyle PriceStyle4 = null;
        /// <summary>
        /// 标题图片路径
        /// </summary>
        public static string InstallPath = "";
        /// <summary>
        /// PriceRate multiplies Price in every DealWidth* builder at the moment a row is built;
        /// FactoryPrice is not scaled. The default of 1 leaves prices unchanged. Changing PriceRate
        /// after a list is built has no effect on that list.
        /// </summary>
        public static double PriceRate = 1;
    }


}
