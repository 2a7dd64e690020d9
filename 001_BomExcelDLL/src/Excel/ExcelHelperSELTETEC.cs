/*
 * Builds .xls bill-of-materials workbooks with NPOI from panel data files, writes them to disk and
 * then opens the saved file. CreateTableFormData turns one data file into a single sheet whose
 * columns come from an XML configuration. CreateTableFromDataNew loads a SceneBOM and fills
 * several sheets: a fixed 50-column BOM sheet, a cabinet panel sheet, a hardware sheet, a
 * decoration sheet, one sheet per door type and, when the settings ask for it, a saw cut list.
 * Each sheet is built top down: caption and order rows go at fixed indices, data rows are appended
 * at LastRowNum + 1, and merged regions are drawn over the rows just written. The static fonts and
 * the cached row style are shared by all helpers and must belong to the workbook of the current
 * call. Several passes change the SceneBOM as they go (names and parent links on objects, summed
 * counts, an extra hardware object on flip-door groups), and later passes see those changes.
 */
using BomExcelDLL.DataModel;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using CNCDataModel;
using BomExcelDLL.LocalCache;
using BomExcelDLL.DataModel.MLSetting;

namespace BomExcelDLL.Excel
{
    /// <summary>
    /// Every member is static. Nothing is kept per export except the workbook the entry point
    /// creates, and the static fields below carry fonts and one style from helper to helper during
    /// that export.
    /// </summary>
    public class ExcelHelperSELTETEC
    {

        /// <summary>
        /// Bold and plain 宋体 fonts, created by the entry points inside the workbook being built.
        /// NPOI fonts belong to one workbook, so these are replaced at the start of each export.
        /// Any style that uses them, such as the header and data styles in CreateBillOfMaterial and
        /// the BOM header in ReadFileAndWriteData, must be built after they are set for the current
        /// workbook.
        /// </summary>
        private static IFont headFont;
        private static IFont dataFont;
        // The style CreateRow gives every row, and the workbook it was made in.
        private static ICellStyle rowStyle;
        /// <summary>
        /// Compared by reference in CreateRow. NPOI rejects a cell style that belongs to another
        /// workbook, so the cached style is only valid while it matches the workbook of the row
        /// being styled.
        /// </summary>
        private static IWorkbook rowStyleWorkbook;

        /// <summary>
        /// Entry point for the configured single-sheet export. dataPath is parsed by
        /// DataHanderHelp.DealWithBillOfMater into a flat list of PanelDataModel records,
        /// configPath supplies the column list, and savePath receives the finished .xls. The fonts
        /// are created before CreateBillOfMaterial because its styles read them from the static
        /// fields.
        /// </summary>
        public static void CreateTableFormData(string dataPath, string configPath, string savePath)
        {
            // HSSFWorkbook writes the older binary .xls format, so every style, font and merge
            // below is stored in that format's records.
            IWorkbook workbook = new HSSFWorkbook();
            // The tab is named 物料清单. The set and order of columns on it come entirely from the XML
            // configuration, not from a fixed layout.
            ISheet sheet = workbook.CreateSheet("物料清单");
            // stream stays null until the workbook is fully built and about to be written. The
            // catch at the end uses this to tell a build failure apart from a failure after
            // saving.
            FileStream stream = null;

            try
            {
                // Both fonts are made in this workbook and stored in the static fields before
                // CreateBillOfMaterial runs, because that method reads headFont and dataFont when
                // it builds its header and data styles. 宋体 is the font name written into the file.
                headFont = workbook.CreateFont();
                headFont.Boldweight = (short)FontBoldWeight.Bold;
                headFont.FontName = "宋体";

                dataFont = workbook.CreateFont();
                dataFont.FontName = "宋体";

                // The data file is parsed into one record per panel. Grouping by room, cabinet and
                // part happens later, inside CreateBillOfMaterial, by filtering this list.
                List<PanelDataModel> dataList = DataModel.DataHanderHelp.DealWithBillOfMater(dataPath);
                // Gridlines are hidden, so only the thin borders set on each styled cell are
                // visible in the saved sheet.
                sheet.DisplayGridlines = false;

                // CreateBillOfMaterial catches its own exceptions. A bad configuration or a bad
                // data record therefore leaves a partly filled sheet here instead of an error, and
                // saving still goes ahead.
                CreateBillOfMaterial(sheet, configPath, dataList);

                // Create replaces an existing file, so none of its old bytes are kept.
                stream = new FileStream(savePath, FileMode.Create);
                workbook.Write(stream);
                // Closing the stream before the file is opened makes CanWrite false. The catch
                // below relies on that to let a failing Process.Start pass quietly while
                // rethrowing any earlier failure.
                stream.Close();

                // Starting the saved path opens it in whatever program the system associates with
                // that file type. The existence check keeps the call from running when nothing was
                // written.
                if (File.Exists(savePath))
                {
                    Process.Start(savePath);
                }
            }
            catch (Exception)
            {
                // A failure before the workbook is written and closed reaches the caller; only
                // a failure to open the saved file is dropped.
                if (stream == null || stream.CanWrite) throw;
            }
        }

        /// <summary>
        /// 创建物料清单
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="panelDataList"></param>
        public static void CreateBillOfMaterial(ISheet sheet, string configPath, List<PanelDataModel> panelDataList)
        {
            // Everything below runs inside one try with an empty catch. A missing attribute, an
            // unreadable configuration or a null cell stops the sheet at the row it had reached,
            // and the method still returns normally.
            try
            {
                XmlDocument doc = new XmlDocument();
                // configPath must hold BOM/ColHeader/Col elements, each with both a name and a
                // visible attribute. GetNamedItem returns null for an attribute that is absent, so
                // reading .Value then throws and ends the sheet.
                doc.Load(configPath);

                //创建头部样式
                ICellStyle headStyle = sheet.Workbook.CreateCellStyle();
                headStyle.BorderLeft = BorderStyle.Thin;
                headStyle.BorderRight = BorderStyle.Thin;
                headStyle.BorderTop = BorderStyle.Thin;
                headStyle.BorderBottom = BorderStyle.Thin;
                headStyle.FillBackgroundColor = HSSFColor.SkyBlue.Index;
                headStyle.Alignment = HorizontalAlignment.Center;
                headStyle.VerticalAlignment = VerticalAlignment.Center;
                headStyle.SetFont(headFont);

                //创建表格的样式
                ICellStyle cellStyle = sheet.Workbook.CreateCellStyle();
                cellStyle.BorderLeft = BorderStyle.Thin;
                cellStyle.BorderRight = BorderStyle.Thin;
                cellStyle.BorderTop = BorderStyle.Thin;
                cellStyle.BorderBottom = BorderStyle.Thin;
                cellStyle.Alignment = HorizontalAlignment.Center;
                cellStyle.VerticalAlignment = VerticalAlignment.Center;
                cellStyle.SetFont(dataFont);

                //1.创建头部
                XmlNodeList xmlNodeHeader = doc.SelectNodes("BOM/ColHeader/Col");
                IRow headerRow = sheet.CreateRow(0);
                // The header row is 23 points high. Heading rows and data rows below are set to 20
                // points.
                headerRow.HeightInPoints = 23;
                // cellindex ends as the number of visible columns and is used as the width of
                // every room, cabinet, part and data row below. Example: five Col entries with the
                // second one hidden put headers in columns 0-3 and leave cellindex at 4.
                int cellindex = 0;
                foreach (XmlNode item in xmlNodeHeader)
                {
                    string billname = item.Attributes.GetNamedItem("name").Value;
                    string visbleValue = item.Attributes.GetNamedItem("visible").Value;
                    // Only the exact text "false" hides a column. Any other value, including
                    // "False", keeps the column.
                    if (visbleValue == "false")
                    { continue; }

                    ICell cell = headerRow.CreateCell(cellindex);
                    cell.CellStyle = headStyle;
                    cell.SetCellValue(billname);
                    cellindex++;
                }

                //空间--柜体
                IEnumerable<string> roomList = panelDataList.Select(s => s.Room).ToList().Distinct();
                foreach (string room in roomList)
                {
                    //2.创建房间
                    IRow roomRow = sheet.CreateRow(sheet.LastRowNum + 1);
                    // CreateDataClass at level 1 writes the room name into column 1 and styles
                    // cellindex cells. With fewer than two visible columns GetCell returns null
                    // there, and CreateDataClass catches the exception, which leaves an unlabelled
                    // bordered row.
                    CreateDataClass(room, 1, cellindex, roomRow, cellStyle, null);

                    //创建柜体
                    IEnumerable<string> cabinetList = panelDataList.Where(s => s.Room == room).Select(s => s.CName).ToList().Distinct();
                    foreach (string cabinet in cabinetList)
                    {
                        //3.创建柜体
                        IRow cabinetRow = sheet.CreateRow(sheet.LastRowNum + 1);
                        // Level 2 puts the cabinet name in column 2, one column to the right of
                        // the room. The three heading levels therefore form a stepped outline down
                        // the left side of the sheet.
                        CreateDataClass(cabinet, 2, cellindex, cabinetRow, cellStyle, null);

                        //部件分类
                        IEnumerable<string> partList = panelDataList.Where(s => s.Room == room && s.CName == cabinet).Select(s => s.SName).ToList().Distinct();
                        foreach (string part in partList)
                        {
                            // Panels with an empty part name get no heading and no rows. A null
                            // part name does not match "" and is treated as a group of its own.
                            if (part == "")
                            { continue; }

                            //4.创建部件
                            IRow partRow = sheet.CreateRow(sheet.LastRowNum + 1);
                            CreateDataClass(part, 3, cellindex, partRow, cellStyle, null);

                            // Filtering on all three keys gives the panels of this room, cabinet
                            // and part. The same list feeds both the data rows and the hardware
                            // totals below.
                            List<PanelDataModel> partData = panelDataList.Where(s => s.Room == room && s.CName == cabinet && s.SName == part).ToList();
                            // Width given to the hardware rows below; the walk over the header
                            // columns sets it.
                            int otherCellIndexs = 0;
                            //5.创建数据
                            foreach (PanelDataModel panelData in partData)
                            {
                                // Each panel gets its own row below the part heading. A part group
                                // therefore reads as its heading, then its panels, then its
                                // hardware totals.
                                IRow rowData = sheet.CreateRow(sheet.LastRowNum + 1);
                                rowData.HeightInPoints = 20;
                                // Cells are created and styled up front for every visible column.
                                // The switch below can then fetch any of them with GetCell, and a
                                // header the switch does not recognise still gets a bordered empty
                                // cell.
                                for (int i = 0; i < cellindex; i++)
                                {
                                    ICell Ncell = rowData.CreateCell(i);
                                    Ncell.CellStyle = cellStyle;
                                }

                                //并设置对应名称的值
                                int otherCellIndex = 0;
                                foreach (XmlNode item in xmlNodeHeader)
                                {
                                    string billname = item.Attributes.GetNamedItem("name").Value;
                                    string visbleValue = item.Attributes.GetNamedItem("visible").Value;
                                    if (visbleValue == "false")
                                    { continue; }
                                    ICell cell = null;
                                    // The switch matches the header text exactly. A Col whose name
                                    // is not listed here leaves its cell empty. Several names
                                    // write an empty string, so those columns stay blank even when
                                    // the configuration shows them.
                                    switch (billname)
                                    {
                                        case "部件名称":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.Name);
                                            break;
                                        case "开料长":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.AutoCutLength);
                                            break;
                                        case "开料宽":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.AutoCutWidth);
                                            break;
                                        case "开料厚":
                                            cell = rowData.GetCell(otherCellIndex);
                                            // 开料厚 and 成品厚 both take DepthValue. Only length and
                                            // width have separate cut and finished values in this
                                            // layout.
                                            cell.SetCellValue(panelData.DepthValue);
                                            break;
                                        case "数量":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.Number);
                                            break;
                                        case "材质":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.BaseName);
                                            break;
                                        case "花色":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.ColorName);
                                            break;
                                        case "纹理":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue("");
                                            break;
                                        // 封边1 to 封边6 each take one character of BandindSet by
                                        // position, so 封边n shows the n-th character. Example:
                                        // "1101" gives "1", "1", "0", "1" for 封边1-4 and empty
                                        // strings for 封边5 and 封边6. A null BandindSet leaves all
                                        // six cells without a value.
                                        case "封边1":
                                            cell = rowData.GetCell(otherCellIndex);
                                            if (panelData.BandindSet != null)
                                            {
                                                if (panelData.BandindSet.Length > 0)
                                                {
                                                    string bs = panelData.BandindSet;
                                                    string s = bs.Substring(0, 1);
                                                    cell.SetCellValue(s);
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }
                                            }
                                            break;
                                        case "封边2":
                                            cell = rowData.GetCell(otherCellIndex);
                                            if (panelData.BandindSet != null)
                                            {
                                                if (panelData.BandindSet.Length > 1)
                                                {
                                                    string bs = panelData.BandindSet;
                                                    string s = bs.Substring(1, 1);
                                                    cell.SetCellValue(s);
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }
                                            }
                                            break;
                                        case "封边3":
                                            cell = rowData.GetCell(otherCellIndex);
                                            if (panelData.BandindSet != null)
                                            {
                                                if (panelData.BandindSet.Length > 2)
                                                {
                                                    string bs = panelData.BandindSet;
                                                    string s = bs.Substring(2, 1);
                                                    cell.SetCellValue(s);
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }
                                            }
                                            break;
                                        case "封边4":
                                            cell = rowData.GetCell(otherCellIndex);
                                            if (panelData.BandindSet != null)
                                            {
                                                if (panelData.BandindSet.Length > 3)
                                                {
                                                    string bs = panelData.BandindSet;
                                                    string s = bs.Substring(3, 1);
                                                    cell.SetCellValue(s);
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }
                                            }
                                            break;
                                        case "封边5":
                                            cell = rowData.GetCell(otherCellIndex);
                                            if (panelData.BandindSet != null)
                                            {
                                                if (panelData.BandindSet.Length > 4)
                                                {
                                                    string bs = panelData.BandindSet;
                                                    string s = bs.Substring(4, 1);
                                                    cell.SetCellValue(s);
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }
                                            }
                                            break;
                                        case "封边6":
                                            cell = rowData.GetCell(otherCellIndex);
                                            if (panelData.BandindSet != null)
                                            {
                                                if (panelData.BandindSet.Length > 5)
                                                {
                                                    string bs = panelData.BandindSet;
                                                    string s = bs.Substring(5, 1);
                                                    cell.SetCellValue(s);
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }
                                            }
                                            break;
                                        case "图号":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue("");
                                            break;
                                        case "订单编号":
                                            cell = rowData.GetCell(otherCellIndex);
                                            // All four order columns read from OrderData. A panel
                                            // without OrderData gets empty strings here instead of
                                            // an exception.
                                            cell.SetCellValue(panelData.OrderData != null ? panelData.OrderData.OrderCode : "");
                                            break;
                                        case "区域":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue("");
                                            break;
                                        case "客户名称":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.OrderData != null ? panelData.OrderData.UserName : "");
                                            break;
                                        case "订单日期":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue("");
                                            break;
                                        case "顾客名称":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue("");
                                            break;
                                        case "客户地址":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.OrderData != null ? panelData.OrderData.UserAddr : "");
                                            break;
                                        case "客户联系电话":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.OrderData != null ? panelData.OrderData.UserTel : "");
                                            break;
                                        case "批次号":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue("");
                                            break;
                                        case "生产日期":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue("");
                                            break;
                                        case "柜号":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.CID);
                                            break;
                                        case "成品长":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.LengthValue);
                                            break;
                                        case "成品宽":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.WidthValue);
                                            break;
                                        case "成品厚":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.DepthValue);
                                            break;
                                        case "板件类别":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue("");
                                            break;
                                        case "机台":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue("");
                                            break;
                                        case "备注":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.Memo);
                                            break;
                                        case "CNC条码1":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.Code1);
                                            break;
                                        case "CNC条码2":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.Code2);
                                            break;
                                        case "备注1":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.ObjType);
                                            break;
                                        case "备注2":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue(panelData.Sect);
                                            break;
                                        case "备注3":
                                            cell = rowData.GetCell(otherCellIndex);
                                            cell.SetCellValue("");
                                            break;
                                    }
                                    // Both counters end at the visible column count, and
                                    // otherCellIndexs keeps that value after the loop. partData
                                    // always holds at least one panel, because part was taken from
                                    // the same filtered list, so the hardware rows always get this
                                    // width.
                                    otherCellIndexs = otherCellIndex + 1;
                                    otherCellIndex = otherCellIndex + 1;
                                }
                            }

                            //所有五金连接件列表
                            Dictionary<string, int> allLinkPartsDic = new Dictionary<string, int>();
                            foreach (PanelDataModel panelData in partData)
                            {
                                // Panels without a link list add nothing to the totals.
                                if (panelData.LinkPartsList == null)
                                {
                                    continue;
                                }
                                foreach (LinkPartsDataModel linkPart in panelData.LinkPartsList)
                                {
                                    // 开槽 and 双头连接 entries are left out of the totals. The test is
                                    // an exact match, so names that only contain these words are
                                    // still counted.
                                    if (linkPart.LinkPartsName == "开槽" || linkPart.LinkPartsName == "双头连接")
                                    { continue; }

                                    // The fields are joined with '|' here and split apart again by
                                    // CreateDataRow. A field that itself contains '|' produces
                                    // more than four parts, and that row's name, specs and number
                                    // cells are then left empty.
                                    string linkPartsKey = linkPart.LinkPartsName + "|" + linkPart.Brand + "|" + linkPart.Number + "|" + linkPart.Specs;

                                    if (!allLinkPartsDic.ContainsKey(linkPartsKey))
                                    {
                                        int count = linkPart.Count;
                                        allLinkPartsDic.Add(linkPartsKey, count);
                                    }
                                    else
                                    {
                                        // A repeated key adds the fitting's Count to the running
                                        // total.
                                        allLinkPartsDic[linkPartsKey] += linkPart.Count;
                                    }
                                }
                            }
                            //创建五金连接件
                            foreach (KeyValuePair<string, int> kv in allLinkPartsDic)
                            {
                                // One row for each distinct fitting, appended directly after the
                                // part group's panel rows.
                                IRow rowData = sheet.CreateRow(sheet.LastRowNum + 1);

                                //并设置对应名称的值
                                CreateDataRow(kv, otherCellIndexs, rowData, cellStyle);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Entry point for the multi-sheet export. dataPath is read twice: ReadFileAndWriteData
        /// parses it with DealWithBillOfMater2 for the BOM sheet, and LocalCacheFactoy.FromFile
        /// loads it as a SceneBOM for every other sheet. mlset may be null; each helper then uses
        /// its 15-column cabinet layout, and the cut-list sheet is not made.
        /// </summary>
        public static void CreateTableFromDataNew(string dataPath, string savePath, MLSet mlset)
        {
            IWorkbook workbook = new HSSFWorkbook();
            // The four fixed sheets are created first, so their tabs come first in the workbook.
            // The door sheets and the cut list are created later and appear after them.
            ISheet sheet = workbook.CreateSheet("BOM");
            ISheet cabinetSheet = workbook.CreateSheet("柜体清单明细");
            ISheet hardwareSheet = workbook.CreateSheet("五金清单");
            ISheet decorationSheet = workbook.CreateSheet("装饰部件清单");
            // cutListSheet stays null unless the settings ask for the saw cut list.
            ISheet cutListSheet = null;
            FileStream stream = null;

            try
            {
                // The fonts must exist before ReadFileAndWriteData runs. That method builds its
                // header style from headFont first, then replaces both fonts with new ones made in
                // the same workbook.
                headFont = workbook.CreateFont();
                headFont.Boldweight = (short)FontBoldWeight.Bold;
                headFont.FontName = "宋体";

                dataFont = workbook.CreateFont();
                dataFont.FontName = "宋体";

                // The SceneBOM loaded here drives every sheet after the BOM sheet. Its UserName
                // and OrderCode head three of them, and its ComposeGroupList is walked by each
                // list builder.
                CNCDataModel.SceneBOM scenebom = LocalCacheFactoy.FromFile<CNCDataModel.SceneBOM>(dataPath);

                //创建物料清单页
                ReadFileAndWriteData(sheet, dataPath, "");

                //创建柜体清单页
                CreateCaption(cabinetSheet, "柜体清单明细", mlset);
                // Caption rows 0-1 come first, this call adds rows 2-5 (row 5 only on this sheet),
                // and CreateCabinetBodyList then appends after them from LastRowNum + 1. The three
                // calls must run in this order for the rows to land correctly.
                CreateOrderInfo(cabinetSheet, "柜体清单明细", scenebom.UserName, scenebom.OrderCode, mlset);
                CreateCabinetBodyList(scenebom, cabinetSheet, mlset);

                //创建五金清单页
                CreateCaption(hardwareSheet, "五金清单", null);
                // The hardware and decoration sheets pass no mlset, so their captions and order
                // blocks use the fixed 7-column and 9-column layouts.
                CreateOrderInfo(hardwareSheet, "五金清单", scenebom.UserName, scenebom.OrderCode, null);
                // CreateHardwareList appends a 功能五金 object to flip-door groups whose QiCheng is
                // "1". The later decoration, door and cut-list passes walk the same ObjectList and
                // see that object. The cut list skips it, because its ObjType does not contain 板.
                CreateHardwareList(scenebom, hardwareSheet);

                //创建装饰部件页
                CreateCaption(decorationSheet, "装饰部件清单", null);
                CreateOrderInfo(decorationSheet, "装饰部件清单", scenebom.UserName, scenebom.OrderCode, null);
                // Needs Config\OutputMaterialListSetting.xml under the working directory. Without
                // it the sheet keeps only its caption and order rows.
                CreateDecorationList(scenebom, decorationSheet);

                //创建门页
                CreateDoorList(scenebom, workbook);


                // The saw cut list is added only when the first Var of OutPutSheet is "1". Every
                // link in the chain is checked for null, so a missing setting simply leaves the
                // sheet out. The door sheets are created just before, so this tab comes last.
                if (mlset != null && mlset.OutPutSheet != null
                    && mlset.OutPutSheet.Vars != null && mlset.OutPutSheet.Vars.Count > 0
                    && mlset.OutPutSheet.Vars[0].Value == "1")
                {
                    cutListSheet = workbook.CreateSheet("电子锯开料清单");
                    //创建电子锯开料清单
                    CreateSheetHead(cutListSheet, "电子锯开料清单", scenebom.UserName, scenebom.UserAddr, mlset);
                    // CreateSheetHead writes the cut list's single header row 0, and
                    // CreateCabinetBodyList_CutList appends one row per panel after it. The
                    // cut-list builder has no catch, so a failure there reaches the catch below
                    // before the file is written and is rethrown to the caller.
                    CreateCabinetBodyList_CutList(scenebom, cutListSheet, mlset);
                }

                // Create replaces an existing file, so no bytes of an older, longer file at this
                // path are kept.
                stream = new FileStream(savePath, FileMode.Create);
                workbook.Write(stream);
                // Close runs before Process.Start so the file is complete and released when
                // another program opens it. It also makes CanWrite false for the catch below.
                stream.Close();

                if (File.Exists(savePath))
                {
                    Process.Start(savePath);
                }
            }
            catch (Exception)
            {
                // A failure before the workbook is written and closed reaches the caller; only
                // a failure to open the saved file is dropped.
                if (stream == null || stream.CanWrite) throw;
            }
        }

        /// <summary>
        /// 创建标题
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="sheetname"></param>
        private static void CreateCaption(ISheet sheet, string sheetname, MLSet mlset = null)
        {
            // Rows 0 and 1 are created even for an unknown sheetname. The switch then gives them
            // cells, merges them into one block across the sheet's width and writes the sheet name
            // in the block as a 20-point bold title.
            IRow trow = sheet.CreateRow(0);
            IRow trow1 = sheet.CreateRow(1);

            //柜体列名
            ICellStyle cellStyle = sheet.Workbook.CreateCellStyle();
            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            IFont font = sheet.Workbook.CreateFont();
            font.FontHeightInPoints = (short)20;
            font.Boldweight = 700;
            // The title font is 20 points; a Boldweight of 700 is the bold weight.
            cellStyle.SetFont(font);

            int rowindex;
            // For the cabinet sheet, rowindex is a column count, not a row number. It starts at 13
            // when Sheet is "1" and at 15 otherwise, and drops by one for each OutPut Var equal to
            // "0" when there are exactly two Vars, the same rule CalColumnCount applies. Example:
            // Sheet "2" with Vars "1","0" gives 14, so the title merge spans columns 0-13.
            switch (sheetname)
            {
                case "柜体清单明细":
                    rowindex = 0;
                    if (mlset != null && mlset.Sheet == "1")
                    {
                        // Sheet "1" leaves out the pair of cut-size columns, so its base width is
                        // 13 columns instead of 15.
                        rowindex = 13;
                        //和MDF厂保持一致；
                        if (mlset.OutPut != null && mlset.OutPut.Vars.Count == 2
                            && mlset.OutPut.Vars[0].Value == "0")
                        {
                            //柜体区分
                            rowindex--;
                        }
                        //和MDF厂保持一致；
                        if (mlset.OutPut != null && mlset.OutPut.Vars.Count == 2
                             && mlset.OutPut.Vars[1].Value == "0")
                        {
                            //柜体区分
                            rowindex--;
                        }
                        //创建行样式
                        trow = CreateRow(trow, rowindex);
                        // Both title rows need real cells before the merge and before GetCell(0)
                        // below, because GetCell returns null for a cell that was never created.
                        trow1 = CreateRow(trow1, rowindex);
                        //合并 0行 （0开始） --> 1行  合并所有列；
                        trow.Sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, rowindex - 1));
                    }
                    else
                    {
                        // Any Sheet value other than "1", including a null mlset, uses the
                        // 15-column base width.
                        rowindex = 15;
                        //和MDF厂保持一致；
                        if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2
                             && mlset.OutPut.Vars[0].Value == "0")
                        {
                            rowindex--;
                        }
                        //和MDF厂保持一致；
                        if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2
                             && mlset.OutPut.Vars[1].Value == "0")
                        {
                            //柜体区分
                            rowindex--;
                        }
                        //创建行样式
                        trow = CreateRow(trow, rowindex);
                        trow1 = CreateRow(trow1, rowindex);
                        //合并 0行 （0开始） --> 1行  合并所有列；
                        trow.Sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, rowindex - 1));
                    }
                    // After either branch the top-left cell of the merged block carries the text;
                    // Excel shows only that cell of a merged region.
                    var cell = trow.GetCell(0);
                    cell.CellStyle = cellStyle;
                    cell.SetCellValue(sheetname);
                    break;
                case "五金清单":
                    //创建行样式
                    trow = CreateRow(trow, 7);
                    // The hardware sheet is 7 columns wide, matching CreateOrderInfo and the 7
                    // cells of each row CreateHardwareList writes.
                    trow1 = CreateRow(trow1, 7);
                    //合并 0行（0开始） --> 1行  合并 0列（0开始）-->6列；
                    trow.Sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, 6));
                    var cell1 = trow.GetCell(0);
                    cell1.CellStyle = cellStyle;
                    cell1.SetCellValue(sheetname);
                    break;
                case "门清单":
                    //创建行样式
                    trow = CreateRow(trow, 9);
                    // The door-list caption is 9 columns wide, the same width as the door and
                    // decoration rows.
                    trow1 = CreateRow(trow1, 9);
                    //合并数据
                    trow.Sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, 8));
                    var cell2 = trow.GetCell(0);
                    cell2.CellStyle = cellStyle;
                    cell2.SetCellValue(sheetname);
                    break;
                case "装饰部件清单":
                    //创建行样式
                    trow = CreateRow(trow, 9);
                    // The decoration sheet uses the same 9-column width as the rows
                    // CreateDecorationList writes.
                    trow1 = CreateRow(trow1, 9);
                    //合并 0行（0开始） --> 1行  合并 0列（0开始）-->8列；
                    trow.Sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, 8));
                    var cell3 = trow.GetCell(0);
                    cell3.CellStyle = cellStyle;
                    cell3.SetCellValue(sheetname);
                    break;
            }
        }

        /// <summary>
        /// 订单信息标题
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="sheetname"></param>
        /// <param name="customername"></param>
        /// <param name="orderID"></param>
        private static void CreateOrderInfo(ISheet sheet, string sheetname, string customername, string orderID, MLSet mlset = null)
        {
            // Rows 2-4 are created for every sheet type; row 5 only for the cabinet sheet, whose
            // column headers span two rows. Row 2 holds customer, export date and order number,
            // row 3 is an empty spacer merged across the width, and row 4 (together with row 5 on
            // the cabinet sheet) holds the column headers.
            IRow trow2 = sheet.CreateRow(2);
            IRow trow3 = sheet.CreateRow(3);
            IRow trow4 = sheet.CreateRow(4);
            IRow trow5 = null;

            //标题
            ICellStyle cellStyle = sheet.Workbook.CreateCellStyle();
            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            IFont font = sheet.Workbook.CreateFont();
            font.FontHeightInPoints = (short)18;
            font.Boldweight = 700;
            cellStyle.SetFont(font);
            // The order-date cell shows the date of the export, not a date taken from the order
            // data.
            string time = System.DateTime.Now.ToString("yyyy-MM-dd");

            int rowindex;
            switch (sheetname)
            {
                case "柜体清单明细":
                    rowindex = 0;
                    if (mlset != null && mlset.Sheet == "1")
                    {
                        // Same column count as CreateCaption's rowindex, computed through
                        // CalColumnCount, so the spacer merge ends at the title's last column.
                        rowindex = CalColumnCount(13, mlset);

                        //创建行样式
                        trow2 = CreateRow(trow2, rowindex);
                        trow3 = CreateRow(trow3, rowindex);
                        trow4 = CreateRow(trow4, rowindex);
                        // Row 5 exists only on the cabinet sheet and carries the second header
                        // level (长度/宽度 under the size groups).
                        trow5 = sheet.CreateRow(5);
                        trow5 = CreateRow(trow5, rowindex);
                        //合并数据
                        // row 1 already lies in the caption merge of rows 0-1 (CreateCaption); NPOI 2 refuses an overlapping merge
                        trow3.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 0, rowindex - 1));
                        // Row 2 with Sheet "1": the customer value spans columns 1-2, the date
                        // 4-5, the order label 6-7 and the order number 8 to the last column.
                        // Example: with 13 columns the order number spans 8-12.
                        trow2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 1, 2));
                        trow2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 4, 5));
                        trow2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 6, 7));
                        trow2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 8, rowindex - 1));
                    }
                    else
                    {
                        rowindex = CalColumnCount(15, mlset);

                        //创建行样式
                        trow2 = CreateRow(trow2, rowindex);
                        trow3 = CreateRow(trow3, rowindex);
                        trow4 = CreateRow(trow4, rowindex);
                        trow5 = sheet.CreateRow(5);
                        trow5 = CreateRow(trow5, rowindex);
                        //合并数据
                        // row 1 already lies in the caption merge of rows 0-1 (CreateCaption); NPOI 2 refuses an overlapping merge
                        trow3.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 0, rowindex - 1));
                        // Without Sheet "1" the date spans 4-7 and the order label 8-9, so the
                        // order number starts at column 10, two columns further right, matching
                        // the wider table.
                        trow2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 1, 2));
                        trow2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 4, 7));
                        trow2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 8, 9));
                        trow2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 10, rowindex - 1));
                    }

                    // Cells are fetched with GetCell, so they must already exist from the
                    // CreateRow calls above. Each label or value sits in the left cell of its
                    // merge, the only one Excel displays.
                    ICell row2_0 = trow2.GetCell(0);
                    row2_0.CellStyle = cellStyle;
                    ICell row2_1 = trow2.GetCell(1);
                    row2_1.CellStyle = cellStyle;
                    row2_1.SetCellValue(customername);
                    row2_0.SetCellValue("客户名称");

                    ICell row2_2 = trow2.GetCell(3);
                    row2_2.CellStyle = cellStyle;
                    row2_2.SetCellValue("订单日期");

                    // The date cell keeps CreateRow's shared style rather than the 18-point title
                    // style used for the labels.
                    ICell row2_3 = trow2.GetCell(4);
                    row2_3.SetCellValue(time);

                    ICell row2_4 = null;
                    ICell row2_5 = null;
                    // These label and value positions follow the same Sheet test as the merges
                    // above. Text written to a cell inside another merge, rather than at its left
                    // edge, is not displayed.
                    if (mlset != null && mlset.Sheet == "1")
                    {
                        row2_4 = trow2.GetCell(6);
                        row2_5 = trow2.GetCell(8);
                    }
                    else
                    {
                        row2_4 = trow2.GetCell(8);
                        row2_5 = trow2.GetCell(10);
                    }
                    row2_4.CellStyle = cellStyle;
                    row2_4.SetCellValue("订单编号");

                    row2_5.CellStyle = cellStyle;
                    row2_5.SetCellValue(orderID);

                    // Rows 4-5 form a two-level header. Single columns are merged vertically
                    // across both rows, while 成品尺寸 (and 开料尺寸 for Sheet "2") spans two columns on
                    // row 4 with 长度/宽度 below it on row 5.
                    ICell row3_0 = trow4.GetCell(0);
                    row3_0.CellStyle = cellStyle;
                    // Column widths are given in 1/256 of a character width, so 3840 is 15
                    // characters and 2048 is 8.
                    trow4.Sheet.SetColumnWidth(0, 3840);
                    // 柜体 spans rows 4-5 in column 0; the data rows put the compose group names in
                    // this column.
                    trow4.Sheet.AddMergedRegion(new CellRangeAddress(4, 5, 0, 0));
                    row3_0.SetCellValue("柜体");

                    ICell row3_1 = trow4.GetCell(1);
                    trow4.Sheet.SetColumnWidth(1, 3840);
                    trow4.Sheet.AddMergedRegion(new CellRangeAddress(4, 5, 1, 1));
                    row3_1.CellStyle = cellStyle;
                    row3_1.SetCellValue("组件名称");

                    ICell row3_2 = trow4.GetCell(2);
                    trow4.Sheet.AddMergedRegion(new CellRangeAddress(4, 5, 2, 2));
                    trow4.Sheet.SetColumnWidth(2, 2048);
                    row3_2.CellStyle = cellStyle;
                    row3_2.SetCellValue("厚度");

                    ICell row3_3 = trow4.GetCell(3);
                    trow4.Sheet.SetColumnWidth(3, 5120);
                    trow4.Sheet.AddMergedRegion(new CellRangeAddress(4, 5, 3, 3));
                    row3_3.SetCellValue("部件名称");
                    row3_3.CellStyle = cellStyle;

                    ICell row3_4 = trow4.GetCell(4);
                    row3_4.SetCellValue("成品尺寸");
                    row3_4.CellStyle = cellStyle;
                    trow4.Sheet.AddMergedRegion(new CellRangeAddress(4, 4, 4, 5));

                    //单元格计数器
                    int cellcount = 0;
                    ICell row4_0 = trow5.GetCell(4);
                    trow5.Sheet.SetColumnWidth(4, 3072);
                    row4_0.CellStyle = cellStyle;
                    row4_0.SetCellValue("长度");

                    ICell row4_1 = trow5.GetCell(5);
                    trow5.Sheet.SetColumnWidth(5, 3072);
                    row4_1.CellStyle = cellStyle;
                    row4_1.SetCellValue("宽度");

                    // Only Sheet "2" adds the 开料尺寸 pair, in columns 6-7, pushing everything after
                    // it two columns to the right.
                    if (mlset != null && mlset.Sheet == "2")
                    {
                        ICell row3_5 = trow4.GetCell(6);
                        row3_5.SetCellValue("开料尺寸");
                        row3_5.CellStyle = cellStyle;
                        trow4.Sheet.AddMergedRegion(new CellRangeAddress(4, 4, 6, 7));

                        ICell row4_2 = trow5.GetCell(6);
                        trow5.Sheet.SetColumnWidth(6, 3072);
                        row4_2.CellStyle = cellStyle;
                        row4_2.SetCellValue("长度");

                        ICell row4_3 = trow5.GetCell(7);
                        trow5.Sheet.SetColumnWidth(7, 3072);
                        row4_3.CellStyle = cellStyle;
                        row4_3.SetCellValue("宽度");
                        cellcount = 2;
                    }

                    // 基材 and 花色 sit right after the size groups: columns 6-7 without the cut-size
                    // pair, 8-9 with it.
                    ICell row3_6 = trow4.GetCell(6 + cellcount);
                    trow4.Sheet.SetColumnWidth(6 + cellcount, 3072);
                    trow4.Sheet.AddMergedRegion(new CellRangeAddress(4, 5, 6 + cellcount, 6 + cellcount));
                    row3_6.CellStyle = cellStyle;
                    row3_6.SetCellValue("基材");

                    ICell row3_7 = trow4.GetCell(7 + cellcount);
                    trow4.Sheet.SetColumnWidth(7 + cellcount, 3072);
                    trow4.Sheet.AddMergedRegion(new CellRangeAddress(4, 5, 7 + cellcount, 7 + cellcount));
                    row3_7.CellStyle = cellStyle;
                    row3_7.SetCellValue("花色");

                    // Vars[1] "0" drops 数量 and Vars[0] "0" drops 板件类型. SelectOutPut and the
                    // manual-cut header apply the same two tests in the same order, so data and
                    // headers stay aligned. Example: Sheet "1" with Vars[0] "1" and Vars[1] "0":
                    // 数量 is dropped, 板件类型 moves to 8, 板件编号 to 9, and the barcodes to 10 and 11,
                    // which is 12 columns, as CalColumnCount(13) gives.
                    if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2
                             && mlset.OutPut.Vars[1].Value == "0")
                    {
                        //柜体区分
                        cellcount--;
                    }
                    else
                    {
                        ICell row3_8 = trow4.GetCell(8 + cellcount);
                        trow4.Sheet.SetColumnWidth(8 + cellcount, 2304);
                        trow4.Sheet.AddMergedRegion(new CellRangeAddress(4, 5, 8 + cellcount, 8 + cellcount));
                        row3_8.CellStyle = cellStyle;
                        row3_8.SetCellValue("数量");
                    }
                    if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2
                             && mlset.OutPut.Vars[0].Value == "0")
                    {
                        //柜体区分
                        cellcount--;
                    }
                    else
                    {
                        ICell row3_9 = trow4.GetCell(9 + cellcount);
                        trow4.Sheet.SetColumnWidth(9 + cellcount, 3840);
                        trow4.Sheet.AddMergedRegion(new CellRangeAddress(4, 5, 9 + cellcount, 9 + cellcount));
                        row3_9.CellStyle = cellStyle;
                        row3_9.SetCellValue("板件类型");
                    }
                    // The last three headers always appear: 板件编号, 正面条码 and 反面条码, which take Code,
                    // Code1 and Code2 in the data rows.
                    ICell row3_10 = trow4.GetCell(10 + cellcount);
                    trow4.Sheet.SetColumnWidth(10 + cellcount, 4608);
                    trow4.Sheet.AddMergedRegion(new CellRangeAddress(4, 5, 10 + cellcount, 10 + cellcount));
                    row3_10.CellStyle = cellStyle;
                    row3_10.SetCellValue("板件编号");

                    ICell row3_11 = trow4.GetCell(11 + cellcount);
                    trow4.Sheet.SetColumnWidth(11 + cellcount, 4608);
                    trow4.Sheet.AddMergedRegion(new CellRangeAddress(4, 5, 11 + cellcount, 11 + cellcount));
                    row3_11.CellStyle = cellStyle;
                    row3_11.SetCellValue("正面条码");

                    ICell row3_12 = trow4.GetCell(12 + cellcount);
                    trow4.Sheet.SetColumnWidth(12 + cellcount, 4608);
                    trow4.Sheet.AddMergedRegion(new CellRangeAddress(4, 5, 12 + cellcount, 12 + cellcount));
                    row3_12.CellStyle = cellStyle;
                    row3_12.SetCellValue("反面条码");
                    break;
                case "五金清单":
                    //创建行样式
                    trow2 = CreateRow(trow2, 7);
                    trow3 = CreateRow(trow3, 7);
                    trow4 = CreateRow(trow4, 7);
                    //合并数据
                    trow3.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 0, 6));
                    // Only the date is merged here (columns 3-4). The customer and order number
                    // take one cell each, so row 2 fits the 7-column width.
                    trow2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 3, 4));
                    ICell row1_0w = trow2.GetCell(0);
                    row1_0w.CellStyle = cellStyle;
                    row1_0w.SetCellValue("客户名称");

                    ICell row1_1w = trow2.GetCell(1);
                    row1_1w.CellStyle = cellStyle;
                    row1_1w.SetCellValue(customername);

                    ICell row1_2w = trow2.GetCell(2);
                    row1_2w.CellStyle = cellStyle;
                    row1_2w.SetCellValue("订单日期");

                    ICell row1_3w = trow2.GetCell(3);
                    // The date value keeps the shared row style, as on the cabinet sheet.
                    row1_3w.SetCellValue(time);

                    ICell row1_4w = trow2.GetCell(5);
                    row1_4w.CellStyle = cellStyle;
                    row1_4w.SetCellValue("订单号");

                    ICell row1_5w = trow2.GetCell(6);
                    row1_5w.CellStyle = cellStyle;
                    row1_5w.SetCellValue(orderID);

                    // The row 4 headers match the seven values CreateHardwareList writes per row:
                    // name, spec, length, count, unit, colour and code.
                    ICell row2_0w = trow4.GetCell(0);
                    trow4.Sheet.SetColumnWidth(0, 7680);
                    row2_0w.CellStyle = cellStyle;
                    row2_0w.SetCellValue("货品名称");

                    ICell row2_1w = trow4.GetCell(1);
                    trow4.Sheet.SetColumnWidth(1, 5120);
                    row2_1w.CellStyle = cellStyle;
                    row2_1w.SetCellValue("规格");

                    ICell row2_2w = trow4.GetCell(2);
                    trow4.Sheet.SetColumnWidth(2, 5120);
                    row2_2w.CellStyle = cellStyle;
                    row2_2w.SetCellValue("长度");

                    ICell row2_3w = trow4.GetCell(3);
                    trow4.Sheet.SetColumnWidth(3, 3840);
                    row2_3w.CellStyle = cellStyle;
                    row2_3w.SetCellValue("数量");

                    ICell row2_4w = trow4.GetCell(4);
                    trow4.Sheet.SetColumnWidth(4, 3840);
                    row2_4w.CellStyle = cellStyle;
                    row2_4w.SetCellValue("单位");

                    ICell row2_5w = trow4.GetCell(5);
                    trow4.Sheet.SetColumnWidth(5, 3840);
                    row2_5w.CellStyle = cellStyle;
                    row2_5w.SetCellValue("花色");

                    ICell row2_6w = trow4.GetCell(6);
                    trow4.Sheet.SetColumnWidth(6, 6400);
                    row2_6w.CellStyle = cellStyle;
                    row2_6w.SetCellValue("货品编码");
                    break;
                case "门清单":
                    //创建行样式
                    trow2 = CreateRow(trow2, 9);
                    trow3 = CreateRow(trow3, 9);
                    trow4 = CreateRow(trow4, 9);
                    //合并数据
                    trow3.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 0, 8));
                    // Door-list rows 2-4 follow the 9-column pattern also used by the decoration
                    // sheet: three merged value pairs on row 2, a spacer on row 3, nine headers on
                    // row 4.
                    trow2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 1, 2));
                    trow2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 4, 5));
                    trow2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 7, 8));
                    ICell row1_0m = trow2.GetCell(0);
                    row1_0m.CellStyle = cellStyle;
                    row1_0m.SetCellValue("客户名称");

                    ICell row1_1m = trow2.GetCell(1);
                    row1_1m.CellStyle = cellStyle;
                    row1_1m.SetCellValue(customername);

                    ICell row1_2m = trow2.GetCell(3);
                    row1_2m.CellStyle = cellStyle;
                    row1_2m.SetCellValue("订单日期");

                    ICell row1_3m = trow2.GetCell(4);
                    row1_3m.SetCellValue(time);

                    ICell row1_4m = trow2.GetCell(6);
                    row1_4m.CellStyle = cellStyle;
                    row1_4m.SetCellValue("订单编号");

                    ICell row1_5m = trow2.GetCell(7);
                    row1_5m.CellStyle = cellStyle;
                    row1_5m.SetCellValue(orderID);

                    ICell row2_0m = trow4.GetCell(0);
                    trow4.Sheet.SetColumnWidth(0, 7680);
                    row2_0m.CellStyle = cellStyle;
                    row2_0m.SetCellValue("货品名称");

                    ICell row2_1m = trow4.GetCell(1);
                    trow4.Sheet.SetColumnWidth(1, 5120);
                    row2_1m.CellStyle = cellStyle;
                    row2_1m.SetCellValue("花色");

                    ICell row2_2m = trow4.GetCell(2);
                    trow4.Sheet.SetColumnWidth(2, 5120);
                    row2_2m.CellStyle = cellStyle;
                    row2_2m.SetCellValue("基材");

                    ICell row2_3m = trow4.GetCell(3);
                    trow4.Sheet.SetColumnWidth(3, 5120);
                    row2_3m.CellStyle = cellStyle;
                    row2_3m.SetCellValue("成品长度");

                    ICell row2_4m = trow4.GetCell(4);
                    trow4.Sheet.SetColumnWidth(4, 3840);
                    row2_4m.CellStyle = cellStyle;
                    row2_4m.SetCellValue("成品宽度");

                    ICell row2_5m = trow4.GetCell(5);
                    trow4.Sheet.SetColumnWidth(5, 3840);
                    row2_5m.CellStyle = cellStyle;
                    row2_5m.SetCellValue("成品厚度");

                    ICell row2_6m = trow4.GetCell(6);
                    trow4.Sheet.SetColumnWidth(6, 3840);
                    row2_6m.CellStyle = cellStyle;
                    row2_6m.SetCellValue("单位");

                    ICell row2_7m = trow4.GetCell(7);
                    trow4.Sheet.SetColumnWidth(7, 3840);
                    row2_7m.CellStyle = cellStyle;
                    row2_7m.SetCellValue("数量");

                    ICell row2_8m = trow4.GetCell(8);
                    trow4.Sheet.SetColumnWidth(8, 5120);
                    row2_8m.CellStyle = cellStyle;
                    row2_8m.SetCellValue("货品编号");
                    break;
                case "装饰部件清单":
                    //创建行样式
                    trow2 = CreateRow(trow2, 9);
                    trow3 = CreateRow(trow3, 9);
                    trow4 = CreateRow(trow4, 9);
                    //合并 3行（0开始）  合并 0列（0开始）-->8列；
                    trow3.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 0, 8));
                    // Same row 2 layout as the door case; the headers below differ from it only in
                    // some column widths.
                    trow2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 1, 2));
                    trow2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 4, 5));
                    trow2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 7, 8));
                    ICell row1_0c = trow2.GetCell(0);
                    row1_0c.CellStyle = cellStyle;
                    row1_0c.SetCellValue("客户名称");

                    ICell row1_1c = trow2.GetCell(1);
                    row1_1c.CellStyle = cellStyle;
                    row1_1c.SetCellValue(customername);

                    ICell row1_2c = trow2.GetCell(3);
                    row1_2c.CellStyle = cellStyle;
                    row1_2c.SetCellValue("订单日期");

                    ICell row1_3c = trow2.GetCell(4);
                    row1_3c.SetCellValue(time);

                    ICell row1_4c = trow2.GetCell(6);
                    row1_4c.CellStyle = cellStyle;
                    row1_4c.SetCellValue("订单编号");

                    ICell row1_5c = trow2.GetCell(7);
                    row1_5c.CellStyle = cellStyle;
                    row1_5c.SetCellValue(orderID);

                    ICell row2_0c = trow4.GetCell(0);
                    trow4.Sheet.SetColumnWidth(0, 7680);
                    row2_0c.CellStyle = cellStyle;
                    row2_0c.SetCellValue("货品名称");

                    ICell row2_1c = trow4.GetCell(1);
                    trow4.Sheet.SetColumnWidth(1, 3840);
                    row2_1c.CellStyle = cellStyle;
                    row2_1c.SetCellValue("花色");

                    ICell row2_2c = trow4.GetCell(2);
                    trow4.Sheet.SetColumnWidth(2, 3840);
                    row2_2c.CellStyle = cellStyle;
                    row2_2c.SetCellValue("基材");

                    ICell row2_3c = trow4.GetCell(3);
                    trow4.Sheet.SetColumnWidth(3, 5120);
                    row2_3c.CellStyle = cellStyle;
                    row2_3c.SetCellValue("成品长度");

                    ICell row2_4c = trow4.GetCell(4);
                    trow4.Sheet.SetColumnWidth(4, 3840);
                    row2_4c.CellStyle = cellStyle;
                    row2_4c.SetCellValue("成品宽度");

                    ICell row2_5c = trow4.GetCell(5);
                    trow4.Sheet.SetColumnWidth(5, 3840);
                    row2_5c.CellStyle = cellStyle;
                    row2_5c.SetCellValue("成品厚度");

                    ICell row2_6c = trow4.GetCell(6);
                    trow4.Sheet.SetColumnWidth(6, 3840);
                    row2_6c.CellStyle = cellStyle;
                    row2_6c.SetCellValue("单位");

                    ICell row2_7c = trow4.GetCell(7);
                    trow4.Sheet.SetColumnWidth(7, 2048);
                    row2_7c.CellStyle = cellStyle;
                    row2_7c.SetCellValue("数量");

                    ICell row2_8c = trow4.GetCell(8);
                    trow4.Sheet.SetColumnWidth(8, 5120);
                    row2_8c.CellStyle = cellStyle;
                    row2_8c.SetCellValue("货品编号");
                    break;
            }
        }

        /// <summary>
        /// 创建裁切页的头部
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="sheetname"></param>
        /// <param name="customername"></param>
        /// <param name="orderID"></param>
        private static void CreateSheetHead(ISheet sheet, string sheetname, string customername, string orderID, MLSet mlset = null)
        {
            //标题
            ICellStyle cellStyle = sheet.Workbook.CreateCellStyle();
            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            IFont font = sheet.Workbook.CreateFont();
            font.FontHeightInPoints = (short)18;
            font.Boldweight = 700;
            cellStyle.SetFont(font);

            // Only "电子锯开料清单" is handled. It gets a single header row 0 with 18 labels, in the
            // column order that CreateCabinetBodyList_CutList fills, and no caption or merge.
            switch (sheetname)
            {
                case "电子锯开料清单":
                    //第一行
                    IRow trow0 = sheet.CreateRow(0);
                    // CreateRow must create all 18 cells first, because the labels are set through
                    // GetCell.
                    trow0 = CreateRow(trow0, 18);
                    ICell row0_0 = trow0.GetCell(0);
                    trow0.Sheet.SetColumnWidth(0, 7680);
                    row0_0.CellStyle = cellStyle;
                    row0_0.SetCellValue("客户名称");

                    ICell row0_1 = trow0.GetCell(1);
                    trow0.Sheet.SetColumnWidth(1, 5120);
                    row0_1.CellStyle = cellStyle;
                    row0_1.SetCellValue("客户地址");

                    ICell row0_2 = trow0.GetCell(2);
                    trow0.Sheet.SetColumnWidth(2, 5120);
                    row0_2.CellStyle = cellStyle;
                    row0_2.SetCellValue("柜名");

                    ICell row0_3 = trow0.GetCell(3);
                    trow0.Sheet.SetColumnWidth(3, 3840);
                    row0_3.CellStyle = cellStyle;
                    row0_3.SetCellValue("订单号");

                    ICell row0_4 = trow0.GetCell(4);
                    trow0.Sheet.SetColumnWidth(4, 3840);
                    row0_4.CellStyle = cellStyle;
                    row0_4.SetCellValue("板件名称");

                    ICell row0_5 = trow0.GetCell(5);
                    trow0.Sheet.SetColumnWidth(5, 3840);
                    row0_5.CellStyle = cellStyle;
                    row0_5.SetCellValue("部件编码");

                    ICell row0_6 = trow0.GetCell(6);
                    trow0.Sheet.SetColumnWidth(6, 6400);
                    row0_6.CellStyle = cellStyle;
                    row0_6.SetCellValue("厚度");

                    ICell row0_7 = trow0.GetCell(7);
                    trow0.Sheet.SetColumnWidth(7, 6400);
                    row0_7.CellStyle = cellStyle;
                    row0_7.SetCellValue("成品长度");

                    ICell row0_8 = trow0.GetCell(8);
                    trow0.Sheet.SetColumnWidth(8, 6400);
                    row0_8.CellStyle = cellStyle;
                    row0_8.SetCellValue("成品宽度");

                    ICell row0_9 = trow0.GetCell(9);
                    trow0.Sheet.SetColumnWidth(9, 6400);
                    row0_9.CellStyle = cellStyle;
                    row0_9.SetCellValue("开料长度");

                    ICell row0_10 = trow0.GetCell(10);
                    trow0.Sheet.SetColumnWidth(10, 6400);
                    row0_10.CellStyle = cellStyle;
                    row0_10.SetCellValue("开料宽度");

                    ICell row0_11 = trow0.GetCell(11);
                    trow0.Sheet.SetColumnWidth(11, 6400);
                    row0_11.CellStyle = cellStyle;
                    row0_11.SetCellValue("封边描述");

                    ICell row0_12 = trow0.GetCell(12);
                    trow0.Sheet.SetColumnWidth(12, 6400);
                    row0_12.CellStyle = cellStyle;
                    row0_12.SetCellValue("基材");

                    ICell row0_13 = trow0.GetCell(13);
                    trow0.Sheet.SetColumnWidth(13, 6400);
                    row0_13.CellStyle = cellStyle;
                    row0_13.SetCellValue("花色");


                    ICell row0_14 = trow0.GetCell(14);
                    trow0.Sheet.SetColumnWidth(14, 6400);
                    row0_14.CellStyle = cellStyle;
                    row0_14.SetCellValue("数量");

                    ICell row0_15 = trow0.GetCell(15);
                    trow0.Sheet.SetColumnWidth(15, 6400);
                    row0_15.CellStyle = cellStyle;
                    row0_15.SetCellValue("板件类型");

                    ICell row0_16 = trow0.GetCell(16);
                    trow0.Sheet.SetColumnWidth(16, 6400);
                    row0_16.CellStyle = cellStyle;
                    row0_16.SetCellValue("正面条码");

                    ICell row0_17 = trow0.GetCell(17);
                    trow0.Sheet.SetColumnWidth(17, 6400);
                    row0_17.CellStyle = cellStyle;
                    row0_17.SetCellValue("反面条码");
                    break;
            }
        }

        /// <summary>
        /// 创建第二行 包括标题 数据行
        /// 直接创建会缺少对应样式；
        /// </summary>
        /// <param name="row"></param>
        /// <param name="columnCount"></param>
        /// <returns></returns>
        private static IRow CreateRow(IRow row, int columnCount)
        {
            // Every title and data row passes through here first, because the other helpers use
            // GetCell and do not create cells. This helper gives each cell a thin border and a
            // bold 17pt font, in one style shared by all rows of the workbook.
            row.HeightInPoints = 23;

            // The style is built once per workbook and then reused. Each CreateCellStyle call adds
            // an entry to the workbook's style table, which the .xls format caps at about 4000
            // entries, so building one per row would make the table grow with the data.
            ICellStyle cellStyle = rowStyle;
            // On the first call for a new workbook, the cached style and its workbook are replaced
            // together, so a style from an earlier export is never assigned here.
            if (rowStyleWorkbook != row.Sheet.Workbook)
            {
                cellStyle = rowStyle = row.Sheet.Workbook.CreateCellStyle();
                rowStyleWorkbook = row.Sheet.Workbook;
                cellStyle.BorderBottom = BorderStyle.Thin;
                cellStyle.BorderLeft = BorderStyle.Thin;
                cellStyle.BorderRight = BorderStyle.Thin;
                cellStyle.BorderTop = BorderStyle.Thin;
                IFont font = row.Sheet.Workbook.CreateFont();
                font.FontHeightInPoints = (short)17;
                font.Boldweight = 700;
                cellStyle.SetFont(font);
            }

            // columnCount sets how many cells the row has; every later GetCell index on the row
            // must be below it.
            for (int i = 0; i < columnCount; i++)
            {
                ICell cell = row.CreateCell(i);
                cell.CellStyle = cellStyle;
            }

            return row;
        }

        /// <summary>
        /// 创建柜体清单
        /// </summary>
        /// <param name="scenebom"></param>
        /// <param name="sheet"></param>
        private static void CreateCabinetBodyList(SceneBOM scenebom, ISheet sheet, MLSet mlset = null)
        {
            // bstyle is the 17-point bold, centred, wrapping style for this sheet's data cells. It
            // is made once per call and shared by every cell the method writes.
            ICellStyle bstyle = sheet.Workbook.CreateCellStyle();
            bstyle.BorderBottom = BorderStyle.Thin;
            bstyle.BorderLeft = BorderStyle.Thin;
            bstyle.BorderRight = BorderStyle.Thin;
            bstyle.BorderTop = BorderStyle.Thin;
            bstyle.Alignment = HorizontalAlignment.Center;
            bstyle.VerticalAlignment = VerticalAlignment.Center;
            bstyle.WrapText = true;
            IFont bfont = sheet.Workbook.CreateFont();
            bfont.FontHeightInPoints = (short)17;
            bfont.Boldweight = 700;
            bstyle.SetFont(bfont);
            //异形板列表
            List<OObject> alies = new List<OObject>();

            // alies collects every panel whose thickness entry is not 18, from all three blocks
            // below; those panels are listed afterwards under 人工开料清单 instead of in the main table.
            // The try covers only the main table, so the manual-cut list is still written, with
            // whatever was collected, if the main table stops on an exception.
            try
            {
                //基础分组
                foreach (ComposeGroup compose in scenebom.ComposeGroupList)
                {
                    // Each compose group opens with a full-width row whose column 0 shows Name-ID.
                    // startsub1 remembers this row for the column-0 merge that spans the group's
                    // rows at the end.
                    int subrow1 = sheet.LastRowNum + 1;//大组合起始行
                    IRow row1 = sheet.CreateRow(subrow1);
                    if (mlset != null && mlset.Sheet == "1")
                    {
                        // Every row on this sheet is widened to the header's count through
                        // CalColumnCount, so cells exist up to the last barcode column.
                        CreateRow(row1, CalColumnCount(13, mlset));
                    }
                    else
                    {
                        CreateRow(row1, CalColumnCount(15, mlset));
                    }

                    ICell cell_c_0 = row1.GetCell(0);
                    cell_c_0.CellStyle = bstyle;
                    // The ID follows the name after a dash. Example: Name "A" and ID "3" give
                    // "A-3".
                    cell_c_0.SetCellValue(compose.Name + "-" + compose.ID);
                    int startsub1 = subrow1;
                    //大组合计数器
                    int containCount = 0;

                    // containCount counts the panels written for this compose group across all
                    // three blocks. While it is 0, the next panel and its label go on the compose
                    // row itself instead of a new row. A group without singles is skipped before
                    // the column-0 merge, so its label row stands alone.
                    if (compose.SingleGroupList.Count == 0)
                    {
                        continue;
                    }

                    #region 扣 除 抽屉柜体后其他板件
                    // Panels of 柜体 singles and of plain door panels (PanelType "0" whose SubType
                    // is absent or lacks 吸塑) are listed together under one 柜体 label. 吸塑 door
                    // panels are not listed here.
                    List<OObject> clist = new List<OObject>();
                    foreach (SingleGroup single in compose.SingleGroupList)
                    {
                        //柜体及非吸塑的普通门板计入清单
                        if (single.GoodsType == "柜体"
                            || (single.PanelType == "0"
                                && (single.SubType == null || (single.SubType != null && !single.SubType.Contains("吸塑")))))
                        {
                            // The objects themselves, not copies, are collected, so the names set
                            // on them below stay on the scene.
                            List<OObject> cod = single.ObjectList.Select(a => a).ToList();
                            clist.AddRange(cod);
                        }
                    }

                    // With no such panels there is no 柜体 label and no merge for it.
                    if (clist.Count > 0)
                    {
                        //创建行
                        int subrow2 = sheet.LastRowNum + 1;//小组合起始行
                        // startsub2 is taken before any row is added, so it is the row after the
                        // compose row. The merge at the end of this block starts at startsub2 - 1,
                        // which is the compose row where the 柜体 label sits.
                        int startsub2 = subrow2;
                        //小组合计数器
                        int unitcount = 0;
                        IRow row2 = null;
                        //柜体行
                        if (containCount != 0)
                        {
                            row2 = sheet.CreateRow(subrow2);
                            if (mlset != null && mlset.Sheet == "1")
                            {
                                CreateRow(row2, CalColumnCount(13, mlset));
                            }
                            else
                            {
                                CreateRow(row2, CalColumnCount(15, mlset));
                            }
                            ICell cell_j_0 = row2.GetCell(1);
                            cell_j_0.CellStyle = bstyle;
                            cell_j_0.SetCellValue("柜体");
                        }
                        else
                        {
                            // containCount is always 0 when this block starts, so the 柜体 label
                            // goes into column 1 of the compose row.
                            ICell cell_j_0 = row1.GetCell(1);
                            cell_j_0.CellStyle = bstyle;
                            cell_j_0.SetCellValue("柜体");
                        }

                        foreach (OObject obj in clist)
                        {
                            // SingleName and ComposeName are written onto the scene objects here.
                            // The manual-cut list groups the collected panels by these two names.
                            obj.SingleName = "柜体";
                            obj.ComposeName = compose.Name;
                            #region 处理异形板

                            // 2D models, functional hardware and loftframe objects are dropped
                            // before the thickness test, so they never reach the manual-cut list
                            // either.
                            if (obj.Oclass == "model" || obj.ObjType == "功能五金" || obj.Oclass == "loftframe")
                            {
                                //功能五金和2d模型不计入清单；
                                continue;
                            }
                            // Panels marked DrawerFace "1" are left out of the 柜体 listing.
                            if (obj.DrawerFace == "1")
                            {
                                //百 变系列抽屉面板不出现在柜体清单下；
                                continue;
                            }
                            // Any thickness other than 18 moves the panel to alies. An absent
                            // thickness entry keeps the panel in the main table with an empty
                            // thickness cell. VarList must have at least three entries, because
                            // index 2 is read directly.
                            if (obj.VarList[2] != null && (Convert.ToDouble(obj.VarList[2].Value) != 18))
                            {
                                alies.Add(obj);
                                continue;
                            }
                            #endregion
                            // Panels are placed in one of three ways: the first panel of the
                            // compose group shares the compose row, the first panel of a later
                            // single shares that single's label row, and every other panel gets a
                            // new row.
                            if (containCount == 0 && unitcount == 0)
                            {
                                //第一行放到柜体下
                                ICell cell_j_0 = row1.GetCell(2);
                                cell_j_0.CellStyle = bstyle;
                                //厚度
                                if (obj.VarList[2] != null)
                                {
                                    string thickness = obj.VarList[2].Value;
                                    // Thickness is parsed and printed again without decimals, so
                                    // "18.0" becomes "18". Convert follows the current culture
                                    // when parsing.
                                    float k = Convert.ToSingle(thickness);
                                    cell_j_0.SetCellValue(k.ToString("0"));
                                }
                                //第一行
                                //部件
                                ICell cell_d_0 = row1.GetCell(3);
                                // Columns 3-5 hold the part name and the finished length and width
                                // from VarList[0] and VarList[1].
                                cell_d_0.SetCellValue(obj.Name);
                                cell_d_0.CellStyle = bstyle;
                                ICell cell_d_1 = row1.GetCell(4);
                                cell_d_1.CellStyle = bstyle;
                                ICell cell_d_2 = row1.GetCell(5);
                                cell_d_2.CellStyle = bstyle;
                                if (obj.VarList[0] != null)
                                {
                                    cell_d_1.SetCellValue(obj.VarList[0].Value);
                                }
                                if (obj.VarList[1] != null)
                                {
                                    cell_d_2.SetCellValue(obj.VarList[1].Value);
                                }
                                //创建开料规格单元格
                                int twoicell = CreateCutSpecSheetCell(mlset, row1, bstyle, obj);
                                ICell cell_j_1 = row1.GetCell(6 + twoicell);
                                cell_j_1.CellStyle = bstyle;
                                ICell cell_j_2 = row1.GetCell(7 + twoicell);
                                cell_j_2.CellStyle = bstyle;
                                // Without a Material the base-material and colour cells stay blank
                                // but keep their style.
                                if (obj.Material != null)
                                {
                                    cell_j_1.SetCellValue(obj.Material.BaseName);
                                    cell_j_2.SetCellValue(obj.Material.ColorName);
                                }

                                // SelectOutPut writes quantity "1" and the panel type unless the
                                // settings drop those columns, and returns the offset reduced by
                                // one for each dropped column, so the three barcode columns always
                                // follow the last shown column.
                                twoicell = SelectOutPut(row1, bstyle, twoicell, mlset, obj);

                                //创建CNC条码单元格
                                ICell cell_k_0 = row1.GetCell(10 + twoicell);
                                cell_k_0.CellStyle = bstyle;
                                ICell cell_k_0_1 = row1.GetCell(11 + twoicell);
                                cell_k_0_1.CellStyle = bstyle;
                                ICell cell_k_1 = row1.GetCell(12 + twoicell);
                                cell_k_1.CellStyle = bstyle;
                                if (obj.CncCode != null)
                                {
                                    // Each code gets the order code as a prefix and loses its
                                    // dashes. Example: OrderCode "K7" and Code "01-2-3" give
                                    // "K70123". A null code gives an empty cell.
                                    cell_k_0.SetCellValue(obj.CncCode.Code == null ? "" : scenebom.OrderCode + obj.CncCode.Code.Replace("-", ""));
                                    cell_k_0_1.SetCellValue(obj.CncCode.Code1 == null ? "" : scenebom.OrderCode + obj.CncCode.Code1.Replace("-", ""));
                                    cell_k_1.SetCellValue(obj.CncCode.Code2 == null ? "" : scenebom.OrderCode + obj.CncCode.Code2.Replace("-", ""));
                                }
                            }
                            else if (unitcount == 0)
                            {
                                //第一行放到小组合下
                                int clouRowNum = sheet.LastRowNum + 1;

                                if (mlset != null && mlset.Sheet == "1")
                                {
                                    CreateRow(row2, CalColumnCount(13, mlset));
                                }
                                else
                                {
                                    CreateRow(row2, CalColumnCount(15, mlset));
                                }

                                #region 赋值
                                //厚度
                                ICell cell_m_0 = row2.GetCell(2);
                                cell_m_0.CellStyle = bstyle;
                                if (obj.VarList[2] != null)
                                {
                                    string thickness = obj.VarList[2].Value;
                                    float k = Convert.ToSingle(thickness);
                                    cell_m_0.SetCellValue(k.ToString("0"));
                                }
                                //第一行
                                //部件
                                ICell cell_n_0 = row2.GetCell(3);
                                cell_n_0.SetCellValue(obj.Name);
                                cell_n_0.CellStyle = bstyle;
                                ICell cell_n_1 = row2.GetCell(4);
                                cell_n_1.CellStyle = bstyle;
                                ICell cell_n_2 = row2.GetCell(5);
                                cell_n_2.CellStyle = bstyle;
                                if (obj.VarList[0] != null)
                                {
                                    cell_n_1.SetCellValue(obj.VarList[0].Value);
                                }
                                if (obj.VarList[1] != null)
                                {
                                    cell_n_2.SetCellValue(obj.VarList[1].Value);
                                }
                                //创建开料规格单元格
                                int twoicelll = CreateCutSpecSheetCell(mlset, row2, bstyle, obj);
                                ICell cell_o_0 = row2.GetCell(6 + twoicelll);
                                cell_o_0.CellStyle = bstyle;
                                ICell cell_o_1 = row2.GetCell(7 + twoicelll);
                                cell_o_1.CellStyle = bstyle;
                                if (obj.Material != null)
                                {
                                    cell_o_0.SetCellValue(obj.Material.BaseName);
                                    cell_o_1.SetCellValue(obj.Material.ColorName);
                                }

                                twoicelll = SelectOutPut(row2, bstyle, twoicelll, mlset, obj);

                                //创建CNC条码单元格
                                ICell cell_p_0 = row2.GetCell(10 + twoicelll);
                                cell_p_0.CellStyle = bstyle;
                                ICell cell_p_0_1 = row2.GetCell(11 + twoicelll);
                                cell_p_0_1.CellStyle = bstyle;
                                ICell cell_p_1 = row2.GetCell(12 + twoicelll);
                                cell_p_1.CellStyle = bstyle;
                                if (obj.CncCode != null)
                                {
                                    cell_p_0.SetCellValue(obj.CncCode.Code == null ? "" : scenebom.OrderCode + obj.CncCode.Code.Replace("-", ""));
                                    cell_p_0_1.SetCellValue(obj.CncCode.Code1 == null ? "" : scenebom.OrderCode + obj.CncCode.Code1.Replace("-", ""));
                                    cell_p_1.SetCellValue(obj.CncCode.Code2 == null ? "" : scenebom.OrderCode + obj.CncCode.Code2.Replace("-", ""));
                                }
                                #endregion
                            }
                            else
                            {
                                // Any later panel gets its own new row at the bottom. Only columns
                                // 2 onward are filled, so columns 0 and 1 stay blank under the
                                // merges.
                                int subrow3 = sheet.LastRowNum + 1;
                                IRow row3 = sheet.CreateRow(subrow3);
                                if (mlset != null && mlset.Sheet == "1")
                                {
                                    CreateRow(row3, CalColumnCount(13, mlset));
                                }
                                else
                                {
                                    CreateRow(row3, CalColumnCount(15, mlset));
                                }
                                #region 赋值
                                //厚度
                                ICell cell_q_0 = row3.GetCell(2);
                                cell_q_0.CellStyle = bstyle;
                                if (obj.VarList[2] != null)
                                {
                                    string thickness = obj.VarList[2].Value;
                                    float k = Convert.ToSingle(thickness);
                                    cell_q_0.SetCellValue(k.ToString("0"));
                                }
                                //第一行
                                //部件
                                ICell cell_r_0 = row3.GetCell(3);
                                cell_r_0.SetCellValue(obj.Name);
                                cell_r_0.CellStyle = bstyle;
                                ICell cell_r_1 = row3.GetCell(4);
                                cell_r_1.CellStyle = bstyle;
                                ICell cell_r_2 = row3.GetCell(5);
                                cell_r_2.CellStyle = bstyle;
                                if (obj.VarList[0] != null)
                                {
                                    cell_r_1.SetCellValue(obj.VarList[0].Value);
                                }
                                if (obj.VarList[1] != null)
                                {
                                    cell_r_2.SetCellValue(obj.VarList[1].Value);
                                }
                                //创建开料规格单元格
                                int selectindex = CreateCutSpecSheetCell(mlset, row3, bstyle, obj);
                                ICell cell_s_0 = row3.GetCell(6 + selectindex);
                                cell_s_0.CellStyle = bstyle;
                                ICell cell_s_1 = row3.GetCell(7 + selectindex);
                                cell_s_1.CellStyle = bstyle;
                                if (obj.Material != null)
                                {
                                    cell_s_0.SetCellValue(obj.Material.BaseName);
                                    cell_s_1.SetCellValue(obj.Material.ColorName);
                                }

                                selectindex = SelectOutPut(row3, bstyle, selectindex, mlset, obj);

                                //创建CNC条码单元格
                                ICell cell_t_0 = row3.GetCell(10 + selectindex);
                                cell_t_0.CellStyle = bstyle;
                                ICell cell_t_0_1 = row3.GetCell(11 + selectindex);
                                cell_t_0_1.CellStyle = bstyle;
                                ICell cell_t_1 = row3.GetCell(12 + selectindex);
                                cell_t_1.CellStyle = bstyle;
                                if (obj.CncCode != null)
                                {
                                    cell_t_0.SetCellValue(obj.CncCode.Code == null ? "" : scenebom.OrderCode + obj.CncCode.Code.Replace("-", ""));
                                    cell_t_0_1.SetCellValue(obj.CncCode.Code1 == null ? "" : scenebom.OrderCode + obj.CncCode.Code1.Replace("-", ""));
                                    cell_t_1.SetCellValue(obj.CncCode.Code2 == null ? "" : scenebom.OrderCode + obj.CncCode.Code2.Replace("-", ""));
                                }
                                #endregion
                            }
                            // Both counters rise only for panels written to the table. Skipped or
                            // moved panels leave them unchanged, so a group whose panels all moved
                            // keeps its label without a panel beside it.
                            containCount++;
                            unitcount++;
                        }

                        //合并柜体下
                        int elendsub2 = sheet.LastRowNum;
                        // Merges column 1 from the compose row down to the last 柜体 panel row, so
                        // the 柜体 label spans them. Example: a compose row at 6 and panels on rows
                        // 6-9 give a merge of rows 6-9.
                        sheet.AddMergedRegion(new CellRangeAddress(startsub2 - 1, elendsub2, 1, 1));//小组合合并
                    }
                    #endregion
                    #region 抽屉柜体
                    // Drawer singles follow, each under its own name in column 1. The first drawer
                    // may share the compose row when no 柜体 panel was written before it.
                    List<SingleGroup> drwrclist = compose.SingleGroupList.Where(a => a.GoodsType == "抽屉").ToList();
                    foreach (SingleGroup item in drwrclist)
                    {
                        // Counts the 18-thick panels and those without a thickness entry, to decide
                        // whether this drawer gets its own label row. Panels of other thicknesses
                        // still go through the loop below and are moved to the manual-cut list.
                        List<OObject> clist2 = item.ObjectList.Where(a => a.VarList[2] == null || (Convert.ToDouble(a.VarList[2].Value)) == 18).ToList();
                        //创建行
                        int subrow2 = sheet.LastRowNum + 1;//小组合起始行
                        // startsub2 is the compose row when nothing has been written yet (the
                        // label then goes there), and otherwise the drawer's own new label row.
                        int startsub2 = containCount != 0 ? subrow2 : subrow1;
                        //小组合计数器
                        int unitcount = 0;
                        IRow row2 = null;
                        // A label row is made only when the drawer has 18-thick or thickness-less
                        // panels. Otherwise each of its panels either goes to alies or is skipped,
                        // and no row is needed.
                        if (clist2.Count > 0)
                        {
                            //柜体行
                            if (containCount != 0)
                            {
                                // The drawer's label row is fully created here, so its first panel
                                // can be written straight into it below.
                                row2 = sheet.CreateRow(subrow2);
                                if (mlset != null && mlset.Sheet == "1")
                                {
                                    CreateRow(row2, CalColumnCount(13, mlset));
                                }
                                else
                                {
                                    CreateRow(row2, CalColumnCount(15, mlset));
                                }
                                ICell cell_j_0 = row2.GetCell(1);
                                cell_j_0.CellStyle = bstyle;
                                cell_j_0.SetCellValue(item.Name);
                            }
                            else
                            {
                                ICell cell_j_0 = row1.GetCell(1);
                                cell_j_0.CellStyle = bstyle;
                                cell_j_0.SetCellValue(item.Name);
                            }
                        }
                        foreach (OObject obj in item.ObjectList)
                        {
                            obj.SingleName = item.Name;
                            obj.ComposeName = compose.Name;
                            #region 处理异形板
                            if (obj.Oclass == "model" || obj.ObjType == "功能五金" || obj.Oclass == "loftframe")
                            {
                                //功能五金和2d模型不计入清单；
                                continue;
                            }
                            // For drawers other than 平板抽屉, 键盘抽, 格子架 and 裤架, panels marked
                            // DrawerFace "1" are left out. For these four subtypes such panels
                            // stay in the list.
                            if (item.SubType != "平板抽屉" && item.SubType != "键盘抽"
                                && item.SubType != "格子架" && item.SubType != "裤架")
                            {
                                if ((obj.DrawerFace == "1"))
                                {
                                    //百变系列抽屉面板不出现在柜体清单下；
                                    continue;
                                }
                            }
                            // Same thickness rule as the 柜体 block: a thickness other than 18 sends
                            // the panel to the manual-cut list.
                            if (obj.VarList[2] != null && (Convert.ToDouble(obj.VarList[2].Value) != 18))
                            {
                                alies.Add(obj);
                                continue;
                            }
                            #endregion
                            // If this drawer's first panel is also the compose group's first, it
                            // fills the compose row. A drawer that follows other panels uses row2,
                            // the label row created above.
                            if (containCount == 0 && unitcount == 0)
                            {
                                //第一行放到柜体下
                                ICell cell_j_0 = row1.GetCell(2);
                                cell_j_0.CellStyle = bstyle;
                                //厚度
                                if (obj.VarList[2] != null)
                                {
                                    string thickness = obj.VarList[2].Value;
                                    float k = Convert.ToSingle(thickness);
                                    cell_j_0.SetCellValue(k.ToString("0"));
                                }
                                //第一行
                                //部件
                                ICell cell_d_0 = row1.GetCell(3);
                                cell_d_0.SetCellValue(obj.Name);
                                cell_d_0.CellStyle = bstyle;
                                ICell cell_d_1 = row1.GetCell(4);
                                cell_d_1.CellStyle = bstyle;
                                ICell cell_d_2 = row1.GetCell(5);
                                cell_d_2.CellStyle = bstyle;
                                if (obj.VarList[0] != null)
                                {
                                    cell_d_1.SetCellValue(obj.VarList[0].Value);
                                }
                                if (obj.VarList[1] != null)
                                {
                                    cell_d_2.SetCellValue(obj.VarList[1].Value);
                                }
                                //创建开料规格单元格
                                int twoicell = CreateCutSpecSheetCell(mlset, row1, bstyle, obj);
                                ICell cell_j_1 = row1.GetCell(6 + twoicell);
                                cell_j_1.CellStyle = bstyle;
                                ICell cell_j_2 = row1.GetCell(7 + twoicell);
                                cell_j_2.CellStyle = bstyle;
                                if (obj.Material != null)
                                {
                                    cell_j_1.SetCellValue(obj.Material.BaseName);
                                    cell_j_2.SetCellValue(obj.Material.ColorName);
                                }

                                twoicell = SelectOutPut(row1, bstyle, twoicell, mlset, obj);

                                //创建CNC条码单元格
                                ICell cell_k_0 = row1.GetCell(10 + twoicell);
                                cell_k_0.CellStyle = bstyle;
                                ICell cell_k_0_1 = row1.GetCell(11 + twoicell);
                                cell_k_0_1.CellStyle = bstyle;
                                ICell cell_k_1 = row1.GetCell(12 + twoicell);
                                cell_k_1.CellStyle = bstyle;
                                if (obj.CncCode != null)
                                {
                                    cell_k_0.SetCellValue(obj.CncCode.Code == null ? "" : scenebom.OrderCode + obj.CncCode.Code.Replace("-", ""));
                                    cell_k_0_1.SetCellValue(obj.CncCode.Code1 == null ? "" : scenebom.OrderCode + obj.CncCode.Code1.Replace("-", ""));
                                    cell_k_1.SetCellValue(obj.CncCode.Code2 == null ? "" : scenebom.OrderCode + obj.CncCode.Code2.Replace("-", ""));
                                }
                            }
                            else if (unitcount == 0)
                            {
                                //第一行放到小组合下
                                //厚度
                                ICell cell_m_0 = row2.GetCell(2);
                                cell_m_0.CellStyle = bstyle;
                                if (obj.VarList[2] != null)
                                {
                                    string thickness = obj.VarList[2].Value;
                                    float k = Convert.ToSingle(thickness);
                                    cell_m_0.SetCellValue(k.ToString("0"));
                                }
                                //第一行
                                //部件
                                ICell cell_n_0 = row2.GetCell(3);
                                cell_n_0.SetCellValue(obj.Name);
                                cell_n_0.CellStyle = bstyle;
                                ICell cell_n_1 = row2.GetCell(4);
                                cell_n_1.CellStyle = bstyle;
                                ICell cell_n_2 = row2.GetCell(5);
                                cell_n_2.CellStyle = bstyle;
                                if (obj.VarList[0] != null)
                                {
                                    cell_n_1.SetCellValue(obj.VarList[0].Value);
                                }
                                if (obj.VarList[1] != null)
                                {
                                    cell_n_2.SetCellValue(obj.VarList[1].Value);
                                }
                                //创建开料规格单元格
                                int twoicelll = CreateCutSpecSheetCell(mlset, row2, bstyle, obj);
                                ICell cell_o_0 = row2.GetCell(6 + twoicelll);
                                cell_o_0.CellStyle = bstyle;
                                ICell cell_o_1 = row2.GetCell(7 + twoicelll);
                                cell_o_1.CellStyle = bstyle;
                                if (obj.Material != null)
                                {
                                    cell_o_0.SetCellValue(obj.Material.BaseName);
                                    cell_o_1.SetCellValue(obj.Material.ColorName);
                                }

                                twoicelll = SelectOutPut(row2, bstyle, twoicelll, mlset, obj);

                                //创建CNC条码单元格
                                ICell cell_p_0 = row2.GetCell(10 + twoicelll);
                                cell_p_0.CellStyle = bstyle;
                                ICell cell_p_0_1 = row2.GetCell(11 + twoicelll);
                                cell_p_0_1.CellStyle = bstyle;
                                ICell cell_p_1 = row2.GetCell(12 + twoicelll);
                                cell_p_1.CellStyle = bstyle;
                                if (obj.CncCode != null)
                                {
                                    cell_p_0.SetCellValue(obj.CncCode.Code == null ? "" : scenebom.OrderCode + obj.CncCode.Code.Replace("-", ""));
                                    cell_p_0_1.SetCellValue(obj.CncCode.Code1 == null ? "" : scenebom.OrderCode + obj.CncCode.Code1.Replace("-", ""));
                                    cell_p_1.SetCellValue(obj.CncCode.Code2 == null ? "" : scenebom.OrderCode + obj.CncCode.Code2.Replace("-", ""));
                                }
                            }
                            else
                            {
                                // Later panels of the drawer each get a new row below the last
                                // one.
                                int subrow3 = sheet.LastRowNum + 1;
                                IRow row3 = sheet.CreateRow(subrow3);
                                if (mlset != null && mlset.Sheet == "1")
                                {
                                    CreateRow(row3, CalColumnCount(13, mlset));
                                }
                                else
                                {
                                    CreateRow(row3, CalColumnCount(15, mlset));
                                }
                                //厚度
                                ICell cell_q_0 = row3.GetCell(2);
                                cell_q_0.CellStyle = bstyle;
                                if (obj.VarList[2] != null)
                                {
                                    string thickness = obj.VarList[2].Value;
                                    float k = Convert.ToSingle(thickness);
                                    cell_q_0.SetCellValue(k.ToString("0"));
                                }
                                //第一行
                                //部件
                                ICell cell_r_0 = row3.GetCell(3);
                                cell_r_0.SetCellValue(obj.Name);
                                cell_r_0.CellStyle = bstyle;
                                ICell cell_r_1 = row3.GetCell(4);
                                cell_r_1.CellStyle = bstyle;
                                ICell cell_r_2 = row3.GetCell(5);
                                cell_r_2.CellStyle = bstyle;
                                if (obj.VarList[0] != null)
                                {
                                    cell_r_1.SetCellValue(obj.VarList[0].Value);
                                }
                                if (obj.VarList[1] != null)
                                {
                                    cell_r_2.SetCellValue(obj.VarList[1].Value);
                                }
                                //创建开料规格单元格
                                int selectindex = CreateCutSpecSheetCell(mlset, row3, bstyle, obj);
                                ICell cell_s_0 = row3.GetCell(6 + selectindex);
                                cell_s_0.CellStyle = bstyle;
                                ICell cell_s_1 = row3.GetCell(7 + selectindex);
                                cell_s_1.CellStyle = bstyle;
                                if (obj.Material != null)
                                {
                                    cell_s_0.SetCellValue(obj.Material.BaseName);
                                    cell_s_1.SetCellValue(obj.Material.ColorName);
                                }
                                selectindex = SelectOutPut(row3, bstyle, selectindex, mlset, obj);

                                //创建CNC条码单元格
                                ICell cell_t_0 = row3.GetCell(10 + selectindex);
                                cell_t_0.CellStyle = bstyle;
                                ICell cell_t_0_1 = row3.GetCell(11 + selectindex);
                                cell_t_0_1.CellStyle = bstyle;
                                ICell cell_t_1 = row3.GetCell(12 + selectindex);
                                cell_t_1.CellStyle = bstyle;
                                if (obj.CncCode != null)
                                {
                                    cell_t_0.SetCellValue(obj.CncCode.Code == null ? "" : scenebom.OrderCode + obj.CncCode.Code.Replace("-", ""));
                                    cell_t_0_1.SetCellValue(obj.CncCode.Code1 == null ? "" : scenebom.OrderCode + obj.CncCode.Code1.Replace("-", ""));
                                    cell_t_1.SetCellValue(obj.CncCode.Code2 == null ? "" : scenebom.OrderCode + obj.CncCode.Code2.Replace("-", ""));
                                }
                            }
                            containCount++;
                            unitcount++;
                        }

                        //合并柜体下
                        if (clist2.Count > 0)
                        {
                            int elendsub2 = sheet.LastRowNum;
                            // The drawer merge starts at startsub2 itself, not one row above as in
                            // the 柜体 block, because startsub2 already points at the label row
                            // here.
                            sheet.AddMergedRegion(new CellRangeAddress(startsub2, elendsub2, 1, 1));//小组合合并
                        }
                    }
                    #endregion
                    #region 酒格柜体

                    // 酒格架 singles are handled like drawers, but with no model, functional-hardware
                    // or DrawerFace skips: each panel is either listed or moved by thickness.
                    List<SingleGroup> wickrclist = compose.SingleGroupList.Where(a => a.GoodsType == "酒格架").ToList();
                    foreach (SingleGroup item in wickrclist)
                    {

                        // clist3 decides whether a label row is needed, as clist2 does for
                        // drawers.
                        List<OObject> clist3 = item.ObjectList.Where(a => a.VarList[2] == null || (Convert.ToDouble(a.VarList[2].Value)) == 18).ToList();
                        //创建行
                        int subrow2 = sheet.LastRowNum + 1;//小组合起始行
                        int startsub2 = containCount != 0 ? subrow2 : subrow1;
                        //小组合计数器
                        int unitcount = 0;
                        IRow row2 = null;
                        if (clist3.Count > 0)
                        {
                            //柜体行
                            if (containCount != 0)
                            {
                                // A wine rack after other panels gets its own label row, so its
                                // panels are merged under its name rather than the previous label.
                                row2 = sheet.CreateRow(subrow2);
                                if (mlset != null && mlset.Sheet == "1")
                                {
                                    CreateRow(row2, CalColumnCount(13, mlset));
                                }
                                else
                                {
                                    CreateRow(row2, CalColumnCount(15, mlset));
                                }
                                ICell cell_j_0 = row2.GetCell(1);
                                cell_j_0.CellStyle = bstyle;
                                cell_j_0.SetCellValue(item.Name);
                            }
                            else
                            {
                                ICell cell_j_0 = row1.GetCell(1);
                                cell_j_0.CellStyle = bstyle;
                                cell_j_0.SetCellValue(item.Name);
                            }
                        }
                        foreach (OObject obj in item.ObjectList)
                        {
                            obj.SingleName = item.Name;
                            obj.ComposeName = compose.Name;
                            #region 处理异形板
                            // Only the thickness test applies in this block; a model or hardware
                            // object with an 18 or missing thickness is listed like a panel.
                            if (obj.VarList[2] != null && (Convert.ToDouble(obj.VarList[2].Value) != 18))
                            {
                                alies.Add(obj);
                                continue;
                            }
                            #endregion
                            if (containCount == 0 && unitcount == 0)
                            {
                                //第一行放到柜体下
                                ICell cell_j_0 = row1.GetCell(2);
                                cell_j_0.CellStyle = bstyle;
                                //厚度
                                if (obj.VarList[2] != null)
                                {
                                    string thickness = obj.VarList[2].Value;
                                    float k = Convert.ToSingle(thickness);
                                    cell_j_0.SetCellValue(k.ToString("0"));
                                }
                                //第一行
                                //部件
                                ICell cell_d_0 = row1.GetCell(3);
                                cell_d_0.SetCellValue(obj.Name);
                                cell_d_0.CellStyle = bstyle;
                                ICell cell_d_1 = row1.GetCell(4);
                                cell_d_1.CellStyle = bstyle;
                                ICell cell_d_2 = row1.GetCell(5);
                                cell_d_2.CellStyle = bstyle;
                                if (obj.VarList[0] != null)
                                {
                                    cell_d_1.SetCellValue(obj.VarList[0].Value);
                                }
                                if (obj.VarList[1] != null)
                                {
                                    cell_d_2.SetCellValue(obj.VarList[1].Value);
                                }
                                //创建开料规格单元格
                                int twoicell = CreateCutSpecSheetCell(mlset, row1, bstyle, obj);
                                ICell cell_j_1 = row1.GetCell(6 + twoicell);
                                cell_j_1.CellStyle = bstyle;
                                ICell cell_j_2 = row1.GetCell(7 + twoicell);
                                cell_j_2.CellStyle = bstyle;
                                if (obj.Material != null)
                                {
                                    cell_j_1.SetCellValue(obj.Material.BaseName);
                                    cell_j_2.SetCellValue(obj.Material.ColorName);
                                }

                                twoicell = SelectOutPut(row1, bstyle, twoicell, mlset, obj);

                                //创建CNC条码单元格
                                ICell cell_k_0 = row1.GetCell(10 + twoicell);
                                cell_k_0.CellStyle = bstyle;
                                ICell cell_k_0_1 = row1.GetCell(11 + twoicell);
                                cell_k_0_1.CellStyle = bstyle;
                                ICell cell_k_1 = row1.GetCell(12 + twoicell);
                                cell_k_1.CellStyle = bstyle;
                                if (obj.CncCode != null)
                                {
                                    cell_k_0.SetCellValue(obj.CncCode.Code == null ? "" : scenebom.OrderCode + obj.CncCode.Code.Replace("-", ""));
                                    cell_k_0_1.SetCellValue(obj.CncCode.Code1 == null ? "" : scenebom.OrderCode + obj.CncCode.Code1.Replace("-", ""));
                                    cell_k_1.SetCellValue(obj.CncCode.Code2 == null ? "" : scenebom.OrderCode + obj.CncCode.Code2.Replace("-", ""));
                                }
                            }
                            else if (unitcount == 0)
                            {
                                //第一行放到小组合下
                                //厚度
                                ICell cell_m_0 = row2.GetCell(2);
                                cell_m_0.CellStyle = bstyle;
                                if (obj.VarList[2] != null)
                                {
                                    string thickness = obj.VarList[2].Value;
                                    float k = Convert.ToSingle(thickness);
                                    cell_m_0.SetCellValue(k.ToString("0"));
                                }
                                //第一行
                                //部件
                                ICell cell_n_0 = row2.GetCell(3);
                                cell_n_0.SetCellValue(obj.Name);
                                cell_n_0.CellStyle = bstyle;
                                ICell cell_n_1 = row2.GetCell(4);
                                cell_n_1.CellStyle = bstyle;
                                ICell cell_n_2 = row2.GetCell(5);
                                cell_n_2.CellStyle = bstyle;
                                if (obj.VarList[0] != null)
                                {
                                    cell_n_1.SetCellValue(obj.VarList[0].Value);
                                }
                                if (obj.VarList[1] != null)
                                {
                                    cell_n_2.SetCellValue(obj.VarList[1].Value);
                                }
                                //创建开料规格单元格
                                int twoicelll = CreateCutSpecSheetCell(mlset, row2, bstyle, obj);
                                ICell cell_o_0 = row2.GetCell(6 + twoicelll);
                                cell_o_0.CellStyle = bstyle;
                                ICell cell_o_1 = row2.GetCell(7 + twoicelll);
                                cell_o_1.CellStyle = bstyle;
                                if (obj.Material != null)
                                {
                                    cell_o_0.SetCellValue(obj.Material.BaseName);
                                    cell_o_1.SetCellValue(obj.Material.ColorName);
                                }

                                twoicelll = SelectOutPut(row2, bstyle, twoicelll, mlset, obj);

                                //创建CNC条码单元格
                                ICell cell_p_0 = row2.GetCell(10 + twoicelll);
                                cell_p_0.CellStyle = bstyle;
                                ICell cell_p_0_1 = row2.GetCell(11 + twoicelll);
                                cell_p_0_1.CellStyle = bstyle;
                                ICell cell_p_1 = row2.GetCell(12 + twoicelll);
                                cell_p_1.CellStyle = bstyle;
                                if (obj.CncCode != null)
                                {
                                    cell_p_0.SetCellValue(obj.CncCode.Code == null ? "" : scenebom.OrderCode + obj.CncCode.Code.Replace("-", ""));
                                    cell_p_0_1.SetCellValue(obj.CncCode.Code1 == null ? "" : scenebom.OrderCode + obj.CncCode.Code1.Replace("-", ""));
                                    cell_p_1.SetCellValue(obj.CncCode.Code2 == null ? "" : scenebom.OrderCode + obj.CncCode.Code2.Replace("-", ""));
                                }
                            }
                            else
                            {
                                int subrow3 = sheet.LastRowNum + 1;
                                IRow row3 = sheet.CreateRow(subrow3);
                                if (mlset != null && mlset.Sheet == "1")
                                {
                                    CreateRow(row3, CalColumnCount(13, mlset));
                                }
                                else
                                {
                                    CreateRow(row3, CalColumnCount(15, mlset));
                                }
                                //厚度
                                ICell cell_q_0 = row3.GetCell(2);
                                cell_q_0.CellStyle = bstyle;
                                if (obj.VarList[2] != null)
                                {
                                    string thickness = obj.VarList[2].Value;
                                    float k = Convert.ToSingle(thickness);
                                    cell_q_0.SetCellValue(k.ToString("0"));
                                }
                                //第一行
                                //部件
                                ICell cell_r_0 = row3.GetCell(3);
                                cell_r_0.SetCellValue(obj.Name);
                                cell_r_0.CellStyle = bstyle;
                                ICell cell_r_1 = row3.GetCell(4);
                                cell_r_1.CellStyle = bstyle;
                                ICell cell_r_2 = row3.GetCell(5);
                                cell_r_2.CellStyle = bstyle;
                                if (obj.VarList[0] != null)
                                {
                                    cell_r_1.SetCellValue(obj.VarList[0].Value);
                                }
                                if (obj.VarList[1] != null)
                                {
                                    cell_r_2.SetCellValue(obj.VarList[1].Value);
                                }
                                //创建开料规格单元格
                                int selectindex = CreateCutSpecSheetCell(mlset, row3, bstyle, obj);
                                ICell cell_s_0 = row3.GetCell(6 + selectindex);
                                cell_s_0.CellStyle = bstyle;
                                ICell cell_s_1 = row3.GetCell(7 + selectindex);
                                cell_s_1.CellStyle = bstyle;
                                if (obj.Material != null)
                                {
                                    cell_s_0.SetCellValue(obj.Material.BaseName);
                                    cell_s_1.SetCellValue(obj.Material.ColorName);
                                }

                                selectindex = SelectOutPut(row3, bstyle, selectindex, mlset, obj);

                                //创建CNC条码单元格
                                ICell cell_t_0 = row3.GetCell(10 + selectindex);
                                cell_t_0.CellStyle = bstyle;
                                ICell cell_t_0_1 = row3.GetCell(11 + selectindex);
                                cell_t_0_1.CellStyle = bstyle;
                                ICell cell_t_1 = row3.GetCell(12 + selectindex);
                                cell_t_1.CellStyle = bstyle;
                                if (obj.CncCode != null)
                                {
                                    cell_t_0.SetCellValue(obj.CncCode.Code == null ? "" : scenebom.OrderCode + obj.CncCode.Code.Replace("-", ""));
                                    cell_t_0_1.SetCellValue(obj.CncCode.Code1 == null ? "" : scenebom.OrderCode + obj.CncCode.Code1.Replace("-", ""));
                                    cell_t_1.SetCellValue(obj.CncCode.Code2 == null ? "" : scenebom.OrderCode + obj.CncCode.Code2.Replace("-", ""));
                                }
                            }
                            containCount++;
                            unitcount++;
                        }

                        //合并柜体下
                        if (clist3.Count > 0)
                        {
                            int elendsub2 = sheet.LastRowNum;
                            sheet.AddMergedRegion(new CellRangeAddress(startsub2, elendsub2, 1, 1));//小组合合并
                        }
                    }
                    #endregion

                    // Column 0 is merged from the compose row to the last row written for the
                    // group, so Name-ID spans all of its 柜体, drawer and wine-rack rows.
                    int elendsub1 = sheet.LastRowNum;//大组合结束行
                    sheet.AddMergedRegion(new CellRangeAddress(startsub1, elendsub1, 0, 0));
                }//大组合END

            }
            catch (Exception)
            { }
            #region 异形板清单
            // The manual-cut section is written after the main table, and only when some panel had
            // a thickness other than 18. It repeats the column header, then groups the panels by
            // compose name and single name, using the same three-way row placement as the main
            // table.
            if (alies.Count > 0)
            {

                // Two empty full-width rows (colRow and CatalogRow) are merged into a spacer, then
                // two more (topRow and TitleRow) are merged to hold the 人工开料清单 title.
                int colindex = sheet.LastRowNum + 1;
                IRow colRow = sheet.CreateRow(colindex);
                if (mlset != null && mlset.Sheet == "1")
                {
                    CreateRow(colRow, CalColumnCount(13, mlset));
                }
                else
                {
                    CreateRow(colRow, CalColumnCount(15, mlset));
                }

                //CatalogRow 空白行
                int CatalogIndex = sheet.LastRowNum + 1;
                IRow CatalogRow = sheet.CreateRow(CatalogIndex);
                if (mlset != null && mlset.Sheet == "1")
                {
                    int acount = CalColumnCount(13, mlset);

                    CreateRow(CatalogRow, acount);
                    // The spacer merge covers both rows across every column of the table.
                    sheet.AddMergedRegion(new CellRangeAddress(colindex, CatalogIndex, 0, acount - 1));
                }
                else
                {
                    int acount = CalColumnCount(15, mlset);

                    CreateRow(CatalogRow, acount);
                    sheet.AddMergedRegion(new CellRangeAddress(colindex, CatalogIndex, 0, acount - 1));
                }
                int topIndex = sheet.LastRowNum + 1;
                IRow topRow = sheet.CreateRow(topIndex);
                if (mlset != null && mlset.Sheet == "1")
                {
                    int acount = CalColumnCount(13, mlset);

                    CreateRow(topRow, acount);
                }
                else
                {
                    int acount = CalColumnCount(15, mlset);

                    CreateRow(topRow, acount);
                }
                //TitleRow 标题行
                int TitleIndex = sheet.LastRowNum + 1;
                IRow TitleRow = sheet.CreateRow(TitleIndex);
                if (mlset != null && mlset.Sheet == "1")
                {
                    int acount = CalColumnCount(13, mlset);

                    CreateRow(TitleRow, acount);
                    sheet.AddMergedRegion(new CellRangeAddress(topIndex, TitleIndex, 0, acount - 1));
                }
                else
                {
                    int acount = CalColumnCount(15, mlset);

                    CreateRow(TitleRow, acount);
                    sheet.AddMergedRegion(new CellRangeAddress(topIndex, TitleIndex, 0, acount - 1));
                }
                // The title goes into the top row of its merged pair, the only cell of the merge
                // that Excel shows.
                ICell alieData = topRow.GetCell(0);
                alieData.CellStyle = bstyle;
                alieData.SetCellValue("人工开料清单");
                // row1 and row2 form this section's two-level header, laid out like rows 4-5 from
                // CreateOrderInfo, including the Sheet "2" cut-size pair and the two optional
                // columns.
                int subrow1 = sheet.LastRowNum + 1;
                IRow row1 = sheet.CreateRow(subrow1);

                if (mlset != null && mlset.Sheet == "1")
                {
                    int acount = CalColumnCount(13, mlset);

                    CreateRow(row1, acount);
                }
                else
                {
                    int acount = CalColumnCount(15, mlset);

                    CreateRow(row1, acount);
                }

                int subrow2 = sheet.LastRowNum + 1;
                IRow row2 = sheet.CreateRow(subrow2);

                if (mlset != null && mlset.Sheet == "1")
                {
                    int acount = CalColumnCount(13, mlset);

                    CreateRow(row2, acount);
                }
                else
                {
                    int acount = CalColumnCount(15, mlset);

                    CreateRow(row2, acount);
                }
                #region MyRegion
                ICell row3_0 = row1.GetCell(0);
                row3_0.CellStyle = bstyle;
                row1.Sheet.SetColumnWidth(0, 3840);
                // As in the main header, single columns are merged down both header rows while the
                // size groups span two columns on the upper row.
                row1.Sheet.AddMergedRegion(new CellRangeAddress(subrow1, subrow2, 0, 0));
                row3_0.SetCellValue("柜体");

                ICell row3_1 = row1.GetCell(1);
                row1.Sheet.SetColumnWidth(1, 3840);
                row1.Sheet.AddMergedRegion(new CellRangeAddress(subrow1, subrow2, 1, 1));
                row3_1.CellStyle = bstyle;
                row3_1.SetCellValue("组件名称");

                ICell row3_2 = row1.GetCell(2);
                row1.Sheet.AddMergedRegion(new CellRangeAddress(subrow1, subrow2, 2, 2));
                row1.Sheet.SetColumnWidth(2, 2048);
                row3_2.CellStyle = bstyle;
                row3_2.SetCellValue("厚度");

                ICell row3_3 = row1.GetCell(3);
                row1.Sheet.SetColumnWidth(3, 5120);
                row1.Sheet.AddMergedRegion(new CellRangeAddress(subrow1, subrow2, 3, 3));
                row3_3.SetCellValue("部件名称");
                row3_3.CellStyle = bstyle;

                ICell row3_4 = row1.GetCell(4);
                row3_4.SetCellValue("成品尺寸");
                row3_4.CellStyle = bstyle;
                row1.Sheet.AddMergedRegion(new CellRangeAddress(subrow1, subrow1, 4, 5));

                //单元格计数器
                int cellcount = 0;
                ICell row4_0 = row2.GetCell(4);
                row2.Sheet.SetColumnWidth(4, 3072);
                row4_0.CellStyle = bstyle;
                row4_0.SetCellValue("长度");

                ICell row4_1 = row2.GetCell(5);
                row2.Sheet.SetColumnWidth(5, 3072);
                row4_1.CellStyle = bstyle;
                row4_1.SetCellValue("宽度");

                if (mlset != null && mlset.Sheet == "2")
                {
                    ICell row3_5 = row1.GetCell(6);
                    row3_5.SetCellValue("开料尺寸");
                    row3_5.CellStyle = bstyle;
                    row1.Sheet.AddMergedRegion(new CellRangeAddress(subrow1, subrow1, 6, 7));

                    ICell row4_2 = row2.GetCell(6);
                    row2.Sheet.SetColumnWidth(6, 3072);
                    row4_2.CellStyle = bstyle;
                    row4_2.SetCellValue("长度");

                    ICell row4_3 = row2.GetCell(7);
                    row2.Sheet.SetColumnWidth(7, 3072);
                    row4_3.CellStyle = bstyle;
                    row4_3.SetCellValue("宽度");
                    cellcount = 2;
                }

                ICell row3_6 = row1.GetCell(6 + cellcount);
                row1.Sheet.SetColumnWidth(6 + cellcount, 3072);
                row1.Sheet.AddMergedRegion(new CellRangeAddress(subrow1, subrow2, 6 + cellcount, 6 + cellcount));
                row3_6.CellStyle = bstyle;
                row3_6.SetCellValue("基材");

                ICell row3_7 = row1.GetCell(7 + cellcount);
                row1.Sheet.SetColumnWidth(7 + cellcount, 3072);
                row1.Sheet.AddMergedRegion(new CellRangeAddress(subrow1, subrow2, 7 + cellcount, 7 + cellcount));
                row3_7.CellStyle = bstyle;
                row3_7.SetCellValue("花色");

                // The same column-drop tests as the main header, so the offsets here match those
                // SelectOutPut applies to the panel rows below.
                if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2
                        && mlset.OutPut.Vars[1].Value == "0")
                {
                    //柜体区分
                    cellcount--;
                }
                else
                {
                    ICell row3_8 = row1.GetCell(8 + cellcount);
                    row1.Sheet.SetColumnWidth(8 + cellcount, 2304);
                    row1.Sheet.AddMergedRegion(new CellRangeAddress(subrow1, subrow2, 8 + cellcount, 8 + cellcount));
                    row3_8.CellStyle = bstyle;
                    row3_8.SetCellValue("数量");
                }
                if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2
                        && mlset.OutPut.Vars[0].Value == "0")
                {
                    //柜体区分
                    cellcount--;
                }
                else
                {
                    ICell row3_9 = row1.GetCell(9 + cellcount);
                    row1.Sheet.SetColumnWidth(9 + cellcount, 3840);
                    row1.Sheet.AddMergedRegion(new CellRangeAddress(subrow1, subrow2, 9 + cellcount, 9 + cellcount));
                    row3_9.CellStyle = bstyle;
                    row3_9.SetCellValue("板件类型");
                }
                ICell row3_10 = row1.GetCell(10 + cellcount);
                row1.Sheet.SetColumnWidth(10 + cellcount, 4608);
                row1.Sheet.AddMergedRegion(new CellRangeAddress(subrow1, subrow2, 10 + cellcount, 10 + cellcount));
                row3_10.CellStyle = bstyle;
                row3_10.SetCellValue("板件编号");

                ICell row3_11 = row1.GetCell(11 + cellcount);
                row1.Sheet.SetColumnWidth(11 + cellcount, 4608);
                row1.Sheet.AddMergedRegion(new CellRangeAddress(subrow1, subrow2, 11 + cellcount, 11 + cellcount));
                row3_11.CellStyle = bstyle;
                row3_11.SetCellValue("正面条码");

                ICell row3_12 = row1.GetCell(12 + cellcount);
                row1.Sheet.SetColumnWidth(12 + cellcount, 4608);
                row1.Sheet.AddMergedRegion(new CellRangeAddress(subrow1, subrow2, 12 + cellcount, 12 + cellcount));
                row3_12.CellStyle = bstyle;
                row3_12.SetCellValue("反面条码");
                #endregion
                //组合集合
                List<string> groupnamelist = alies.Select(a => a.ComposeName).Distinct().ToList();
                List<OObject> aliesl = alies.OrderBy(a => a.VarList[2].Value).ToList();

                //每组合
                foreach (string cname in groupnamelist)
                {

                    //处理组合 行
                    int collindex = sheet.LastRowNum + 1;
                    // collRow is the compose row: column 0 gets the compose name, and, as in the
                    // main table, the first single's label and first panel share this row.
                    IRow collRow = sheet.CreateRow(collindex);
                    if (mlset != null && mlset.Sheet == "1")
                    {
                        int acount = CalColumnCount(13, mlset);

                        CreateRow(collRow, acount);
                    }
                    else
                    {
                        int acount = CalColumnCount(15, mlset);

                        CreateRow(collRow, acount);
                    }
                    ICell collCell = collRow.GetCell(0);
                    collCell.CellStyle = bstyle;
                    collCell.SetCellValue(cname);

                    // collindofend marks the first row of this compose group for the column-0
                    // merge at its end.
                    int collindofend = collindex;
                    //小组合计数器
                    int innercount = 0;
                    //每组合每单体
                    List<string> singalist = alies.Where(a => a.ComposeName == cname).Select(a => a.SingleName).Distinct().ToList();
                    foreach (string sname in singalist)
                    {
                        //处理单体
                        int singlerow1 = sheet.LastRowNum + 1;//小组合起始行
                        // singindofend starts at the current last row, which for the first single
                        // is collRow, where its label sits. A later single moves it to its own new
                        // label row.
                        int singindofend = sheet.LastRowNum;
                        //小组合计数器
                        int unitcount = 0;
                        IRow singleRow = null;
                        //柜体行
                        if (innercount != 0)
                        {
                            // A later single gets a new label row, and its first panel is written
                            // into that row.
                            singleRow = sheet.CreateRow(singlerow1);
                            singindofend = singlerow1;
                            if (mlset != null && mlset.Sheet == "1")
                            {
                                int acount = CalColumnCount(13, mlset);

                                CreateRow(singleRow, acount);
                            }
                            else
                            {
                                int acount = CalColumnCount(15, mlset);

                                CreateRow(singleRow, acount);
                            }
                            ICell singeCell = singleRow.GetCell(1);
                            singeCell.CellStyle = bstyle;
                            singeCell.SetCellValue(sname);
                        }
                        else
                        {
                            ICell cell_j_0 = collRow.GetCell(1);
                            cell_j_0.CellStyle = bstyle;
                            cell_j_0.SetCellValue(sname);
                        }

                        // Panels are taken in the order they were collected, filtered to this
                        // compose group and single.
                        List<OObject> cobj = alies.Where(a => a.ComposeName == cname && a.SingleName == sname).ToList();
                        foreach (OObject obj in cobj)
                        {
                            // innercount counts the panels written for this compose group and
                            // unitcount those for this single; together they choose between
                            // collRow, singleRow and a new row.
                            if (innercount == 0 && unitcount == 0)//处理各情况 大组合(第一行) 小组合
                            {
                                //第一行
                                //厚度
                                ICell cell_m_0 = collRow.GetCell(2);
                                cell_m_0.CellStyle = bstyle;
                                if (obj.VarList[2] != null)
                                {
                                    string thickness = obj.VarList[2].Value;
                                    float k = Convert.ToSingle(thickness);
                                    // Thickness here is never 18. Values are printed without
                                    // decimals, so a fractional thickness is rounded to a whole
                                    // number.
                                    cell_m_0.SetCellValue(k.ToString("0"));
                                }
                                //部件
                                ICell cell_n_0 = collRow.GetCell(3);
                                cell_n_0.SetCellValue(obj.Name);
                                cell_n_0.CellStyle = bstyle;
                                ICell cell_n_1 = collRow.GetCell(4);
                                cell_n_1.CellStyle = bstyle;
                                ICell cell_n_2 = collRow.GetCell(5);
                                cell_n_2.CellStyle = bstyle;
                                if (obj.VarList[0] != null)
                                {
                                    cell_n_1.SetCellValue(obj.VarList[0].Value);
                                }
                                if (obj.VarList[1] != null)
                                {
                                    cell_n_2.SetCellValue(obj.VarList[1].Value);
                                }
                                //创建开料规格单元格
                                int twoicelll = CreateCutSpecSheetCell(mlset, collRow, bstyle, obj);
                                ICell cell_o_0 = collRow.GetCell(6 + twoicelll);
                                cell_o_0.CellStyle = bstyle;
                                ICell cell_o_1 = collRow.GetCell(7 + twoicelll);
                                cell_o_1.CellStyle = bstyle;
                                if (obj.Material != null)
                                {
                                    cell_o_0.SetCellValue(obj.Material.BaseName);
                                    cell_o_1.SetCellValue(obj.Material.ColorName);
                                }

                                twoicelll = SelectOutPut(collRow, bstyle, twoicelll, mlset, obj);

                                //创建CNC条码单元格
                                ICell cell_p_0 = collRow.GetCell(10 + twoicelll);
                                cell_p_0.CellStyle = bstyle;
                                ICell cell_p_0_1 = collRow.GetCell(11 + twoicelll);
                                cell_p_0_1.CellStyle = bstyle;
                                ICell cell_p_1 = collRow.GetCell(12 + twoicelll);
                                cell_p_1.CellStyle = bstyle;
                                if (obj.CncCode != null)
                                {
                                    cell_p_0.SetCellValue(obj.CncCode.Code == null ? "" : scenebom.OrderCode + obj.CncCode.Code.Replace("-", ""));
                                    cell_p_0_1.SetCellValue(obj.CncCode.Code1 == null ? "" : scenebom.OrderCode + obj.CncCode.Code1.Replace("-", ""));
                                    cell_p_1.SetCellValue(obj.CncCode.Code2 == null ? "" : scenebom.OrderCode + obj.CncCode.Code2.Replace("-", ""));
                                }
                            }
                            else if (unitcount == 0)
                            {
                                //第一行
                                //厚度
                                ICell cell_m_0 = singleRow.GetCell(2);
                                cell_m_0.CellStyle = bstyle;
                                if (obj.VarList[2] != null)
                                {
                                    string thickness = obj.VarList[2].Value;
                                    float k = Convert.ToSingle(thickness);
                                    cell_m_0.SetCellValue(k.ToString("0"));
                                }
                                //部件
                                ICell cell_n_0 = singleRow.GetCell(3);
                                cell_n_0.SetCellValue(obj.Name);
                                cell_n_0.CellStyle = bstyle;
                                ICell cell_n_1 = singleRow.GetCell(4);
                                cell_n_1.CellStyle = bstyle;
                                ICell cell_n_2 = singleRow.GetCell(5);
                                cell_n_2.CellStyle = bstyle;
                                if (obj.VarList[0] != null)
                                {
                                    cell_n_1.SetCellValue(obj.VarList[0].Value);
                                }
                                if (obj.VarList[1] != null)
                                {
                                    cell_n_2.SetCellValue(obj.VarList[1].Value);
                                }
                                //创建开料规格单元格
                                int twoicelll = CreateCutSpecSheetCell(mlset, singleRow, bstyle, obj);
                                ICell cell_o_0 = singleRow.GetCell(6 + twoicelll);
                                cell_o_0.CellStyle = bstyle;
                                ICell cell_o_1 = singleRow.GetCell(7 + twoicelll);
                                cell_o_1.CellStyle = bstyle;
                                if (obj.Material != null)
                                {
                                    cell_o_0.SetCellValue(obj.Material.BaseName);
                                    cell_o_1.SetCellValue(obj.Material.ColorName);
                                }

                                twoicelll = SelectOutPut(singleRow, bstyle, twoicelll, mlset, obj);

                                //创建CNC条码单元格
                                ICell cell_p_0 = singleRow.GetCell(10 + twoicelll);
                                cell_p_0.CellStyle = bstyle;
                                ICell cell_p_0_1 = singleRow.GetCell(11 + twoicelll);
                                cell_p_0_1.CellStyle = bstyle;
                                ICell cell_p_1 = singleRow.GetCell(12 + twoicelll);
                                cell_p_1.CellStyle = bstyle;
                                if (obj.CncCode != null)
                                {
                                    cell_p_0.SetCellValue(obj.CncCode.Code == null ? "" : scenebom.OrderCode + obj.CncCode.Code.Replace("-", ""));
                                    cell_p_0_1.SetCellValue(obj.CncCode.Code1 == null ? "" : scenebom.OrderCode + obj.CncCode.Code1.Replace("-", ""));
                                    cell_p_1.SetCellValue(obj.CncCode.Code2 == null ? "" : scenebom.OrderCode + obj.CncCode.Code2.Replace("-", ""));
                                }
                            }
                            else
                            {
                                // Any further panel of the single gets a new row appended at the
                                // bottom.
                                int subrow3 = sheet.LastRowNum + 1;
                                IRow row3 = sheet.CreateRow(subrow3);
                                if (mlset != null && mlset.Sheet == "1")
                                {
                                    int acount = CalColumnCount(13, mlset);

                                    CreateRow(row3, acount);
                                }
                                else
                                {
                                    int acount = CalColumnCount(15, mlset);

                                    CreateRow(row3, acount);
                                }
                                #region 赋值
                                //厚度
                                ICell cell_q_0 = row3.GetCell(2);
                                cell_q_0.CellStyle = bstyle;
                                if (obj.VarList[2] != null)
                                {
                                    string thickness = obj.VarList[2].Value;
                                    float k = Convert.ToSingle(thickness);
                                    cell_q_0.SetCellValue(k.ToString("0"));
                                }
                                //第一行
                                //部件
                                ICell cell_r_0 = row3.GetCell(3);
                                cell_r_0.SetCellValue(obj.Name);
                                cell_r_0.CellStyle = bstyle;
                                ICell cell_r_1 = row3.GetCell(4);
                                cell_r_1.CellStyle = bstyle;
                                ICell cell_r_2 = row3.GetCell(5);
                                cell_r_2.CellStyle = bstyle;
                                if (obj.VarList[0] != null)
                                {
                                    cell_r_1.SetCellValue(obj.VarList[0].Value);
                                }
                                if (obj.VarList[1] != null)
                                {
                                    cell_r_2.SetCellValue(obj.VarList[1].Value);
                                }

                                int twoicelll = CreateCutSpecSheetCell(mlset, row3, bstyle, obj);

                                ICell cell_s_0 = row3.GetCell(6 + twoicelll);
                                cell_s_0.CellStyle = bstyle;
                                ICell cell_s_1 = row3.GetCell(7 + twoicelll);
                                cell_s_1.CellStyle = bstyle;
                                if (obj.Material != null)
                                {
                                    cell_s_0.SetCellValue(obj.Material.BaseName);
                                    cell_s_1.SetCellValue(obj.Material.ColorName);
                                }

                                twoicelll = SelectOutPut(row3, bstyle, twoicelll, mlset, obj);

                                //创建CNC条码单元格
                                ICell cell_t_0 = row3.GetCell(10 + twoicelll);
                                cell_t_0.CellStyle = bstyle;
                                ICell cell_t_0_1 = row3.GetCell(11 + twoicelll);
                                cell_t_0_1.CellStyle = bstyle;
                                ICell cell_t_1 = row3.GetCell(12 + twoicelll);
                                cell_t_1.CellStyle = bstyle;
                                if (obj.CncCode != null)
                                {
                                    cell_t_0.SetCellValue(obj.CncCode.Code == null ? "" : scenebom.OrderCode + obj.CncCode.Code.Replace("-", ""));
                                    cell_t_0_1.SetCellValue(obj.CncCode.Code1 == null ? "" : scenebom.OrderCode + obj.CncCode.Code1.Replace("-", ""));
                                    cell_t_1.SetCellValue(obj.CncCode.Code2 == null ? "" : scenebom.OrderCode + obj.CncCode.Code2.Replace("-", ""));
                                }
                                #endregion
                            }
                            // Both counters rise for every panel, since no panel is skipped in
                            // this section.
                            innercount++;
                            unitcount++;

                        }
                        //合并单体
                        int elendsub2 = sheet.LastRowNum;
                        // The merge runs from the single's label row to its last panel row.
                        // Example: a label on row 30 and panels on rows 30-32 merge rows 30-32 of
                        // column 1.
                        if (elendsub2 > singindofend) sheet.AddMergedRegion(new CellRangeAddress(singindofend, elendsub2, 1, 1));//小组合合并 // NPOI 2 refuses a one-cell merge

                    }
                    //合并组合

                    int collendsub1 = sheet.LastRowNum;//大组合结束行
                    // The compose name in column 0 is merged over every row of this compose block.
                    if (collendsub1 > collindofend) sheet.AddMergedRegion(new CellRangeAddress(collindofend, collendsub1, 0, 0)); // NPOI 2 refuses a one-cell merge
                }//每组合结束



            }
            #endregion

        }

        /// <summary>
        /// 专门创建电子锯开料清单的方法
        /// </summary>
        /// <param name="scenebom"></param>
        /// <param name="sheet"></param>
        private static void CreateCabinetBodyList_CutList(SceneBOM scenebom, ISheet sheet, MLSet mlset = null)
        {
            ICellStyle bstyle = sheet.Workbook.CreateCellStyle();
            bstyle.BorderBottom = BorderStyle.Thin;
            bstyle.BorderLeft = BorderStyle.Thin;
            bstyle.BorderRight = BorderStyle.Thin;
            bstyle.BorderTop = BorderStyle.Thin;
            bstyle.Alignment = HorizontalAlignment.Center;
            bstyle.VerticalAlignment = VerticalAlignment.Center;
            bstyle.WrapText = true;
            IFont bfont = sheet.Workbook.CreateFont();
            bfont.FontHeightInPoints = (short)17;
            bfont.Boldweight = 700;
            bstyle.SetFont(bfont);
            //需要开料的板件
            List<OObject> needCutObjList = new List<OObject>();

            // The first pass links every object to its single, every single to its compose group
            // and every group to the scene, so each row can reach the cabinet name through
            // obj.ParentSingle.ParentCompose. These links stay on the scene objects after the
            // call.
            foreach (ComposeGroup cg in scenebom.ComposeGroupList)
            {
                cg.Parent = scenebom;

                foreach (SingleGroup sg in cg.SingleGroupList)
                {
                    sg.ParentCompose = cg;

                    foreach (OObject obj in sg.ObjectList)
                    {
                        obj.ParentSingle = sg;

                        // Only objects whose ObjType contains 板 are cut, and 异形板 is excluded. A
                        // null ObjType throws here, and since this method has no catch, the
                        // exception reaches CreateTableFromDataNew.
                        if (obj.ObjType == "异形板" || !obj.ObjType.Contains("板"))
                        {
                            //不需要的板件不进入清单；
                            continue;
                        }
                        // In 边框 and 吸塑 singles, DrawerFace "1" panels are left out; in other
                        // singles they are cut like any other panel.
                        if (sg.SubType != null && (sg.SubType.Contains("边框") || sg.SubType.Contains("吸塑")))
                        {
                            if (obj.DrawerFace != null && obj.DrawerFace == "1")
                            {
                                continue;
                            }
                        }
                        needCutObjList.Add(obj);
                    }
                }
            }

            foreach (OObject obj in needCutObjList)
            {
                // One row per panel, with no grouping or merges, unlike the cabinet sheet. Rows
                // start at 1, right under the header row.
                IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                //创建行样式
                CreateRow(row, 18);
                //姓名
                ICell cell00 = row.GetCell(0);
                cell00.CellStyle = bstyle;
                //地址
                ICell cell01 = row.GetCell(1);
                cell01.CellStyle = bstyle;
                //柜名
                ICell cell02 = row.GetCell(2);
                cell02.CellStyle = bstyle;
                //订单号
                ICell cell03 = row.GetCell(3);
                cell03.CellStyle = bstyle;

                //板件名称
                ICell cell04 = row.GetCell(4);
                cell04.SetCellValue(obj.Name);
                cell04.CellStyle = bstyle;
                //部件编号
                ICell cell05 = row.GetCell(5);
                cell05.CellStyle = bstyle;

                //厚度
                ICell cell06 = row.GetCell(6);
                cell06.CellStyle = bstyle;
                //长度
                ICell cell07 = row.GetCell(7);
                cell07.CellStyle = bstyle;
                //宽度
                ICell cell08 = row.GetCell(8);
                cell08.CellStyle = bstyle;
                //开料长度
                ICell cell09 = row.GetCell(9);
                cell09.CellStyle = bstyle;
                //开料宽度
                ICell cell10 = row.GetCell(10);
                cell10.CellStyle = bstyle;
                //封边信息
                ICell cell11 = row.GetCell(11);
                cell11.CellStyle = bstyle;
                //基材
                ICell cell012 = row.GetCell(12);
                cell012.CellStyle = bstyle;
                //花色
                ICell cell013 = row.GetCell(13);
                cell013.CellStyle = bstyle;

                //数量
                ICell cell14 = row.GetCell(14);
                // The quantity is the object's own Count, not the fixed "1" the cabinet sheet
                // writes.
                cell14.SetCellValue(obj.Count);
                cell14.CellStyle = bstyle;

                //板件类型
                ICell cell15 = row.GetCell(15);
                cell15.SetCellValue(obj.ObjType);
                cell15.CellStyle = bstyle;

                //CNC正面条码
                ICell cell16 = row.GetCell(16);
                cell16.CellStyle = bstyle;
                //CNC反面条码
                ICell cell17 = row.GetCell(17);
                cell17.CellStyle = bstyle;

                if (obj.Material != null)
                {
                    cell012.SetCellValue(obj.Material.BaseName);
                    cell013.SetCellValue(obj.Material.ColorName);
                }

                // VarList positions map to columns like this: 2 thickness, 0 and 1 finished length
                // and width, 4 and 5 cut length and width, 3 edge description. Each read is
                // guarded by a count check, so a short VarList leaves the later cells empty.
                // Example: three entries fill thickness, length and width only.
                if (obj.VarList != null && obj.VarList.Count > 0)
                {
                    cell06.SetCellValue(obj.VarList.Count > 2 ? obj.VarList[2].Value : "");
                    cell07.SetCellValue(obj.VarList.Count > 0 ? obj.VarList[0].Value : "");
                    cell08.SetCellValue(obj.VarList.Count > 1 ? obj.VarList[1].Value : "");
                    cell09.SetCellValue(obj.VarList.Count > 4 ? obj.VarList[4].Value : "");
                    cell10.SetCellValue(obj.VarList.Count > 5 ? obj.VarList[5].Value : "");
                    cell11.SetCellValue(obj.VarList.Count > 3 ? obj.VarList[3].Value : "");
                }

                if (obj.ParentSingle != null && obj.ParentSingle.ParentCompose != null)
                {
                    // The cabinet name is the compose group's name, reached through the links set
                    // in the first pass.
                    cell02.SetCellValue(obj.ParentSingle.ParentCompose.Name);
                }

                if (scenebom != null)
                {
                    cell00.SetCellValue(scenebom.UserName);
                    cell01.SetCellValue(scenebom.UserAddr);
                    cell03.SetCellValue(scenebom.OrderCode);

                    if (obj.CncCode != null)
                    {
                        // The codes get the order-code prefix and lose their dashes, as on the
                        // cabinet sheet. Code goes to 部件编码 in column 5, Code1 and Code2 to the two
                        // barcode columns.
                        cell05.SetCellValue(obj.CncCode.Code == null ? "" : scenebom.OrderCode + obj.CncCode.Code.Replace("-", ""));
                        cell16.SetCellValue(obj.CncCode.Code1 == null ? "" : scenebom.OrderCode + obj.CncCode.Code1.Replace("-", ""));
                        cell17.SetCellValue(obj.CncCode.Code2 == null ? "" : scenebom.OrderCode + obj.CncCode.Code2.Replace("-", ""));
                    }
                }
            }
        }

        /// <summary>
        /// 比较两个板件清单是否是相同的板件
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="obj1"></param>
        /// <returns></returns>
        private static bool CompareObject(OObject obj, OObject obj1)
        {
            //比较名称 objtype oclass
            if (obj1.Name != obj.Name || obj1.Oclass != obj.Oclass || obj.ObjType != obj1.ObjType)
            {
                // A difference in Name, Oclass or ObjType ends the comparison at once.
                return false;
            }
            //比较材料
            if (obj1.Material != null && obj.Material != null)
            {
                // Materials are compared only when both objects have one; if either is missing,
                // the material test passes.
                if (obj.Material.ColorName != obj1.Material.ColorName || obj1.Material.BaseName != obj.Material.BaseName || obj1.Material.MapDir != obj.Material.MapDir)
                {
                    return false;
                }
            }
            //比较尺寸
            if (obj.VarList != null && obj1.VarList != null)
            {
                // Different VarList counts mean different panels. With equal, non-zero counts the
                // first four values (indices 0-3) must match, so a non-empty VarList needs at
                // least four entries. A null VarList on either side skips the size test.
                if (obj.VarList.Count != obj1.VarList.Count)
                    return false;

                if (obj.VarList.Count > 0 && obj1.VarList.Count > 0)
                {
                    // Sizes are compared as strings, so "18" and "18.0" count as different.
                    if (obj.VarList[0].Value != obj1.VarList[0].Value ||
                        obj.VarList[1].Value != obj1.VarList[1].Value ||
                        obj.VarList[2].Value != obj1.VarList[2].Value || obj.VarList[3].Value != obj1.VarList[3].Value)
                    {
                        return false;
                    }
                }
            }

            // Reaching here means every test that applied has passed. Two objects with no material
            // and no VarList are the same when their names and types agree.
            return true;
        }

        /// <summary>
        /// 创建柜体清单开料规格信息
        /// </summary>
        /// <param name="mlset">配置信息</param>
        /// <param name="row">行</param>
        /// <param name="style">样式</param>
        /// <param name="obj">对象信息</param>
        /// <returns></returns>
        private static int CreateCutSpecSheetCell(MLSet mlset, IRow row, ICellStyle style, OObject obj)
        {
            // num stays 0 unless Sheet is "2". It is set only after both cells are written, so an
            // exception inside leaves it at 0 and the caller does not shift its columns for that
            // row.
            int num = 0;
            try
            {
                if (mlset != null && mlset.Sheet == "2")
                {
                    ICell cell_o_02 = row.GetCell(6);
                    cell_o_02.CellStyle = style;
                    ICell cell_o_12 = row.GetCell(7);
                    cell_o_12.CellStyle = style;
                    // The cut length and width come from VarList[4] and VarList[5]. With fewer
                    // entries those cells stay blank, but the offset is still 2.
                    if (obj.VarList.Count > 4)
                    {
                        cell_o_02.SetCellValue(obj.VarList[4].Value);
                    }
                    if (obj.VarList.Count > 5)
                    {
                        cell_o_12.SetCellValue(obj.VarList[5].Value);
                    }
                    num = 2;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(ExcelHelperCYNENOR), ex);
            }
            return num;
        }

        /// <summary>
        /// 统计列数
        /// </summary>
        /// <param name="columnCount"></param>
        /// <param name="mlset"></param>
        private static int CalColumnCount(int columnCount, MLSet mlset)
        {
            //和MDF厂保持一致；
            if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2
                    && mlset.OutPut.Vars[0].Value == "0")
            {
                //柜体区分
                columnCount--;
            }
            //和MDF厂保持一致；
            if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2
                    && mlset.OutPut.Vars[1].Value == "0")
            {
                //柜体区分
                columnCount--;
            }

            // Each OutPut Var equal to "0" removes one column, but only when there are exactly two
            // Vars. Example: 15 with Vars "0","0" gives 13; with three Vars nothing is removed.
            return columnCount;
        }

        /// <summary>
        /// 区分cncbom
        /// </summary>
        /// <param name="row"></param>
        /// <param name="style"></param>
        /// <param name="addc"></param>
        /// <param name="mlset"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        private static int SelectOutPut(IRow row, ICellStyle style, int addc, MLSet mlset, OObject obj)
        {
            // addc is the offset left by the cut-size columns (0 or 2). Vars[1] "0" drops the
            // quantity column and Vars[0] "0" the panel-type column, each shifting later columns
            // left by one; the tests and their order match CreateOrderInfo's header. Example: addc
            // 2 with nothing dropped puts quantity at 10 and type at 11 and returns 2, so the
            // barcodes go to 12-14.
            if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2
                    && mlset.OutPut.Vars[1].Value == "0")
            {
                //柜体区分
                addc--;
            }
            else
            {
                ICell cell_j_3 = row.GetCell(8 + addc);
                cell_j_3.CellStyle = style;
                // The quantity is always "1", since each object has a row of its own rather than a
                // summed count.
                cell_j_3.SetCellValue("1");
            }

            if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2
                    && mlset.OutPut.Vars[0].Value == "0")
            {
                //柜体区分
                addc--;
            }
            else
            {

                // With the quantity column dropped, addc is already one lower here, so the type
                // moves into the quantity's place.
                ICell cell_j_4 = row.GetCell(9 + addc);
                cell_j_4.CellStyle = style;
                cell_j_4.SetCellValue(obj.ObjType);
            }

            return addc;
        }

        /// <summary>
        /// 创建五金清单
        /// </summary>
        /// <param name="scenebom"></param>
        /// <param name="sheet"></param>
        private static void CreateHardwareList(SceneBOM scenebom, ISheet sheet)
        {
            ICellStyle bstyle = sheet.Workbook.CreateCellStyle();
            bstyle.BorderBottom = BorderStyle.Thin;
            bstyle.BorderLeft = BorderStyle.Thin;
            bstyle.BorderRight = BorderStyle.Thin;
            bstyle.BorderTop = BorderStyle.Thin;
            bstyle.Alignment = HorizontalAlignment.Center;
            bstyle.VerticalAlignment = VerticalAlignment.Center;
            bstyle.WrapText = true;
            IFont bfont = sheet.Workbook.CreateFont();
            bfont.FontHeightInPoints = (short)17;
            bfont.Boldweight = 700;
            bstyle.SetFont(bfont);
            // All collecting and writing happen inside one try with an empty catch. An exception
            // stops the sheet at the rows written so far.
            try
            {

                //五金列表
                List<OObject> objlist = new List<OObject>();
                //连接件列表
                List<Link> linklist = new List<Link>();
                //轨道列表
                List<Track> trackList = new List<Track>();
                //零件
                List<Parts> partlist = new List<Parts>();
                //线条列表
                List<SingleGroup> linelist = new List<SingleGroup>();
                //踢脚板列表
                List<SingleGroup> kickerlist = new List<SingleGroup>();
                foreach (ComposeGroup compose in scenebom.ComposeGroupList)
                {
                    // Parts lists are gathered from every compose group and every single before
                    // any row is written, and merged by Number in DealWidthPartsWJ.
                    if (compose.PartsList != null && compose.PartsList.Parts.Count > 0)
                    {
                        DealWidthPartsWJ(compose.PartsList.Parts, partlist);
                    }
                    foreach (SingleGroup single in compose.SingleGroupList)
                    {
                        if (single.PartsList != null && single.PartsList.Parts.Count > 0)
                        {
                            DealWidthPartsWJ(single.PartsList.Parts, partlist);
                        }

                        // Sliding-door singles contribute only their PartsList, which was taken
                        // above; their objects, tracks and links are not counted.
                        if (single.GoodsType == "移门")
                        {
                            //移门不计入五金清单
                            continue;
                        }
                        // Flip-door singles with QiCheng "1" get one extra 功能五金 object built from
                        // QiChengConfig.xml. It is added to the single's ObjectList before the
                        // object loop below, so it is counted in this same pass.
                        if (single.GoodsType.Contains("翻门"))
                        {
                            if (single.QiCheng == "1")
                            {
                                //翻门的起承配置文件
                                string systemPath = Environment.CurrentDirectory;//当前程序路径                                             
                                // The config is looked up one folder above the working directory.
                                // Example: a working directory of C:\App\Bin gives
                                // C:\App\QiChengConfig.xml.
                                int between = systemPath.LastIndexOf("\\");
                                systemPath = systemPath.Substring(0, between);
                                string path = systemPath + "\\QiChengConfig.xml";

                                XmlDocument xmldoc = new XmlDocument();
                                if (File.Exists(path))
                                {
                                    xmldoc.Load(path);
                                    string argocquan = "QiCheng/Var[@DName='" + single.Name + "']";
                                    XmlNode jnode = null;
                                    OObject fanmenobj = new OObject();
                                    fanmenobj.ObjType = "功能五金";
                                    fanmenobj.UnitName = "个";
                                    try
                                    {
                                        // The first lookup matches the single's name under the
                                        // document's last child. When nothing matches, the second
                                        // lookup uses GoodsType from the document root. If neither
                                        // matches, jnoded is null, the exception is caught, and no
                                        // object is added.
                                        jnode = xmldoc.LastChild.SelectSingleNode(argocquan);
                                        if (jnode != null)
                                        {
                                            string qconnumber = jnode.Attributes.GetNamedItem("QcNumber").Value;
                                            string qconname = jnode.Attributes.GetNamedItem("QcName").Value;
                                            string Count = jnode.Attributes.GetNamedItem("Count").Value;
                                            // Count, LinkCode and Name come from the Count,
                                            // QcNumber and QcName attributes; the unit is always
                                            // 个.
                                            fanmenobj.Count = Count;
                                            fanmenobj.LinkCode = qconnumber;
                                            fanmenobj.Name = qconname;
                                        }
                                        else
                                        {
                                            string strr = "Poduct/QiCheng/Var[@GoodsType='" + single.GoodsType + "']";
                                            XmlNode jnoded = xmldoc.SelectSingleNode(strr);
                                            string qconnumber = jnoded.Attributes.GetNamedItem("QcNumber").Value;
                                            string qconname = jnoded.Attributes.GetNamedItem("QcName").Value;
                                            string Count = jnoded.Attributes.GetNamedItem("Count").Value;
                                            fanmenobj.Count = Count;
                                            fanmenobj.LinkCode = qconnumber;
                                            fanmenobj.Name = qconname;
                                        }
                                        single.ObjectList.Add(fanmenobj);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                        // Drawer tracks are merged by Name and LinkCode, adding their Counts as
                        // integers. Example: a stored "2" and a match with "4" leave "6". The
                        // first Track object seen is stored and changed in place, so its Count in
                        // the scene grows too. A non-numeric count throws and ends the sheet.
                        if (single.GoodsType == "抽屉" && single.Track != null)
                        {
                            if (single.Track != null)
                            {
                                Track track = single.Track;
                                List<Track> trackC = trackList.Where(a => a.Name == track.Name && a.LinkCode == track.LinkCode).ToList();
                                if (trackC.Count == 1)
                                {
                                    //检测 是否已存在
                                    foreach (Track t in trackList)
                                    {
                                        if (t.Name == track.Name && t.LinkCode == track.LinkCode)
                                        {
                                            int ti = 0;
                                            ti = Convert.ToInt32(t.Count) + Convert.ToInt32(track.Count);
                                            t.Count = ti.ToString();
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    trackList.Add(track);
                                }
                            }
                        }

                        // Each object whose ObjType contains 五金 is merged with an earlier one of
                        // the same Name, Oclass, ObjType and LinkCode, and, when both have sizes,
                        // the same first three VarList values. A match adds 1 to the stored Count
                        // whatever the new object's own Count is; an unparsable stored Count
                        // counts as 0. Example: a stored "2" and two further matches give "4".
                        foreach (OObject obj in single.ObjectList)
                        {
                            //五金 
                            if (obj.ObjType.Contains("五金"))
                            {
                                // VarList entries 0-2 are read whenever both lists are non-null,
                                // so each list needs three entries.
                                List<OObject> odobj = objlist.Where(a => a.Name == obj.Name && a.Oclass == obj.Oclass
                                    && a.ObjType == obj.ObjType && a.LinkCode == obj.LinkCode
                                    && ((a.VarList == null && obj.VarList == null) || ((a.VarList != null && obj.VarList != null)
                                    && a.VarList[0].Value == obj.VarList[0].Value && a.VarList[1].Value == obj.VarList[1].Value
                                    && a.VarList[2].Value == obj.VarList[2].Value))).ToList();
                                if (odobj.Count == 1)
                                {
                                    int oldCount;
                                    int.TryParse(odobj[0].Count, out oldCount);
                                    odobj[0].Count = (oldCount + 1).ToString();
                                }
                                else
                                {
                                    // The first object of a kind is stored itself, so later
                                    // matches change that scene object's Count.
                                    objlist.Add(obj);
                                }
                            }
                            //去除线条和轨道的相加 
                            if (obj.LinkParts != null && obj.LinkParts.LinkList != null
                                && obj.LinkParts.LinkList.Count > 0)
                            {
                                foreach (Link link in obj.LinkParts.LinkList)
                                {
                                    // Links named 开槽, or whose names contain 导轨 or 路轨, are
                                    // skipped. Others are merged by Name, Brand, Specs and Number,
                                    // each match adding 1 to the stored link's Count.
                                    if (link.Name == "开槽" || link.Name.Contains("导轨") || link.Name.Contains("路轨"))
                                    {
                                        //线条和轨道
                                    }
                                    else
                                    {
                                        List<Link> list = linklist.Where(a => a.Name == link.Name &&
                                            a.Brand == link.Brand && a.Specs == link.Specs && a.Number == link.Number).ToList();
                                        if (list.Count == 1)
                                        {
                                            list[0].Count += 1;
                                        }
                                        else
                                        {
                                            linklist.Add(link);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                //板材全部处理完毕后添加柜体规格件
                
                if (scenebom.SelParts != null && scenebom.SelParts.Parts.Count > 0)
                {
                    // Scene-level SelParts are merged last into the same list, so a Number already
                    // seen in a group only raises that entry's count.
                    DealWidthPartsWJ(scenebom.SelParts.Parts, partlist);
                }
                //处理线条部分
                foreach (SingleGroup sg in linelist)
                {
                    // Rows are written in a fixed order: lines, tracks, hardware objects, links,
                    // parts. Each is appended at LastRowNum + 1 with the seven columns of the
                    // header, starting at row 5 under the order block.
                    IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                    //创建行样式
                    CreateRow(row, 7);
                    //名称
                    ICell cell1 = row.GetCell(0);
                    cell1.CellStyle = bstyle;
                    cell1.SetCellValue(sg.Name);
                    //类型
                    ICell cell2 = row.GetCell(1);
                    cell2.CellStyle = bstyle;
                    cell2.SetCellValue("");
                    //规格
                    ICell cell3 = row.GetCell(2);
                    cell3.CellStyle = bstyle;
                    cell3.SetCellValue(sg.Width);
                    //数量
                    ICell cell4 = row.GetCell(3);
                    cell4.CellStyle = bstyle;
                    cell4.SetCellValue(sg.Count);
                    //单位
                    ICell cell5 = row.GetCell(4);
                    cell5.CellStyle = bstyle;
                    cell5.SetCellValue("米");
                    //花色
                    ICell cell6 = row.GetCell(5);
                    cell6.CellStyle = bstyle;
                    cell6.SetCellValue("");
                    //货品编码
                    ICell cell7 = row.GetCell(6);
                    cell7.CellStyle = bstyle;
                    cell7.SetCellValue(sg.LinkCode);
                }
                //处理轨道部分
                foreach (Track track in trackList)
                {
                    IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                    //创建行样式
                    CreateRow(row, 7);
                    //名称
                    ICell cell1 = row.GetCell(0);
                    cell1.CellStyle = bstyle;
                    cell1.SetCellValue(track.Name);
                    //类型
                    ICell cell2 = row.GetCell(1);
                    cell2.CellStyle = bstyle;
                    cell2.SetCellValue("");
                    //规格
                    ICell cell3 = row.GetCell(2);
                    cell3.CellStyle = bstyle;
                    cell3.SetCellValue("");
                    //数量
                    ICell cell4 = row.GetCell(3);
                    cell4.CellStyle = bstyle;
                    // The track quantity is the summed Count from the merge above.
                    cell4.SetCellValue(track.Count);
                    //单位
                    ICell cell5 = row.GetCell(4);
                    cell5.CellStyle = bstyle;
                    cell5.SetCellValue(track.UnitName);
                    //花色
                    ICell cell6 = row.GetCell(5);
                    cell6.CellStyle = bstyle;
                    cell6.SetCellValue("");
                    //货品编码
                    ICell cell7 = row.GetCell(6);
                    cell7.CellStyle = bstyle;
                    cell7.SetCellValue(track.LinkCode);
                }

                foreach (OObject obj in objlist)
                {
                    IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                    //创建行样式
                    CreateRow(row, 7);
                    //名称
                    ICell cell1 = row.GetCell(0);
                    cell1.CellStyle = bstyle;
                    cell1.SetCellValue(obj.Name);
                    //类型
                    ICell cell2 = row.GetCell(1);
                    cell2.CellStyle = bstyle;
                    if (obj.VarList != null && obj.VarList.Count > 0)
                    {
                        // For hardware objects, column 1 shows the VarList values 0*1*2, for
                        // example "300*20*15".
                        cell2.SetCellValue(obj.VarList[0].Value + "*" + obj.VarList[1].Value + "*" + obj.VarList[2].Value);
                    }
                    //规格
                    ICell cell3 = row.GetCell(2);
                    cell3.CellStyle = bstyle;
                    // Only bar objects (hbar, vbar, dbar) show their first size in the 长度 column.
                    if (obj.Oclass == "hbar" || obj.Oclass == "vbar" || obj.Oclass == "dbar")
                    {
                        cell3.SetCellValue(obj.VarList[0].Value);
                    }
                    //数量
                    ICell cell4 = row.GetCell(3);
                    cell4.CellStyle = bstyle;
                    cell4.SetCellValue(obj.Count);
                    //单位
                    ICell cell5 = row.GetCell(4);
                    cell5.CellStyle = bstyle;
                    cell5.SetCellValue(obj.UnitName);
                    //花色
                    ICell cell6 = row.GetCell(5);
                    cell6.CellStyle = bstyle;
                    cell6.SetCellValue("");
                    //货品编码
                    ICell cell7 = row.GetCell(6);
                    cell7.CellStyle = bstyle;
                    cell7.SetCellValue(obj.LinkCode);
                }

                foreach (Link link in linklist)
                {
                    IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                    //创建行样式
                    CreateRow(row, 7);
                    //名称
                    ICell cell1 = row.GetCell(0);
                    cell1.CellStyle = bstyle;
                    // A link's specs are appended in brackets to its name. Example: Name "X" and
                    // Specs "35" give "X(35)".
                    if (link.Specs != null && link.Specs != "")
                    {
                        cell1.SetCellValue(link.Name + "(" + link.Specs + ")");
                    }
                    else
                    {
                        cell1.SetCellValue(link.Name);
                    }
                    //类型
                    ICell cell2 = row.GetCell(1);
                    cell2.CellStyle = bstyle;
                    cell2.SetCellValue("");
                    //规格
                    ICell cell3 = row.GetCell(2);
                    cell3.CellStyle = bstyle;
                    cell3.SetCellValue("");
                    //数量
                    ICell cell4 = row.GetCell(3);
                    cell4.CellStyle = bstyle;
                    cell4.SetCellValue(link.Count);
                    //单位
                    ICell cell5 = row.GetCell(4);
                    cell5.CellStyle = bstyle;
                    cell5.SetCellValue(link.UnitName);
                    //花色
                    ICell cell6 = row.GetCell(5);
                    cell6.CellStyle = bstyle;
                    cell6.SetCellValue("");
                    //货品编码
                    ICell cell7 = row.GetCell(6);
                    cell7.CellStyle = bstyle;
                    cell7.SetCellValue(link.Number);
                }

                foreach (Parts part in partlist)
                {
                    IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                    //创建行样式
                    CreateRow(row, 7);
                    //名称
                    ICell cell1 = row.GetCell(0);
                    cell1.CellStyle = bstyle;
                    cell1.SetCellValue(part.Name);
                    //类型
                    ICell cell2 = row.GetCell(1);
                    cell2.CellStyle = bstyle;
                    cell2.SetCellValue("");
                    //规格
                    ICell cell3 = row.GetCell(2);
                    cell3.CellStyle = bstyle;
                    cell3.SetCellValue("");
                    //数量
                    ICell cell4 = row.GetCell(3);
                    cell4.CellStyle = bstyle;
                    // The part quantity is the summed Count from DealWidthPartsWJ.
                    cell4.SetCellValue(part.Count);
                    //单位
                    ICell cell5 = row.GetCell(4);
                    cell5.CellStyle = bstyle;
                    cell5.SetCellValue(part.Unit);
                    //花色
                    ICell cell6 = row.GetCell(5);
                    cell6.CellStyle = bstyle;
                    cell6.SetCellValue("");
                    //货品编码
                    ICell cell7 = row.GetCell(6);
                    cell7.CellStyle = bstyle;
                    cell7.SetCellValue(part.Number);
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Merges parts into resultList by Number. A new Number adds the Parts object itself; a
        /// known Number adds its Count to the stored entry. The stored object is the scene's own,
        /// so its Count changes in place. Example: P1 with 2 and then P1 with 3 leave one P1 entry
        /// with 5.
        /// </summary>
        private static void DealWidthPartsWJ(List<Parts> partList, List<Parts> resultList)
        {
            foreach (Parts part in partList)
            {
                List<Parts> pList = resultList.Where(a => part.Number == a.Number).ToList();
                if (pList.Count > 0)
                {
                    pList[0].Count += part.Count;
                }
                else
                {
                    resultList.Add(part);
                }
            }
        }

        /// <summary>
        /// 创建门清单
        /// </summary>
        /// <param name="scenebom"></param>
        /// <param name="sheet"></param>
        private static void CreateDoorList(SceneBOM scenebom, ISheet sheet)
        {
            ICellStyle bstyle = sheet.Workbook.CreateCellStyle();
            bstyle.BorderBottom = BorderStyle.Thin;
            bstyle.BorderLeft = BorderStyle.Thin;
            bstyle.BorderRight = BorderStyle.Thin;
            bstyle.BorderTop = BorderStyle.Thin;
            bstyle.Alignment = HorizontalAlignment.Center;
            bstyle.VerticalAlignment = VerticalAlignment.Center;
            bstyle.WrapText = true;
            IFont bfont = sheet.Workbook.CreateFont();
            bfont.FontHeightInPoints = (short)17;
            bfont.Boldweight = 700;
            bstyle.SetFont(bfont);
            // Writes one row per drawer front and per door single to a 9-column sheet, continuing
            // from the sheet's last row. An exception ends the sheet without an error reaching the
            // caller.
            try
            {
                //转换成门集合
                foreach (ComposeGroup compose in scenebom.ComposeGroupList)
                {
                    //移门第一次获取
                    int firsthole = 1;
                    // firsthole starts at 1 for each compose group. The first sliding door written
                    // raises it, so later sliding doors of the group add no row; momenlist.Count
                    // becomes the quantity on that one row.
                    List<SingleGroup> momenlist = compose.SingleGroupList.Where(a => a.GoodsType == "移门").ToList();
                    foreach (SingleGroup single in compose.SingleGroupList)
                    {
                        //盖板抽屉输出抽屉面板
                        if (single.GoodsType.Contains("抽屉") && single.SubType != "平板抽屉" && single.SubType != "键盘抽"
                            && single.SubType != "格子架" && single.SubType != "裤架")
                        {
                            // Drawers outside the four listed subtypes export their Face as a
                            // drawer-front row. A null SubType passes the subtype test above but
                            // is skipped here.
                            if (single.SubType == null)
                            {
                                continue;
                            }
                            if (single.Face != null)
                            {
                                IRow row3 = sheet.CreateRow(sheet.LastRowNum + 1);
                                //创建行样式
                                CreateRow(row3, 9);
                                ICell cell30 = row3.GetCell(0);
                                cell30.CellStyle = bstyle;
                                cell30.SetCellValue(single.Face.Name);
                                ICell cell31 = row3.GetCell(1);
                                cell31.CellStyle = bstyle;
                                cell31.SetCellValue(single.Face.ColorName);
                                ICell cell32 = row3.GetCell(2);
                                cell32.CellStyle = bstyle;
                                cell32.SetCellValue(single.Face.BaseName);
                                ICell cell33 = row3.GetCell(3);
                                cell33.CellStyle = bstyle;
                                cell33.SetCellValue(single.Face.wheight);
                                ICell cell34 = row3.GetCell(4);
                                cell34.CellStyle = bstyle;
                                cell34.SetCellValue(single.Face.wwidth);
                                ICell cell35 = row3.GetCell(5);
                                cell35.CellStyle = bstyle;
                                cell35.SetCellValue(single.Face.wdepth);
                                ICell cell36 = row3.GetCell(6);
                                cell36.CellStyle = bstyle;
                                cell36.SetCellValue("个");
                                ICell cell37 = row3.GetCell(7);
                                cell37.CellStyle = bstyle;
                                // Each drawer front is one piece in unit 个.
                                cell37.SetCellValue("1");
                                ICell cell38 = row3.GetCell(8);
                                cell38.CellStyle = bstyle;
                                cell38.SetCellValue("");
                            }
                        }

                        //门类单体，平板门和普通门板除外
                        if (single.GoodsType.Contains("门") && !single.GoodsType.Contains("平板")
                            && !(single.PanelType == "0" && single.SubType == null)
                            && !(single.PanelType == "0" && single.SubType != null && !single.SubType.Contains("吸塑")))
                        {

                            //去除平板门
                            if (!(single.SubType != null && single.SubType.Contains("平板")))
                            {
                                //移门只出一行
                                if (single.GoodsType != "移门" || firsthole == 1)
                                {
                                    //创建行
                                    IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                                    //创建行样式
                                    CreateRow(row, 9);
                                    //名称
                                    ICell cell1 = row.GetCell(0);
                                    // Reaching here takes a GoodsType containing 门 but not 平板, a
                                    // SubType without 平板, and, for PanelType "0", a SubType
                                    // containing 吸塑. Plain panel doors are not listed here; the
                                    // cabinet sheet lists them.
                                    cell1.CellStyle = bstyle;
                                    cell1.SetCellValue(single.Name);
                                    //花色
                                    ICell cell2 = row.GetCell(1);
                                    cell2.CellStyle = bstyle;
                                    cell2.SetCellValue(single.ColorName);
                                    //基材
                                    ICell cell3 = row.GetCell(2);
                                    cell3.CellStyle = bstyle;
                                    cell3.SetCellValue(single.BaseName);
                                    //门洞高
                                    ICell cell01 = row.GetCell(3);
                                    cell01.CellStyle = bstyle;
                                    //门洞宽
                                    ICell cell02 = row.GetCell(4);
                                    cell02.CellStyle = bstyle;
                                    //门洞厚
                                    ICell cell03 = row.GetCell(5);
                                    cell03.CellStyle = bstyle;

                                    //高
                                    if (single.GoodsType.Contains("移门"))
                                    {
                                        // Sliding doors show the door-opening height and width,
                                        // other doors their own height and width. Depth is the
                                        // single's Depth in both cases.
                                        firsthole++;
                                        cell01.SetCellValue(single.Holeheight);
                                        cell02.SetCellValue(single.Holewidth);
                                        cell03.SetCellValue(single.Depth);
                                    }
                                    else
                                    {
                                        cell01.SetCellValue(single.Height);
                                        cell02.SetCellValue(single.Width);
                                        cell03.SetCellValue(single.Depth);
                                    }
                                    //单位
                                    ICell cell4 = row.GetCell(6);
                                    cell4.CellStyle = bstyle;
                                    cell4.SetCellValue("扇");
                                    //数量
                                    ICell cell5 = row.GetCell(7);
                                    cell5.CellStyle = bstyle;
                                    if (single.GoodsType == "移门")
                                    {
                                        // The sliding-door row carries the number of sliding-door
                                        // singles in this compose group as its quantity.
                                        cell5.SetCellValue(momenlist.Count);
                                    }
                                    else
                                    {
                                        cell5.SetCellValue("1");
                                    }
                                    //货品编号
                                    ICell cell6 = row.GetCell(8);
                                    cell6.CellStyle = bstyle;
                                    cell6.SetCellValue("");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 按门类型分别创建门清单页
        /// </summary>
        /// <param name="scenebom"></param>
        /// <param name="workbook"></param>
        private static void CreateDoorList(SceneBOM scenebom, IWorkbook workbook)
        {
            //需要出门的单体
            List<SingleGroup> ClistDoor = new List<SingleGroup>();
            //需要新建的sheet业的标题头
            Dictionary<string, string> SheetMap = new Dictionary<string, string>();
            //转换成门集合
            foreach (ComposeGroup compose in scenebom.ComposeGroupList)
            {
                // The first pass collects every single whose GoodsType contains 门 and decides its
                // sheet. A non-empty SubType keys the sheet by SubType (value "0"); otherwise the
                // sheet is keyed by GoodsType (value "1"). ParentCompose is set on each collected
                // single.
                foreach (SingleGroup single in compose.SingleGroupList)
                {
                    //处理种类
                    if (!single.GoodsType.Contains("门"))
                    {
                        continue;
                    }
                    single.ParentCompose = compose;
                    ClistDoor.Add(single);
                    // When a SubType and a GoodsType share the same text, the first single seen
                    // fixes that key's mode, and the filter below only lists singles matching in
                    // that mode.
                    if (single.SubType != null && single.SubType != "")
                    {
                        if (!SheetMap.ContainsKey(single.SubType))
                        {
                            //按子类型分页，设置为0
                            SheetMap.Add(single.SubType, "0");
                        }
                    }
                    else
                    {
                        if (!SheetMap.ContainsKey(single.GoodsType))
                        {
                            //按货品类型分页，设置为1
                            SheetMap.Add(single.GoodsType, "1");
                        }
                    }
                }
            }
            //创建sheet并赋值

            foreach (KeyValuePair<string, string> kvp in SheetMap)
            {
                // Each key becomes a sheet name, so it must be a valid name not yet used in this
                // workbook. This method has no catch, so a failure reaches CreateTableFromDataNew.
                ISheet sheet = workbook.CreateSheet(kvp.Key);


                #region 创建sheet头部信息
                // Rows 0-1 hold the title "<key>清单" merged over nine columns, row 2 the order
                // block, row 3 a spacer and row 4 the headers, as CreateCaption and
                // CreateOrderInfo lay them out on the other sheets.
                IRow row0 = sheet.CreateRow(0);
                IRow row1 = sheet.CreateRow(1);
                //创建行样式
                CreateRow(row0, 9);
                CreateRow(row1, 9);
                //标题
                ICellStyle cellStyle = sheet.Workbook.CreateCellStyle();
                cellStyle.BorderBottom = BorderStyle.Thin;
                cellStyle.BorderLeft = BorderStyle.Thin;
                cellStyle.BorderRight = BorderStyle.Thin;
                cellStyle.BorderTop = BorderStyle.Thin;
                cellStyle.Alignment = HorizontalAlignment.Center;
                cellStyle.VerticalAlignment = VerticalAlignment.Center;
                IFont font = sheet.Workbook.CreateFont();
                font.FontHeightInPoints = (short)20;
                font.Boldweight = 700;
                cellStyle.SetFont(font);
                //合并数据
                row0.Sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, 8));
                ICell row0_0 = row0.GetCell(0);
                row0_0.CellStyle = cellStyle;
                row0_0.SetCellValue(kvp.Key + "清单");

                #region 门头部
                //创建行
                IRow row2 = sheet.CreateRow(2);
                IRow row3 = sheet.CreateRow(3);
                IRow row4 = sheet.CreateRow(4);
                IRow row5 = null;

                //标题
                ICellStyle cellStyle1 = sheet.Workbook.CreateCellStyle();
                cellStyle1.BorderBottom = BorderStyle.Thin;
                cellStyle1.BorderLeft = BorderStyle.Thin;
                cellStyle1.BorderRight = BorderStyle.Thin;
                cellStyle1.BorderTop = BorderStyle.Thin;
                cellStyle1.Alignment = HorizontalAlignment.Center;
                cellStyle1.VerticalAlignment = VerticalAlignment.Center;
                IFont font1 = sheet.Workbook.CreateFont();
                font1.FontHeightInPoints = (short)18;
                font1.Boldweight = 700;
                cellStyle1.SetFont(font1);
                // The order date is again the date of the export.
                string time = System.DateTime.Now.ToString("yyyy-MM-dd");
                //创建行样式
                CreateRow(row2, 9);
                CreateRow(row3, 9);
                CreateRow(row4, 9);
                //合并数据
                row3.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 0, 8));
                row2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 1, 2));
                row2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 4, 5));
                row2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 7, 8));
                ICell row1_0 = row2.GetCell(0);
                row1_0.CellStyle = cellStyle1;
                row1_0.SetCellValue("客户名称");

                ICell row1_1 = row2.GetCell(1);
                row1_1.CellStyle = cellStyle1;
                row1_1.SetCellValue(scenebom.UserName);

                ICell row1_2 = row2.GetCell(3);
                row1_2.CellStyle = cellStyle1;
                row1_2.SetCellValue("订单日期");

                ICell row1_3 = row2.GetCell(4);
                row1_3.SetCellValue(time);

                ICell row1_4 = row2.GetCell(6);
                row1_4.CellStyle = cellStyle1;
                row1_4.SetCellValue("订单编号");

                ICell row1_5 = row2.GetCell(7);
                row1_5.CellStyle = cellStyle1;
                row1_5.SetCellValue(scenebom.OrderCode);


                ICell row2_0 = row4.GetCell(0);
                row4.Sheet.SetColumnWidth(0, 7680);
                row2_0.CellStyle = cellStyle1;
                row2_0.SetCellValue("货品名称");

                ICell row2_1 = row4.GetCell(1);
                row4.Sheet.SetColumnWidth(1, 5120);
                row2_1.CellStyle = cellStyle1;
                row2_1.SetCellValue("花色");

                ICell row2_2 = row4.GetCell(2);
                row4.Sheet.SetColumnWidth(2, 5120);
                row2_2.CellStyle = cellStyle1;
                row2_2.SetCellValue("基材");

                ICell row2_3 = row4.GetCell(3);
                row4.Sheet.SetColumnWidth(3, 5120);
                row2_3.CellStyle = cellStyle1;
                row2_3.SetCellValue("成品长度");

                ICell row2_4 = row4.GetCell(4);
                row4.Sheet.SetColumnWidth(4, 3840);
                row2_4.CellStyle = cellStyle1;
                row2_4.SetCellValue("成品宽度");

                ICell row2_5 = row4.GetCell(5);
                row4.Sheet.SetColumnWidth(5, 3840);
                row2_5.CellStyle = cellStyle1;
                row2_5.SetCellValue("成品厚度");

                ICell row2_6 = row4.GetCell(6);
                row4.Sheet.SetColumnWidth(6, 3840);
                row2_6.CellStyle = cellStyle1;
                row2_6.SetCellValue("单位");

                ICell row2_7 = row4.GetCell(7);
                row4.Sheet.SetColumnWidth(7, 3840);
                row2_7.CellStyle = cellStyle1;
                row2_7.SetCellValue("数量");

                ICell row2_8 = row4.GetCell(8);
                row4.Sheet.SetColumnWidth(8, 5120);
                row2_8.CellStyle = cellStyle1;
                row2_8.SetCellValue("货品编号");
                #endregion

                #endregion

                #region 写入数据
                //每个sheet写
                foreach (SingleGroup singlegroup in ClistDoor)
                {
                    // Each sheet walks the whole door list and keeps the singles whose SubType
                    // (mode "0") or GoodsType (mode "1") equals its key.
                    if (!((kvp.Value == "0" && kvp.Key == singlegroup.SubType) || (kvp.Value == "1" && kvp.Key == singlegroup.GoodsType)))
                    {
                        continue;
                    }
                    // A sliding-door single gets a full-width heading Name(Height*Width*Depth),
                    // then a row per object, then a row per link of those objects.
                    if (singlegroup.GoodsType.Contains("移门"))
                    {
                        //移门特殊处理
                        //创建扇
                        int rownum = sheet.LastRowNum + 1;
                        IRow row10 = sheet.CreateRow(rownum);
                        CreateRow(row10, 9);
                        // The heading row is merged across all nine columns, so only its first
                        // cell shows.
                        row10.Sheet.AddMergedRegion(new CellRangeAddress(rownum, rownum, 0, 8));
                        ICell row10_0 = row10.GetCell(0);
                        row10_0.CellStyle = cellStyle1;
                        row10_0.SetCellValue(singlegroup.Name + "(" + singlegroup.Height + "*" + singlegroup.Width + "*" + singlegroup.Depth + ")");
                        //五金连接件
                        List<Link> linklist = new List<Link>();

                        foreach (OObject obj in singlegroup.ObjectList)
                        {
                            //处理五金
                            if (obj.LinkParts != null && obj.LinkParts.LinkList.Count != 0)
                            {
                                linklist.AddRange(obj.LinkParts.LinkList);
                            }

                            int doornum1 = sheet.LastRowNum + 1;
                            IRow row11 = sheet.CreateRow(doornum1);
                            CreateRow(row11, 9);
                            //  工艺单名称
                            ICell row11_0 = row11.GetCell(0);
                            row11_0.CellStyle = cellStyle1;
                            row11_0.SetCellValue(obj.Name);
                            //花色
                            ICell row11_1 = row11.GetCell(1);
                            row11_1.CellStyle = cellStyle1;
                            row11_1.SetCellValue(obj.Material != null ? obj.Material.ColorName : "");
                            //基材
                            ICell row11_2 = row11.GetCell(2);
                            row11_2.CellStyle = cellStyle1;
                            row11_2.SetCellValue(obj.Material != null ? obj.Material.BaseName : "");

                            //成品长
                            ICell row11_4 = row11.GetCell(3);
                            row11_4.CellStyle = cellStyle1;
                            //成品宽
                            ICell row11_3 = row11.GetCell(4);
                            row11_3.CellStyle = cellStyle1;
                            //成品厚
                            ICell row11_5 = row11.GetCell(5);
                            row11_5.CellStyle = cellStyle1;
                            //处理枭头规格拆分
                            foreach (Var item in obj.VarList)
                            {
                                switch (item.NickName)
                                {
                                    case "Length":
                                        row11_4.SetCellValue(item.Value);
                                        break;
                                    case "Width":
                                        row11_3.SetCellValue(item.Value);
                                        break;
                                    case "Thickness":
                                        row11_5.SetCellValue(item.Value);
                                        break;
                                    case "EdgeSet":
                                        break;
                                    case "kLength":
                                        break;
                                    case "kWidth":
                                        break;
                                }
                            }
                            //单位
                            ICell row11_6 = row11.GetCell(6);
                            row11_6.CellStyle = cellStyle1;
                            row11_6.SetCellValue(obj.UnitName);
                            //数量
                            ICell row11_7 = row11.GetCell(7);
                            row11_7.CellStyle = cellStyle1;
                            // Each object of a sliding door counts as one piece.
                            row11_7.SetCellValue("1");
                            //货品编号
                            ICell row11_8 = row11.GetCell(8);
                            row11_8.CellStyle = cellStyle1;
                            row11_8.SetCellValue("");
                        }
                        //处理五金拼接
                        if (linklist.Count > 0)
                        {
                            foreach (Link link in linklist)
                            {
                                int doornum2 = sheet.LastRowNum + 1;
                                IRow row12 = sheet.CreateRow(doornum2);
                                CreateRow(row12, 9);
                                //名称
                                ICell row12_0 = row12.GetCell(0);
                                row12_0.CellStyle = cellStyle1;
                                row12_0.SetCellValue(link.Name);
                                //类型
                                ICell row12_1 = row12.GetCell(1);
                                row12_1.CellStyle = cellStyle1;
                                row12_1.SetCellValue("");
                                //规格
                                ICell row12_2 = row12.GetCell(2);
                                row12_2.CellStyle = cellStyle1;
                                row12_2.SetCellValue("");
                                //尺寸
                                ICell row12_3 = row12.GetCell(3);
                                row12_3.CellStyle = cellStyle1;
                                ICell row12_4 = row12.GetCell(4);
                                row12_4.CellStyle = cellStyle1;
                                ICell row12_5 = row12.GetCell(5);
                                row12_5.CellStyle = cellStyle1;

                                row12_3.SetCellValue("");
                                row12_4.SetCellValue("");
                                row12_5.SetCellValue("");
                                //单位
                                ICell row12_6 = row12.GetCell(6);
                                row12_6.CellStyle = cellStyle1;
                                row12_6.SetCellValue(link.UnitName);
                                //数量
                                ICell row12_7 = row12.GetCell(7);
                                row12_7.CellStyle = cellStyle1;
                                row12_7.SetCellValue("1");
                                ICell row12_8 = row12.GetCell(8);
                                row12_8.CellStyle = cellStyle1;
                                //货品编码
                                row12_8.SetCellValue(link.Number);
                            }
                        }
                    }
                    else
                    {
                        //不是移门处理
                        int doornum = sheet.LastRowNum + 1;
                        // Any other door single gets one row with its own colour and base
                        // material.
                        IRow row11 = sheet.CreateRow(doornum);
                        //创建行样式
                        CreateRow(row11, 9);
                        //名称
                        ICell row11_0 = row11.GetCell(0);
                        row11_0.CellStyle = cellStyle1;
                        row11_0.SetCellValue(singlegroup.Name);
                        //花色
                        ICell row11_1 = row11.GetCell(1);
                        row11_1.CellStyle = cellStyle1;
                        row11_1.SetCellValue(singlegroup.ColorName);
                        //基材
                        ICell row11_2 = row11.GetCell(2);
                        row11_2.CellStyle = cellStyle1;
                        row11_2.SetCellValue(singlegroup.BaseName);
                        //宽

                        ICell row11_4 = row11.GetCell(3);
                        row11_4.CellStyle = cellStyle1;
                        //高
                        ICell row11_3 = row11.GetCell(4);
                        row11_3.CellStyle = cellStyle1;
                        //厚
                        ICell row11_5 = row11.GetCell(5);
                        row11_5.CellStyle = cellStyle1;
                        //分单显示
                        SpecDataModel spec = orderSpecSize(singlegroup.Width, singlegroup.Height, singlegroup.Depth);
                        row11_4.SetCellValue(Convert.ToSingle(spec.Width).ToString("0"));
                        row11_3.SetCellValue(Convert.ToSingle(spec.Height).ToString("0"));
                        row11_5.SetCellValue(Convert.ToSingle(spec.Depth).ToString("0"));
                        //单位
                        ICell row11_6 = row11.GetCell(6);
                        row11_6.CellStyle = cellStyle1;
                        row11_6.SetCellValue("扇");
                        //数量
                        ICell row11_7 = row11.GetCell(7);
                        row11_7.CellStyle = cellStyle1;
                        row11_7.SetCellValue("1");
                        //货品编码
                        ICell row11_8 = row11.GetCell(8);
                        row11_8.CellStyle = cellStyle1;
                        row11_8.SetCellValue("");
                    }
                }
                #endregion
            }


        }

        /// <summary>
        /// 创建装饰部件
        /// </summary>
        /// <param name="scenebom"></param>
        /// <param name="sheet"></param>
        private static void CreateDecorationList(SceneBOM scenebom, ISheet sheet)
        {
            ICellStyle bstyle = sheet.Workbook.CreateCellStyle();
            bstyle.BorderBottom = BorderStyle.Thin;
            bstyle.BorderLeft = BorderStyle.Thin;
            bstyle.BorderRight = BorderStyle.Thin;
            bstyle.BorderTop = BorderStyle.Thin;
            bstyle.Alignment = HorizontalAlignment.Center;
            bstyle.VerticalAlignment = VerticalAlignment.Center;
            bstyle.WrapText = true;
            IFont bfont = sheet.Workbook.CreateFont();
            bfont.FontHeightInPoints = (short)17;
            bfont.Boldweight = 700;
            bstyle.SetFont(bfont);
            //读写配置文件
            XmlDocument xmldoc = new XmlDocument();
            string path = System.Environment.CurrentDirectory +
                            @"\Config\OutputMaterialListSetting.xml";
            // The settings file is read from Config under the working directory. Without it the
            // method returns before writing any row.
            if (!File.Exists(path)) { return; }
            xmldoc.Load(path);
            try
            {
                foreach (ComposeGroup compose in scenebom.ComposeGroupList)
                {
                    foreach (SingleGroup singlegroup in compose.SingleGroupList)
                    {
                        string type = singlegroup.GoodsType;
                        // The MSheet with id 4 lists which GoodsTypes belong on this sheet. The
                        // lookup is the same for every single.
                        XmlNode root = xmldoc.SelectSingleNode("MaterialSet/MSheet[@id='4']");
                        if (root == null)
                        {
                            continue;
                        }
                        // Singles whose GoodsType has no Var entry are left out.
                        XmlNode rootnode = root.SelectSingleNode("Var[@type='" + type + "']");
                        if (rootnode != null)
                        {
                            string splite = rootnode.Attributes.GetNamedItem("splite").Value;
                            // splite "true" gives one row per object of the single; any other
                            // value gives one row for the single with its sorted sizes.
                            if (splite == "true")
                            {
                                //是否需要拆分如门套合并  
                                foreach (OObject obj in singlegroup.ObjectList)
                                {
                                    IRow row3 = sheet.CreateRow(sheet.LastRowNum + 1);
                                    //创建行样式
                                    CreateRow(row3, 9);
                                    ICell cell30 = row3.GetCell(0);
                                    cell30.CellStyle = bstyle;
                                    cell30.SetCellValue(obj.Name);
                                    ICell cell31 = row3.GetCell(1);
                                    cell31.CellStyle = bstyle;
                                    ICell cell32 = row3.GetCell(2);
                                    cell32.CellStyle = bstyle;
                                    if (obj.Material != null)
                                    {
                                        cell31.SetCellValue(obj.Material.ColorName);
                                        cell32.SetCellValue(obj.Material.BaseName);
                                    }
                                    ICell cell33 = row3.GetCell(3);
                                    cell33.CellStyle = bstyle;
                                    ICell cell34 = row3.GetCell(4);
                                    cell34.CellStyle = bstyle;
                                    ICell cell35 = row3.GetCell(5);
                                    cell35.CellStyle = bstyle;
                                    // Sizes are filled only when VarList has exactly three
                                    // entries.
                                    if (obj.VarList.Count == 3)
                                    {
                                        cell33.SetCellValue(obj.VarList[0].Value);
                                        cell34.SetCellValue(obj.VarList[1].Value);
                                        cell35.SetCellValue(obj.VarList[2].Value);
                                    }
                                    ICell cell36 = row3.GetCell(6);
                                    cell36.CellStyle = bstyle;
                                    cell36.SetCellValue(obj.UnitName);
                                    ICell cell37 = row3.GetCell(7);
                                    cell37.CellStyle = bstyle;
                                    cell37.SetCellValue("1");
                                    ICell cell38 = row3.GetCell(8);
                                    cell38.CellStyle = bstyle;
                                    cell38.SetCellValue("");
                                }

                            }
                            else
                            {
                                //获取配件
                                IRow row3 = sheet.CreateRow(sheet.LastRowNum + 1);
                                //创建行样式
                                CreateRow(row3, 9);
                                ICell cell30 = row3.GetCell(0);
                                cell30.CellStyle = bstyle;
                                cell30.SetCellValue(singlegroup.Name);
                                ICell cell31 = row3.GetCell(1);
                                cell31.CellStyle = bstyle;
                                cell31.SetCellValue(singlegroup.ColorName);
                                ICell cell32 = row3.GetCell(2);
                                cell32.CellStyle = bstyle;
                                cell32.SetCellValue(singlegroup.BaseName);
                                ICell cell33 = row3.GetCell(3);
                                cell33.CellStyle = bstyle;
                                ICell cell34 = row3.GetCell(4);
                                cell34.CellStyle = bstyle;
                                ICell cell35 = row3.GetCell(5);
                                cell35.CellStyle = bstyle;
                                // The sizes come sorted largest first from orderSpecSize and,
                                // unlike on the door sheet, are written without reformatting.
                                SpecDataModel spec = orderSpecSize(singlegroup.Width, singlegroup.Height, singlegroup.Depth);
                                cell33.SetCellValue(spec.Width);
                                cell34.SetCellValue(spec.Height);
                                cell35.SetCellValue(spec.Depth);
                                ICell cell36 = row3.GetCell(6);
                                cell36.CellStyle = bstyle;
                                cell36.SetCellValue(singlegroup.UnitName);
                                ICell cell37 = row3.GetCell(7);
                                cell37.CellStyle = bstyle;
                                cell37.SetCellValue("1");
                                ICell cell38 = row3.GetCell(8);
                                cell38.CellStyle = bstyle;
                                cell38.SetCellValue("");
                            }

                        }

                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 读取指定路径文件并写入BOM页
        /// 默认方法
        /// </summary>
        /// <param name="dataPath">数据源路径</param>
        public static void ReadFileAndWriteData(ISheet sheet, string dataPath, string CrmName)
        {
            // Writes the fixed 50-column BOM: a header on row 0, then room, cabinet and part
            // heading rows, panel rows and hardware rows, with i tracking the next free row. Any
            // exception is logged and ends the sheet at the row reached.
            try
            {
                IRow headRow = sheet.CreateRow(0);
                // cellCount is the width of every row and must match the 50 labels createBomHeader
                // writes.
                int cellCount = 50;
                //创建行样式
                CreateRow(headRow, 50);

                ICellStyle headStyle = sheet.Workbook.CreateCellStyle();
                headStyle.BorderLeft = BorderStyle.Thin;
                headStyle.BorderRight = BorderStyle.Thin;
                headStyle.BorderTop = BorderStyle.Thin;
                headStyle.BorderBottom = BorderStyle.Thin;
                headStyle.FillBackgroundColor = HSSFColor.SkyBlue.Index;
                headStyle.Alignment = HorizontalAlignment.Center;
                headStyle.VerticalAlignment = VerticalAlignment.Center;
                // headStyle takes the headFont the caller set, which must come from this workbook.
                // The fonts created just below are new objects and do not change headStyle.
                headStyle.SetFont(headFont);
                //创建标题
                createBomHeader(headRow, headStyle);

                headFont = sheet.Workbook.CreateFont();
                headFont.Boldweight = (short)FontBoldWeight.Bold;
                headFont.FontName = "宋体";

                dataFont = sheet.Workbook.CreateFont();
                dataFont.FontName = "宋体";

                ICellStyle cellStyle = sheet.Workbook.CreateCellStyle();
                cellStyle.BorderLeft = BorderStyle.Thin;
                cellStyle.BorderRight = BorderStyle.Thin;
                cellStyle.BorderTop = BorderStyle.Thin;
                cellStyle.BorderBottom = BorderStyle.Thin;
                cellStyle.Alignment = HorizontalAlignment.Center;
                cellStyle.VerticalAlignment = VerticalAlignment.Center;
                cellStyle.SetFont(dataFont);
                // DealWithBillOfMater2 parses dataPath again, separately from the SceneBOM the
                // other sheets use.
                List<PanelDataModel> dataList = DataModel.DataHanderHelp.DealWithBillOfMater2(dataPath);

                //第一次区分
                //空间--柜体分
                IEnumerable<string> roomList = dataList.Select(s => s.Room).ToList().Distinct();
                // i is the next row index. GetRow reuses a row if one already exists at that
                // index, otherwise a new row is created.
                int i = 1;
                foreach (string room in roomList)
                {
                    // Empty or null room names get no heading row, but their cabinets and parts
                    // are still written.
                    if (room != null && room != "")
                    {
                        IRow rowdata1 = sheet.GetRow(i);
                        if (rowdata1 == null)
                        {
                            rowdata1 = sheet.CreateRow(i);
                        }
                        i++;

                        CreateDataClass(room, 1, cellCount, rowdata1, cellStyle);
                    }

                    //第二次分柜体
                    IEnumerable<string> cabinetList = dataList.Where(s => s.Room == room).Select(s => s.CName).ToList().Distinct();
                    foreach (string cabinet in cabinetList)
                    {
                        if (cabinet != null && cabinet != "")
                        {
                            IRow rowdata2 = sheet.GetRow(i);
                            if (rowdata2 == null)
                            {
                                rowdata2 = sheet.CreateRow(i);
                            }
                            i++;

                            // Cabinet headings go in column 2, under the room heading in column 1.
                            CreateDataClass(cabinet, 2, cellCount, rowdata2, cellStyle);
                        }

                        //第三次写数据

                        List<PanelDataModel> child = dataList.Where(s => s.Room == room && s.CName == cabinet).OrderBy(s => s.SID).ToList();
                        // One entry per SID, keeping the first panel of the SID-sorted list. Each
                        // SID is one part group, even when two groups share a name.
                        Dictionary<int, PanelDataModel> dic = new Dictionary<int, PanelDataModel>();
                        foreach (PanelDataModel pdm in child)
                        {
                            if (!dic.ContainsKey(pdm.SID))
                            {
                                dic.Add(pdm.SID, pdm);
                            }

                        }
                        foreach (KeyValuePair<int, PanelDataModel> kv in dic)
                        {
                            string part = kv.Value.SName;
                            string type = kv.Value.SGoodsType;
                            int sid = kv.Key;
                            if (part == "")
                            { continue; }

                            List<PanelDataModel> partData = dataList.Where(s => s.Room == room && s.CName == cabinet && s.SName == part && s.SID == sid).ToList();
                            // Non-柜体 groups get a heading with sizes from their first panel (door
                            // opening, leaf size, finished size) through CreateDataClass; 柜体
                            // groups get only the name.
                            if (type != "柜体")
                            {
                                if (part != null && part != "")
                                {
                                    IRow rowdata3 = sheet.GetRow(i);
                                    if (rowdata3 == null)
                                    {
                                        rowdata3 = sheet.CreateRow(i);
                                    }
                                    i++;
                                    PanelDataModel pdmodel = partData[0];
                                    CreateDataClass(part, 3, cellCount, rowdata3, cellStyle, pdmodel);
                                }
                            }
                            else
                            {
                                IRow rowdata3 = sheet.GetRow(i);
                                if (rowdata3 == null)
                                {
                                    rowdata3 = sheet.CreateRow(i);
                                }
                                i++;
                                CreateDataClass(part, 3, cellCount, rowdata3, cellStyle);
                            }

                            //写数据
                            foreach (PanelDataModel panelData in partData)
                            {
                                IRow rowdata1 = sheet.GetRow(i);
                                if (rowdata1 == null)
                                {
                                    rowdata1 = sheet.CreateRow(i);
                                }
                                i++;
                                // CrmName "true" makes column 4 use the panel's CrmName when it
                                // has one.
                                CreateDataRow(panelData, cellCount, rowdata1, cellStyle, CrmName);
                            }

                            //写五金

                            //所有五金连接件列表
                            Dictionary<string, int> allLinkPartsDic = new Dictionary<string, int>();
                            // Hardware totals per group use the same key as CreateBillOfMaterial,
                            // but 路轨 fittings are also excluded, and the count goes to column 26
                            // through CreateDataRow1.
                            foreach (PanelDataModel panelData in partData)
                            {
                                foreach (LinkPartsDataModel linkPart in panelData.LinkPartsList)
                                {
                                    if (linkPart.LinkPartsName == "开槽" || linkPart.LinkPartsName == "双头连接" || linkPart.LinkPartsName.Contains("路轨"))
                                    { continue; }

                                    string linkPartsKey = linkPart.LinkPartsName + "|" + linkPart.Brand + "|" + linkPart.Number + "|" + linkPart.Specs;

                                    if (!allLinkPartsDic.ContainsKey(linkPartsKey))
                                    {
                                        int count = linkPart.Count;
                                        allLinkPartsDic.Add(linkPartsKey, count);
                                    }
                                    else
                                    {
                                        allLinkPartsDic[linkPartsKey] += linkPart.Count;
                                    }
                                }
                            }
                            //创建五金连接件
                            foreach (KeyValuePair<string, int> kv1 in allLinkPartsDic)
                            {
                                IRow rowdata2 = sheet.GetRow(i);
                                if (rowdata2 == null)
                                {
                                    rowdata2 = sheet.CreateRow(i);
                                }
                                i++;
                                //并设置对应名称的值
                                CreateDataRow1(kv1, cellCount, rowdata2, cellStyle);
                            }
                            //板件END
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and the method returns; the rows written so far stay in
                // the sheet.
                LogHelper.WriteLog(typeof(ExcelHelperCALROREX), ex);
            }
        }

        /// <summary>
        /// 标题
        /// </summary>
        /// <param name="row">头部行</param>
        /// <param name="headStyle">头部样式</param>
        private static void createBomHeader(IRow row, ICellStyle headStyle)
        {
            // These column positions are the contract for CreateDataRow, CreateDataRow1 and
            // CreateDataClass, which all write by index. Inserting a column means shifting every
            // matching case there.
            CreateCell(0, row, "序号", headStyle);
            CreateCell(1, row, "分类1", headStyle);
            CreateCell(2, row, "分类2", headStyle);
            CreateCell(3, row, "分类3", headStyle);
            CreateCell(4, row, "部件名称", headStyle);
            CreateCell(5, row, "开料长", headStyle);
            CreateCell(6, row, "开料宽", headStyle);
            CreateCell(7, row, "开料厚", headStyle);
            CreateCell(8, row, "基材", headStyle);
            CreateCell(9, row, "面材", headStyle);
            CreateCell(10, row, "纹理", headStyle);
            CreateCell(11, row, "封边信息", headStyle);
            CreateCell(12, row, "图号", headStyle);
            CreateCell(13, row, "订单编号", headStyle);
            CreateCell(14, row, "区域", headStyle);
            CreateCell(15, row, "客户名称", headStyle);
            CreateCell(16, row, "订单日期", headStyle);
            CreateCell(17, row, "顾客名称", headStyle);
            CreateCell(18, row, "客户地址", headStyle);
            CreateCell(19, row, "客户联系电话", headStyle);
            CreateCell(20, row, "批次号", headStyle);
            CreateCell(21, row, "生产日期", headStyle);
            CreateCell(22, row, "柜号", headStyle);
            CreateCell(23, row, "成品长", headStyle);
            CreateCell(24, row, "成品宽", headStyle);
            CreateCell(25, row, "成品厚", headStyle);
            CreateCell(26, row, "数量", headStyle);
            CreateCell(27, row, "板件类别", headStyle);
            CreateCell(28, row, "机台", headStyle);
            CreateCell(29, row, "加工信息", headStyle);
            CreateCell(30, row, "CNC正面条码", headStyle);
            CreateCell(31, row, "CNC反面条码", headStyle);
            CreateCell(32, row, "备注1", headStyle);
            CreateCell(33, row, "备注2", headStyle);
            CreateCell(34, row, "备注3", headStyle);
            CreateCell(35, row, "五金规格", headStyle);
            CreateCell(36, row, "五金类别", headStyle);
            CreateCell(37, row, "五金备注", headStyle);
            CreateCell(38, row, "门洞尺寸", headStyle);
            CreateCell(39, row, "门扇规格", headStyle);
            CreateCell(40, row, "门扇图号", headStyle);
            CreateCell(41, row, "材料编码", headStyle);
            CreateCell(42, row, "五金编码", headStyle);
            CreateCell(43, row, "生产线", headStyle);
            CreateCell(44, row, "备注", headStyle);
            CreateCell(45, row, "dwg/dxf文件", headStyle);
            CreateCell(46, row, "板件编号", headStyle);
            CreateCell(47, row, "基材编号", headStyle);
            CreateCell(48, row, "开门方向", headStyle);
            CreateCell(49, row, "五金品牌", headStyle);
        }

        /// <summary>
        /// 具体头部方法
        /// </summary>
        /// <param name="colIndex"></param>
        /// <param name="row"></param>
        /// <param name="headerText"></param>
        /// <param name="style"></param>
        private static void CreateCell(int colIndex, IRow row, string headerText, ICellStyle style)
        {
            // GetCell returns null for a cell never created, so the row must already have been
            // widened by CreateRow.
            ICell cell0 = row.GetCell(colIndex);
            cell0.CellStyle = style;
            cell0.SetCellValue(headerText);
        }

        /// <summary>
        /// 创建数据分类
        /// </summary>
        /// <param name="dataType">分类数据</param>
        /// <param name="i">分类层级</param>
        /// <param name="cellCount">单元总数</param>
        /// <param name="typeRow">分类行</param>
        /// <param name="cellStyle">样式</param>
        private static void CreateDataClass(string dataType, int i, int cellCount, IRow typeRow, ICellStyle cellStyle, PanelDataModel panelData = null)
        {
            try
            {
                // All cellCount cells are created and styled first, so the heading is a full
                // bordered row. The label column then depends on the level: 1 room, 2 cabinet, 3
                // part.
                typeRow.HeightInPoints = 20;
                for (int j = 0; j < cellCount; j++)
                {
                    ICell Ncell = typeRow.CreateCell(j);
                    Ncell.CellStyle = cellStyle;
                }

                //并设置对应名称的值
                ICell cell = null;
                switch (i)
                {
                    case 1:
                        cell = typeRow.GetCell(1);
                        cell.SetCellValue(dataType);
                        break;
                    case 2:
                        cell = typeRow.GetCell(2);
                        cell.SetCellValue(dataType);
                        break;
                    case 3:
                        cell = typeRow.GetCell(3);
                        cell.SetCellValue(dataType);
                        // Only part headings carry panel data. For non-柜体 types, column 38 gets
                        // HoleWidth*HoleHeight and column 39 SWidth*SHeight*SDepth when those are
                        // non-empty; every part heading given a panel gets Ctwidth, Ctheight and
                        // Ctdepth in columns 23-25. Example: HoleWidth "800" and HoleHeight "2100"
                        // give "800*2100".
                        if (panelData != null)
                        {
                            ICell cell38 = typeRow.GetCell(38);
                            ICell cell39 = typeRow.GetCell(39);
                            if (panelData.SGoodsType != "柜体")
                            {
                                if (panelData.HoleWidth != null && panelData.HoleWidth != "")
                                {
                                    cell38.SetCellValue(panelData.HoleWidth + "*" + panelData.HoleHeight);
                                }
                                if (panelData.SWidth != null && panelData.SWidth != "")
                                {
                                    cell39.SetCellValue(panelData.SWidth + "*" + panelData.SHeight + "*" + panelData.SDepth);
                                }
                            }
                            //成品长宽高
                            ICell cell23 = typeRow.GetCell(23);
                            ICell cell24 = typeRow.GetCell(24);
                            ICell cell25 = typeRow.GetCell(25);
                            cell23.SetCellValue(panelData.Ctwidth);
                            cell24.SetCellValue(panelData.Ctheight);
                            cell25.SetCellValue(panelData.Ctdepth);
                        }
                        break;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 创建板块信息
        /// </summary>
        /// <param name="panelData">板件数据</param>
        /// <param name="cellCount">单元格数量</param>
        /// <param name="dataRow">数据行</param>
        /// <param name="cellStyle">样式</param>
        private static void CreateDataRow(PanelDataModel panelData, int cellCount, IRow dataRow, ICellStyle cellStyle, string CrmName)
        {
            try
            {
                // Each column 0..cellCount-1 is fetched or created and styled, then filled by
                // index. Columns 0-3 stay blank, so the outline of the heading rows shows beside
                // the data.
                dataRow.HeightInPoints = 20;
                for (int i = 0; i < cellCount; i++)
                {
                    ICell cell = dataRow.GetCell(i);
                    if (cell == null)
                    {
                        cell = dataRow.CreateCell(i);
                    }
                    cell.CellStyle = cellStyle;
                    //并设置对应名称的值

                    switch (i)
                    {
                        case 4:
                            if (CrmName.Trim() == "true")
                            {
                                if (panelData.CrmName != null && panelData.CrmName != "")
                                {
                                    cell.SetCellValue(panelData.CrmName);
                                }
                                else
                                {
                                    cell.SetCellValue(panelData.Name);
                                }
                            }
                            else
                            {
                                cell.SetCellValue(panelData.Name);
                            }
                            break;
                        case 5:
                            cell.SetCellValue(panelData.AutoCutLength);
                            break;
                        case 6:
                            cell.SetCellValue(panelData.AutoCutWidth);
                            break;
                        case 7:
                            cell.SetCellValue(panelData.DepthValue);
                            break;
                        case 8:
                            cell.SetCellValue(panelData.BaseName);
                            break;
                        case 9:
                            cell.SetCellValue(panelData.ColorName);
                            break;
                        case 10:
                            cell.SetCellValue("");
                            break;
                        case 11:
                            cell.SetCellValue(panelData.BandindSet);
                            break;
                        case 12:
                            cell.SetCellValue("");
                            break;
                        case 13:
                            cell.SetCellValue(panelData.OrderData != null ? panelData.OrderData.OrderCode : "");
                            break;
                        case 14:
                            cell.SetCellValue("");
                            break;
                        case 15:
                            cell.SetCellValue(panelData.OrderData != null ? panelData.OrderData.UserName : "");
                            break;
                        case 16:
                            cell.SetCellValue("");
                            break;
                        case 17:
                            cell.SetCellValue("");
                            break;
                        case 18:
                            cell.SetCellValue(panelData.OrderData != null ? panelData.OrderData.UserAddr : "");
                            break;
                        case 19:
                            cell.SetCellValue(panelData.OrderData != null ? panelData.OrderData.UserTel : "");
                            break;
                        case 20:
                            cell.SetCellValue("");
                            break;
                        case 21:
                            cell.SetCellValue("");
                            break;
                        case 22:
                            cell.SetCellValue(panelData.CID);
                            break;
                        case 23:
                            cell.SetCellValue(panelData.LengthValue);
                            break;
                        case 24:
                            cell.SetCellValue(panelData.WidthValue);
                            break;
                        case 25:
                            cell.SetCellValue(panelData.DepthValue);
                            break;
                        case 26:
                            // The quantity is Number, or Xcount converted to an int when Number is
                            // 0. Example: Number 0 and Xcount "4" give 4.
                            cell.SetCellValue(Convert.ToInt32(panelData.Number == 0 ? Convert.ToInt32(panelData.Xcount) : panelData.Number));
                            break;
                        case 27:
                            cell.SetCellValue("");
                            break;
                        case 28:
                            cell.SetCellValue("");
                            break;
                        case 29:
                            cell.SetCellValue("");
                            break;
                        case 30:
                            cell.SetCellValue(panelData.Code1);
                            break;
                        case 31:
                            cell.SetCellValue(panelData.Code2);
                            break;
                        case 32:
                            cell.SetCellValue(panelData.Sect);
                            break;
                        case 33:
                            cell.SetCellValue("");
                            break;
                        case 34:
                            cell.SetCellValue(panelData.Memo);
                            break;
                        case 35:
                            cell.SetCellValue(panelData.Xspecs);
                            break;
                        case 36:
                            cell.SetCellValue(panelData.XgoodsType);
                            break;
                        case 37:
                            cell.SetCellValue("");
                            break;
                        case 38:
                            cell.SetCellValue("");
                            break;
                        case 39:
                            cell.SetCellValue("");
                            break;
                        case 40:
                            cell.SetCellValue("");
                            break;
                        case 41:
                            cell.SetCellValue(panelData.PartsNumber);
                            break;
                        case 42:
                            cell.SetCellValue(panelData.LinkCode == null ? panelData.XNumber : panelData.LinkCode);
                            break;
                        case 43:
                            cell.SetCellValue("");
                            break;
                        case 44:
                            cell.SetCellValue(panelData.ObjType);
                            break;
                        case 46:
                            cell.SetCellValue(panelData.Code);
                            break;
                        case 45:
                            // Column 45 joins the order code and the panel code with nothing
                            // between them. A null OrderData throws here, which ends the row and
                            // leaves the later cells uncreated.
                            cell.SetCellValue(panelData.OrderData.OrderCode + panelData.Code);
                            break;
                        case 47:
                            cell.SetCellValue(panelData.BaseMat);
                            break;
                        case 48:
                            cell.SetCellValue(panelData.OpenDir);
                            break;
                        case 49:
                            cell.SetCellValue(panelData.Xbrand);
                            // The brand starts as Xbrand. PartsBrands is a ';'-separated list of
                            // key,brand pairs, and any pair whose key occurs in the panel name
                            // overrides the brand, the last match winning. Example: "K1,B1;K2,B2"
                            // with a name containing K2 gives B2. An empty list clears the cell.
                            string temper = panelData.OrderData.PartsBrands.Trim();
                            if (temper != "")
                            {
                                string[] tempers = temper.Split(';');
                                for (int m = 0; m < tempers.Length; m++)
                                {
                                    if (tempers[m].Contains(",") && panelData.Name.Contains(tempers[m].Split(',')[0]))
                                    {
                                        cell.SetCellValue(tempers[m].Split(',')[1]);
                                    }
                                }
                            }
                            else
                            {
                                cell.SetCellValue("");
                            }

                            break;
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 创建五金信息
        /// </summary>
        /// <param name="panelData">五金数据</param>
        /// <param name="cellCount">单元格数量</param>
        /// <param name="dataRow">数据行</param>
        /// <param name="cellStyle">样式</param>
        private static void CreateDataRow(KeyValuePair<string, int> panelData, int cellCount, IRow dataRow, ICellStyle cellStyle)
        {
            try
            {
                dataRow.HeightInPoints = 20;

                // Columns 0-2 are never written, and only indexes below cellCount get cells, so a
                // narrow configured sheet receives only the leading columns of this layout.
                string key = panelData.Key;
                string[] datas = key.Split(new char[] { '|' });

                for (int i = 0; i < cellCount; i++)
                {
                    ICell cell = dataRow.GetCell(i);
                    if (cell == null)
                    {
                        cell = dataRow.CreateCell(i);
                    }
                    cell.CellStyle = cellStyle;
                    switch (i)
                    {
                        case 3:
                            cell.SetCellValue("");
                            break;
                        case 4:
                            if (datas.Length == 4)
                            {
                                cell.SetCellValue(datas[0]);
                            }
                            break;
                        case 5:
                            cell.SetCellValue("");
                            break;
                        case 6:
                            cell.SetCellValue("");
                            break;
                        case 7:
                            cell.SetCellValue("");
                            break;
                        case 8:
                            // The summed count goes to column 8 in this layout.
                            cell.SetCellValue(panelData.Value);
                            break;
                        case 9:
                            cell.SetCellValue("");
                            break;
                        case 10:
                            cell.SetCellValue("");
                            break;
                        case 11:
                            cell.SetCellValue("");
                            break;
                        case 12:
                            cell.SetCellValue("");
                            break;
                        case 13:
                            cell.SetCellValue("");
                            break;
                        case 14:
                            cell.SetCellValue("");
                            break;
                        case 15:
                            cell.SetCellValue("");
                            break;
                        case 16:
                            cell.SetCellValue("");
                            break;
                        case 17:
                            cell.SetCellValue("");
                            break;
                        case 18:
                            cell.SetCellValue("");
                            break;
                        case 19:
                            cell.SetCellValue("");
                            break;
                        case 20:
                            cell.SetCellValue("");
                            break;
                        case 21:
                            cell.SetCellValue("");
                            break;
                        case 22:
                            cell.SetCellValue("");
                            break;
                        case 23:
                            cell.SetCellValue("");
                            break;
                        case 24:
                            cell.SetCellValue("");
                            break;
                        case 25:
                            cell.SetCellValue("");
                            break;
                        case 26:
                            cell.SetCellValue("");
                            break;
                        case 27:
                            cell.SetCellValue("");
                            break;
                        case 28:
                            cell.SetCellValue("");
                            break;
                        case 29:
                            cell.SetCellValue("");
                            break;
                        case 30:
                            cell.SetCellValue("");
                            break;
                        case 31:
                            cell.SetCellValue("");
                            break;
                        case 32:
                            cell.SetCellValue("");
                            break;
                        case 33:
                            cell.SetCellValue("");
                            break;
                        case 34:
                            cell.SetCellValue("");
                            break;
                        case 35:
                            if (datas.Length == 4)
                            {
                                cell.SetCellValue(datas[3]);
                            }
                            else
                            {
                                cell.SetCellValue("");
                            }
                            break;
                        case 36:
                            cell.SetCellValue("");
                            break;
                        case 37:
                            cell.SetCellValue("");
                            break;
                        case 38:
                            cell.SetCellValue("");
                            break;
                        case 39:
                            cell.SetCellValue("");
                            break;
                        case 40:
                            cell.SetCellValue("");
                            break;
                        case 41:
                            cell.SetCellValue("");
                            break;
                        case 42:
                            if (datas.Length == 4)
                            {
                                cell.SetCellValue(datas[2]);
                            }
                            else
                            {
                                cell.SetCellValue("");
                            }
                            break;
                        case 43:
                            cell.SetCellValue("");
                            break;
                        case 44:
                            cell.SetCellValue("结构五金");
                            break;
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 创建五金信息
        /// </summary>
        /// <param name="panelData">五金数据</param>
        /// <param name="cellCount">单元格数量</param>
        /// <param name="dataRow">数据行</param>
        /// <param name="cellStyle">样式</param>
        private static void CreateDataRow1(KeyValuePair<string, int> panelData, int cellCount, IRow dataRow, ICellStyle cellStyle)
        {
            try
            {
                dataRow.HeightInPoints = 20;

                // Same key layout as the other hardware overload, but for the 50-column BOM: count
                // in column 26 (数量), brand in 49 from the key's second part, name in 4, specs in
                // 35 and number in 42.
                string key = panelData.Key;
                string[] datas = key.Split(new char[] { '|' });

                for (int i = 0; i < cellCount; i++)
                {
                    ICell cell = dataRow.GetCell(i);
                    if (cell == null)
                    {
                        cell = dataRow.CreateCell(i);
                    }
                    cell.CellStyle = cellStyle;
                    switch (i)
                    {
                        case 3:
                            cell.SetCellValue("");
                            break;
                        case 4:
                            if (datas.Length == 4)
                            {
                                cell.SetCellValue(datas[0]);
                            }
                            break;
                        case 5:
                            cell.SetCellValue("");
                            break;
                        case 6:
                            cell.SetCellValue("");
                            break;
                        case 7:
                            cell.SetCellValue("");
                            break;
                        case 8:
                            cell.SetCellValue("");
                            break;
                        case 9:
                            cell.SetCellValue("");
                            break;
                        case 10:
                            cell.SetCellValue("");
                            break;
                        case 11:
                            cell.SetCellValue("");
                            break;
                        case 12:
                            cell.SetCellValue("");
                            break;
                        case 13:
                            cell.SetCellValue("");
                            break;
                        case 14:
                            cell.SetCellValue("");
                            break;
                        case 15:
                            cell.SetCellValue("");
                            break;
                        case 16:
                            cell.SetCellValue("");
                            break;
                        case 17:
                            cell.SetCellValue("");
                            break;
                        case 18:
                            cell.SetCellValue("");
                            break;
                        case 19:
                            cell.SetCellValue("");
                            break;
                        case 20:
                            cell.SetCellValue("");
                            break;
                        case 21:
                            cell.SetCellValue("");
                            break;
                        case 22:
                            cell.SetCellValue("");
                            break;
                        case 23:
                            cell.SetCellValue("");
                            break;
                        case 24:
                            cell.SetCellValue("");
                            break;
                        case 25:
                            cell.SetCellValue("");
                            break;
                        case 26:
                            cell.SetCellValue(panelData.Value);
                            break;
                        case 27:
                            cell.SetCellValue("");
                            break;
                        case 28:
                            cell.SetCellValue("");
                            break;
                        case 29:
                            cell.SetCellValue("");
                            break;
                        case 30:
                            cell.SetCellValue("");
                            break;
                        case 31:
                            cell.SetCellValue("");
                            break;
                        case 32:
                            cell.SetCellValue("");
                            break;
                        case 33:
                            cell.SetCellValue("");
                            break;
                        case 34:
                            cell.SetCellValue("");
                            break;
                        case 35:
                            if (datas.Length == 4)
                            {
                                cell.SetCellValue(datas[3]);
                            }
                            else
                            {
                                cell.SetCellValue("");
                            }
                            break;
                        case 36:
                            cell.SetCellValue("");
                            break;
                        case 37:
                            cell.SetCellValue("");
                            break;
                        case 38:
                            cell.SetCellValue("");
                            break;
                        case 39:
                            cell.SetCellValue("");
                            break;
                        case 40:
                            cell.SetCellValue("");
                            break;
                        case 41:
                            cell.SetCellValue("");
                            break;
                        case 42:
                            if (datas.Length == 4)
                            {
                                cell.SetCellValue(datas[2]);
                            }
                            else
                            {
                                cell.SetCellValue("");
                            }
                            break;
                        case 43:
                            cell.SetCellValue("");
                            break;
                        case 44:
                            cell.SetCellValue("结构五金");
                            break;
                        case 49:
                            cell.SetCellValue(datas[1]);
                            break;
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Parses the three sizes with Convert.ToSingle (current culture; a null string reads as 0
        /// and a non-number throws) and returns them sorted largest first, whichever argument each
        /// came from. Example: ("600", "2000", "18") sorts to 18, 600, 2000 and returns
        /// SpecDataModel(2000, 600, 18).
        /// </summary>
        public static SpecDataModel orderSpecSize(string width, string height, string depth)
        {
            //工艺单将规格拆分成同BOM
            float x = Convert.ToSingle(width);
            float y = Convert.ToSingle(height);
            float z = Convert.ToSingle(depth);

            List<float> list = new List<float>();
            list.Add(x);
            list.Add(y);
            list.Add(z);
            list.Sort();

            return new SpecDataModel(list[2], list[1], list[0]);
        }

    }
}
