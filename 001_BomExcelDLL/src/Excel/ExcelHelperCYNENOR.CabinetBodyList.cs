/*
 * Writes a cut list for a scene BOM into an existing sheet, in two phases that both append rows
 * below the sheet's current last row. The first phase goes through each compose group and writes
 * its cabinet parts, then its drawer groups, then its wine-rack groups, one row per part, with
 * merged cells in columns 0 and 1 spanning each group. Parts whose thickness is present and not 18
 * are held back and printed later under a '人工开料清单' title, grouped by the names stamped onto each
 * part in the first phase. Later columns shift by the offsets returned from CreateCutSpecSheetCell
 * and SelectOutPut.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CNCDataModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using BomExcelDLL.DataModel.MLSetting;

namespace BomExcelDLL.Excel
{
    public partial class ExcelHelperCYNENOR
    {
        /// <summary>
        /// Appends the listing to sheet and keeps any rows already on it, because every new row
        /// index is taken from sheet.LastRowNum + 1. A null mlset gives the 15-column base layout
        /// with no optional-column settings. As a side effect, the SingleName and ComposeName of
        /// objects in scenebom are overwritten.
        /// </summary>
        static void CreateCabinetBodyList( SceneBOM scenebom,ISheet sheet, MLSet mlset = null)
        {

            // One style is shared by every cell the method writes, headings and data alike: thin
            // borders on all four sides, centred both ways, wrapped text and a 17-point bold font.
            // Changing it changes the whole listing.
            var Cell0Style = sheet.Workbook.CreateCellStyle();
            Cell0Style.BorderBottom = BorderStyle.Thin;
            Cell0Style.BorderLeft = BorderStyle.Thin;
            Cell0Style.BorderRight = BorderStyle.Thin;
            Cell0Style.BorderTop = BorderStyle.Thin;
            Cell0Style.Alignment = HorizontalAlignment.Center;
            Cell0Style.VerticalAlignment = VerticalAlignment.Center;
            Cell0Style.WrapText = true;
            IFont headFont = sheet.Workbook.CreateFont();
            headFont.FontHeightInPoints = 17;
            headFont.Boldweight = (short)FontBoldWeight.Bold;
            Cell0Style.SetFont(headFont);

            // Holds parts kept out of the main rows because their thickness is not 18. It fills
            // across all compose groups and is read only after the loop, in the manual-cut
            // section. Every entry added to it has a non-null VarList[2].
            var headsinglist = new List<OObject>();
            // An exception in the compose-group loop ends the loop, and the empty catch below
            // absorbs it. Examples are a thickness string that Convert cannot parse, or a VarList
            // with fewer than three entries. Rows written up to that point stay, and the
            // manual-cut section still runs with whatever headsinglist holds by then.
            try
            {
                foreach (var composegroup in scenebom.ComposeGroupList)
                {
                    //创建柜体明细
                    var startrow = sheet.LastRowNum + 1;
                    // Each compose group starts on a new row right below whatever is already on
                    // the sheet. Its name and ID go into column 0, and the first part written for
                    // the group shares this row.
                    var headrow0 = sheet.CreateRow(startrow);
                    // Sheet '1' selects a 13-column base; any other value, or a null mlset,
                    // selects 15. CalColumnCount adjusts that base from mlset, and the GetCell
                    // calls that follow depend on the cells CreateRow prepares for that count. The
                    // same choice is made for every row created below.
                    if (mlset!=null&& mlset.Sheet == "1")
                    {
                         CreateRow(headrow0, CalColumnCount(13, mlset));
                    }
                    else
                    {
                         CreateRow(headrow0, CalColumnCount(15, mlset));
                    }
                    var headrow0cell0 = headrow0.GetCell(0);
                    headrow0cell0.CellStyle = Cell0Style;
                    // Example: a group named 'A' with ID 7 shows 'A-7'.
                    headrow0cell0.SetCellValue(composegroup.Name + "-" + composegroup.ID);
                    // frontrow0 marks the group's header row. The column-0 merge at the end of the
                    // group starts here, and so do drawer or wine-rack labels when nothing has
                    // been written for the group yet.
                    var frontrow0 = startrow;
                    // nums counts the parts written for this compose group across all three
                    // sections. While it is zero, the next part is written into the header row
                    // instead of a new row, and section labels also go into the header row.
                    var nums = 0;
                    // A group with no single groups keeps only its header row. It gets no column-0
                    // merge, because continue skips the merge at the end of the group.
                    if (composegroup.SingleGroupList.Count == 0)
                    {
                        continue;
                    }
                    // Collects the cabinet parts of every qualifying single group, so parts from
                    // several single groups are listed together under one '柜体' label.
                    List<OObject> cabinetpanellist = new List<OObject>();
                    foreach (var sg in composegroup.SingleGroupList)
                    {
                        // A single group qualifies if its goods type is '柜体', or if its panel type
                        // is '0' and its subtype does not contain '吸塑'; a null subtype counts as
                        // not containing it.
                        if (sg.GoodsType == "柜体" || (sg.PanelType == "0" && (sg.SubType == null || (sg.SubType != null && !sg.SubType.Contains("吸塑")))))
                        {
                            // Select with identity followed by ToList builds a new list holding
                            // the same elements, which AddRange then appends.
                            List<OObject> sgList = sg.ObjectList.Select(a => a).ToList();
                            cabinetpanellist.AddRange(sgList);
                        }
                    }
                    // If no single group qualified, no '柜体' label is written and this section gets
                    // no column-1 merge.
                    if (cabinetpanellist.Count > 0)
                    {
                        var startrow1 = sheet.LastRowNum + 1;
                        var frontrowstartrow = startrow1;
                        var nums2 = 0;
                        IRow headrow1 = null;
                        if (nums != 0)
                        {
                            headrow1 = sheet.CreateRow(startrow1);
                            if (mlset!=null&& mlset.Sheet == "1")
                            {
                                CreateRow(headrow1, CalColumnCount(13, mlset));
                            }
                            else
                            {
                                CreateRow(headrow1, CalColumnCount(15, mlset));
                            }

                            var headrow0cell1 = headrow1.GetCell(1);
                            headrow0cell1.CellStyle = Cell0Style;
                            headrow0cell1.SetCellValue("柜体");
                        }
                        else
                        {
                            // The cabinet section comes first in the group, so its '柜体' label goes
                            // into column 1 of the group's header row.
                            var headrow0cell1 = headrow0.GetCell(1);
                            headrow0cell1.CellStyle = Cell0Style;
                            headrow0cell1.SetCellValue("柜体");
                        }

                        // For each part, the branch depends on the two counters. When nothing has
                        // been written for the group yet, the part fills the header row; otherwise
                        // it gets its own new row. nums2 counts only the parts written in this
                        // section.
                        foreach (var o in cabinetpanellist)
                        {
                            // The names are stamped before any skip, so every part in the list
                            // carries them, whether written or not. The manual-cut section groups
                            // its rows by these names, so parts held back from here appear there
                            // under '柜体'.
                            o.SingleName = "柜体";
                            o.ComposeName = composegroup.Name;
                            // Models, functional hardware ('功能五金'), loft frames and parts with
                            // DrawerFace '1' are neither listed nor counted, so they take no row.
                            if ((o.Oclass == "model" || o.ObjType == "功能五金" || o.Oclass == "loftframe") || o.DrawerFace == "1")
                            {
                                continue;
                            }
                            if (o.VarList[2] != null && Convert.ToDouble(o.VarList[2].Value) != 18)
                            {
                                headsinglist.Add(o);
                                continue;
                            }
                            // The first part written for the compose group fills columns 2 onward
                            // of the header row, next to the group name and the section label.
                            if (nums == 0 && nums2 == 0)
                            {
                                var headrow0v3 = headrow0.GetCell(2);
                                headrow0v3.CellStyle = Cell0Style;
                                // Column 2 gets the thickness, parsed to float and formatted by
                                // DealWidthFloat. A null entry leaves the cell styled but empty.
                                if (o.VarList[2] != null)
                                {
                                    var lengthstr = o.VarList[2].Value;
                                    float length = Convert.ToSingle(lengthstr);
                                    headrow0v3.SetCellValue(DealWidthFloat(length));
                                }
                                var headrow0v4 = headrow0.GetCell(3);
                                headrow0v4.SetCellValue(o.Name);
                                headrow0v4.CellStyle = Cell0Style;
                                var headrow0v5 = headrow0.GetCell(4);
                                headrow0v5.CellStyle = Cell0Style;
                                var headrow0v6 = headrow0.GetCell(5);
                                headrow0v6.CellStyle = Cell0Style;
                                // Columns 4 and 5 take VarList[0] and VarList[1], which the
                                // manual-cut header titles '长度' and '宽度'.
                                if (o.VarList[0] != null)
                                {
                                    headrow0v5.SetCellValue(DealWidthFloat(o.VarList[0].Value));
                                }
                                if (o.VarList[1] != null)
                                {
                                    headrow0v6.SetCellValue(DealWidthFloat(o.VarList[1].Value));
                                }
                                // CreateCutSpecSheetCell may write extra columns after column 5
                                // and returns a column offset. Base material and colour land at 6
                                // and 7 plus that offset, so an offset of 2 puts them at 8 and 9.
                                int count = CreateCutSpecSheetCell(mlset, headrow0, Cell0Style, o);
                                var headrow0v7 = headrow0.GetCell(6 + count);
                                headrow0v7.CellStyle = Cell0Style;
                                var headrow0v8 = headrow0.GetCell(7 + count);
                                headrow0v8.CellStyle = Cell0Style;
                                // Base name and colour name come from the part's material; a null
                                // material leaves both cells styled but empty.
                                if (o.Material != null)
                                {
                                    headrow0v7.SetCellValue(o.Material.BaseName);
                                    headrow0v8.SetCellValue(o.Material.ColorName);
                                }

                                // SelectOutPut takes the running offset and returns the offset
                                // used for the three code columns, which start at 10 plus it. The
                                // row width from CalColumnCount must reach column 12 plus this
                                // offset for the cells fetched below.
                                count = SelectOutPut(headrow0, Cell0Style, count, mlset, o);
                                var headrow0v9 = headrow0.GetCell(10 + count);
                                headrow0v9.CellStyle = Cell0Style;
                                var headrow0v10 = headrow0.GetCell(11 + count);
                                headrow0v10.CellStyle = Cell0Style;
                                var headrow0v11 = headrow0.GetCell(12 + count);
                                headrow0v11.CellStyle = Cell0Style;
                                // Each code cell joins the scene's order code to the code with its
                                // hyphens removed: OrderCode 'X1' and Code '20-05' give 'X12005'.
                                // A null code writes an empty string, and a null CncCode leaves
                                // all three cells styled but empty.
                                if (o.CncCode != null)
                                {
                                    headrow0v9.SetCellValue(o.CncCode.Code != null ? scenebom.OrderCode + o.CncCode.Code.Replace("-", "") : "");
                                    headrow0v10.SetCellValue(o.CncCode.Code1 != null ? scenebom.OrderCode + o.CncCode.Code1.Replace("-", "") : "");
                                    headrow0v11.SetCellValue(o.CncCode.Code2 != null ? scenebom.OrderCode + o.CncCode.Code2.Replace("-", "") : "");
                                }
                            }
                            else if (nums2 == 0)
                            {
                                var nextrow = sheet.LastRowNum + 1;
                                if (mlset != null && mlset.Sheet == "1")
                                {
                                    CreateRow(headrow1, CalColumnCount(13, mlset));
                                }
                                else
                                {
                                    CreateRow(headrow1, CalColumnCount(15, mlset));
                                }
                                var headrow0v3 = headrow1.GetCell(2);
                                headrow0v3.CellStyle = Cell0Style;
                                if (o.VarList[2] != null)
                                {
                                    var lengthstr = o.VarList[2].Value;
                                    float length = Convert.ToSingle(lengthstr);
                                    headrow0v3.SetCellValue(DealWidthFloat(length));
                                }
                                var headrow0v4 = headrow1.GetCell(3);
                                headrow0v4.SetCellValue(o.Name);
                                headrow0v4.CellStyle = Cell0Style;
                                var headrow0v5 = headrow1.GetCell(4);
                                headrow0v5.CellStyle = Cell0Style;
                                var headrow0v6 = headrow1.GetCell(5);
                                headrow0v6.CellStyle = Cell0Style;
                                if (o.VarList[0] != null)
                                {
                                    headrow0v5.SetCellValue(DealWidthFloat(o.VarList[0].Value));
                                }
                                if (o.VarList[1] != null)
                                {
                                    headrow0v6.SetCellValue(DealWidthFloat(o.VarList[1].Value));
                                }
                                int count = CreateCutSpecSheetCell(mlset, headrow1, Cell0Style, o);
                                var headrow0v7 = headrow1.GetCell(6 + count);
                                headrow0v7.CellStyle = Cell0Style;
                                var headrow0v8 = headrow1.GetCell(7 + count);
                                headrow0v8.CellStyle = Cell0Style;
                                if (o.Material != null)
                                {
                                    headrow0v7.SetCellValue(o.Material.BaseName);
                                    headrow0v8.SetCellValue(o.Material.ColorName);
                                }

                                count = SelectOutPut(headrow1, Cell0Style, count, mlset, o);
                                var headrow0v9 = headrow1.GetCell(10 + count);
                                headrow0v9.CellStyle = Cell0Style;
                                var headrow0v10 = headrow1.GetCell(11 + count);
                                headrow0v10.CellStyle = Cell0Style;
                                var headrow0v11 = headrow1.GetCell(12 + count);
                                headrow0v11.CellStyle = Cell0Style;
                                if (o.CncCode != null)
                                {
                                    headrow0v9.SetCellValue(o.CncCode.Code != null ? scenebom.OrderCode + o.CncCode.Code.Replace("-", "") : "");
                                    headrow0v10.SetCellValue(o.CncCode.Code1 != null ? scenebom.OrderCode + o.CncCode.Code1.Replace("-", "") : "");
                                    headrow0v11.SetCellValue(o.CncCode.Code2 != null ? scenebom.OrderCode + o.CncCode.Code2.Replace("-", "") : "");
                                }
                            }
                            else
                            {
                                // Every later part of the group gets its own row at the bottom,
                                // prepared to the same width as the header row.
                                var nextrow = sheet.LastRowNum + 1;
                                var sheetRow = sheet.CreateRow(nextrow);
                                if (mlset != null && mlset.Sheet == "1")
                                {
                                    CreateRow(sheetRow, CalColumnCount(13, mlset));
                                }
                                else
                                {
                                    CreateRow(sheetRow, CalColumnCount(15, mlset));
                                }
                                // The fields below use the same column layout as the header-row
                                // case, written into the new row instead.
                                var headrow0v3 = sheetRow.GetCell(2);
                                headrow0v3.CellStyle = Cell0Style;
                                if (o.VarList[2] != null)
                                {
                                    var lengthstr = o.VarList[2].Value;
                                    float length = Convert.ToSingle(lengthstr);
                                    headrow0v3.SetCellValue(DealWidthFloat(length));
                                }
                                var headrow0v4 = sheetRow.GetCell(3);
                                headrow0v4.SetCellValue(o.Name);
                                headrow0v4.CellStyle = Cell0Style;
                                var headrow0v5 = sheetRow.GetCell(4);
                                headrow0v5.CellStyle = Cell0Style;
                                var headrow0v6 = sheetRow.GetCell(5);
                                headrow0v6.CellStyle = Cell0Style;
                                if (o.VarList[0] != null)
                                {
                                    headrow0v5.SetCellValue(DealWidthFloat(o.VarList[0].Value));
                                }
                                if (o.VarList[1] != null)
                                {
                                    headrow0v6.SetCellValue(DealWidthFloat(o.VarList[1].Value));
                                }
                                int count = CreateCutSpecSheetCell(mlset, sheetRow, Cell0Style, o);
                                var headrow0v7 = sheetRow.GetCell(6 + count);
                                headrow0v7.CellStyle = Cell0Style;
                                var headrow0v8 = sheetRow.GetCell(7 + count);
                                headrow0v8.CellStyle = Cell0Style;
                                if (o.Material != null)
                                {
                                    headrow0v7.SetCellValue(o.Material.BaseName);
                                    headrow0v8.SetCellValue(o.Material.ColorName);
                                }

                                count = SelectOutPut(sheetRow, Cell0Style, count, mlset, o);
                                var headrow0v9 = sheetRow.GetCell(10 + count);
                                headrow0v9.CellStyle = Cell0Style;
                                var headrow0v10 = sheetRow.GetCell(11 + count);
                                headrow0v10.CellStyle = Cell0Style;
                                var headrow0v11 = sheetRow.GetCell(12 + count);
                                headrow0v11.CellStyle = Cell0Style;
                                if (o.CncCode != null)
                                {
                                    headrow0v9.SetCellValue(o.CncCode.Code != null ? scenebom.OrderCode + o.CncCode.Code.Replace("-", "") : "");
                                    headrow0v10.SetCellValue(o.CncCode.Code1 != null ? scenebom.OrderCode + o.CncCode.Code1.Replace("-", "") : "");
                                    headrow0v11.SetCellValue(o.CncCode.Code2 != null ? scenebom.OrderCode + o.CncCode.Code2.Replace("-", "") : "");
                                }
                            }
                            // Both counters advance only for parts actually written. Skipped and
                            // held-back parts leave them unchanged, so the next written part still
                            // takes the header row if nothing has been written yet.
                            nums++;
                            nums2++;
                        }
                        // Merges column 1 from the group's header row down to the last row, so the
                        // '柜体' label spans all cabinet rows. startrow1 was LastRowNum + 1 right
                        // after the header row was created, so frontrowstartrow - 1 is the header
                        // row itself. Example: a header at row 4 gives a merge from row 4 to the
                        // last row.
                        var frontrow3 = sheet.LastRowNum;
                        sheet.AddMergedRegion(new CellRangeAddress(frontrowstartrow - 1, frontrow3, 1, 1));
                    }

                    // Each drawer single group is listed as its own section after the cabinets,
                    // labelled with the single group's name.
                    var drawsingle = composegroup.SingleGroupList.Where(a => a.GoodsType == "抽屉").ToList();


                    //抽屉
                    foreach (var sg in drawsingle)
                    {
                        // sgList holds only the parts with standard or missing thickness. It
                        // decides whether this drawer gets a label and a merge, while the loop
                        // below goes through all parts. The lambda indexes VarList[2] directly, so
                        // each part needs at least three entries.
                        List<OObject> sgList = sg.ObjectList.Where(a => a.VarList[2] == null || Convert.ToDouble(a.VarList[2].Value) == 18).ToList();
                        var startrow1 = sheet.LastRowNum + 1;
                        // If parts were already written in this group, the drawer label gets a new
                        // row at startrow1 and its merge starts there. Otherwise the label shares
                        // the header row and the merge starts at frontrow0.
                        var frontrowstartrow = nums != 0 ? startrow1 : frontrow0;
                        var nums2 = 0;
                        IRow headrow1 = null;
                        if (sgList.Count > 0)
                        {
                            // A new label row already holds the drawer name in column 1. The
                            // drawer's first part is written into that row by the nums2 == 0
                            // branch below, so the row is not created twice.
                            if (nums != 0)
                            {
                                headrow1 = sheet.CreateRow(startrow1);
                                if (mlset != null && mlset.Sheet == "1")
                                {
                                    CreateRow(headrow1, CalColumnCount(13, mlset));
                                }
                                else
                                {
                                    CreateRow(headrow1, CalColumnCount(15, mlset));
                                }
                                var headrow0cell1 = headrow1.GetCell(1);
                                headrow0cell1.CellStyle = Cell0Style;
                                headrow0cell1.SetCellValue(sg.Name);
                            }
                            else
                            {
                                var headrow0cell1 = headrow0.GetCell(1);
                                headrow0cell1.CellStyle = Cell0Style;
                                headrow0cell1.SetCellValue(sg.Name);
                            }
                        }
                        
                        // The loop goes through every part, not only sgList, so parts with other
                        // thicknesses reach the hand-off to headsinglist below.
                        foreach (var o in sg.ObjectList)
                        {
                            // As with cabinets, the names are stamped before any skip, so
                            // held-back parts are grouped under the drawer's name in the
                            // manual-cut list.
                            o.SingleName = sg.Name;
                            o.ComposeName = composegroup.Name;
                            // Models, functional hardware and loft frames are skipped here too;
                            // drawer faces are handled separately in the next check.
                            if (o.Oclass == "model" || o.ObjType == "功能五金" || o.Oclass == "loftframe")
                            {
                                continue;
                            }
                            // A drawer face is dropped only when the single group has a subtype
                            // that does not contain '平板'. With a null subtype, or a subtype
                            // containing '平板', the face is listed like any other part.
                            if (sg.SubType != null && !sg.SubType.Contains("平板") && o.DrawerFace == "1")
                            {
                                continue;
                            }
                            if (o.VarList[2] != null && Convert.ToDouble(o.VarList[2].Value) != 18)
                            {
                                headsinglist.Add(o);
                                continue;
                            }
                            // The drawer's first part goes into the group header row only when
                            // nothing at all has been written for this compose group. In that case
                            // the drawer name was placed there too.
                            if (nums == 0 && nums2 == 0)
                            {
                                var headrow0v3 = headrow0.GetCell(2);
                                headrow0v3.CellStyle = Cell0Style;
                                if (o.VarList[2] != null)
                                {
                                    var lengthstr = o.VarList[2].Value;
                                    float length = Convert.ToSingle(lengthstr);
                                    headrow0v3.SetCellValue(DealWidthFloat(length));
                                }
                                var headrow0v4 = headrow0.GetCell(3);
                                headrow0v4.SetCellValue(o.Name);
                                headrow0v4.CellStyle = Cell0Style;
                                var headrow0v5 = headrow0.GetCell(4);
                                headrow0v5.CellStyle = Cell0Style;
                                var headrow0v6 = headrow0.GetCell(5);
                                headrow0v6.CellStyle = Cell0Style;
                                if (o.VarList[0] != null)
                                {
                                    headrow0v5.SetCellValue(DealWidthFloat(o.VarList[0].Value));
                                }
                                if (o.VarList[1] != null)
                                {
                                    headrow0v6.SetCellValue(DealWidthFloat(o.VarList[1].Value));
                                }
                                int count = CreateCutSpecSheetCell(mlset, headrow0, Cell0Style, o);
                                var headrow0v7 = headrow0.GetCell(6 + count);
                                headrow0v7.CellStyle = Cell0Style;
                                var headrow0v8 = headrow0.GetCell(7 + count);
                                headrow0v8.CellStyle = Cell0Style;
                                if (o.Material != null)
                                {
                                    headrow0v7.SetCellValue(o.Material.BaseName);
                                    headrow0v8.SetCellValue(o.Material.ColorName);
                                }

                                count = SelectOutPut(headrow0, Cell0Style, count, mlset, o);
                                var headrow0v9 = headrow0.GetCell(10 + count);
                                headrow0v9.CellStyle = Cell0Style;
                                var headrow0v10 = headrow0.GetCell(11 + count);
                                headrow0v10.CellStyle = Cell0Style;
                                var headrow0v11 = headrow0.GetCell(12 + count);
                                headrow0v11.CellStyle = Cell0Style;
                                if (o.CncCode != null)
                                {
                                    headrow0v9.SetCellValue(o.CncCode.Code != null ? scenebom.OrderCode + o.CncCode.Code.Replace("-", "") : "");
                                    headrow0v10.SetCellValue(o.CncCode.Code1 != null ? scenebom.OrderCode + o.CncCode.Code1.Replace("-", "") : "");
                                    headrow0v11.SetCellValue(o.CncCode.Code2 != null ? scenebom.OrderCode + o.CncCode.Code2.Replace("-", "") : "");
                                }
                            }
                            else if (nums2 == 0)
                            {
                                var headrow2 = sheet.LastRowNum + 1;
                                // When the group already has rows, the drawer's first part fills
                                // the label row created above instead of adding a new one.
                                var headrow0v3 = headrow1.GetCell(2);
                                headrow0v3.CellStyle = Cell0Style;
                                if (o.VarList[2] != null)
                                {
                                    var lengthstr = o.VarList[2].Value;
                                    float length = Convert.ToSingle(lengthstr);
                                    headrow0v3.SetCellValue(DealWidthFloat(length));
                                }
                                var headrow0v4 = headrow1.GetCell(3);
                                headrow0v4.SetCellValue(o.Name);
                                headrow0v4.CellStyle = Cell0Style;
                                var headrow0v5 = headrow1.GetCell(4);
                                headrow0v5.CellStyle = Cell0Style;
                                var headrow0v6 = headrow1.GetCell(5);
                                headrow0v6.CellStyle = Cell0Style;
                                if (o.VarList[0] != null)
                                {
                                    headrow0v5.SetCellValue(DealWidthFloat(o.VarList[0].Value));
                                }
                                if (o.VarList[1] != null)
                                {
                                    headrow0v6.SetCellValue(DealWidthFloat(o.VarList[1].Value));
                                }
                                int count = CreateCutSpecSheetCell(mlset, headrow1, Cell0Style, o);
                                var headrow0v7 = headrow1.GetCell(6 + count);
                                headrow0v7.CellStyle = Cell0Style;
                                var headrow0v8 = headrow1.GetCell(7 + count);
                                headrow0v8.CellStyle = Cell0Style;
                                if (o.Material != null)
                                {
                                    headrow0v7.SetCellValue(o.Material.BaseName);
                                    headrow0v8.SetCellValue(o.Material.ColorName);
                                }

                                count = SelectOutPut(headrow1, Cell0Style, count, mlset, o);
                                var headrow0v9 = headrow1.GetCell(10 + count);
                                headrow0v9.CellStyle = Cell0Style;
                                var headrow0v10 = headrow1.GetCell(11 + count);
                                headrow0v10.CellStyle = Cell0Style;
                                var headrow0v11 = headrow1.GetCell(12 + count);
                                headrow0v11.CellStyle = Cell0Style;
                                if (o.CncCode != null)
                                {
                                    headrow0v9.SetCellValue(o.CncCode.Code != null ? scenebom.OrderCode + o.CncCode.Code.Replace("-", "") : "");
                                    headrow0v10.SetCellValue(o.CncCode.Code1 != null ? scenebom.OrderCode + o.CncCode.Code1.Replace("-", "") : "");
                                    headrow0v11.SetCellValue(o.CncCode.Code2 != null ? scenebom.OrderCode + o.CncCode.Code2.Replace("-", "") : "");
                                }
                            }
                            else
                            {
                                // Each remaining drawer part takes a new row at the bottom.
                                var headrow3 = sheet.LastRowNum + 1;
                                var sheetRow = sheet.CreateRow(headrow3);
                                if (mlset != null && mlset.Sheet == "1")
                                {
                                    CreateRow(sheetRow, CalColumnCount(13, mlset));
                                }
                                else
                                {
                                    CreateRow(sheetRow, CalColumnCount(15, mlset));
                                }
                                var headrow0v3 = sheetRow.GetCell(2);
                                headrow0v3.CellStyle = Cell0Style;
                                if (o.VarList[2] != null)
                                {
                                    var lengthstr = o.VarList[2].Value;
                                    float length = Convert.ToSingle(lengthstr);
                                    headrow0v3.SetCellValue(DealWidthFloat(length));
                                }
                                var headrow0v4 = sheetRow.GetCell(3);
                                headrow0v4.SetCellValue(o.Name);
                                headrow0v4.CellStyle = Cell0Style;
                                var headrow0v5 = sheetRow.GetCell(4);
                                headrow0v5.CellStyle = Cell0Style;
                                var headrow0v6 = sheetRow.GetCell(5);
                                headrow0v6.CellStyle = Cell0Style;
                                if (o.VarList[0] != null)
                                {
                                    headrow0v5.SetCellValue(DealWidthFloat(o.VarList[0].Value));
                                }
                                if (o.VarList[1] != null)
                                {
                                    headrow0v6.SetCellValue(DealWidthFloat(o.VarList[1].Value));
                                }
                                int count = CreateCutSpecSheetCell(mlset, sheetRow, Cell0Style, o);
                                var headrow0v7 = sheetRow.GetCell(6 + count);
                                headrow0v7.CellStyle = Cell0Style;
                                var headrow0v8 = sheetRow.GetCell(7 + count);
                                headrow0v8.CellStyle = Cell0Style;
                                if (o.Material != null)
                                {
                                    headrow0v7.SetCellValue(o.Material.BaseName);
                                    headrow0v8.SetCellValue(o.Material.ColorName);
                                }

                                count = SelectOutPut(sheetRow, Cell0Style, count, mlset, o);
                                var headrow0v9 = sheetRow.GetCell(10 + count);
                                headrow0v9.CellStyle = Cell0Style;
                                var headrow0v10 = sheetRow.GetCell(11 + count);
                                headrow0v10.CellStyle = Cell0Style;
                                var headrow0v11 = sheetRow.GetCell(12 + count);
                                headrow0v11.CellStyle = Cell0Style;
                                if (o.CncCode != null)
                                {
                                    headrow0v9.SetCellValue(o.CncCode.Code != null ? scenebom.OrderCode + o.CncCode.Code.Replace("-", "") : "");
                                    headrow0v10.SetCellValue(o.CncCode.Code1 != null ? scenebom.OrderCode + o.CncCode.Code1.Replace("-", "") : "");
                                    headrow0v11.SetCellValue(o.CncCode.Code2 != null ? scenebom.OrderCode + o.CncCode.Code2.Replace("-", "") : "");
                                }
                            }
                            nums++;
                            nums2++;
                        }
                        // Merges column 1 from the drawer's label row to the last row written.
                        // Example: a label on row 9 with parts on rows 9 to 11 merges rows 9 to
                        // 11.
                        if (sgList.Count > 0)
                        {
                            var frontrow3 = sheet.LastRowNum;
                            sheet.AddMergedRegion(new CellRangeAddress(frontrowstartrow, frontrow3, 1, 1));
                        }
                    }
                    // Wine-rack ('酒格架') single groups come next, each as its own labelled section,
                    // built the same way as drawers.
                    var jgjsingle = composegroup.SingleGroupList.Where(a => a.GoodsType == "酒格架").ToList();
                    //酒格架

                    foreach (var sg in jgjsingle)
                    {
                        // Uses the same standard-thickness filter as for drawers, which decides
                        // whether this section gets a label row and a closing merge.
                        List<OObject> sgList = sg.ObjectList.Where(a => a.VarList[2] == null || Convert.ToDouble(a.VarList[2].Value) == 18).ToList();
                        var startrow1 = sheet.LastRowNum + 1;
                        var frontrowstartrow = nums != 0 ? startrow1 : frontrow0;
                        var nums2 = 0;
                        IRow headrow1 = null;
                        if (sgList.Count > 0)
                        {
                            if (nums != 0)
                            {
                                headrow1 = sheet.CreateRow(startrow1);
                                if (mlset != null && mlset.Sheet == "1")
                                {
                                    CreateRow(headrow1, CalColumnCount(13, mlset));
                                }
                                else
                                {
                                    CreateRow(headrow1, CalColumnCount(15, mlset));
                                }
                                var headrow0cell1 = headrow1.GetCell(1);
                                headrow0cell1.CellStyle = Cell0Style;
                                headrow0cell1.SetCellValue(sg.Name);
                            }
                            else
                            {
                                var headrow0cell1 = headrow0.GetCell(1);
                                headrow0cell1.CellStyle = Cell0Style;
                                headrow0cell1.SetCellValue(sg.Name);
                            }
                        }
                       
                        // Unlike cabinets and drawers, wine-rack parts are not filtered by class,
                        // hardware type or drawer face. Every part is either written here or
                        // handed off by thickness.
                        foreach (var o in sg.ObjectList)
                        {
                            o.SingleName = sg.Name;
                            o.ComposeName = composegroup.Name;
                            // Wine-rack parts with a thickness other than 18 go to the manual-cut
                            // list under the rack's single group name.
                            if (o.VarList[2] != null && Convert.ToDouble(o.VarList[2].Value) != 18)
                            {
                                headsinglist.Add(o);
                                continue;
                            }
                            // The first part fills the compose group's header row only if nothing
                            // has been written for the group yet.
                            if (nums == 0 && nums2 == 0)
                            {
                                var headrow0v3 = headrow0.GetCell(2);
                                headrow0v3.CellStyle = Cell0Style;
                                if (o.VarList[2] != null)
                                {
                                    var lengthstr = o.VarList[2].Value;
                                    float length = Convert.ToSingle(lengthstr);
                                    headrow0v3.SetCellValue(DealWidthFloat(length));
                                }
                                var headrow0v4 = headrow0.GetCell(3);
                                headrow0v4.SetCellValue(o.Name);
                                headrow0v4.CellStyle = Cell0Style;
                                var headrow0v5 = headrow0.GetCell(4);
                                headrow0v5.CellStyle = Cell0Style;
                                var headrow0v6 = headrow0.GetCell(5);
                                headrow0v6.CellStyle = Cell0Style;
                                if (o.VarList[0] != null)
                                {
                                    headrow0v5.SetCellValue(DealWidthFloat(o.VarList[0].Value));
                                }
                                if (o.VarList[1] != null)
                                {
                                    headrow0v6.SetCellValue(DealWidthFloat(o.VarList[1].Value));
                                }
                                int count = CreateCutSpecSheetCell(mlset, headrow0, Cell0Style, o);
                                var headrow0v7 = headrow0.GetCell(6 + count);
                                headrow0v7.CellStyle = Cell0Style;
                                var headrow0v8 = headrow0.GetCell(7 + count);
                                headrow0v8.CellStyle = Cell0Style;
                                if (o.Material != null)
                                {
                                    headrow0v7.SetCellValue(o.Material.BaseName);
                                    headrow0v8.SetCellValue(o.Material.ColorName);
                                }

                                count = SelectOutPut(headrow0, Cell0Style, count, mlset, o);
                                var headrow0v9 = headrow0.GetCell(10 + count);
                                headrow0v9.CellStyle = Cell0Style;
                                var headrow0v10 = headrow0.GetCell(11 + count);
                                headrow0v10.CellStyle = Cell0Style;
                                var headrow0v11 = headrow0.GetCell(12 + count);
                                headrow0v11.CellStyle = Cell0Style;
                                if (o.CncCode != null)
                                {
                                    headrow0v9.SetCellValue(o.CncCode.Code != null ? scenebom.OrderCode + o.CncCode.Code.Replace("-", "") : "");
                                    headrow0v10.SetCellValue(o.CncCode.Code1 != null ? scenebom.OrderCode + o.CncCode.Code1.Replace("-", "") : "");
                                    headrow0v11.SetCellValue(o.CncCode.Code2 != null ? scenebom.OrderCode + o.CncCode.Code2.Replace("-", "") : "");
                                }
                            }
                            else if (nums2 == 0)
                            {
                                var headrow3 = sheet.LastRowNum + 1;
                                // The first wine-rack part after earlier rows fills the label row
                                // created for this single group.
                                var headrow0v3 = headrow1.GetCell(2);
                                headrow0v3.CellStyle = Cell0Style;
                                if (o.VarList[2] != null)
                                {
                                    var lengthstr = o.VarList[2].Value;
                                    float length = Convert.ToSingle(lengthstr);
                                    headrow0v3.SetCellValue(DealWidthFloat(length));
                                }
                                var headrow0v4 = headrow1.GetCell(3);
                                headrow0v4.SetCellValue(o.Name);
                                headrow0v4.CellStyle = Cell0Style;
                                var headrow0v5 = headrow1.GetCell(4);
                                headrow0v5.CellStyle = Cell0Style;
                                var headrow0v6 = headrow1.GetCell(5);
                                headrow0v6.CellStyle = Cell0Style;
                                if (o.VarList[0] != null)
                                {
                                    headrow0v5.SetCellValue(DealWidthFloat(o.VarList[0].Value));
                                }
                                if (o.VarList[1] != null)
                                {
                                    headrow0v6.SetCellValue(DealWidthFloat(o.VarList[1].Value));
                                }
                                int count = CreateCutSpecSheetCell(mlset, headrow1, Cell0Style, o);
                                var headrow0v7 = headrow1.GetCell(6 + count);
                                headrow0v7.CellStyle = Cell0Style;
                                var headrow0v8 = headrow1.GetCell(7 + count);
                                headrow0v8.CellStyle = Cell0Style;
                                if (o.Material != null)
                                {
                                    headrow0v7.SetCellValue(o.Material.BaseName);
                                    headrow0v8.SetCellValue(o.Material.ColorName);
                                }

                                count = SelectOutPut(headrow1, Cell0Style, count, mlset, o);
                                var headrow0v9 = headrow1.GetCell(10 + count);
                                headrow0v9.CellStyle = Cell0Style;
                                var headrow0v10 = headrow1.GetCell(11 + count);
                                headrow0v10.CellStyle = Cell0Style;
                                var headrow0v11 = headrow1.GetCell(12 + count);
                                headrow0v11.CellStyle = Cell0Style;
                                if (o.CncCode != null)
                                {
                                    headrow0v9.SetCellValue(o.CncCode.Code != null ? scenebom.OrderCode + o.CncCode.Code.Replace("-", "") : "");
                                    headrow0v10.SetCellValue(o.CncCode.Code1 != null ? scenebom.OrderCode + o.CncCode.Code1.Replace("-", "") : "");
                                    headrow0v11.SetCellValue(o.CncCode.Code2 != null ? scenebom.OrderCode + o.CncCode.Code2.Replace("-", "") : "");
                                }
                            }
                            else
                            {
                                // Each later wine-rack part gets a new row at the bottom.
                                var headrow3 = sheet.LastRowNum + 1;
                                var sheetRow = sheet.CreateRow(headrow3);
                                if (mlset != null && mlset.Sheet == "1")
                                {
                                    CreateRow(sheetRow, CalColumnCount(13, mlset));
                                }
                                else
                                {
                                    CreateRow(sheetRow, CalColumnCount(15, mlset));
                                }
                                var headrow0v3 = sheetRow.GetCell(2);
                                headrow0v3.CellStyle = Cell0Style;
                                if (o.VarList[2] != null)
                                {
                                    var lengthstr = o.VarList[2].Value;
                                    float length = Convert.ToSingle(lengthstr);
                                    headrow0v3.SetCellValue(DealWidthFloat(length));
                                }
                                var headrow0v4 = sheetRow.GetCell(3);
                                headrow0v4.SetCellValue(o.Name);
                                headrow0v4.CellStyle = Cell0Style;
                                var headrow0v5 = sheetRow.GetCell(4);
                                headrow0v5.CellStyle = Cell0Style;
                                var headrow0v6 = sheetRow.GetCell(5);
                                headrow0v6.CellStyle = Cell0Style;
                                if (o.VarList[0] != null)
                                {
                                    headrow0v5.SetCellValue(DealWidthFloat(o.VarList[0].Value));
                                }
                                if (o.VarList[1] != null)
                                {
                                    headrow0v6.SetCellValue(DealWidthFloat(o.VarList[1].Value));
                                }
                                int count = CreateCutSpecSheetCell(mlset, sheetRow, Cell0Style, o);
                                var headrow0v7 = sheetRow.GetCell(6 + count);
                                headrow0v7.CellStyle = Cell0Style;
                                var headrow0v8 = sheetRow.GetCell(7 + count);
                                headrow0v8.CellStyle = Cell0Style;
                                if (o.Material != null)
                                {
                                    headrow0v7.SetCellValue(o.Material.BaseName);
                                    headrow0v8.SetCellValue(o.Material.ColorName);
                                }

                                count = SelectOutPut(sheetRow, Cell0Style, count, mlset, o);
                                var headrow0v9 = sheetRow.GetCell(10 + count);
                                headrow0v9.CellStyle = Cell0Style;
                                var headrow0v10 = sheetRow.GetCell(11 + count);
                                headrow0v10.CellStyle = Cell0Style;
                                var headrow0v11 = sheetRow.GetCell(12 + count);
                                headrow0v11.CellStyle = Cell0Style;
                                if (o.CncCode != null)
                                {
                                    headrow0v9.SetCellValue(o.CncCode.Code != null ? scenebom.OrderCode + o.CncCode.Code.Replace("-", "") : "");
                                    headrow0v10.SetCellValue(o.CncCode.Code1 != null ? scenebom.OrderCode + o.CncCode.Code1.Replace("-", "") : "");
                                    headrow0v11.SetCellValue(o.CncCode.Code2 != null ? scenebom.OrderCode + o.CncCode.Code2.Replace("-", "") : "");
                                }
                            }
                            nums++;
                            nums2++;
                        }
                        // Merges column 1 over the wine-rack section, from its label row to the
                        // last row.
                        if (sgList.Count > 0)
                        {
                            var frontrow3 = sheet.LastRowNum;
                            sheet.AddMergedRegion(new CellRangeAddress(frontrowstartrow, frontrow3, 1, 1));
                        }
                    }
                    // Closes the compose group by merging column 0 from its header row to the last
                    // row, so the group name spans all its cabinet, drawer and wine-rack rows.
                    // Example: header row 5 and last row 12 give a merge of rows 5 to 12.
                    var frontrow1 = sheet.LastRowNum;
                    sheet.AddMergedRegion(new CellRangeAddress(frontrow0, frontrow1, 0, 0));
                }
            }
            catch (Exception)
            {
            }

            #region 创建人工开料明细
            // The manual-cut listing is built outside the try block, so exceptions here reach the
            // caller. It is written only when at least one part was held back by thickness.
            if (headsinglist.Count > 0)
            {
                // Two blank rows, merged across the full width, separate this listing from the
                // rows above.
                var headrow0 = sheet.LastRowNum + 1;
                var headrow = sheet.CreateRow(headrow0);
                if (mlset != null && mlset.Sheet == "1")
                {
                    CreateRow(headrow, CalColumnCount(13, mlset));
                }
                else
                {
                    CreateRow(headrow, CalColumnCount(15, mlset));
                }
                var headrow1 = sheet.LastRowNum + 1;
                var headrow11 = sheet.CreateRow(headrow1);
                if (mlset != null && mlset.Sheet == "1")
                {
                    
                    CreateRow(headrow11, CalColumnCount(13, mlset));
                    // The merge spans column 0 to the column count minus one; for example, 13
                    // columns merge columns 0 to 12.
                    sheet.AddMergedRegion(new CellRangeAddress(headrow0, headrow1, 0, CalColumnCount(13, mlset) - 1));
                }
                else
                {
                    
                    CreateRow(headrow11, CalColumnCount(15, mlset));
                    sheet.AddMergedRegion(new CellRangeAddress(headrow0, headrow1, 0, CalColumnCount(15, mlset) - 1));
                }
                // A second pair of rows, also merged across the full width, holds the title
                // '人工开料清单' in its first cell.
                var newrow0 = sheet.LastRowNum + 1;
                var newrow = sheet.CreateRow(newrow0);
                if (mlset != null && mlset.Sheet == "1")
                {
                    CreateRow(newrow, CalColumnCount(13, mlset));
                }
                else
                {
                    CreateRow(newrow, CalColumnCount(15, mlset));
                }
                var newrow1 = sheet.LastRowNum + 1;
                var newrow11 = sheet.CreateRow(newrow1);
                if (mlset != null && mlset.Sheet == "1")
                {
                    CreateRow(newrow11, CalColumnCount(13, mlset));
                    sheet.AddMergedRegion(new CellRangeAddress(newrow0, newrow1, 0, CalColumnCount(13, mlset) - 1));
                }
                else
                {
                    CreateRow(newrow11, CalColumnCount(15, mlset));
                    sheet.AddMergedRegion(new CellRangeAddress(newrow0, newrow1, 0, CalColumnCount(15, mlset) - 1));
                }
                var namerow0 = newrow.GetCell(0);
                namerow0.CellStyle = Cell0Style;
                namerow0.SetCellValue("人工开料清单");

                // Two header rows follow. Single-level headings are merged down across both rows.
                // Grouped headings sit in the first row, merged across two columns, with '长度' and
                // '宽度' below them in the second row.
                var row2 = sheet.LastRowNum + 1;
                var headfirstrow = sheet.CreateRow(row2);
                if (mlset != null && mlset.Sheet == "1")
                {
                    CreateRow(headfirstrow, CalColumnCount(13, mlset));
                }
                else
                {
                    CreateRow(headfirstrow, CalColumnCount(15, mlset));
                }
                var row3 = sheet.LastRowNum + 1;
                var headsecondrow = sheet.CreateRow(row3);
                if (mlset != null && mlset.Sheet == "1")
                {
                    CreateRow(headsecondrow, CalColumnCount(13, mlset));
                }
                else
                {
                    CreateRow(headsecondrow, CalColumnCount(15, mlset));
                }

                var cell0 = headfirstrow.GetCell(0);
                cell0.CellStyle = Cell0Style;
                // SetColumnWidth uses units of 1/256 of a character, so 60 * 64 = 3840 makes the
                // column 15 characters wide. Widths apply to the whole column, including the rows
                // written in the first phase.
                headfirstrow.Sheet.SetColumnWidth(0, 60 * 64);
                headfirstrow.Sheet.AddMergedRegion(new CellRangeAddress(row2, row3, 0, 0));
                cell0.SetCellValue("柜体");

                var cell1 = headfirstrow.GetCell(1);
                headfirstrow.Sheet.SetColumnWidth(1, 60 * 64);
                headfirstrow.Sheet.AddMergedRegion(new CellRangeAddress(row2, row3, 1, 1));
                cell1.CellStyle = Cell0Style;
                cell1.SetCellValue("组件名称");

                var cell2 = headfirstrow.GetCell(2);
                headfirstrow.Sheet.AddMergedRegion(new CellRangeAddress(row2, row3, 2, 2));
                // 32 * 64 = 2048, which makes the thickness column 8 characters wide.
                headfirstrow.Sheet.SetColumnWidth(2, 32 * 64);
                cell2.CellStyle = Cell0Style;
                cell2.SetCellValue("厚度");

                var cell3 = headfirstrow.GetCell(3);
                // 80 * 64 = 5120, which gives the part-name column 20 characters.
                headfirstrow.Sheet.SetColumnWidth(3, 80 * 64);
                headfirstrow.Sheet.AddMergedRegion(new CellRangeAddress(row2, row3, 3, 3));
                cell3.SetCellValue("部件名称");
                cell3.CellStyle = Cell0Style;
                var cell3_0 = headfirstrow.GetCell(4);
                cell3_0.SetCellValue("成品尺寸");
                cell3_0.CellStyle = Cell0Style;
                // '成品尺寸' spans columns 4 and 5 in the first header row, above '长度' and '宽度' in the
                // second. These match the VarList[0] and VarList[1] cells in the data rows.
                headfirstrow.Sheet.AddMergedRegion(new CellRangeAddress(row2, row2, 4, 5));
                var cell3_00 = headsecondrow.GetCell(4);
                headsecondrow.Sheet.SetColumnWidth(4, 48 * 64);
                cell3_00.CellStyle = Cell0Style;
                cell3_00.SetCellValue("长度");
                var cell3_01 = headsecondrow.GetCell(5);
                headsecondrow.Sheet.SetColumnWidth(5, 48 * 64);
                cell3_01.CellStyle = Cell0Style;
                cell3_01.SetCellValue("宽度");
                // h is the header's running column shift, doing the job that count does in the
                // data rows. It is 2 when cut-size columns are present, and drops by one for each
                // hidden output column.
                int h = 0;
                // Only Sheet '2' adds the '开料尺寸' pair at columns 6 and 7, which moves every later
                // column right by two.
                if (mlset != null && mlset.Sheet == "2")
                {
                    var cell3_03 = headfirstrow.GetCell(6);
                    cell3_03.SetCellValue("开料尺寸");
                    cell3_03.CellStyle = Cell0Style;
                    headfirstrow.Sheet.AddMergedRegion(new CellRangeAddress(row2, row2, 6, 7));
                    var cell3_04 = headsecondrow.GetCell(6);
                    headsecondrow.Sheet.SetColumnWidth(6, 48 * 64);
                    cell3_04.CellStyle = Cell0Style;
                    cell3_04.SetCellValue("长度");
                    var cell3_05 = headsecondrow.GetCell(7);
                    headsecondrow.Sheet.SetColumnWidth(7, 48 * 64);
                    cell3_05.CellStyle = Cell0Style;
                    cell3_05.SetCellValue("宽度");
                    h = 2;
                }
                // Base material and colour sit at 6 + h and 7 + h, for example at 8 and 9 when
                // Sheet is '2'.
                var cell4 = headfirstrow.GetCell(6 + h);
                headfirstrow.Sheet.SetColumnWidth(6 + h, 48 * 64);
                headfirstrow.Sheet.AddMergedRegion(new CellRangeAddress(row2, row3, 6 + h, 6 + h));
                cell4.CellStyle = Cell0Style;
                cell4.SetCellValue("基材");

                var cell5 = headfirstrow.GetCell(7 + h);
                headfirstrow.Sheet.SetColumnWidth(7 + h, 48 * 64);
                headfirstrow.Sheet.AddMergedRegion(new CellRangeAddress(row2, row3, 7 + h, 7 + h));
                cell5.CellStyle = Cell0Style;
                cell5.SetCellValue("花色");

                // When OutPut has exactly two Vars and the second is '0', the quantity column is
                // left out and h drops by one, so the later columns close the gap. With any other
                // number of Vars, the column is shown.
                if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2 && mlset.OutPut.Vars[1].Value == "0")
                {
                    h--;
                }
                else
                {
                    var cell6 = headfirstrow.GetCell(8 + h);
                    // 36 * 64 = 2304, a column 9 characters wide.
                    headfirstrow.Sheet.SetColumnWidth(8 + h, 36 * 64);
                    headfirstrow.Sheet.AddMergedRegion(new CellRangeAddress(row2, row3, 8 + h, 8 + h));
                    cell6.CellStyle = Cell0Style;
                    cell6.SetCellValue("数量");
                }

                // The first Var being '0' removes the board-type column in the same way. Trace:
                // Sheet '2' with both Vars '0' takes h from 2 to 0, so '板件编号' lands at column 10.
                // With both Vars '1', it lands at 12 and the last code column at 14, the fifteenth
                // column.
                if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2 && mlset.OutPut.Vars[0].Value == "0")
                {
                    h--;
                }
                else
                {
                    var cell7 = headfirstrow.GetCell(9 + h);
                    headfirstrow.Sheet.SetColumnWidth(9 + h, 60 * 64);
                    headfirstrow.Sheet.AddMergedRegion(new CellRangeAddress(row2, row3, 9 + h, 9 + h));
                    cell7.CellStyle = Cell0Style;
                    cell7.SetCellValue("板件类型");

                }

                // 72 * 64 = 4608, or 18 characters, for the number column and both barcode
                // columns.
                var cell9 = headfirstrow.GetCell(10 + h);
                headfirstrow.Sheet.SetColumnWidth(10 + h, 72 * 64);
                headfirstrow.Sheet.AddMergedRegion(new CellRangeAddress(row2, row3, 10 + h, 10 + h));
                cell9.CellStyle = Cell0Style;
                cell9.SetCellValue("板件编号");

                var cell8 = headfirstrow.GetCell(11 + h);
                headfirstrow.Sheet.SetColumnWidth(11 + h, 72 * 64);
                headfirstrow.Sheet.AddMergedRegion(new CellRangeAddress(row2, row3, 11 + h, 11 + h));
                cell8.CellStyle = Cell0Style;
                cell8.SetCellValue("正面条码");

                var cell10 = headfirstrow.GetCell(12 + h);
                headfirstrow.Sheet.SetColumnWidth(12 + h, 72 * 64);
                headfirstrow.Sheet.AddMergedRegion(new CellRangeAddress(row2, row3, 12 + h, 12 + h));
                cell10.CellStyle = Cell0Style;
                cell10.SetCellValue("反面条码");

                // Distinct keeps the order in which compose names first appear in headsinglist,
                // which follows the order the groups were processed above.
                var ccname = headsinglist.Select(a => a.ComposeName).Distinct().ToList();
                // Sorting compares the thickness strings, not their numbers, so '25' comes before
                // '5'. Every entry has a non-null VarList[2], so the key selector always finds a
                // value. This sorted list sets the order of single names and of rows within each
                // name.
                var headsinglistorder = headsinglist.OrderBy(a => a.VarList[2].Value).ToList();
                foreach (var cname in ccname)
                {
                    // Each compose name opens a new block on a new row, with the name in column 0.
                    // The block's first part shares this row.
                    var fingrow = sheet.LastRowNum + 1;
                    //创建开料信息标题明细
                    var headrow2 = sheet.CreateRow(fingrow);
                    if (mlset != null && mlset.Sheet == "1")
                    {
                        CreateRow(headrow2, CalColumnCount(13, mlset));
                    }
                    else
                    {
                        CreateRow(headrow2, CalColumnCount(15, mlset));
                    }
                    var Cellhead = headrow2.GetCell(0);
                    Cellhead.CellStyle = Cell0Style;
                    Cellhead.SetCellValue(cname);
                    var frontrow0 = fingrow;
                    // nums counts the parts written in this compose block and, as in the first
                    // phase, sends the first part into the block's header row.
                    var nums = 0;
                    // Lists the single names for this compose block, in the order they first
                    // appear in the thickness-sorted list.
                    var sanemnamesinglist = headsinglistorder.Where(a => a.ComposeName == cname).Select(a => a.SingleName).Distinct().ToList();
                    foreach (var sname in sanemnamesinglist)
                    {
                        // frontrow2 is where the single name is written and where its column-1
                        // merge starts. For the first name it is the block's header row, since
                        // LastRowNum still points there; for later names it is the row created for
                        // that name.
                        var frontrow1 = sheet.LastRowNum + 1;
                        var frontrow2 = sheet.LastRowNum;
                        var nums2 = 0;

                        IRow headrow3 = null;
                        if (nums != 0)
                        {
                            headrow3 = sheet.CreateRow(frontrow1);
                            frontrow2 = frontrow1;
                            if (mlset != null && mlset.Sheet == "1")
                            {
                                CreateRow(headrow3, CalColumnCount(13, mlset));
                            }
                            else
                            {
                                CreateRow(headrow3, CalColumnCount(15, mlset));
                            }
                            var Cellhead2 = headrow3.GetCell(1);
                            Cellhead2.CellStyle = Cell0Style;
                            Cellhead2.SetCellValue(sname);
                        }
                        else
                        {
                            var Cellhead2 = headrow2.GetCell(1);
                            Cellhead2.CellStyle = Cell0Style;
                            Cellhead2.SetCellValue(sname);
                        }

                        // Parts are matched on both names, so two sections with the same single
                        // name in one compose group are listed together here.
                        var singlist = headsinglistorder.Where(a => a.ComposeName == cname && a.SingleName == sname).ToList();

                        foreach (var o in singlist)
                        {
                            // The first part of the whole block fills the header row next to the
                            // compose and single names. Thickness is always present here, because
                            // only parts with a non-null VarList[2] were collected.
                            if (nums == 0 && nums2 == 0)
                            {
                                var headrow2v3 = headrow2.GetCell(2);
                                headrow2v3.CellStyle = Cell0Style;
                                if (o.VarList[2] != null)
                                {
                                    var lengthstr = o.VarList[2].Value;
                                    float length = Convert.ToSingle(lengthstr);
                                    headrow2v3.SetCellValue(DealWidthFloat(length));
                                }
                                var headrow2v4 = headrow2.GetCell(3);
                                headrow2v4.SetCellValue(o.Name);
                                headrow2v4.CellStyle = Cell0Style;
                                var headrow2v5 = headrow2.GetCell(4);
                                headrow2v5.CellStyle = Cell0Style;
                                var headrow2v6 = headrow2.GetCell(5);
                                headrow2v6.CellStyle = Cell0Style;
                                if (o.VarList[0] != null)
                                {
                                    headrow2v5.SetCellValue(DealWidthFloat(o.VarList[0].Value));
                                }
                                if (o.VarList[1] != null)
                                {
                                    headrow2v6.SetCellValue(DealWidthFloat(o.VarList[1].Value));
                                }
                                // The offset returned here places the base material and colour
                                // columns, keeping the data under the headings laid out with h.
                                int count = CreateCutSpecSheetCell(mlset, headrow2, Cell0Style, o);
                                var headrow2v7 = headrow2.GetCell(6 + count);
                                headrow2v7.CellStyle = Cell0Style;
                                var headrow2v8 = headrow2.GetCell(7 + count);
                                headrow2v8.CellStyle = Cell0Style;
                                if (o.Material != null)
                                {
                                    headrow2v7.SetCellValue(o.Material.BaseName);
                                    headrow2v8.SetCellValue(o.Material.ColorName);
                                }
                                count = SelectOutPut(headrow2, Cell0Style, count, mlset, o);
                                var headrow2v9 = headrow2.GetCell(10 + count);
                                headrow2v9.CellStyle = Cell0Style;
                                var headrow2v10 = headrow2.GetCell(11 + count);
                                headrow2v10.CellStyle = Cell0Style;
                                var headrow2v11 = headrow2.GetCell(12 + count);
                                headrow2v11.CellStyle = Cell0Style;
                                if (o.CncCode != null)
                                {
                                    headrow2v9.SetCellValue(o.CncCode.Code != null ? scenebom.OrderCode + o.CncCode.Code.Replace("-", "") : "");
                                    headrow2v10.SetCellValue(o.CncCode.Code1 != null ? scenebom.OrderCode + o.CncCode.Code1.Replace("-", "") : "");
                                    headrow2v11.SetCellValue(o.CncCode.Code2 != null ? scenebom.OrderCode + o.CncCode.Code2.Replace("-", "") : "");
                                }
                            }
                            else if (nums2 == 0)
                            {
                                var headrowother = sheet.LastRowNum + 1;
                                // The first part of a later single name fills the row just created
                                // for that name.
                                var headrow2v3 = headrow3.GetCell(2);
                                headrow2v3.CellStyle = Cell0Style;
                                if (o.VarList[2] != null)
                                {
                                    var lengthstr = o.VarList[2].Value;
                                    float length = Convert.ToSingle(lengthstr);
                                    headrow2v3.SetCellValue(DealWidthFloat(length));
                                }
                                var headrow2v4 = headrow3.GetCell(3);
                                headrow2v4.SetCellValue(o.Name);
                                headrow2v4.CellStyle = Cell0Style;
                                var headrow2v5 = headrow3.GetCell(4);
                                headrow2v5.CellStyle = Cell0Style;
                                var headrow2v6 = headrow3.GetCell(5);
                                headrow2v6.CellStyle = Cell0Style;
                                if (o.VarList[0] != null)
                                {
                                    headrow2v5.SetCellValue(DealWidthFloat(o.VarList[0].Value));
                                }
                                if (o.VarList[1] != null)
                                {
                                    headrow2v6.SetCellValue(DealWidthFloat(o.VarList[1].Value));
                                }
                                int count = CreateCutSpecSheetCell(mlset, headrow3, Cell0Style, o);
                                var headrow2v7 = headrow3.GetCell(6 + count);
                                headrow2v7.CellStyle = Cell0Style;
                                var headrow2v8 = headrow3.GetCell(7 + count);
                                headrow2v8.CellStyle = Cell0Style;
                                if (o.Material != null)
                                {
                                    headrow2v7.SetCellValue(o.Material.BaseName);
                                    headrow2v8.SetCellValue(o.Material.ColorName);
                                }

                                count = SelectOutPut(headrow3, Cell0Style, count, mlset, o);
                                var headrow2v9 = headrow3.GetCell(10 + count);
                                headrow2v9.CellStyle = Cell0Style;
                                var headrow2v10 = headrow3.GetCell(11 + count);
                                headrow2v10.CellStyle = Cell0Style;
                                var headrow2v11 = headrow3.GetCell(12 + count);
                                headrow2v11.CellStyle = Cell0Style;
                                if (o.CncCode != null)
                                {
                                    headrow2v9.SetCellValue(o.CncCode.Code != null ? scenebom.OrderCode + o.CncCode.Code.Replace("-", "") : "");
                                    headrow2v10.SetCellValue(o.CncCode.Code1 != null ? scenebom.OrderCode + o.CncCode.Code1.Replace("-", "") : "");
                                    headrow2v11.SetCellValue(o.CncCode.Code2 != null ? scenebom.OrderCode + o.CncCode.Code2.Replace("-", "") : "");
                                }
                            }
                            else
                            {
                                // Every other part takes a new row at the bottom, prepared to the
                                // same width.
                                var headrowother = sheet.LastRowNum + 1;
                                var sheetRow = sheet.CreateRow(headrowother);
                                if (mlset != null && mlset.Sheet == "1")
                                {
                                    CreateRow(sheetRow, CalColumnCount(13, mlset));
                                }
                                else
                                {
                                    CreateRow(sheetRow, CalColumnCount(15, mlset));
                                }
                                var headrow2v3 = sheetRow.GetCell(2);
                                headrow2v3.CellStyle = Cell0Style;
                                if (o.VarList[2] != null)
                                {
                                    var lengthstr = o.VarList[2].Value;
                                    float length = Convert.ToSingle(lengthstr);
                                    headrow2v3.SetCellValue(DealWidthFloat(length));
                                }
                                var headrow2v4 = sheetRow.GetCell(3);
                                headrow2v4.SetCellValue(o.Name);
                                headrow2v4.CellStyle = Cell0Style;
                                var headrow2v5 = sheetRow.GetCell(4);
                                headrow2v5.CellStyle = Cell0Style;
                                var headrow2v6 = sheetRow.GetCell(5);
                                headrow2v6.CellStyle = Cell0Style;
                                if (o.VarList[0] != null)
                                {
                                    headrow2v5.SetCellValue(DealWidthFloat(o.VarList[0].Value));
                                }
                                if (o.VarList[1] != null)
                                {
                                    headrow2v6.SetCellValue(DealWidthFloat(o.VarList[1].Value));
                                }
                                int count = CreateCutSpecSheetCell(mlset, sheetRow, Cell0Style, o);
                                var headrow2v7 = sheetRow.GetCell(6 + count);
                                headrow2v7.CellStyle = Cell0Style;
                                var headrow2v8 = sheetRow.GetCell(7 + count);
                                headrow2v8.CellStyle = Cell0Style;
                                if (o.Material != null)
                                {
                                    headrow2v7.SetCellValue(o.Material.BaseName);
                                    headrow2v8.SetCellValue(o.Material.ColorName);
                                }
                                count = SelectOutPut(sheetRow, Cell0Style, count, mlset, o);
                                var headrow2v9 = sheetRow.GetCell(10 + count);
                                headrow2v9.CellStyle = Cell0Style;
                                var headrow2v10 = sheetRow.GetCell(11 + count);
                                headrow2v10.CellStyle = Cell0Style;
                                var headrow2v11 = sheetRow.GetCell(12 + count);
                                headrow2v11.CellStyle = Cell0Style;
                                if (o.CncCode != null)
                                {
                                    headrow2v9.SetCellValue(o.CncCode.Code != null ? scenebom.OrderCode + o.CncCode.Code.Replace("-", "") : "");
                                    headrow2v10.SetCellValue(o.CncCode.Code1 != null ? scenebom.OrderCode + o.CncCode.Code1.Replace("-", "") : "");
                                    headrow2v11.SetCellValue(o.CncCode.Code2 != null ? scenebom.OrderCode + o.CncCode.Code2.Replace("-", "") : "");
                                }
                            }
                            // The counters advance for every part, because this list holds no
                            // entries that get skipped.
                            nums++;
                            nums2++;
                        }
                        // Example: a name on row 20 with parts on rows 20 to 22 merges rows 20 to
                        // 22 in column 1. A single part leaves frontrowlast equal to frontrow2, so
                        // no merge is made.
                        var frontrowlast = sheet.LastRowNum;
                        if (frontrowlast > frontrow2) sheet.AddMergedRegion(new CellRangeAddress(frontrow2, frontrowlast, 1, 1)); // NPOI 2 refuses a one-cell merge
                    }
                    // Merges column 0 from the block's header row to its last row, so the compose
                    // name spans every single-name section below it.
                    var frontrow4 = sheet.LastRowNum;
                    if (frontrow4 > frontrow0) sheet.AddMergedRegion(new CellRangeAddress(frontrow0, frontrow4, 0, 0)); // NPOI 2 refuses a one-cell merge
                }
            }

            #endregion
        }

    }
}
