/*
 * Builds NPOI .xls bill-of-materials sheets from furniture scene data. CreateBillOfMaterial fills
 * a caller's sheet from flat panel records: an XML file chooses the columns, and rows nest by
 * room, cabinet and part type. CreateTableFromDataNew loads a cached SceneBOM and writes a fixed
 * 50-column BOM sheet, cabinet, hardware and decoration lists, and one sheet per door subtype,
 * then saves and opens the file. The static fonts and the row-style cache are shared across calls,
 * and CreateBillOfMaterial makes no fonts of its own. Sheets grow top down, with data rows
 * appended after sheet.LastRowNum.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Diagnostics;
using System.Xml;
using System.Security.Cryptography;
using System.Text;
using NPOI.SS.Util;
using CNCDataModel;
using BomExcelDLL.DataModel;
using BomExcelDLL.LocalCache;

namespace BomExcelDLL.Excel
{
    /// <summary>
    /// excel帮助类
    /// </summary>
    public class ExcelHelperCALROREX
    {
        #region 属性与变量
        /// <summary>
        /// 标题字体
        /// </summary>
        private static IFont headFont;
        /// <summary>
        /// 数据字体
        /// </summary>
        private static IFont dataFont;
        /// <summary>
        /// CreateRow给每行的样式，及其所属的工作簿
        /// </summary>
        private static ICellStyle rowStyle;
        /// <summary>
        /// rowStyle and rowStyleWorkbook form a one-entry cache for CreateRow. The style is reused
        /// while rows belong to the workbook stored here, and it is rebuilt when a row from another
        /// workbook arrives. NPOI cell styles belong to the workbook that created them, which is
        /// why the owning workbook is kept beside the style.
        /// </summary>
        private static IWorkbook rowStyleWorkbook;
        #endregion

        #region 公有方法
        /// <summary>
        /// 创建bom表
        /// </summary>
        /// <param name="sheet">表对象</param>
        /// <param name="configPath">配置</param>
        /// <param name="panelDataList">bom数据</param>
        /// <returns></returns>
        public static void CreateBillOfMaterial(ISheet sheet, string configPath,List<PanelDataModel> panelDataList)
        {
            // Reads the visible columns from configPath and writes them as the header in row 0.
            // For each room, cabinet name and part type it then writes a class row, one row per
            // panel and one row per totalled fitting. Every exception, whether from a missing
            // config file, a Col node without a name or visible attribute, or a missing cell, is
            // swallowed by the catch at the end. The sheet then stops where it got to, and the
            // rows already written stay.
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // The file is expected to hold BOM/ColHeader/Col elements, each with a name and a
                // visible attribute; the order of these elements is the order of the columns.
                xmlDocument.Load(configPath);

                //设置表头行样式
                ICellStyle cellStyleHead = sheet.Workbook.CreateCellStyle();
                cellStyleHead.BorderLeft = BorderStyle.Thin;
                cellStyleHead.BorderRight = BorderStyle.Thin;
                cellStyleHead.BorderTop = BorderStyle.Thin;
                cellStyleHead.BorderBottom = BorderStyle.Thin;
                cellStyleHead.FillBackgroundColor = NPOI.HSSF.Util.HSSFColor.SkyBlue.Index;
                cellStyleHead.Alignment = HorizontalAlignment.Center;
                cellStyleHead.VerticalAlignment = VerticalAlignment.Center;
                // headFont is the static font last set by CreateTableFromDataNew or
                // ReadFileAndWriteData. This method creates no fonts itself, so the header style
                // takes whatever font one of those calls left behind, and that font belongs to the
                // workbook the call worked on.
                cellStyleHead.SetFont(headFont);

                // All data cells share this one centred, thin-bordered style with dataFont, so the
                // number of styles in the workbook does not grow with the number of rows.
                ICellStyle cellStyleData = sheet.Workbook.CreateCellStyle();
                cellStyleData.BorderLeft = BorderStyle.Thin;
                cellStyleData.BorderRight = BorderStyle.Thin;
                cellStyleData.BorderTop = BorderStyle.Thin;
                cellStyleData.BorderBottom = BorderStyle.Thin;
                cellStyleData.Alignment = HorizontalAlignment.Center;
                cellStyleData.VerticalAlignment = VerticalAlignment.Center;
                cellStyleData.SetFont(dataFont);

                //获取设置表头及内容
                XmlNodeList listColHead = xmlDocument.SelectNodes("BOM/ColHeader/Col");
                // The header takes row 0, so each later sheet.LastRowNum + 1 starts at row 1 and
                // the rows follow one another without gaps.
                IRow rowHead = sheet.CreateRow(0);
                rowHead.HeightInPoints = 23;
                // j counts visible columns only. After the loop it is the width of every data row,
                // and each visible column's index is its position among the visible columns.
                // Example: Col nodes A (visible), B (visible="false") and C (visible) put A in
                // column 0 and C in column 1, and give j = 2.
                int j = 0;
                foreach (XmlNode item in listColHead)
                {
                    string name = item.Attributes.GetNamedItem("name").Value;
                    string visible = item.Attributes.GetNamedItem("visible").Value;
                    // Only the exact text "false" hides a column; "False", "0" or any other value
                    // leaves it visible.
                    if (visible == "false")
                    {
                        continue;
                    }
                    ICell cell = rowHead.CreateCell(j);
                    cell.CellStyle = cellStyleHead;
                    cell.SetCellValue(name);
                    j++;
                }

                //获取房间数据
                IEnumerable<string> list = panelDataList.Select(s => s.Room).ToList().Distinct();
                foreach (string room in list)
                {

                    //创建数据行
                    IRow dataRow = sheet.CreateRow(sheet.LastRowNum + 1);

                    //创建房间行
                    CreateDataClass(room, 1, j, dataRow, cellStyleData);

                    //获取柜类名称
                    IEnumerable<string> names = panelDataList.Where(s => s.Room == room).Select(s => s.CName).ToList().Distinct();
                    foreach (string cabinet in names)
                    {

                        //创建数据行
                        IRow cabinetRow = sheet.CreateRow(sheet.LastRowNum + 1);

                        //创建柜类行
                        CreateDataClass(cabinet, 2, j, cabinetRow, cellStyleData);

                        //获取部件类型名称
                        IEnumerable<string> types = panelDataList.Where(s => s.Room == room && s.CName == cabinet).Select(s => s.SName).ToList().Distinct();
                        foreach (string part in types)
                        {
                            // Panels whose SName is the empty string get no part-type row and,
                            // because of this continue, no panel or hardware rows either. A null
                            // SName does not match this test and is written as a part type.
                            if (part == "")
                            {
                                continue;
                            }

                            //创建数据行
                            IRow partRow = sheet.CreateRow(sheet.LastRowNum + 1);

                            //创建部件类型
                            CreateDataClass(part, 3, j, partRow, cellStyleData);

                            //根据房间、柜类、部件类型获取数据列表
                            List<PanelDataModel> dataList = panelDataList.Where(s => s.Room == room
                                                                                           && s.CName == cabinet
                                                                                           && s.SName == part).ToList();

                            //创建部件行
                            int firstCol = 0;
                            foreach (var panelDataModel in dataList)
                            {
                                IRow dataRow1 = sheet.CreateRow(sheet.LastRowNum + 1);
                                dataRow1.HeightInPoints = 20;
                                // All j cells are created and styled first, so the switch below
                                // can use GetCell(col) for any visible column. A column whose name
                                // matches no case keeps an empty, styled cell.
                                for (int i = 0; i < j; i++)
                                {
                                    ICell cell = dataRow1.CreateCell(i);
                                    cell.CellStyle = cellStyleData;
                                }
                                int col = 0;
                                // This loop must skip hidden columns exactly as the header loop
                                // did, so that col here equals the header position of the same Col
                                // node.
                                foreach (XmlNode item in listColHead)
                                {

                                    string name = item.Attributes.GetNamedItem("name").Value;
                                    string visible = item.Attributes.GetNamedItem("visible").Value;

                                    if (visible == "false")
                                    {
                                        continue;
                                    }

                                    ICell cell = null;
                                    // Cases compare the configured name exactly. A name absent
                                    // from this switch, for instance one spelled differently in
                                    // the XML, leaves the column blank instead of raising an
                                    // error.
                                    switch (name)
                                    {
                                        case "部件名称": //部件名称
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue(panelDataModel.Name);
                                            break;
                                        case "开料长": //开料长
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue(panelDataModel.AutoCutLength);
                                            break;
                                        case "开料宽": //开料宽
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue(panelDataModel.AutoCutWidth);
                                            break;
                                        case "开料厚": //开料厚
                                            cell = dataRow1.GetCell(col);
                                            // 开料厚 (cut thickness) and 成品厚 (finished thickness)
                                            // both write DepthValue; only length and width have
                                            // separate cut and finished fields on the panel
                                            // record.
                                            cell.SetCellValue(panelDataModel.DepthValue);
                                            break;
                                        case "数量": //数量
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue(panelDataModel.Number);
                                            break;
                                        case "材质": //材质
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue(panelDataModel.BaseName);
                                            break;
                                        case "花色": //花色
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue(panelDataModel.ColorName);
                                            break;
                                        case "纹理": //纹理
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue("");
                                            break;
                                        case "封边1": //封边1
                                            cell = dataRow1.GetCell(col);
                                            // 封边1 to 封边6 each take one character of BandindSet:
                                            // column n shows the character at index n-1 when the
                                            // string is long enough, and empty text otherwise.
                                            // Example: "1212" gives 1, 2, 1, 2 for edges one to
                                            // four and empty text for edges five and six. When
                                            // BandindSet is null the cell is not touched and stays
                                            // blank.
                                            if (panelDataModel.BandindSet != null)
                                            {
                                                if (panelDataModel.BandindSet.Length > 0)
                                                {
                                                    string Edge1 = panelDataModel.BandindSet;
                                                    string Edge = Edge1.Substring(0, 1);
                                                    cell.SetCellValue(Edge);
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }
                                            }
                                            break;
                                        case "封边2": //封边2
                                            cell = dataRow1.GetCell(col);
                                            if (panelDataModel.BandindSet != null)
                                            {
                                                if (panelDataModel.BandindSet.Length > 1)
                                                {
                                                    string Edge1 = panelDataModel.BandindSet;
                                                    string Edge = Edge1.Substring(1, 1);
                                                    cell.SetCellValue(Edge);
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }
                                            }
                                            break;
                                        case "封边3": //封边3
                                            cell = dataRow1.GetCell(col);
                                            if (panelDataModel.BandindSet != null)
                                            {
                                                if (panelDataModel.BandindSet.Length > 2)
                                                {
                                                    string Edge1 = panelDataModel.BandindSet;
                                                    string Edge = Edge1.Substring(2, 1);
                                                    cell.SetCellValue(Edge);
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }
                                            }
                                            break;
                                        case "封边4": //封边4
                                            cell = dataRow1.GetCell(col);
                                            if (panelDataModel.BandindSet != null)
                                            {
                                                if (panelDataModel.BandindSet.Length > 3)
                                                {
                                                    string Edge1 = panelDataModel.BandindSet;
                                                    string Edge = Edge1.Substring(3, 1);
                                                    cell.SetCellValue(Edge);
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }
                                            }
                                            break;
                                        case "封边5": //封边5
                                            cell = dataRow1.GetCell(col);
                                            if (panelDataModel.BandindSet != null)
                                            {
                                                if (panelDataModel.BandindSet.Length > 4)
                                                {
                                                    string Edge1 = panelDataModel.BandindSet;
                                                    string Edge = Edge1.Substring(4, 1);
                                                    cell.SetCellValue(Edge);
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }
                                            }
                                            break;
                                        case "封边6": //封边6
                                            cell = dataRow1.GetCell(col);
                                            if (panelDataModel.BandindSet != null)
                                            {
                                                if (panelDataModel.BandindSet.Length > 5)
                                                {
                                                    string Edge1 = panelDataModel.BandindSet;
                                                    string Edge = Edge1.Substring(5, 1);
                                                    cell.SetCellValue(Edge);
                                                }
                                                else
                                                {
                                                    cell.SetCellValue("");
                                                }
                                            }
                                            break;
                                        case "图号": //图号
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue("");
                                            break;
                                        case "订单编号": //订单编号
                                            cell = dataRow1.GetCell(col);
                                            // The order fields fall back to empty text when the
                                            // panel has no OrderData, so panels without an order
                                            // still get a complete row.
                                            cell.SetCellValue(panelDataModel.OrderData != null ? panelDataModel.OrderData.OrderCode : "");
                                            break;
                                        case "区域": //区域
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue("");
                                            break;
                                        case "客户名称": //客户名称
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue(panelDataModel.OrderData != null ? panelDataModel.OrderData.UserName : "");
                                            break;
                                        case "订单日期": //订单日期
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue("");
                                            break;
                                        case "顾客名称": //顾客名称
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue("");
                                            break;
                                        case "客户地址": //客户地址
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue(panelDataModel.OrderData != null ? panelDataModel.OrderData.UserAddr : "");
                                            break;
                                        case "客户联系电话": //客户联系电话
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue(panelDataModel.OrderData != null ? panelDataModel.OrderData.UserTel : "");
                                            break;
                                        case "批次号": //批次号
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue("");
                                            break;
                                        case "生产日期": //生产日期
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue("");
                                            break;
                                        case "柜号": //柜号
                                            cell = dataRow1.GetCell(col);
                                            // 柜号 (cabinet number) comes from the panel's CID, not
                                            // from the cabinet name used for the class row.
                                            cell.SetCellValue(panelDataModel.CID);
                                            break;
                                        case "成品长": //成品长
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue(panelDataModel.LengthValue);
                                            break;
                                        case "成品宽": //成品宽
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue(panelDataModel.WidthValue);
                                            break;
                                        case "成品厚": //成品厚
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue(panelDataModel.DepthValue);
                                            break;
                                        case "板件类别": //板件类别
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue("");
                                            break;
                                        case "机台": //机台
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue("");
                                            break;
                                        case "备注": //备注
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue(panelDataModel.Memo);
                                            break;
                                        case "CNC条码1": //CNC条码
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue(panelDataModel.Code1);
                                            break;
                                        case "CNC条码2": //CNC条码
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue(panelDataModel.Code2);
                                            break;
                                        case "备注1": //备注1
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue(panelDataModel.ObjType);
                                            break;
                                        case "备注2": //备注2
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue(panelDataModel.Sect);
                                            break;
                                        case "备注3": //备注3
                                            cell = dataRow1.GetCell(col);
                                            cell.SetCellValue("");
                                            break;
                                    }
                                    // After the last visible column, col + 1 equals j, so the
                                    // value left in firstCol is the width of the panel rows.
                                    firstCol = col + 1;
                                    col++;
                                }
                            }

                            // Hardware is totalled per part-type group: the dictionary starts
                            // empty for each group, so the same fitting under two part types gets
                            // two rows. The key joins name, brand, number and specs with '|', for
                            // example "hinge|B|H1|35", and CreateDataRow splits it back into these
                            // four fields.
                            Dictionary<string, int> hardWareList = new Dictionary<string, int>();
                            foreach (PanelDataModel panelDataModel in dataList)
                            {
                                if (panelDataModel.LinkPartsList == null)
                                {
                                    continue;
                                }
                                foreach (LinkPartsDataModel linkPart in panelDataModel.LinkPartsList)
                                {
                                    // Entries named 开槽 (grooving) or 双头连接 (double-ended connector)
                                    // are left out of the totals.
                                    if (linkPart.LinkPartsName == "开槽" || linkPart.LinkPartsName == "双头连接")
                                    {
                                        continue;
                                    }
                                    string name = linkPart.LinkPartsName + "|" + linkPart.Brand + "|" + linkPart.Number + "|" + linkPart.Specs;
                                    if (!hardWareList.ContainsKey(name))
                                    {
                                        // Counts add up across the panels of the group. A fitting
                                        // listed with Count 4 on one panel and 2 on another totals
                                        // 6.
                                        int count = linkPart.Count;
                                        hardWareList.Add(name, count);
                                    }
                                    else
                                    {
                                        hardWareList[name] = hardWareList[name] + linkPart.Count;
                                    }
                                }
                            }


                            // Hardware rows come after the panel rows of their part type, in the
                            // dictionary's enumeration order. Each is written with firstCol cells
                            // so that it is as wide as the panel rows.
                            foreach (KeyValuePair<string, int> item in hardWareList)
                            {
                                //创建数据行
                                IRow dataRow1 = sheet.CreateRow(sheet.LastRowNum + 1);

                                //创建数据行
                                CreateDataRow(item, firstCol, dataRow1, cellStyleData);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region 新bom方法

        /// <summary>
        /// 从本地数据源生成表格
        /// </summary>
        /// <param name="dataPath">本地数据源文件路径</param>
        /// <param name="savePath">excel生成路径</param>
        public static void  CreateTableFromDataNew(string dataPath,string savePath)
        {
            //读取本地数据文件
            var sceneBom = LocalCacheFactoy.FromFile<SceneBOM>(dataPath);
            // Exports a cached SceneBOM to a new workbook at savePath. The cache file is read
            // before the try below, so a missing or unreadable dataPath throws straight to the
            // caller. HSSFWorkbook writes the binary Excel 97-2003 format, so the file is .xls
            // whatever extension savePath has.
            IWorkbook workbook = new HSSFWorkbook();
            // The four fixed sheets are created first, so they come before the per-subtype door
            // sheets that CreateDoorList appends at the end. Sheet order in the file follows
            // creation order.
            ISheet sheet = workbook.CreateSheet("BOM");
            ISheet sheet1 = workbook.CreateSheet("柜体清单明细");
            ISheet sheet2 = workbook.CreateSheet("五金清单");
            ISheet sheet3 = workbook.CreateSheet("装饰部件清单");

            FileStream fileStream = null;
            try
            {
                //生成BOM表
                //创建标题字体
                headFont = workbook.CreateFont();
                // headFont and dataFont are static and belong to this workbook from here on.
                // ReadFileAndWriteData, and CreateBillOfMaterial if it is called later, read them,
                // so they must be set before either runs. A Boldweight of 700 is NPOI's bold
                // weight.
                headFont.Boldweight = 700;
                headFont.FontName = "宋体";

                //定义数据字体
                dataFont = workbook.CreateFont();
                dataFont.FontName = "宋体";

                // The main BOM sheet is filled from the scene with an empty CrmName. Along the way
                // ReadFileAndWriteData replaces headFont and dataFont with new fonts of this same
                // workbook.
                ReadFileAndWriteData(sheet, sceneBom, "");

                //生成柜体清单明细
                CreateCaption(sheet1, "柜体清单明细");
                CreateOrderInfo(sheet1, "柜体清单明细", sceneBom);
                CreateCabinetBodyList(sceneBom, sheet1);

                //生成五金清单
                CreateCaption(sheet2, "五金清单");
                CreateOrderInfo(sheet2, "五金清单", sceneBom);
                CreateHardwareList(sceneBom, sheet2);

                //生成装饰部件清单
                CreateCaption(sheet3, "装饰部件清单");
                CreateOrderInfo(sheet3,"装饰部件清单",sceneBom);
                CreateDecorationList(sceneBom, sheet3);

                //生成门类清单
                CreateDoorList(sceneBom, workbook);
                // Create replaces any existing file.
                fileStream = new FileStream(savePath, FileMode.Create);
                // Write serialises the whole workbook into the stream. The stream is closed before
                // the file is opened, so the program opening it does not find the file held by
                // this process.
                workbook.Write(fileStream);
                fileStream.Close();

                //打开文件
                if (File.Exists(savePath))
                {
                    // The saved path is handed to Process.Start only after File.Exists confirms
                    // the file is there.
                    Process.Start(savePath);
                }
            }
            catch (Exception)
            {
                // A failure before the workbook is written and closed reaches the caller; only
                // a failure to open the saved file is dropped.
                if (fileStream == null || fileStream.CanWrite) throw;
            }
            
        }

        /// <summary>
        /// 创建表头
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="sheetname"></param>
        private static void CreateCaption(ISheet sheet,string sheetname)
        {
            //先构造两行
            var row0 = sheet.CreateRow(0);
            // Rows 0 and 1 are filled with shared-style cells up to the sheet's column count and
            // merged into one title block, and sheetname is written into the top-left cell in a
            // 20-point bold style. An unrecognised sheetname still creates both rows, but they get
            // no cells, no merge and no title.
            var row1 = sheet.CreateRow(1);

            //样式
            ICellStyle cellStyle = sheet.Workbook.CreateCellStyle();
            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            IFont font = sheet.Workbook.CreateFont();
            font.FontHeightInPoints = 20;
            font.Boldweight = 700;
            cellStyle.SetFont(font);

            switch (sheetname)
            {
                case "柜体清单明细":
                    {
                        // The merged title is as wide as the sheet's data: 10 columns for the
                        // cabinet list, 7 for hardware and 9 for doors and decoration. Example:
                        // columncount1 = 10 gives CellRangeAddress(0, 1, 0, 9), which covers rows
                        // 0 to 1 and columns A to J.
                        int columncount1 = 10;
                        //createrow
                        CreateRow(row0, columncount1);
                        // Both rows get bordered cells before the merge so that the merged block
                        // has a border on every edge. After the merge, only cell 0's value is
                        // shown.
                        CreateRow(row1, columncount1);

                        //合并前两行前10列；
                        row0.Sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, columncount1 - 1));

                        //赋值
                        var cell0 = row0.GetCell(0);
                        cell0.CellStyle = cellStyle;
                        cell0.SetCellValue(sheetname);
                    }
                    break;
                case "五金清单":
                    {
                        int columncount1 = 7;
                        //createrow
                        CreateRow(row0, columncount1);//for style
                        CreateRow(row1, columncount1);

                        //合并前两行
                        row0.Sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, columncount1 - 1));
                        //赋值
                        var cell0 = row0.GetCell(0);
                        cell0.CellStyle = cellStyle;
                        cell0.SetCellValue(sheetname);
                    }
                    break;
                case "门清单":
                    {
                        int columncount1 = 9;
                        //createrow
                        CreateRow(row0, columncount1);//for style
                        CreateRow(row1, columncount1);

                        //合并前两行
                        row0.Sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, columncount1 - 1));
                        //赋值
                        var cell0 = row0.GetCell(0);
                        cell0.CellStyle = cellStyle;
                        cell0.SetCellValue(sheetname);
                    }
                    break;
                case "装饰部件清单":
                    {
                        // Decoration sheets use the same nine-column width as doors, matching the
                        // nine cells per row that CreateDecorationList writes.
                        int columncount1 = 9;
                        //createrow
                        CreateRow(row0, columncount1);//for style
                        CreateRow(row1, columncount1);

                        //合并前两行
                        row0.Sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, columncount1 - 1));
                        //赋值
                        var cell0 = row0.GetCell(0);
                        cell0.CellStyle = cellStyle;
                        cell0.SetCellValue(sheetname);
                    }
                    break;
            }
        }

        /// <summary>
        /// 创建拆单列表
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="sheetname"></param>
        /// <param name="sceneBom"></param>
        private static void CreateOrderInfo(ISheet sheet,string sheetname,SceneBOM sceneBom)
        {
            // Writes the order block in rows 2 to 4 and the column names in row 5 (rows 5 and 6
            // for the cabinet list), directly under the caption in rows 0 and 1. Every row gets
            // its cells from CreateRow first, because the text is placed with GetCell, which
            // returns null for a cell that was never made. Every sheet shows the same three pairs
            // of labels; only the merge spans and column positions differ by sheet.
            var row0 = sheet.CreateRow(2);
            var row1 = sheet.CreateRow(3);
            var row2 = sheet.CreateRow(4);
            var row3 = sheet.CreateRow(5);
            // row4 is made only for the cabinet list, whose two-row header needs row 6. On the
            // other sheets it stays null, and data rows begin at row 6.
            IRow row4 = null;


            //样式
            ICellStyle cellStyle = sheet.Workbook.CreateCellStyle();
            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            IFont font = sheet.Workbook.CreateFont();
            font.FontHeightInPoints = 13;
            cellStyle.SetFont(font);

            ICellStyle cellStyleHead = sheet.Workbook.CreateCellStyle();
            cellStyleHead.BorderBottom = BorderStyle.Thin;
            cellStyleHead.BorderLeft = BorderStyle.Thin;
            cellStyleHead.BorderRight = BorderStyle.Thin;
            cellStyleHead.BorderTop = BorderStyle.Thin;
            cellStyleHead.Alignment = HorizontalAlignment.Center;
            cellStyleHead.VerticalAlignment = VerticalAlignment.Center;
            // The grey fill is drawn because FillPattern is SolidForeground; with no pattern set,
            // the foreground colour would not be drawn. This header style also uses a bold
            // 13-point font, while the order block uses plain 13-point text.
            cellStyleHead.FillPattern = FillPattern.SolidForeground;
            cellStyleHead.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.Grey25Percent.Index;
            IFont fonthead = sheet.Workbook.CreateFont();
            fonthead.FontHeightInPoints = 13;
            fonthead.Boldweight = 700;
            cellStyleHead.SetFont(fonthead);


            //拆单时间
            string sdate = System.DateTime.Now.ToString("yyyy-MM-dd");

            //生成对应表头信息
            switch (sheetname)
            {
                #region//生成柜体清单信息
                case "柜体清单明细":
                    {
                        int columncount1 = 10;
                        //createrow
                        CreateRow(row0, columncount1);
                        CreateRow(row1, columncount1);
                        CreateRow(row2, columncount1);
                        CreateRow(row3, columncount1);
                        row4 = sheet.CreateRow(6);
                        CreateRow(row4, columncount1);

                        //合并从第3行开始
                        row0.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 1, 4));
                        row0.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 5, 6));
                        row0.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 7, columncount1 - 1));
                        row1.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 1, 4));
                        row1.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 5, 6));
                        row1.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 7, columncount1 - 1));
                        row2.Sheet.AddMergedRegion(new CellRangeAddress(4, 4, 1, 4));
                        row2.Sheet.AddMergedRegion(new CellRangeAddress(4, 4, 5, 6));
                        row2.Sheet.AddMergedRegion(new CellRangeAddress(4, 4, 7, columncount1 - 1));

                        //添加文本
                        ICell cell00 = row0.GetCell(0);
                        cell00.CellStyle = cellStyle;
                        cell00.SetCellValue("订单号");
                        ICell cell01 = row0.GetCell(1);
                        cell01.CellStyle = cellStyle;
                        cell01.SetCellValue(sceneBom.OrderCode);
                        ICell cell02 = row0.GetCell(5);
                        cell02.CellStyle = cellStyle;
                        cell02.SetCellValue("客户名称");
                        ICell cell03 = row0.GetCell(7);
                        cell03.CellStyle = cellStyle;
                        cell03.SetCellValue(sceneBom.UserName);
                        ICell cell10 = row1.GetCell(0);
                        cell10.CellStyle = cellStyle;
                        cell10.SetCellValue("柜体名称");
                        ICell cell11 = row1.GetCell(1);
                        cell11.CellStyle = cellStyle;
                        // 柜体名称 (cabinet name) and 拆单员 (order splitter) are written as empty
                        // values. The scene supplies only the order code, customer name and
                        // address for this block.
                        cell11.SetCellValue("");
                        ICell cell12 = row1.GetCell(5);
                        cell12.CellStyle = cellStyle;
                        cell12.SetCellValue("客户地址");
                        ICell cell13 = row1.GetCell(7);
                        cell13.CellStyle = cellStyle;
                        cell13.SetCellValue(sceneBom.UserAddr);
                        ICell cell20 = row2.GetCell(0);
                        cell20.CellStyle = cellStyle;
                        cell20.SetCellValue("拆单员");
                        ICell cell21 = row2.GetCell(1);
                        cell21.CellStyle = cellStyle;
                        cell21.SetCellValue("");
                        ICell cell22 = row2.GetCell(5);
                        cell22.CellStyle = cellStyle;
                        cell22.SetCellValue("拆单日期");
                        ICell cell23 = row2.GetCell(7);
                        cell23.CellStyle = cellStyle;
                        cell23.SetCellValue(sdate);

                        //行4列名
                        ICell cell4 = row3.GetCell(0);
                        // The header spans two rows. Columns with a single name are merged over
                        // rows 5 and 6, while 开料尺寸 (cut size) spans columns 3 and 4 on row 5 and
                        // splits into 长度 and 宽度 on row 6. Data rows from CreateCabinetBodyList
                        // therefore start at row 7.
                        row3.Sheet.AddMergedRegion(new CellRangeAddress(5, 6, 0, 0));
                        // SetColumnWidth counts in 1/256 of a character width. So 30 * 128 = 3840
                        // units is 15 characters wide, 40 * 128 is 20 characters and 20 * 128 is
                        // 10.
                        row3.Sheet.SetColumnWidth(0, 30 * 128);
                        cell4.CellStyle = cellStyleHead;
                        cell4.SetCellValue("部件名称");

                        ICell cell5 = row3.GetCell(1);
                        row3.Sheet.SetColumnWidth(1, 40 * 128);
                        row3.Sheet.AddMergedRegion(new CellRangeAddress(5, 6, 1, 1));
                        cell5.SetCellValue("基材");
                        cell5.CellStyle = cellStyleHead;
                        ICell cell6 = row3.GetCell(2);
                        row3.Sheet.SetColumnWidth(2, 40 * 128);
                        cell6.SetCellValue("花色");
                        cell6.CellStyle = cellStyleHead;
                        row3.Sheet.AddMergedRegion(new CellRangeAddress(5, 6, 2, 2));
                        ICell cell7 = row3.GetCell(3);
                        cell7.SetCellValue("开料尺寸");
                        cell7.CellStyle = cellStyleHead;
                        row3.Sheet.AddMergedRegion(new CellRangeAddress(5, 5, 3, 4));
                        ICell cell100 = row4.GetCell(3);
                        row4.Sheet.SetColumnWidth(3, 28 * 128);
                        cell100.CellStyle = cellStyleHead;
                        cell100.SetCellValue("长度");
                        ICell cell101 = row4.GetCell(4);
                        row4.Sheet.SetColumnWidth(4, 28 * 128);
                        cell101.CellStyle = cellStyleHead;
                        cell101.SetCellValue("宽度");

                        ICell cell8 = row3.GetCell(5);
                        cell8.SetCellValue("厚度");
                        cell8.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(5, 20 * 128);
                        row3.Sheet.AddMergedRegion(new CellRangeAddress(5, 6, 5, 5));


                        ICell cell9 = row3.GetCell(6);
                        cell9.SetCellValue("数量");
                        cell9.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(6, 20 * 128);
                        row3.Sheet.AddMergedRegion(new CellRangeAddress(5, 6, 6, 6));

                        ICell cell14 = row3.GetCell(7);
                        cell14.SetCellValue("封边信息");
                        cell14.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(7, 30 * 128);
                        row3.Sheet.AddMergedRegion(new CellRangeAddress(5, 6, 7, 7));
                        ICell cell15 = row3.GetCell(8);
                        cell15.SetCellValue("板件类型");
                        cell15.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(8, 30 * 128);
                        row3.Sheet.AddMergedRegion(new CellRangeAddress(5, 6, 8, 8));
                        ICell cell16 = row3.GetCell(9);
                        cell16.SetCellValue("备注信息");
                        cell16.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(9, 40 * 128);
                        row3.Sheet.AddMergedRegion(new CellRangeAddress(5, 6, 9, 9));

                    }
                    break;
                #endregion
                #region //生成五金清单信息
                case "五金清单":
                    {
                        int columncount2 = 7;
                        //createrow
                        CreateRow(row0, columncount2);
                        CreateRow(row1, columncount2);
                        CreateRow(row2, columncount2);
                        CreateRow(row3, columncount2);

                        //合并从第3行开始
                        row0.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 1, 2));
                        row0.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 4, 6));
                        row1.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 1, 2));
                        row1.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 4, 6));
                        row2.Sheet.AddMergedRegion(new CellRangeAddress(4, 4, 1, 2));
                        row2.Sheet.AddMergedRegion(new CellRangeAddress(4, 4, 4, 6));

                        //添加文本
                        ICell cell00 = row0.GetCell(0);
                        cell00.CellStyle = cellStyle;
                        cell00.SetCellValue("订单号");
                        ICell cell01 = row0.GetCell(1);
                        cell01.CellStyle = cellStyle;
                        cell01.SetCellValue(sceneBom.OrderCode);
                        ICell cell02 = row0.GetCell(3);
                        cell02.CellStyle = cellStyle;
                        cell02.SetCellValue("客户名称");
                        ICell cell03 = row0.GetCell(4);
                        cell03.CellStyle = cellStyle;
                        cell03.SetCellValue(sceneBom.UserName);
                        ICell cell10 = row1.GetCell(0);
                        cell10.CellStyle = cellStyle;
                        cell10.SetCellValue("柜体名称");
                        ICell cell11 = row1.GetCell(1);
                        cell11.CellStyle = cellStyle;
                        cell11.SetCellValue("");
                        ICell cell12 = row1.GetCell(3);
                        cell12.CellStyle = cellStyle;
                        cell12.SetCellValue("客户地址");
                        ICell cell13 = row1.GetCell(4);
                        cell13.CellStyle = cellStyle;
                        cell13.SetCellValue(sceneBom.UserAddr);
                        ICell cell20 = row2.GetCell(0);
                        cell20.CellStyle = cellStyle;
                        cell20.SetCellValue("拆单员");
                        ICell cell21 = row2.GetCell(1);
                        cell21.CellStyle = cellStyle;
                        cell21.SetCellValue("");
                        ICell cell22 = row2.GetCell(3);
                        cell22.CellStyle = cellStyle;
                        cell22.SetCellValue("拆单日期");
                        ICell cell23 = row2.GetCell(4);
                        cell23.CellStyle = cellStyle;
                        cell23.SetCellValue(sdate);

                        //行4列名
                        ICell cell4 = row3.GetCell(0);
                        // Seven column names in row 5 match the seven cells that
                        // CreateHardwareList gives each data row: goods name, spec, length,
                        // quantity, unit, colour and goods code.
                        row3.Sheet.SetColumnWidth(0, 40 * 128);
                        cell4.CellStyle = cellStyleHead;
                        cell4.SetCellValue("货品名称");

                        ICell cell5 = row3.GetCell(1);
                        row3.Sheet.SetColumnWidth(1, 40 * 128);
                        cell5.SetCellValue("规格");
                        cell5.CellStyle = cellStyleHead;
                        ICell cell6 = row3.GetCell(2);
                        row3.Sheet.SetColumnWidth(2, 40 * 128);
                        cell6.SetCellValue("长度");
                        cell6.CellStyle = cellStyleHead;
                        ICell cell8 = row3.GetCell(3);
                        cell8.SetCellValue("数量");
                        cell8.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(3, 30 * 128);

                        ICell cell9 = row3.GetCell(4);
                        cell9.SetCellValue("单位");
                        cell9.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(4, 30 * 128);

                        ICell cell14 = row3.GetCell(5);
                        cell14.SetCellValue("花色");
                        cell14.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(5, 30 * 128);

                        ICell cell15 = row3.GetCell(6);
                        cell15.SetCellValue("货品编码");
                        cell15.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(6, 50 * 128);


                    }
                    break;

                #endregion
                #region //生成门类信息
                case "门清单":
                    {
                        int columncount = 9;
                        //createrow
                        CreateRow(row0, columncount);
                        CreateRow(row1, columncount);
                        CreateRow(row2, columncount);
                        CreateRow(row3, columncount);

                        //合并从第3行开始
                        row0.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 1, 2));
                        row0.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 4, 8));
                        row1.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 1, 2));
                        row1.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 4, 8));
                        row2.Sheet.AddMergedRegion(new CellRangeAddress(4, 4, 1, 2));
                        row2.Sheet.AddMergedRegion(new CellRangeAddress(4, 4, 4, 8));

                        ICell cell00 = row0.GetCell(0);
                        cell00.CellStyle = cellStyle;
                        cell00.SetCellValue("订单号");
                        ICell cell01 = row0.GetCell(1);
                        cell01.CellStyle = cellStyle;
                        cell01.SetCellValue(sceneBom.OrderCode);
                        ICell cell02 = row0.GetCell(3);
                        cell02.CellStyle = cellStyle;
                        cell02.SetCellValue("客户名称");
                        ICell cell03 = row0.GetCell(4);
                        cell03.CellStyle = cellStyle;
                        cell03.SetCellValue(sceneBom.UserName);
                        ICell cell10 = row1.GetCell(0);
                        cell10.CellStyle = cellStyle;
                        cell10.SetCellValue("柜体名称");
                        ICell cell11 = row1.GetCell(1);
                        cell11.CellStyle = cellStyle;
                        cell11.SetCellValue("");
                        ICell cell12 = row1.GetCell(3);
                        cell12.CellStyle = cellStyle;
                        cell12.SetCellValue("客户地址");
                        ICell cell13 = row1.GetCell(4);
                        cell13.CellStyle = cellStyle;
                        cell13.SetCellValue(sceneBom.UserAddr);
                        ICell cell20 = row2.GetCell(0);
                        cell20.CellStyle = cellStyle;
                        cell20.SetCellValue("拆单员");
                        ICell cell21 = row2.GetCell(1);
                        cell21.CellStyle = cellStyle;
                        cell21.SetCellValue("");
                        ICell cell22 = row2.GetCell(3);
                        cell22.CellStyle = cellStyle;
                        cell22.SetCellValue("拆单日期");
                        ICell cell23 = row2.GetCell(4);
                        cell23.CellStyle = cellStyle;
                        cell23.SetCellValue(sdate);

                        //行4列名
                        ICell cell4 = row3.GetCell(0);
                        row3.Sheet.SetColumnWidth(0, 50 * 128);
                        cell4.CellStyle = cellStyleHead;
                        cell4.SetCellValue("货品名称");

                        ICell cell5 = row3.GetCell(1);
                        row3.Sheet.SetColumnWidth(1, 40 * 128);
                        cell5.SetCellValue("花色");
                        cell5.CellStyle = cellStyleHead;
                        ICell cell6 = row3.GetCell(2);
                        row3.Sheet.SetColumnWidth(2, 40 * 128);
                        cell6.SetCellValue("基材");
                        cell6.CellStyle = cellStyleHead;
                        ICell cell7 = row3.GetCell(3);
                        row3.Sheet.SetColumnWidth(3, 40 * 128);
                        cell7.SetCellValue("成品长度");
                        cell7.CellStyle = cellStyleHead;
                        ICell cell8 = row3.GetCell(4);
                        cell8.SetCellValue("成品宽度");
                        cell8.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(4, 30 * 128);

                        ICell cell9 = row3.GetCell(5);
                        cell9.SetCellValue("成品厚度");
                        cell9.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(5, 30 * 128);

                        ICell cell14 = row3.GetCell(6);
                        cell14.SetCellValue("单位");
                        cell14.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(6, 30 * 128);

                        ICell cell15 = row3.GetCell(7);
                        cell15.SetCellValue("数量");
                        cell15.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(7, 30 * 128);
                        ICell cell16 = row3.GetCell(8);
                        cell16.SetCellValue("货品编号");
                        cell16.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(8, 40 * 128);
                    }
                    break;
                case "装饰部件清单":
                    {
                        int columncount = 9;
                        //createrow
                        CreateRow(row0, columncount);
                        CreateRow(row1, columncount);
                        CreateRow(row2, columncount);
                        CreateRow(row3, columncount);

                        //合并从第3行开始
                        row0.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 1, 3));
                        row0.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 5, 8));
                        row1.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 1, 3));
                        row1.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 5, 8));
                        row2.Sheet.AddMergedRegion(new CellRangeAddress(4, 4, 1, 3));
                        row2.Sheet.AddMergedRegion(new CellRangeAddress(4, 4, 5, 8));

                        ICell cell00 = row0.GetCell(0);
                        cell00.CellStyle = cellStyle;
                        cell00.SetCellValue("订单号");
                        ICell cell01 = row0.GetCell(1);
                        cell01.CellStyle = cellStyle;
                        cell01.SetCellValue(sceneBom.OrderCode);
                        ICell cell02 = row0.GetCell(4);
                        cell02.CellStyle = cellStyle;
                        cell02.SetCellValue("客户名称");
                        ICell cell03 = row0.GetCell(5);
                        cell03.CellStyle = cellStyle;
                        cell03.SetCellValue(sceneBom.UserName);
                        ICell cell10 = row1.GetCell(0);
                        cell10.CellStyle = cellStyle;
                        cell10.SetCellValue("柜体名称");
                        ICell cell11 = row1.GetCell(1);
                        cell11.CellStyle = cellStyle;
                        cell11.SetCellValue("");
                        ICell cell12 = row1.GetCell(4);
                        cell12.CellStyle = cellStyle;
                        cell12.SetCellValue("客户地址");
                        ICell cell13 = row1.GetCell(5);
                        cell13.CellStyle = cellStyle;
                        cell13.SetCellValue(sceneBom.UserAddr);
                        ICell cell20 = row2.GetCell(0);
                        cell20.CellStyle = cellStyle;
                        cell20.SetCellValue("拆单员");
                        ICell cell21 = row2.GetCell(1);
                        cell21.CellStyle = cellStyle;
                        cell21.SetCellValue("");
                        ICell cell22 = row2.GetCell(4);
                        cell22.CellStyle = cellStyle;
                        cell22.SetCellValue("拆单日期");
                        ICell cell23 = row2.GetCell(5);
                        cell23.CellStyle = cellStyle;
                        cell23.SetCellValue(sdate);

                        //行4列名
                        ICell cell4 = row3.GetCell(0);
                        // These nine column names match the nine cells per row written by
                        // CreateDecorationList: name, colour, base material, finished length,
                        // width and thickness, unit, quantity and goods number.
                        row3.Sheet.SetColumnWidth(0, 50 * 128);
                        cell4.CellStyle = cellStyleHead;
                        cell4.SetCellValue("货品名称");

                        ICell cell5 = row3.GetCell(1);
                        row3.Sheet.SetColumnWidth(1, 30 * 128);
                        cell5.SetCellValue("花色");
                        cell5.CellStyle = cellStyleHead;
                        ICell cell6 = row3.GetCell(2);
                        row3.Sheet.SetColumnWidth(2, 30 * 128);
                        cell6.SetCellValue("基材");
                        cell6.CellStyle = cellStyleHead;
                        ICell cell7 = row3.GetCell(3);
                        row3.Sheet.SetColumnWidth(3, 40 * 128);
                        cell7.SetCellValue("成品长度");
                        cell7.CellStyle = cellStyleHead;
                        ICell cell8 = row3.GetCell(4);
                        cell8.SetCellValue("成品宽度");
                        cell8.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(4, 30 * 128);

                        ICell cell9 = row3.GetCell(5);
                        cell9.SetCellValue("成品厚度");
                        cell9.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(5, 30 * 128);

                        ICell cell14 = row3.GetCell(6);
                        cell14.SetCellValue("单位");
                        cell14.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(6, 30 * 128);

                        ICell cell15 = row3.GetCell(7);
                        cell15.SetCellValue("数量");
                        cell15.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(7, 16 * 128);
                        ICell cell16 = row3.GetCell(8);
                        cell16.SetCellValue("货品编号");
                        cell16.CellStyle = cellStyleHead;
                        row3.Sheet.SetColumnWidth(8, 40 * 128);
                    }
                    break;
             #endregion
            }


        }

        /// <summary>
        /// 创建行
        /// </summary>
        /// <param name="row"></param>
        /// <param name="columnCount"></param>
        private static IRow CreateRow(IRow row, int columnCount)
        {
            // All rows of a workbook share one style and font, made at its first call.
            row.HeightInPoints = 23;

            //新建单元格，设置列边框，标题字体
            ICellStyle cellStyleHead = rowStyle;
            // Only the last workbook is remembered, and a reference comparison decides whether it
            // matches. Alternating between two workbooks therefore rebuilds the style at every
            // switch, and the first row after a switch makes a thin-bordered, 17-point bold style
            // that later rows of that workbook share until the next switch.
            if (rowStyleWorkbook != row.Sheet.Workbook)
            {
                cellStyleHead = rowStyle = row.Sheet.Workbook.CreateCellStyle();
                rowStyleWorkbook = row.Sheet.Workbook;
                cellStyleHead.BorderBottom = BorderStyle.Thin;
                cellStyleHead.BorderLeft = BorderStyle.Thin;
                cellStyleHead.BorderRight = BorderStyle.Thin;
                cellStyleHead.BorderTop = BorderStyle.Thin;
                IFont font = row.Sheet.Workbook.CreateFont();
                font.FontHeightInPoints = 17;
                font.Boldweight = 700;
                cellStyleHead.SetFont(font);
            }

            // CreateCell replaces any cell already at that index, so calling this on a filled row
            // clears its values; callers run it before writing text. Cells at or beyond
            // columnCount are not made, and GetCell returns null for them.
            for (int i = 0; i < columnCount; i++)
            {
                ICell cell = row.CreateCell(i);
                cell.CellStyle = cellStyleHead;
            }
            // Returns the same row it was given; the callers here ignore the return value.
            return row;
        }

        /// <summary>
        /// 柜体清单明细
        /// </summary>
        /// <param name="scenebom"></param>
        /// <param name="sheet"></param>
        private static void CreateCabinetBodyList(SceneBOM scenebom, ISheet sheet)
        {
            // Lists the panels of every cabinet as one row per distinct panel with its quantity.
            // These are followed by one row for each group that has no panels of its own or is a
            // door-panel group. Groups are sorted out while walking the scene; panels are merged
            // with CompareObject, sorted and written, and then the whole-group rows are appended.
            // Any exception silently ends the sheet at the point reached.
            ICellStyle cellStyleDetail = sheet.Workbook.CreateCellStyle();
            cellStyleDetail.BorderBottom = BorderStyle.Thin;
            cellStyleDetail.BorderLeft = BorderStyle.Thin;
            cellStyleDetail.BorderRight = BorderStyle.Thin;
            cellStyleDetail.BorderTop = BorderStyle.Thin;
            cellStyleDetail.Alignment = HorizontalAlignment.Center;
            cellStyleDetail.VerticalAlignment = VerticalAlignment.Center;
            IFont font = sheet.Workbook.CreateFont();
            font.FontHeightInPoints = 13;
            cellStyleDetail.WrapText = true;
            IDataFormat dataFormat = sheet.Workbook.CreateDataFormat();
            cellStyleDetail.SetFont(font);
            cellStyleDetail.WrapText = true;
            try
            {

                //遍历所有零件，将零件合并，一个部件一行
                List<OObject> objecttotal = new List<OObject>();
                List<SingleGroup> singlelist = new List<SingleGroup>();
                // ComposeGroupList and each SingleGroupList must be non-null. A null list throws,
                // and the catch leaves the sheet without data rows.
                foreach (var composeGroup in scenebom.ComposeGroupList)
                {
                    // The Parent and ParentCompose back references are set on the shared scene
                    // objects, so later readers of the same SceneBOM see them as well.
                    composeGroup.Parent = scenebom;
                    foreach (SingleGroup singleGroup in composeGroup.SingleGroupList)
                    {
                        singleGroup.ParentCompose = composeGroup;
                        // A group whose GoodsType contains 门 (door) and whose PanelType is not "0"
                        // is listed as one whole item instead of being split into panels.
                        // GoodsType must be non-null, since Contains is called on it.
                        if (singleGroup.GoodsType.Contains("门") && singleGroup.PanelType!="0")
                        {
                            singlelist.Add(singleGroup);
                        }
                        else
                        {
                            // A panel is any object of class panel, or a bar (hbar, vbar or dbar)
                            // whose ObjType contains 板 (board). A group without such objects falls
                            // back to a single row for the whole group.
                            List<OObject> plist = singleGroup.ObjectList.Where(a => a.Oclass == "panel"||((a.Oclass=="hbar"||a.Oclass=="vbar"||a.Oclass=="dbar")&&a.ObjType.Contains("板"))).ToList();
                            if (plist.Count > 0)
                            {
                                objecttotal.AddRange(plist);
                            }
                            else
                            {
                                singlelist.Add(singleGroup);
                            }
                        }

                    }
                }
                List<OObject> subtotal = new List<OObject>();
                foreach (OObject obj in objecttotal)
                {
                    // Each object is compared with the distinct list built so far: an equal entry
                    // has its count raised, and a new object is added. The work grows with the
                    // square of the number of panels.
                    List<OObject> sublist = subtotal.Where(a => CompareObject(obj, a)).ToList();
                    if (sublist.Count > 0)
                    {
                        foreach (OObject subobj in subtotal)
                        {
                            if (CompareObject(obj, subobj))
                            {
                                // The kept entry's count rises by one per duplicate, whatever the
                                // duplicate's own Count is. An empty or non-numeric Count is read
                                // as 1, so "" becomes "2" at the first duplicate and "3" at the
                                // next, and "3" becomes "4". The change is written into the scene
                                // object itself.
                                subobj.Count = ((int.TryParse(subobj.Count, out int n) ? n : 1) + 1).ToString();
                                break;
                            }
                        }
                    }
                    else
                    {
                        subtotal.Add(obj);
                    }
                }
                // The sort key is the text of VarList[2], compared as strings rather than numbers,
                // so "18", "25" and "5" stay in that order. Every merged panel needs at least
                // three VarList entries here; otherwise the sort throws, and the catch leaves the
                // sheet without data rows.
                List<OObject> datalist = subtotal.OrderBy(a => a.VarList[2].Value).ToList();

                //输出数据行
                foreach (var item in datalist)
                {
                    
                    // Rows are appended after the last row, so they follow the two-row header that
                    // CreateOrderInfo made in rows 5 and 6.
                    int index = sheet.LastRowNum + 1;
                    IRow row1 = sheet.CreateRow(index);
                    // CreateRow gives the row ten cells in the shared style, which this loop then
                    // restyles one by one with cellStyleDetail.
                    CreateRow(row1, 10);
                    ICell cell00 = row1.GetCell(0);
                    cell00.SetCellValue(item.Name);
                    cell00.CellStyle = cellStyleDetail;
                    ICell cell01 = row1.GetCell(1);
                    cell01.CellStyle = cellStyleDetail;
                    ICell cell02 = row1.GetCell(2);
                    cell02.CellStyle = cellStyleDetail;
                    // The base and colour columns stay blank when the object has no Material.
                    if (item.Material != null)
                    {
                        cell01.SetCellValue(item.Material.BaseName);
                        cell02.SetCellValue(item.Material.ColorName);
                    }
                    ICell cell10 = row1.GetCell(3);
                    cell10.CellStyle = cellStyleDetail;
                    ICell cell11 = row1.GetCell(4);
                    cell11.CellStyle = cellStyleDetail;
                    ICell cell12 = row1.GetCell(5);
                    cell12.CellStyle = cellStyleDetail;
                    // Columns 3 to 5 take VarList[4] (cut length), VarList[5] (cut width) and
                    // VarList[2] (thickness), each trimmed by DealWidthFloat. A list too short for
                    // an index gives an empty cell. Example: "600.00" is shown as "600".
                    cell10.SetCellValue(item.VarList != null && item.VarList.Count > 4 ? DealWidthFloat(item.VarList[4].Value) : "");
                    cell11.SetCellValue(item.VarList != null && item.VarList.Count > 5 ? DealWidthFloat(item.VarList[5].Value) : "");
                    cell12.SetCellValue(item.VarList != null && item.VarList.Count > 2 ? DealWidthFloat(item.VarList[2].Value) : "");
                    ICell cell20 = row1.GetCell(6);
                    cell20.CellStyle = cellStyleDetail;
                    // Only an empty Count is replaced by "1"; any other value, including a merged
                    // total, is written as it stands.
                    cell20.SetCellValue(item.Count == "" ? "1" : item.Count);

                    ICell cell21 = row1.GetCell(7);
                    cell21.CellStyle = cellStyleDetail;
                    // VarList[3] holds a four-character edge-banding code. Going by the labels, 1
                    // marks a thin edge and 2 a thick one: one 2 among three 1s is three thin and
                    // one thick, 1122 or 2211 is adjacent two thin and two thick, and 1212 or 2121
                    // is two thin and two thick. "0000" and any code not listed leave the cell
                    // empty.
                    switch (item.VarList != null && item.VarList.Count > 3 ? item.VarList[3].Value : "")
                    {
                        case "1112":
                        case "1121":
                        case "1211":
                        case "2111":
                            cell21.SetCellValue("三薄一厚");
                            break;
                        case "1111":
                            cell21.SetCellValue("四边薄");
                            break;
                        case "1122":
                        case "2211":
                            cell21.SetCellValue("相邻两薄两厚");
                            break;
                        case "1212":
                        case "2121":
                            cell21.SetCellValue("两薄两厚");
                            break;
                        case "2222":
                            cell21.SetCellValue("四边厚");
                            break;
                        case "0000":
                            cell21.SetCellValue("");
                            break;
                    }

                    ICell cell30 = row1.GetCell(8);
                    cell30.CellStyle = cellStyleDetail;
                    // 矩形板 (rectangular board) is treated as the ordinary type and left blank; any
                    // other ObjType is shown.
                    if (item.ObjType != "矩形板")
                    {
                        cell30.SetCellValue(item.ObjType);
                    }
                    ICell cell31 = row1.GetCell(9);
                    cell31.CellStyle = cellStyleDetail;
                    cell31.SetCellValue(item.Memo);
                }
                // Groups without panels, and door-panel groups, come after all panels, one row
                // each. Width, Height and Depth fill the two cut-size columns and the thickness
                // column, the edge and type columns stay empty, and a null Count is shown as 1.
                foreach (var item in singlelist)
                {
                    //输出数据行
                    int index = sheet.LastRowNum + 1;
                    IRow row1 = sheet.CreateRow(index);
                    CreateRow(row1, 10);
                    ICell cell00 = row1.GetCell(0);
                    cell00.SetCellValue(item.Name);
                    cell00.CellStyle = cellStyleDetail;
                    ICell cell01 = row1.GetCell(1);
                    cell01.CellStyle = cellStyleDetail;
                    ICell cell02 = row1.GetCell(2);
                    cell02.CellStyle = cellStyleDetail;
                    cell01.SetCellValue(item.BaseName);
                    cell02.SetCellValue(item.ColorName);
                    ICell cell10 = row1.GetCell(3);
                    cell10.CellStyle = cellStyleDetail;
                    ICell cell11 = row1.GetCell(4);
                    cell11.CellStyle = cellStyleDetail;
                    ICell cell12 = row1.GetCell(5);
                    cell12.CellStyle = cellStyleDetail;
                    cell10.SetCellValue(item.Width);
                    cell11.SetCellValue(item.Height);
                    cell12.SetCellValue(item.Depth);
                    ICell cell20 = row1.GetCell(6);
                    cell20.CellStyle = cellStyleDetail;
                    cell20.SetCellValue(item.Count != null ? item.Count : "1");
                    ICell cell21 = row1.GetCell(7);
                    cell21.CellStyle = cellStyleDetail;
                    cell21.SetCellValue("");
                    ICell cell30 = row1.GetCell(8);
                    cell30.CellStyle = cellStyleDetail;
                    cell30.SetCellValue("");
                    ICell cell31 = row1.GetCell(9);
                    cell31.CellStyle = cellStyleDetail;
                    cell31.SetCellValue("");

                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 比较两个物体（要首先满足名称，类型，高度宽度厚度完全相等
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="obj1"></param>
        /// <returns></returns>
        private static bool CompareObject(OObject obj, OObject obj1)
        {
            //先比较名称
            if (obj1.Name != obj.Name || obj1.Oclass!=obj.Oclass||obj.ObjType!=obj1.ObjType)
            {
                // Objects match only when Name, Oclass and ObjType are all equal. The first
                // difference returns false before materials or sizes are looked at.
                return false;
            }
            //比较材料
            if (obj1.Material != null && obj.Material != null)
            {
                // Materials are compared only when both objects have one. If either Material is
                // null this check is skipped, so an object with no material can match one that has
                // a material.
                if (obj.Material.ColorName != obj1.Material.ColorName
                    || obj1.Material.BaseName != obj.Material.BaseName
                    || obj1.Material.MapDir != obj.Material.MapDir)
                {
                    return false;
                }
            }
            //比较大小
            if (obj.VarList != null && obj1.VarList != null)
            {
                // When both objects have a VarList, lists of different length do not match. When
                // only one has a VarList, the size check is skipped entirely.
                if(obj.VarList.Count!=obj1.VarList.Count)
                    return false;
                if (obj.VarList.Count > 0&&obj1.VarList.Count>0)
                {
                    // For equal-length, non-empty lists, only the first four values are compared,
                    // as text, so "18" and "18.0" differ. A list of one to three entries throws
                    // here, and the exception goes up to the caller's catch.
                    if (obj.VarList[0].Value != obj1.VarList[0].Value 
                        || obj.VarList[1].Value != obj1.VarList[1].Value 
                        || obj.VarList[2].Value != obj1.VarList[2].Value
                        || obj.VarList[3].Value != obj1.VarList[3].Value)
                    {
                        return false;
                    }
                }
            }
            // Reaching this point means every applicable check passed. Two objects with no
            // Material and no VarList match on name, class and type alone.
            return true;
        }

        /// <summary>
        /// 创建五金清单
        /// </summary>
        /// <param name="scenebom"></param>
        /// <param name="sheet"></param>
        private static void CreateHardwareList(SceneBOM scenebom,ISheet sheet)
        {
            // Builds the hardware sheet from the whole scene. Drawer slides are merged by name and
            // code, hardware objects by identity and size, link fittings by name, brand, specs and
            // number, and parts from every group plus the scene's SelParts by the same four
            // fields. Rows are written in blocks: slides, objects, links, then parts, with seven
            // cells per row. A failure anywhere silently stops the rest of the sheet.
            ICellStyle cellStyleDetail = sheet.Workbook.CreateCellStyle();
            cellStyleDetail.BorderBottom = BorderStyle.Thin;
            cellStyleDetail.BorderLeft = BorderStyle.Thin;
            cellStyleDetail.BorderRight = BorderStyle.Thin;
            cellStyleDetail.BorderTop = BorderStyle.Thin;
            cellStyleDetail.Alignment = HorizontalAlignment.Center;
            cellStyleDetail.VerticalAlignment = VerticalAlignment.Center;
            IFont font = sheet.Workbook.CreateFont();
            font.FontHeightInPoints = 13;
            cellStyleDetail.WrapText = true;
            cellStyleDetail.SetFont(font);
            try
            {
                List<OObject> objecttotal = new List<OObject>();
                List<Link> linklist = new List<Link>();
                List<Track> tracklist = new List<Track>();
                List<SingleGroup> singlelist = new List<SingleGroup>();
                List<SingleGroup> doorlist = new List<SingleGroup>();
                List<Parts> partslisttotal = new List<Parts>();
                foreach (var composeGroup in scenebom.ComposeGroupList)
                {
                    foreach (SingleGroup singleGroup in composeGroup.SingleGroupList)
                    {
                        if (singleGroup.PartsList != null && singleGroup.PartsList.Parts != null &&
                            singleGroup.PartsList.Parts.Count > 0)
                        {
                            // Parts are gathered before the sliding-door skip below, so sliding
                            // doors (移门) still contribute their parts even though their objects,
                            // slides and links are left out.
                            partslisttotal.AddRange(singleGroup.PartsList.Parts);
                        }
                        if (singleGroup.GoodsType == "移门") continue;

                        // 翻门 (flap door) groups with QiCheng "1" gain one extra hardware object
                        // read from QiChengConfig.xml. It is added to the group's ObjectList, so
                        // the scene itself changes, and the loop below totals it like any other 五金
                        // (hardware) object.
                        if (singleGroup.GoodsType.Contains("翻门"))
                        {
                            if (singleGroup.QiCheng == "1")
                            {
                                // The config is looked for in the parent of the current directory,
                                // found by cutting the path at its last backslash. Example:
                                // "C:\App\bin" gives "C:\App\QiChengConfig.xml", and "C:\" gives
                                // "C:\QiChengConfig.xml". The file is read again for every
                                // qualifying group.
                                string dlpath = Environment.CurrentDirectory;
                                int index = dlpath.LastIndexOf("\\");
                                dlpath = dlpath.Substring(0, index);
                                var qichegconfigpath = dlpath + "\\QiChengConfig.xml";
                                XmlDocument doc = new XmlDocument();
                                if (File.Exists(qichegconfigpath))
                                {
                                    doc.Load(qichegconfigpath);

                                    // The group's own Name is looked up first, under QiCheng
                                    // relative to the document's last top-level node. The name is
                                    // placed inside single quotes in the XPath, so a name
                                    // containing an apostrophe makes the expression fail, and the
                                    // inner catch drops the item.
                                    string strpath = "QiCheng/Var[@DName='" + singleGroup.Name + "']";
                                    XmlNode variable = null;
                                    try
                                    {
                                        variable = doc.LastChild.SelectSingleNode(strpath);
                                        if (variable != null)
                                        {
                                            var qcnumber = variable.Attributes.GetNamedItem("QcNumber").Value;
                                            var qcname = variable.Attributes.GetNamedItem("QcName").Value;
                                            var count = variable.Attributes.GetNamedItem("Count").Value;
                                            
                                            OObject qc = new OObject();
                                            qc.ObjType = "功能五金";
                                            qc.UnitName = "个";
                                            // QcNumber, QcName and Count are taken as raw
                                            // attribute text. A Var missing any of them throws,
                                            // and the inner catch skips the item.
                                            qc.Count = count;
                                            qc.LinkCode = qcnumber;
                                            qc.Name = qcname;
                                            singleGroup.ObjectList.Add(qc);
                                        }
                                        else
                                        {
                                            // If no Var matches the name, the group's GoodsType is
                                            // looked up under Poduct/QiCheng from the document
                                            // root. If neither lookup matches, node is null, the
                                            // attribute read throws, and the inner catch skips the
                                            // item while the rest of the sheet continues.
                                            string goodstypepath = "Poduct/QiCheng/Var[@GoodsType='" + singleGroup.GoodsType + "']";
                                            var node = doc.SelectSingleNode(goodstypepath);
                                            var qcnumber = node.Attributes.GetNamedItem("QcNumber").Value;
                                            var qcname = node.Attributes.GetNamedItem("QcName").Value;
                                            var count = node.Attributes.GetNamedItem("Count").Value;
                                            OObject qc = new OObject();
                                            qc.ObjType = "功能五金";
                                            qc.UnitName = "个";
                                            qc.Count = count;
                                            qc.LinkCode = qcnumber;
                                            qc.Name = qcname;
                                            singleGroup.ObjectList.Add(qc);
                                        }

                                    }
                                    catch (Exception)
                                    {

                                    }

                                }
                            }

                        }
                        // Drawer (抽屉) slides are merged by Name and LinkCode. The first slide seen
                        // is kept, and later matches add their counts to it, so "2" and "2" give
                        // "4", written into the first group's Track object. Counts go through
                        // Convert.ToInt32, so non-numeric text throws and ends the sheet.
                        if (singleGroup.GoodsType == "抽屉" && singleGroup.Track != null)
                        {
                            var track = singleGroup.Track;
                            List<Track> totaltrack =
                                tracklist.Where(a => a.Name == track.Name && a.LinkCode == track.LinkCode).ToList();
                            // The list does not hold two equal slides, since a slide is added only
                            // when no match exists, so a match count of 1 means the slide is
                            // already present.
                            if (totaltrack.Count == 1)
                            {
                                foreach (var tracks in tracklist)
                                {
                                    if (tracks.Name == track.Name && tracks.LinkCode == track.LinkCode)
                                    {
                                        int count = 0;
                                        count = Convert.ToInt32(tracks.Count) + Convert.ToInt32(track.Count);
                                        tracks.Count = count.ToString();
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                tracklist.Add(track);
                            }
                        }
                        foreach (var obj in singleGroup.ObjectList)
                        {
                            // Hardware objects are those whose ObjType contains 五金 (hardware),
                            // together with model objects whose ObjType contains 其他 (other).
                            if (obj.ObjType.Contains("五金") || (obj.ObjType.Contains("其他") && obj.Oclass == "model"))
                            {
                                // Two objects are the same item when name, class, type and
                                // LinkCode agree and either both have no VarList or their first
                                // three values match as text. A VarList with fewer than three
                                // entries throws here.
                                List<OObject> objtotal =
                                    objecttotal.Where(
                                        a =>
                                            a.Name == obj.Name && a.Oclass == obj.Oclass && a.ObjType == obj.ObjType &&
                                            a.LinkCode == obj.LinkCode &&
                                            ((a.VarList == null && obj.VarList == null) ||
                                             (a.VarList != null && obj.VarList != null &&
                                              a.VarList[0].Value == obj.VarList[0].Value &&
                                              a.VarList[1].Value == obj.VarList[1].Value &&
                                              a.VarList[2].Value == obj.VarList[2].Value))).ToList();
                                if (objtotal.Count == 1)
                                {
                                    // Each further match adds one to the kept object's Count, with
                                    // an empty or non-numeric Count read as 1; the duplicate's own
                                    // Count is not added. Example: a kept Count of "" becomes "2"
                                    // and then "3" after two more matches.
                                    objtotal[0].Count = ((int.TryParse(objtotal[0].Count, out int n) ? n : 1) + 1).ToString();
                                }
                                else
                                {
                                    objecttotal.Add(obj);
                                }
                            }
                            // Fittings in an object's LinkParts are totalled over the whole scene,
                            // except those named exactly 开槽 (grooving).
                            if (obj.LinkParts != null && obj.LinkParts.LinkList != null && obj.LinkParts.LinkList.Count > 0)
                            {
                                foreach (Link link in obj.LinkParts.LinkList)
                                {
                                    if (link.Name == "开槽")
                                    {
                                        continue;
                                    }
                                    List<Link> linklisttotal =
                                        linklist.Where(
                                            a => a.Name == link.Name && a.Brand == link.Brand && a.Specs == link.Specs && a.Number == link.Number)
                                            .ToList();
                                    if (linklisttotal.Count == 1)
                                    {
                                        // A repeat adds one to the first matching Link's Count,
                                        // whatever the repeat's own Count. That first Link object,
                                        // which belongs to the scene, carries the total.
                                        linklisttotal[0].Count += 1;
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
                foreach (var item in singlelist)
                {
                    IRow row1 = sheet.CreateRow(sheet.LastRowNum + 1);
                    CreateRow(row1, 7);
                    ICell cell00 = row1.GetCell(0);
                    cell00.CellStyle = cellStyleDetail;
                    cell00.SetCellValue(item.Name);
                    ICell cell01 = row1.GetCell(1);
                    cell01.CellStyle = cellStyleDetail;
                    cell01.SetCellValue("");
                    ICell cell02 = row1.GetCell(2);
                    cell02.CellStyle = cellStyleDetail;
                    cell02.SetCellValue(DealWidthFloat(item.Width));
                    ICell cell10 = row1.GetCell(3);
                    cell10.CellStyle = cellStyleDetail;
                    cell10.SetCellValue(item.Count);
                    ICell cell11 = row1.GetCell(4);
                    cell11.CellStyle = cellStyleDetail;
                    cell11.SetCellValue("米");
                    ICell cell12 = row1.GetCell(5);
                    cell12.CellStyle = cellStyleDetail;
                    cell12.SetCellValue("");
                    ICell cell20 = row1.GetCell(6);
                    cell20.CellStyle = cellStyleDetail;
                    cell20.SetCellValue(item.LinkCode);

                }
                // Slide rows come before the object, link and part rows. They leave spec, length
                // and colour blank and take the unit and code from the Track.
                foreach (var item in tracklist)
                {
                    IRow row1 = sheet.CreateRow(sheet.LastRowNum + 1);
                    CreateRow(row1, 7);
                    ICell cell00 = row1.GetCell(0);
                    cell00.CellStyle = cellStyleDetail;
                    cell00.SetCellValue(item.Name);
                    ICell cell01 = row1.GetCell(1);
                    cell01.CellStyle = cellStyleDetail;
                    cell01.SetCellValue("");
                    ICell cell02 = row1.GetCell(2);
                    cell02.CellStyle = cellStyleDetail;
                    cell02.SetCellValue("");
                    ICell cell10 = row1.GetCell(3);
                    cell10.CellStyle = cellStyleDetail;
                    cell10.SetCellValue(item.Count);
                    ICell cell11 = row1.GetCell(4);
                    cell11.CellStyle = cellStyleDetail;
                    cell11.SetCellValue(item.UnitName);
                    ICell cell12 = row1.GetCell(5);
                    cell12.CellStyle = cellStyleDetail;
                    cell12.SetCellValue("");
                    ICell cell20 = row1.GetCell(6);
                    cell20.CellStyle = cellStyleDetail;
                    cell20.SetCellValue(item.LinkCode);

                }
                // Object rows show the first three VarList values, trimmed and joined with '*', as
                // the spec. Example: "500.0", "30" and "18.50" give "500*30*18.5".
                foreach (var item in objecttotal)
                {
                    //输出数据行
                    IRow row1 = sheet.CreateRow(sheet.LastRowNum + 1);
                    CreateRow(row1, 7);
                    ICell cell00 = row1.GetCell(0);
                    cell00.CellStyle = cellStyleDetail;
                    cell00.SetCellValue(item.Name);
                    ICell cell01 = row1.GetCell(1);
                    cell01.CellStyle = cellStyleDetail;
                    if (item.VarList != null && item.VarList.Count > 0)
                    {
                        cell01.SetCellValue(DealWidthFloat(item.VarList[0].Value) + "*" + DealWidthFloat(item.VarList[1].Value) + "*" + DealWidthFloat(item.VarList[2].Value));
                    }
                    ICell cell02 = row1.GetCell(2);
                    cell02.CellStyle = cellStyleDetail;
                    // Bars (hbar, vbar, dbar) also show VarList[0] as their length; other objects
                    // leave the length column empty.
                    if (item.Oclass == "hbar" || item.Oclass == "vbar" || item.Oclass == "dbar")
                    {
                        cell02.SetCellValue(DealWidthFloat(item.VarList[0].Value));
                    }
                    ICell cell20 = row1.GetCell(3);
                    cell20.CellStyle = cellStyleDetail;
                    cell20.SetCellValue(item.Count);

                    ICell cell21 = row1.GetCell(4);
                    cell21.CellStyle = cellStyleDetail;
                    cell21.SetCellValue(item.UnitName);

                    ICell cell30 = row1.GetCell(5);
                    cell30.CellStyle = cellStyleDetail;
                    cell30.SetCellValue("");
                    ICell cell31 = row1.GetCell(6);
                    cell31.CellStyle = cellStyleDetail;
                    cell31.SetCellValue(item.LinkCode);
                }
                foreach (var item in linklist)
                {
                    //输出数据行
                    IRow row1 = sheet.CreateRow(sheet.LastRowNum + 1);
                    CreateRow(row1, 7);
                    ICell cell00 = row1.GetCell(0);
                    cell00.CellStyle = cellStyleDetail;
                    // A non-empty Specs is added in brackets after the name, so Name "hinge" with
                    // Specs "35" is shown as "hinge(35)". The goods code column takes Number.
                    if (item.Specs != null && item.Specs!="")
                    {
                        cell00.SetCellValue(item.Name + "(" + item.Specs + ")");
                    }
                    else
                    {
                        cell00.SetCellValue(item.Name);
                    }
                  
                    ICell cell01 = row1.GetCell(1);
                    cell01.CellStyle = cellStyleDetail;
                    cell01.SetCellValue("");
                    ICell cell02 = row1.GetCell(2);
                    cell02.CellStyle = cellStyleDetail;
                    cell02.SetCellValue("");
                    ICell cell10 = row1.GetCell(3);
                    cell10.CellStyle = cellStyleDetail;
                    cell10.SetCellValue(item.Count);
                    ICell cell11 = row1.GetCell(4);
                    cell11.CellStyle = cellStyleDetail;
                    cell11.SetCellValue(item.UnitName);
                    ICell cell12 = row1.GetCell(5);
                    cell12.CellStyle = cellStyleDetail;
                    cell12.SetCellValue("");
                    ICell cell20 = row1.GetCell(6);
                    cell20.CellStyle = cellStyleDetail;
                    cell20.SetCellValue(item.Number);
                }
                //再添加配件清单
                if (scenebom.SelParts != null && scenebom.SelParts.Parts != null && scenebom.SelParts.Parts.Count > 0)
                {
                    // The scene's SelParts are added after the group parts, so an item present in
                    // both is merged into the entry from the group.
                    partslisttotal.AddRange(scenebom.SelParts.Parts);
                }
                List<Parts> parts = new List<Parts>();
                foreach (Parts part in partslisttotal)
                {
                    List<Parts> partstotal =
                        parts.Where(
                            a => a.Name == part.Name && a.Brand == part.Brand && a.Specs == part.Specs && a.Number == part.Number)
                            .ToList();
                    if (partstotal.Count == 1)
                    {
                        // A repeat adds one to the first Parts object's Count, as with links,
                        // rather than adding the repeat's own Count.
                        partstotal[0].Count += 1;
                    }
                    else
                    {
                        parts.Add(part);
                    }
                       
                }
                // Part rows come last and take the unit from Unit, where slide, object and link
                // rows use UnitName.
                foreach (var item in parts)
                {
                    //输出数据行
                    IRow row1 = sheet.CreateRow(sheet.LastRowNum + 1);
                    CreateRow(row1, 7);
                    ICell cell00 = row1.GetCell(0);
                    cell00.CellStyle = cellStyleDetail;
                    if (item.Specs != null && item.Specs!="")
                    {
                        cell00.SetCellValue(item.Name + "(" + item.Specs + ")");
                    }
                    else
                    {
                        cell00.SetCellValue(item.Name);
                    }                            
                    ICell cell01 = row1.GetCell(1);
                    cell01.CellStyle = cellStyleDetail;
                    cell01.SetCellValue("");
                    ICell cell02 = row1.GetCell(2);
                    cell02.CellStyle = cellStyleDetail;
                    cell02.SetCellValue("");
                    ICell cell10 = row1.GetCell(3);
                    cell10.CellStyle = cellStyleDetail;
                    cell10.SetCellValue(item.Count);
                    ICell cell11 = row1.GetCell(4);
                    cell11.CellStyle = cellStyleDetail;
                    cell11.SetCellValue(item.Unit);
                    ICell cell12 = row1.GetCell(5);
                    cell12.CellStyle = cellStyleDetail;
                    cell12.SetCellValue("");
                    ICell cell20 = row1.GetCell(6);
                    cell20.CellStyle = cellStyleDetail;
                    cell20.SetCellValue(item.Number);
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 创建门类清单
        /// </summary>
        /// <param name="scenebom"></param>
        /// <param name="sheet"></param>
        private static void CreateDoorList(SceneBOM scenebom, ISheet sheet)
        {
            // Writes nine-cell rows for drawer fronts and doors of every cabinet. Drawers other
            // than flat-board, keyboard, grid-rack and trouser-rack types contribute their Face.
            // Door groups that pass a second filter get one row each, except sliding doors, which
            // collapse into one row per cabinet with their number as the quantity.
            ICellStyle cellStyleDetail = sheet.Workbook.CreateCellStyle();
            cellStyleDetail.BorderBottom = BorderStyle.Thin;
            cellStyleDetail.BorderLeft = BorderStyle.Thin;
            cellStyleDetail.BorderRight = BorderStyle.Thin;
            cellStyleDetail.BorderTop = BorderStyle.Thin;
            cellStyleDetail.Alignment = HorizontalAlignment.Center;
            cellStyleDetail.VerticalAlignment = VerticalAlignment.Center;
            IFont font = sheet.Workbook.CreateFont();
            font.FontHeightInPoints = 14;
            cellStyleDetail.WrapText = true;
            cellStyleDetail.SetFont(font);
            try
            {

                foreach (var composeGroup in scenebom.ComposeGroupList)
                {
                    // count is reset for each cabinet, so sliding doors collapse per ComposeGroup:
                    // the first sliding door writes the row and raises count to 2, and later ones
                    // in the same cabinet are skipped.
                    int count = 1;

                    // yimenlist holds every group in this cabinet whose GoodsType is exactly 移门;
                    // its size becomes the quantity on the single sliding-door row. Example: three
                    // sliding doors give one row with quantity 3.
                    List<SingleGroup> yimenlist = composeGroup.SingleGroupList.Where(a => a.GoodsType == "移门").ToList();
                    foreach (var singleGroup in composeGroup.SingleGroupList)
                    {
                        if (singleGroup.GoodsType.Contains("抽屉") && singleGroup.SubType != "平板抽屉" && singleGroup.SubType != "键盘抽" && singleGroup.SubType != "格子架" && singleGroup.SubType != "裤架")
                        {
                            // A drawer with no SubType passes the exclusions above but is dropped
                            // here. Because this is a continue, it also skips the door checks
                            // below.
                            if(singleGroup.SubType==null) continue;
                            if (singleGroup.Face != null)
                            {
                                IRow row2 = sheet.CreateRow(sheet.LastRowNum + 1);
                                CreateRow(row2,9);
                                ICell cell10 = row2.GetCell(0);
                                cell10.CellStyle = cellStyleDetail;
                                cell10.SetCellValue(singleGroup.Face.Name);
                                ICell cell11 = row2.GetCell(1);
                                cell11.CellStyle = cellStyleDetail;
                                cell11.SetCellValue(singleGroup.Face.ColorName);
                                ICell cell12 = row2.GetCell(2);
                                cell12.CellStyle = cellStyleDetail;
                                cell12.SetCellValue(singleGroup.Face.BaseName);
                                ICell cell20 = row2.GetCell(3);
                                cell20.CellStyle = cellStyleDetail;
                                // The Face's wheight, wwidth and wdepth go into the finished
                                // length, width and thickness columns in that order, with unit 个
                                // (piece) and quantity 1.
                                cell20.SetCellValue(singleGroup.Face.wheight);
                                ICell cell21 = row2.GetCell(4);
                                cell21.CellStyle = cellStyleDetail;
                                cell21.SetCellValue(singleGroup.Face.wwidth);
                                ICell cell22 = row2.GetCell(5);
                                cell22.CellStyle = cellStyleDetail;
                                cell22.SetCellValue(singleGroup.Face.wdepth);
                                ICell cell30 = row2.GetCell(6);
                                cell30.CellStyle = cellStyleDetail;
                                cell30.SetCellValue("个");
                                ICell cell31 = row2.GetCell(7);
                                cell31.CellStyle = cellStyleDetail;
                                cell31.SetCellValue("1");
                                ICell cell32 = row2.GetCell(8);
                                cell32.CellStyle = cellStyleDetail;
                                cell32.SetCellValue("");
                            }
                        }
                        // A door row needs a GoodsType that contains 门 but not 平板 (flat board),
                        // and either a PanelType other than "0" or a SubType containing 吸塑
                        // (vacuum-formed). A drawer handled above is tested here as well and is
                        // dropped unless its GoodsType also contains 门.
                        if (!(singleGroup.GoodsType.Contains("门") && !singleGroup.GoodsType.Contains("平板") &&
                              (singleGroup.PanelType != "0" || (singleGroup.SubType != null && singleGroup.SubType.Contains("吸塑"))))) continue;
                        // Doors whose SubType contains 平板 are left out even when they passed the
                        // filter above.
                        if (singleGroup.SubType == null || !singleGroup.SubType.Contains("平板"))
                        {
                            if (singleGroup.GoodsType != "移门" || (singleGroup.GoodsType == "移门" && count == 1))
                            {
                                IRow row2 = sheet.CreateRow(sheet.LastRowNum + 1);
                                CreateRow(row2, 9);
                                ICell cell10 = row2.GetCell(0);
                                cell10.CellStyle = cellStyleDetail;
                                cell10.SetCellValue(singleGroup.Name);
                                ICell cell11 = row2.GetCell(1);
                                cell11.CellStyle = cellStyleDetail;
                                cell11.SetCellValue(singleGroup.ColorName);
                                ICell cell12 = row2.GetCell(2);
                                cell12.CellStyle = cellStyleDetail;
                                cell12.SetCellValue(singleGroup.BaseName);
                                ICell cell20 = row2.GetCell(3);
                                cell20.CellStyle = cellStyleDetail;
                                ICell cell21 = row2.GetCell(4);
                                cell21.CellStyle = cellStyleDetail;
                                ICell cell22 = row2.GetCell(5);
                                cell22.CellStyle = cellStyleDetail;
                                // Sliding doors are sized by their opening (Holeheight, Holewidth)
                                // and their own Depth; other doors use the leaf's Height, Width
                                // and Depth.
                                if (singleGroup.GoodsType.Contains("移门"))
                                {
                                    count++;
                                    cell20.SetCellValue(singleGroup.Holeheight);
                                    cell21.SetCellValue(singleGroup.Holewidth);
                                    cell22.SetCellValue(singleGroup.Depth);
                                }
                                else
                                {
                                    cell20.SetCellValue(singleGroup.Height);
                                    cell21.SetCellValue(singleGroup.Width);
                                    cell22.SetCellValue(singleGroup.Depth);
                                }
                                ICell cell30 = row2.GetCell(6);
                                cell30.CellStyle = cellStyleDetail;
                                // The unit is 扇 (leaf). The quantity is the number of sliding
                                // doors in the cabinet for a sliding door and 1 for any other
                                // door.
                                cell30.SetCellValue("扇");
                                ICell cell31 = row2.GetCell(7);
                                cell31.CellStyle = cellStyleDetail;
                                if (singleGroup.GoodsType == "移门")
                                {
                                    cell31.SetCellValue(yimenlist.Count);
                                }
                                else
                                {
                                    cell31.SetCellValue("1");
                                }
                                ICell cell32 = row2.GetCell(8);
                                cell32.CellStyle = cellStyleDetail;
                                cell32.SetCellValue("");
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
        /// 门类按木门种类分表输出
        /// </summary>
        /// <param name="scenebom"></param>
        /// <param name="workbook"></param>
        private static void CreateDoorList(SceneBOM scenebom, IWorkbook workbook)
        {
            // Adds one sheet per distinct door SubType, named after it, each with its own caption,
            // order block and headers, followed by a row per door of that subtype. Sliding doors
            // are broken down into their objects and fittings under a banner row. Other doors get
            // one row with their three sizes sorted by orderSpecSize.
            List<SingleGroup> doorlist = new List<SingleGroup>();
            // This method has no try block of its own. Any exception raised here, for example from
            // orderSpecSize, reaches the caller's catch and skips the save step that follows.
            foreach (var composeGroup in scenebom.ComposeGroupList)
            {
                foreach (SingleGroup singleGroup in composeGroup.SingleGroupList)
                {
                    // Any group whose GoodsType contains 门 counts as a door here, with no
                    // PanelType test, so this list is wider than the whole-item doors of
                    // CreateCabinetBodyList.
                    if (singleGroup.GoodsType.Contains("门"))
                    {
                        singleGroup.ParentCompose = composeGroup;
                        doorlist.Add(singleGroup);
                    }
                }
            }
            // Null and empty subtypes are skipped below, so those doors appear on no subtype
            // sheet. Each remaining subtype name becomes a sheet name, and Excel limits sheet
            // names to 31 characters and forbids some characters.
            List<string> subtypelist = doorlist.Select(a => a.SubType).Distinct().ToList();
            foreach (var subtype in subtypelist)
            {
                if (subtype == null||subtype=="") continue;
                ISheet sheet = workbook.CreateSheet(subtype);

                //建立标题行
                var row0 = sheet.CreateRow(0);
                var titleRow = sheet.CreateRow(1);
                // The caption, order block and column names copy the 门清单 layout of CreateCaption
                // and CreateOrderInfo. Here the title is the subtype followed by 清单 (list), and
                // door rows use the same plain 13-point style as the order block.
                CreateRow(row0, 9);
                CreateRow(titleRow, 9);
                ICellStyle cellStyle = sheet.Workbook.CreateCellStyle();
                cellStyle.BorderBottom = BorderStyle.Thin;
                cellStyle.BorderLeft = BorderStyle.Thin;
                cellStyle.BorderRight = BorderStyle.Thin;
                cellStyle.BorderTop = BorderStyle.Thin;
                cellStyle.Alignment = HorizontalAlignment.Center;
                cellStyle.VerticalAlignment = VerticalAlignment.Center;
                IFont font = sheet.Workbook.CreateFont();
                font.FontHeightInPoints = 20;
                font.Boldweight = 700;
                cellStyle.SetFont(font);
                row0.Sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, 8));
                var cell = row0.GetCell(0);
                cell.CellStyle = cellStyle;
                // Example: a SubType X produces the title X清单 across the merged rows 0 and 1.
                cell.SetCellValue(subtype + "清单");

                var row2 = sheet.CreateRow(2);
                var row3 = sheet.CreateRow(3);
                var row4 = sheet.CreateRow(4);
                var row5 = sheet.CreateRow(5);

                //样式
                ICellStyle cellStyleHead = sheet.Workbook.CreateCellStyle();
                cellStyleHead.BorderBottom = BorderStyle.Thin;
                cellStyleHead.BorderLeft = BorderStyle.Thin;
                cellStyleHead.BorderRight = BorderStyle.Thin;
                cellStyleHead.BorderTop = BorderStyle.Thin;
                cellStyleHead.Alignment = HorizontalAlignment.Center;
                cellStyleHead.VerticalAlignment = VerticalAlignment.Center;
                IFont fonthead = sheet.Workbook.CreateFont();
                fonthead.FontHeightInPoints = 13;
                cellStyleHead.SetFont(fonthead);

                //样式
                ICellStyle cellStyleHead1 = sheet.Workbook.CreateCellStyle();
                cellStyleHead1.BorderBottom = BorderStyle.Thin;
                cellStyleHead1.BorderLeft = BorderStyle.Thin;
                cellStyleHead1.BorderRight = BorderStyle.Thin;
                cellStyleHead1.BorderTop = BorderStyle.Thin;
                cellStyleHead1.Alignment = HorizontalAlignment.Center;
                cellStyleHead1.VerticalAlignment = VerticalAlignment.Center;
                cellStyleHead1.FillPattern = FillPattern.SolidForeground;
                cellStyleHead1.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.Grey25Percent.Index;
                IFont fonthead1 = sheet.Workbook.CreateFont();
                fonthead1.FontHeightInPoints = 14;
                fonthead1.Boldweight = 700;
                cellStyleHead1.SetFont(fonthead1);

                //拆单时间
                string sdate = System.DateTime.Now.ToString("yyyy-MM-dd");

                //生成对应表头信息
                CreateRow(row2, 9);
                CreateRow(row3, 9);
                CreateRow(row4, 9);
                CreateRow(row5, 9);
                //合并从第3行开始
                row2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 1, 2));
                row2.Sheet.AddMergedRegion(new CellRangeAddress(2, 2, 4, 8));
                row3.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 1, 2));
                row3.Sheet.AddMergedRegion(new CellRangeAddress(3, 3, 4, 8));
                row4.Sheet.AddMergedRegion(new CellRangeAddress(4, 4, 1, 2));
                row4.Sheet.AddMergedRegion(new CellRangeAddress(4, 4, 4, 8));

                //添加文本
                ICell cell00 = row2.GetCell(0);
                cell00.CellStyle = cellStyleHead;
                cell00.SetCellValue("订单号");
                ICell cell01 = row2.GetCell(1);
                cell01.CellStyle = cellStyleHead;
                cell01.SetCellValue(scenebom.OrderCode);
                ICell cell02 = row2.GetCell(3);
                cell02.CellStyle = cellStyleHead;
                cell02.SetCellValue("客户名称");
                ICell cell03 = row2.GetCell(4);
                cell03.CellStyle = cellStyleHead;
                cell03.SetCellValue(scenebom.UserName);
                ICell infoCell10 = row3.GetCell(0);
                infoCell10.CellStyle = cellStyleHead;
                infoCell10.SetCellValue("柜体名称");
                ICell infoCell11 = row3.GetCell(1);
                infoCell11.CellStyle = cellStyleHead;
                infoCell11.SetCellValue("");
                ICell infoCell12 = row3.GetCell(3);
                infoCell12.CellStyle = cellStyleHead;
                infoCell12.SetCellValue("客户地址");
                ICell infoCell13 = row3.GetCell(4);
                infoCell13.CellStyle = cellStyleHead;
                infoCell13.SetCellValue(scenebom.UserAddr);
                ICell infoCell20 = row4.GetCell(0);
                infoCell20.CellStyle = cellStyleHead;
                infoCell20.SetCellValue("拆单员");
                ICell infoCell21 = row4.GetCell(1);
                infoCell21.CellStyle = cellStyleHead;
                infoCell21.SetCellValue("");
                ICell infoCell22 = row4.GetCell(3);
                infoCell22.CellStyle = cellStyleHead;
                infoCell22.SetCellValue("拆单日期");
                ICell infoCell23 = row4.GetCell(4);
                infoCell23.CellStyle = cellStyleHead;
                infoCell23.SetCellValue(sdate);

                //行5列名
                ICell cell4 = row5.GetCell(0);
                row5.Sheet.SetColumnWidth(0, 50 * 128);
                cell4.CellStyle = cellStyleHead1;
                cell4.SetCellValue("货品名称");

                ICell cell5 = row5.GetCell(1);
                row5.Sheet.SetColumnWidth(1, 40 * 128);
                cell5.SetCellValue("花色");
                cell5.CellStyle = cellStyleHead1;
                ICell cell6 = row5.GetCell(2);
                row5.Sheet.SetColumnWidth(2, 40 * 128);
                cell6.SetCellValue("基材");
                cell6.CellStyle = cellStyleHead1;
                ICell cell7 = row5.GetCell(3);
                row5.Sheet.SetColumnWidth(3, 40 * 128);
                cell7.SetCellValue("成品长度");
                cell7.CellStyle = cellStyleHead1;
                ICell cell8 = row5.GetCell(4);
                cell8.SetCellValue("成品宽度");
                cell8.CellStyle = cellStyleHead1;
                row5.Sheet.SetColumnWidth(4, 30 * 128);

                ICell cell9 = row5.GetCell(5);
                cell9.SetCellValue("成品厚度");
                cell9.CellStyle = cellStyleHead1;
                row5.Sheet.SetColumnWidth(5, 30 * 128);

                ICell cell14 = row5.GetCell(6);
                cell14.SetCellValue("单位");
                cell14.CellStyle = cellStyleHead1;
                row5.Sheet.SetColumnWidth(6, 30 * 128);

                ICell cell15 = row5.GetCell(7);
                cell15.SetCellValue("数量");
                cell15.CellStyle = cellStyleHead1;
                row5.Sheet.SetColumnWidth(7, 30 * 128);
                ICell cell16 = row5.GetCell(8);
                cell16.SetCellValue("货品编号");
                cell16.CellStyle = cellStyleHead1;
                row5.Sheet.SetColumnWidth(8, 40 * 128);
                // Doors of the subtype keep the order in which they were met across cabinets.
                List<SingleGroup> typedoorlist = doorlist.Where(a => a.SubType == subtype).ToList();
                //根据木门类型分组并输出
                foreach (var singleGroup in typedoorlist)
                {
                    if (singleGroup.GoodsType.Contains("移门"))
                    {
                        int movindex = sheet.LastRowNum + 1;
                        IRow movrow = sheet.CreateRow(movindex);
                        CreateRow(movrow, 9);
                        // A sliding door opens with a banner row merged across all nine columns.
                        // It shows the name and the Height*Width*Depth values as stored, before
                        // the door's own part rows.
                        movrow.Sheet.AddMergedRegion(new CellRangeAddress(movindex, movindex, 0, 8));
                        var mvcell = movrow.GetCell(0);
                        mvcell.CellStyle = cellStyleHead;
                        mvcell.SetCellValue(singleGroup.Name + "(" + singleGroup.Height + "*" + singleGroup.Width + "*" + singleGroup.Depth + ")");
                        List<Link> links = new List<Link>();
                        foreach (OObject obj in singleGroup.ObjectList)
                        {
                            // Fittings from each object's LinkParts are gathered here and written
                            // after all part rows of the door. This needs a non-null LinkList
                            // whenever LinkParts is set.
                            if (obj.LinkParts != null && obj.LinkParts.LinkList.Count != 0)
                            {
                                links.AddRange(obj.LinkParts.LinkList);
                            }
                            int index = sheet.LastRowNum + 1;
                            IRow row1 = sheet.CreateRow(index);
                            CreateRow(row1, 9);
                            ICell cell10 = row1.GetCell(0);
                            cell10.CellStyle = cellStyleHead;
                            cell10.SetCellValue(obj.Name);
                            ICell cell11 = row1.GetCell(1);
                            cell11.CellStyle = cellStyleHead;
                            cell11.SetCellValue(obj.Material != null ? obj.Material.ColorName : "");
                            ICell cell12 = row1.GetCell(2);
                            cell12.CellStyle = cellStyleHead;
                            cell12.SetCellValue(obj.Material != null ? obj.Material.BaseName : "");
                            ICell cell20 = row1.GetCell(3);
                            cell20.CellStyle = cellStyleHead;
                            ICell cell21 = row1.GetCell(4);
                            cell21.CellStyle = cellStyleHead;
                            ICell cell22 = row1.GetCell(5);
                            cell22.CellStyle = cellStyleHead;
                            // Sizes are picked by NickName rather than by position. EdgeSet,
                            // kLength and kWidth are matched and ignored, and any other name is
                            // ignored as well.
                            foreach (Var var in obj.VarList)
                            {
                                switch (var.NickName)
                                {
                                    case "Length":
                                        cell20.SetCellValue(DealWidthFloat(var.Value));
                                        break;
                                    case "Width":
                                        cell21.SetCellValue(DealWidthFloat(var.Value));
                                        break;
                                    case "Thickness":
                                        cell22.SetCellValue(DealWidthFloat(var.Value));
                                        break;
                                    case "EdgeSet":
                                        break;
                                    case "kLength":
                                        break;
                                    case "kWidth":
                                        break;
                                }
                            }
                            ICell cell30 = row1.GetCell(6);
                            cell30.CellStyle = cellStyleHead;
                            cell30.SetCellValue(obj.UnitName);
                            ICell cell31 = row1.GetCell(7);
                            cell31.CellStyle = cellStyleHead;
                            // Each object counts as one, so two identical parts give two rows.
                            cell31.SetCellValue("1");
                            ICell cell32 = row1.GetCell(8);
                            cell32.CellStyle = cellStyleHead;
                            cell32.SetCellValue("");
                        }
                        // Fittings are not merged on door sheets: each gets its own row with
                        // quantity 1 and its Number in the goods-number column.
                        if (links.Count > 0)
                        {
                            foreach (Link link in links)
                            {
                                IRow row1 = sheet.CreateRow(sheet.LastRowNum + 1);
                                CreateRow(row1, 9);
                                ICell cell10 = row1.GetCell(0);
                                cell10.CellStyle = cellStyleHead;
                                cell10.SetCellValue(link.Name);
                                ICell cell11 = row1.GetCell(1);
                                cell11.CellStyle = cellStyleHead;
                                cell11.SetCellValue("");
                                ICell cell12 = row1.GetCell(2);
                                cell12.CellStyle = cellStyleHead;
                                cell12.SetCellValue("");
                                ICell cell20 = row1.GetCell(3);
                                cell20.CellStyle = cellStyleHead;
                                ICell cell21 = row1.GetCell(4);
                                cell21.CellStyle = cellStyleHead;
                                ICell cell22 = row1.GetCell(5);
                                cell22.CellStyle = cellStyleHead;
                                cell20.SetCellValue("");
                                cell21.SetCellValue("");
                                cell22.SetCellValue("");
                                ICell cell30 = row1.GetCell(6);
                                cell30.CellStyle = cellStyleHead;
                                cell30.SetCellValue(link.UnitName);
                                ICell cell31 = row1.GetCell(7);
                                cell31.CellStyle = cellStyleHead;
                                cell31.SetCellValue("1");
                                ICell cell32 = row1.GetCell(8);
                                cell32.CellStyle = cellStyleHead;
                                cell32.SetCellValue(link.Number);
                            }
                        }
                    }
                    else
                    {
                        // Any door whose GoodsType does not contain 移门 gets one row with unit 扇
                        // and quantity 1.
                        int index = sheet.LastRowNum + 1;
                        IRow row1 = sheet.CreateRow(index);
                        CreateRow(row1, 9);
                        ICell cell10 = row1.GetCell(0);
                        cell10.CellStyle = cellStyleHead;
                        cell10.SetCellValue(singleGroup.Name);
                        ICell cell11 = row1.GetCell(1);
                        cell11.CellStyle = cellStyleHead;
                        cell11.SetCellValue(singleGroup.ColorName);
                        ICell cell12 = row1.GetCell(2);
                        cell12.CellStyle = cellStyleHead;
                        cell12.SetCellValue(singleGroup.BaseName);
                        ICell cell20 = row1.GetCell(3);
                        cell20.CellStyle = cellStyleHead;
                        ICell cell21 = row1.GetCell(4);
                        cell21.CellStyle = cellStyleHead;
                        ICell cell22 = row1.GetCell(5);
                        cell22.CellStyle = cellStyleHead;
                        // orderSpecSize sorts the three sizes as numbers. The values read back as
                        // Width, Height and Depth fill the length, width and thickness columns. A
                        // size that is empty or not a number throws, and that exception is not
                        // caught in this method.
                        var specs = orderSpecSize(singleGroup.Width, singleGroup.Height,
                                    singleGroup.Depth);

                        cell20.SetCellValue(DealWidthFloat(specs.Width.ToString()));
                        cell21.SetCellValue(DealWidthFloat(specs.Height.ToString()));
                        cell22.SetCellValue(DealWidthFloat(specs.Depth.ToString()));
                        ICell cell30 = row1.GetCell(6);
                        cell30.CellStyle = cellStyleHead;
                        cell30.SetCellValue("扇");
                        ICell cell31 = row1.GetCell(7);
                        cell31.CellStyle = cellStyleHead;
                        cell31.SetCellValue("1");
                        ICell cell32 = row1.GetCell(8);
                        cell32.CellStyle = cellStyleHead;
                        cell32.SetCellValue("");
                    }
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
            // Lists decorative items chosen by configuration. A group is listed only when
            // Config\OutputMaterialListSetting.xml under the current directory has, in its MSheet
            // with id 4, a Var whose type equals the group's GoodsType. That Var's splite
            // attribute chooses between one row per object and one row for the whole group.
            ICellStyle cellStyleDetail = sheet.Workbook.CreateCellStyle();
            cellStyleDetail.BorderBottom = BorderStyle.Thin;
            cellStyleDetail.BorderLeft = BorderStyle.Thin;
            cellStyleDetail.BorderRight = BorderStyle.Thin;
            cellStyleDetail.BorderTop = BorderStyle.Thin;
            cellStyleDetail.Alignment = HorizontalAlignment.Center;
            cellStyleDetail.VerticalAlignment = VerticalAlignment.Center;
            cellStyleDetail.WrapText = true;
            IFont font = sheet.Workbook.CreateFont();
            font.FontHeightInPoints = 17;
            font.Boldweight = 700;
            cellStyleDetail.SetFont(font);
            //加载装饰部件配置文件,根据装饰部件类型获取当前物体。
            XmlDocument xml = new XmlDocument();
            string xmlpath = Environment.CurrentDirectory + "\\Config\\OutputMaterialListSetting.xml";
            // Without the settings file the method returns before writing any data rows, leaving
            // only the caption, order block and headers that the caller already made.
            if (!File.Exists(xmlpath))
            {
                return;
            }
            xml.Load(xmlpath);
            try
            {
                foreach (var composeGroup in scenebom.ComposeGroupList)
                {                    
                    foreach (SingleGroup singleGroup in composeGroup.SingleGroupList)
                    {
                        string gtype = singleGroup.GoodsType;
                        // The MSheet lookup is the same for every group. A file without MSheet id
                        // 4 lists nothing.
                        XmlNode sheet4 = xml.SelectSingleNode("MaterialSet/MSheet[@id='4']");
                        if (sheet4 == null)
                        {
                            continue;
                        }
                        // GoodsType is inserted into the XPath as quoted text, so it must match
                        // the type attribute exactly.
                        var node = sheet4.SelectSingleNode("Var[@type='" + gtype + "']");
                        if (node != null)
                        {
                            // A matching Var without a splite attribute throws here, and the catch
                            // below ends the sheet. Only the exact text "true" splits the group
                            // into its objects.
                            var spilte = node.Attributes.GetNamedItem("splite").Value;
                            if (spilte == "true")
                            {                                
                                foreach (var item in singleGroup.ObjectList)
                                {
                                    //输出数据行
                                    IRow row1 = sheet.CreateRow(sheet.LastRowNum + 1);
                                    CreateRow(row1, 9);
                                    ICell cell10 = row1.GetCell(0);
                                    cell10.CellStyle = cellStyleDetail;
                                    cell10.SetCellValue(item.Name);
                                    ICell cell11 = row1.GetCell(1);
                                    cell11.CellStyle = cellStyleDetail;
                                    ICell cell12 = row1.GetCell(2);
                                    cell12.CellStyle = cellStyleDetail;
                                    if (item.Material != null)
                                    {
                                        cell11.SetCellValue(item.Material.ColorName);
                                        cell12.SetCellValue(item.Material.BaseName);
                                    }
                                    ICell cell20 = row1.GetCell(3);
                                    cell20.CellStyle = cellStyleDetail;
                                    ICell cell21 = row1.GetCell(4);
                                    cell21.CellStyle = cellStyleDetail;
                                    ICell cell22 = row1.GetCell(5);
                                    cell22.CellStyle = cellStyleDetail;
                                    // Sizes are shown only when the object has exactly three
                                    // VarList values, taken in stored order; other objects keep
                                    // the size cells empty.
                                    if (item.VarList.Count == 3)
                                    {
                                        cell20.SetCellValue(DealWidthFloat(item.VarList[0].Value));
                                        cell21.SetCellValue(DealWidthFloat(item.VarList[1].Value));
                                        cell22.SetCellValue(DealWidthFloat(item.VarList[2].Value));
                                    }
                                    
                                    ICell cell30 = row1.GetCell(6);
                                    cell30.CellStyle = cellStyleDetail;
                                    cell30.SetCellValue(item.UnitName);
                                    ICell cell31 = row1.GetCell(7);
                                    cell31.CellStyle = cellStyleDetail;
                                    cell31.SetCellValue("1");
                                    ICell cell32 = row1.GetCell(8);
                                    cell32.CellStyle = cellStyleDetail;
                                    cell32.SetCellValue("");

                                }
                            }
                            else
                            {
                                //输出数据行
                                IRow row1 = sheet.CreateRow(sheet.LastRowNum + 1);
                                CreateRow(row1, 9);
                                ICell cell10 = row1.GetCell(0);
                                cell10.CellStyle = cellStyleDetail;
                                cell10.SetCellValue(singleGroup.Name);
                                ICell cell11 = row1.GetCell(1);
                                cell11.CellStyle = cellStyleDetail;
                                cell11.SetCellValue(singleGroup.ColorName);
                                ICell cell12 = row1.GetCell(2);
                                cell12.CellStyle = cellStyleDetail;
                                cell12.SetCellValue(singleGroup.BaseName);
                                ICell cell20 = row1.GetCell(3);
                                cell20.CellStyle = cellStyleDetail;
                                ICell cell21 = row1.GetCell(4);
                                cell21.CellStyle = cellStyleDetail;
                                ICell cell22 = row1.GetCell(5);
                                cell22.CellStyle = cellStyleDetail;

                                // The whole-group row uses the group's Width, Height and Depth as
                                // sorted by orderSpecSize. An empty or non-numeric size throws,
                                // and the catch ends the sheet.
                                var specs = orderSpecSize(singleGroup.Width, singleGroup.Height,
                                    singleGroup.Depth);

                                cell20.SetCellValue(DealWidthFloat(specs.Width.ToString()));
                                cell21.SetCellValue(DealWidthFloat(specs.Height.ToString()));
                                cell22.SetCellValue(DealWidthFloat(specs.Depth.ToString()));
                                ICell cell30 = row1.GetCell(6);
                                cell30.CellStyle = cellStyleDetail;
                                cell30.SetCellValue(singleGroup.UnitName);
                                ICell cell31 = row1.GetCell(7);
                                cell31.CellStyle = cellStyleDetail;
                                cell31.SetCellValue("1");
                                ICell cell32 = row1.GetCell(8);
                                cell32.CellStyle = cellStyleDetail;
                                cell32.SetCellValue("");
                            }

                        }
                    }
                }

            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 老bom方法
        /// <summary>
        /// 从本地原始bom文件读取并输出excel
        /// </summary>
        /// <param name="sheet1"></param>
        /// <param name="scenebom"></param>
        /// <param name="CrmName"></param>
        public static void ReadFileAndWriteData(ISheet sheet1, SceneBOM scenebom,string  CrmName)
        {
            // Writes the 50-column BOM: a header row, then nested rows of room, cabinet and part
            // group. Each group is followed by its objects, its drawer slide, its merged fittings
            // and its parts, and the scene's SelParts come last. Rows are placed by a running
            // startrow counter from row 1, not by LastRowNum. An exception is logged through
            // LogHelper and ends the sheet.
            try
            {
                //先输出标题行
                IRow row = sheet1.CreateRow(0);
                int length = 50;
                // CreateRow must run before createBomHeader, which fills the 50 header cells with
                // GetCell and gets null for any cell not yet made.
                CreateRow(row, length);
                //新建单元格，设置列边框，标题字体
                ICellStyle cellStyleHead = sheet1.Workbook.CreateCellStyle();
                cellStyleHead.BorderLeft = BorderStyle.Thin;
                cellStyleHead.BorderRight = BorderStyle.Thin;
                cellStyleHead.BorderTop = BorderStyle.Thin;
                cellStyleHead.BorderBottom = BorderStyle.Thin;
                cellStyleHead.FillBackgroundColor = NPOI.HSSF.Util.HSSFColor.SkyBlue.Index;
                cellStyleHead.Alignment = HorizontalAlignment.Center;
                cellStyleHead.VerticalAlignment = VerticalAlignment.Center;
                // headFont here is the font that was current when this method was called, for
                // example the one CreateTableFromDataNew made on the same workbook.
                cellStyleHead.SetFont(headFont);

                //输出标题行
                createBomHeader(row, cellStyleHead);

                //定义标题字体
                headFont = sheet1.Workbook.CreateFont();
                headFont.Boldweight = 700;
                headFont.FontName = "宋体";

                //定义数据字体
                dataFont = sheet1.Workbook.CreateFont();
                dataFont.FontName = "宋体";

                ICellStyle cellStyleData = sheet1.Workbook.CreateCellStyle();
                cellStyleData.BorderLeft = BorderStyle.Thin;
                cellStyleData.BorderRight = BorderStyle.Thin;
                cellStyleData.BorderTop = BorderStyle.Thin;
                cellStyleData.BorderBottom = BorderStyle.Thin;
                cellStyleData.Alignment = HorizontalAlignment.Center;
                cellStyleData.VerticalAlignment = VerticalAlignment.Center;
                cellStyleData.SetFont(dataFont);

                //bom数据从第二行开始（下标）
                string[] rooms = scenebom.Rooms.Split(',');
                int startrow = 1;
                int roomId = 1;
                //遍历输出数据行  ，房间-》柜类-》部件类型-》板件    
                foreach (string roomname in rooms)
                {
                    // An empty entry writes no room row, but it still uses up a room number below.
                    if (roomname != null && roomname != "")
                    {
                        // GetRow is tried before CreateRow, so a row already present at startrow
                        // is reused rather than replaced.
                        IRow row1 = sheet1.GetRow(startrow);
                        if (row1 == null)
                        {
                            row1 = sheet1.CreateRow(startrow);
                        }
                        startrow++;
                        CreateDataClass(roomname, 1, length, row1, cellStyleData);
                    }
                    //获取该房间下的所有柜类
                    var scenelist = scenebom.ComposeGroupList.Where(s => Convert.ToInt32(s.RoomNumber) == roomId).Distinct().ToList();
                    roomId++;
                    foreach (ComposeGroup cabinetlist in scenelist)
                    {
                        // Parent must be set before any object row is written, because
                        // CreateDataRow reads the order code, customer and address through
                        // ParentSingle.ParentCompose.Parent.
                        cabinetlist.Parent = scenebom;
                        // A cabinet with an empty name gets no class row, but its groups and
                        // objects are still written.
                        if (cabinetlist != null && cabinetlist.Name != "")
                        {
                            IRow row2 = sheet1.GetRow(startrow);
                            if (row2 == null)
                            {
                                row2 = sheet1.CreateRow(startrow);
                            }
                            startrow++;
                            //输出数据行             
                            CreateDataClass(cabinetlist.Name, 2, length, row2, cellStyleData);
                        }
                        //遍历输出部件名称层级
                        foreach (var singleGroup in cabinetlist.SingleGroupList)
                        {
                            singleGroup.ParentCompose = cabinetlist;
                            string partname = singleGroup.Name;
                            string goodstype = singleGroup.GoodsType;
                            // ParentCompose is set before the objects are written, completing the
                            // chain CreateDataRow follows from each object back to the scene.
                            string nodeid = singleGroup.NodeID;
                            //部件名称=""则跳过
                            if (partname == "") continue;

                            //输出柜体部件名称
                            if (goodstype == "柜体")
                            {
                                // 柜体 (cabinet body) groups and other groups both get a class row
                                // in column 3 with their sizes; for other groups, CreateDataClass
                                // also fills the door opening and leaf size. A group with an empty
                                // name was skipped above, objects included. A null name gets no
                                // class row, but its objects follow.
                                IRow row3 = sheet1.GetRow(startrow);
                                if (row3 == null)
                                {
                                    row3 = sheet1.CreateRow(startrow);
                                }
                                startrow++;
                                //输出数据行             
                                CreateDataClass(partname, 3, length, row3, cellStyleData, singleGroup);
                            }
                            else
                            {
                                //输出柜体之外部件
                                if (partname != "" && partname != null)
                                {
                                    IRow row3 = sheet1.GetRow(startrow);
                                    if (row3 == null)
                                    {
                                        row3 = sheet1.CreateRow(startrow);
                                    }
                                    startrow++;
                                    //输出数据行             
                                    CreateDataClass(partname, 3, length, row3, cellStyleData,singleGroup);
                                }
                            }

                            // listTotal gathers the fittings of this group only. They are merged
                            // and written after the group's object rows.
                            List<Link> listTotal=new List<Link>();
                            //遍历单柜件下除五金件之外的所有物体，输出板件
                            foreach (OObject panelData in singleGroup.ObjectList)
                            {
                                // ParentSingle must be set before CreateDataRow runs, because it
                                // reads ParentSingle for every order column and for the
                                // door-opening column.
                                panelData.ParentSingle = singleGroup;
                                IRow row4 = sheet1.GetRow(startrow);
                                if (row4 == null)
                                {
                                    row4 = sheet1.CreateRow(startrow);
                                }
                                startrow++;
                                CreateDataRow(panelData, length, row4, cellStyleData,CrmName);
                                if (panelData.LinkParts != null && panelData.LinkParts.LinkList.Count > 0)
                                {
                                    // Fittings whose name contains 槽 (groove) or 双头连接
                                    // (double-ended connector) are dropped. Any name containing 槽
                                    // matches, not only 开槽.
                                    var linklist = panelData.LinkParts.LinkList.Where(a => !a.Name.Contains("槽")&&!a.Name.Contains("双头连接")).ToList();
                                    listTotal.AddRange(linklist);
                                }
                            }
                            //抽屉-》滑轨处理
                            if (singleGroup.GoodsType == "抽屉")
                            {
                                if (singleGroup.Track != null)
                                {
                                    var data = singleGroup.Track;
                                    IRow row5 = sheet1.GetRow(startrow);
                                    if (row5 == null)
                                    {
                                        row5 = sheet1.CreateRow(startrow);
                                    }
                                    startrow++;
                                    // A drawer's slide becomes one row marked 结构五金 (structural
                                    // hardware), with no specs or brand.
                                    CreateDataRow1(data.Name, data.Count.ToString(),
                                        "", data.LinkCode,"", "结构五金", length, row5, cellStyleData);
                                }
                            }
                            //输出五金配件
                            List<Link> links = new List<Link>();
                            // Links merge on name and number only, and their Count values are
                            // summed into a copy of the first link met, so the hardware sheet
                            // counts from the BOM's own values. Brand and specs of later
                            // duplicates are dropped.
                            foreach (var link in listTotal)
                            {
                                List<Link> linktotal = links.Where(a => link.Name == a.Name && link.Number == a.Number).ToList();
                                if (linktotal.Count > 0)
                                {
                                    foreach (Link links1 in links)
                                    {
                                        if (link.Name == links1.Name && link.Number == links1.Number)
                                        {
                                            links1.Count += link.Count;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    links.Add(new Link { Name = link.Name, Number = link.Number, Count = link.Count, Specs = link.Specs, Brand = link.Brand });
                                }
                            }
                            // The merged fittings are written in the order they were first met,
                            // each marked 结构五金.
                            foreach (var link in links)
                            {
                                IRow row5 = sheet1.GetRow(startrow);
                                if (row5 == null)
                                {
                                    row5 = sheet1.CreateRow(startrow);
                                }
                                startrow++;
                                CreateDataRow1(link.Name, link.Count.ToString(),
                                    link.Specs, link.Number,link.Brand, "结构五金", length, row5, cellStyleData);
                            }
                                //输出配件
                            if (singleGroup.PartsList != null && singleGroup.PartsList.Parts.Count > 0)
                            {
                                // Group parts are written one row each, without merging, and
                                // marked 配件五金 (accessory hardware). A PartsList whose Parts is
                                // null throws here.
                                foreach (Parts part in singleGroup.PartsList.Parts)
                                {
                                    IRow row5 = sheet1.GetRow(startrow);
                                    if (row5 == null)
                                    {
                                        row5 = sheet1.CreateRow(startrow);
                                    }
                                    startrow++;
                                    CreateDataRow1(part.Name, part.Count.ToString(),
                                        part.Specs, part.Number,part.Brand, "配件五金", length, row5, cellStyleData);
                                }
                            }

                        }
                    }
                }
                //再添加配件清单
                if (scenebom.SelParts != null && scenebom.SelParts.Parts.Count > 0)
                {
                    // The scene-wide SelParts follow all rooms, unmerged, each marked 配件五金.
                    foreach (Parts part in scenebom.SelParts.Parts)
                    {
                        IRow row5 = sheet1.GetRow(startrow);
                        if (row5 == null)
                        {
                            row5 = sheet1.CreateRow(startrow);
                        }
                        startrow++;
                        CreateDataRow1(part.Name, part.Count.ToString(),
                            part.Specs, part.Number,part.Brand, "配件五金", length, row5, cellStyleData);
                    }
                }
            }
            catch (Exception ex)
            {
                // After logging, the workbook keeps every row written so far, and the caller goes
                // on with the other sheets.
                LogHelper.WriteLog(typeof(ExcelHelperCALROREX), ex);

            }
        }


        /// <summary>
        /// 输出bom标题行
        /// </summary>
        /// <param name="row"></param>
        /// <param name="headStyle"></param>
        private static void createBomHeader(IRow row, ICellStyle headStyle)
        {
            // These column positions are the layout that CreateDataRow, CreateDataClass and
            // CreateDataRow1 write to by fixed index; for example, column 26 is quantity and
            // column 42 the hardware code. Inserting a header means shifting those indexes as
            // well.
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
        /// 创建标题行
        /// </summary>
        /// <param name="colIndex"></param>
        /// <param name="row"></param>
        /// <param name="headerText"></param>
        /// <param name="style"></param>
        private static void CreateCell(int colIndex, IRow row, string headerText, ICellStyle style)
        {
            // GetCell does not create a cell, so the row must already have one at colIndex; for
            // the BOM header, CreateRow provides them.
            ICell cell = row.GetCell(colIndex);
            cell.CellStyle = style;
            cell.SetCellValue(headerText);
        }


        /// <summary>
        /// 创建数据行
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="i">i=1 房间  i=2 柜类名称  i=3    部件名称</param>
        /// <param name="cellCount"></param>
        /// <param name="typeRow"></param>
        /// <param name="cellStyle"></param>
        /// <param name="panelData"></param>
        private static void CreateDataClass(string dataType,int i,int cellCount, IRow typeRow, ICellStyle cellStyle,
            SingleGroup panelData=null)
        {
            // Rebuilds the row with cellCount fresh styled cells, replacing any existing ones, and
            // writes the label in the column given by i: 1 for a room, 2 for a cabinet and 3 for a
            // part group. Other values of i leave the row blank. Any failure, such as a target
            // column beyond cellCount, is swallowed, and the row stays as far as it got.
            try
            {
                //设置新建行高度
                typeRow.HeightInPoints = 20;

                for (int j = 0; j < cellCount; j++)
                {
                    ICell cell = typeRow.CreateCell(j);
                    cell.CellStyle = cellStyle;
                }

                ICell cell2 = null;

                switch (i)
                {
                    case 1:
                        cell2 = typeRow.GetCell(1);
                        cell2.SetCellValue(dataType);
                        break;
                    case 2:
                        cell2 = typeRow.GetCell(2);
                        cell2.SetCellValue(dataType);
                        break;
                    case 3:
                        cell2 = typeRow.GetCell(3);
                        cell2.SetCellValue(dataType);
                        // With a SingleGroup, the group's sizes go into the finished-size columns
                        // 23 to 25. For non-cabinet groups, column 38 also shows the opening as
                        // Holewidth*Holeheight and column 39 the leaf as Width*Height*Depth, when
                        // those values are non-empty. These indexes need a cellCount of at least
                        // 40, which the 50-column BOM provides.
                        if (panelData != null)
                        {
                            ICell cell03 = typeRow.GetCell(38);
                            ICell cell04 = typeRow.GetCell(39);
                            if (panelData.GoodsType != "柜体")
                            {
                                if (panelData.Holewidth != null&&panelData.Holewidth!="")
                                {
                                    // Example: a Holewidth of "900" and a Holeheight of "2100" are
                                    // shown as "900*2100".
                                    cell03.SetCellValue(panelData.Holewidth + "*" + panelData.Holeheight);
                                }
                                if (panelData.Width != null&&panelData.Width!="")
                                {
                                    cell04.SetCellValue(panelData.Width + "*" + panelData.Height + "*" + panelData.Depth);
                                }
                            }
                            //输出长宽高
                            ICell cell01 = typeRow.GetCell(23);
                            ICell cell02 = typeRow.GetCell(24);
                            ICell cell05 = typeRow.GetCell(25);
                            cell01.SetCellValue(panelData.Width);
                            cell02.SetCellValue(panelData.Height);
                            cell05.SetCellValue(panelData.Depth);

                        }
                        break;


                }

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 输出数据行
        /// </summary>
        /// <param name="panelData">要输出的数据</param>
        /// <param name="cellCount">要输出总的列数</param>
        /// <param name="dataRow">数据行对象</param>
        /// <param name="cellStyle">单元格样式</param>
        /// <param name="CrmName">客户名称是否如要进行特别处理</param>
        private static void CreateDataRow(OObject panelData, int cellCount, IRow dataRow,
            ICellStyle cellStyle, string CrmName)
        {
            // Fills columns 0 to cellCount-1 of an object row by fixed index, matching
            // createBomHeader; existing cells are reused and missing ones created. Columns 0 to 3
            // get only the style. The order, customer and barcode columns follow
            // ParentSingle.ParentCompose.Parent. A throw stops the loop, leaving the rest of the
            // row without cells.
            try
            {
                //设置新建行高度
                dataRow.HeightInPoints = 20;

                for (int i = 0; i < cellCount; i++)
                {
                    ICell cell = dataRow.GetCell(i);
                    if (cell == null)
                    {
                        cell = dataRow.CreateCell(i);
                    }

                    //设置边框
                    cell.CellStyle = cellStyle;
                    switch (i)
                    {

                        case 4:
                            if (CrmName.Trim() == "true")
                            {
                                cell.SetCellValue(panelData.Name);
                            }
                            else
                            {
                                cell.SetCellValue(panelData.Name);
                            }
                            break;
                        case 5:
                            // Cut length, cut width and cut thickness (columns 5 to 7) all need
                            // more than five VarList values. An object with three sizes leaves
                            // them blank but still shows its finished sizes in columns 23 to 25. A
                            // null VarList throws here.
                            if (panelData.VarList.Count > 5)
                            {
                                cell.SetCellValue(panelData.VarList[4].Value);
                            }
                            break;
                        case 6:
                            if (panelData.VarList.Count > 5)
                            {
                                cell.SetCellValue(panelData.VarList[5].Value);
                            }
                            break;
                        case 7:
                            if (panelData.VarList.Count > 5)
                            {
                                cell.SetCellValue(panelData.VarList[2].Value);
                            }
                            break;
                        case 8:
                            if (panelData.Material != null)
                            {
                                cell.SetCellValue(panelData.Material.BaseName);
                            }
                            break;
                        case 9:
                            if (panelData.Material != null)
                            {
                                cell.SetCellValue(panelData.Material.ColorName);
                            }
                            break;
                        case 10:
                            if (panelData.Material != null)
                            {
                                cell.SetCellValue(panelData.Material.MapDir);
                            }
                            break;
                        case 11:
                            if (panelData.VarList.Count > 5)
                            {
                                // Column 11 shows the raw four-character edge code from
                                // VarList[3]; this sheet does not translate it the way the cabinet
                                // list does.
                                cell.SetCellValue(panelData.VarList[3].Value);
                            }
                            break;
                        case 12:
                            cell.SetCellValue("");
                            break;
                        case 13:
                            // The order fields follow ParentSingle.ParentCompose.Parent. An unset
                            // ParentSingle or ParentCompose throws; only Parent may be null.
                            var parent = panelData.ParentSingle.ParentCompose.Parent;
                            cell.SetCellValue(parent != null ? parent.OrderCode : "");
                            break;
                        case 14:
                            cell.SetCellValue("");
                            break;
                        case 15:
                            //输出客户名称
                            var parent1 = panelData.ParentSingle.ParentCompose.Parent;
                            cell.SetCellValue(parent1 != null ? parent1.UserName : "");
                            break;
                        case 16:
                            cell.SetCellValue("");
                            break;
                        case 17:
                            cell.SetCellValue("");
                            break;
                        case 18:
                            var parent3 = panelData.ParentSingle.ParentCompose.Parent;
                            cell.SetCellValue(parent3 != null ? parent3.UserAddr : "");
                            break;
                        case 19:
                            var parent4 = panelData.ParentSingle.ParentCompose.Parent;
                            cell.SetCellValue(parent4 != null ? parent4.UserTel : "");
                            break;
                        case 20:
                            cell.SetCellValue("");
                            break;
                        case 21:
                            cell.SetCellValue("");
                            break;
                        case 22:
                            ComposeGroup composeGroup = panelData.ParentSingle.ParentCompose;
                            // 柜号 is the ID of the object's ComposeGroup.
                            cell.SetCellValue(composeGroup.ID);
                            break;
                        case 23:
                            if (panelData.VarList.Count>0)
                            {
                                cell.SetCellValue(panelData.VarList[0].Value);
                            }
                            break;
                        case 24:
                            if (panelData.VarList.Count > 1)
                            {
                                cell.SetCellValue(panelData.VarList[1].Value);
                            }
                            break;
                        case 25:
                            if (panelData.VarList.Count > 2)
                            {
                                cell.SetCellValue(panelData.VarList[2].Value);
                            }
                            break;
                        case 26:
                            // Each object row counts as one piece, written as a number rather than
                            // as text.
                            cell.SetCellValue(1);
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
                            if (panelData.CncCode != null)
                            {
                                var parent5 = panelData.ParentSingle.ParentCompose.Parent;
                                // The CNC barcodes are the order code followed by Code1 or Code2
                                // with every hyphen removed. Example: order "A1" and Code1 "01-02"
                                // give "A10102". A null code gives an empty cell.
                                cell.SetCellValue(panelData.CncCode.Code1!=null?parent5.OrderCode + panelData.CncCode.Code1.Replace("-", ""):"");
                            }
                            break;
                        case 31:
                            if (panelData.CncCode != null)
                            {
                                var parent5 = panelData.ParentSingle.ParentCompose.Parent;
                                cell.SetCellValue(panelData.CncCode.Code2!=null?parent5.OrderCode + panelData.CncCode.Code2.Replace("-", ""):"");
                            }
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
                            cell.SetCellValue("");
                            break;
                        case 36:
                            cell.SetCellValue("");
                            break;
                        case 37:
                            cell.SetCellValue("");
                            break;
                        case 38:
                            if (panelData.ParentSingle.Holewidth != null)
                            {
                                cell.SetCellValue(panelData.ParentSingle.Holewidth + "*" + panelData.ParentSingle.Holeheight);
                            }
                            break;
                        case 39:
                            cell.SetCellValue("");
                            break;
                        case 40:
                            cell.SetCellValue("");
                            break;
                        case 41:
                            if (panelData.Material != null)
                            {
                                // Column 41 (材料编码, material code) takes the material's
                                // PartsNumber.
                                cell.SetCellValue(panelData.Material.PartsNumber);
                            }
                            break;
                        case 42:
                            cell.SetCellValue(panelData.LinkCode);
                            break;
                        case 43:
                            cell.SetCellValue("");
                            break;
                        case 44:
                            // Column 44, headed 备注 (remark), carries the object's ObjType.
                            // CreateDataRow1 uses the same column for its 结构五金 or 配件五金 marker.
                            cell.SetCellValue(panelData.ObjType);
                            break;
                        case 46:
                            if (panelData.CncCode != null)
                            {
                                var parent6 = panelData.ParentSingle.ParentCompose.Parent;
                                // Column 46 keeps the hyphens of CncCode.Code, while column 45
                                // removes them. Order "X" with Code "12-3" gives "X12-3" here and
                                // "X123" in column 45. The order of cases in this switch has no
                                // effect.
                                cell.SetCellValue((parent6.OrderCode != null ? parent6.OrderCode : "") + panelData.CncCode.Code);
                            }
                            break;
                        case 45:
                            var parent7 = panelData.ParentSingle.ParentCompose.Parent;
                            if (parent7 != null && panelData.CncCode != null && panelData.CncCode.Code != null)
                            {
                                cell.SetCellValue(parent7.OrderCode + panelData.CncCode.Code.Replace("-", ""));
                            }
                            break;
                        case 47:
                            cell.SetCellValue(panelData.Material != null ? panelData.Material.BaseMat : "");
                            break;
                        case 48:
                            if (panelData.ParentSingle != null)
                            {
                                // The opening direction comes from the object's own group.
                                cell.SetCellValue(panelData.ParentSingle.OpenDir);
                            }
                            break;
                        case 49:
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
        /// 输出五金数据行
        /// </summary>
        /// <param name="panelData"></param>
        /// <param name="cellCount"></param>
        /// <param name="dataRow"></param>
        /// <param name="cellStyle"></param>
        private static void CreateDataRow(KeyValuePair<string,int> panelData, int cellCount, IRow dataRow,
            ICellStyle cellStyle)
        {
            // Writes one totalled fitting from CreateBillOfMaterial, splitting the key back into
            // name, brand, number and specs. Positions are the fixed BOM ones (4 name, 8 total, 35
            // specs, 42 number, 44 the 结构五金 marker), not the configured columns of that sheet.
            // Only columns below cellCount are written, so with 10 visible columns the row shows
            // name and total only.
            try
            {
                //设置新建行高度
                dataRow.HeightInPoints = 20;
                string key = panelData.Key;
                // A key part that itself contains '|' splits into more than four pieces, and the
                // name, specs and number cells then stay blank.
                string[] keys = key.Split('|');
                for (int i = 0; i < cellCount; i++)
                {
                    ICell cell = dataRow.GetCell(i);
                    if (cell == null)
                    {
                        cell = dataRow.CreateCell(i);
                    }

                    //设置边框
                    cell.CellStyle = cellStyle;
                    switch (i)
                    {
                        case 3:
                            cell.SetCellValue("");
                            break;
                        case 4:
                            if (keys.Length == 4)
                            {
                                cell.SetCellValue(keys[0]);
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
                            // Column 8 gets the summed count as a number.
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
                            if (keys.Length == 4)
                            {
                                cell.SetCellValue(keys[3]);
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
                            if (keys.Length == 4)
                            {
                                cell.SetCellValue(keys[2]);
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
            {
            }
        }

        /// <summary>
        /// Writes one hardware or part row in the 50-column BOM. The name goes in column 4, the
        /// count as text in 26, the spec in 35, the number in 42, the memo marker in 44 and the
        /// brand in 49. Columns 0 to 2 and 45 to 48 receive the style only. Example: a slide named
        /// S with count "2" fills columns 4 and 26 and leaves the brand empty.
        /// </summary>
        private static void CreateDataRow1(string name,string count,string spec,string number,string brand, string memo, int cellCount, IRow dataRow,
            ICellStyle cellStyle)
        {
            try
            {
                //设置新建行高度
                dataRow.HeightInPoints = 20;
                for (int i = 0; i < cellCount; i++)
                {
                    ICell cell = dataRow.GetCell(i);
                    if (cell == null)
                    {
                        cell = dataRow.CreateCell(i);
                    }

                    //设置边框
                    cell.CellStyle = cellStyle;
                    switch (i)
                    {
                        case 3:
                            cell.SetCellValue("");
                            break;
                        case 4:
                             cell.SetCellValue(name);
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
                            // The count is stored as text in the quantity column, whereas
                            // CreateDataRow writes the number 1 in the same column.
                            cell.SetCellValue(count);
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
                            cell.SetCellValue(spec);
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
                             cell.SetCellValue(number);
                            break;
                        case 43:
                            cell.SetCellValue("");
                            break;
                        case 44:
                            cell.SetCellValue(memo);
                            break;
                        case 49:
                            cell.SetCellValue(brand);
                            break;
                    }

                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region 辅助方法
        /// <summary>
        /// 处理尺寸排序
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        public static SpecDataModel orderSpecSize(string width, string height, string depth)
        {
            // Sorts width, height and depth as numbers and passes them to SpecDataModel largest
            // first. Example: "600", "2000" and "18" give new SpecDataModel(2000, 600, 18).
            // Convert.ToSingle uses the current culture, turns null into 0 and throws on empty or
            // non-numeric text.
            float w = Convert.ToSingle(width);
            float h = Convert.ToSingle(height);
            float d = Convert.ToSingle(depth);
            List<float> list = new List<float>();
            list.Add(w);
            list.Add(h);
            list.Add(d);
            // List.Sort orders ascending, so index 2 holds the largest value and index 0 the
            // smallest.
            list.Sort();
            return new SpecDataModel(list[2], list[1], list[0]);
        }
        /// <summary>
        /// 去掉小数末尾的0
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string DealWidthFloat(string value)
        {
            // Removes trailing zeros after a decimal point, and the point itself when nothing is
            // left after it, from text that parses as a float. Examples: "18.500" gives "18.5",
            // "18.000" gives "18", "10.0" gives "10", and "600" comes back unchanged. Empty, null
            // or non-numeric text gives "".
            if (value != "")
            {
                float w = 0;
                // Parsing only decides whether the text is kept; the returned string is built from
                // the original characters, not from the parsed value.
                if (float.TryParse(value, out w))
                {
                    //尾数部分
                    if (value.Contains('.'))
                    {                     
                        string[] array=new string[value.Length];
                        for (int i = 0; i < value.Length; i++)
                        {
                            array[i] = value[i].ToString();
                        }

                        // Walking from the end, zeros are blanked until a non-zero digit stops the
                        // loop, or until a dot, which is blanked and also stops it. Digits before
                        // the dot are not touched, so "100.0" keeps "100".
                        for (int a = array.Length - 1; a >= 0; a--)
                        {
                            if (array[a] != "0" && array[a] != ".")
                            {
                                break;
                            }                           
                            if (array[a] == ".")
                            {
                                array[a]="";
                                break;
                            }
                            array[a] = "";
                        }
                        StringBuilder stringBuilder = new StringBuilder();
                        foreach (string s in array)
                        {
                            stringBuilder.Append(s);
                        }
                        return stringBuilder.ToString();
                    }
                    // Text without a dot is returned unchanged, including leading zeros such as
                    // "007".
                    return value;
                }
                else
                {
                    return "";
                }

            }
            return "";
        }
        #endregion
    }
}
