/*
 * Builds a bill-of-materials sheet with NPOI. Row 0 gets 50 captioned header cells, and the rows
 * after it list panels read from a data file, grouped by room, then cabinet, then part.
 * ReadFileAndWriteData drives the export and keeps a running row index. For each group it writes a
 * heading row through CreateDataClass, one row per panel through CreateDataRow, and one summed row
 * per distinct fitting through CreateDataRow1. Each writer fills the column positions that
 * createBomHeader captions, so one column's meaning is spread across these methods. orderSpecSize
 * and DealWidthFloat are standalone helpers that order three sizes and trim trailing zeros from
 * number text.
 */
using BomExcelDLL.DataModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BomExcelDLL.Excel
{
    public partial class ExcelHelperCYNENOR
    {
        /// <summary>
        /// Fills the given sheet in place and returns nothing. dataPath is handed unchanged to
        /// DealWithBillOfMater2, and the CrmName text is forwarded to every panel row, where it
        /// decides which name fills column 4. All rows below the header are created or fetched by
        /// index, so a sheet that already has content at those indexes is overwritten cell by cell.
        /// </summary>
        public static void ReadFileAndWriteData(ISheet sheet, string dataPath, string CrmName)
        {
            try
            {
                // The header always occupies row 0. Every later write starts at row 1, so nothing
                // below disturbs the captions.
                IRow headRow = sheet.CreateRow(0);
                // This value is passed as the cell count to the row writers. 50 covers exactly the
                // header columns 0–49.
                ushort height = 50;
                CreateRow(headRow, 50);

                // This style is used only for the header row; body cells use the separate
                // cellStyle built below.
                ICellStyle headStyle = sheet.Workbook.CreateCellStyle();
                headStyle.BorderLeft = BorderStyle.Thin;
                headStyle.BorderRight = BorderStyle.Thin;
                headStyle.BorderTop = BorderStyle.Thin;
                headStyle.BorderBottom = BorderStyle.Thin;
                headStyle.FillBackgroundColor = HSSFColor.SkyBlue.Index;
                headStyle.Alignment = HorizontalAlignment.Center;
                headStyle.VerticalAlignment = VerticalAlignment.Center;
                headStyle.SetFont(headFont);
                createBomHeader(headRow, headStyle);
                headFont = sheet.Workbook.CreateFont();
                headFont.Boldweight = (short)FontBoldWeight.Bold;
                headFont.FontName = "宋体";
                dataFont = sheet.Workbook.CreateFont();
                dataFont.FontName = "宋体";
                // One cellStyle is shared by every body cell of every generated row, so all of
                // them get the same thin borders, centring and font.
                ICellStyle cellStyle = sheet.Workbook.CreateCellStyle();
                cellStyle.BorderLeft = BorderStyle.Thin;
                cellStyle.BorderRight = BorderStyle.Thin;
                cellStyle.BorderTop = BorderStyle.Thin;
                cellStyle.BorderBottom = BorderStyle.Thin;
                cellStyle.Alignment = HorizontalAlignment.Center;
                cellStyle.VerticalAlignment = VerticalAlignment.Center;
                cellStyle.SetFont(dataFont);


                // Every grouping level below filters this full list again. Each room, cabinet and
                // part therefore rescans all panels, and the grouping relies only on the Room,
                // CName, SID and SName values.
                List<PanelDataModel> dataList = DataHanderHelp.DealWithBillOfMater2(dataPath);
               
                //房间名称
                IEnumerable<string> dataType1s = dataList.Select(s => s.Room).ToList().Distinct();
                // nums is the next free row index. Row 0 is the header, so data starts at 1. Every
                // heading, panel and hardware row written advances it by one.
                int nums = 1;
                // Rooms are compared with string ==, which treats two nulls as equal. Panels with
                // a null room therefore still form one group, and the filters below pick them up.
                foreach (string room in dataType1s)
                {
                    // A null or empty room gets no heading row. Its cabinets, parts and panels are
                    // still written, so they appear directly under whatever heading came before.
                    if (room != null && room != "")
                    {
                        // An existing row is reused if the sheet already has one at this index.
                        // Otherwise a new row is created.
                        IRow dataRow = sheet.GetRow(nums);
                        if (dataRow == null)
                        {
                            dataRow = sheet.CreateRow(nums);
                        }
                        nums++;
                        // Level 1 puts the room name in column 1 (分类1). All 50 cells of the row
                        // are created and styled, so the row draws as a full bordered line.
                        CreateDataClass(room, 1, height, dataRow, cellStyle);

                    }
                    // Cabinets are collected only from the current room's panels. The same cabinet
                    // name under two rooms therefore yields two separate groups, each under its
                    // own room heading.
                    IEnumerable<string> dataType2s =
                        dataList.Where(s => s.Room == room).Select(s => s.CName).ToList().Distinct();


                    foreach (string cabinet in dataType2s)
                    {
                        // The same applies to cabinets: an empty cabinet name skips its heading
                        // but not its contents.
                        if (cabinet != null && cabinet != "")
                        {
                            IRow dataRow = sheet.GetRow(nums);
                            if (dataRow == null)
                            {
                                dataRow = sheet.CreateRow(nums);
                            }
                            nums++;
                            // Level 2 puts the cabinet name in column 2 (分类2).
                            CreateDataClass(cabinet, 2, height, dataRow, cellStyle);
                        }

                        // Panels are taken in SID order, and the dictionary keeps only the first
                        // panel seen for each SID. Each SID then produces exactly one part
                        // heading, even when several panels share it.
                        var cls = dataList.Where(s => s.Room == room && s.CName == cabinet).OrderBy(s => s.SID).ToList();
                        // The key is SID alone. Two panels with the same SID but different SName
                        // values collapse into one entry, and the first panel decides the part
                        // name and type.
                        Dictionary<int, PanelDataModel> keyValues = new Dictionary<int, PanelDataModel>();
                        foreach (var panelData in cls)
                        {
                            if (!keyValues.ContainsKey(panelData.SID))
                            {
                                keyValues.Add(panelData.SID, panelData);
                            }
                        }
                        // Each surviving SID produces, in order, one heading row, then its panel
                        // rows, then its hardware rows. All of it goes through the same nums
                        // counter, so the rows stay contiguous.
                        foreach (KeyValuePair<int, PanelDataModel> keyValue in keyValues)
                        {
                            string part = keyValue.Value.SName;//部件名称
                            string GoodsType = keyValue.Value.SGoodsType;//柜体类型
                            int sid = keyValue.Key;
                            // Only an empty part name skips the part. A null name still gets its
                            // panel and hardware rows, but under a heading with no text.
                            if (part == "")
                            {
                                // Skipping here drops the whole part: no heading, no panel rows
                                // and no hardware rows are written for it.
                                continue;
                            }
                            // SName is filtered on as well as SID. A panel that has the same SID
                            // as the heading's panel but a different SName is not listed under
                            // this heading.
                            var partList = dataList.Where(s => s.Room == room && s.CName == cabinet && s.SName == part && s.SID == sid).ToList();
                            // For parts whose type is not 柜体, the heading also carries the first
                            // panel's hole size and leaf size, plus the cabinet dimensions. 柜体
                            // parts get a plain heading.
                            if (GoodsType != "柜体")
                            {

                                // For a non-柜体 part, a null name gets no heading row at all, yet
                                // its panel and hardware rows below are still written.
                                if (part != null && part != "")
                                {
                                    IRow dataRow = sheet.GetRow(nums);
                                    if (dataRow == null)
                                    {
                                        dataRow = sheet.CreateRow(nums);
                                    }
                                    nums++;
                                    // partList always contains at least the panel that created
                                    // this SID entry, because that panel matches every filter.
                                    // Index 0 is therefore present.
                                    PanelDataModel panelData = partList[0];
                                    // Passing the panel makes level 3 also fill columns 38, 39 and
                                    // 23–25 of the heading row, beside the part name in column 3.
                                    CreateDataClass(part, 3, height, dataRow, cellStyle, panelData);
                                }
                            }
                            else
                            {
                                // A 柜体 part always gets a heading row, even with a null name. No
                                // panel is passed, so columns 23–25 and 38–39 of this heading stay
                                // blank.
                                IRow dataRow = sheet.GetRow(nums);
                                if (dataRow == null)
                                {
                                    dataRow = sheet.CreateRow(nums);
                                }
                                nums++;
                                CreateDataClass(part, 3, height, dataRow, cellStyle);
                            }


                            // One row per panel, in the order the panels appear in dataList,
                            // because Where keeps source order. Panels are not merged, so
                            // identical panels each get their own row.
                            foreach (var panelData in partList)
                            {
                                IRow dataRow = sheet.GetRow(nums);
                                if (dataRow == null)
                                {
                                    dataRow = sheet.CreateRow(nums);
                                }
                                nums++;
                                // height (50) is the cell count, so every column 0–49 of the panel
                                // row is created and styled.
                                CreateDataRow(panelData, height, dataRow, cellStyle, CrmName);

                            }


                            // Hardware is summed per part rather than per panel. The key is
                            // name|brand|number|specs, so identical fittings across the part's
                            // panels merge into one row. For example, two panels each carrying 2
                            // of the same hinge give one row with count 4.
                            Dictionary<string, int> keyValues2 = new Dictionary<string, int>();
                            // Fittings are gathered from every panel of the part before any
                            // hardware row is written. All hardware rows therefore come after all
                            // of that part's panel rows.
                            foreach (var panelData in partList)
                            {
                                // A null LinkPartsList, or a fitting whose name is null, throws
                                // inside this loop. The outer catch then stops the whole export at
                                // this point.
                                foreach (LinkPartsDataModel partsData in panelData.LinkPartsList)//五金统计，不统计开槽
                                {
                                    // Fittings with these names are left out of the hardware
                                    // summary entirely, so they never get a row.
                                    if (partsData.LinkPartsName == "开槽" || partsData.LinkPartsName == "双头连接" || partsData.LinkPartsName.Contains("路轨") || partsData.LinkPartsName.Contains("路轨"))
                                    {
                                        continue;
                                    }
                                    // CreateDataRow1 splits this key on '|' and fills the name,
                                    // number and spec columns only when there are exactly 4
                                    // pieces. A '|' inside any field leaves those cells blank.
                                    string Key = partsData.LinkPartsName + "|" + partsData.Brand + "|" + partsData.Number + "|" + partsData.Specs;
                                    // Null fields concatenate as empty text. A null brand and an
                                    // empty brand therefore build the same key and merge into one
                                    // row.
                                    if (!keyValues2.ContainsKey(Key))
                                    {
                                        // The first sighting of a key seeds its total with that
                                        // fitting's count. Later sightings add to it, so the order
                                        // in which panels are visited does not change the sum.
                                        int count = partsData.Count;
                                        keyValues2.Add(Key, count);
                                    }
                                    else
                                    {
                                        keyValues2[Key] += partsData.Count;
                                    }
                                }
                            }

                            // Each distinct key gives exactly one row. Fittings that differ in any
                            // one of the four fields stay on separate rows.
                            foreach (KeyValuePair<string, int> keyValue2 in keyValues2)
                            {
                                IRow dataRow = sheet.GetRow(nums);
                                if (dataRow == null)
                                {
                                    dataRow = sheet.CreateRow(nums);
                                }
                                nums++;
                                // The summed count goes into the quantity column (26) and the
                                // brand into column 49. Column 44 is marked 结构五金.
                                CreateDataRow1(keyValue2, height, dataRow, cellStyle); //计算得出的五金配件
                            }


                        }

                    }




                }




            }
            catch (Exception ex)
            {

                // Any exception ends the whole export. Rows already written stay on the sheet, and
                // the error is only logged.
                LogHelper.WriteLog(typeof(ExcelHelperCALROREX), ex);
            }
        }


        /// <summary>
        /// Header captions for columns 0–49. The row writers below rely on these column indexes, so
        /// moving a caption means moving the matching case in every writer.
        /// </summary>
        private static void createBomHeader(IRow row, ICellStyle headStyle)
        {
            // Column 0 (序号) is never given a value by any row writer, so it stays blank below the
            // header. Columns 1–3 carry the room, cabinet and part names, each only on its own
            // heading row.
            CreateCell(0, row, "序号", headStyle);
            CreateCell(1, row, "分类1", headStyle);
            CreateCell(2, row, "分类2", headStyle);
            CreateCell(3, row, "分类3", headStyle);
            CreateCell(4, row, "部件名称", headStyle);
            // For panel rows, columns 5–7 take AutoCutLength, AutoCutWidth and DepthValue. The
            // same DepthValue also fills column 25.
            CreateCell(5, row, "开料长", headStyle);
            CreateCell(6, row, "开料宽", headStyle);
            CreateCell(7, row, "开料厚", headStyle);
            CreateCell(8, row, "基材", headStyle);
            CreateCell(9, row, "面材", headStyle);
            CreateCell(10, row, "纹理", headStyle);
            CreateCell(11, row, "封边信息", headStyle);
            // Columns 10 and 12 are always written as empty text in panel rows.
            CreateCell(12, row, "图号", headStyle);
            CreateCell(13, row, "订单编号", headStyle);
            // Columns 13–19 are order data. Panel rows fill 13, 15, 18 and 19 from OrderData and
            // leave 14, 16 and 17 as empty text.
            CreateCell(14, row, "区域", headStyle);
            CreateCell(15, row, "客户名称", headStyle);
            CreateCell(16, row, "订单日期", headStyle);
            CreateCell(17, row, "顾客名称", headStyle);

            CreateCell(18, row, "客户地址", headStyle);
            CreateCell(19, row, "客户联系电话", headStyle);
            CreateCell(20, row, "批次号", headStyle);
            CreateCell(21, row, "生产日期", headStyle);
            // Column 22 takes the panel's CID. Columns 23–25 hold the panel's finished sizes in
            // panel rows, but the cabinet sizes in non-柜体 part headings.
            CreateCell(22, row, "柜号", headStyle);
            CreateCell(23, row, "成品长", headStyle);
            CreateCell(24, row, "成品宽", headStyle);
            CreateCell(25, row, "成品厚", headStyle);
            // Column 26 holds the panel count in panel rows and the summed fitting count in
            // hardware rows.
            CreateCell(26, row, "数量", headStyle);
            CreateCell(27, row, "板件类别", headStyle);
            CreateCell(28, row, "机台", headStyle);
            CreateCell(29, row, "加工信息", headStyle);
            // Columns 30 and 31 take Code1 and Code2 respectively.
            CreateCell(30, row, "CNC正面条码", headStyle);
            CreateCell(31, row, "CNC反面条码", headStyle);
            CreateCell(32, row, "备注1", headStyle);
            CreateCell(33, row, "备注2", headStyle);
            CreateCell(34, row, "备注3", headStyle);
            // Column 35 takes Xspecs in panel rows and the spec piece of the fitting key in
            // hardware rows.
            CreateCell(35, row, "五金规格", headStyle);

            CreateCell(36, row, "五金类别", headStyle);
            CreateCell(37, row, "五金备注", headStyle);
            // Columns 38 and 39 get values only in non-柜体 part headings. Panel rows write them as
            // empty text.
            CreateCell(38, row, "门洞尺寸", headStyle);
            CreateCell(39, row, "门扇规格", headStyle);

            CreateCell(40, row, "门扇图号", headStyle);
            // Column 41 takes PartsNumber. Column 42 takes LinkCode or XNumber in panel rows and
            // the number piece of the key in hardware rows.
            CreateCell(41, row, "材料编码", headStyle);
            CreateCell(42, row, "五金编码", headStyle);
            CreateCell(43, row, "生产线", headStyle);
            // Column 44 takes ObjType in panel rows and the fixed text 结构五金 in hardware rows.
            CreateCell(44, row, "备注", headStyle);
            CreateCell(45, row, "dwg/dxf文件", headStyle);



            // Columns 45 and 46 both receive the panel's Code. Column 47 takes BaseMat and column
            // 48 takes OpenDir.
            CreateCell(46, row, "板件编号", headStyle);
            CreateCell(47, row, "基材编号", headStyle);
            CreateCell(48, row, "开门方向", headStyle);
            // Column 49 takes a brand: Xbrand or a PartsBrands match in panel rows, the brand
            // piece of the key in hardware rows.
            CreateCell(49, row, "五金品牌", headStyle);
        }
        /// <summary>
        /// Writes one header caption and its style into an existing cell of the row.
        /// </summary>
        private static void CreateCell(int colIndex, IRow row, string headerText, ICellStyle style)
        {
            // GetCell only fetches and never creates, so the header row must already hold a cell
            // at colIndex before this runs.
            ICell cell = row.GetCell(colIndex);
            cell.CellStyle = style;
            cell.SetCellValue(headerText);
        }

        //创建统计标题
        private static void CreateDataClass(string dataType, int i, int cellCount, IRow typeRow, ICellStyle cellStyle, PanelDataModel panelData = null)
        {
            // Any failure inside this method is swallowed. The row is left with whatever was
            // written before the error, and the caller still advances to the next row. Only i
            // values 1–3 write a name, into column i; any other value leaves a styled but empty
            // row.
            try
            {
                // All generated rows are 20 points high, whatever the header row uses.
                typeRow.HeightInPoints = 20;
                // Every cell is freshly created and styled first, so the GetCell calls below find
                // a cell at each index below cellCount.
                for (int j = 0; j < cellCount; j++)
                {
                    // CreateCell replaces any cell already at index j, so a reused row loses its
                    // earlier values and styles in columns below cellCount.
                    ICell cell = typeRow.CreateCell(j);
                    cell.CellStyle = cellStyle;
                }
                ICell cell1 = null;
                switch (i)
                {
                    case 1:
                        cell1 = typeRow.GetCell(1);
                        cell1.SetCellValue(dataType);
                        break;
                    case 2:
                        cell1 = typeRow.GetCell(2);
                        cell1.SetCellValue(dataType);
                        break;
                    case 3:
                        cell1 = typeRow.GetCell(3);
                        cell1.SetCellValue(dataType);
                        // Only non-柜体 part headings receive a panel, and that panel is the first
                        // of the part's list.
                        if (panelData != null)
                        {
                            ICell cell26 = typeRow.GetCell(38);
                            ICell cell27 = typeRow.GetCell(39);
                            if (panelData.SGoodsType != "柜体")
                            {
                                // The hole and leaf size cells are written only when the width
                                // text is non-empty. Height and depth are joined with '*' as they
                                // are, giving e.g. "800*2000".
                                if (panelData.HoleWidth != null && panelData.HoleWidth != "")
                                {
                                    // The hole size text goes into column 38 (门洞尺寸). When
                                    // HoleWidth is null or empty, the cell keeps the blank value
                                    // it was created with.
                                    cell26.SetCellValue(panelData.HoleWidth + "*" + panelData.HoleHeight);
                                }
                                if (panelData.SWidth != null && panelData.SWidth != "")
                                {
                                    // The leaf size goes into column 39 (门扇规格), for example
                                    // "760*1980*45" from SWidth 760, SHeight 1980 and SDepth 45.
                                    cell27.SetCellValue(panelData.SWidth + "*" + panelData.SHeight + "*" + panelData.SDepth);
                                }
                            }
                            // These three writes run whenever a panel is given, with no emptiness
                            // check, so the cabinet size columns are always set on such headings.
                            ICell cell23 = typeRow.GetCell(23);
                            ICell cell24 = typeRow.GetCell(24);
                            ICell cell25 = typeRow.GetCell(25);
                            // Cabinet dimensions go into the finished-size columns 23–25 of the
                            // heading row. In panel rows those same columns hold the panel's own
                            // sizes.
                            cell23.SetCellValue(panelData.Ctwidth);
                            cell24.SetCellValue(panelData.Ctheight);
                            cell25.SetCellValue(panelData.Ctdepth);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {

            }
        }

        //创建Bom数据
        private static void CreateDataRow(PanelDataModel panelData, int cellCount, IRow dataRow, ICellStyle cellStyle, string CrmName)
        {
            // Writes one panel across columns 0 to cellCount-1, reusing a cell that already exists
            // and creating it otherwise. Columns 0–3 have no case and only receive the style. Any
            // exception stops the loop silently, so later columns stay unwritten.
            try
            {
                dataRow.HeightInPoints = 20;
                // A cellCount above 50 adds styled cells with no case and no value. A smaller one
                // cuts off the later columns.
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
                        // A null CrmName argument throws on Trim. The catch then leaves columns
                        // 4–49 unwritten, including column 4 itself.
                        case 4:
                            // The CrmName argument is a text flag. Only "true", after trimming,
                            // makes the name column prefer the panel's CrmName, falling back to
                            // Name when that is empty.
                            if (CrmName.Trim() == "true")
                            {
                                if (panelData.CrmName != null && panelData.CrmName != "")
                                    cell.SetCellValue(panelData.CrmName);
                                else
                                    cell.SetCellValue(panelData.Name);
                            }
                            else
                                cell.SetCellValue(panelData.Name);
                            break;
                        case 5:
                            // Cut sizes come straight from the panel's AutoCut values, without
                            // passing through DealWidthFloat.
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
                            // Columns with no source get empty text rather than being left unset,
                            // so every cell in the row exists with a value.
                            cell.SetCellValue("");
                            break;
                        case 11:
                            cell.SetCellValue(panelData.BandindSet);
                            break;
                        case 12:
                            cell.SetCellValue("");
                            break;
                        case 13:
                            // Order-related columns fall back to an empty string when the panel
                            // has no OrderData.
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
                            // The 柜号 column takes the panel's CID directly.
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
                            // A Number of 0 means no count was set, so Xcount is used instead.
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
                            // Front and back CNC barcodes come from Code1 and Code2.
                            cell.SetCellValue(panelData.Code1);
                            break;
                        case 31:
                            cell.SetCellValue(panelData.Code2);
                            break;
                        case 32:
                            // Sect goes into 备注1 and Memo into 备注3, while 备注2 stays empty.
                            cell.SetCellValue(panelData.Sect);
                            break;
                        case 33:
                            cell.SetCellValue("");
                            break;
                        case 34:
                            cell.SetCellValue(panelData.Memo);
                            break;
                        case 35:
                            // Hardware spec and type for panel rows come from Xspecs and
                            // XgoodsType.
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
                            cell.SetCellValue("");//门扇
                            break;
                        case 40:
                            cell.SetCellValue("");
                            break;

                        case 41:
                            // PartsNumber fills the material code column.
                            cell.SetCellValue(panelData.PartsNumber);
                            break;
                        case 42:
                            // LinkCode takes precedence. XNumber is used only when LinkCode is
                            // null; an empty LinkCode is still written as-is.
                            cell.SetCellValue(panelData.LinkCode == null ? panelData.XNumber : panelData.LinkCode);
                            break;
                        case 43:
                            cell.SetCellValue(""); //生产线
                            break;
                        case 44:
                            cell.SetCellValue(panelData.ObjType);//备注
                            break;
                        case 45:
                            // The same Code value fills both the drawing-file column and the panel
                            // number column.
                            cell.SetCellValue(panelData.Code);//dwg/dxf文件
                            break;
                        case 46:
                            cell.SetCellValue(panelData.Code);//板件编号
                            break;

                        case 47:
                            cell.SetCellValue(panelData.BaseMat);//基材编号
                            break;
                        case 48:
                            cell.SetCellValue(panelData.OpenDir);//开门方向
                            break;
                        case 49:
                            // Xbrand is written first so that it stays in the cell when no
                            // PartsBrands entry matches.
                            cell.SetCellValue(panelData.Xbrand);
                            // PartsBrands is read as "keyword,brand;keyword,brand". When a keyword
                            // appears in the panel name, its brand overwrites Xbrand. If several
                            // keywords match, the last one wins. If none match, Xbrand stays. An
                            // empty PartsBrands blanks the cell instead.
                            string partsbrands = panelData.OrderData.PartsBrands.Trim();
                            // Text made only of spaces trims to empty, so it also blanks the cell.
                            if (partsbrands != "")
                            {
                                // For example, "铰链,甲;拉手,乙" gives two entries. A panel named "上翻铰链"
                                // then gets 甲 in this cell.
                                string[] arr = partsbrands.Split(';');
                                // Each entry is tested against panelData.Name, so a null panel
                                // name throws here and the catch leaves Xbrand in place. OrderData
                                // and PartsBrands also have to be non-null above, otherwise the
                                // same thing happens.
                                for (int j = 0; j < arr.Length; j++)
                                {

                                    // An entry with no ',', such as the empty one after a
                                    // trailing ';', is skipped.
                                    if (arr[j].Contains(",") && panelData.Name.Contains(arr[j].Split(',')[0])) //铰链品牌
                                    {
                                        // Only the text between the first and second comma is
                                        // used, so "铰链,甲,乙" writes 甲. An entry such as ",甲" has an
                                        // empty keyword, which Contains matches in every name.
                                        cell.SetCellValue(arr[j].Split(',')[1]);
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
        /// Variant of the hardware row that puts the count in column 8 instead of the quantity
        /// column, and writes no brand.
        /// </summary>
        private static void CreateDataRow(KeyValuePair<string, int> panelData, int cellCount, IRow dataRow, ICellStyle cellStyle)
        {
            // Fills columns 0 to cellCount-1. Columns 0–2 and 45 onward have no case and are only
            // styled. Errors are swallowed, leaving the row partly written.
            try
            {
                dataRow.HeightInPoints = 20;
                string key = panelData.Key;
                // The key is read in the name|brand|number|spec layout built by
                // ReadFileAndWriteData. Only keys that split into exactly four pieces fill columns
                // 4, 35 and 42.
                string[] keyarr = key.Split('|');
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
                            if (keyarr.Length == 4)
                            {
                                cell.SetCellValue(keyarr[0]);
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
                            // The summed count goes into column 8, whose header reads 基材, while
                            // column 26 gets empty text.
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
                            if (keyarr.Length == 4)
                                cell.SetCellValue(keyarr[3]);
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
                            if (keyarr.Length == 4)
                                cell.SetCellValue(keyarr[2]);
                            else
                            {
                                cell.SetCellValue("");
                            }
                            break;
                        case 43:
                            cell.SetCellValue("");
                            break;
                        case 44:
                            // Column 44 marks the row as 结构五金, matching the summary row.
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
/// Hardware summary row. The key pieces map as name to column 4, brand to 49, number to 42 and spec
/// to 35.
/// </summary>
private static void CreateDataRow1(KeyValuePair<string, int> panelData, int cellCount, IRow dataRow, ICellStyle cellStyle)
        {
            // Fills columns 0 to cellCount-1 in the same way as the panel row. Columns 0–2 and
            // 45–48 have no case and are only styled. Any exception ends the row silently.
            try
            {
                dataRow.HeightInPoints = 20;
                string key = panelData.Key;
                // For example, the key "铰链|甲|H-01|35" splits into name 铰链, brand 甲, number H-01
                // and spec 35.
                string[] keyarr = key.Split('|');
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
                            // When the key does not split into four pieces, column 4 is left
                            // without a value rather than set to empty text.
                            if (keyarr.Length == 4)
                            {
                                cell.SetCellValue(keyarr[0]);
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
                            // The count summed over all of the part's panels lands in the quantity
                            // column 26.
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
                            // Column 35 gets the fourth key piece, the spec.
                            if (keyarr.Length == 4)
                                cell.SetCellValue(keyarr[3]);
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
                            // Column 42 gets the third key piece, the number.
                            if (keyarr.Length == 4)
                                cell.SetCellValue(keyarr[2]);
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
                            // Unlike the other key columns, this one is not guarded by the length
                            // check. A key that splits into one piece throws here, and the catch
                            // ends the row.
                            cell.SetCellValue(keyarr[1]);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// 获取规格信息
        /// </summary>
        /// <returns></returns>
        public static SpecDataModel orderSpecSize(string width, string height, string depth)
        {
            // Convert.ToSingle parses with the current culture and throws on empty or non-numeric
            // text.
            float W = Convert.ToSingle(width);
            // Any of the three conversions can throw, and nothing here catches, so the exception
            // goes to the caller.
            float H = Convert.ToSingle(height);
            float D = Convert.ToSingle(depth);

            // The list always holds exactly three values, so indexes 0–2 below exist. Equal sizes
            // simply keep equal values in the result.
            List<float> roomSpec = new List<float>();
            roomSpec.Add(W);
            roomSpec.Add(H);
            roomSpec.Add(D);
            // Sorting ascending and reading the list back to front returns the dimensions
            // largest-first. For example, 600, 2000, 18 becomes (2000, 600, 18), whichever
            // argument each value came from.
            roomSpec.Sort();
            // Width gets the largest value, Height the middle and Depth the smallest, regardless
            // of which parameter each came from.
            return new SpecDataModel(roomSpec[2], roomSpec[1], roomSpec[0]);
        }
        /// <summary>
        /// 处理数据
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string DealWidthFloat(string value)
        {
            // A null value is not equal to "", but TryParse fails on null, so null also returns
            // "".
            if (value == "")
                return "";
            float x = 0f;
            // TryParse uses the current culture. Any text it rejects, such as "abc", becomes "",
            // not the original text.
            if (float.TryParse(value, out x) == false)
            {
                return "";
            }
            // Only '.' is treated as the decimal separator. Text that parses under another
            // culture's separator is returned untouched.
            if (value.Contains('.'))
            {
                // Each character becomes its own string, so a character is removed by setting its
                // slot to "" and joining at the end.
                string[] str = new string[value.Length];
                for (int i = 0; i < value.Length; i++)
                {
                    str[i] = value[i].ToString();
                }
                // The scan walks back from the end, clearing zeros until it reaches a non-zero
                // digit or the point. The point is cleared too, but nothing before it is touched.
                for (int i = str.Length - 1; i >= 0; i--)
                {
                    // Worked examples: "12.500" gives "12.5", "12.000" gives "12", and "0.0" gives
                    // "0". "100" has no point and is returned untouched, because only zeros after
                    // a point are removed.
                    if (str[i] != "0" && str[i] != ".")
                    {
                        break;
                    }
                    if (str[i] == ".")
                    {
                        str[i] = "";
                        break;
                    }
                    str[i] = "";
                }
                // The remaining slots are joined in order. If every character was cleared, as with
                // ".0", the result is "".
                StringBuilder sb = new StringBuilder();
                foreach (string s in str)
                {
                    sb.Append(s);
                }
                return sb.ToString();
            }
            // Values without a '.' are returned exactly as given, including any spaces that
            // TryParse accepted.
            return value;
        }

        /// <summary>
        /// Same trimming applied to a float's current-culture text. float.ToString usually drops
        /// trailing zeros already, so this mostly matters for culture-dependent output.
        /// </summary>
        public static string DealWidthFloat(float value)
        {
            // ToString follows the current culture. Where the decimal separator is ',', the text
            // has no '.' and is returned as is.
            string str1 = value.ToString();
            if (str1 == "")
                return "";
            float x = 0f;
            // The float's own text parses back under the same culture, so this branch is not
            // expected to return "" for ordinary values.
            if (float.TryParse(str1, out x) == false)
            {
                return "";
            }
            // Exponent forms are excluded because their trailing digits belong to the exponent.
            // Trimming "1.5E+20" would turn it into "1.5E+2".
            if (str1.Contains('.') && !str1.Contains('E') && !str1.Contains('e'))
            {
                string[] str = new string[str1.Length];
                for (int i = 0; i < str1.Length; i++)
                {
                    str[i] = str1[i].ToString();
                }
                for (int i = str.Length - 1; i >= 0; i--)
                {
                    if (str[i] != "0" && str[i] != ".")
                    {
                        break;
                    }
                    if (str[i] == ".")
                    {
                        str[i] = "";
                        break;
                    }
                    str[i] = "";
                }
                StringBuilder sb = new StringBuilder();
                foreach (string s in str)
                {
                    sb.Append(s);
                }
                return sb.ToString();
            }
            // Integral values such as "600" come back unchanged, since they contain no point.
            return str1;
        }
    }
}
