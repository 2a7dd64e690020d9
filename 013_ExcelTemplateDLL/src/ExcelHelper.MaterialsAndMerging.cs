/*
 * Builds the rows of an NPOI .xls material sheet (one styled header row and data rows over the
 * same fourteen columns), makes fill styles by nesting layer, and merges repeated door groups,
 * parts, hardware and function units into counted entries, with helpers that format number text.
 * The merge methods share one pattern: reset each item's Number to 1, filter the entries already
 * kept by group-level fields, compare contents position by position, then raise the Number of the
 * first match or append the item. They change the objects passed in (Number and ParentNode) and
 * return lists of those same references. Input order therefore matters, because the first
 * occurrence of each kind becomes the entry that carries the count.
 */
using System;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.HSSF.Record;
using NPOI.SS.UserModel;
using DataModel.DataModel;
using DataModel.DocumentStructModel;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using Spire.Xls;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ExcelTemplateDLL
{
    /// <summary>
    /// 标准版-物料明细表;
    /// 标准版-物料明细表(多门;
    /// 标准版-物料明细表(抽屉;
    /// 标准版-物料明细表(板材-全材质);
    /// </summary>
    public partial class ExcelHelper : IExcelHelper
    {
        #region Excel标题,表头部分Excel样式

        /// <summary>
        /// 板材表头,汇总表
        /// </summary>
        /// <param name="sheet">sheet</param>
        public static void createBMatTableHead(NPOI.SS.UserModel.ISheet sheet)
        {
            try
            {
                #region 参数;

                // The header row is created at the index LastRowNum reports, so its position
                // depends on the rows already on the sheet.
                int rowIndex = sheet.LastRowNum;
                NPOI.SS.UserModel.IRow row = sheet.CreateRow(rowIndex);
                row.HeightInPoints = 23;
                // NPOI column widths are in 1/256 of a character, so 20 * 256 is about 20
                // characters and 10 * 256 about 10.
                row.Sheet.SetColumnWidth(0, 20 * 256);
                row.Sheet.SetColumnWidth(1, 20 * 256);
                row.Sheet.SetColumnWidth(2, 20 * 256);
                row.Sheet.SetColumnWidth(3, 20 * 256);
                row.Sheet.SetColumnWidth(4, 20 * 256);
                row.Sheet.SetColumnWidth(5, 20 * 256);
                row.Sheet.SetColumnWidth(6, 20 * 256);
                row.Sheet.SetColumnWidth(7, 10 * 256);
                row.Sheet.SetColumnWidth(8, 10 * 256);
                row.Sheet.SetColumnWidth(9, 10 * 256);
                row.Sheet.SetColumnWidth(10, 20 * 256);
                row.Sheet.SetColumnWidth(11, 10 * 256);
                row.Sheet.SetColumnWidth(12, 20 * 256);
                row.Sheet.SetColumnWidth(13, 20 * 256);


                // Each call adds a new cell style to the workbook; the header font comes from the
                // shared fontSheetHead field.
                ICellStyle cst = row.Sheet.Workbook.CreateCellStyle();
                cst.BorderBottom = BorderStyle.Thin;
                cst.BorderLeft = BorderStyle.Thin;
                cst.BorderRight = BorderStyle.Thin;
                cst.BorderTop = BorderStyle.Thin;
                cst.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                cst.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                cst.SetFont(fontSheetHead);

                // Header order here fixes the column order that createBMatTableData writes into,
                // so a change to one needs the same change to the other.
                ICell cell0 = row.CreateCell(0);
                cell0.SetCellValue("物料类别");
                cell0.CellStyle = cst;//单元格样式
                ICell cell1 = row.CreateCell(1);
                cell1.SetCellValue("编码");
                cell1.CellStyle = cst;//单元格样式
                ICell cell2 = row.CreateCell(2);
                cell2.SetCellValue("名称");
                cell2.CellStyle = cst;//单元格样式
                ICell cell3 = row.CreateCell(3);
                cell3.SetCellValue("物料属性");
                cell3.CellStyle = cst;//单元格样式
                ICell cell4 = row.CreateCell(4);
                cell4.SetCellValue("花色");
                cell4.CellStyle = cst;//单元格样式
                ICell cell5 = row.CreateCell(5);
                cell5.SetCellValue("材质");
                cell5.CellStyle = cst;//单元格样式
                ICell cell6 = row.CreateCell(6);
                cell6.SetCellValue("成品规格");
                cell6.CellStyle = cst;//单元格样式
                ICell cell7 = row.CreateCell(7);
                cell7.SetCellValue("长");
                cell7.CellStyle = cst;//单元格样式
                ICell cell8 = row.CreateCell(8);
                cell8.SetCellValue("宽");
                cell8.CellStyle = cst;//单元格样式
                ICell cell9 = row.CreateCell(9);
                cell9.SetCellValue("厚");
                cell9.CellStyle = cst;//单元格样式
                ICell cell10 = row.CreateCell(10);
                cell10.SetCellValue("包装规格");
                cell10.CellStyle = cst;//单元格样式
                ICell cell11 = row.CreateCell(11);
                cell11.SetCellValue("单位");
                cell11.CellStyle = cst;//单元格样式
                ICell cell12 = row.CreateCell(12);
                cell12.SetCellValue("计价方式");
                cell12.CellStyle = cst;//单元格样式
                // Column 13 gets the bordered style but no text, so the header border spans all
                // fourteen columns; data rows leave the same cell blank.
                ICell cell13 = row.CreateCell(13);
                cell13.CellStyle = cst;//单元格样式

                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// 板材数据行
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="bmatData">生成的Excel数据</param>
        /// <param name="style">Excel样式</param>
        public static void createBMatTableData(NPOI.SS.UserModel.IRow row, BMaterialsDataModel bmatData, NPOI.SS.UserModel.ICellStyle style)
        {
            try
            {
                // 23 points matches the header row height set in createBMatTableHead.
                row.HeightInPoints = 23;
                ICell cell0 = row.CreateCell(0);//创建列
                // Every cell is typed as String, so the size columns below are stored as text, not
                // numbers Excel can sum.
                cell0.SetCellType(NPOI.SS.UserModel.CellType.String);
                cell0.SetCellValue(bmatData.BMatType);
                cell0.CellStyle = style;

                ICell cell1 = row.CreateCell(1);//创建列
                cell1.SetCellType(NPOI.SS.UserModel.CellType.String);
                cell1.SetCellValue(bmatData.BMatNumber);
                cell1.CellStyle = style;

                ICell cell2 = row.CreateCell(2);//创建列 
                cell2.SetCellType(NPOI.SS.UserModel.CellType.String);
                cell2.SetCellValue(bmatData.BMatName);
                cell2.CellStyle = style;

                ICell cell3 = row.CreateCell(3);//创建列 
                cell3.SetCellType(NPOI.SS.UserModel.CellType.String);
                cell3.SetCellValue(bmatData.BMatPro);
                cell3.CellStyle = style;

                ICell cell4 = row.CreateCell(4);//创建列 
                cell4.SetCellType(NPOI.SS.UserModel.CellType.String);
                cell4.SetCellValue(bmatData.BMatColor);
                cell4.CellStyle = style;

                ICell cell5 = row.CreateCell(5);//创建列 
                cell5.SetCellType(NPOI.SS.UserModel.CellType.String);
                cell5.SetCellValue(bmatData.BMatInter);
                cell5.CellStyle = style;

                ICell cell6 = row.CreateCell(6);//创建列 
                cell6.SetCellType(NPOI.SS.UserModel.CellType.String);
                cell6.SetCellValue(bmatData.BMatSpec);
                cell6.CellStyle = style;

               

                // The dimension columns take BMatWidth under 长, BMatHeight under 宽 and BMatDepth
                // under 厚; the locals gap, width and height only carry those values.
                ICell cell7 = row.CreateCell(7);//创建列 
                cell7.SetCellType(NPOI.SS.UserModel.CellType.String);
                double gap = bmatData.BMatWidth;
                // ToString writes the double with the current culture, so 600 becomes "600" and a
                // value such as 18.5 keeps its fraction.
                cell7.SetCellValue(gap.ToString());
                cell7.CellStyle = style;

                ICell cell8 = row.CreateCell(8);//创建列 
                cell8.SetCellType(NPOI.SS.UserModel.CellType.String);
                double width = bmatData.BMatHeight;
                cell8.SetCellValue(width.ToString());
                cell8.CellStyle = style;

                ICell cell9 = row.CreateCell(9);//创建列 
                cell9.SetCellType(NPOI.SS.UserModel.CellType.String);
                double height = bmatData.BMatDepth;
                cell9.SetCellValue(height.ToString());
                cell9.CellStyle = style;

                ICell cell10 = row.CreateCell(10);//创建列 
                cell10.SetCellType(NPOI.SS.UserModel.CellType.String);
                cell10.SetCellValue(bmatData.BMatPgeSpec);
                cell10.CellStyle = style;

                ICell cell11 = row.CreateCell(11);//创建列 
                cell11.SetCellType(NPOI.SS.UserModel.CellType.String);
                cell11.SetCellValue(bmatData.BMatUnit);
                cell11.CellStyle = style;

                ICell cell12 = row.CreateCell(12);//创建列 
                cell12.SetCellType(NPOI.SS.UserModel.CellType.String);
                cell12.SetCellValue(bmatData.BMatPricing);
                cell12.CellStyle = style;

                // Cell 13 stays empty but styled, matching the header's fourteenth column.
                ICell cell13 = row.CreateCell(13);//创建列
                cell13.SetCellType(NPOI.SS.UserModel.CellType.String);
                cell13.CellStyle = style;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 判断Excel中有没有指定颜色的样式,如果有返回色值,如果没有,创建一个样式,保存到excel总索引中,并返回色值;
        /// </summary>
        /// <param name="workbook">Excel</param>
        /// <param name="SystemColour">颜色</param>
        /// <returns>颜色索引</returns>
        private short GetXLColour(HSSFWorkbook workbook, System.Drawing.Color SystemColour)
        {
            // s is returned as 0 only when neither branch below assigns it.
            short s = 0;
            HSSFPalette XlPalette = workbook.GetCustomPalette();
            // FindColor looks for an exact RGB match in the workbook palette and returns null when
            // none exists.
            HSSFColor XlColour = XlPalette.FindColor(SystemColour.R, SystemColour.G, SystemColour.B);
            if (XlColour == null)
            {
                // STANDARD_PALETTE_SIZE is a constant (56) in NPOI 2.x: the colour is added where
                // a palette index is free, else the closest palette colour is used.
                if ((PaletteRecord.STANDARD_PALETTE_SIZE < 255))
                {
                    if (PaletteRecord.STANDARD_PALETTE_SIZE < 64)
                    {
                        // AddColor writes the colour into this workbook's custom palette, so a
                        // later call with the same RGB is found by FindColor and reuses that
                        // index.
                        try { XlColour = XlPalette.AddColor(SystemColour.R, SystemColour.G, SystemColour.B); }
                        catch { XlColour = XlPalette.FindSimilarColor(SystemColour.R, SystemColour.G, SystemColour.B); } // no free palette index: the nearest colour
                    }
                    else
                    {
                        XlColour = XlPalette.FindSimilarColor(SystemColour.R, SystemColour.G, SystemColour.B);
                    }
                    // Indexed is the palette index that the style fill properties take.
                    s = XlColour.Indexed;
                }
            }
            else
                s = XlColour.Indexed;
            return s;
        }

        /// <summary>
        /// Excel表格样式
        /// </summary>
        /// <param name="workbook">Excel</param>
        /// <param name="layer">层级</param>
        /// <returns>单元格样式</returns>
        public ICellStyle SetStyle(HSSFWorkbook workbook, int layer)
        {
            // Each call adds a new cell style to the workbook; all layers share the left,
            // vertically centred alignment and thin borders.
            ICellStyle scell = workbook.CreateCellStyle();
            scell.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
            scell.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            scell.BorderBottom = BorderStyle.Thin;
            scell.BorderLeft = BorderStyle.Thin;
            scell.BorderRight = BorderStyle.Thin;
            scell.BorderTop = BorderStyle.Thin;
            // Layers 0 to 4 pick LevelOneColor to LevelFiveColor; any other layer value gets the
            // borders but no fill.
            switch (layer)
            {

                case 0://第一层颜色
                    scell.FillForegroundColor = GetXLColour(workbook, LevelOneColor);
                    // Foreground and background are the same colour, so the AltBars pattern shows
                    // as a solid fill.
                    scell.FillPattern = FillPattern.AltBars;
                    scell.FillBackgroundColor = GetXLColour(workbook, LevelOneColor);
                    break;
                case 1://第二层颜色
                    scell.FillForegroundColor = GetXLColour(workbook, LevelTwoColor);
                    scell.FillPattern = FillPattern.AltBars;
                    scell.FillBackgroundColor = GetXLColour(workbook, LevelTwoColor);
                    break;
                case 2://第三层颜色
                    scell.FillForegroundColor = GetXLColour(workbook, LevelThreeColor);
                    scell.FillPattern = FillPattern.AltBars;
                    scell.FillBackgroundColor = GetXLColour(workbook, LevelThreeColor);
                    break;
                case 3://第四层颜色
                    scell.FillForegroundColor = GetXLColour(workbook, LevelFourColor);
                    scell.FillPattern = FillPattern.AltBars;
                    scell.FillBackgroundColor = GetXLColour(workbook, LevelFourColor);
                    break;
                case 4://第五层颜色
                    scell.FillForegroundColor = GetXLColour(workbook, LevelFiveColor);
                    scell.FillPattern = FillPattern.AltBars;
                    scell.FillBackgroundColor = GetXLColour(workbook, LevelFiveColor);
                    break;
            }
            return scell;
        }

        #endregion


        #region 窗套,合并物料方法;

        /// <summary>
        /// 多门,验证是否可以把此门扇合并
        /// </summary>
        /// <param name="varDataArr">待验证单组集合</param>
        /// <returns>合并之后的单组集合</returns>
        private static List<SingleGroup> ValidateDoorsCompare(List<SingleGroup> varDataArr)
        {
            // varList holds the first occurrence of each distinct door group; that entry's Number
            // counts how many inputs merged into it.
            List<SingleGroup> varList = new List<SingleGroup>();
            try
            {
                foreach (SingleGroup s in varDataArr)
                {
                    // Number is reset on the input object itself, so any earlier count on it is
                    // lost.
                    s.Number = 1;//把门扇数量初始化为一门
                    List<SingleGroup> varTemp = new List<SingleGroup>();
                    //相同门型,门扇规格尺寸,基材,用量色号,孔位相同    

                    varTemp = varList.Where(a => a.Name == s.Name
                       && a.GoodsType == s.GoodsType
                       && a.Width == s.Width && a.Height == s.Height && a.Depth == s.Depth
                       && a.BaseMat == s.BaseMat && a.ColorNumber == s.ColorNumber
                       && a.Holewidth == s.Holewidth && a.Holeheight == s.Holeheight && a.ObjectList.Count == s.ObjectList.Count
                       && a.QiCheng == s.QiCheng).ToList();
                    // varTemp holds the entries that match on group-level fields. The
                    // part-by-part comparison below runs over those entries, and the
                    // first entry whose parts all match receives the count.
                    if (varTemp.Count != 0)
                    {
                        // If the groups have no objects, the part loop never runs and the first
                        // candidate merges with isadd still true.
                        bool isadd = true;
                        foreach (SingleGroup sgroup in varTemp)
                        {
                            #region 单包部分;
                            for (int i = 0; i < sgroup.ObjectList.Count; i++)
                            {
                                // ParentNode is set while comparing, only for the candidate's
                                // objects up to the first mismatch.
                                sgroup.ObjectList[i].ParentNode = sgroup;
                                //单包物料属性性一致,包边条厚度长度成型规格,非单包部分色号用量一致;
                                if (sgroup.ObjectList[i].Oclass == s.ObjectList[i].Oclass//分类
                                    && sgroup.ObjectList[i].Name == s.ObjectList[i].Name//名字
                                    && sgroup.ObjectList[i].LinkCode == s.ObjectList[i].LinkCode//联动码
                                    && sgroup.ObjectList[i].Sect == s.ObjectList[i].Sect//片料选择
                                    && sgroup.ObjectList[i].ObjType == s.ObjectList[i].ObjType//物料类型
                                    && (sgroup.ObjectList[i].Material == null || s.ObjectList[i].Material == null ||//物料属性
                                   (sgroup.ObjectList[i].Material.ColorName == s.ObjectList[i].Material.ColorName//颜色名称电机黄
                                    && sgroup.ObjectList[i].Material.PartsNumber == s.ObjectList[i].Material.PartsNumber//颜色编号黄-pe12替换
                                    && sgroup.ObjectList[i].Material.BaseName == s.ObjectList[i].Material.BaseName//基材名称
                                    && sgroup.ObjectList[i].Material.BaseMat == s.ObjectList[i].Material.BaseMat//基材颜色编号
                                 )) && sgroup.ObjectList[i].VarList.Count == s.ObjectList[i].VarList.Count
                                    && (sgroup.ObjectList[i].VarList.Count > 0 ? (sgroup.ObjectList[i].VarList[0].Value == s.ObjectList[i].VarList[0].Value && (sgroup.ObjectList[i].VarList.Count < 2 || sgroup.ObjectList[i].VarList[1].Value == s.ObjectList[i].VarList[1].Value) && (sgroup.ObjectList[i].VarList.Count < 3 || sgroup.ObjectList[i].VarList[2].Value == s.ObjectList[i].VarList[2].Value)) : true))
                                {
                                    // isadd is set true again for each object, so only the
                                    // link-part check of the current object can clear it before
                                    // the next index.
                                    isadd = true;
                                    #region 多门不是移门;
                                    // Sliding doors ("移门") skip the link-part comparison and match
                                    // on the checks above alone.
                                    if (s.GoodsType != "移门")
                                    {
                                        // Link parts are compared only when both sides have a
                                        // LinkParts with a LinkList; if either is missing, this
                                        // object still counts as matching.
                                        if (sgroup.ObjectList[i].LinkParts != null && s.ObjectList[i].LinkParts != null && sgroup.ObjectList[i].LinkParts.LinkList != null && s.ObjectList[i].LinkParts.LinkList != null)
                                        {
                                            if (sgroup.ObjectList[i].LinkParts.LinkList.Count == s.ObjectList[i].LinkParts.LinkList.Count)
                                            {
                                                for (int j = 0; j < sgroup.ObjectList[i].LinkParts.LinkList.Count; j++)
                                                {
                                                    // Items are compared in list order on Name, Number
                                                    // and Specs, so the same items in a different order
                                                    // do not match.
                                                    if (!(sgroup.ObjectList[i].LinkParts.LinkList[j].Name == s.ObjectList[i].LinkParts.LinkList[j].Name
                                                        && sgroup.ObjectList[i].LinkParts.LinkList[j].Number == s.ObjectList[i].LinkParts.LinkList[j].Number
                                                        && sgroup.ObjectList[i].LinkParts.LinkList[j].Specs == s.ObjectList[i].LinkParts.LinkList[j].Specs))
                                                    {
                                                        isadd = false;//有任意一个不满足;
                                                        break;
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                isadd = false;
                                            }
                                        }
                                    }
                                    #endregion
                                }
                                else
                                {
                                    isadd = false;
                                }
                                if (isadd == false)
                                {
                                    break;
                                }
                            }
                            #endregion

                            if (isadd == true)//此单包物料可以合并,数量统计加1;
                            {
                                sgroup.Number = sgroup.Number + 1;
                                break;
                            }
                        }
                        // isadd is false only when the last candidate tried failed, which after
                        // the loop means no candidate took the count.
                        if (isadd == false)//没有相同的单组数据,直接添加到列表中
                        {
                            varList.Add(s);
                        }

                    }
                    else
                    {
                        varList.Add(s);
                    }
                }

                // For inputs A, B, C where B matches A on every check and C differs in one part
                // colour, the result is [A with Number 2, C with Number 1].
                return varList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 单包合并,符合条件才合并数量+1
        /// 1、跳过不上报的物料；
        /// 2、遍历每一条数据与已有数据进行匹配，同时满足以下条件才算匹配上；
        /// （1）名字、上报属性、物料类型、分类一致；
        /// （2）物料属性都为空，或都不为空且基材色号、色号一致；
        /// （3）变量列表的前三项（长宽厚）一致；
        /// 3、匹配上将之前符合匹配的数量加一，没有匹配的直接添加。
        /// </summary>
        /// <param name="ofs">单组</param>
        /// <returns></returns>
        private static List<OObject> ValidateSingleGroupCompare(SingleGroup ofs)
        {
            // varList holds one representative per distinct reported object, with its Number as
            // the count.
            List<OObject> varList = new List<OObject>();

            foreach (OObject obj in ofs.ObjectList)
            {

                //隐藏物料或者不上报物料
                if (obj.IsReport != "1")
                {
                    continue;
                }


                //初始化统计数量为1
                obj.Number = 1;
                //名称一致,颜色名称一致,色号一致,基材名称一致,基材色号一致,厚
                List<OObject> varTemp = new List<OObject>();
                // varTemp only tells whether any kept object matches; the loop below then raises
                // the first match in varList order.
                varTemp = varList.Where(a => CompareObjects(a, obj)).ToList();


                if (varTemp.Count != 0)
                {

                    foreach (OObject o in varList)
                    {
                        if (CompareObjects(o, obj))
                        {
                            o.Number += 1;
                            break;
                        }
                    }
                }
                else
                {
                    varList.Add(obj);
                }
            }


            // For reported objects X, Y, Z where Z equals X under CompareObjects, the result is [X
            // with Number 2, Y with Number 1].
            return varList;
        }

        /// <summary>
        /// 比较两个OObject对象是否相同
        /// </summary>
        /// <param name="obj1">物料对象</param>
        /// <param name="obj2">物料对象</param>
        /// <returns></returns>
        private static bool CompareObjects(OObject obj1, OObject obj2)
        {
            // Name, IsReport, ObjType and Oclass must all be equal before material and variables
            // are checked.
            if (obj1.Name == obj2.Name && obj1.IsReport == obj2.IsReport && obj1.ObjType == obj2.ObjType &&
                    obj1.Oclass == obj2.Oclass)
            {
                //物料属性判断
                var materialEqual = CompareProperties(obj1.Material, obj2.Material);
                if (materialEqual == 2)
                {
                    return false;
                }
                else if (materialEqual == 3)
                {
                    // Only BaseMat and PartsNumber are compared here; differences in ColorName or
                    // BaseName do not stop a match.
                    if (obj1.Material.BaseMat != obj2.Material.BaseMat || obj1.Material.PartsNumber != obj2.Material.PartsNumber)
                    {
                        return false;
                    }
                }

                //变量列表判断
                if (obj1.VarList == null && obj2.VarList == null)
                {
                    //都没有变量列表的话就相同

                }
                else
                {
                    if (obj1.VarList == null || obj2.VarList == null)
                    {
                        return false;
                    }
                    if (obj1.VarList.Count == obj2.VarList.Count)
                    {
                        if (obj1.VarList.Count > 0)
                        {
                            // Only the first three values are compared, so [600, 400, 18, 5] and
                            // [600, 400, 18, 9] match.
                            if (obj1.VarList[0].Value != obj2.VarList[0].Value)
                            {
                                return false;
                            }
                            else
                            {
                                if (obj1.VarList.Count > 1 && obj1.VarList[1].Value != obj2.VarList[1].Value)
                                {
                                    return false;
                                }
                                else
                                {
                                    if (obj1.VarList.Count > 2 && obj1.VarList[2].Value != obj2.VarList[2].Value)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断两个相同类型的对象是否为null或约等于null
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj1">第一个对象</param>
        /// <param name="obj2">第二个对象</param>
        /// <returns>1，都是null，
        /// 2，其中有一个是null
        /// 3，都不为null</returns>
        public static int CompareProperties<T>(T obj1, T obj2)
        {
            // T has no constraint, so for a non-nullable value type neither comparison with null
            // can be true and the result is always 3.
            if (obj1 == null && obj2 == null)
                return 1;
            else if (obj1 == null || obj2 == null)
                return 2;
            else
                return 3;
        }

        /// <summary>
        /// 五金件验证是否可以合并,名称,联动码,宽高厚
        /// </summary>
        /// <param name="varDataArr">待验证单组集合</param>
        /// <returns>合并之后的单组集合</returns>
        private static List<SingleGroup> ValidateHardwareCompare(List<SingleGroup> varDataArr)
        {
            // varList keeps the first hardware group of each kind, with Number as its count.
            List<SingleGroup> varList = new List<SingleGroup>();
            try
            {
                foreach (SingleGroup s in varDataArr)
                {
                    // Number is reset on the input object, which becomes the counted entry if it
                    // is appended.
                    s.Number = 1;//把五金物料初始化为一
                    List<SingleGroup> varTemp = new List<SingleGroup>();
                    //名称一致,联动码一致,厚、宽、高
                    varTemp = varList.Where(a => a.Name == s.Name
                       && a.LinkCode == s.LinkCode
                       && a.Width == s.Width && a.Height == s.Height && a.Depth == s.Depth).ToList();
                    if (varTemp.Count != 0)
                    {

                        // This loop walks only the pre-check matches, so an equal Name is
                        // required as well as link code and size.
                        foreach (SingleGroup sgroup in varTemp)
                        {
                            if (s.LinkCode == sgroup.LinkCode
                                && sgroup.Width == s.Width && sgroup.Height == s.Height && sgroup.Depth == s.Depth)
                            {
                                // Since the filter already required these fields, the first
                                // candidate always takes the count; four identical inputs give one
                                // entry with Number 4.
                                sgroup.Number += 1;//添加一个五金件了;
                                break;
                            }
                        }


                    }
                    else
                    {

                        varList.Add(s);

                    }
                }
                return varList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 材质(功能单元)验证是否可以进行合并
        /// </summary>
        /// <param name="varDataArr">待验证集合</param>
        /// <returns>验证之后的合并好的集合</returns>
        private static List<SingleGroup> ValidateFunctionUnit(List<SingleGroup> varDataArr)
        {//联动代码一致,单组名称一致,单组产品类型,
            // Drawers ("抽屉") also compare their box, face, handle and track; a drawer never
            // merges with a group of another GoodsType.
            List<SingleGroup> varList = new List<SingleGroup>();
            try
            {
                foreach (SingleGroup s in varDataArr)
                {
                    // Number is reset on the input object, so the first group of each kind starts
                    // its count at 1.
                    s.Number = 1;//把单组数量初始化为一
                    List<SingleGroup> varTemp = new List<SingleGroup>();
                    // Equal ObjectList.Count here keeps the index i in the part loop valid for
                    // both lists.
                    varTemp = varList.Where(a => a.LinkCode == s.LinkCode
                       && a.Name == s.Name
                       && a.GoodsType == s.GoodsType//产品类别
                       && a.Width == s.Width && a.Height == s.Height && a.Depth == s.Depth
                       && a.BaseMat == s.BaseMat && a.ColorNumber == s.ColorNumber && a.ObjectList.Count == s.ObjectList.Count).ToList();
                    if (varTemp.Count != 0)
                    {
                        // isadd stays true unless a candidate merges, in which case s is not
                        // appended.
                        bool isadd = true;
                        foreach (SingleGroup sgroup in varTemp)
                        {
                            // Each drawer part is checked only when s has it; if s lacks a part,
                            // the candidate's part is not checked.
                            if (s.GoodsType == "抽屉" && sgroup.GoodsType == "抽屉")
                            {
                                if (s.Box != null)
                                {
                                    // ParentNode is set before the comparison, so after a rejected
                                    // candidate it still points to the last candidate examined.
                                    s.Box.ParentNode = sgroup;
                                    if (sgroup.Box == null || !(s.Box.Width == sgroup.Box.Width && s.Box.Depth == sgroup.Box.Depth && s.Box.Height == sgroup.Box.Height && s.Box.Type == sgroup.Box.Type))
                                    {
                                        // A mismatching part moves on to the next candidate rather
                                        // than ending the search.
                                        continue;
                                    }
                                }
                                if (s.Face != null)
                                {
                                    s.Face.ParentNode = sgroup;
                                    if (sgroup.Face == null || !(s.Face.Name == sgroup.Face.Name &&
                                        s.Face.Width == sgroup.Face.Width && s.Face.Height == sgroup.Face.Height && s.Face.Depth == sgroup.Face.Depth
                                        && s.Face.BaseMat == sgroup.Face.BaseMat && s.Face.ColorNumber == sgroup.Face.ColorNumber))
                                    {
                                        continue;
                                    }
                                }
                                if (s.Handle != null)
                                {
                                    s.Handle.ParentNode = sgroup;
                                    if (sgroup.Handle == null || !(s.Handle.LinkCode == sgroup.Handle.LinkCode && s.Handle.Name == sgroup.Handle.Name))
                                    {
                                        continue;
                                    }
                                }
                                if (s.Track != null)
                                {
                                    s.Track.ParentNode = sgroup;
                                    if (sgroup.Track == null || !(s.Track.LinkCode == sgroup.Track.LinkCode && s.Track.Name == sgroup.Track.Name))
                                    {
                                        continue;
                                    }
                                }
                            }
                            else if (s.GoodsType == "抽屉" || sgroup.GoodsType == "抽屉")
                            {
                                continue;
                            }
                            bool isSame = true;
                            // Objects are compared by position. Material fields only count when
                            // both sides have a Material, as in ValidateDoorsCompare.
                            for (int i = 0; i < sgroup.ObjectList.Count; i++)
                            {
                                sgroup.ObjectList[i].ParentNode = sgroup;
                                // Unlike ValidateDoorsCompare, only VarList counts are compared,
                                // not their values, and link parts are not checked.
                                if (sgroup.ObjectList[i].Oclass != s.ObjectList[i].Oclass//分类
                                   || sgroup.ObjectList[i].Name != s.ObjectList[i].Name//名字
                                   || sgroup.ObjectList[i].LinkCode != s.ObjectList[i].LinkCode//联动码
                                   || sgroup.ObjectList[i].Sect != s.ObjectList[i].Sect//片料选择
                                   || sgroup.ObjectList[i].ObjType != s.ObjectList[i].ObjType//物料类型
                                   || sgroup.ObjectList[i].Material != null && s.ObjectList[i].Material != null && (sgroup.ObjectList[i].Material.ColorName != s.ObjectList[i].Material.ColorName//颜色名称电机黄
                                   || sgroup.ObjectList[i].Material.PartsNumber != s.ObjectList[i].Material.PartsNumber//颜色编号黄-pe12替换
                                   || sgroup.ObjectList[i].Material.BaseName != s.ObjectList[i].Material.BaseName//基材名称
                                   || sgroup.ObjectList[i].Material.BaseMat != s.ObjectList[i].Material.BaseMat)//基材颜色编号
                                   || sgroup.ObjectList[i].VarList.Count != s.ObjectList[i].VarList.Count
                                   )
                                {
                                    isSame = false;
                                    break;
                                }
                            }
                            if (isSame == true)
                            {
                                sgroup.Number = sgroup.Number + 1;
                                // Clearing isadd stops s being appended, since its count now sits
                                // on sgroup.
                                isadd = false;
                                break;
                            }
                        }
                        if (isadd == true)
                        {
                            varList.Add(s);
                        }

                    }
                    else
                    {

                        varList.Add(s);
                    }
                }

                // For drawers D1, D2 equal in every check and D3 with a different face colour, the
                // result is [D1 with Number 2, D3 with Number 1].
                return varList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 对文本进行保留小数位数制定，四舍五入、向下截取和向上取值
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="num">保留小数位数</param>
        /// <param name="type">0四舍五入，1 向下截取，2 向上取值</param>
        /// <returns>格式化之后的文本</returns>
        private static string FloatFormal(string text, int num, string type)
        {
            try
            {
                string result = "0";
                // Empty text gives "0".
                if (text == "")
                    return "0";
                // Text without a dot is returned unchanged, even if it is not a number, so "12"
                // stays "12" and "abc" stays "abc".
                if (!text.Contains("."))
                {
                    return text;
                }
                double float1;
                // Text with a dot that does not parse as a double gives "0".
                if (!double.TryParse(text, out float1))
                {
                    return "0";
                }
                // A type other than "0", "1" or "2" leaves result as "0".
                switch (type)
                {
                    case "0":
                        // Math.Round defaults to rounding half to even, so 0.125 with num 2 gives
                        // 0.12, not 0.13.
                        result = Math.Round(float1, num).ToString();
                        break;
                    case "1":
                        // The scaled value's text is cut at the dot, which truncates toward zero:
                        // 5.678 with num 1 gives 56.78, then "56", then 5.6, and -5.678 gives
                        // -5.6.
                        double pown = Math.Pow(10, num);
                        double temp = float1 * pown;
                        string temps = temp.ToString();
                        if (temps.IndexOf(".") > 0)
                        {
                            temps = temps.Substring(0, temps.IndexOf("."));
                        }
                        result = (Convert.ToDouble(temps) / pown).ToString();
                        break;
                    // Rounds up whenever the scaled value has a fraction. For
                    // example, 1.231 with num 2 becomes 123.1, then "124", then 1.24.
                    // And 1.2301 becomes 123.01, then "124", then 1.24.
                    case "2":
                        double xpown = Math.Pow(10, num);
                        double xtemp = float1 * xpown;
                        string xxtemp = xtemp.ToString();
                        if (xxtemp.Contains("."))
                        {
                            // Ceiling moves toward positive infinity, so -1.231 with num 2 gives
                            // -123.1, then -123, then -1.23.
                            xxtemp = Math.Ceiling(Convert.ToDouble(xxtemp)).ToString();
                        }
                        result = (Convert.ToDouble(xxtemp) / xpown).ToString();
                        break;
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 把小数右边的0去掉
        /// </summary>
        /// <param name="value">文本</param>
        /// <returns>去掉末尾0之后的文本</returns>
        public static string DealWidthFloat(string value)
        {
            try
            {
                // Empty text gives empty text.
                if (value == "")
                    return "";
                float i;
                // Text that does not parse as a float gives ""; otherwise the original text, not
                // the parsed number, is trimmed.
                if (!float.TryParse(value, out i))
                {
                    return "";
                }
                else
                {
                    // Text without a dot is returned as is, so zeros in whole numbers such as
                    // "100" are kept.
                    if (value.Contains('.'))
                    {
                        // The text is split into one-character strings so trailing characters can
                        // be blanked in place.
                        string[] tempArr = new string[value.Length];
                        for (int j = 0; j < value.Length; j++)
                        {
                            tempArr[j] = value[j] + "";
                        }
                        // Trailing zeros are blanked from the end, and the dot too if reached:
                        // "12.500" gives "12.5", "3.000" gives "3", "0.0" gives "0".
                        for (int j = tempArr.Length - 1; j >= 0; j--)
                        {
                            if (tempArr[j] != "0" && tempArr[j] != ".")
                            {
                                break;
                            }
                            else if (tempArr[j] == ".")
                            {
                                tempArr[j] = "";
                                break;
                            }
                            else
                            {
                                tempArr[j] = "";
                            }
                        }
                        // Joining the pieces skips the blanked characters and rebuilds the trimmed
                        // text.
                        StringBuilder strb = new StringBuilder();
                        foreach (string s in tempArr)
                        {
                            strb.Append(s);
                        }
                        return (strb.ToString());
                    }
                    else
                    {
                        return value;
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        #endregion

    }
}
