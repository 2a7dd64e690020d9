/*
 * Writes a base-material table to an NPOI sheet, builds layered fill styles, collapses duplicate
 * cabinet groups, hardware and parts into counted entries, and tidies numeric strings.
 * createBMatTableHead lays out 14 header columns and their widths, and createBMatTableData fills a
 * row the caller supplies, in the same column order and with a style the caller supplies. SetStyle
 * picks one of five level colours by layer and turns it into an HSSF palette index through
 * GetXLColour. Each Validate method walks its input list once, keeps the first instance of each
 * distinct item and adds 1 to that instance's Number for every later duplicate. Along the way they
 * write Number, and in some cases ParentNode, onto the input objects themselves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Text;
using DataModel.DataModel;
using DataModel.DocumentStructModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using System.Windows.Forms;

namespace ExcelTemplateDLL
{
    public partial class ExcelTemplateSELTETEC
    {
        /// <summary>
        /// Static, so it reads only static state. The header font comes from the class-level
        /// fontSheetHead, so whatever that holds when this runs decides the header font.
        /// </summary>
        public static void createBMatTableHead(ISheet sheet)
        {
            try
            {
                // The header goes at the index LastRowNum reports, which is 0 on a sheet with no
                // rows.
                int rowIdx = sheet.LastRowNum;
                IRow headerRow = sheet.CreateRow(rowIdx);
                // The widths set below are in 1/256 of a character: 5120 is 20 characters and 2560
                // is 10. Columns 7 to 9 and 11 get the narrow width.
                headerRow.HeightInPoints = 23;

                //设置表头列宽
                headerRow.Sheet.SetColumnWidth(0, 5120);
                headerRow.Sheet.SetColumnWidth(1, 5120);
                headerRow.Sheet.SetColumnWidth(2, 5120);
                headerRow.Sheet.SetColumnWidth(3, 5120);
                headerRow.Sheet.SetColumnWidth(4, 5120);
                headerRow.Sheet.SetColumnWidth(5, 5120);
                headerRow.Sheet.SetColumnWidth(6, 5120);
                headerRow.Sheet.SetColumnWidth(7, 2560);
                headerRow.Sheet.SetColumnWidth(8, 2560);
                headerRow.Sheet.SetColumnWidth(9, 2560);
                headerRow.Sheet.SetColumnWidth(10, 5120);
                headerRow.Sheet.SetColumnWidth(11, 2560);
                headerRow.Sheet.SetColumnWidth(12, 5120);
                headerRow.Sheet.SetColumnWidth(13, 5120);

                /// ===表头单元格样式===
                /// 字体加粗,居中
                ICellStyle style = headerRow.Sheet.Workbook.CreateCellStyle();
                // One style object is created and shared by all 14 header cells, so changing it
                // here changes every header cell.
                style.BorderBottom = BorderStyle.Thin;
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
                style.Alignment = HorizontalAlignment.Center;
                style.VerticalAlignment = VerticalAlignment.Center;
                // fontSheetHead is not created in this method; its current value is applied as is.
                style.SetFont(fontSheetHead);

                //设置表头单元格
                ICell headerCell0 = headerRow.CreateCell(0);
                headerCell0.SetCellValue("物料类别");
                headerCell0.CellStyle = style;

                ICell headerCell1 = headerRow.CreateCell(1);
                headerCell1.SetCellValue("编码");
                headerCell1.CellStyle = style;

                ICell headerCell2 = headerRow.CreateCell(2);
                headerCell2.SetCellValue("名称");
                headerCell2.CellStyle = style;

                ICell headerCell3 = headerRow.CreateCell(3);
                headerCell3.SetCellValue("物料属性");
                headerCell3.CellStyle = style;

                ICell headerCell4 = headerRow.CreateCell(4);
                headerCell4.SetCellValue("花色");
                headerCell4.CellStyle = style;

                ICell headerCell5 = headerRow.CreateCell(5);
                headerCell5.SetCellValue("材质");
                headerCell5.CellStyle = style;

                ICell headerCell6 = headerRow.CreateCell(6);
                headerCell6.SetCellValue("成品规格");
                headerCell6.CellStyle = style;

                ICell headerCell7 = headerRow.CreateCell(7);
                headerCell7.SetCellValue("长");
                headerCell7.CellStyle = style;

                ICell headerCell8 = headerRow.CreateCell(8);
                headerCell8.SetCellValue("宽");
                headerCell8.CellStyle = style;

                ICell headerCell9 = headerRow.CreateCell(9);
                headerCell9.SetCellValue("厚");
                headerCell9.CellStyle = style;

                ICell headerCell10 = headerRow.CreateCell(10);
                headerCell10.SetCellValue("包装规格");
                headerCell10.CellStyle = style;

                ICell headerCell11 = headerRow.CreateCell(11);
                headerCell11.SetCellValue("单位");
                headerCell11.CellStyle = style;

                ICell headerCell12 = headerRow.CreateCell(12);
                headerCell12.SetCellValue("计价方式");
                headerCell12.CellStyle = style;

                //这列留空
                ICell headerCell13 = headerRow.CreateCell(13);
                // Column 13 has no text but still gets the bordered style, so the header's border
                // runs across all 14 columns, as the data rows' border does.
                headerCell13.CellStyle = style;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fills an existing row with one material record, writing cells 0 to 13 in the same order
        /// as the header columns. The caller creates the row and the style; the same style is
        /// applied to every cell, so one style can serve many rows.
        /// </summary>
        public static void createBMatTableData(IRow row, BMaterialsDataModel bmatData, ICellStyle style)
        {
            try
            {
                row.HeightInPoints = 23;

                //物料类别
                ICell dataCell0 = row.CreateCell(0);
                // Each cell is set to string type before its value is written, so the numeric size
                // fields below are also stored as text.
                dataCell0.SetCellType(CellType.String);
                dataCell0.SetCellValue(bmatData.BMatType);
                dataCell0.CellStyle = style;

                //编码
                ICell dataCell1 = row.CreateCell(1);
                dataCell1.SetCellType(CellType.String);
                dataCell1.SetCellValue(bmatData.BMatNumber);
                dataCell1.CellStyle = style;

                //名称
                ICell dataCell2 = row.CreateCell(2);
                dataCell2.SetCellType(CellType.String);
                dataCell2.SetCellValue(bmatData.BMatName);
                dataCell2.CellStyle = style;

                //物料属性
                ICell dataCell3 = row.CreateCell(3);
                dataCell3.SetCellType(CellType.String);
                dataCell3.SetCellValue(bmatData.BMatPro);
                dataCell3.CellStyle = style;

                //花色
                ICell dataCell4 = row.CreateCell(4);
                dataCell4.SetCellType(CellType.String);
                dataCell4.SetCellValue(bmatData.BMatColor);
                dataCell4.CellStyle = style;

                //材质
                ICell dataCell5 = row.CreateCell(5);
                dataCell5.SetCellType(CellType.String);
                dataCell5.SetCellValue(bmatData.BMatInter);
                dataCell5.CellStyle = style;

                //成品规格
                ICell dataCell6 = row.CreateCell(6);
                dataCell6.SetCellType(CellType.String);
                dataCell6.SetCellValue(bmatData.BMatSpec);
                dataCell6.CellStyle = style;

                //长
                ICell dataCell7 = row.CreateCell(7);
                dataCell7.SetCellType(CellType.String);
                // Columns 7, 8 and 9 take BMatWidth, BMatHeight and BMatDepth in that order, each
                // turned into text with ToString.
                dataCell7.SetCellValue(bmatData.BMatWidth.ToString());
                dataCell7.CellStyle = style;

                //宽
                ICell dataCell8 = row.CreateCell(8);
                dataCell8.SetCellType(CellType.String);
                dataCell8.SetCellValue(bmatData.BMatHeight.ToString());
                dataCell8.CellStyle = style;

                //厚
                ICell dataCell9 = row.CreateCell(9);
                dataCell9.SetCellType(CellType.String);
                dataCell9.SetCellValue(bmatData.BMatDepth.ToString());
                dataCell9.CellStyle = style;

                //包装规格
                ICell dataCell10 = row.CreateCell(10);
                dataCell10.SetCellType(CellType.String);
                dataCell10.SetCellValue(bmatData.BMatPgeSpec);
                dataCell10.CellStyle = style;

                //单位
                ICell dataCell11 = row.CreateCell(11);
                dataCell11.SetCellType(CellType.String);
                dataCell11.SetCellValue(bmatData.BMatUnit);
                dataCell11.CellStyle = style;

                //计价方式
                ICell dataCell12 = row.CreateCell(12);
                dataCell12.SetCellType(CellType.String);
                dataCell12.SetCellValue(bmatData.BMatPricing);
                dataCell12.CellStyle = style;

                //这列留空
                ICell dataCell13 = row.CreateCell(13);
                dataCell13.SetCellType(CellType.String);
                // The blank column 13 is created with the shared style so the row's border is
                // complete.
                dataCell13.CellStyle = style;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //通过系统颜色获取Excel中存储的颜色，设置颜色貌似要通过颜色的Index来控制
        private short GetXLColour(HSSFWorkbook workbook, Color SystemColour)
        {
            // The result is an HSSF palette index. It stays 0 only if neither branch below assigns
            // it.
            short s = 0;
            HSSFPalette XlPalette = workbook.GetCustomPalette();
            // FindColor returns a palette entry only on an exact RGB match; otherwise it returns
            // null and the branch below adds or approximates the colour.
            NPOI.HSSF.Util.HSSFColor XlColour = XlPalette.FindColor(SystemColour.R, SystemColour.G, SystemColour.B);
            if (XlColour == null)
            {
                if (NPOI.HSSF.Record.PaletteRecord.STANDARD_PALETTE_SIZE < 255)
                {
                    //Make new Colour Available for use
                    if (NPOI.HSSF.Record.PaletteRecord.STANDARD_PALETTE_SIZE < 64)
                    {
                        // STANDARD_PALETTE_SIZE is a constant (56) in NPOI 2.x: the colour is added
                        // where a palette index is free, else the closest palette colour is used.
                        //一个关于Bug的Workaround
                        try { XlColour = XlPalette.AddColor(SystemColour.R, SystemColour.G, SystemColour.B); }
                        catch { XlColour = XlPalette.FindSimilarColor(SystemColour.R, SystemColour.G, SystemColour.B); } // no free palette index: the nearest colour
                    }
                    else
                    {
                        XlColour = XlPalette.FindSimilarColor(SystemColour.R, SystemColour.G, SystemColour.B);
                    }
                    // The colour's palette index is what an HSSF cell style stores, not the RGB
                    // value itself.
                    s = XlColour.Indexed;
                }
            }
            else s = XlColour.Indexed;
            // After AddColor succeeds, the colour is in the workbook's palette, so a later call
            // with the same colour is resolved by the exact FindColor match.
            return s;
        }



        /// <summary>
        /// 设置条目列表的背景色，根据不同的层
        /// </summary>
        public ICellStyle SetStyle(HSSFWorkbook workbook, int layer)
        {
            // Each call adds a new cell style to the workbook, so calling this once per row
            // creates one style per row.
            ICellStyle style = workbook.CreateCellStyle();

            style.Alignment = HorizontalAlignment.Left;
            style.VerticalAlignment = VerticalAlignment.Center;
            style.BorderBottom = BorderStyle.Thin;
            style.BorderLeft = BorderStyle.Thin;
            style.BorderRight = BorderStyle.Thin;
            style.BorderTop = BorderStyle.Thin;

            // Layers 0 to 4 map to LevelOneColor through LevelFiveColor. GetXLColour is called
            // twice per case, and the second call finds the colour the first one added.
            switch (layer)
            {
                case 0:
                    style.FillForegroundColor = GetXLColour(workbook, LevelOneColor);
                    // Foreground and background get the same index, so the alternating-bar pattern
                    // shows as one even colour.
                    style.FillPattern = FillPattern.AltBars;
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
                default:

                    // Any other layer, such as 5 or -1, gets the left-aligned bordered style with
                    // no fill.
                    break;
            }

            return style;
        }


        /// <summary>
        /// Merges cabinet groups that match on their group fields and, part by part, on their
        /// parts, returning the first instance of each with Number holding the count. For example,
        /// three equal groups A1, A2, A3 give a list with only A1, whose Number is 3. The returned
        /// objects are the input instances.
        /// </summary>
        static List<SingleGroup> ValidateDoorsCompare(List<SingleGroup> varDataArr)
        {
            // Holds the kept groups; each incoming group is compared only against groups already
            // kept.
            var PInformationDetailDataArr = new List<SingleGroup>();
            try
            {
                foreach (var ofs in varDataArr)//判断空间实例列表中的非空间对象是否重复
                {
                    // Number is reset on every input group, so any count carried in from before is
                    // overwritten.
                    ofs.Number = 1;
                    // The first filter checks the group-level fields and the part count. The loop
                    // below then walks only the filtered candidates and compares parts by index,
                    // since the lists are only known to be equal length for them.
                    var existPP = PInformationDetailDataArr.Where(a => a.Name == ofs.Name && a.GoodsType == ofs.GoodsType && a.Width == ofs.Width && a.Height == ofs.Height && a.Depth == ofs.Depth && a.BaseMat == ofs.BaseMat && a.ColorNumber == ofs.ColorNumber && a.Holewidth == ofs.Holewidth && a.Holeheight == ofs.Holeheight && a.ObjectList.Count == ofs.ObjectList.Count && a.QiCheng == ofs.QiCheng).ToList();
                    if (existPP.Count != 0)
                    {
                        var result = true;
                        // The loop runs only over the candidates in existPP, which have as many
                        // parts as ofs.
                        foreach (var existItem in existPP)
                        {
                            for (var i = 0; i < existItem.ObjectList.Count; i++)//单柜内部构件循环
                            {
                                // ParentNode is set on each kept part the loop reaches, even when
                                // the comparison later fails.
                                existItem.ObjectList[i].ParentNode = existItem;
                                // Material fields only count when both sides have a Material;
                                // otherwise that part of the check passes. When VarList is not
                                // empty, up to its first three values are compared.
                                result = existItem.ObjectList[i].Oclass == ofs.ObjectList[i].Oclass && existItem.ObjectList[i].Name == ofs.ObjectList[i].Name && existItem.ObjectList[i].LinkCode == ofs.ObjectList[i].LinkCode && existItem.ObjectList[i].Sect == ofs.ObjectList[i].Sect && existItem.ObjectList[i].ObjType == ofs.ObjectList[i].ObjType
                                    && (existItem.ObjectList[i].Material != null && ofs.ObjectList[i].Material != null ? existItem.ObjectList[i].Material.ColorName == ofs.ObjectList[i].Material.ColorName && existItem.ObjectList[i].Material.PartsNumber == ofs.ObjectList[i].Material.PartsNumber && existItem.ObjectList[i].Material.BaseName == ofs.ObjectList[i].Material.BaseName && existItem.ObjectList[i].Material.BaseMat == ofs.ObjectList[i].Material.BaseMat : true)
                                    && existItem.ObjectList[i].VarList.Count == ofs.ObjectList[i].VarList.Count &&
                                    (existItem.ObjectList[i].VarList.Count > 0 ? existItem.ObjectList[i].VarList[0].Value == ofs.ObjectList[i].VarList[0].Value : true) &&
                                    (existItem.ObjectList[i].VarList.Count > 1 ? existItem.ObjectList[i].VarList[1].Value == ofs.ObjectList[i].VarList[1].Value : true) &&
                                    (existItem.ObjectList[i].VarList.Count > 2 ? existItem.ObjectList[i].VarList[2].Value == ofs.ObjectList[i].VarList[2].Value : true);
                                // The link-part check is skipped for the "移门" goods type; for
                                // those groups the part comparison above decides alone.
                                if (result && ofs.GoodsType != "移门")
                                {
                                    // When either side lacks LinkParts or a LinkList, this check
                                    // passes and result stays as the part comparison left it.
                                    if (existItem.ObjectList[i].LinkParts != null && ofs.ObjectList[i].LinkParts != null && existItem.ObjectList[i].LinkParts.LinkList != null && ofs.ObjectList[i].LinkParts.LinkList != null)
                                    {
                                        var isEqual = existItem.ObjectList[i].LinkParts.LinkList.Count == ofs.ObjectList[i].LinkParts.LinkList.Count;
                                        if (isEqual)
                                        {
                                            for (var j = 0; j < existItem.ObjectList[i].LinkParts.LinkList.Count; j++)
                                            {
                                                // Link entries are matched position by position on
                                                // Name, Number and Specs; the first mismatch ends
                                                // the loop with result false.
                                                var judege = existItem.ObjectList[i].LinkParts.LinkList[j].Name == ofs.ObjectList[i].LinkParts.LinkList[j].Name &&
                                        existItem.ObjectList[i].LinkParts.LinkList[j].Number == ofs.ObjectList[i].LinkParts.LinkList[j].Number &&
                                        existItem.ObjectList[i].LinkParts.LinkList[j].Specs == ofs.ObjectList[i].LinkParts.LinkList[j].Specs;
                                                if (!judege)
                                                {
                                                    result = false;
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            result = false;
                                        }
                                    }

                                }

                                if (!result)
                                {
                                    break;
                                }
                            }

                            // If a kept group has no parts, result stays true from the start. In
                            // that case the first candidate takes the count.
                            if (result)
                            {
                                // Only the first matching candidate is counted; the break stops
                                // the count from going to more than one kept group.
                                existItem.Number += 1;
                                break;
                            }
                        }

                        // result here reflects the last candidate checked; if none matched, the
                        // incoming group becomes a new kept entry with Number 1.
                        if (!result)
                        {
                            PInformationDetailDataArr.Add(ofs);
                        }
                    }
                    else
                    {
                        // No kept group passed the field filter, so this one starts a new entry.
                        PInformationDetailDataArr.Add(ofs);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            // Rethrowing in the catch means a failure, such as a null ObjectList, leaves the
            // caller with no partial list.
            return PInformationDetailDataArr;
        }

        /// <summary>
        /// 对象比较
        /// </summary>
        static List<OObject> ValidateSingleGroupCompare(SingleGroup ofs)
        {
            // Merges the parts of one group: only parts whose IsReport is "1" are kept, and equal
            // parts per CompareObjects are counted into the first one.
            var returnList = new List<OObject>();

            foreach (var obj in ofs.ObjectList)
            {
                // Any other IsReport value, including null, drops the part from the result.
                if (obj.IsReport != "1")
                {
                    //如果不是报表构件则跳过
                    continue;
                }

                // Number is reset on the incoming part before the search, so a part that is then
                // merged keeps Number 1 while its kept twin grows.
                obj.Number = 1;
                // This only tests whether a match exists; the loop below searches returnList again
                // to find the first match and count it.
                var existOb = returnList.Where(a => CompareObjects(a, obj)).ToList();
                if (existOb.Count != 0)
                {
                    foreach (var existItem in returnList)
                    {
                        var result = CompareObjects(existItem, obj);
                        if (result)
                        {
                            // Only the first equal part in returnList is counted. For example,
                            // three equal report parts give one entry with Number 3.
                            existItem.Number += 1;
                            break;
                        }
                    }
                }
                else
                {
                    returnList.Add(obj);
                }
            }

            return returnList;
        }

        /// <summary>
        /// Two parts are equal when Name, IsReport, ObjType and Oclass match, their Materials
        /// agree, and their VarLists agree.
        /// </summary>
        private static bool CompareObjects(OObject obj1, OObject obj2)
        {
            if (obj1.Name == obj2.Name && obj1.IsReport == obj2.IsReport && obj1.ObjType == obj2.ObjType &&
                obj1.Oclass == obj2.Oclass)
            {
                // CompareProperties returns 1 when both Materials are null, which lets the check
                // go on; 2 when only one is null, which fails; and 3 when both exist, in which
                // case BaseMat and PartsNumber must match.
                var result = CompareProperties(obj1.Material, obj2.Material);
                switch (result)
                {
                    case 2:
                        return false;
                    case 3:
                        // Only BaseMat and PartsNumber are compared here; other Material fields
                        // such as ColorName are not checked.
                        if (obj1.Material.BaseMat != obj2.Material.BaseMat || obj1.Material.PartsNumber != obj2.Material.PartsNumber)
                        {
                            return false;
                        }
                        break;
                }

                // Both VarLists null counts as equal; exactly one null is unequal.
                if (!(obj1.VarList == null && obj2.VarList == null))
                {
                    //判断是否是物料可变参数
                    if (obj1.VarList == null || obj2.VarList == null)
                    {
                        return false;
                    }

                    // The counts must match, and then at most the first three values are compared.
                    // For example, [10,20,30,40] and [10,20,30,99] are equal.
                    if (obj1.VarList.Count == obj2.VarList.Count)
                    {
                        if (obj1.VarList.Count > 0 && obj1.VarList[0].Value != obj2.VarList[0].Value)
                        {
                            return false;
                        }

                        if (obj1.VarList.Count > 1 && obj1.VarList[1].Value != obj2.VarList[1].Value)
                        {
                            return false;
                        }

                        if (obj1.VarList.Count > 2 && obj1.VarList[2].Value != obj2.VarList[2].Value)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Classifies a pair by nullness only: 1 for both null, 2 for exactly one null, 3 for
        /// neither. For a non-nullable value type, T == null is false, so the result is 3.
        /// </summary>
        public static int CompareProperties<T>(T obj1, T obj2)
        {
            if (obj1 == null && obj2 == null)
                return 1;
            if (obj1 == null || obj2 == null)
                return 2;
            return 3;
        }

        /// <summary>
        /// Merges hardware groups on Name, LinkCode, Width, Height and Depth alone; their parts are
        /// not compared.
        /// </summary>
        static List<SingleGroup> ValidateHardwareCompare(List<SingleGroup> varDataArr)
        {
            var PInformationDetailDataArr = new List<SingleGroup>();
            try
            {
                foreach (var ofs in varDataArr)//判断空间实例列表中的非空间对象是否重复
                {
                    // Number is reset on every input group, so the first of each distinct kind
                    // starts at 1.
                    ofs.Number = 1;
                    // The loop below matches on the same name, link code and size as the filter.
                    var existPP = PInformationDetailDataArr.Where(a => a.Name == ofs.Name && a.LinkCode == ofs.LinkCode && a.Width == ofs.Width && a.Height == ofs.Height && a.Depth == ofs.Depth).ToList();
                    if (existPP.Count != 0)
                    {
                        // The scan goes over the whole kept list and counts only the first kept
                        // group that matches, since the break ends it there.
                        foreach (var existItem in PInformationDetailDataArr)
                        {
                            if (ofs.Name == existItem.Name && ofs.LinkCode == existItem.LinkCode && existItem.Width == ofs.Width && existItem.Height == ofs.Height && existItem.Depth == ofs.Depth)
                            {
                                existItem.Number += 1;
                                break;
                            }
                        }
                    }
                    else
                    {
                        PInformationDetailDataArr.Add(ofs);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return PInformationDetailDataArr;
        }


        /// <summary>
        /// 对功能单元进行比较筛选，筛选出不重复的
        /// </summary>
        static List<SingleGroup> ValidateFunctionUnit(List<SingleGroup> varDataArr)
        {
            // Like ValidateDoorsCompare, but groups whose GoodsType is "抽屉" also have their box,
            // face, handle and track compared, and parts are compared without link parts or
            // VarList values.
            var PInformationDetailDataArr = new List<SingleGroup>();
            try
            {
                foreach (var ofs in varDataArr)//判断空间实例列表中的非空间对象是否重复
                {
                    // Number is reset on every input group before matching.
                    ofs.Number = 1;
                    // A candidate must match on link code, name, goods type, size, base material,
                    // colour number and part count. The loop below then looks only at these
                    // candidates, and the drawer and part checks decide the match.
                    var existPP = PInformationDetailDataArr.Where(a => a.LinkCode == ofs.LinkCode && a.Name == ofs.Name && a.GoodsType == ofs.GoodsType && a.Width == ofs.Width && a.Height == ofs.Height && a.Depth == ofs.Depth && a.BaseMat == ofs.BaseMat && a.ColorNumber == ofs.ColorNumber && a.ObjectList.Count == ofs.ObjectList.Count).ToList();
                    if (existPP.Count != 0)
                    {
                        var notFound = true;
                        foreach (var existItem in existPP)
                        {
                            // result is set on each path before it is read; a failed drawer check
                            // goes on to the next candidate via continue.
                            bool result;
                            //如果是抽屉信息的话还要比较抽屉的构建是否相同
                            if (ofs.GoodsType == "抽屉" && existItem.GoodsType == "抽屉")
                            {
                                // The box, face, handle and track are only checked when the
                                // incoming drawer has them. The kept group's face, handle and
                                // track are read without a null check, so when the incoming drawer
                                // has one of these parts, the kept drawer must have it too.
                                if (ofs.Box != null)//盒体比较
                                {
                                    // The incoming box's ParentNode is set to the candidate before
                                    // the check, whether or not the check passes; the same holds
                                    // for the face, handle and track below.
                                    ofs.Box.ParentNode = existItem;
                                    // The kept group's box is null-checked here, so a kept drawer
                                    // with no box just fails the match.
                                    result = existItem.Box != null && ofs.Box.Width == existItem.Box.Width && ofs.Box.Depth == existItem.Box.Depth && ofs.Box.Height == existItem.Box.Height && ofs.Box.Type == existItem.Box.Type;
                                    if (!result)
                                    {
                                        continue;
                                    }
                                }

                                if (ofs.Face != null)//面板比较
                                {
                                    ofs.Face.ParentNode = existItem;
                                    result = ofs.Face.Name == existItem.Face.Name && ofs.Face.Width == existItem.Face.Width && ofs.Face.Height == existItem.Face.Height && ofs.Face.Depth == existItem.Face.Depth && ofs.Face.BaseMat == existItem.Face.BaseMat && ofs.Face.ColorNumber == existItem.Face.ColorNumber;
                                    if (!result)
                                    {
                                        continue;
                                    }
                                }

                                if (ofs.Handle != null)//拉手比较
                                {
                                    ofs.Handle.ParentNode = existItem;
                                    // Handles, and tracks below, match on LinkCode and Name only.
                                    result = ofs.Handle.LinkCode == existItem.Handle.LinkCode && ofs.Handle.Name == existItem.Handle.Name;
                                    if (!result)
                                    {
                                        continue;
                                    }
                                }

                                if (ofs.Track != null)//导轨比较
                                {
                                    ofs.Track.ParentNode = existItem;
                                    result = ofs.Track.LinkCode == existItem.Track.LinkCode && ofs.Track.Name == existItem.Track.Name;
                                    if (!result)
                                    {
                                        continue;
                                    }
                                }
                            }
                            else if (ofs.GoodsType == "抽屉" || existItem.GoodsType == "抽屉")
                            {
                                //为后面比较做铺垫，如果这里不满足则跳过
                                continue;
                            }

                            // result is reset so a group with no parts counts as a match once the
                            // drawer checks pass.
                            result = true;
                            // Parts are compared by position, so the two lists must be in the same
                            // order to match. Material fields only count when both sides have a
                            // Material, and each part at that index needs a non-null VarList.
                            for (var i = 0; i < existItem.ObjectList.Count; i++)//单柜内部构件循环
                            {
                                existItem.ObjectList[i].ParentNode = existItem;
                                // Only VarList counts are compared here, not their values, so
                                // parts that differ only in a variable value are merged.
                                result = existItem.ObjectList[i].Oclass == ofs.ObjectList[i].Oclass && existItem.ObjectList[i].Name == ofs.ObjectList[i].Name && existItem.ObjectList[i].LinkCode == ofs.ObjectList[i].LinkCode && existItem.ObjectList[i].Sect == ofs.ObjectList[i].Sect && existItem.ObjectList[i].ObjType == ofs.ObjectList[i].ObjType
                                         && (existItem.ObjectList[i].Material != null && ofs.ObjectList[i].Material != null ? existItem.ObjectList[i].Material.ColorName == ofs.ObjectList[i].Material.ColorName && existItem.ObjectList[i].Material.PartsNumber == ofs.ObjectList[i].Material.PartsNumber && existItem.ObjectList[i].Material.BaseName == ofs.ObjectList[i].Material.BaseName
                                         && existItem.ObjectList[i].Material.BaseMat == ofs.ObjectList[i].Material.BaseMat : true) && existItem.ObjectList[i].VarList.Count == ofs.ObjectList[i].VarList.Count;
                                if (!result)
                                {
                                    break;
                                }
                            }

                            if (!result)
                            {
                                continue;//不满足比较条件则跳过
                            }

                            // By this point result is true; the candidate is counted and the
                            // search stops at the first match.
                            if (result)
                            {
                                existItem.Number += 1;
                                notFound = false;
                                break;
                            }
                        }

                        //如果都不满足则添加
                        if (notFound)
                        {
                            // notFound is still true only when no candidate passed every check, so
                            // the group starts a new entry.
                            PInformationDetailDataArr.Add(ofs);
                        }
                    }
                    else
                    {
                        PInformationDetailDataArr.Add(ofs);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return PInformationDetailDataArr;
        }

        /// <summary>
        /// 浮点数处理  去掉后面的 0
        /// </summary>
        private static string FloatFormal(string text, int num, string type)
        {
            // Rounds the numeric text to num decimals: type "0" rounds, type "1" truncates and
            // type "2" rounds up.
            try
            {
                var resultstr = "0";
                // An empty string gives "0"; a null text reaches Contains and throws.
                if (text == "")
                    return "0";
                // Text with no '.' is returned unchanged, even when it is not a number or the type
                // is unknown.
                if (!text.Contains("."))
                    return text;
                double result = 0;
                // Text with a '.' that does not parse gives "0".
                if (!double.TryParse(text, out result))
                {
                    return "0";
                }

                switch (type)
                {
                    case "0":
                        // Math.Round with no MidpointRounding argument rounds a half to the even
                        // digit: 1.25 with num 1 gives 1.2.
                        resultstr = Math.Round(result, num).ToString();
                        break;
                    case "1":
                        // m is the scale factor. For example, 1.239 with num 2 gives 123.9, which
                        // is cut to "123", giving 1.23.
                        var m = Math.Pow(10, num);
                        var truncated = result * m;
                        var str = truncated.ToString();
                        // The cut is at the '.' in the text form, so the result moves toward zero:
                        // -2.5 with num 0 gives -2.
                        if (str.IndexOf(".") > 0)
                        {
                            str = str.Substring(0, str.IndexOf("."));
                        }

                        // The truncated integer is scaled back down by the same factor.
                        resultstr = (Convert.ToDouble(str) / m).ToString();
                        break;
                    case "2":
                        var rang = Math.Pow(10, num);
                        var val = result * rang;
                        var tstr = val.ToString();
                        if (tstr.Contains("."))
                        {
                            // Type "2" rounds up whenever there is a fraction. For example 123.04
                            // becomes 124, which gives 1.24.
                            tstr = Math.Ceiling(val).ToString();
                        }

                        var v = Convert.ToDouble(tstr) / rang;
                        resultstr = v.ToString();
                        break;
                    // An unknown type leaves resultstr at "0", so "12.5" with type "9" gives "0",
                    // while "12" with type "9" gives "12".
                    default:

                        break;
                }
                return resultstr;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

/// <summary>
/// 处理浮点转换
/// </summary>
 public static string DealWidthFloat(string value)
        {
            // Strips trailing zeros from a decimal string, and the '.' too when nothing is left
            // after it. Empty input gives "".
            if (value == "")
              return "";
            float result = 0;
            // Text that does not parse as a float gives ""; the parsed value itself is not used
            // after this.
            if (!float.TryParse(value, out result))
            {
                return "";
            }

            // Only text with a '.' is trimmed, so "100" keeps its zeros.
            if (value.Contains('.'))
            {
                // Each character goes into its own slot, so a trimmed character can be blanked and
                // the rest joined later.
                string[] tempStrs = new string[value.Length];

                for (int i = 0; i < value.Length; i++)
                {
                    tempStrs[i] = value[i].ToString();
                }

                // The walk from the end blanks zeros until a nonzero digit, or blanks the '.' and
                // stops there. For example, "12.50" gives "12.5", and "1.00" gives "1".
                for (int j = tempStrs.Length - 1; j >= 0; j--)
                {
                    if (tempStrs[j] == "0" || tempStrs[j] == ".")
                    {

                        // Blanking the '.' ends the walk so zeros before it, as in "10.0", are
                        // kept: the result is "10".
                        if (tempStrs[j] == ".")
                        {
                            tempStrs[j] = "";
                            break;
                        }
                        tempStrs[j] = "";
                    }
                    else
                    {
                        break;
                    }
                }

                StringBuilder sb = new StringBuilder();
                foreach (string str in tempStrs)
                {
                    sb.Append(str);
                }

                // The blanked slots join as nothing, leaving only the kept characters in their
                // order.
                return sb.ToString();
            }

            // Parsable text with no '.' is returned exactly as given.
            return value;
        }
    }
}
