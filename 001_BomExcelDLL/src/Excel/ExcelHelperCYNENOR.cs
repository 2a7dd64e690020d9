/*
 * Builds a legacy .xls bill-of-materials workbook from a cached scene file, and turns the scene's
 * compose groups into flat MiddleTable rows written as a 37-column table. CreateTableFromDataNew
 * loads the SceneBOM, creates fixed sheets and fills them through sheet builders. It adds an
 * optional cut-list sheet when the settings ask for one, then saves the file. The static fonts are
 * shared by every call and must be created for the current workbook before any builder uses them.
 * The row factories return null or a partial list when they fail, and the writer skips null rows,
 * so bad input drops rows rather than stopping the export.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using CNCDataModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using BomExcelDLL.DataModel.MLSetting;
using BomExcelDLL.LocalCache;
using BomExcelDLL.DataModel;
using log4net;

namespace BomExcelDLL.Excel
{
    public partial class ExcelHelperCYNENOR
    {
        /// <summary>
        /// Static, so it is replaced on every CreateTableFromDataNew call and always belongs to the
        /// workbook of the most recent call.
        /// </summary>
        private static IFont headFont;
        /// <summary>
        /// CreateMiddleTableList attaches this font to its cell style, so it must already have been
        /// created for the workbook being filled, as CreateTableFromDataNew does before any builder
        /// runs.
        /// </summary>
        private static IFont dataFont;
        // The style CreateRow gives every row, and the workbook it was made in.
        private static ICellStyle rowStyle;
        private static IWorkbook rowStyleWorkbook;
        

        /// <summary>
        /// Entry point: reads the scene data at dataPath, builds every sheet in a fixed order and
        /// writes the workbook to savePath. mlset controls the optional cut-list sheet and is
        /// passed only to the builders that take settings. Any failure surfaces to the caller.
        /// </summary>
        public static void CreateTableFromDataNew(string dataPath, string savePath, MLSet mlset)
        {
            // HSSFWorkbook produces the binary .xls format, so savePath should carry an .xls
            // extension for spreadsheet programs to open it without a warning.
            IWorkbook workbook = new HSSFWorkbook();

            // All four sheets are created before any data is read, which fixes their tab order.
            // Sheets added by CreateDoorList and the optional cut list follow them.
            ISheet sheet1 = workbook.CreateSheet("BOM");
            ISheet sheet2 = workbook.CreateSheet("柜体清单明细");
            ISheet sheet3 = workbook.CreateSheet("五金清单");
            ISheet sheet4 = workbook.CreateSheet("装饰部件清单");           
            ISheet sheet5 = null;
            FileStream fs = null;
            try
            {
                #region 格式定义
                //表头字体定义
                headFont = workbook.CreateFont();
                headFont.Boldweight = (short)FontBoldWeight.Bold;
                headFont.FontName = "宋体";//字体              

                // A plain, non-bold companion to headFont, used for data cells.
                dataFont = workbook.CreateFont();            
                dataFont.FontName = "宋体";//字体

                #endregion

                // Loaded before any sheet is filled. If the file cannot be read as a SceneBOM, the
                // exception reaches the caller before any file is opened.
                SceneBOM scenebom = LocalCacheFactoy.FromFile<SceneBOM>(dataPath);
                //普通表1
                ReadFileAndWriteData(sheet1, dataPath, "");

                //格式表2
                CreateCaption(sheet2, "柜体清单明细",mlset);
                // Sheets 2 to 4 each get a caption, then the same order header built from the
                // scene's user name and order code, then their list. Only sheet 2 receives mlset.
                CreateOrderInfo(sheet2, "柜体清单明细", scenebom.UserName, scenebom.OrderCode, mlset);
                CreateCabinetBodyList(scenebom, sheet2, mlset);

                //格式化表3
                CreateCaption(sheet3, "五金清单", null);
                CreateOrderInfo(sheet3, "五金清单", scenebom.UserName, scenebom.OrderCode, null);
                CreateHardwareList(scenebom, sheet3);

                //格式化表4
                CreateCaption(sheet4, "装饰部件清单", null);
                CreateOrderInfo(sheet4, "装饰部件清单", scenebom.UserName, scenebom.OrderCode, null);
                CreateDecorationList(scenebom, sheet4);

                //创建吸塑门清单
                CreateDoorList(scenebom, workbook);

                // Each level is null-checked in turn, so missing settings, a missing OutPutSheet
                // or an empty Vars list all skip the cut list. Only an exact "1" in the first
                // variable turns it on.
                if(mlset != null && mlset.OutPutSheet != null && mlset.OutPutSheet.Vars != null && mlset.OutPutSheet.Vars.Count > 0 && mlset.OutPutSheet.Vars[0].Value == "1")
                {
                    //开料清单
                    sheet5 = workbook.CreateSheet("电子锯开料清单");
                    CreateSheetHead(sheet5, "电子锯开料清单", scenebom.UserName, scenebom.UserAddr,mlset);
                    CreateCabinetBodyList_CutList(scenebom, sheet5, mlset);

                }
                // FileMode.Create overwrites an existing file. Any exception above reaches the
                // caller with no file written, and a failed write leaves the stream unclosed.
                fs = new FileStream(savePath, FileMode.Create);
                workbook.Write(fs);
                fs.Close();
            }
            catch (Exception)
            {
                // The bare throw rethrows the same exception with its original stack trace.
                throw;
            }
        }
        /// <summary>
        /// Flattens every compose group into MiddleTable rows, then appends one formatted row per
        /// kept entry below the sheet's last row. Per group it collects singles, CNC objects, links
        /// and parts, and merges duplicate links and parts. An exception inside one group drops
        /// only that group's remaining rows. An exception in the writing loop stops output, but
        /// rows already written stay.
        /// </summary>
        private static void CreateMiddleTableList(SceneBOM scenebom, ISheet sheet, MLSet mlset = null)
        {
            try
            {
                #region 样式定义
                // A fresh style is made on each call and applied to every cell this method writes.
                ICellStyle style = sheet.Workbook.CreateCellStyle();
                style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                style.FillBackgroundColor = HSSFColor.SkyBlue.Index;
                style.Alignment = HorizontalAlignment.Center;
                style.VerticalAlignment = VerticalAlignment.Center;
                style.SetFont(dataFont);
                #endregion

                List<MiddleTable> MiddleTableList = new List<MiddleTable>();
                foreach (ComposeGroup composegroup in scenebom.ComposeGroupList)
                {
                    try {
                        // Pre-pass for sliding-door singles: it appends an object to the first
                        // single's ObjectList when it is an hbar whose name contains "上轨", or any
                        // object whose name contains "下轨". The loop below then processes these
                        // objects again under the first single's ProClass.
                        foreach (SingleGroup highSingle in composegroup.SingleGroupList) {
                            if (highSingle.GoodsType.Contains("移门")) {
                                foreach (OObject obj in highSingle.ObjectList) {
                                    if ((obj.Oclass == "hbar" && obj.Name.Contains("上轨")) || obj.Name.Contains("下轨")) {
                                        composegroup.SingleGroupList[0].ObjectList.Add(obj);
                                    }
                                }
                            }
                        }
                        // Totals are collected per compose group, so identical hardware in
                        // different groups produces separate rows.
                        List<Link> COverAllLinkList = new List<Link>();
                        List<Parts> COverAllPartList = new List<Parts>();

                        foreach (SingleGroup single in composegroup.SingleGroupList)
                        {
                            #region 单体柜子信息

                            //单体柜信息
                            if (single.ProClass == "M" || single.ProClass == "G") {
                                // Only "M" and "G" singles get a row for the cabinet itself. Any
                                // single whose GoodsType contains "角线" never gets that row.
                                if (!single.GoodsType.Contains("角线")) {
                                    MiddleTable singleinfo = CreateSingle(single, scenebom, composegroup.ID);
                                    MiddleTableList.Add(singleinfo);
                                }
                            }

                            #endregion

                            // "角线" singles go only through CreateJiaoXianSingle, so their objects'
                            // links and parts, and the single's own PartsList, are never added to
                            // the group totals. A null result from a failed build is skipped.
                            if (single.GoodsType.Contains("角线")) {
                                List<MiddleTable> middleTables = CreateJiaoXianSingle(single, scenebom, composegroup.ID);
                                if (middleTables != null) {
                                    MiddleTableList.AddRange(middleTables);
                                }
                            }
                            else {

                                #region CNC数据

                                // Each object's fields are changed in place before its row is
                                // built, so the SceneBOM passed in is left modified after this
                                // method.
                                foreach (OObject curobject in single.ObjectList)
                                {
                                    try {
                                        // NodeID becomes the row's GradeNo in CreateObjectPW. It
                                        // is "2" under an "M"/"G" single and "1" otherwise.
                                        if (single.ProClass == "M" || single.ProClass == "G") {
                                            curobject.NodeID = "2";
                                        }
                                        else {
                                            curobject.NodeID = "1";
                                        }
                                        if (single.SubType == "铝材灯") {
                                            // Appends the first variable and "MM" to the name. For
                                            // example, Name "X" with VarList[0] "1200" becomes
                                            // "X1200MM". A second run on the same scene appends
                                            // again.
                                            curobject.Name += curobject.VarList[0].Value + "MM";
                                        }
                                        // CrmName takes priority over Name when it is set.
                                        string objname = curobject.CrmName == null ? curobject.Name : curobject.CrmName;
                                        if (objname.Contains("皮纹") && single.GoodsType.Contains("门")) {
                                            List<MiddleTable> middleTableList2 = CreateObjectPW(single, scenebom, curobject, composegroup.ID);
                                            MiddleTableList.AddRange(middleTableList2);
                                            // The continue jumps to the next object, so the links
                                            // and parts of a "皮纹" door object are left out of the
                                            // group totals below.
                                            continue;
                                        }
                                        else {
                                            // Each object flagged OtherProp "1" in a "自产" single
                                            // adds its own face row, so several flagged objects in
                                            // one single produce several identical face rows.
                                            if (curobject.OtherProp == "1" && single.SubType == "自产") {
                                                MiddleTable MTface = CreateFace(single, scenebom, composegroup.ID);
                                                MiddleTableList.Add(MTface);
                                            }

                                            // For sliding-door singles, objects named with "轨" get
                                            // CrmVis "0", and the fourth variable becomes "0000".
                                            // The row builders here read that value as IsEdgeSet
                                            // "否".
                                            if (single.GoodsType.Contains("移门")) {
                                                if (curobject.Name.Contains("轨")) {
                                                    curobject.CrmVis = "0";
                                                }
                                                if (curobject.VarList.Count >= 4) {
                                                    curobject.VarList[3].Value = "0000";
                                                }
                                            }

                                            //部件信息
                                            MiddleTable objectinfo = CreateObject(single, scenebom, curobject, composegroup.ID);
                                            MiddleTableList.Add(objectinfo);
                                        }
                                    }
                                    catch (Exception) {
                                    }


                                    // This sits outside the try, so an object whose row failed to
                                    // build still contributes its links and parts.
                                    if (curobject.LinkParts != null)
                                    {
                                        //总五金
                                        COverAllLinkList.AddRange(curobject.LinkParts.LinkList);  
                                    }
                                    if (curobject.PartsList != null)
                                    {
                                        //总配件
                                        COverAllPartList.AddRange(curobject.PartsList.Parts);
                                    }
                                }

                                //抽屉
                                if (single.GoodsType == "抽屉")
                                {
                                    // The exact GoodsType "抽屉" is required. A drawer without a
                                    // Track adds no track row.
                                    if (single.Track != null)
                                    {
                                        MiddleTable mt = CreateTrack(single, scenebom, composegroup.ID);
                                        MiddleTableList.Add(mt);
                                    }
                                }
                                // Parts attached to the single itself are added after all of its
                                // objects' parts.
                                if (single.PartsList != null)
                                {
                                    COverAllPartList.AddRange(single.PartsList.Parts); 
                                }

                                #endregion
                            }
                        }
                        #region 配件统计
                        // Group-level parts join the same totals, so they merge with matching
                        // single and object parts.
                        if (composegroup.PartsList != null)
                        {
                            COverAllPartList.AddRange(composegroup.PartsList.Parts);
                        }
                        //配件分类汇总
                        List<Link> NewCOverAllLinkList = new List<Link>();
                        // Links are merged by Name and Number, and Count becomes the number of
                        // occurrences, ignoring any Count already on them. Remove then Add moves
                        // the merged entry to the end. For A, B, A the list goes [A(1)], then
                        // [A(1), B(1)], then [B(1), A(2)].
                        foreach (Link link in COverAllLinkList)
                        {
                            if (!NewCOverAllLinkList.Any(m => m.Name == link.Name && m.Number == link.Number))
                            {
                                // Resets the Count on the first Link object of each Name/Number
                                // pair. That object is the one kept and later incremented.
                                link.Count = 1;
                                NewCOverAllLinkList.Add(link);
                            }
                            else
                            { 
                                Link NewLink = NewCOverAllLinkList.Find(m => m.Name == link.Name && m.Number == link.Number);
                                NewCOverAllLinkList.Remove(NewLink);
                                NewLink.Count ++;
                                NewCOverAllLinkList.Add(NewLink);
                            }
                        }
                        //配件添加
                        foreach (Link link in NewCOverAllLinkList)
                        {
                            // Entries named "开槽" are counted above but never get a row.
                            if (link.Name == "开槽")
                            {
                                continue;
                            }
                            MiddleTable mt = CreateLink(link, scenebom, composegroup.ID);
                            MiddleTableList.Add(mt);
                        }
                        //配件分类汇总
                        List<Parts> NewCOverAllPartList = new List<Parts>();
                        // Parts merge on the same Name and Number key, but their Count values are
                        // summed rather than counted. Two parts with counts 2 and 3 give one entry
                        // of 5, stored on the first Parts object, which is changed in place.
                        // Remove then Add reorders as it does for links.
                        foreach (Parts part in COverAllPartList)
                        {
                            if (!NewCOverAllPartList.Any(m => m.Name == part.Name && m.Number == part.Number))
                            {
                                NewCOverAllPartList.Add(part);
                            }
                            else
                            {
                                Parts NewPart = NewCOverAllPartList.Find(m => m.Name == part.Name && m.Number == part.Number);
                                NewCOverAllPartList.Remove(NewPart);
                                NewPart.Count += part.Count;
                                NewCOverAllPartList.Add(NewPart);
                            }
                        }
                        //五金添加
                        foreach (Parts part in NewCOverAllPartList)
                        {
                            if (part.Name == "开槽")
                            {
                                continue;
                            }
                            MiddleTable mt = CreateParts(part, scenebom, composegroup);
                            MiddleTableList.Add(mt);
                        }
                        #endregion
                    }
                    catch (Exception)
                    {
                    }
                }

                #region 中间表格式化

                // Rows are written in the order they were collected: per group, singles and
                // objects first, then links, then parts.
                foreach (MiddleTable mt in MiddleTableList)
                {
                    if (mt == null)
                    {
                        continue;
                    }
                    if (mt.ObjectName == null)
                    {
                        continue;
                    }
                    // A row is kept only if it has a CrmFlow or a HardwareInstallType, or its name
                    // contains "抽面". Part rows whose FixClass is empty are dropped here.
                    if ((mt.CrmFlow == null || mt.CrmFlow == "") && (mt.HardwareInstallType == null || mt.HardwareInstallType == "") && (!mt.ObjectName.Contains("抽面")))
                    {
                        continue;
                    }
                    //计数
                    int rowCount = sheet.LastRowNum + 1;
                    // Appends directly below whatever the sheet already holds, so any headers must
                    // be written before this method runs.
                    IRow htRow1 = sheet.CreateRow(rowCount);
                    // The GetCell calls below need cells 0 to 36 to exist once CreateRow returns.
                    // A missing cell would give null and end the loop through the outer catch.
                    CreateRow(htRow1, 37);

                    // Replaces whatever style CreateRow set on these 37 cells with this method's
                    // bordered, centred style.
                    for(int i =0 ;i<37;i++)
                    {
                        ICell c = htRow1.GetCell(i);
                        c.CellStyle = style;
                    }

                    ICell currCell0 = htRow1.GetCell(0);
                    currCell0.SetCellValue(mt.OrderCode);
                    ICell currCell1 = htRow1.GetCell(1);
                    currCell1.SetCellValue(mt.ComNo);
                    ICell currCell2 = htRow1.GetCell(2);
                    currCell2.SetCellValue(mt.GradeNo);
                    ICell currCell3 = htRow1.GetCell(3);
                    currCell3.SetCellValue(mt.ObjectName);
                    ICell currCell4 = htRow1.GetCell(4);
                    currCell4.SetCellValue(mt.FullName);
                    ICell currCell5 = htRow1.GetCell(5);
                    currCell5.SetCellValue(mt.Count);
                    ICell currCell6 = htRow1.GetCell(6);
                    currCell6.SetCellValue(mt.Length);
                    ICell currCell7 = htRow1.GetCell(7);
                    currCell7.SetCellValue(mt.Width);
                    ICell currCell8 = htRow1.GetCell(8);
                    currCell8.SetCellValue(mt.Thickness);
                    ICell currCell9 = htRow1.GetCell(9);
                    currCell9.SetCellValue(mt.kLength);
                    ICell currCell10 = htRow1.GetCell(10);
                    currCell10.SetCellValue(mt.kWidth);
                    ICell currCell11 = htRow1.GetCell(11);
                    currCell11.SetCellValue(mt.kThickness);
                    ICell currCell12 = htRow1.GetCell(12);
                    currCell12.SetCellValue(mt.LinkCode);
                    // For names containing "滑轨" or "门铰", column 12 becomes the number 12 instead
                    // of the LinkCode text.
                    if (mt.ObjectName.Contains("滑轨") || mt.ObjectName.Contains("门铰"))
                    {
                        currCell12.SetCellValue(12);
                    }
                    ICell currCell13 = htRow1.GetCell(13);
                    currCell13.SetCellValue(mt.BaseName);
                    ICell currCell14 = htRow1.GetCell(14);
                    currCell14.SetCellValue(mt.ColorName);
                    // Cabinet-level rows ("M" or "G" flow) leave the base material and colour
                    // columns blank.
                    if (mt.CrmFlow == "M" || mt.CrmFlow == "G")
                    {
                        currCell13.SetCellValue("");
                        currCell14.SetCellValue("");
                    }
                    ICell currCell15 = htRow1.GetCell(15);
                    currCell15.SetCellValue(mt.MapDir);
                    ICell currCell16 = htRow1.GetCell(16);
                    currCell16.SetCellValue(mt.Spec);
                    ICell currCell17 = htRow1.GetCell(17);
                    currCell17.SetCellValue(mt.Dosage);

                    // For LinkCode "12", column 17 shows the count instead of the dosage, and
                    // column 18 is cleared below.
                    if(mt.LinkCode == "12")
                    {
                        currCell17.SetCellValue(mt.Count);
                    }

                    ICell currCell18 = htRow1.GetCell(18);
                    currCell18.SetCellValue(mt.CrmFlow);

                    if(mt.LinkCode == "12")
                    {
                        currCell18.SetCellValue("");
                    }
                   
                    ICell currCell19 = htRow1.GetCell(19);
                    currCell19.SetCellValue(mt.HardwareInstallType);
                    ICell currCell20 = htRow1.GetCell(20);
                    currCell20.SetCellValue(mt.GlassProcess);
                    ICell currCell21 = htRow1.GetCell(21);
                    currCell21.SetCellValue(mt.OutsourcingPicNo);
                    ICell currCell22 = htRow1.GetCell(22);
                    currCell22.SetCellValue(mt.EdgeSet);
                    ICell currCell23 = htRow1.GetCell(23);
                    currCell23.SetCellValue(mt.ObjectPicNo);
                    ICell currCell24 = htRow1.GetCell(24);

                    // The CNC columns join the order code and the code. For example, order "A1"
                    // and Code1 "001" give "A1001". An empty or null code leaves the cell blank.
                    currCell24.SetCellValue((mt.CncCode1 != null && mt.CncCode1 != "") ? (mt.OrderCode + mt.CncCode1) : ("")); 

                    ICell currCell25 = htRow1.GetCell(25);
                    currCell25.SetCellValue((mt.CncCode2 != null && mt.CncCode2 != "") ? (mt.OrderCode + mt.CncCode2) : (""));
                    ICell currCell26 = htRow1.GetCell(26);
                    currCell26.SetCellValue(mt.IsShapeCut);
                    ICell currCell27 = htRow1.GetCell(27);
                    currCell27.SetCellValue(mt.IsEdgeSet);
                    ICell currCell28 = htRow1.GetCell(28);
                    currCell28.SetCellValue(mt.IsDrill);
                    ICell currCell29 = htRow1.GetCell(29);
                    currCell29.SetCellValue(mt.IsKerve);
                    ICell currCell30 = htRow1.GetCell(30);
                    currCell30.SetCellValue(mt.IsTypeMilling);
                    ICell currCell31 = htRow1.GetCell(31);
                    currCell31.SetCellValue(mt.IsThicken);
                    ICell currCell32 = htRow1.GetCell(32);
                    currCell32.SetCellValue(mt.DoorHole);
                    ICell currCell33 = htRow1.GetCell(33);
                    currCell33.SetCellValue(mt.DoorSpec);
                    ICell currCell34 = htRow1.GetCell(34);
                    currCell34.SetCellValue(mt.DoorPicNo);
                    ICell currCell35 = htRow1.GetCell(35);
                    // Null memo and user name are written as empty strings.
                    currCell35.SetCellValue(mt.Memo == null ? "" : mt.Memo);
                    ICell currCell36 = htRow1.GetCell(36);
                    currCell36.SetCellValue(mt.UserName == null ? "" : mt.UserName);
                }


                #endregion

            }
            catch (Exception) {
            }
        }
        //角线
        public static List<MiddleTable> CreateJiaoXianSingle(SingleGroup single, SceneBOM scenebom, string ComposeID) {
            // Builds one row per segment of the first object only, so other objects in the single
            // are ignored. Returns an empty list when that object has no Segs and null when
            // anything throws, including an empty ObjectList.
            try {
                List<MiddleTable> MiddleTableList = new List<MiddleTable>();
                // A missing Segs value gives an empty list, not null, so the caller adds nothing.
                if (single.ObjectList[0].Segs == null) {
                    return MiddleTableList;
                }
                for (int i = 0; i < single.ObjectList[0].Segs.SegList.Count; i++) {
                    OObject curobject = single.ObjectList[0];
                    MiddleTable mt = new MiddleTable();
                    // Each segment's RealLength becomes the row length. Width and thickness come
                    // from the object's variables and are the same for every segment.
                    string realLength = single.ObjectList[0].Segs.SegList[i].RealLength.ToString();
                    string length = curobject.VarList.Count >= 2 ? curobject.VarList[1].Value.ToString() : "";
                    string width = curobject.VarList.Count >= 3 ? curobject.VarList[2].Value.ToString() : "";
                    string dosage = "";
                    string spec = "";
                    // Dosage is length × width / 1,000,000. RealLength 2400 and width 80 give
                    // 0.192. An empty width makes float.Parse throw, and the whole method then
                    // returns null. "model" objects get no dosage or spec.
                    if (realLength != "" && curobject.Oclass != "model") {
                        dosage = ((float.Parse(realLength) * float.Parse(width)) / 1000000).ToString();
                        // Spec is written as segment length, width, then the second variable:
                        // 2400, 80 and 18 give "2400*80*18".
                        spec = realLength + "*" + width + "*" + length;
                    }
                    // Number "11" sets MapDir "1". Number "12" copies ProClass into
                    // HardwareInstallType. Number "14" sets GlassProcess "0". IsEdgeSet is "否"
                    // when the fourth variable is "0000" or missing.
                    mt = new MiddleTable {
                        OrderCode = scenebom.OrderCode,
                        ObjType = curobject.ObjType == null ? "" : curobject.ObjType,
                        ComNo = ComposeID,
                        GradeNo = "1",
                        ObjectName = curobject.CrmName == null ? curobject.Name : curobject.CrmName,
                        FullName = "",
                        Count = curobject.Count == null ? "1" : curobject.Count.ToString(),
                        Length = realLength,
                        Width = width,
                        Thickness = length,
                        kLength = curobject.VarList.Count >= 5 ? curobject.VarList[4].Value.ToString() : "",
                        kWidth = curobject.VarList.Count >= 6 ? curobject.VarList[5].Value.ToString() : "",
                        kThickness = curobject.VarList.Count >= 3 ? curobject.VarList[2].Value.ToString() : "",
                        LinkCode = curobject.Number,
                        BaseName = curobject.Material == null ? "" : curobject.Material.BaseName,
                        ColorName = curobject.Material == null ? "" : curobject.Material.ColorName,
                        MapDir = curobject.Number == "11" ? "1" : "",
                        Spec = spec,
                        Dosage = dosage,
                        CrmFlow = curobject.ProClass,
                        HardwareInstallType = curobject.Number == "12" ? curobject.ProClass : "",
                        GlassProcess = curobject.Number == "14" ? "0" : "",
                        OutsourcingPicNo = "",
                        EdgeSet = curobject.VarList.Count >= 4 ? curobject.VarList[3].Value.ToString() : "",
                        ObjectPicNo = "",
                        CncCode1 = curobject.CncCode == null ? "" : curobject.CncCode.Code1,
                        CncCode2 = curobject.CncCode == null ? "" : curobject.CncCode.Code2,
                        IsShapeCut = curobject.Oclass == "panel" ? "是" : "否",
                        IsEdgeSet = curobject.VarList.Count >= 4 ? (curobject.VarList[3].Value == "0000" ? "否" : "是") : "否",
                        IsDrill = curobject.DrillData == null ? "" : (curobject.DrillData.DrillList.Any(m => m.Name.Contains("孔")) ? "是" : "否"),
                        IsKerve = curobject.DrillData == null ? "" : (curobject.DrillData.DrillList.Any(m => m.Name.Contains("槽")) ? "是" : "否"),
                        IsTypeMilling = curobject.ObjType == "异形板" ? "是" : "否",
                        IsThicken = "否",
                        DoorHole = "",
                        DoorSpec = "",
                        DoorPicNo = "",
                        Memo = curobject.Memo == null ? "" : curobject.Memo,
                        UserName = scenebom.UserName == null ? "" : scenebom.UserName

                    };
                    MiddleTableList.Add(mt);
                }
                return MiddleTableList;
            }
            catch (Exception) {
                // The caller checks for null, so a failed build only drops this single's rows.
                return null;
            }
        }

        /// <summary>
        /// Builds the cabinet row for an "M"/"G" single. A failure returns null, which the writing
        /// loop skips.
        /// </summary>
        public static MiddleTable CreateSingle(SingleGroup single, SceneBOM scenebom, string ComposeID)
        {
            try
            {
                // The single's Width, Depth and Height map to Length, Width and Thickness.
                // DoorSpec instead lists Height*Width*Depth, so 2000 high, 900 wide and 600 deep
                // give Length 900 and DoorSpec "2000*900*600". DoorHole is "" when Holeheight is
                // null, otherwise "height*width". OpenDir fills both OutsourcingPicNo and Memo.
                MiddleTable mt = new MiddleTable
                {
                    OrderCode = scenebom.OrderCode,
                    ObjType = single.SubType == null ? single.GoodsType : single.SubType,
                    ComNo = ComposeID,
                    GradeNo = "1",
                    ObjectName = single.Name,
                    FullName = "",
                    Count = single.Count == null ? "1" : single.Count.ToString(),
                    Length = single.Width,
                    Width = single.Depth,
                    Thickness = single.Height,
                    kLength = "",
                    kWidth = "",
                    kThickness = "",
                    LinkCode = single.Number,
                    BaseName = "",
                    ColorName = single.ColorName,
                    MapDir = "",
                    Spec ="",
                    Dosage = "",
                    CrmFlow = single.ProClass == null ? "" : single.ProClass,
                    HardwareInstallType = "",
                    GlassProcess = "",
                    OutsourcingPicNo = single.OpenDir,
                    EdgeSet = "",
                    ObjectPicNo = "",
                    CncCode1 = "",
                    CncCode2 = "",
                    IsShapeCut = "",
                    IsEdgeSet = "",
                    IsDrill = "",
                    IsKerve = "",
                    IsTypeMilling = "",
                    IsThicken = "",
                    DoorHole = single.Holeheight == null ? "" : single.Holeheight + "*" + single.Holewidth,
                    DoorSpec = single.Height + "*" + single.Width + "*" + single.Depth,
                    DoorPicNo = "",
                    Memo = single.OpenDir,
                    UserName = scenebom.UserName

                };
                return mt;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Builds a hardware row from a merged Parts entry, with GradeNo fixed at "2". A failure
        /// returns null, which the writing loop skips.
        /// </summary>
        public static MiddleTable CreateParts(Parts part, SceneBOM scenebom, ComposeGroup com)
        {
            try
            {
                // A Count of 0 is written as "1". Specs fills length, width and thickness alike.
                // HardwareInstallType comes from FixClass, so an empty FixClass gets the row
                // dropped by the writing filter unless its name contains "抽面".
                MiddleTable mt = new MiddleTable
                {
                    OrderCode = scenebom.OrderCode,
                    ComNo = com.ID,
                    ObjType = part.GoodsType == null ? "" : part.GoodsType,
                    GradeNo = "2",
                    ObjectName = part.Name,
                    FullName = "",
                    Count = part.Count == 0 ? "1" : part.Count.ToString(),
                    Length = part.Specs,
                    Width = part.Specs,
                    Thickness = part.Specs,
                    kLength = "",
                    kWidth = "",
                    kThickness = "",
                    LinkCode = part.Number,
                    BaseName = "",
                    ColorName = "",
                    MapDir = "",
                    Spec = "",
                    Dosage = "",
                    CrmFlow = "",
                    HardwareInstallType = part.FixClass,
                    GlassProcess = "",
                    OutsourcingPicNo = "",
                    EdgeSet = "",
                    ObjectPicNo = "",
                    CncCode1 = "",
                    CncCode2 = "",
                    IsShapeCut = "",
                    IsEdgeSet = "",
                    IsDrill = "",
                    IsKerve = "",
                    IsTypeMilling = "",
                    IsThicken = "",
                    DoorHole = "",
                    DoorSpec = "",
                    DoorPicNo = "",
                    Memo = "",
                    UserName = scenebom.UserName


                };
                return mt;
            }
            catch (Exception)
            {
                return null;
            }
        }

        //皮纹
        public static List<MiddleTable> CreateObjectPW(SingleGroup single, SceneBOM scenebom, OObject obj, string ComposeID)
        {
            // Splits one textured door object into two rows, a "芯板" core 8 thick and a "皮纹" layer
            // 1 thick, sharing size, flags and CNC codes. Any exception returns the rows added so
            // far: none or one.
            List<MiddleTable> MiddleTableList = new List<MiddleTable>();
            try
            {
                // Objects with CrmVis "0" produce no rows.
                if (obj.CrmVis == "0")
                {
                    return MiddleTableList;
                }
                string picnum = "";
                // The open direction goes into OutsourcingPicNo and the end of Memo only for
                // non-"M"/"G" singles whose SubType contains "掩门". A null SubType on such a single
                // throws, and the method returns an empty list.
                if (single.ProClass != "M" && single.ProClass != "G" && single.SubType.Contains("掩门"))
                {
                    picnum = single.OpenDir;
                }
                // The first three variables give length, width and thickness. A missing variable
                // becomes "".
                string objLength = obj.VarList.Count >= 1 ? (obj.VarList[0].Value.ToString()) : "";
                string objWidth = obj.VarList.Count >= 2 ? (obj.VarList[1].Value.ToString()) : "";
                string objThickness = obj.VarList.Count >= 3 ? (obj.VarList[2].Value.ToString()) : "";

                #region 芯板
                // The core row uses a fixed base and colour. Dosage is length × width / 1,000,000,
                // so 700 and 400 give 0.28. An empty length skips the calculation, but an empty
                // width with a length present throws, before either row is added.
                MiddleTable mt1 = new MiddleTable
                {
                    OrderCode = scenebom.OrderCode,
                    ObjType = obj.ObjType == null ? "" : obj.ObjType,
                    ComNo = ComposeID,
                    GradeNo = obj.NodeID,
                    ObjectName = "芯板",
                    FullName = "",
                    Count = obj.Count == null ? "1" : obj.Count.ToString(),
                    Length = objLength,
                    Width = objWidth,
                    Thickness = "8",
                    kLength = obj.VarList.Count >= 5 ? obj.VarList[4].Value.ToString() : "",
                    kWidth = obj.VarList.Count >= 6 ? obj.VarList[5].Value.ToString() : "",
                    kThickness = "8",
                    LinkCode = obj.Number,
                    BaseName = "颗粒板",
                    ColorName = "双面纯白色",
                    MapDir ="",
                    Spec =  "",
                    Dosage = objLength == ""?"" :  (((float.Parse(objLength) * float.Parse(objWidth))/1000000)).ToString(),
                    CrmFlow = obj.ProClass == null ? "" : obj.ProClass,
                    HardwareInstallType = obj.Number == "12" ? obj.ProClass : "",
                    GlassProcess = obj.Number == "14" ? "0" : "",
                    OutsourcingPicNo = picnum,
                    EdgeSet = obj.VarList.Count >= 4 ? obj.VarList[3].Value.ToString() : "",
                    ObjectPicNo = "",
                    CncCode1 = obj.CncCode == null ? "" : obj.CncCode.Code1,
                    CncCode2 = obj.CncCode == null ? "" : obj.CncCode.Code2,
                    IsShapeCut = obj.Oclass == "panel" ? "是" : "否",
                    IsEdgeSet = obj.VarList.Count >= 4 ? (obj.VarList[3].Value == "0000" ? "否" : "是") : "否",
                    IsDrill = obj.DrillData == null ? "" : (obj.DrillData.DrillList.Any(m => m.Name.Contains("孔")) ? "是" : "否"),
                    IsKerve = obj.DrillData == null ? "" : (obj.DrillData.DrillList.Any(m => m.Name.Contains("槽")) ? "是" : "否"),
                    IsTypeMilling = obj.ObjType == "异形板" ? "是" : "否",
                    IsThicken = "否",
                    DoorHole = "",
                    DoorSpec = "",
                    DoorPicNo = "",
                    Memo = obj.Memo + picnum,
                    UserName = scenebom.UserName
                };
                MiddleTableList.Add(mt1);
                #endregion

                #region 皮纹
                // The skin row takes its colour from the object's material, with base fixed as
                // "皮革". Memo is obj.Memo followed by picnum, and a null Memo contributes nothing
                // to the join.
                MiddleTable mt2 = new MiddleTable
                {
                    OrderCode = scenebom.OrderCode,
                    ObjType = obj.ObjType == null ? "" : obj.ObjType,
                    ComNo = ComposeID,
                    GradeNo = obj.NodeID,
                    ObjectName = "皮纹",
                    FullName = "",
                    Count = obj.Count == null ? "1" : obj.Count.ToString(),
                    Length = objLength,
                    Width = objWidth,
                    Thickness = "1",
                    kLength = obj.VarList.Count >= 5 ? obj.VarList[4].Value.ToString() : "",
                    kWidth = obj.VarList.Count >= 6 ? obj.VarList[5].Value.ToString() : "",
                    kThickness = "1",
                    LinkCode = obj.Number,
                    BaseName = "皮革",
                    ColorName = obj.Material == null ? "" : obj.Material.ColorName,
                    MapDir = "",
                    Spec = "",
                    Dosage = objLength == "" ? "" :  (((float.Parse(objLength) * float.Parse(objWidth))/1000000)).ToString(),
                    CrmFlow = obj.ProClass == null ? "" : obj.ProClass,
                    HardwareInstallType = obj.Number == "12" ? obj.ProClass : "",
                    GlassProcess = obj.Number == "14" ? "0" : "",
                    OutsourcingPicNo = picnum,
                    EdgeSet = obj.VarList.Count >= 4 ? obj.VarList[3].Value.ToString() : "",
                    ObjectPicNo = "",
                    CncCode1 = obj.CncCode == null ? "" : obj.CncCode.Code1,
                    CncCode2 = obj.CncCode == null ? "" : obj.CncCode.Code2,
                    IsShapeCut = obj.Oclass == "panel" ? "是" : "否",
                    IsEdgeSet = obj.VarList.Count >= 4 ? (obj.VarList[3].Value == "0000" ? "否" : "是") : "否",
                    IsDrill = obj.DrillData == null ? "" : (obj.DrillData.DrillList.Any(m => m.Name.Contains("孔")) ? "是" : "否"),
                    IsKerve = obj.DrillData == null ? "" : (obj.DrillData.DrillList.Any(m => m.Name.Contains("槽")) ? "是" : "否"),
                    IsTypeMilling = obj.ObjType == "异形板" ? "是" : "否",
                    IsThicken = "否",
                    DoorHole = "",
                    DoorSpec = "",
                    DoorPicNo = "",
                    Memo = obj.Memo + picnum,
                    UserName = scenebom.UserName
                };
                MiddleTableList.Add(mt2);
                #endregion
                return MiddleTableList;
            }
            catch (Exception)
            {
                // Returns the partly filled list instead of null, so the caller's AddRange never
                // receives null from here.
                return MiddleTableList;
            }
           
        }
    }

}
