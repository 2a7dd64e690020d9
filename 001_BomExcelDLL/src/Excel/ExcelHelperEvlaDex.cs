/*
 * Builds bill-of-materials workbooks in the legacy .xls format with NPOI, saves them and opens the
 * saved file through the shell. CreateTableFormData reads panel records through DataHanderHelp and
 * writes one sheet grouped by room, cabinet and section, using the visible columns of an XML
 * configuration. CreateTableFromDataNew loads a SceneBOM and writes a fixed 50-column BOM sheet, a
 * decoration sheet, a detail sheet per cabinet group and a sheet per door type. Fonts and the
 * shared row style live in static fields: each entry point sets the fonts on its new workbook
 * first, and CreateRow remakes the row style whenever it meets another workbook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NPOI.SS.UserModel;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
using CNCDataModel;
using log4net;
using System.Xml;
using BomExcelDLL.DataModel;
using System.Diagnostics;
using BomExcelDLL.DataModel.MLSetting;

namespace BomExcelDLL.Excel
{
    public class ExcelHelperEvlaDex
    {
        /// <summary>
        /// Bold font named 宋体, created on the current workbook by each entry point and read by the
        /// header styles of CreateBillOfMaterial and ReadFileAndWriteData; a font belongs to one
        /// workbook, so it must be set from the workbook being built before those methods run.
        /// </summary>
        static IFont headFont;
        /// <summary>
        /// Plain font named 宋体 for data cells; set by the entry points and set again by
        /// ReadFileAndWriteData on its sheet's own workbook.
        /// </summary>
        static IFont dataFont;
        // The style CreateRow gives every row, and the workbook it was made in.
        static ICellStyle rowStyle;
        /// <summary>
        /// Compared by reference in CreateRow. NPOI cell styles belong to the workbook that made
        /// them, so a new workbook forces a fresh style instead of reusing one left over from an
        /// earlier build.
        /// </summary>
        static IWorkbook rowStyleWorkbook;


        /// <summary>
        /// 创建BOM表
        /// </summary>
        /// <param name="dataPath"></param>
        /// <param name="configPath"></param>
        /// <param name="savePath"></param>
        public static void CreateTableFormData(string dataPath, string configPath, string savePath)
        {
            // HSSFWorkbook writes the binary .xls format, so the sheet is bound by its limits of
            // 65,536 rows and 256 columns and by a cap of about 4,000 cell styles per workbook.
            IWorkbook workbook = new HSSFWorkbook();
            // The single sheet, named 物料清单, receives the header row at index 0 and every grouped
            // row after it.
            ISheet sheet = workbook.CreateSheet("物料清单");
            FileStream fileStream = null;
            try
            {
                // Fonts are created on this workbook and stored in the static fields before
                // CreateBillOfMaterial runs, because the header and data styles built there read
                // them; fonts left over from another workbook would not belong to this one.
                headFont = workbook.CreateFont();
                headFont.Boldweight = (short)FontBoldWeight.Bold;
                headFont.FontName = "宋体";
                dataFont = workbook.CreateFont();
                dataFont.FontName = "宋体";
                // The panel list from DataHanderHelp.DealWithBillOfMater is the only data source;
                // its Room, CName and SName values decide the grouping rows and the order of panel
                // rows within each group.
                List<PanelDataModel> panelList = DataHanderHelp.DealWithBillOfMater(dataPath);
                // Gridlines are hidden so the thin borders of the styled cells are the only lines
                // shown in the sheet.
                sheet.DisplayGridlines = false;
                // CreateBillOfMaterial catches every exception itself, so a missing config file or
                // malformed data leaves whatever rows were made so far, and that partial sheet is
                // still saved and opened below.
                CreateBillOfMaterial(sheet, configPath, panelList);
                // The file is replaced, then opened with the program associated with its extension
                // once it exists.
                fileStream = new FileStream(savePath, FileMode.Create);
                // FileMode.Create above truncates any existing file at savePath; Write then
                // serialises the whole workbook into it in one pass.
                workbook.Write(fileStream);
                // Closing releases the file before the shell opens it and also turns CanWrite
                // false, which the catch block reads to tell a failure while writing from a
                // failure while opening.
                fileStream.Close();
                // Process.Start with a bare document path hands it to the shell, which opens it in
                // the program associated with the .xls extension; if none is associated it throws,
                // and the catch drops that error because the stream is already closed.
                if (File.Exists(savePath)) { Process.Start(savePath); }
            }
            catch (Exception ex)
            {
                // A failure before the workbook is written and closed reaches the caller; only
                // a failure to open the saved file is dropped.
                if (fileStream == null || fileStream.CanWrite) throw;
            }
        }

        /// <summary>
        /// Fills sheet from panelDataList using the column list in the XML at configPath. The
        /// header row takes the name of each Col whose visible attribute is not "false"; then each
        /// distinct Room gets a room row, each cabinet in it a cabinet row, each non-empty section
        /// a section row, one row per panel and the section's summed hardware rows. Every row is
        /// appended after sheet.LastRowNum, so rows appear in exactly that nesting order. Any
        /// exception is swallowed, keeping the rows already created.
        /// </summary>
        public static void CreateBillOfMaterial(ISheet sheet,string configPath, List<PanelDataModel> panelDataList) 
        {
            // The catch below is empty: a missing file, a Col without a name or visible attribute,
            // or a failed cell write ends the whole sheet silently at that point.
            try
            {
                XmlDocument doc = new XmlDocument();
                // XmlDocument.Load throws on a missing or malformed file, which ends the method
                // before the header row exists; the saved sheet then holds no rows at all.
                doc.Load(configPath);
                // Header style: thin borders on all four sides, centred both ways, with the static
                // bold font; made once here and shared by every header cell.
                ICellStyle headerCellStyle = sheet.Workbook.CreateCellStyle();
                headerCellStyle.BorderLeft = BorderStyle.Thin;
                headerCellStyle.BorderRight = BorderStyle.Thin;
                headerCellStyle.BorderTop = BorderStyle.Thin;
                headerCellStyle.BorderBottom = BorderStyle.Thin;
                headerCellStyle.FillBackgroundColor = HSSFColor.SkyBlue.Index;
                headerCellStyle.Alignment = HorizontalAlignment.Center;
                headerCellStyle.VerticalAlignment = VerticalAlignment.Center;
                headerCellStyle.SetFont(headFont);
                // Data style for grouping, panel and hardware rows: the same borders and centring
                // with the plain static font.
                ICellStyle dataCellStyle = sheet.Workbook.CreateCellStyle();
                dataCellStyle.BorderLeft = BorderStyle.Thin;
                dataCellStyle.BorderRight = BorderStyle.Thin;
                dataCellStyle.BorderTop = BorderStyle.Thin;
                dataCellStyle.BorderBottom = BorderStyle.Thin;
                dataCellStyle.Alignment = HorizontalAlignment.Center;
                dataCellStyle.VerticalAlignment = VerticalAlignment.Center;
                dataCellStyle.SetFont(dataFont);
                // The path is relative to the document, so the root element must be BOM with a
                // ColHeader child holding Col elements; their document order is the column order
                // of the sheet.
                XmlNodeList nodeList = doc.SelectNodes("BOM/ColHeader/Col");

                // The header sits at row 0; every later row is placed at LastRowNum + 1 and so
                // follows it.
                IRow headRow = sheet.CreateRow(0);
                headRow.HeightInPoints = 23;
                // cellCount ends as the number of visible columns and becomes the width of every
                // later row. Example: Col entries A visible, B with visible="false" and C visible
                // put A in column 0, C in column 1 and leave cellCount at 2.
                int cellCount = 0;
                foreach (XmlNode node in nodeList)
                {
                    // GetNamedItem returns null for a missing attribute, so a Col without name or
                    // visible throws NullReferenceException here and the outer catch stops the
                    // sheet.
                    string name = node.Attributes.GetNamedItem("name").Value;
                    string visibleStr = node.Attributes.GetNamedItem("visible").Value;
                    // Only the exact string "false" hides a column; "False", "0" or an empty value
                    // all show it.
                    if (visibleStr == "false") continue;
                    ICell cell = headRow.CreateCell(cellCount);
                    cell.CellStyle = headerCellStyle;
                    cell.SetCellValue(name);
                   
                    cellCount++;
                }
                // Each distinct Room value, null included, gets one room row; the same room
                // appearing in scattered records still yields a single group.
                IEnumerable<string> roomList = panelDataList.Select(s => s.Room).ToList().Distinct();
                foreach (string room in roomList)
                {
                    // LastRowNum is the index of the last row present, so with only the header at
                    // row 0 the first room row goes to row 1 and each later row follows directly.
                    IRow roomRow = sheet.CreateRow(sheet.LastRowNum + 1);
                    // Level 1 puts the room name in column 1 of a row of cellCount styled cells;
                    // see CreateDataClass.
                    CreateDataClass(room, 1, cellCount, roomRow, dataCellStyle);
                    // Cabinets are taken only from records of the current room, so a cabinet name
                    // used in two rooms appears under each of them.
                    IEnumerable<string> cabinetList = panelDataList.Where(s => s.Room == room).Select(s => s.CName).ToList().Distinct();
                    foreach (string cabinet in cabinetList)
                    {
                        IRow cabinetRow = sheet.CreateRow(sheet.LastRowNum + 1);
                        CreateDataClass(cabinet, 2, cellCount, cabinetRow, dataCellStyle);
                        // Sections are keyed by name within room and cabinet; two sections sharing
                        // an SName merge into one block here.
                        IEnumerable<string> partList = panelDataList.Where(s => s.Room == room&&s.CName==cabinet).Select(s => s.SName).ToList().Distinct();
                        foreach (string part in partList)
                        {
                            // An empty section name skips the section row, its panel rows and its
                            // hardware; a null SName is not skipped.
                            if (part == "") continue;
                            IRow partRow = sheet.CreateRow(sheet.LastRowNum + 1);
                            CreateDataClass(part, 3, cellCount, partRow, dataCellStyle);
                            // All panels of this room, cabinet and section in list order; each
                            // gets its own row, with no merging of identical panels.
                            List<PanelDataModel> dataList = panelDataList.Where(s => s.Room == room && s.CName == cabinet&&s.SName==part).ToList();
                            // cellIndex ends equal to the number of visible columns after the
                            // first panel row and becomes the width given to the hardware rows
                            // below. With no panels it stays 0, but then the hardware dictionary
                            // is empty as well.
                            int cellIndex = 0;
                            foreach (PanelDataModel panelData in dataList)
                            {
                                // Panel rows are 20 points high, lower than the 23 points
                                // CreateRow gives title rows.
                                IRow dataRow = sheet.CreateRow(sheet.LastRowNum + 1);
                                dataRow.HeightInPoints = 20;
                                //初始化行单元格
                                for (int i = 0; i < cellCount; i++)
                                {
                                    // Every cell is created before the switch, so GetCell(y) below
                                    // never returns null and columns the switch leaves alone still
                                    // carry borders.
                                    ICell headCell = dataRow.CreateCell(i);
                                    headCell.CellStyle = dataCellStyle;
                                }
                                // y is the sheet column of the current visible Col and advances
                                // exactly as cellCount did in the header loop, so each value lands
                                // under its own heading.
                                int y=0; 
                                foreach (XmlNode node in nodeList)
                                {
                                   
                                    string name = node.Attributes.GetNamedItem("name").Value;
                                    string visibleStr = node.Attributes.GetNamedItem("visible").Value;
                                    // Hidden columns are skipped before y advances, keeping data
                                    // columns aligned with the header, which skipped them the same
                                    // way.
                                    if (visibleStr == "false") continue;
                                    // Headings not listed below leave their cell blank but styled;
                                    // a new column in the config shows data only once a matching
                                    // case exists here.
                                    switch (name)
                                    {
                                        case "部件名称":
                                            ICell cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.Name);
                                            break;
                                        case "开料长":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.AutoCutLength);
                                            break;
                                        case "开料宽":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.AutoCutWidth);
                                            break;
                                        // Both the cut thickness here and the finished thickness
                                        // under 成品厚 take DepthValue.
                                        case "开料厚":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.DepthValue);
                                            break;
                                        case "数量":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.Number);
                                            break;
                                        case "材质":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.BaseName);
                                            break;
                                        case "花色":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.ColorName);
                                            break;
                                        case "纹理":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue("");
                                            break;
                                        // Each 封边 column takes one character of BandindSet: column
                                        // k shows character k−1. Example: "1201" gives 1, 2, 0 and
                                        // 1 in 封边1 to 封边4 and empty strings in 封边5 and 封边6; a null
                                        // BandindSet leaves all six cells blank.
                                        case "封边1":
                                            cell = dataRow.GetCell(y);
                                            if (panelData.BandindSet != null)
                                            {
                                                if (panelData.BandindSet.Length > 0)
                                                {
                                                    cell.SetCellValue(panelData.BandindSet.Substring(0, 1));
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }

                                            }

                                            break;
                                        case "封边2":
                                            cell = dataRow.GetCell(y);
                                            if (panelData.BandindSet != null)
                                            {
                                                if (panelData.BandindSet.Length > 1)
                                                {
                                                    cell.SetCellValue(panelData.BandindSet.Substring(1, 1));
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }
                                            }
                                            break;
                                        case "封边3":
                                            cell = dataRow.GetCell(y);
                                            if (panelData.BandindSet != null)
                                            {
                                                if (panelData.BandindSet.Length > 2)
                                                {
                                                    cell.SetCellValue(panelData.BandindSet.Substring(2, 1));
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }
                                            }
                                            break;
                                        case "封边4":
                                            cell = dataRow.GetCell(y);
                                            if (panelData.BandindSet != null)
                                            {
                                                if (panelData.BandindSet.Length > 3)
                                                {
                                                    cell.SetCellValue(panelData.BandindSet.Substring(3, 1));
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }
                                            }
                                            break;
                                        case "封边5":
                                            cell = dataRow.GetCell(y);
                                            if (panelData.BandindSet != null)
                                            {
                                                if (panelData.BandindSet.Length > 4)
                                                {
                                                    cell.SetCellValue(panelData.BandindSet.Substring(4, 1));
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }
                                            }
                                            break;
                                        case "封边6":
                                            cell = dataRow.GetCell(y);
                                            if (panelData.BandindSet != null)
                                            {
                                                if (panelData.BandindSet.Length > 5)
                                                {
                                                    cell.SetCellValue(panelData.BandindSet.Substring(5, 1));
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }
                                            }
                                            break;
                                        case "图号":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue("");
                                            break;
                                        case "订单编号":
                                            cell = dataRow.GetCell(y);
                                            // Order fields read through OrderData fall back to an
                                            // empty string when a record has no order attached.
                                            cell.SetCellValue(panelData.OrderData != null ? panelData.OrderData.OrderCode : "");
                                            break;
                                        case "区域":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue("");
                                            break;
                                        case "客户名称":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.OrderData != null ? panelData.OrderData.UserName : "");
                                            break;
                                        case "订单日期":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue("");
                                            break;
                                        case "顾客名称":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue("");
                                            break;
                                        case "客户地址":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.OrderData != null ? panelData.OrderData.UserAddr : "");
                                            break;
                                        case "客户联系电话":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.OrderData != null ? panelData.OrderData.UserTel : "");
                                            break;
                                        case "批次号":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue("");
                                            break;
                                        case "生产日期":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue("");
                                            break;
                                        case "柜号":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.CID);
                                            break;
                                        case "成品长":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.LengthValue);
                                            break;
                                        case "成品宽":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.WidthValue);
                                            break;
                                        case "成品厚":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.DepthValue);
                                            break;
                                        case "板件类别":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue("");
                                            break;
                                        case "机台":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue("");
                                            break;
                                        case "备注":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.Memo);
                                            break;
                                        case "CNC条码1":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.Code1);
                                            break;
                                        case "CNC条码2":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.Code2);
                                            break;
                                        case "备注1":
                                            cell = dataRow.GetCell(y);
                                            // 备注1 and 备注2 show the record's ObjType and Sect; 备注3
                                            // is always empty.
                                            cell.SetCellValue(panelData.ObjType);
                                            break;
                                        case "备注2":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue(panelData.Sect);
                                            break;
                                        case "备注3":
                                            cell = dataRow.GetCell(y);
                                            cell.SetCellValue("");
                                            break;
                                    }
                                    // cellIndex tracks one past the last written visible column;
                                    // after the loop it equals y.
                                    cellIndex = y + 1;
                                    y++;
                                }
                            }
                            
                            #region 添加部件包装信息
                            // Hardware of the section's panels is summed per distinct key.
                            // Example: two panels each listing the same hinge with Count 2 give
                            // one dictionary entry with value 4 and therefore one sheet row.
                            Dictionary<string, int> dic = new Dictionary<string, int>();
                            foreach (PanelDataModel panelData in dataList)
                            {
                                // Panels without a LinkPartsList contribute nothing; the check
                                // keeps foreach from running on null.
                                if (panelData.LinkPartsList == null) continue;
                                foreach (LinkPartsDataModel linkPartsData in panelData.LinkPartsList)
                                {
                                    // Link parts named exactly 开槽 or 双头连接 are not listed as
                                    // hardware.
                                    if (linkPartsData.LinkPartsName == "开槽" || linkPartsData.LinkPartsName == "双头连接") continue;
                                    // Key fields are joined with '|' so CreateDataRow can split
                                    // them back into name, brand, number and specs; a '|' inside
                                    // any field changes the part count, and that row's name,
                                    // number and specs columns then stay blank.
                                    string nameAndSpec = linkPartsData.LinkPartsName + "|" + linkPartsData.Brand + "|" + linkPartsData.Number+"|"+linkPartsData.Specs;
                                    if (!dic.ContainsKey(nameAndSpec))
                                    {
                                        int count = linkPartsData.Count;
                                        dic.Add(nameAndSpec, count);
                                    }
                                    else
                                    {
                                        // A repeated key adds the new Count to the running total
                                        // instead of adding a second row.
                                        dic[nameAndSpec] = dic[nameAndSpec] + linkPartsData.Count;
                                    }
                                }
                            }
                            foreach (KeyValuePair<string, int> keyvalue in dic)
                            {
                                // Hardware rows follow the section's last panel row, so each
                                // section is closed by its own hardware summary before the next
                                // section starts.
                                IRow reqRow = sheet.CreateRow(sheet.LastRowNum + 1);
                                // This call resolves to the KeyValuePair overload, which writes
                                // name, quantity, specs and number into fixed column indexes and
                                // fills only the first cellIndex columns.
                                CreateDataRow(keyvalue, cellIndex, reqRow, dataCellStyle);
                            }
                            #endregion
                        }
                    }
                    
                }

            }
            catch (Exception ex)
            {
            }
        }
        
        /// <summary>
        /// Builds the full workbook from one data file: the BOM sheet from DataHanderHelp records,
        /// then from a cached SceneBOM the per-cabinet detail sheets, the decoration sheet and the
        /// door sheets. Tabs appear in creation order, so BOM and 装饰部件清单 come first, followed by
        /// one tab per cabinet group and one per door type. Exceptions from sheet builders that do
        /// not catch their own errors reach the catch below and are rethrown.
        /// </summary>
        public static void CreateTableFromDataNew(string dataPath, string savePath)
        {
            IWorkbook workbook = new HSSFWorkbook();
            // Sheet "BOM" receives the 50-column table written by ReadFileAndWriteData.
            ISheet sheet = workbook.CreateSheet("BOM");

            // Created now so it is the second tab, although it is filled only after the cabinet
            // sheets are added.
            ISheet sheet3 = workbook.CreateSheet("装饰部件清单");
           
            FileStream fileStream = null;
            try
            {
                // Same fonts as CreateTableFormData, on this workbook; ReadFileAndWriteData builds
                // its header style from headFont before replacing both fields.
                headFont = workbook.CreateFont();
                headFont.Boldweight = (short)FontBoldWeight.Bold;
                headFont.FontName = "宋体";
                dataFont = workbook.CreateFont();
                dataFont.FontName = "宋体";
                // The cached scene model drives every sheet except BOM; the same dataPath is read
                // again through DataHanderHelp.DealWithBillOfMater2 inside ReadFileAndWriteData.
                SceneBOM scenebom = BomExcelDLL.LocalCache.LocalCacheFactoy.FromFile<CNCDataModel.SceneBOM>(dataPath);


                #region  写出Bom清单
                // An empty CrmName makes CreateDataRow always write each record's Name in the name
                // column, since only "true" selects CrmName. ReadFileAndWriteData logs and
                // swallows its own errors.
                ReadFileAndWriteData(sheet, dataPath,"");
                #endregion
                #region 装饰部件清单
                // CreateCabinetBodyList has no catch, so a failure in any cabinet group stops the
                // build and is rethrown to the caller before anything is saved.
                CreateCabinetBodyList(scenebom, workbook);
                // Rows 0 and 1 take the merged title, rows 2 to 4 the order info and column
                // headings, and CreateDecorationList appends its rows from row 5 on.
                CreateCaption(sheet3, "装饰部件清单");
                CreateOrderInfo(sheet3, "装饰部件清单", scenebom, null);
                CreateDecorationList(scenebom, sheet3);
                #endregion
                // Resolves to the IWorkbook overload, which adds one sheet per door type after the
                // cabinet sheets.
                CreateDoorList(scenebom, workbook);
                // Saved only after every sheet is built; as in CreateTableFormData the file is
                // replaced, closed and then opened.
                fileStream = new FileStream(savePath, FileMode.Create);
                workbook.Write(fileStream);
                fileStream.Close();
                if (File.Exists(savePath)) { Process.Start(savePath); }
            }
            catch (Exception ex)
            {
                // A failure before the workbook is written and closed reaches the caller; only
                // a failure to open the saved file is dropped.
                if (fileStream == null || fileStream.CanWrite) throw;
            }
        }

        /// <summary>
        /// 创建柜体明细清单表头
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="sheetname"></param>
        private static void CreateCaption(ISheet sheet, string sheetname)
        {
            // Rows 0 and 1 become one merged title cell whose width depends on the sheet kind: 15
            // columns for 柜体清单明细, 7 for 五金清单 and 9 for 门清单 and 装饰部件清单. Any other sheetname leaves
            // the two rows without cells.
            IRow rowHeader = sheet.CreateRow(0);
            IRow rowHeader2 = sheet.CreateRow(1);

            // The 20-point bold title style goes only on the top-left cell; the rest of the merged
            // area keeps CreateRow's shared bordered style.
            ICellStyle cellStyle = sheet.Workbook.CreateCellStyle();
            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            IFont font1H = sheet.Workbook.CreateFont();
            font1H.FontHeightInPoints = (short)20;
            font1H.Boldweight = (short)FontBoldWeight.Bold;
            cellStyle.SetFont(font1H);

            switch (sheetname)
            {
                case "柜体清单明细":
                    int count = 15;
                    // Cells must exist across the whole merged area before merging so the borders
                    // CreateRow gives them outline the merged title.
                    CreateRow(rowHeader, count);
                    CreateRow(rowHeader2, count);
                    //合并header单元格
                    rowHeader.Sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, count - 1));
                    // The value of a merged region is the value of its top-left cell, so the title
                    // is written to row 0, column 0.
                    ICell cell = rowHeader.GetCell(0);
                    cell.CellStyle = cellStyle;
                    cell.SetCellValue(sheetname);
                    break;
                case "五金清单":
                    // Two rows of 7 cells, merged below into one block spanning rows 0–1 and
                    // columns 0–6.
                    CreateRow(rowHeader, 7);
                    CreateRow(rowHeader2, 7);
                    //合并header单元格
                    rowHeader.Sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, 6));
                    ICell cell1 = rowHeader.GetCell(0);
                    cell1.CellStyle = cellStyle;
                    cell1.SetCellValue(sheetname);
                    break;
                case "门清单":
                    CreateRow(rowHeader, 9);
                    CreateRow(rowHeader2, 9);
                    //合并header单元格
                    rowHeader.Sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, 8));
                    ICell cell2 = rowHeader.GetCell(0);
                    cell2.CellStyle = cellStyle;
                    cell2.SetCellValue(sheetname);
                    break;
                case "装饰部件清单":
                    CreateRow(rowHeader, 9);
                    CreateRow(rowHeader2, 9);
                    //合并header单元格
                    rowHeader.Sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, 8));
                    ICell cell3 = rowHeader.GetCell(0);
                    cell3.CellStyle = cellStyle;
                    cell3.SetCellValue(sheetname);
                    break;
            }

        }

        /// <summary>
        /// 创建清单中订单信息
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="sheetname"></param>
        /// <param name="sceneBom"></param>
        /// <param name="compose"></param>
        private static void CreateOrderInfo(ISheet sheet, string sheetname, SceneBOM sceneBom, ComposeGroup compose)
        {
            // Label style: 18-point bold, centred, bordered. Only label cells and some value cells
            // get it; the others keep CreateRow's 17-point bold style.
            ICellStyle cellStyle1 = sheet.Workbook.CreateCellStyle();
            cellStyle1.BorderBottom = BorderStyle.Thin;
            cellStyle1.BorderLeft = BorderStyle.Thin;
            cellStyle1.BorderRight = BorderStyle.Thin;
            cellStyle1.BorderTop = BorderStyle.Thin;
            cellStyle1.Alignment = HorizontalAlignment.Center;
            cellStyle1.VerticalAlignment = VerticalAlignment.Center;
            IFont font2H = sheet.Workbook.CreateFont();
            font2H.FontHeightInPoints = (short)18;
            font2H.Boldweight = (short)FontBoldWeight.Bold;
            cellStyle1.SetFont(font2H);

            // Today's date as yyyy-MM-dd is the order date shown on the hardware, door and
            // decoration sheets; the cabinet detail sheet leaves its date cells empty.
            string currentDatetimeStr = DateTime.Now.ToString("yyyy-MM-dd");


            // compose is read only by the 柜体清单明细 branch; callers of the other branches pass null.
            switch (sheetname)
            {
                // Two rows of label/value pairs across 15 columns. Row 2: 0–1 订单编号, 2–3 order
                // code, 4–5 客户名称, 6–8 customer name, 9 下单日期, 10–11 empty, 12 付货日期, 13–14 empty.
                // Row 3 follows the same spans with cabinet name, size, colour and an empty 下单员
                // value.
                case "柜体清单明细":
                    int count = 15;
                    IRow rowHeader3 = sheet.CreateRow(2);
                    IRow rowHeader4 = sheet.CreateRow(3);
                    CreateRow(rowHeader3, count);
                    CreateRow(rowHeader4, count);
                    //合并header单元格
                    rowHeader3.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 0, 1));
                    rowHeader3.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 2, 3));
                    rowHeader3.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 4, 5));
                    rowHeader3.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 6, 8));
                    rowHeader3.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 10, 11));
                    rowHeader3.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 13, 14));


                    rowHeader4.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 0, 1));
                    rowHeader4.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 2, 3));
                    rowHeader4.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 4, 5));
                    rowHeader4.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 6, 8));
                    rowHeader4.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 10, 11));
                    rowHeader4.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 13, 14));

                    ICell cell = rowHeader3.GetCell(0);
                    cell.CellStyle = cellStyle1;
                    cell.SetCellValue("订单编号");

                    ICell cell1 = rowHeader3.GetCell(2);
                    cell1.CellStyle = cellStyle1;
                    cell1.SetCellValue(sceneBom.OrderCode);

                    ICell cell2 = rowHeader3.GetCell(4);
                    cell2.CellStyle = cellStyle1;
                    cell2.SetCellValue("客户名称");

                    ICell cell3 = rowHeader3.GetCell(6);
                    // Value cells without cellStyle1 keep the bordered 17-point style from
                    // CreateRow, without its centring.
                    cell3.SetCellValue(sceneBom.UserName);

                    ICell cell6 = rowHeader3.GetCell(9);
                    cell6.CellStyle = cellStyle1;
                    cell6.SetCellValue("下单日期");

                    ICell cell7 = rowHeader3.GetCell(10);
                    cell7.SetCellValue("");

                    ICell cell8 = rowHeader3.GetCell(12);
                    cell8.CellStyle = cellStyle1;
                    cell8.SetCellValue("付货日期");

                    ICell cell9 = rowHeader3.GetCell(13);
                    cell9.SetCellValue("");


                    ICell cell29 = rowHeader4.GetCell(0);
                    cell29.CellStyle = cellStyle1;
                    cell29.SetCellValue("柜体名称");

                    ICell cell30 = rowHeader4.GetCell(2);
                    cell30.CellStyle = cellStyle1;
                    // Name followed by ID, the same text CreateCabinetBodyList uses as this
                    // sheet's name.
                    cell30.SetCellValue(compose.Name + compose.ID);

                    ICell cell31 = rowHeader4.GetCell(4);
                    cell31.CellStyle = cellStyle1;
                    cell31.SetCellValue("产品规格");

                    ICell cell32 = rowHeader4.GetCell(6);
                    // Width*Depth*Height joined as text; a width of 800, depth 560 and height 2000
                    // read 800*560*2000.
                    cell32.SetCellValue(compose.Width + "*" + compose.Depth + "*" + compose.Height);


                    ICell cell35 = rowHeader4.GetCell(9);
                    cell35.CellStyle = cellStyle1;
                    cell35.SetCellValue("产品花色");

                    ICell cell36 = rowHeader4.GetCell(10);
                    cell36.SetCellValue(compose.ColorName);

                    ICell cell54 = rowHeader4.GetCell(12);
                    cell54.CellStyle = cellStyle1;
                    cell54.SetCellValue("下单员");

                    ICell cell51 = rowHeader4.GetCell(13);
                    cell51.SetCellValue("");


                    break;
                // Hardware layout over 7 columns: row 2 holds customer, order date and order
                // number, row 3 is one merged empty spacer, row 4 the column headings for the rows
                // appended later.
                case "五金清单":
                    IRow rowHeader5 = sheet.CreateRow(2);
                    IRow rowHeader6 = sheet.CreateRow(3);

                    //头部
                    IRow rowHeader7 = sheet.CreateRow(4);

                    CreateRow(rowHeader5, 7);
                    CreateRow(rowHeader6, 7);
                    CreateRow(rowHeader7, 7);

                    rowHeader6.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 0, 6));
                    // Joins columns 3 and 4 of row 2 so the date value spans both.
                    rowHeader5.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 3, 4));

                    ICell ccell10 = rowHeader5.GetCell(0);
                    ccell10.CellStyle = cellStyle1;
                    ccell10.SetCellValue("客户名称");

                    ICell c11 = rowHeader5.GetCell(1);
                    c11.CellStyle = cellStyle1;
                    c11.SetCellValue(sceneBom.UserName);

                    ICell cell12 = rowHeader5.GetCell(2);
                    cell12.CellStyle = cellStyle1;
                    cell12.SetCellValue("订单日期");

                    ICell cell13 = rowHeader5.GetCell(3);
                    cell13.SetCellValue(currentDatetimeStr);

                    ICell cell14 = rowHeader5.GetCell(5);
                    cell14.CellStyle = cellStyle1;
                    cell14.SetCellValue("订单号");

                    ICell cell15 = rowHeader5.GetCell(6);
                    cell15.CellStyle = cellStyle1;
                    cell15.SetCellValue(sceneBom.OrderCode);


                    ICell cell16 = rowHeader7.GetCell(0);
                    // Column widths are in 1/256 of a character: 7680 is 30 characters, 5120 is
                    // 20, 3840 is 15, 6400 is 25 and 2048 is 8. A width applies to the whole
                    // column, title rows included.
                    rowHeader7.Sheet.SetColumnWidth(0, 7680);
                    cell16.CellStyle = cellStyle1;
                    cell16.SetCellValue("货品名称");

                    ICell cell17 = rowHeader7.GetCell(1);
                    rowHeader7.Sheet.SetColumnWidth(1, 5120);
                    cell17.CellStyle = cellStyle1;
                    cell17.SetCellValue("规格");

                    ICell cell18 = rowHeader7.GetCell(2);
                    rowHeader7.Sheet.SetColumnWidth(2, 5120);
                    cell18.CellStyle = cellStyle1;
                    cell18.SetCellValue("长度");

                    ICell cell19 = rowHeader7.GetCell(3);
                    rowHeader7.Sheet.SetColumnWidth(3, 3840);
                    cell19.CellStyle = cellStyle1;
                    cell19.SetCellValue("数量");

                    ICell cell20 = rowHeader7.GetCell(4);
                    rowHeader7.Sheet.SetColumnWidth(4, 3840);
                    cell20.CellStyle = cellStyle1;
                    cell20.SetCellValue("单位");

                    ICell cell21 = rowHeader7.GetCell(5);
                    rowHeader7.Sheet.SetColumnWidth(5, 3840);
                    cell21.CellStyle = cellStyle1;
                    cell21.SetCellValue("花色");

                    ICell cell22 = rowHeader7.GetCell(6);
                    rowHeader7.Sheet.SetColumnWidth(6, 6400);
                    cell22.CellStyle = cellStyle1;
                    cell22.SetCellValue("货品编码");


                    break;
                // Door layout over 9 columns: row 2 pairs a label in one cell with a value merged
                // over two (1–2, 4–5, 7–8), row 3 is a merged spacer, row 4 holds the nine
                // headings.
                case "门清单":
                    //订单信息第一行
                    IRow rowHeader8 = sheet.CreateRow(2);

                    //订单信息第二行
                    IRow rowHeader9 = sheet.CreateRow(3);

                    //头部
                    IRow rowHeader10 = sheet.CreateRow(4);

                    CreateRow(rowHeader8, 9);
                    CreateRow(rowHeader9, 9);
                    CreateRow(rowHeader10, 9);

                    //合并header单元格
                    rowHeader9.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 0, 8));
                    rowHeader8.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 1, 2));
                    rowHeader8.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 4, 5));
                    rowHeader8.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 7, 8));

                    ICell cell23 = rowHeader8.GetCell(0);
                    cell23.CellStyle = cellStyle1;
                    cell23.SetCellValue("客户名称");

                    ICell cell24 = rowHeader8.GetCell(1);
                    cell24.CellStyle = cellStyle1;
                    cell24.SetCellValue(sceneBom.UserName);

                    ICell cell25 = rowHeader8.GetCell(3);
                    cell25.CellStyle = cellStyle1;
                    cell25.SetCellValue("订单日期");

                    ICell cell26 = rowHeader8.GetCell(4);
                    cell26.SetCellValue(currentDatetimeStr);

                    ICell cell27 = rowHeader8.GetCell(6);
                    cell27.CellStyle = cellStyle1;
                    cell27.SetCellValue("订单编号");

                    ICell cell28 = rowHeader8.GetCell(7);
                    cell28.CellStyle = cellStyle1;
                    cell28.SetCellValue(sceneBom.OrderCode);



                    ICell cell39 = rowHeader10.GetCell(0);
                    rowHeader10.Sheet.SetColumnWidth(0, 7680);
                    cell39.CellStyle = cellStyle1;
                    cell39.SetCellValue("货品名称");

                    ICell cell40 = rowHeader10.GetCell(1);
                    rowHeader10.Sheet.SetColumnWidth(1, 5120);
                    cell40.CellStyle = cellStyle1;
                    cell40.SetCellValue("花色");

                    ICell cell41 = rowHeader10.GetCell(2);
                    rowHeader10.Sheet.SetColumnWidth(2, 5120);
                    cell41.CellStyle = cellStyle1;
                    cell41.SetCellValue("基材");

                    ICell cell42 = rowHeader10.GetCell(3);
                    rowHeader10.Sheet.SetColumnWidth(3, 5120);
                    cell42.CellStyle = cellStyle1;
                    cell42.SetCellValue("成品长度");

                    ICell cell43 = rowHeader10.GetCell(4);
                    rowHeader10.Sheet.SetColumnWidth(4, 3840);
                    cell43.CellStyle = cellStyle1;
                    cell43.SetCellValue("成品宽度");

                    ICell cell44 = rowHeader10.GetCell(5);
                    rowHeader10.Sheet.SetColumnWidth(5, 3840);
                    cell44.CellStyle = cellStyle1;
                    cell44.SetCellValue("成品厚度");

                    ICell cell45 = rowHeader10.GetCell(6);
                    rowHeader10.Sheet.SetColumnWidth(6, 3840);
                    cell45.CellStyle = cellStyle1;
                    cell45.SetCellValue("单位");

                    ICell cell46 = rowHeader10.GetCell(7);
                    rowHeader10.Sheet.SetColumnWidth(7, 3840);
                    cell46.CellStyle = cellStyle1;
                    cell46.SetCellValue("数量");

                    ICell cell47 = rowHeader10.GetCell(8);
                    rowHeader10.Sheet.SetColumnWidth(8, 5120);
                    cell47.CellStyle = cellStyle1;
                    cell47.SetCellValue("货品编号");

                    break;
                // Same layout as the door branch, differing only in a few column widths, such as
                // 2048 units, 8 characters, for the quantity column.
                case "装饰部件清单":
                    //订单信息第一行
                    IRow rowHeader11 = sheet.CreateRow(2);

                    //订单信息第二行
                    IRow rowHeader12 = sheet.CreateRow(3);

                    //头部
                    IRow rowHeader13 = sheet.CreateRow(4);

                    CreateRow(rowHeader11, 9);
                    CreateRow(rowHeader12, 9);
                    CreateRow(rowHeader13, 9);

                    //合并header单元格
                    rowHeader12.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 0, 8));
                    rowHeader11.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 1, 2));
                    rowHeader11.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 4, 5));
                    rowHeader11.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 7, 8));

                    ICell cell55 = rowHeader11.GetCell(0);
                    cell55.CellStyle = cellStyle1;
                    cell55.SetCellValue("客户名称");

                    ICell cell56 = rowHeader11.GetCell(1);
                    cell56.CellStyle = cellStyle1;
                    cell56.SetCellValue(sceneBom.UserName);

                    ICell cell57 = rowHeader11.GetCell(3);
                    cell57.CellStyle = cellStyle1;
                    cell57.SetCellValue("订单日期");

                    ICell cell58 = rowHeader11.GetCell(4);
                    cell58.SetCellValue(currentDatetimeStr);

                    ICell cell59 = rowHeader11.GetCell(6);
                    cell59.CellStyle = cellStyle1;
                    cell59.SetCellValue("订单编号");

                    ICell cell60 = rowHeader11.GetCell(7);
                    cell60.CellStyle = cellStyle1;
                    cell60.SetCellValue(sceneBom.OrderCode);



                    ICell cell61 = rowHeader13.GetCell(0);
                    rowHeader13.Sheet.SetColumnWidth(0, 7680);
                    cell61.CellStyle = cellStyle1;
                    cell61.SetCellValue("货品名称");

                    ICell cell62 = rowHeader13.GetCell(1);
                    rowHeader13.Sheet.SetColumnWidth(1, 3840);
                    cell62.CellStyle = cellStyle1;
                    cell62.SetCellValue("花色");

                    ICell cell63 = rowHeader13.GetCell(2);
                    rowHeader13.Sheet.SetColumnWidth(2, 3840);
                    cell63.CellStyle = cellStyle1;
                    cell63.SetCellValue("基材");

                    ICell cell64 = rowHeader13.GetCell(3);
                    rowHeader13.Sheet.SetColumnWidth(3, 5120);
                    cell64.CellStyle = cellStyle1;
                    cell64.SetCellValue("成品长度");

                    ICell cell65 = rowHeader13.GetCell(4);
                    rowHeader13.Sheet.SetColumnWidth(4, 3840);
                    cell65.CellStyle = cellStyle1;
                    cell65.SetCellValue("成品宽度");

                    ICell cell66 = rowHeader13.GetCell(5);
                    rowHeader13.Sheet.SetColumnWidth(5, 3840);
                    cell66.CellStyle = cellStyle1;
                    cell66.SetCellValue("成品厚度");

                    ICell cell67 = rowHeader13.GetCell(6);
                    rowHeader13.Sheet.SetColumnWidth(6, 3840);
                    cell67.CellStyle = cellStyle1;
                    cell67.SetCellValue("单位");

                    ICell cell69 = rowHeader13.GetCell(7);
                    rowHeader13.Sheet.SetColumnWidth(7, 2048);
                    cell69.CellStyle = cellStyle1;
                    cell69.SetCellValue("数量");

                    ICell cell70 = rowHeader13.GetCell(8);
                    rowHeader13.Sheet.SetColumnWidth(8, 5120);
                    cell70.CellStyle = cellStyle1;
                    cell70.SetCellValue("货品编号");


                    break;
            }
        }

        /// <summary>
        /// 创建柜体明细清单表头
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="style"></param>
        private static void CreateCabinetBodyHead(ISheet sheet, ICellStyle style, int count)
        {
            // count shifts the two heading rows down: 0 puts them at rows 4 and 5, below the title
            // and order info, and CreateCabinetBodyList passes i + 5 for the second block so the
            // heading lands just after its four spacer rows.
            IRow row1 = sheet.CreateRow(4 + count);
            IRow row2 = sheet.CreateRow(5 + count);
            // 15 cells in both rows: 序号, 部件名称, finished length and width, cut length and width,
            // 厚度, 数量, 板件类型, 封边信息, 花色, 备注, 板件编号 and the two barcode columns, in the column order
            // CreateObject writes.
            CreateRow(row1, 15);
            CreateRow(row2, 15);

            ICell cell0 = row1.GetCell(0);
            cell0.CellStyle = style;
            row1.Sheet.SetColumnWidth(0, 2560);
            // Single-value headings are merged down across both rows; only 成品尺寸 and 开料尺寸 span two
            // columns in the top row, with 长度 and 宽度 under them in the second.
            row1.Sheet.AddMergedRegion(new CellRangeAddress(4 + count, 5 + count, 0, 0));
            cell0.SetCellValue("序号");

            ICell cell1 = row1.GetCell(1);
            row1.Sheet.SetColumnWidth(1, 3840);
            row1.Sheet.AddMergedRegion(new CellRangeAddress(4 + count, 5 + count, 1, 1));
            cell1.CellStyle = style;
            cell1.SetCellValue("部件名称");

            ICell cell2 = row1.GetCell(2);
            cell2.SetCellValue("成品尺寸");
            cell2.CellStyle = style;
            row1.Sheet.AddMergedRegion(new CellRangeAddress(4 + count, 4 + count, 2, 3));
            ICell cell7 = row2.GetCell(2);
            // Widths are set again on every call with the same values, so a second heading block
            // leaves the column widths unchanged.
            row2.Sheet.SetColumnWidth(2, 3072);
            cell7.CellStyle = style;
            cell7.SetCellValue("长度");
            ICell cell8 = row2.GetCell(3);
            row2.Sheet.SetColumnWidth(3, 3072);
            cell8.CellStyle = style;
            cell8.SetCellValue("宽度");

            ICell cell3 = row1.GetCell(4);
            cell3.SetCellValue("开料尺寸");
            cell3.CellStyle = style;
            row1.Sheet.AddMergedRegion(new CellRangeAddress(4 + count, 4 + count, 4, 5));
            ICell cell9 = row2.GetCell(4);
            row2.Sheet.SetColumnWidth(4, 3072);
            cell9.CellStyle = style;
            cell9.SetCellValue("长度");
            ICell cell53 = row2.GetCell(5);
            row2.Sheet.SetColumnWidth(5, 3072);
            cell53.CellStyle = style;
            cell53.SetCellValue("宽度");

            ICell cell4 = row1.GetCell(6);
            row1.Sheet.AddMergedRegion(new CellRangeAddress(4 + count, 5 + count, 6, 6)); row1.Sheet.SetColumnWidth(6, 2048);
            cell4.CellStyle = style;
            cell4.SetCellValue("厚度");

            ICell cell5 = row1.GetCell(7);
            row1.Sheet.SetColumnWidth(7, 2304);
            row1.Sheet.AddMergedRegion(new CellRangeAddress(4 + count, 5 + count, 7, 7));
            cell5.CellStyle = style;
            cell5.SetCellValue("数量");

            ICell cell6 = row1.GetCell(8);
            row1.Sheet.SetColumnWidth(8, 3840);
            row1.Sheet.AddMergedRegion(new CellRangeAddress(4 + count, 5 + count, 8, 8));
            cell6.CellStyle = style;
            cell6.SetCellValue("板件类型");

            ICell cell10 = row1.GetCell(9);
            row1.Sheet.SetColumnWidth(9, 5120);
            row1.Sheet.AddMergedRegion(new CellRangeAddress(4 + count, 5 + count, 9, 9));
            cell10.SetCellValue("封边信息");
            cell10.CellStyle = style;

            ICell cell11 = row1.GetCell(10);
            row1.Sheet.SetColumnWidth(10, 3840);
            row1.Sheet.AddMergedRegion(new CellRangeAddress(4 + count, 5 + count, 10, 10));
            cell11.CellStyle = style;
            cell11.SetCellValue("花色");

            ICell cell12 = row1.GetCell(11);
            row1.Sheet.SetColumnWidth(11, 3072);
            row1.Sheet.AddMergedRegion(new CellRangeAddress(4 + count, 5 + count, 11, 11));
            cell12.CellStyle = style;
            cell12.SetCellValue("备注");

            ICell cell13 = row1.GetCell(12);
            row1.Sheet.SetColumnWidth(12, 4608);
            row1.Sheet.AddMergedRegion(new CellRangeAddress(4 + count, 5 + count, 12, 12));
            cell13.CellStyle = style;
            cell13.SetCellValue("板件编号");

            ICell cell14 = row1.GetCell(13);
            row1.Sheet.SetColumnWidth(13, 4608);
            row1.Sheet.AddMergedRegion(new CellRangeAddress(4 + count, 5 + count, 13, 13));
            cell14.CellStyle = style;
            cell14.SetCellValue("正面条码");

            ICell cell15 = row1.GetCell(14);
            row1.Sheet.SetColumnWidth(14, 4608);
            row1.Sheet.AddMergedRegion(new CellRangeAddress(4 + count, 5 + count, 14, 14));
            cell15.CellStyle = style;
            cell15.SetCellValue("反面条码");
        }

        private static void CreateSheetHead(ISheet sheet, string sheetname, string customername, string orderID)
        {
            // Only 电子锯开料清单 has a layout: row 0 with 22 headings in the column order
            // CreateCabinetBodyList_CutList fills. Any other sheetname creates the style and
            // nothing else.
            ICellStyle cellStyle1 = sheet.Workbook.CreateCellStyle();
            cellStyle1.BorderBottom = BorderStyle.Thin;
            cellStyle1.BorderLeft = BorderStyle.Thin;
            cellStyle1.BorderRight = BorderStyle.Thin;
            cellStyle1.BorderTop = BorderStyle.Thin;
            cellStyle1.Alignment = HorizontalAlignment.Center;
            cellStyle1.VerticalAlignment = VerticalAlignment.Center;
            IFont font2H = sheet.Workbook.CreateFont();
            font2H.FontHeightInPoints = (short)18;
            font2H.Boldweight = (short)FontBoldWeight.Bold;
            cellStyle1.SetFont(font2H);
            string i;
            switch (i = sheetname)
            {
                case "电子锯开料清单":
                    IRow rowHeaderJSCG = sheet.CreateRow(0);
                    // 22 cells at 23 points with the shared row style, before the heading text and
                    // label style are applied to each.
                    CreateRow(rowHeaderJSCG, 22);

                    ICell cell1 = rowHeaderJSCG.GetCell(0);
                    rowHeaderJSCG.Sheet.SetColumnWidth(0, 7680);
                    cell1.CellStyle = cellStyle1;
                    cell1.SetCellValue("客户名称");

                    ICell cell52 = rowHeaderJSCG.GetCell(1);
                    rowHeaderJSCG.Sheet.SetColumnWidth(1, 5120);
                    cell52.CellStyle = cellStyle1;
                    cell52.SetCellValue("客户地址");

                    ICell cell2 = rowHeaderJSCG.GetCell(2);
                    rowHeaderJSCG.Sheet.SetColumnWidth(2, 5120);
                    cell2.CellStyle = cellStyle1;
                    cell2.SetCellValue("柜名");

                    ICell cell9 = rowHeaderJSCG.GetCell(3);
                    rowHeaderJSCG.Sheet.SetColumnWidth(3, 3840);
                    cell9.CellStyle = cellStyle1;
                    cell9.SetCellValue("订单号");

                    ICell cell10 = rowHeaderJSCG.GetCell(4);
                    rowHeaderJSCG.Sheet.SetColumnWidth(4, 3840);
                    cell10.CellStyle = cellStyle1;
                    cell10.SetCellValue("板件名称");

                    ICell cell3 = rowHeaderJSCG.GetCell(5);
                    rowHeaderJSCG.Sheet.SetColumnWidth(5, 3840);
                    cell3.CellStyle = cellStyle1;
                    cell3.SetCellValue("部件编码");

                    ICell cell4 = rowHeaderJSCG.GetCell(6);
                    rowHeaderJSCG.Sheet.SetColumnWidth(6, 6400);
                    cell4.CellStyle = cellStyle1;
                    cell4.SetCellValue("厚度");

                    ICell cell5 = rowHeaderJSCG.GetCell(7);
                    rowHeaderJSCG.Sheet.SetColumnWidth(7, 6400);
                    cell5.CellStyle = cellStyle1;
                    cell5.SetCellValue("成品长度");

                    ICell cell6 = rowHeaderJSCG.GetCell(8);
                    rowHeaderJSCG.Sheet.SetColumnWidth(8, 6400);
                    cell6.CellStyle = cellStyle1;
                    cell6.SetCellValue("成品宽度");

                    ICell cell11 = rowHeaderJSCG.GetCell(9);
                    rowHeaderJSCG.Sheet.SetColumnWidth(9, 6400);
                    cell11.CellStyle = cellStyle1;
                    cell11.SetCellValue("开料长度");

                    ICell cell12 = rowHeaderJSCG.GetCell(10);
                    rowHeaderJSCG.Sheet.SetColumnWidth(10, 6400);
                    cell12.CellStyle = cellStyle1;
                    cell12.SetCellValue("开料宽度");

                    ICell cell7 = rowHeaderJSCG.GetCell(11);
                    rowHeaderJSCG.Sheet.SetColumnWidth(11, 6400);
                    cell7.CellStyle = cellStyle1;
                    cell7.SetCellValue("封边描述");

                    ICell cell13 = rowHeaderJSCG.GetCell(12);
                    rowHeaderJSCG.Sheet.SetColumnWidth(12, 6400);
                    cell13.CellStyle = cellStyle1;
                    cell13.SetCellValue("基材");

                    ICell cell14 = rowHeaderJSCG.GetCell(13);
                    rowHeaderJSCG.Sheet.SetColumnWidth(13, 6400);
                    cell14.CellStyle = cellStyle1;
                    cell14.SetCellValue("花色");

                    ICell cell8 = rowHeaderJSCG.GetCell(14);
                    rowHeaderJSCG.Sheet.SetColumnWidth(14, 6400);
                    cell8.CellStyle = cellStyle1;
                    cell8.SetCellValue("数量");

                    ICell cell17 = rowHeaderJSCG.GetCell(15);
                    rowHeaderJSCG.Sheet.SetColumnWidth(15, 6400);
                    cell17.CellStyle = cellStyle1;
                    cell17.SetCellValue("板件类型");

                    ICell cell18 = rowHeaderJSCG.GetCell(16);
                    rowHeaderJSCG.Sheet.SetColumnWidth(16, 6400);
                    cell18.CellStyle = cellStyle1;
                    cell18.SetCellValue("正面条码");

                    ICell cell19 = rowHeaderJSCG.GetCell(17);
                    rowHeaderJSCG.Sheet.SetColumnWidth(17, 6400);
                    cell19.CellStyle = cellStyle1;
                    cell19.SetCellValue("反面条码");

                    ICell cell20 = rowHeaderJSCG.GetCell(18);
                    rowHeaderJSCG.Sheet.SetColumnWidth(18, 6400);
                    cell20.CellStyle = cellStyle1;
                    cell20.SetCellValue("打孔");

                    ICell cell21 = rowHeaderJSCG.GetCell(19);
                    rowHeaderJSCG.Sheet.SetColumnWidth(19, 6400);
                    cell21.CellStyle = cellStyle1;
                    cell21.SetCellValue("开槽");

                    ICell cell15 = rowHeaderJSCG.GetCell(20);
                    rowHeaderJSCG.Sheet.SetColumnWidth(20, 6400);
                    cell15.CellStyle = cellStyle1;
                    cell15.SetCellValue("纹理");

                    ICell cell16 = rowHeaderJSCG.GetCell(21);
                    rowHeaderJSCG.Sheet.SetColumnWidth(21, 6400);
                    cell16.CellStyle = cellStyle1;
                    cell16.SetCellValue("备注");
                    break;
            }
        }

        /// <summary>
        /// 创建Excel行
        /// </summary>
        /// <param name="row"></param>
        /// <param name="columnCount"></param>
        /// <returns></returns>
        private static IRow CreateRow(IRow row, int columnCount)
        {
            // Recreates cells 0 to columnCount − 1, replacing any that exist. All rows of a
            // workbook share one border style and font, made at its first call.
            row.HeightInPoints = 23;
            // The cached style is reused while rows belong to the same workbook; the .xls format
            // allows only about 4,000 cell styles, so one style per row would run out on large
            // sheets.
            ICellStyle cellStyle1 = rowStyle;
            // Reference comparison: the first call for a new workbook, or the first call after
            // another workbook was used, builds and caches a new style.
            if (rowStyleWorkbook != row.Sheet.Workbook)
            {
                cellStyle1 = rowStyle = row.Sheet.Workbook.CreateCellStyle();
                rowStyleWorkbook = row.Sheet.Workbook;
                cellStyle1.BorderBottom = BorderStyle.Thin;
                cellStyle1.BorderLeft = BorderStyle.Thin;
                cellStyle1.BorderRight = BorderStyle.Thin;
                cellStyle1.BorderTop = BorderStyle.Thin;
                IFont font2H = row.Sheet.Workbook.CreateFont();
                // 17-point bold, with borders but no alignment; callers that need centring set
                // their own style on the cell afterwards.
                font2H.FontHeightInPoints = (short)17;
                font2H.Boldweight = (short)FontBoldWeight.Bold;
                cellStyle1.SetFont(font2H);
            }


            for (int i = 0; i < columnCount; i++)
            {
                // CreateCell on an index that already holds a cell replaces it, dropping its value
                // and style; callers therefore call CreateRow before writing values, never after.
                ICell cell = row.CreateCell(i);
                cell.CellStyle = cellStyle1;
            }
            // Returning the row allows chaining; the calls shown ignore the result.
            return row;
        }

        //创建柜体清单
        private static void CreateCabinetBodyList(SceneBOM scenebom, IWorkbook workbook)
        {
            // Body style for the whole cabinet sheet: 17-point bold, centred, wrapping, bordered;
            // reused for headings, panel rows, hardware rows and the process card.
            ICellStyle cellStyle11 = workbook.CreateCellStyle();
            cellStyle11.BorderBottom = BorderStyle.Thin;
            cellStyle11.BorderLeft = BorderStyle.Thin;
            cellStyle11.BorderRight = BorderStyle.Thin;
            cellStyle11.BorderTop = BorderStyle.Thin;
            cellStyle11.Alignment = HorizontalAlignment.Center;
            cellStyle11.VerticalAlignment = VerticalAlignment.Center;
            cellStyle11.WrapText = true;
            IFont font1H = workbook.CreateFont();
            font1H.FontHeightInPoints = (short)17;
            font1H.Boldweight = (short)FontBoldWeight.Bold;
            cellStyle11.SetFont(font1H);

            // Each cabinet group gets its own sheet. Name followed by ID must be unique in the
            // workbook, otherwise CreateSheet throws and, with no catch here, the whole build
            // stops.
            foreach (ComposeGroup compose in scenebom.ComposeGroupList)
            {
                // Running sum of length × width over every panel written for this group, divided
                // by 1,000,000 at the end. Example: panels 600×400 and 720×560 add 240,000 and
                // 403,200, giving 643,200 and the cell text 0.64.
                double oSizePart = 0;
                // Collects every hardware item of the group: group and section parts, a
                // lift-support item from the config file, drawer tracks, link parts and objects
                // typed as hardware. Entries with equal keys are merged further down into
                // partListResult.
                List<OObject> partList = new List<OObject>();//配件清单
                if (compose.PartsList != null && compose.PartsList.Parts != null && compose.PartsList.Parts.Count > 0)
                {
                    foreach (Parts part in compose.PartsList.Parts)
                    {
                        OObject obj = new OObject();
                        obj.Name = part.Name;
                        obj.LinkCode = part.Number;
                        obj.Specs = part.Specs;
                        obj.Brand = part.Brand;
                        obj.UnitName = part.Unit;
                        // Counts are kept as strings on OObject, so the merge step below parses
                        // them back before adding.
                        obj.Count = part.Count.ToString();
                        partList.Add(obj);
                    }
                }
                //创建柜体工作表
                ISheet sheet4 = workbook.CreateSheet(compose.Name + compose.ID);
                CreateCaption(sheet4, "柜体清单明细");
                CreateOrderInfo(sheet4, "柜体清单明细", scenebom, compose);
                // count 0 places the column headings at rows 4 and 5, right under
                // CreateOrderInfo's rows 2 and 3, so panels start at row 6.
                int count = 0;
                CreateCabinetBodyHead(sheet4, cellStyle11, count);//创建清单头部

                //数据准备
                List<OObject> panelList = new List<OObject>();//所有数据
                // Each section adds its hardware to partList and its board objects to panelList;
                // panels are written only after all sections are read.
                foreach (SingleGroup single in compose.SingleGroupList)
                {
                    if (single.PartsList != null && single.PartsList.Parts != null && single.PartsList.Parts.Count > 0)
                    {
                        foreach (Parts part in single.PartsList.Parts)
                        {
                            OObject obj = new OObject();
                            obj.Name = part.Name;
                            obj.LinkCode = part.Number;
                            obj.Specs = part.Specs;
                            obj.Brand = part.Brand;
                            obj.UnitName = part.Unit;
                            obj.Count = part.Count.ToString();
                            partList.Add(obj);
                        }
                    }

                    // Sections whose GoodsType contains 翻门 with QiCheng "1" get one extra hardware
                    // item looked up in QiChengConfig.xml; without that file nothing is added.
                    if (single.GoodsType.Contains("翻门"))
                    {
                        if (single.QiCheng == "1")
                        {
                            // The config lives one directory above the current directory: with a
                            // current directory ending in \app\bin the file read is
                            // \app\QiChengConfig.xml.
                            string currentDir = System.Environment.CurrentDirectory;
                            int temp = currentDir.LastIndexOf("\\");
                            //跳过柜体，获取项目中配置根路径
                            currentDir = currentDir.Substring(0, temp);
                            string configPath = currentDir + "\\QiChengConfig.xml";
                            XmlDocument xmlDoc = new XmlDocument();

                            if (File.Exists(configPath))
                            {
                                xmlDoc.Load(configPath);
                                // The section's Name is placed in single quotes inside the XPath,
                                // so a name containing an apostrophe makes the query throw; the
                                // catch below then skips the item.
                                string xPath = "QiCheng/Var[@DName='" + single.Name + "']";
                                XmlNode xmlNode = null;
                                OObject qichengobj = new OObject();
                                qichengobj.ObjType = "功能五金";
                                qichengobj.UnitName = "个";
                                try
                                {
                                    // LastChild is the document's last top-level node, normally
                                    // its root element, so the first query looks for QiCheng/Var
                                    // under the root. If no Var has this DName, the fallback query
                                    // matches by GoodsType from the document node; a miss there
                                    // throws and is swallowed, adding nothing.
                                    xmlNode = xmlDoc.LastChild.SelectSingleNode(xPath);
                                    if (xmlNode != null)
                                    {
                                        string srtNumber = xmlNode.Attributes.GetNamedItem("QcNumber").Value;
                                        string strName = xmlNode.Attributes.GetNamedItem("QcName").Value;
                                        string strCount = xmlNode.Attributes.GetNamedItem("Count").Value;
                                        qichengobj.Count = strCount;
                                        qichengobj.LinkCode = srtNumber;
                                        qichengobj.Name = strName;
                                    }
                                    else
                                    {
                                        string xPath1 = "Poduct/QiCheng/Var[@GoodsType='" + single.GoodsType + "']";
                                        XmlNode xmlNod = xmlDoc.SelectSingleNode(xPath1);
                                        string srtNumber = xmlNod.Attributes.GetNamedItem("QcNumber").Value;
                                        string strName = xmlNod.Attributes.GetNamedItem("QcName").Value;
                                        string strCount = xmlNod.Attributes.GetNamedItem("Count").Value;
                                        qichengobj.Count = strCount;
                                        qichengobj.LinkCode = srtNumber;
                                        qichengobj.Name = strName;
                                    }
                                    // Reached only when one of the two lookups found a node with
                                    // all three attributes; the item carries type 功能五金 and unit 个.
                                    partList.Add(qichengobj);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }

                    // A drawer's track becomes one hardware line; a blank Count is treated as one
                    // piece.
                    if (single.GoodsType == "抽屉")
                    {
                        if (single.Track != null)
                        {
                            Track track = single.Track;
                            OObject OBJ = new OObject();
                            OBJ.Name = track.Name;
                            OBJ.LinkCode = track.LinkCode;
                            OBJ.UnitName = track.UnitName;
                            OBJ.Count = track.Count == "" ? "1" : track.Count;
                            partList.Add(OBJ);
                        }
                    }
                    foreach (OObject obj in single.ObjectList)
                    {
                        //配件
                        if (obj.LinkParts != null && obj.LinkParts.LinkList != null && obj.LinkParts.LinkList.Count > 0)
                        {
                            // Links whose names contain 开槽, 导轨 or 路轨 are left out; every other
                            // link becomes its own hardware line with its own count, and objects
                            // whose ObjType contains 五金 are added as hardware too.
                            foreach (Link link in obj.LinkParts.LinkList)
                            {
                                if (link.Name.Contains("开槽") || link.Name.Contains("导轨") || link.Name.Contains("路轨")) continue;
                                OObject oSizeObj = new OObject();
                                oSizeObj.Name = link.Name;
                                oSizeObj.LinkCode = link.Number;
                                oSizeObj.Specs = link.Specs; 
                                oSizeObj.Brand = link.Brand; 
                                oSizeObj.UnitName = link.UnitName;
                                oSizeObj.Count = link.Count.ToString();
                                partList.Add(oSizeObj);
                            }
                        }
                        //加进柜体明细里头去
                        if (obj.ObjType.Contains("五金"))
                        {
                            partList.Add(obj);
                        }
                    }
                    //仅显示平板门的面板
                    if (single.GoodsType.Contains("门"))
                    {
                        // This continue comes after the hardware steps above, so a door section
                        // that is not a 平板 door still adds its hardware but none of its boards.
                        if (single.SubType == null || !single.SubType.Contains("平板")) continue;
                    }
                    foreach (OObject obj in single.ObjectList)
                    {
                        // Inside a drawer whose SubType is set and not 平板, the object flagged
                        // DrawerFace "1" is left out; the drawer's other boards stay.
                        if (single.GoodsType.Contains("抽屉"))
                        {
                            if (single.SubType != null && !single.SubType.Contains("平板") && obj.DrawerFace != null && obj.DrawerFace == "1") { continue; }
                        }
                        // Only objects whose ObjType contains 板 are written as panels.
                        if (!obj.ObjType.Contains("板")) continue;//过滤非板类物料
                        panelList.Add(obj);
                    }
                }
                // i numbers panel rows from 1 across both panel blocks, and its final value also
                // positions the second heading.
                int i = 1;
                // Boards whose third VarList value equals 18 are written first. Convert.ToSingle
                // reads the text with the current culture, so "18" and "18.0" both match while
                // "18.5" falls into the second block; a VarList with fewer than three entries or a
                // non-numeric value throws.
                List<OObject> PanelOBJ = panelList.Where(a => Convert.ToSingle(a.VarList[2].Value) == 18).ToList();
                //写入柜体板件信息
                foreach (OObject obj in PanelOBJ)
                {
                    // Area uses VarList[0] and VarList[1], the finished length and width shown in
                    // columns 2 and 3.
                    oSizePart += StatisticsPanelArea(obj.VarList[0].Value, obj.VarList[1].Value);
                    // CreateObject appends the row after LastRowNum, so rows follow the heading in
                    // list order.
                    CreateObject(sheet4, scenebom, obj, cellStyle11, i);
                    i++;
                }

                // The remaining boards, of any thickness other than 18, form a second block with
                // its own heading.
                List<OObject> PanelOBJOpenBack = panelList.Where(a => !(Convert.ToSingle(a.VarList[2].Value) == 18)).ToList();
                // Four merged empty spacer rows and a second two-row heading precede that block.
                // Example: 3 boards of 18 fill rows 6–8 and leave i at 4; the spacers fill rows
                // 9–12 and the heading goes to rows 4 + (4 + 5) = 13 and 14.
                if (PanelOBJOpenBack.Count > 0)
                {
                    int rowIndex2 = sheet4.LastRowNum + 1;
                    IRow rowintzk2 = sheet4.CreateRow(rowIndex2);
                    CreateRow(rowintzk2, 15);
                    int rowIndex3 = sheet4.LastRowNum + 1;
                    IRow rowintzk3 = sheet4.CreateRow(rowIndex3);
                    CreateRow(rowintzk3, 15);
                    int rowIndex4 = sheet4.LastRowNum + 1;
                    IRow rowintzk4 = sheet4.CreateRow(rowIndex4);
                    CreateRow(rowintzk4, 15);

                    int rowIndex5 = sheet4.LastRowNum + 1;
                    IRow rowintzk5 = sheet4.CreateRow(rowIndex5);
                    CreateRow(rowintzk5, 15);
                    rowintzk2.Sheet.AddMergedRegion(new CellRangeAddress(rowIndex2, rowIndex2, 0, 14));
                    rowintzk3.Sheet.AddMergedRegion(new CellRangeAddress(rowIndex3, rowIndex3, 0, 14));
                    rowintzk4.Sheet.AddMergedRegion(new CellRangeAddress(rowIndex4, rowIndex4, 0, 14));
                    rowintzk5.Sheet.AddMergedRegion(new CellRangeAddress(rowIndex5, rowIndex5, 0, 14));
                    CreateCabinetBodyHead(sheet4, cellStyle11, i + 5);
                }

                foreach (OObject obj in PanelOBJOpenBack)
                {
                    oSizePart += StatisticsPanelArea(obj.VarList[0].Value, obj.VarList[1].Value);
                    CreateObject(sheet4, scenebom, obj, cellStyle11, i);
                    i++;
                }

                // Four more merged spacer rows close the panel list before the hardware list and
                // process card.
                int rowIndex6 = sheet4.LastRowNum + 1;
                IRow rowintzk6 = sheet4.CreateRow(rowIndex6);
                CreateRow(rowintzk6, 15);
                int rowIndex7 = sheet4.LastRowNum + 1;
                IRow rowintzk7 = sheet4.CreateRow(rowIndex7);
                CreateRow(rowintzk7, 15);
                int rowIndex8 = sheet4.LastRowNum + 1;
                IRow rowintzk8 = sheet4.CreateRow(rowIndex8);
                CreateRow(rowintzk8, 15);
                int rowIndex9 = sheet4.LastRowNum + 1;
                IRow rowintzk9 = sheet4.CreateRow(rowIndex9);
                CreateRow(rowintzk9, 15);

                rowintzk6.Sheet.AddMergedRegion(new CellRangeAddress(rowIndex6, rowIndex6, 0, 14));
                rowintzk7.Sheet.AddMergedRegion(new CellRangeAddress(rowIndex7, rowIndex7, 0, 14));
                rowintzk8.Sheet.AddMergedRegion(new CellRangeAddress(rowIndex8, rowIndex8, 0, 14));
                rowintzk9.Sheet.AddMergedRegion(new CellRangeAddress(rowIndex9, rowIndex9, 0, 14));


                // rowindex10 is the first of 22 empty bordered rows made below; the hardware list
                // fills their columns 0–9 and the process card their columns 10–14, side by side.
                int rowindex10 = sheet4.LastRowNum + 1;
                int count10 = 0;
                // count10 runs 0 to 21 inclusive, creating exactly the 22 rows rowindex10 to
                // rowindex10 + 21 that the process card addresses.
                for (; count10 <= 21; count10++)
                {
                    int rowindex11 = sheet4.LastRowNum + 1;
                    IRow row11 = sheet4.CreateRow(rowindex11);
                    CreateRow(row11, 15);
                }


                // Merges partList into partListResult. Two items are the same when name, specs,
                // brand, type and code match and either both have no VarList or their first three
                // values match.
                List<OObject> partListResult = new List<OObject>();

                foreach (OObject obj in partList)
                {
                    List<OObject> partListResult1 = partListResult.Where(a => a.Name == obj.Name && a.Specs == obj.Specs && a.Brand == obj.Brand && a.ObjType == obj.ObjType && a.LinkCode == obj.LinkCode && ((a.VarList == null && obj.VarList == null) || (a.VarList != null && obj.VarList != null && a.VarList[0].Value == obj.VarList[0].Value && a.VarList[1].Value == obj.VarList[1].Value && a.VarList[2].Value == obj.VarList[2].Value))).ToList();
                    // Only the first occurrence of a key is ever added, so at most one earlier
                    // entry matches, and the merged total is stored on that entry's object itself;
                    // objects taken directly from a section's ObjectList are therefore changed in
                    // the SceneBOM.
                    if (partListResult1.Count == 1)
                    {
                        double existingCount, addCount;
                        // Numeric counts are added: "2" and "3" give "5". If either count does not
                        // parse, the two strings are concatenated, so "2" and "x" give "2x".
                        if (double.TryParse(partListResult1[0].Count, out existingCount) && double.TryParse(obj.Count, out addCount))
                        {
                            partListResult1[0].Count = (existingCount + addCount).ToString();
                        }
                        else
                        {
                            partListResult1[0].Count += obj.Count;
                        }
                    }
                    else
                    {
                        partListResult.Add(obj);
                    }
                }

                int gtext = 0;
                if (partListResult.Count > 0)
                {
                    // Row rowindex10 holds the merged title across columns 0–9 and row rowindex10
                    // + 1 the column headings; both rows already exist, so GetRow finds them and
                    // CreateRow re-creates their 15 cells empty.
                    int wjglrow = rowindex10;
                    IRow hardRow = sheet4.GetRow(wjglrow);
                    gtext++;
                    CreateRow(hardRow, 15);
                    hardRow.Sheet.AddMergedRegion(new CellRangeAddress(wjglrow, wjglrow, 0, 9));
                    ICell cell = hardRow.GetCell(0);
                    cell.CellStyle = cellStyle11;
                    cell.SetCellValue("五金清单明细");

                    // Headings over merged spans: 序号 in 0, name in 1–2, count in 3, unit in 4,
                    // specs in 5–7 and memo in 8–9, matching the merges on each hardware row.
                    int wjrow = rowindex10 + 1;
                    IRow wjrowr = sheet4.GetRow(wjrow);
                    gtext++;
                    CreateRow(wjrowr, 15);

                    ICell cell15 = wjrowr.GetCell(0);
                    cell15.CellStyle = cellStyle11;
                    cell15.SetCellValue("序号");

                    ICell cell16 = wjrowr.GetCell(1);
                    cell16.CellStyle = cellStyle11;
                    cell16.SetCellValue("部件名称");

                    ICell cell17 = wjrowr.GetCell(3);
                    cell17.CellStyle = cellStyle11;
                    cell17.SetCellValue("数量");

                    ICell cell18 = wjrowr.GetCell(4);
                    cell18.CellStyle = cellStyle11;
                    cell18.SetCellValue("单位");

                    ICell cell19 = wjrowr.GetCell(5);
                    cell19.CellStyle = cellStyle11;
                    cell19.SetCellValue("五金规格");

                    ICell cell20 = wjrowr.GetCell(8);
                    cell20.CellStyle = cellStyle11;
                    cell20.SetCellValue("备注");

                    wjrowr.Sheet.AddMergedRegion(new CellRangeAddress(wjrow, wjrow, 1, 2));
                    wjrowr.Sheet.AddMergedRegion(new CellRangeAddress(wjrow, wjrow, 5, 7));
                    wjrowr.Sheet.AddMergedRegion(new CellRangeAddress(wjrow, wjrow, 8, 9));

                }

                // The process card is written whether or not there is hardware: a two-row 流程卡
                // title over columns 10–14, then two-row blocks for the heading and each step down
                // to the panel-area total at rowindex10 + 20.
                IRow J1 = sheet4.GetRow(rowindex10);
                J1.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10, rowindex10 + 1, 10, 14));
                ICell cell22 = J1.GetCell(10);
                cell22.CellStyle = cellStyle11;
                cell22.SetCellValue("流程卡");

                // Each block merges columns 10–11 for the step name, 12–13 for the handover time
                // and 14 for the operator across its two rows.
                IRow J2 = sheet4.GetRow(rowindex10 + 2);
                J2.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 2, rowindex10 + 3, 10, 11));
                J2.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 2, rowindex10 + 3, 12, 13));
                J2.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 2, rowindex10 + 3, 14, 14));

                ICell cell23 = J2.GetCell(10);
                cell23.SetCellValue("工序");
                cell23.CellStyle = cellStyle11;

                ICell cell24 = J2.GetCell(12);
                cell24.SetCellValue("交接时间");
                cell24.CellStyle = cellStyle11;

                ICell cell25 = J2.GetCell(14);
                cell25.SetCellValue("操作员");
                cell25.CellStyle = cellStyle11;

                IRow J3 = sheet4.GetRow(rowindex10 + 4);
                J3.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 4, rowindex10 + 5, 10, 11));
                J3.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 4, rowindex10 + 5, 12, 13));
                J3.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 4, rowindex10 + 5, 14, 14));

                ICell cell26 = J3.GetCell(10);
                cell26.SetCellValue("开料");
                cell26.CellStyle = cellStyle11;

                IRow J4 = sheet4.GetRow(rowindex10 + 6);
                J4.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 6, rowindex10 + 7, 10, 11));
                J4.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 6, rowindex10 + 7, 12, 13));
                J4.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 6, rowindex10 + 7, 14, 14));

                ICell cell27 = J4.GetCell(10);
                cell27.SetCellValue("封边");
                cell27.CellStyle = cellStyle11;

                IRow J5 = sheet4.GetRow(rowindex10 + 8);
                J5.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 8, rowindex10 + 9, 10, 11));
                J5.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 8, rowindex10 + 9, 12, 13));
                J5.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 8, rowindex10 + 9, 14, 14));

                ICell cell28 = J5.GetCell(10);
                cell28.SetCellValue("修边");
                cell28.CellStyle = cellStyle11;

                IRow J6 = sheet4.GetRow(rowindex10 + 10);
                J6.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 10, rowindex10 + 11, 10, 11));
                J6.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 10, rowindex10 + 11, 12, 13));
                J6.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 10, rowindex10 + 11, 14, 14));

                ICell cell29 = J6.GetCell(10);
                cell29.SetCellValue("打孔");
                cell29.CellStyle = cellStyle11;

                IRow J7 = sheet4.GetRow(rowindex10 + 12);
                J7.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 12, rowindex10 + 13, 10, 11));
                J7.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 12, rowindex10 + 13, 12, 13));
                J7.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 12, rowindex10 + 13, 14, 14));

                ICell cell30 = J7.GetCell(10);
                cell30.SetCellValue("试装");
                cell30.CellStyle = cellStyle11;


                IRow J8 = sheet4.GetRow(rowindex10 + 14);
                J8.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 14, rowindex10 + 15, 10, 11));
                J8.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 14, rowindex10 + 15, 12, 13));
                J8.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 14, rowindex10 + 15, 14, 14));

                ICell cell31 = J8.GetCell(10);
                cell31.SetCellValue("打包");
                cell31.CellStyle = cellStyle11;

                IRow J9 = sheet4.GetRow(rowindex10 + 16);
                J9.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 16, rowindex10 + 17, 10, 11));
                J9.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 16, rowindex10 + 17, 12, 13));
                J9.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 16, rowindex10 + 17, 14, 14));

                ICell cell34 = J9.GetCell(10);
                cell34.SetCellValue("入库");
                cell34.CellStyle = cellStyle11;


                // The last two blocks join columns 12–14 into one cell, for a signature and for
                // the area figure.
                IRow J10 = sheet4.GetRow(rowindex10 + 18);
                J10.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 18, rowindex10 + 19, 10, 11));
                J10.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 18, rowindex10 + 19, 12, 14));

                ICell cell32 = J10.GetCell(10);
                cell32.SetCellValue("质检签字");
                cell32.CellStyle = cellStyle11;


                IRow J11 = sheet4.GetRow(rowindex10 + 20);
                J11.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 20, rowindex10 + 21, 10, 11));
                J11.Sheet.AddMergedRegion(new CellRangeAddress(rowindex10 + 20, rowindex10 + 21, 12, 14));

                ICell cell33 = J11.GetCell(10);
                cell33.SetCellValue("板材平米合计");
                cell33.CellStyle = cellStyle11;
                ICell cell63 = J11.GetCell(12);
                // The summed length × width divided by 1,000,000 and formatted with two decimals,
                // so 1,250,000 gives 1.25; it is stored as text, not as a number.
                cell63.SetCellValue((oSizePart / 1000000).ToString("0.00"));
                cell63.CellStyle = cellStyle11;

                // hardrow1 is the item's sequence number from 1; hardrow2 the row it is written
                // to.
                int hardrow1 = 1;
                int hardrow2 = rowindex10 + 2;
                foreach (OObject pw in partListResult)
                {
                    IRow wjglr = null;
                    // Items 1 to 20 go into the pre-made rows rowindex10 + 2 to rowindex10 + 21,
                    // beside the process card. From item 21 on, the previous row already lies past
                    // rowindex10 + 20, so each further item gets a new row appended below the
                    // block.
                    if (hardrow2 > (rowindex10 + 20))
                    {
                        hardrow2 = sheet4.LastRowNum + 1;
                        wjglr = sheet4.CreateRow(hardrow2);
                        CreateRow(wjglr, 15);
                    }
                    else
                    {
                        // Item k goes to rowindex10 + k + 1: the first item to rowindex10 + 2,
                        // just under the column headings.
                        hardrow2 = rowindex10 + hardrow1 + 1;
                        wjglr = sheet4.GetRow(hardrow2);
                    }

                    // Cells 0 to 14 exist on every one of these rows, since all were built with
                    // CreateRow(…, 15).
                    ICell cell35 = wjglr.GetCell(0);
                    cell35.CellStyle = cellStyle11;
                    cell35.SetCellValue(hardrow1);

                    ICell cell36 = wjglr.GetCell(1);
                    cell36.CellStyle = cellStyle11;
                    cell36.SetCellValue(pw.Name);

                    ICell cell37 = wjglr.GetCell(3);
                    cell37.CellStyle = cellStyle11;
                    cell37.SetCellValue(pw.Count);

                    ICell cell38 = wjglr.GetCell(4);
                    cell38.CellStyle = cellStyle11;
                    cell38.SetCellValue(pw.UnitName);

                    ICell cell39 = wjglr.GetCell(5);
                    cell39.CellStyle = cellStyle11;
                    cell39.SetCellValue(pw.Specs);

                    ICell cell40 = wjglr.GetCell(8);
                    cell40.CellStyle = cellStyle11;
                    cell40.SetCellValue(pw.Memo);

                    // The same column spans as the hardware headings, merged on each item row.
                    wjglr.Sheet.AddMergedRegion(new CellRangeAddress(hardrow2, hardrow2, 1, 2));
                    wjglr.Sheet.AddMergedRegion(new CellRangeAddress(hardrow2, hardrow2, 5, 7));
                    wjglr.Sheet.AddMergedRegion(new CellRangeAddress(hardrow2, hardrow2, 8, 9));


                    hardrow1++;
                }
            }
        }

        /// <summary>
        /// 创建柜体明细内容
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="obj"></param>
        /// <param name="style"></param>
        private static void CreateObject(ISheet sheet, SceneBOM scenebom, OObject obj, ICellStyle style, int index)
        {
            // Appends one panel row of 15 bordered cells and fills it in the heading order of
            // CreateCabinetBodyHead. VarList is read by position: 0 finished length, 1 finished
            // width, 2 thickness, 3 edge information, 4 cut length, 5 cut width; fewer than six
            // entries or a null Material throws.
            IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
            CreateRow(row, 15);
            ICell cell0 = row.GetCell(0);
            cell0.CellStyle = style;
            cell0.SetCellValue(index);
            ICell cell1 = row.GetCell(1);
            cell1.CellStyle = style;
            cell1.SetCellValue(obj.Name);
            ICell cell2 = row.GetCell(2);
            cell2.CellStyle = style;
            cell2.SetCellValue(obj.VarList[0].Value);

            ICell cell3 = row.GetCell(3);
            cell3.CellStyle = style;
            cell3.SetCellValue(obj.VarList[1].Value);

            ICell cell43 = row.GetCell(4);
            cell43.CellStyle = style;
            cell43.SetCellValue(obj.VarList[4].Value);

            ICell cell44 = row.GetCell(5);
            cell44.CellStyle = style;
            cell44.SetCellValue(obj.VarList[5].Value);

            ICell cell4 = row.GetCell(6);
            cell4.CellStyle = style;
            cell4.SetCellValue(obj.VarList[2].Value);

            ICell cell5 = row.GetCell(7);
            cell5.CellStyle = style;
            // Quantity is always 1: each board has its own row and sequence number.
            cell5.SetCellValue(1);

            ICell cell6 = row.GetCell(8);
            cell6.CellStyle = style;
            cell6.SetCellValue(obj.ObjType);

            ICell cell7 = row.GetCell(9);
            cell7.SetCellValue(obj.VarList[3].Value);
            cell7.CellStyle = style;

            ICell cell8 = row.GetCell(10);
            cell8.CellStyle = style;
            cell8.SetCellValue(obj.Material.ColorName);

            ICell cell9 = row.GetCell(11);
            cell9.CellStyle = style;
            cell9.SetCellValue(obj.Memo);

            ICell cell10 = row.GetCell(12);
            cell10.CellStyle = style;

            ICell cell11 = row.GetCell(13);
            cell11.CellStyle = style;

            ICell cell12 = row.GetCell(14);
            cell12.CellStyle = style;
            // Without CncCode the three code cells stay blank. Otherwise each present code is
            // prefixed with the order code and stripped of hyphens, so order code A1 and code 12-3
            // give A1123; a null code gives an empty string.
            if (obj.CncCode != null)
            {
                cell10.SetCellValue((obj.CncCode.Code != null ? scenebom.OrderCode + obj.CncCode.Code.Replace("-", "") : ""));
                cell11.SetCellValue((obj.CncCode.Code1 != null ? scenebom.OrderCode + obj.CncCode.Code1.Replace("-", "") : ""));
                cell12.SetCellValue((obj.CncCode.Code2 != null ? scenebom.OrderCode + obj.CncCode.Code2.Replace("-", "") : ""));
            }
        }

        /// <summary>
        /// 比较两个物料是否相同
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="obj1"></param>
        /// <returns></returns>
        private static bool CompareObject(OObject obj, OObject obj1)
        {
            // Two objects match when name, Oclass and ObjType are equal; materials are compared
            // only when both exist, so a null material on either side never causes a mismatch.
            if (obj1.Name != obj.Name || obj1.Oclass != obj.Oclass || obj.ObjType != obj1.ObjType)
            {
                return false;
            }
            if (obj1.Material != null && obj.Material != null)
            {
                if (obj.Material.ColorName != obj1.Material.ColorName || obj1.Material.BaseName != obj.Material.BaseName || obj1.Material.MapDir != obj.Material.MapDir)
                {
                    return false;
                }
            }
            // VarList is compared only when both lists exist: counts must be equal, and when
            // non-empty the first four values must match, so such a list needs at least four
            // entries.
            if (obj.VarList != null && obj1.VarList != null)
            {
                if (obj.VarList.Count != obj1.VarList.Count) return false;
                if (obj.VarList.Count > 0 && obj1.VarList.Count > 0)
                {
                    if (obj.VarList[0].Value != obj1.VarList[0].Value || obj.VarList[1].Value != obj1.VarList[1].Value || obj.VarList[2].Value != obj1.VarList[2].Value || obj.VarList[3].Value != obj1.VarList[3].Value)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 计算板件面积
        /// </summary>
        /// <param name="length"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        private static double StatisticsPanelArea(string length, string width)
        {
            return Convert.ToDouble(length) * Convert.ToDouble(width);
        }

        /// <summary>
        /// 写入开料尺寸列
        /// </summary>
        /// <param name="mlset"></param>
        /// <param name="row"></param>
        /// <param name="style"></param>
        /// <param name="obj"></param>
        /// <returns>增加的列数</returns>
        private static int CreateCutSpecSheetCell(MLSet mlset, IRow row, ICellStyle style, OObject obj)
        {
            // Returns how many columns were inserted: 2 when mlset requests sheet "2", in which
            // case cut length and width go into columns 6 and 7, otherwise 0 with the row
            // untouched.
            int addCount = 0;
            try
            {
                if (mlset != null && mlset.Sheet == "2")
                {
                    ICell cutLengthCell = row.GetCell(6);
                    cutLengthCell.CellStyle = style;
                    ICell cutWidthCell = row.GetCell(7);
                    cutWidthCell.CellStyle = style;
                    // Each cut dimension is written only if VarList reaches that index, 4 for
                    // length and 5 for width, with trailing zeros trimmed by DealWidthFloat.
                    if (obj.VarList.Count > 4)
                    {
                        cutLengthCell.SetCellValue(DealWidthFloat(obj.VarList[4].Value));
                    }
                    if (obj.VarList.Count > 5)
                    {
                        cutWidthCell.SetCellValue(DealWidthFloat(obj.VarList[5].Value));
                    }
                    addCount = 2;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a row lacking cells 6 or 7, is logged and 0 is returned,
                // since addCount is set only after both cells are written.
                LogHelper.WriteLog(typeof(ExcelHelperCYNENOR), ex);
            }
            return addCount;
        }

        /// <summary>
        /// 按输出设置计算列数
        /// </summary>
        /// <param name="columnCount"></param>
        /// <param name="mlset"></param>
        /// <returns></returns>
        private static int CalColumnCount(int columnCount, MLSet mlset)
        {
            // Each output flag equal to "0" removes one column, and only when OutPut has exactly
            // two Vars. Example: 22 columns with both flags "0" give 20; with only the second flag
            // "0", 21.
            if (mlset.OutPut != null && mlset.OutPut.Vars.Count == 2 && mlset.OutPut.Vars[0].Value == "0")
            {
                columnCount--;
            }
            if (mlset.OutPut != null && mlset.OutPut.Vars.Count == 2 && mlset.OutPut.Vars[1].Value == "0")
            {
                columnCount--;
            }
            return columnCount;
        }

        /// <summary>
        /// 按输出设置写入数量和板件类型
        /// </summary>
        /// <param name="row"></param>
        /// <param name="style"></param>
        /// <param name="addc"></param>
        /// <param name="mlset"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        private static int SelectOutPut(IRow row, ICellStyle style, int addc, MLSet mlset, OObject obj)
        {
            // addc is the running column shift. A hidden quantity (second flag "0") moves the type
            // column one to the left; a shown one writes "1" at 8 + addc. Example: addc 2 writes
            // the quantity at 10 and the type at 11; with the quantity hidden the type goes to 10
            // and 1 is returned.
            if (mlset.OutPut != null && mlset.OutPut.Vars.Count == 2 && mlset.OutPut.Vars[1].Value == "0")
            {
                addc--;
            }
            else
            {
                ICell countCell = row.GetCell(8 + addc);
                countCell.CellStyle = style;
                countCell.SetCellValue("1");
            }
            // Same test on the first flag for the type column; the returned shift tells the caller
            // how far later columns move.
            if (mlset.OutPut != null && mlset.OutPut.Vars.Count == 2 && mlset.OutPut.Vars[0].Value == "0")
            {
                addc--;
            }
            else
            {
                ICell typeCell = row.GetCell(9 + addc);
                typeCell.CellStyle = style;
                typeCell.SetCellValue(obj.ObjType);
            }
            return addc;
        }

        /// <summary>
        /// 创建五金件
        /// </summary>
        /// <param name="scenebom"></param>
        /// <param name="sheet"></param>
        private static void CreateHardwareList(SceneBOM scenebom, ISheet sheet)
        {
            #region 格式
            // Writes the hardware sheet body in 7 columns: name, spec, length, count, unit, an
            // empty colour column and code. All items are first gathered and merged into lists
            // across every group, section and the order itself; rows are written only afterwards,
            // so a failure while gathering leaves no body rows.
            ICellStyle style = sheet.Workbook.CreateCellStyle();
            style.BorderBottom = BorderStyle.Thin;
            style.BorderLeft = BorderStyle.Thin;
            style.BorderRight = BorderStyle.Thin;
            style.BorderTop = BorderStyle.Thin;
            style.Alignment = HorizontalAlignment.Center;
            style.VerticalAlignment = VerticalAlignment.Center;
            style.WrapText = true;
            IFont font1H = sheet.Workbook.CreateFont();
            font1H.FontHeightInPoints = (short)17;
            font1H.Boldweight = (short)FontBoldWeight.Bold;
            style.SetFont(font1H);
            #endregion
            try
            {
                List<OObject> partListResult = new List<OObject>();//打包后节点数据
                List<Link> linkList = new List<Link>();//所有打包后的连接件数据
                List<Track> trackList = new List<Track>();//所有打包后的轨道数据
                List<Parts> partList = new List<Parts>();//所有打包后的配件数据
                List<SingleGroup> objectsizeList1 = new List<SingleGroup>();//归整后的横杆、墩、趴头
                foreach (ComposeGroup compose in scenebom.ComposeGroupList)
                {
                    if (compose.PartsList != null && compose.PartsList.Parts.Count > 0)
                    {
                        // DealWidthPartsWJ merges by Number into partList, reusing the first Parts
                        // object it sees for each number.
                        DealWidthPartsWJ(compose.PartsList.Parts, partList);//处理柜体配件数据
                    }

                    foreach (SingleGroup single in compose.SingleGroupList)
                    {
                        if (single.PartsList != null && single.PartsList.Parts.Count > 0)
                        {
                            DealWidthPartsWJ(single.PartsList.Parts, partList);
                        }

                        // Sliding-door sections contribute only their parts; their tracks, objects
                        // and links are skipped.
                        if (single.GoodsType == "移门") continue;

                        // Same QiChengConfig.xml lookup as in CreateCabinetBodyList, but the item
                        // is appended to the section's ObjectList, changing the SceneBOM, and is
                        // then counted by the object loop below because its type contains 五金.
                        if (single.GoodsType.Contains("翻门"))
                        {
                            if (single.QiCheng == "1")
                            {
                                string currentDir = System.Environment.CurrentDirectory;
                                int temp = currentDir.LastIndexOf("\\");
                                //跳过柜体，获取项目中配置根路径
                                currentDir = currentDir.Substring(0, temp);
                                string configPath = currentDir + "\\QiChengConfig.xml";
                                XmlDocument xmlDoc = new XmlDocument();

                                if (File.Exists(configPath))
                                {
                                    xmlDoc.Load(configPath);
                                    string xPath = "QiCheng/Var[@DName='" + single.Name + "']";
                                    XmlNode xmlNode = null;
                                    OObject qichengobj = new OObject();
                                    qichengobj.ObjType = "功能五金";
                                    qichengobj.UnitName = "个";
                                    try
                                    {
                                        xmlNode = xmlDoc.LastChild.SelectSingleNode(xPath);
                                        if (xmlNode != null)
                                        {
                                            string srtNumber = xmlNode.Attributes.GetNamedItem("QcNumber").Value;
                                            string strName = xmlNode.Attributes.GetNamedItem("QcName").Value;
                                            string strCount = xmlNode.Attributes.GetNamedItem("Count").Value;
                                            qichengobj.Count = strCount;
                                            qichengobj.LinkCode = srtNumber;
                                            qichengobj.Name = strName;
                                        }
                                        else
                                        {
                                            string xPath1 = "Poduct/QiCheng/Var[@GoodsType='" + single.GoodsType + "']";
                                            XmlNode xmlNod = xmlDoc.SelectSingleNode(xPath1);
                                            string srtNumber = xmlNod.Attributes.GetNamedItem("QcNumber").Value;
                                            string strName = xmlNod.Attributes.GetNamedItem("QcName").Value;
                                            string strCount = xmlNod.Attributes.GetNamedItem("Count").Value;
                                            qichengobj.Count = strCount;
                                            qichengobj.LinkCode = srtNumber;
                                            qichengobj.Name = strName;
                                        }
                                        single.ObjectList.Add(qichengobj);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }

                        if (single.GoodsType == "抽屉" && single.Track != null)
                        {
                            Track track = single.Track;
                            // Tracks merge by Name and LinkCode with both counts read as integers;
                            // a count that is not an integer string throws and the catch leaves
                            // the sheet without body rows. The first Track object of a key is
                            // added by reference and updated in place.
                            List<Track> tracks = trackList.Where(a => a.Name == track.Name && a.LinkCode == track.LinkCode).ToList();
                            if (tracks.Count == 1)
                            {
                                foreach (Track t in trackList)
                                {
                                    if (t.Name == track.Name && t.LinkCode == track.LinkCode)
                                    {
                                        int count = 0;
                                        count = (Convert.ToInt32(t.Count) + Convert.ToInt32(track.Count));
                                        t.Count = count.ToString();
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                trackList.Add(track);
                            }
                        }

                        foreach (OObject obj in single.ObjectList)
                        {
                            if (obj.ObjType.Contains("五金"))
                            {
                                // Hardware objects merge on name, Oclass, type, code and the first
                                // three VarList values. The first object keeps its own Count and
                                // every later match adds 1, whatever that object's Count is: a
                                // first Count of "2" then one more match gives "3"; a non-numeric
                                // first Count becomes "1".
                                List<OObject> wijos1 = partListResult.Where(a => a.Name == obj.Name && a.Oclass == obj.Oclass && a.ObjType == obj.ObjType && a.LinkCode == obj.LinkCode && ((a.VarList == null && obj.VarList == null) || (a.VarList != null && obj.VarList != null && a.VarList[0].Value == obj.VarList[0].Value && a.VarList[1].Value == obj.VarList[1].Value && a.VarList[2].Value == obj.VarList[2].Value))).ToList();
                                if (wijos1.Count == 1)
                                {
                                    int existingCount;
                                    int.TryParse(wijos1[0].Count, out existingCount);
                                    wijos1[0].Count = (existingCount + 1).ToString();
                                }
                                else
                                {
                                    partListResult.Add(obj);
                                }
                            }
                            //配件
                            if (obj.LinkParts != null && obj.LinkParts.LinkList != null && obj.LinkParts.LinkList.Count > 0)
                            {
                                foreach (Link link in obj.LinkParts.LinkList)
                                {
                                    // Link parts named exactly 开槽, or containing 导轨 or 路轨, are
                                    // skipped. A link with the same name, brand, specs and number
                                    // as an earlier one adds 1 to that earlier Link's Count; the
                                    // first occurrence keeps its own Count.
                                    if (link.Name == "开槽" || link.Name.Contains("导轨") || link.Name.Contains("路轨")) continue;
                                    List<Link> linkListResult = linkList.Where(a => a.Name == link.Name && a.Brand == link.Brand && a.Specs == link.Specs && a.Number == link.Number).ToList();
                                    if (linkListResult.Count == 1)
                                    {
                                        linkListResult[0].Count += 1;
                                    }
                                    else
                                    {
                                        linkList.Add(link);
                                    }
                                }
                            }
                        }
                    }
                }
                // Parts chosen for the whole order are merged last, into the same list as the
                // group and section parts.
                if (scenebom.SelParts != null && scenebom.SelParts.Parts.Count > 0)
                {
                    DealWidthPartsWJ(scenebom.SelParts.Parts, partList);//处理订单配件数据
                }

                //横杆等板件数据
                foreach (SingleGroup obz in objectsizeList1)
                {
                    // Rows for entries of objectsizeList1 show the width in the length column and
                    // the unit 米.
                    IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                    CreateRow(row, 7);
                    ICell cell0 = row.GetCell(0);
                    cell0.CellStyle = style;
                    cell0.SetCellValue(obz.Name);

                    ICell cell1 = row.GetCell(1);
                    cell1.CellStyle = style;
                    cell1.SetCellValue("");

                    ICell cell2 = row.GetCell(2);
                    cell2.CellStyle = style;
                    cell2.SetCellValue(obz.Width);

                    ICell cell3 = row.GetCell(3);
                    cell3.CellStyle = style;
                    cell3.SetCellValue(obz.Count);

                    ICell cell4 = row.GetCell(4);
                    cell4.CellStyle = style;
                    cell4.SetCellValue("米");

                    ICell cell5 = row.GetCell(5);
                    cell5.CellStyle = style;
                    cell5.SetCellValue("");

                    ICell cell6 = row.GetCell(6);
                    cell6.CellStyle = style;
                    cell6.SetCellValue(obz.LinkCode);
                }

                //路轨
                foreach (Track track in trackList)
                {
                    // Track rows follow, with count, unit and code; spec and length stay empty.
                    IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                    CreateRow(row, 7);
                    ICell cell0 = row.GetCell(0);
                    cell0.CellStyle = style;
                    cell0.SetCellValue(track.Name);

                    ICell cell1 = row.GetCell(1);
                    cell1.CellStyle = style;
                    cell1.SetCellValue("");

                    ICell cell2 = row.GetCell(2);
                    cell2.CellStyle = style;
                    cell2.SetCellValue("");

                    ICell cell3 = row.GetCell(3);
                    cell3.CellStyle = style;
                    cell3.SetCellValue(track.Count);

                    ICell cell4 = row.GetCell(4);
                    cell4.CellStyle = style;
                    cell4.SetCellValue(track.UnitName);

                    ICell cell5 = row.GetCell(5);
                    cell5.CellStyle = style;
                    cell5.SetCellValue("");

                    ICell cell6 = row.GetCell(6);
                    cell6.CellStyle = style;
                    cell6.SetCellValue(track.LinkCode);
                }

                // Hardware objects follow, each with its merged count.
                foreach (OObject item in partListResult)
                {
                    IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                    CreateRow(row, 7);
                    ICell cell0 = row.GetCell(0);
                    cell0.CellStyle = style;
                    cell0.SetCellValue(item.Name);

                    ICell cell1 = row.GetCell(1);
                    cell1.CellStyle = style;
                    if (item.VarList != null && item.VarList.Count > 0)
                    {
                        // Spec is the first three VarList values joined with *, such as
                        // 400*300*18; a non-empty VarList needs at least three entries.
                        cell1.SetCellValue(item.VarList[0].Value + "*" + item.VarList[1].Value + "*" + item.VarList[2].Value);
                    }

                    ICell cell11 = row.GetCell(2);
                    cell11.CellStyle = style;
                    // Only items whose Oclass is hbar, vbar or dbar show their first VarList value
                    // as a length.
                    if (item.Oclass == "hbar" || item.Oclass == "vbar" || item.Oclass == "dbar")
                    {
                        cell11.SetCellValue(item.VarList[0].Value);
                    }

                    ICell cell2 = row.GetCell(3);
                    cell2.CellStyle = style;
                    cell2.SetCellValue(item.Count);

                    ICell cell3 = row.GetCell(4);
                    cell3.CellStyle = style;
                    cell3.SetCellValue(item.UnitName);

                    ICell cell4 = row.GetCell(5);
                    cell4.CellStyle = style;
                    cell4.SetCellValue("");

                    ICell cell5 = row.GetCell(6);
                    cell5.CellStyle = style;
                    cell5.SetCellValue(item.LinkCode);
                }
                foreach (Link link in linkList)
                {
                    IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                    CreateRow(row, 7);
                    ICell cell0 = row.GetCell(0);
                    cell0.CellStyle = style;
                    if (link.Specs != null && link.Specs != "")
                    {
                        // Specs, when present, are appended in parentheses: name Hinge with specs
                        // 35 reads Hinge(35).
                        cell0.SetCellValue(link.Name + "(" + link.Specs + ")");
                    }
                    else
                    {
                        cell0.SetCellValue(link.Name);
                    }

                    ICell cell1 = row.GetCell(1);
                    cell1.CellStyle = style;
                    cell1.SetCellValue("");

                    ICell cell2 = row.GetCell(2);
                    cell2.CellStyle = style;
                    cell2.SetCellValue("");

                    ICell cell3 = row.GetCell(3);
                    cell3.CellStyle = style;
                    cell3.SetCellValue(link.Count);

                    ICell cell4 = row.GetCell(4);
                    cell4.CellStyle = style;
                    cell4.SetCellValue(link.UnitName);

                    ICell cell5 = row.GetCell(5);
                    cell5.CellStyle = style;
                    cell5.SetCellValue("");

                    ICell cell6 = row.GetCell(6);
                    cell6.CellStyle = style;
                    cell6.SetCellValue(link.Number);
                }
                // Parts come last, from the group, section and order parts merged by Number.
                foreach (Parts part in partList)
                {
                    IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                    CreateRow(row, 7);
                    ICell cell0 = row.GetCell(0);
                    cell0.CellStyle = style;
                    cell0.SetCellValue(part.Name);

                    ICell cell1 = row.GetCell(1);
                    cell1.CellStyle = style;
                    cell1.SetCellValue("");

                    ICell cell2 = row.GetCell(2);
                    cell2.CellStyle = style;
                    cell2.SetCellValue("");

                    ICell cell3 = row.GetCell(3);
                    cell3.CellStyle = style;
                    cell3.SetCellValue(part.Count);

                    ICell cell4 = row.GetCell(4);
                    cell4.CellStyle = style;
                    cell4.SetCellValue(part.Unit);

                    ICell cell5 = row.GetCell(5);
                    cell5.CellStyle = style;
                    cell5.SetCellValue("");

                    ICell cell6 = row.GetCell(6);
                    cell6.CellStyle = style;
                    cell6.SetCellValue(part.Number);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 门清单
        /// </summary>
        /// <param name="scenebom"></param>
        /// <param name="sheet"></param>
        private static void CreateDoorList(SceneBOM scenebom, ISheet sheet)
        {
            #region 格式
            // Body style: 17-point bold, centred, wrapping, bordered, shared by every door row
            // written here.
            ICellStyle cellStyle = sheet.Workbook.CreateCellStyle();
            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            cellStyle.WrapText = true;
            IFont font1H = sheet.Workbook.CreateFont();
            font1H.FontHeightInPoints = (short)17;
            font1H.Boldweight = (short)FontBoldWeight.Bold;
            cellStyle.SetFont(font1H);
            #endregion
            // Any failure ends the door list silently, keeping the rows already written.
            try
            {
                // Door rows are appended after sheet.LastRowNum, so they follow whatever header
                // rows the caller created.
                foreach (CNCDataModel.ComposeGroup compose in scenebom.ComposeGroupList)
                {
                    // yj is 1 until the first sliding door of this group has been written; it
                    // keeps the group's sliding doors to a single row.
                    int yj = 1;
                    // All sliding doors of this group, counted for the quantity of that single
                    // row.
                    List<SingleGroup> doorList_yijiedimensnStyle = compose.SingleGroupList.Where(a => a.GoodsType == "移门").ToList();
                    foreach (SingleGroup single in compose.SingleGroupList)
                    {

                        // Drawers whose SubType is none of 平板抽屉, 键盘抽, 格子架 or 裤架 list their front
                        // as a door item using the Face's own name, colour, base material and full
                        // size, quantity 1.
                        if (single.GoodsType.Contains("抽屉") && single.SubType != "平板抽屉" && single.SubType != "键盘抽" && single.SubType != "格子架" && single.SubType != "裤架")
                        {
                            // A drawer with a null SubType passes the tests above but is skipped
                            // entirely here, front included.
                            if (single.SubType == null) continue;
                            if (single.Face != null)
                            {
                                IRow row2222 = sheet.CreateRow(sheet.LastRowNum + 1);
                                CreateRow(row2222, 9);
                                ICell wcell2 = row2222.GetCell(0);
                                wcell2.CellStyle = cellStyle;
                                wcell2.SetCellValue(single.Face.Name);
                                ICell wcell21 = row2222.GetCell(1);
                                wcell21.CellStyle = cellStyle;
                                wcell21.SetCellValue(single.Face.ColorName);
                                ICell wcell22 = row2222.GetCell(2);
                                wcell22.CellStyle = cellStyle;
                                wcell22.SetCellValue(single.Face.BaseName);
                                //新增全尺寸信息
                                ICell wcell23 = row2222.GetCell(3);
                                wcell23.CellStyle = cellStyle;
                                wcell23.SetCellValue(single.Face.wheight);

                                ICell wcell24 = row2222.GetCell(4);
                                wcell24.CellStyle = cellStyle;
                                wcell24.SetCellValue(single.Face.wwidth);

                                ICell wcell25 = row2222.GetCell(5);
                                wcell25.CellStyle = cellStyle;
                                wcell25.SetCellValue(single.Face.wdepth);

                                ICell wcell3 = row2222.GetCell(6);
                                wcell3.CellStyle = cellStyle;
                                wcell3.SetCellValue("个");

                                ICell wcell4 = row2222.GetCell(7);
                                wcell4.CellStyle = cellStyle;
                                wcell4.SetCellValue("1");

                                ICell wcell5 = row2222.GetCell(8);
                                wcell5.CellStyle = cellStyle;
                                wcell5.SetCellValue("");
                            }
                        }

                        // A section is listed as a door only if GoodsType contains 门 and not 平板,
                        // SubType does not contain 平板, and it is not a PanelType "0" section whose
                        // SubType lacks 吸塑. Drawers never pass, since 抽屉 has no 门.
                        if (!single.GoodsType.Contains("门") || single.GoodsType.Contains("平板") || (single.PanelType == "0" && (single.SubType == null || !single.SubType.Contains("吸塑"))) || (single.SubType != null && single.SubType.Contains("平板"))) continue;
                        // Non-sliding doors each get a row; sliding doors only the first per
                        // group. Example: three sliding doors in one group give one row with
                        // quantity 3.
                        if (single.GoodsType != "移门" || (single.GoodsType == "移门" && yj == 1))
                        {
                            IRow row222 = sheet.CreateRow(sheet.LastRowNum + 1);
                            CreateRow(row222, 9);
                            ICell cell2 = row222.GetCell(0);
                            cell2.CellStyle = cellStyle;
                            cell2.SetCellValue(single.Name);
                            ICell cell21 = row222.GetCell(1);
                            cell21.CellStyle = cellStyle;
                            cell21.SetCellValue(single.ColorName);
                            ICell cell22 = row222.GetCell(2);
                            cell22.CellStyle = cellStyle;
                            cell22.SetCellValue(single.BaseName);
                            ICell cell23 = row222.GetCell(3);
                            cell23.CellStyle = cellStyle;
                            ICell cell24 = row222.GetCell(4);
                            cell24.CellStyle = cellStyle;
                            ICell cell25 = row222.GetCell(5);
                            cell25.CellStyle = cellStyle;

                            if (single.GoodsType.Contains("移门"))
                            {

                                // Sliding doors show the opening height and width rather than the
                                // leaf size; the increment blocks further rows for this group.
                                yj++;
                                cell23.SetCellValue(single.Holeheight);
                                cell24.SetCellValue(single.Holewidth);
                                cell25.SetCellValue(single.Depth);
                            }
                            else
                            {
                                // Other doors show their own Height, Width and Depth in the three
                                // size columns.
                                cell23.SetCellValue(single.Height);
                                cell24.SetCellValue(single.Width);
                                cell25.SetCellValue(single.Depth);
                            }
                            ICell cell3 = row222.GetCell(6);
                            cell3.CellStyle = cellStyle;
                            cell3.SetCellValue("扇");
                            ICell cell4 = row222.GetCell(7);
                            cell4.CellStyle = cellStyle;
                            if (single.GoodsType == "移门")
                            {
                                // Quantity of the sliding-door row is the number of sliding doors
                                // in this group.
                                cell4.SetCellValue(doorList_yijiedimensnStyle.Count);
                            }
                            else
                            {
                                cell4.SetCellValue("1");
                            }
                            ICell cell5 = row222.GetCell(8);
                            cell5.CellStyle = cellStyle;
                            cell5.SetCellValue("");
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 按门类型分别创建门清单工作表
        /// </summary>
        /// <param name="scenebom"></param>
        /// <param name="workbook"></param>
        private static void CreateDoorList(SceneBOM scenebom, IWorkbook workbook)
        {
            // Gathers every section whose GoodsType contains 门 from all groups and creates one
            // sheet per door type. The type key is SubType when it is non-empty, marked "0",
            // otherwise GoodsType, marked "1". Example: two 吸塑 doors and a sliding door without
            // SubType give sheets 吸塑 and 移门.
            List<SingleGroup> doorList = new List<SingleGroup>();
            //门类型：子类型为"0"，货品类型为"1"
            Dictionary<string, string> doorTypeDic = new Dictionary<string, string>();
            foreach (ComposeGroup compose in scenebom.ComposeGroupList)
            {
                foreach (SingleGroup single in compose.SingleGroupList)
                {
                    if (!single.GoodsType.Contains("门")) continue;
                    // The back-reference to the group is set on the scene object itself.
                    single.ParentCompose = compose;
                    doorList.Add(single);
                    // The first door with a given key fixes its marker; a later door whose key
                    // text is already present adds no new sheet.
                    if (single.SubType != null && single.SubType != "")
                    {
                        if (!doorTypeDic.ContainsKey(single.SubType))
                        {
                            doorTypeDic.Add(single.SubType, "0");
                        }
                    }
                    else
                    {
                        if (!doorTypeDic.ContainsKey(single.GoodsType))
                        {
                            doorTypeDic.Add(single.GoodsType, "1");
                        }
                    }
                }
            }
            // Keys become sheet names; a key equal to an existing sheet name, such as a cabinet
            // sheet, makes CreateSheet throw, and with no catch here the build stops.
            foreach (KeyValuePair<string, string> doorType in doorTypeDic)
            {
                ISheet sheet = workbook.CreateSheet(doorType.Key);
                IRow rowHeader = sheet.CreateRow(0);
                IRow rowHeader2 = sheet.CreateRow(1);
                CreateRow(rowHeader, 9);
                CreateRow(rowHeader2, 9);

                // Title style and order-info style are made per door sheet, each as a new workbook
                // style.
                ICellStyle captionStyle = sheet.Workbook.CreateCellStyle();
                captionStyle.BorderBottom = BorderStyle.Thin;
                captionStyle.BorderLeft = BorderStyle.Thin;
                captionStyle.BorderRight = BorderStyle.Thin;
                captionStyle.BorderTop = BorderStyle.Thin;
                captionStyle.Alignment = HorizontalAlignment.Center;
                captionStyle.VerticalAlignment = VerticalAlignment.Center;
                IFont font1H = sheet.Workbook.CreateFont();
                font1H.FontHeightInPoints = (short)20;
                font1H.Boldweight = (short)FontBoldWeight.Bold;
                captionStyle.SetFont(font1H);

                //合并header单元格
                rowHeader.Sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, 8));
                ICell captionCell = rowHeader.GetCell(0);
                captionCell.CellStyle = captionStyle;
                // The title reads the key followed by 清单 in the merged area of rows 0–1, columns
                // 0–8.
                captionCell.SetCellValue(doorType.Key + "清单");

                //订单信息第一行
                IRow rowHeader3 = sheet.CreateRow(2);
                //订单信息第二行
                IRow rowHeader4 = sheet.CreateRow(3);
                //头部
                IRow rowHeader5 = sheet.CreateRow(4);

                // Rows 2–4 repeat CreateOrderInfo's 门清单 layout: customer, today's date and order
                // number in row 2, a merged spacer in row 3 and nine headings in row 4.
                ICellStyle cellStyle1 = sheet.Workbook.CreateCellStyle();
                cellStyle1.BorderBottom = BorderStyle.Thin;
                cellStyle1.BorderLeft = BorderStyle.Thin;
                cellStyle1.BorderRight = BorderStyle.Thin;
                cellStyle1.BorderTop = BorderStyle.Thin;
                cellStyle1.Alignment = HorizontalAlignment.Center;
                cellStyle1.VerticalAlignment = VerticalAlignment.Center;
                IFont font2H = sheet.Workbook.CreateFont();
                font2H.FontHeightInPoints = (short)18;
                font2H.Boldweight = (short)FontBoldWeight.Bold;
                cellStyle1.SetFont(font2H);

                string currentDatetimeStr = DateTime.Now.ToString("yyyy-MM-dd");

                CreateRow(rowHeader3, 9);
                CreateRow(rowHeader4, 9);
                CreateRow(rowHeader5, 9);

                // Same merges as the door branch of CreateOrderInfo: row 3 across all nine columns
                // and three value spans in row 2.
                rowHeader4.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 0, 8));
                rowHeader3.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 1, 2));
                rowHeader3.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 4, 5));
                rowHeader3.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 7, 8));

                ICell cell23 = rowHeader3.GetCell(0);
                cell23.CellStyle = cellStyle1;
                cell23.SetCellValue("客户名称");

                ICell cell24 = rowHeader3.GetCell(1);
                cell24.CellStyle = cellStyle1;
                cell24.SetCellValue(scenebom.UserName);

                ICell cell25 = rowHeader3.GetCell(3);
                cell25.CellStyle = cellStyle1;
                cell25.SetCellValue("订单日期");

                ICell cell26 = rowHeader3.GetCell(4);
                cell26.SetCellValue(currentDatetimeStr);

                ICell cell27 = rowHeader3.GetCell(6);
                cell27.CellStyle = cellStyle1;
                cell27.SetCellValue("订单编号");

                ICell cell28 = rowHeader3.GetCell(7);
                cell28.CellStyle = cellStyle1;
                cell28.SetCellValue(scenebom.OrderCode);

                ICell cell39 = rowHeader5.GetCell(0);
                rowHeader5.Sheet.SetColumnWidth(0, 7680);
                cell39.CellStyle = cellStyle1;
                cell39.SetCellValue("货品名称");

                ICell cell40 = rowHeader5.GetCell(1);
                rowHeader5.Sheet.SetColumnWidth(1, 5120);
                cell40.CellStyle = cellStyle1;
                cell40.SetCellValue("花色");

                ICell cell41 = rowHeader5.GetCell(2);
                rowHeader5.Sheet.SetColumnWidth(2, 5120);
                cell41.CellStyle = cellStyle1;
                cell41.SetCellValue("基材");

                ICell cell42 = rowHeader5.GetCell(3);
                rowHeader5.Sheet.SetColumnWidth(3, 5120);
                cell42.CellStyle = cellStyle1;
                cell42.SetCellValue("成品长度");

                ICell cell43 = rowHeader5.GetCell(4);
                rowHeader5.Sheet.SetColumnWidth(4, 3840);
                cell43.CellStyle = cellStyle1;
                cell43.SetCellValue("成品宽度");

                ICell cell44 = rowHeader5.GetCell(5);
                rowHeader5.Sheet.SetColumnWidth(5, 3840);
                cell44.CellStyle = cellStyle1;
                cell44.SetCellValue("成品厚度");

                ICell cell45 = rowHeader5.GetCell(6);
                rowHeader5.Sheet.SetColumnWidth(6, 3840);
                cell45.CellStyle = cellStyle1;
                cell45.SetCellValue("单位");

                ICell cell46 = rowHeader5.GetCell(7);
                rowHeader5.Sheet.SetColumnWidth(7, 3840);
                cell46.CellStyle = cellStyle1;
                cell46.SetCellValue("数量");

                ICell cell47 = rowHeader5.GetCell(8);
                rowHeader5.Sheet.SetColumnWidth(8, 5120);
                cell47.CellStyle = cellStyle1;
                cell47.SetCellValue("货品编号");

                // Door rows start at row 5, each appended after LastRowNum.
                foreach (SingleGroup single in doorList)
                {
                    // A door belongs to this sheet when the key's marker and the matching field
                    // agree: marker "0" with its SubType, or marker "1" with its GoodsType.
                    if (!((doorType.Value == "0" && doorType.Key == single.SubType) || (doorType.Value == "1" && doorType.Key == single.GoodsType))) continue;
                    // A sliding door is expanded: a merged title row with its name and
                    // Height*Width*Depth, one row per object, then one row per link part of those
                    // objects.
                    if (single.GoodsType.Contains("移门"))
                    {
                        int titleRowIndex = sheet.LastRowNum + 1;
                        IRow titleRow = sheet.CreateRow(titleRowIndex);
                        CreateRow(titleRow, 9);
                        titleRow.Sheet.AddMergedRegion(new CellRangeAddress(titleRowIndex, titleRowIndex, 0, 8));
                        ICell titleCell = titleRow.GetCell(0);
                        titleCell.CellStyle = cellStyle1;
                        // Example: a door named D1 with height 2000, width 900 and depth 40 is
                        // titled D1(2000*900*40).
                        titleCell.SetCellValue(single.Name + "(" + single.Height + "*" + single.Width + "*" + single.Depth + ")");

                        // Link parts of all objects of this door, listed after the object rows in
                        // collection order with no merging.
                        List<Link> linkList = new List<Link>();
                        foreach (OObject obj in single.ObjectList)
                        {
                            if (obj.LinkParts != null)
                            {
                                linkList.AddRange(obj.LinkParts.LinkList);
                            }
                            IRow objRow = sheet.CreateRow(sheet.LastRowNum + 1);
                            CreateRow(objRow, 9);
                            ICell cell0 = objRow.GetCell(0);
                            cell0.CellStyle = cellStyle1;
                            cell0.SetCellValue(obj.Name);
                            ICell cell1 = objRow.GetCell(1);
                            cell1.CellStyle = cellStyle1;
                            cell1.SetCellValue(obj.Material != null ? obj.Material.ColorName : "");
                            ICell cell2 = objRow.GetCell(2);
                            cell2.CellStyle = cellStyle1;
                            cell2.SetCellValue(obj.Material != null ? obj.Material.BaseName : "");
                            ICell cell3 = objRow.GetCell(3);
                            cell3.CellStyle = cellStyle1;
                            ICell cell4 = objRow.GetCell(4);
                            cell4.CellStyle = cellStyle1;
                            ICell cell5 = objRow.GetCell(5);
                            cell5.CellStyle = cellStyle1;
                            // Sizes are matched by NickName, so the position of each Var does not
                            // matter; an object with no Length, Width or Thickness var leaves that
                            // cell blank, and a repeated name keeps the last value.
                            foreach (Var var in obj.VarList)
                            {
                                switch (var.NickName)
                                {
                                    case "Length":
                                        cell3.SetCellValue(var.Value);
                                        break;
                                    case "Width":
                                        cell4.SetCellValue(var.Value);
                                        break;
                                    case "Thickness":
                                        cell5.SetCellValue(var.Value);
                                        break;
                                }
                            }
                            ICell cell6 = objRow.GetCell(6);
                            cell6.CellStyle = cellStyle1;
                            cell6.SetCellValue(obj.UnitName);
                            ICell cell7 = objRow.GetCell(7);
                            cell7.CellStyle = cellStyle1;
                            cell7.SetCellValue("1");
                            ICell cell8 = objRow.GetCell(8);
                            cell8.CellStyle = cellStyle1;
                            cell8.SetCellValue("");
                        }
                        if (linkList.Count > 0)
                        {
                            foreach (Link link in linkList)
                            {
                                IRow linkRow = sheet.CreateRow(sheet.LastRowNum + 1);
                                CreateRow(linkRow, 9);
                                ICell cell0 = linkRow.GetCell(0);
                                cell0.CellStyle = cellStyle1;
                                cell0.SetCellValue(link.Name);
                                ICell cell1 = linkRow.GetCell(1);
                                cell1.CellStyle = cellStyle1;
                                cell1.SetCellValue("");
                                ICell cell2 = linkRow.GetCell(2);
                                cell2.CellStyle = cellStyle1;
                                cell2.SetCellValue("");
                                ICell cell3 = linkRow.GetCell(3);
                                cell3.CellStyle = cellStyle1;
                                ICell cell4 = linkRow.GetCell(4);
                                cell4.CellStyle = cellStyle1;
                                ICell cell5 = linkRow.GetCell(5);
                                cell5.CellStyle = cellStyle1;
                                cell3.SetCellValue("");
                                cell4.SetCellValue("");
                                cell5.SetCellValue("");
                                ICell cell6 = linkRow.GetCell(6);
                                cell6.CellStyle = cellStyle1;
                                cell6.SetCellValue(link.UnitName);
                                ICell cell7 = linkRow.GetCell(7);
                                cell7.CellStyle = cellStyle1;
                                // Every link row has quantity 1 and the link's Number as its code,
                                // so a repeated link shows as several rows.
                                cell7.SetCellValue("1");
                                ICell cell8 = linkRow.GetCell(8);
                                cell8.CellStyle = cellStyle1;
                                cell8.SetCellValue(link.Number);
                            }
                        }
                    }
                    else
                    {
                        IRow row222 = sheet.CreateRow(sheet.LastRowNum + 1);
                        CreateRow(row222, 9);
                        ICell cell2 = row222.GetCell(0);
                        cell2.CellStyle = cellStyle1;
                        cell2.SetCellValue(single.Name);
                        ICell cell21 = row222.GetCell(1);
                        cell21.CellStyle = cellStyle1;
                        cell21.SetCellValue(single.ColorName);
                        ICell cell22 = row222.GetCell(2);
                        cell22.CellStyle = cellStyle1;
                        cell22.SetCellValue(single.BaseName);
                        ICell cell23Size = row222.GetCell(3);
                        cell23Size.CellStyle = cellStyle1;
                        ICell cell24Size = row222.GetCell(4);
                        cell24Size.CellStyle = cellStyle1;
                        ICell cell25Size = row222.GetCell(5);
                        cell25Size.CellStyle = cellStyle1;
                        // The sizes pass through orderSpecSize, which sorts them and hands them to
                        // SpecDataModel largest first; each is written rounded to a whole number
                        // by the "0" format, so 449.6 shows as 450.
                        BomExcelDLL.DataModel.SpecDataModel model = orderSpecSize(single.Width, single.Height, single.Depth);
                        cell23Size.SetCellValue(Convert.ToSingle(model.Width).ToString("0"));
                        cell24Size.SetCellValue(Convert.ToSingle(model.Height).ToString("0"));
                        cell25Size.SetCellValue(Convert.ToSingle(model.Depth).ToString("0"));
                        ICell cell3 = row222.GetCell(6);
                        cell3.CellStyle = cellStyle1;
                        cell3.SetCellValue("扇");
                        ICell cell4 = row222.GetCell(7);
                        cell4.CellStyle = cellStyle1;
                        cell4.SetCellValue("1");
                        ICell cell5 = row222.GetCell(8);
                        cell5.CellStyle = cellStyle1;
                        cell5.SetCellValue("");
                    }
                }
            }
        }

        /// <summary>
        /// 处理橱柜外销配件数据，相同配件相加后归整
        /// </summary>
        /// <param name="partList"></param>
        /// <param name="resultList"></param>
        private static void DealWidthPartsWJ(List<Parts> partList, List<Parts> resultList)
        {

            // Merges into resultList by Number alone: two parts with different names but the same
            // Number become one line under the first name. The first Parts object of a Number is
            // added by reference, so later additions change that object in the SceneBOM. Example:
            // counts 2 and 3 for one number leave a single entry with count 5.
            foreach (Parts part in partList)
            {
                List<Parts> partsList = resultList.Where(a => part.Number == a.Number).ToList();

                if (partsList.Count > 0)
                {
                    partsList[0].Count += part.Count;
                }
                else
                {
                    resultList.Add(part);
                }
            }
        }
        /// <summary>
        /// 创建装饰部件清单
        /// </summary>
        /// <param name="scenebom"></param>
        /// <param name="sheet"></param>
        private static void CreateDecorationList(SceneBOM scenebom, ISheet sheet)
        {
            #region 格式
            // Body style: 17-point bold, centred, wrapping, bordered, shared by every decoration
            // row.
            ICellStyle cellStyle = sheet.Workbook.CreateCellStyle();
            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            cellStyle.WrapText = true;
            IFont font1H = sheet.Workbook.CreateFont();
            font1H.FontHeightInPoints = (short)17;
            font1H.Boldweight = (short)FontBoldWeight.Bold;
            cellStyle.SetFont(font1H);
            #endregion
            XmlDocument xmldoc = new XmlDocument();
            // The settings file is read from Config under the current directory; without it the
            // sheet keeps only the title and header rows written by the caller.
            string hardPath = System.Environment.CurrentDirectory + "\\Config\\OutputMaterialListSetting.xml";
            if (!File.Exists(hardPath))
            {
                return;
            }
            xmldoc.Load(hardPath);
            // Any exception, such as a Var without a splite attribute, ends the list silently with
            // the rows already written.
            try
            {
                foreach (CNCDataModel.ComposeGroup compose in scenebom.ComposeGroupList)
                {
                    foreach (CNCDataModel.SingleGroup single in compose.SingleGroupList)
                    {

                        string goodType = single.GoodsType;
                        // Listing rules live under MaterialSet/MSheet with id 4; without that node
                        // nothing is listed.
                        XmlNode sheetNode = xmldoc.SelectSingleNode("MaterialSet/MSheet[@id='4']");
                        if (sheetNode == null) continue;
                        // A Var whose type equals the section's GoodsType selects the section;
                        // sections without such a Var are not listed.
                        XmlNode varNode = sheetNode.SelectSingleNode("Var[@type='" + goodType + "']");

                        if (varNode != null)
                        {
                            string spliteStr = varNode.Attributes.GetNamedItem("splite").Value;
                            // splite "true" lists every object of the section on its own row with
                            // its material and size; any other value lists the section once with
                            // its sorted overall size.
                            if (spliteStr == "true")
                            {
                                foreach (OObject obj in single.ObjectList)
                                {
                                    IRow row222 = sheet.CreateRow(sheet.LastRowNum + 1);
                                    CreateRow(row222, 9);
                                    ICell cell2 = row222.GetCell(0);
                                    cell2.CellStyle = cellStyle;
                                    cell2.SetCellValue(obj.Name);
                                    ICell cell21 = row222.GetCell(1);
                                    cell21.CellStyle = cellStyle;
                                    ICell cell22 = row222.GetCell(2);
                                    cell22.CellStyle = cellStyle;
                                    if (obj.Material != null)
                                    {
                                        cell21.SetCellValue(obj.Material.ColorName);
                                        cell22.SetCellValue(obj.Material.BaseName);
                                    }
                                    ICell cell23 = row222.GetCell(3);
                                    cell23.CellStyle = cellStyle;
                                    ICell cell24 = row222.GetCell(4);
                                    cell24.CellStyle = cellStyle;
                                    ICell cell25 = row222.GetCell(5);
                                    cell25.CellStyle = cellStyle;
                                    if (obj.VarList.Count == 3)
                                    {
                                        // Sizes are written only when the object has exactly three
                                        // Vars, in their stored order.
                                        cell23.SetCellValue(obj.VarList[0].Value);
                                        cell24.SetCellValue(obj.VarList[1].Value);
                                        cell25.SetCellValue(obj.VarList[2].Value);
                                    }
                                    ICell cell3 = row222.GetCell(6);
                                    cell3.CellStyle = cellStyle;
                                    cell3.SetCellValue(obj.UnitName);
                                    ICell cell4 = row222.GetCell(7);
                                    cell4.CellStyle = cellStyle;
                                    cell4.SetCellValue("1");
                                    ICell cell5 = row222.GetCell(8);
                                    cell5.CellStyle = cellStyle;
                                    cell5.SetCellValue("");
                                }
                            }
                            else
                            {
                                // Whole-section row: name, colour and base of the section, then
                                // its three sizes from orderSpecSize, unit from the section and
                                // quantity 1.
                                IRow row222 = sheet.CreateRow(sheet.LastRowNum + 1);
                                CreateRow(row222, 9);
                                ICell cell2 = row222.GetCell(0);
                                cell2.CellStyle = cellStyle;
                                cell2.SetCellValue(single.Name);
                                ICell cell21 = row222.GetCell(1);
                                cell21.CellStyle = cellStyle;
                                cell21.SetCellValue(single.ColorName);
                                ICell cell22 = row222.GetCell(2);
                                cell22.CellStyle = cellStyle;
                                cell22.SetCellValue(single.BaseName);
                                ICell cell23 = row222.GetCell(3);
                                cell23.CellStyle = cellStyle;
                                ICell cell24 = row222.GetCell(4);
                                cell24.CellStyle = cellStyle;
                                ICell cell25 = row222.GetCell(5);
                                cell25.CellStyle = cellStyle;
                                // The sorted sizes are written as returned, with no rounding.
                                BomExcelDLL.DataModel.SpecDataModel model = orderSpecSize(single.Width, single.Height, single.Depth);
                                cell23.SetCellValue(model.Width);
                                cell24.SetCellValue(model.Height);
                                cell25.SetCellValue(model.Depth);
                                ICell cell3 = row222.GetCell(6);
                                cell3.CellStyle = cellStyle;
                                cell3.SetCellValue(single.UnitName);
                                ICell cell4 = row222.GetCell(7);
                                cell4.CellStyle = cellStyle;
                                cell4.SetCellValue("1");
                                ICell cell5 = row222.GetCell(8);
                                cell5.CellStyle = cellStyle;
                                cell5.SetCellValue("");

                            }

                        }

                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// 创建柜体板件开料清单
        /// </summary>
        /// <param name="scenebom"></param>
        /// <param name="sheet"></param>
        /// <param name="mlset"></param>
        private static void CreateCabinetBodyList_CutList(CNCDataModel.SceneBOM scenebom, ISheet sheet, MLSet mlset = null)
        {
            // Body style: 17-point bold, centred, wrapping, bordered, shared by all 22 cells of
            // each row.
            ICellStyle cellStyle1 = sheet.Workbook.CreateCellStyle();
            cellStyle1.BorderBottom = BorderStyle.Thin;
            cellStyle1.BorderLeft = BorderStyle.Thin;
            cellStyle1.BorderRight = BorderStyle.Thin;
            cellStyle1.BorderTop = BorderStyle.Thin;

            cellStyle1.Alignment = HorizontalAlignment.Center;
            cellStyle1.VerticalAlignment = VerticalAlignment.Center;
            cellStyle1.WrapText = true;
            IFont font1H = sheet.Workbook.CreateFont();
            font1H.FontHeightInPoints = (short)17;
            font1H.Boldweight = (short)FontBoldWeight.Bold;
            cellStyle1.SetFont(font1H);


            // Walks the whole scene, setting Parent, ParentCompose and ParentSingle
            // back-references on the scene objects; the row loop reads ParentSingle.ParentCompose
            // for the cabinet name.
            List<CNCDataModel.OObject> panelList = new List<CNCDataModel.OObject>();//所有数据
            foreach (CNCDataModel.ComposeGroup compose in scenebom.ComposeGroupList)
            {
                compose.Parent = scenebom;
                foreach (CNCDataModel.SingleGroup single in compose.SingleGroupList)
                {
                    single.ParentCompose = compose;
                    foreach (CNCDataModel.OObject obj in single.ObjectList)
                    {
                        obj.ParentSingle = single;
                        // Only board objects other than 异形板 are listed.
                        if (obj.ObjType == "异形板" || !obj.ObjType.Contains("板")) continue;
                        if (single.SubType != null && (single.SubType.Contains("边框") || single.SubType.Contains("吸塑")))
                        {
                            // Within a section whose SubType contains 边框 or 吸塑, the object flagged
                            // DrawerFace "1" is left out.
                            if (obj.DrawerFace != null && obj.DrawerFace == "1") continue;
                        }
                        panelList.Add(obj);
                    }
                }
            }
            // One row per board in the 22-column order of CreateSheetHead: customer, address,
            // cabinet, order, board name, part code, thickness, finished length and width, cut
            // length and width, edge, base, colour, count, type, two barcodes, drilling, grooving,
            // grain and memo.
            foreach (CNCDataModel.OObject obj in panelList)
            {
                // wijosr is the next free row, so boards follow any heading row already on the
                // sheet.
                int wijosr = sheet.LastRowNum + 1;
                IRow row = sheet.CreateRow(wijosr);
                CreateRow(row, 22);
                ICell cell0 = row.GetCell(0);
                cell0.CellStyle = cellStyle1;
                ICell cell20 = row.GetCell(1);
                cell20.CellStyle = cellStyle1;
                ICell cell21 = row.GetCell(2);
                cell21.CellStyle = cellStyle1;
                ICell cell22 = row.GetCell(3);
                cell22.CellStyle = cellStyle1;

                ICell cell1 = row.GetCell(4);
                cell1.SetCellValue(obj.Name);
                cell1.CellStyle = cellStyle1;

                ICell cell2 = row.GetCell(5);
                cell2.CellStyle = cellStyle1;

                ICell cell3 = row.GetCell(6);
                cell3.CellStyle = cellStyle1;

                ICell cell4 = row.GetCell(7);
                cell4.CellStyle = cellStyle1;

                ICell cell5 = row.GetCell(8);
                cell5.CellStyle = cellStyle1;

                ICell cell6 = row.GetCell(9);
                cell6.CellStyle = cellStyle1;

                ICell cell7 = row.GetCell(10);
                cell7.CellStyle = cellStyle1;

                ICell cell8 = row.GetCell(11);
                cell8.CellStyle = cellStyle1;

                ICell cell9 = row.GetCell(12);
                cell9.CellStyle = cellStyle1;

                ICell cell18 = row.GetCell(13);
                cell18.CellStyle = cellStyle1;

                ICell cell14 = row.GetCell(14);
                cell14.SetCellValue(obj.Count);
                cell14.CellStyle = cellStyle1;

                ICell cell16 = row.GetCell(15);
                cell16.SetCellValue(obj.ObjType);
                cell16.CellStyle = cellStyle1;

                ICell cell17 = row.GetCell(16);
                cell17.CellStyle = cellStyle1;

                ICell cell19 = row.GetCell(17);
                cell19.CellStyle = cellStyle1;

                if (obj.Material != null)
                {
                    cell9.SetCellValue(obj.Material.BaseName);
                    cell18.SetCellValue(obj.Material.ColorName);
                }

                if (obj.VarList != null && obj.VarList.Count > 0)
                {
                    // Each index is guarded by the list length: 2 thickness, 0 and 1 finished
                    // length and width, 4 and 5 cut length and width, all trimmed by
                    // DealWidthFloat; index 3, the edge text, is written as it is.
                    cell3.SetCellValue(obj.VarList.Count > 2 ? DealWidthFloat(obj.VarList[2].Value) : "");
                    cell4.SetCellValue(obj.VarList.Count > 0 ? DealWidthFloat(obj.VarList[0].Value) : "");
                    cell5.SetCellValue(obj.VarList.Count > 1 ? DealWidthFloat(obj.VarList[1].Value) : "");
                    cell6.SetCellValue(obj.VarList.Count > 4 ? DealWidthFloat(obj.VarList[4].Value) : "");
                    cell7.SetCellValue(obj.VarList.Count > 5 ? DealWidthFloat(obj.VarList[5].Value) : "");
                    cell8.SetCellValue(obj.VarList.Count > 3 ? obj.VarList[3].Value : "");
                }

                if (obj.ParentSingle != null && obj.ParentSingle.ParentCompose != null)
                {
                    cell21.SetCellValue(obj.ParentSingle.ParentCompose.Name);
                }

                if (scenebom != null)
                {
                    cell0.SetCellValue(scenebom.UserName);
                    cell20.SetCellValue(scenebom.UserAddr);
                    cell22.SetCellValue(scenebom.OrderCode);
                    if (obj.CncCode != null)
                    {
                        // The part code joins the order code and Code without removing hyphens,
                        // whereas the two barcodes below drop them: order A1 with Code1 12-3 gives
                        // A1123.
                        cell2.SetCellValue(scenebom.OrderCode + obj.CncCode.Code);
                        cell17.SetCellValue(obj.CncCode.Code1 != null ? scenebom.OrderCode + obj.CncCode.Code1.Replace("-", "") : "");
                        cell19.SetCellValue(obj.CncCode.Code2 != null ? scenebom.OrderCode + obj.CncCode.Code2.Replace("-", "") : "");
                    }
                }
                ICell cell12 = row.GetCell(18);
                ICell cell13 = row.GetCell(19);
                if (obj.DrillData != null)
                {
                    // Drilling and grooving are flags: any drill whose name contains 孔 marks 打孔,
                    // any containing 槽 marks 开槽. Without drill data both cells stay blank.
                    List<Drill> cnList = obj.DrillData.DrillList.Where(a => a.Name.Contains("孔")).ToList();
                    List<Drill> cgList = obj.DrillData.DrillList.Where(a => a.Name.Contains("槽")).ToList();
                    cell12.SetCellValue(cnList.Count > 0 ? "打孔" : "");
                    cell13.SetCellValue(cgList.Count > 0 ? "开槽" : "");
                }
                cell12.CellStyle = cellStyle1;
                cell13.CellStyle = cellStyle1;
                ICell cell15 = row.GetCell(20);
                // The grain column shows the material's MapDir, empty without a material.
                cell15.SetCellValue(obj.Material != null ? obj.Material.MapDir : "");
                cell15.CellStyle = cellStyle1;

                ICell cell23 = row.GetCell(21);
                cell23.SetCellValue(obj.Memo);
                cell23.CellStyle = cellStyle1;

            }
        }
        /// <summary>
        /// Writes the 50-column BOM: a header row at 0, then, from DealWithBillOfMater2 records,
        /// rows grouped by room, cabinet and section, one row per record and summed hardware rows.
        /// Rows are placed by an explicit index starting at 1; an existing row at that index is
        /// reused, otherwise created. CrmName "true" prefers each record's CrmName in the name
        /// column. Errors are logged and end the sheet.
        /// </summary>
        public static void ReadFileAndWriteData(ISheet sheet, string dataPath, string CrmName)
        {
            try
            {

                IRow headRow = sheet.CreateRow(0);
                // 50 matches the headings 0–49 of createBomHeader and the highest case index, 49,
                // in CreateDataRow and CreateDataRow1.
                int columnCount = 50;//总列数
                // The header cells must exist before createBomHeader, since CreateCell uses
                // GetCell and does not create cells.
                CreateRow(headRow, columnCount);
                ICellStyle headerCellStyle = sheet.Workbook.CreateCellStyle();
                headerCellStyle.BorderLeft = BorderStyle.Thin;
                headerCellStyle.BorderRight = BorderStyle.Thin;
                headerCellStyle.BorderTop = BorderStyle.Thin;
                headerCellStyle.BorderBottom = BorderStyle.Thin;
                headerCellStyle.FillBackgroundColor = HSSFColor.SkyBlue.Index;
                headerCellStyle.Alignment = HorizontalAlignment.Center;
                headerCellStyle.VerticalAlignment = VerticalAlignment.Center;
                // headFont here is the font the caller set before this call; replacing the field
                // below does not change this style, which already holds that font.
                headerCellStyle.SetFont(headFont);

                //设置Bom表头
                createBomHeader(headRow, headerCellStyle);

                // Fonts are remade on the sheet's own workbook so the data style below never uses
                // a font of another workbook; the static fields keep these new fonts afterwards.
                headFont = sheet.Workbook.CreateFont();
                headFont.Boldweight = (short)FontBoldWeight.Bold;
                headFont.FontName = "宋体";
                dataFont = sheet.Workbook.CreateFont();
                dataFont.FontName = "宋体";
                ICellStyle dataCellStyle = sheet.Workbook.CreateCellStyle();
                dataCellStyle.BorderLeft = BorderStyle.Thin;
                dataCellStyle.BorderRight = BorderStyle.Thin;
                dataCellStyle.BorderTop = BorderStyle.Thin;
                dataCellStyle.BorderBottom = BorderStyle.Thin;
                dataCellStyle.Alignment = HorizontalAlignment.Center;
                dataCellStyle.VerticalAlignment = VerticalAlignment.Center;
                dataCellStyle.SetFont(dataFont);

                // Records from the same dataPath, read by DealWithBillOfMater2; Room, CName, SName
                // and SID decide grouping.
                List<PanelDataModel> panelList = DataHanderHelp.DealWithBillOfMater2(dataPath);

                //行号
                IEnumerable<string> roomList = panelList.Select(s => s.Room).ToList().Distinct();
                // Next free row; row 0 is the header. Each written row advances it by one.
                int index = 1;
                foreach (string room in roomList)
                {
                    IRow roomRow;
                    if (room != null && room != "")
                    {
                        // Null or empty room names write no room row, but their cabinets and
                        // sections are still listed.
                        roomRow = sheet.GetRow(index);
                        if (roomRow == null)
                        {
                            roomRow = sheet.CreateRow(index);
                        }
                        index++;
                        //设置列号
                        CreateDataClass(room, 1, columnCount, roomRow, dataCellStyle);
                    }


                    IEnumerable<string> cabinetList = panelList.Where(s => s.Room == room).Select(s => s.CName).ToList().Distinct();
                    foreach (string cabinet in cabinetList)
                    {
                        IRow cabinetRow;
                        if (cabinet != null && cabinet != "")
                        {
                            // Cabinets without a name likewise write no cabinet row, while their
                            // sections are still listed.
                            cabinetRow = sheet.GetRow(index);
                            if (cabinetRow == null)
                            {
                                cabinetRow = sheet.CreateRow(index);
                            }
                            index++;
                            CreateDataClass(cabinet, 2, columnCount, cabinetRow, dataCellStyle);
                        }
                        // Records of this room and cabinet ordered by SID; the first record seen
                        // per SID represents its section. Example: SIDs 3, 1, 3, 2 give sections
                        // 1, 2 and 3, with the first SID 3 record as representative.
                        List<PanelDataModel> sectionList = panelList.Where(s => s.Room == room && s.CName == cabinet).OrderBy(s => s.SID).ToList();
                        Dictionary<int, PanelDataModel> sectionPair = new Dictionary<int, PanelDataModel>();
                        foreach (PanelDataModel section in sectionList)
                        {
                            if (!sectionPair.ContainsKey(section.SID))
                            {
                                sectionPair.Add(section.SID, section);
                            }
                        }
                        foreach (KeyValuePair<int, PanelDataModel> keyValue in sectionPair)
                        {
                            // The section name and goods type come from the representative record.
                            string part = keyValue.Value.SName;
                            string partGoodType = keyValue.Value.SGoodsType;
                            int sid = keyValue.Key;
                            // Sections with an empty name are skipped with their panels and
                            // hardware; a null name is kept.
                            if (part == "") continue;
                            // Filtering by SID too keeps two sections sharing a name apart.
                            List<PanelDataModel> dataList = panelList.Where(s => s.Room == room && s.CName == cabinet && s.SName == part && s.SID == sid).ToList();
                            if (partGoodType != "柜体")
                            {
                                if (part != null && part != "")
                                {
                                    //处理柜体-板件类型写进这一行，因为柜体的原因，木转不给传SGoodsType
                                    IRow partRow = sheet.GetRow(index);
                                    if (partRow == null)
                                    {
                                        partRow = sheet.CreateRow(index);
                                    }
                                    index++;
                                    // dataList contains at least the representative itself, which
                                    // matches room, cabinet, name and SID, so index 0 exists.
                                    PanelDataModel panelTemp = dataList[0];
                                    // Non-柜体 sections pass the representative so CreateDataClass
                                    // also writes hole size, section size and the finished
                                    // dimensions on the section row.
                                    CreateDataClass(part, 3, columnCount, partRow, dataCellStyle, panelTemp);
                                }
                            }
                            else
                            { 
                                IRow partRow = sheet.GetRow(index);
                                if (partRow == null)
                                {
                                    partRow = sheet.CreateRow(index);
                                }
                                index++;
                                // 柜体 sections get a plain section row with only the name in column
                                // 3.
                                CreateDataClass(part, 3, columnCount, partRow, dataCellStyle);
                            }
                            foreach (PanelDataModel panelData in dataList)
                            {
                                IRow dataRow = sheet.GetRow(index);
                                if (dataRow == null)
                                {
                                    dataRow = sheet.CreateRow(index);
                                }
                                index++;
                                // One row per record, with no merging of identical panels.
                                CreateDataRow(panelData, columnCount, dataRow, dataCellStyle, CrmName);
                            }
                            #region 处理五金
                            Dictionary<string, int> dic = new Dictionary<string, int>();
                            foreach (PanelDataModel panelData in dataList)
                            {
                                // A record whose LinkPartsList is null throws here, and the catch
                                // below logs it and ends the sheet.
                                foreach (LinkPartsDataModel linkPartsData in panelData.LinkPartsList)
                                {
                                    // Link parts named exactly 开槽 or 双头连接, or containing 路轨, are
                                    // not summed.
                                    if (linkPartsData.LinkPartsName == "开槽" || linkPartsData.LinkPartsName == "双头连接" || linkPartsData.LinkPartsName.Contains("路轨")) continue;
                                    // Same name|brand|number|specs key as in CreateBillOfMaterial;
                                    // CreateDataRow1 splits it back into separate columns.
                                    string nameAndSpec = linkPartsData.LinkPartsName + "|" + linkPartsData.Brand + "|" + linkPartsData.Number + "|" + linkPartsData.Specs;
                                    if (!dic.ContainsKey(nameAndSpec))
                                    {
                                        int count = linkPartsData.Count;
                                        dic.Add(nameAndSpec, count);
                                    }
                                    else
                                    {
                                        dic[nameAndSpec] = dic[nameAndSpec] + linkPartsData.Count;
                                    }
                                }
                            }

                            foreach (KeyValuePair<string, int> keyvalue in dic)
                            {
                                IRow reqRow = sheet.GetRow(index);
                                if (reqRow == null)
                                {
                                    reqRow = sheet.CreateRow(index);
                                }
                                index++;
                                // Hardware rows follow the section's panel rows.
                                CreateDataRow1(keyvalue, columnCount, reqRow, dataCellStyle);
                            }
                            #endregion
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(ExcelHelperCALROREX), ex);
            }
        }
        /// <summary>
        /// 设置Bom表头
        /// </summary>
        /// <param name="row"></param>
        private static void createBomHeader(IRow row, ICellStyle headStyle)
        {
            // Column indexes here must stay in step with the case numbers of CreateDataRow,
            // CreateDataRow1 and CreateDataClass; inserting a heading means shifting every case
            // after it.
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
            CreateCell(45, row, "dwg/dxf文件",headStyle);
            CreateCell(46, row, "板件编号",headStyle);
            CreateCell(47, row, "基材编号",headStyle);
            CreateCell(48, row, "开门方向",headStyle);
            CreateCell(49, row, "五金品牌", headStyle);
        }

        /// <summary>
        /// GetCell returns null for a cell never created, so the row must already hold colIndex + 1
        /// cells from CreateRow, or this throws.
        /// </summary>
        private static void CreateCell(int colIndex, IRow row, string headerText, ICellStyle style)
        {
            ICell cell = row.GetCell(colIndex);
            cell.CellStyle = style;
            cell.SetCellValue(headerText);
        }

        /// <summary>
        /// Writes a grouping row: level 1 puts the text in column 1, level 2 in column 2, level 3
        /// in column 3; other levels leave a row of blank styled cells. With panelData, a level-3
        /// row also gets finished sizes in columns 23–25 and, for non-柜体 sections, hole size in 38
        /// and section size in 39, so cellCount must then exceed 39.
        /// </summary>
        private static void CreateDataClass(string dataType, int i, int cellCount, IRow typeRow, ICellStyle cellStyle, PanelDataModel panelData = null)
        {
            // Exceptions are swallowed: on a row narrower than a written column, GetCell returns
            // null and the rest of the row is left blank.
            try
            {
                typeRow.HeightInPoints = 20;
                //初始化行单元格
                for (int j = 0; j < cellCount; j++)
                {
                    ICell headCell = typeRow.CreateCell(j);
                    headCell.CellStyle = cellStyle;
                }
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
                        if (panelData != null)
                        {
                            ICell cell38 = typeRow.GetCell(38);
                            ICell cell39 = typeRow.GetCell(39);
                            if (panelData.SGoodsType != "柜体")
                            {
                                if (panelData.HoleWidth != null && panelData.HoleWidth != "")
                                {
                                    // Hole width then height: 900 and 2100 read 900*2100. The cell
                                    // stays blank when HoleWidth is null or empty.
                                    cell38.SetCellValue(panelData.HoleWidth + "*" + panelData.HoleHeight);
                                }
                                if (panelData.SWidth != null && panelData.SWidth != "")
                                {
                                    // Section size as width*height*depth, written only when SWidth
                                    // is set.
                                    cell39.SetCellValue(panelData.SWidth + "*" + panelData.SHeight + "*" + panelData.SDepth);
                                }
                            }


                            //添加成品长宽高信息
                            ICell cell3 = typeRow.GetCell(23);
                            ICell cell4 = typeRow.GetCell(24);
                            ICell cel41 = typeRow.GetCell(25);
                            // Ctwidth, Ctheight and Ctdepth go into the 成品长, 成品宽 and 成品厚 columns.
                            cell3.SetCellValue(panelData.Ctwidth);
                            cell4.SetCellValue(panelData.Ctheight);
                            cel41.SetCellValue(panelData.Ctdepth);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Fills one record row in the 50-column layout of createBomHeader, column by column;
        /// columns 0–3 and any index without a case keep only the style. Any exception is swallowed
        /// and leaves later columns as they were.
        /// </summary>
        private static void CreateDataRow(PanelDataModel panelData, int cellCount, IRow dataRow, ICellStyle cellStyle, string CrmName)
        {
            try
            {
                dataRow.HeightInPoints = 20;
                // An existing cell is reused rather than replaced, so only the columns named by a
                // case are overwritten.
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
                        case 4:
                            if (CrmName.Trim()=="true")
                            {
                                if (panelData.CrmName != null && panelData.CrmName != "")
                                {
                                    // With CrmName "true" a non-empty CrmName replaces the
                                    // record's Name; otherwise the Name is shown.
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
                            // BandindSet is written whole in the single 封边信息 column, unlike the
                            // per-edge columns of CreateBillOfMaterial.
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
                            // A Number of 0 falls back to Xcount converted to an integer: Number 0
                            // with Xcount 4 shows 4.
                            cell.SetCellValue(panelData.Number == 0 ? Convert.ToInt32(panelData.Xcount) : panelData.Number);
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
                            // Hardware code: LinkCode when set, otherwise XNumber.
                            cell.SetCellValue(panelData.LinkCode == null ? panelData.XNumber : panelData.LinkCode);
                            break;
                        case 43:
                            cell.SetCellValue("");
                            break;
                        case 44:
                            cell.SetCellValue(panelData.ObjType);
                            break;
                        // Case labels are matched by value, so listing 46 before 45 has no effect
                        // on the output.
                        case 46:
                            cell.SetCellValue(panelData.Code);
                            break;
                        case 45:
                            // OrderData is dereferenced directly here; a record with no order
                            // throws, and the catch leaves columns 45–49 unfilled.
                            cell.SetCellValue(panelData.OrderData.OrderCode + panelData.Code);
                            break;
                        case 47:
                            cell.SetCellValue(panelData.BaseMat);
                            break;
                        case 48:
                            cell.SetCellValue(panelData.OpenDir);
                            break;
                        case 49:
                            // Xbrand is written first and then replaced when PartsBrands is set:
                            // by a matching entry's brand, or kept as Xbrand when none matches; an
                            // empty PartsBrands clears it to an empty string.
                            cell.SetCellValue(panelData.Xbrand);

                            if (panelData.OrderData.PartsBrands.Trim() != "")
                            {
                                // An entry without a comma, such as the empty one after a
                                // trailing ';', is skipped.
                                string[] brands = panelData.OrderData.PartsBrands.Trim().Split(';');
                                for (int j = 0; j < brands.Length; j++)
                                {
                                    if (brands[j].Contains(",") && panelData.Name.Contains(brands[j].Split(',')[0]))
                                    {
                                        cell.SetCellValue(brands[j].Split(',')[1]);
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
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Writes one summed hardware row for CreateBillOfMaterial from a name|brand|number|specs
        /// key and its total: name in column 4, total in 8, specs in 35, number in 42 and 结构五金 in
        /// 44, other listed columns blank. Only columns below cellCount are touched. Example: key
        /// Hinge|B|H01|35 with 4 gives Hinge, 4, 35 and H01.
        /// </summary>
        private static void CreateDataRow(KeyValuePair<string, int> panelData, int cellCount, IRow dataRow, ICellStyle cellStyle)
        {
            try
            {
                dataRow.HeightInPoints = 20;
                string key = panelData.Key;
                // With no '|' inside any field the split yields four parts; any other count leaves
                // the name cell as it was and blanks specs and number.
                string[] keyArray = key.Split('|');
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
                            if (keyArray.Length == 4)
                            {
                                cell.SetCellValue(keyArray[0]);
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
                            // The summed total is written as a number in column 8.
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
                            if (keyArray.Length == 4)
                            {
                                cell.SetCellValue(keyArray[3]);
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
                            if (keyArray.Length == 4)
                            {
                                cell.SetCellValue(keyArray[2]);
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
                            // Every hardware row is tagged 结构五金 in column 44.
                            cell.SetCellValue("结构五金");
                            break;
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// 创建五金数据行（数量写入数量列，品牌写入五金品牌列）
        /// </summary>
        /// <param name="panelData"></param>
        /// <param name="cellCount"></param>
        /// <param name="dataRow"></param>
        /// <param name="cellStyle"></param>
        private static void CreateDataRow1(KeyValuePair<string, int> panelData, int cellCount, IRow dataRow, ICellStyle cellStyle)
        {
            try
            {
                // Hardware row of the 50-column BOM: from key Hinge|B|H01|35 with total 6 it
                // writes Hinge in column 4, 6 in column 26, 35 in column 35, H01 in 42, 结构五金 in 44
                // and B in 49. Columns 0–2 and 45–48 are styled but left empty.
                dataRow.HeightInPoints = 20;
                string key = panelData.Key;
                string[] keyArray = key.Split('|');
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
                        case 4:
                            if (keyArray.Length == 4)
                            {
                                cell.SetCellValue(keyArray[0]);
                            }
                            break;
                        case 26:
                            cell.SetCellValue(panelData.Value);
                            break;
                        case 35:
                            cell.SetCellValue(keyArray.Length == 4 ? keyArray[3] : "");
                            break;
                        case 42:
                            cell.SetCellValue(keyArray.Length == 4 ? keyArray[2] : "");
                            break;
                        case 44:
                            cell.SetCellValue("结构五金");
                            break;
                        case 49:
                            // The brand is read without checking the part count: a key without '|'
                            // throws here, and the catch leaves column 49 blank.
                            cell.SetCellValue(keyArray[1]);
                            break;
                        // The remaining columns up to 43 are blanked explicitly, so a reused row
                        // keeps no stale text in them.
                        case 3: case 5: case 6: case 7: case 8: case 9: case 10:
                        case 11: case 12: case 13: case 14: case 15: case 16: case 17:
                        case 18: case 19: case 20: case 21: case 22: case 23: case 24:
                        case 25: case 27: case 28: case 29: case 30: case 31: case 32:
                        case 33: case 34: case 36: case 37: case 38: case 39: case 40:
                        case 41: case 43:
                            cell.SetCellValue("");
                            break;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Parses the three sizes and hands them to SpecDataModel sorted from largest to smallest,
        /// so the input order does not affect the result. Example: 450, 2000 and 18 in any order
        /// reach the constructor as 2000, 450, 18. Parsing uses the current culture; a null string
        /// counts as 0 and non-numeric text throws.
        /// </summary>
        public static BomExcelDLL.DataModel.SpecDataModel orderSpecSize(string width, string height, string depth)
        {
            float x = Convert.ToSingle(width);
            float y = Convert.ToSingle(height);
            float z = Convert.ToSingle(depth);

            List<float> list = new List<float>();
            list.Add(x);
            list.Add(y);
            list.Add(z);
            list.Sort();
            // list[2] is the largest after the ascending Sort, list[0] the smallest.
            return new BomExcelDLL.DataModel.SpecDataModel(list[2], list[1], list[0]);
        }
        /// <summary>
        /// Trims trailing zeros after a decimal point, and the point itself when nothing follows:
        /// 18.50 gives 18.5, 600.000 gives 600, and 600 stays 600. Empty or unparsable text gives
        /// an empty string.
        /// </summary>
        public static string DealWidthFloat(string value)
        {
            if (value == "") return "";
            float flo = 0;
            if (!float.TryParse(value, out flo))
            {
                return "";
            }

            if (value.Contains('.'))
            {
                // Each character becomes its own string so trimmed characters can be blanked in
                // place and the rest joined back.
                string[] a = new string[value.Length];
                for (int i = 0; i < value.Length; i++)
                {
                    a[i] = value[i].ToString();
                }
                // The scan from the end stops at the first non-zero digit, or removes the point
                // and stops, so zeros before the point are never reached.
                for (int i = a.Length - 1; i >= 0; i--)
                {
                    if (a[i] != "0" && a[i] != ".")
                    {
                        break;
                    }
                    else if (a[i] == ".")
                    {
                        // A point left with no digits after it is removed too, turning 600. into
                        // 600.
                        a[i] = "";
                        break;
                    }
                    else
                    {
                        a[i] = "";
                    }
                }
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (string w in a)
                {
                    sb.Append(w);
                }
                return sb.ToString();
            }
            return value;
        }
        /// <summary>
        /// Same trimming for a float via its default ToString text; exponent forms such as 1.5E+10
        /// are returned unchanged, since trimming would strip the exponent's trailing zero.
        /// </summary>
        public static string DealWidthFloat(float value)
        {
            // ToString uses the current culture, so where the decimal separator is a comma the
            // text has no '.' and is returned as it is.
            string value1 = value.ToString();
            if (value1 == "") return "";
            float flo = 0;
            if (!float.TryParse(value1, out flo))
            {
                return "";
            }

            if (value1.Contains('.') && !value1.Contains('E') && !value1.Contains('e'))
            {
                string[] a = new string[value1.Length];
                for (int i = 0; i < value1.Length; i++)
                {
                    a[i] = value1[i].ToString();
                }
                for (int i = a.Length - 1; i >= 0; i--)
                {
                    if (a[i] != "0" && a[i] != ".")
                    {
                        break;
                    }
                    else if (a[i] == ".")
                    {
                        a[i] = "";
                        break;
                    }
                    else
                    {
                        a[i] = "";
                    }
                }
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (string w in a)
                {
                    sb.Append(w);
                }
                return sb.ToString();
            }
            return value1;
        }
    }
}
