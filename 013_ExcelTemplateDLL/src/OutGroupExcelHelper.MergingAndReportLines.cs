/*
 * Collapses lists of BOM-derived groups, objects and links into counted distinct entries, formats
 * numeric text for sheet cells, creates bordered NPOI cell styles and rows, and walks a SceneBOM
 * into ReportDataModel rows. The four Validate methods and ValidateLinkList share one pattern:
 * each input item has its count reset to 1, the growing output list is filtered for candidates,
 * and the first candidate that passes the detailed check is incremented, otherwise the item itself
 * is appended. Output entries are the input objects themselves, so counts accumulate on them and
 * the first-seen item stands for its group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using DataModel.DocumentStructModel;
using ExcelTemplateDLL.Model;

namespace ExcelTemplateDLL
{
    public partial class OutGroupExcelHelper
    {
        /// <summary>
        /// Builds a new style on every call, so each call adds one more style to the workbook.
        /// Layers 0 to 4 pick LevelOneColor through LevelFiveColor; any other layer, such as -1 or
        /// 5, gets the thin borders and alignment only, with no fill.
        /// </summary>
        public NPOI.SS.UserModel.ICellStyle SetStyle(HSSFWorkbook workbook, int layer)
        {
            NPOI.SS.UserModel.ICellStyle style = workbook.CreateCellStyle();
            style.Alignment = HorizontalAlignment.Left;
            style.VerticalAlignment = VerticalAlignment.Center;
            style.BorderBottom = BorderStyle.Thin;
            style.BorderLeft = BorderStyle.Thin;
            style.BorderRight = BorderStyle.Thin;
            style.BorderTop = BorderStyle.Thin;
            // Each case sets the foreground and background to the same GetXLColour result, so the
            // AltBars pattern is drawn in a single colour.
            switch (layer)
            {
                case 0:
                    style.FillForegroundColor = GetXLColour(workbook, LevelOneColor);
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
            }

            return style;
        }

        /// <summary>
        /// 验证橱柜重新计算
        /// </summary>
        /// <param name="varDataArr"></param>
        /// <returns></returns>
        private static List<SingleGroup> ValidateDoorsCompare(List<SingleGroup> varDataArr)
        {
            // Holds the distinct groups found so far; each entry's Number ends as the count of
            // input groups merged into it. For example, three identical input groups yield one
            // entry with Number 3.
            List<SingleGroup> DataArr = new List<SingleGroup>();
            try
            {
                foreach (var item in varDataArr)
                {
                    // Reset before matching, so any Number the input carried is discarded and an
                    // item appended below starts its group at 1.
                    item.Number = 1;
                    // The cheap header key only decides whether a deeper comparison is worth
                    // doing. The deeper loop then walks only these candidates.
                    List<SingleGroup> list = DataArr.Where(a => a.Name == item.Name && a.GoodsType == item.GoodsType && a.Width == item.Width && a.Height == item.Height && a.Depth == item.Depth && a.BaseMat == item.BaseMat && a.ColorNumber == item.ColorNumber && a.Holewidth == item.Holewidth && a.Holeheight == item.Holeheight && a.ObjectList.Count == item.ObjectList.Count && a.QiCheng == item.QiCheng).ToList();
                    if (list.Count != 0)
                    {
                        // After the candidate loop, a true flag means some candidate absorbed the
                        // item and was incremented, and false means no candidate matched and the
                        // item becomes a new entry.
                        bool flag = true;
                        foreach (var dentity in list)
                        {
                            // Objects are compared position by position, so the same parts in a
                            // different order count as different. The filter already made the
                            // object counts equal, so item.ObjectList[i] exists for every i. Each
                            // candidate object is also re-parented to its group here as a side
                            // effect of comparing.
                            for (int i = 0; i < dentity.ObjectList.Count; i++)
                            {
                                dentity.ObjectList[i].ParentNode = dentity;
                                // Material fields count only when both sides have a Material; if
                                // either is null the material test passes. Of VarList only the
                                // counts and the first three Values are compared, so a fourth or
                                // later value may differ without breaking the match.
                                flag = dentity.ObjectList[i].Oclass == item.ObjectList[i].Oclass
                                    && dentity.ObjectList[i].Name == item.ObjectList[i].Name
                                    && dentity.ObjectList[i].LinkCode == item.ObjectList[i].LinkCode
                                    && dentity.ObjectList[i].Sect == item.ObjectList[i].Sect
                                    && dentity.ObjectList[i].ObjType == item.ObjectList[i].ObjType
                                    && ((dentity.ObjectList[i].Material != null && item.ObjectList[i].Material != null) ? (
                                    dentity.ObjectList[i].Material.ColorName == item.ObjectList[i].Material.ColorName
                                    && dentity.ObjectList[i].Material.PartsNumber == item.ObjectList[i].Material.PartsNumber
                                    && dentity.ObjectList[i].Material.BaseName == item.ObjectList[i].Material.BaseName
                                    && dentity.ObjectList[i].Material.BaseMat == item.ObjectList[i].Material.BaseMat) : true)
                                    && dentity.ObjectList[i].VarList.Count == item.ObjectList[i].VarList.Count &&
                                    (dentity.ObjectList[i].VarList.Count > 0 ? (
                                    dentity.ObjectList[i].VarList[0].Value == item.ObjectList[i].VarList[0].Value
                                    && (dentity.ObjectList[i].VarList.Count < 2 || dentity.ObjectList[i].VarList[1].Value == item.ObjectList[i].VarList[1].Value)
                                    && (dentity.ObjectList[i].VarList.Count < 3 || dentity.ObjectList[i].VarList[2].Value == item.ObjectList[i].VarList[2].Value)) : true);
                                // Linked parts are checked only after the object itself matched,
                                // and never for the "移门" goods type. If either LinkParts or either
                                // LinkList is null, the link check is skipped and the object's
                                // match stands.
                                if (flag && item.GoodsType != "移门")
                                {
                                    if (dentity.ObjectList[i].LinkParts != null && item.ObjectList[i].LinkParts != null)
                                    {
                                        if (dentity.ObjectList[i].LinkParts.LinkList != null && item.ObjectList[i].LinkParts.LinkList != null)
                                        {
                                            // A different number of links fails the object; equal
                                            // counts are compared link by link in order on Name,
                                            // Number and Specs, stopping at the first difference.
                                            if (dentity.ObjectList[i].LinkParts.LinkList.Count == item.ObjectList[i].LinkParts.LinkList.Count)
                                            {
                                                for (int j = 0; j < dentity.ObjectList[i].LinkParts.LinkList.Count; j++)
                                                {
                                                    flag = dentity.ObjectList[i].LinkParts.LinkList[j].Name == item.ObjectList[i].LinkParts.LinkList[j].Name
                                                        && dentity.ObjectList[i].LinkParts.LinkList[j].Number == item.ObjectList[i].LinkParts.LinkList[j].Number
                                                        && dentity.ObjectList[i].LinkParts.LinkList[j].Specs == item.ObjectList[i].LinkParts.LinkList[j].Specs;
                                                    if (!flag)
                                                        break;
                                                }
                                            }
                                            else
                                            {
                                                flag = false;
                                            }
                                        }
                                    }
                                }
                                // One failed object ends this candidate, and the outer loop moves
                                // on to the next candidate.
                                if (!flag)
                                {
                                    break;
                                }
                            }
                            // The first fully matching candidate absorbs the item, and later
                            // candidates are not examined.
                            if (flag)
                            {
                                dentity.Number = dentity.Number + 1;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            DataArr.Add(item);
                        }
                    }
                    else
                    {
                        DataArr.Add(item);
                    }
                }
                return DataArr;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 验证SingleGroup重新计算
        /// </summary>
        /// <param name="ofs"></param>
        /// <returns></returns>
        private static List<OObject> ValidateSingleGroupCompare(SingleGroup ofs)
        {
            // Merges repeated objects inside one group; the returned entries are the first
            // occurrences, with Number holding how many times each appeared.
            List<OObject> DataArr = new List<OObject>();
            foreach (var item in ofs.ObjectList)
            {
                // Reset before matching so each appended object starts its own count at 1.
                item.Number = 1;
                // The candidate key also needs IsReport, ObjType and Oclass to be equal. The
                // increment loop below then picks the first candidate that matches on the narrower
                // set of fields.
                List<OObject> list = DataArr.Where(a => a.Name == item.Name && a.IsReport == item.IsReport && a.ObjType == item.ObjType && a.Oclass == item.Oclass && a.Material.BaseMat == item.Material.BaseMat && a.Material.PartsNumber == item.Material.PartsNumber && a != null && item != null && a.VarList != null && a.VarList[0].Value == item.VarList[0].Value && a.VarList[1].Value == item.VarList[1].Value && a.VarList[2].Value == item.VarList[2].Value).ToList();
                // The filter already requires every field the loop below tests, so the first
                // candidate always passes and takes the increment. Both the filter and the loop
                // read Material and VarList[0] to VarList[2], so objects are expected to carry a
                // Material and at least three values.
                if (list.Count != 0)
                {
                    foreach (var dentity in list)
                    {
                        bool flag = dentity.Name == item.Name
                            && dentity.Material.BaseMat == item.Material.BaseMat
                            && dentity.Material.PartsNumber == item.Material.PartsNumber
                            && dentity.VarList[0].Value == item.VarList[0].Value
                            && dentity.VarList[1].Value == item.VarList[1].Value
                            && dentity.VarList[2].Value == item.VarList[2].Value;
                        if (flag)
                        {
                            dentity.Number = dentity.Number + 1;
                            break;
                        }
                    }
                }
                else
                {
                    DataArr.Add(item);
                }
            }
            // For example, four objects of which two agree on all compared fields give three
            // entries, one of them with Number 2.
            return DataArr;
        }
        /// <summary>
        /// 验证五金标配重新计算
        /// </summary>
        /// <param name="varDataArr"></param>
        /// <returns></returns>
        private static List<SingleGroup> ValidateHardwareCompare(List<SingleGroup> varDataArr)
        {
            // Counts hardware groups by name, link code and size alone.
            List<SingleGroup> DataArr = new List<SingleGroup>();
            try
            {
                foreach (var item in varDataArr)
                {
                    item.Number = 1;
                    // Unlike the door comparison, object lists, materials and colours are ignored,
                    // so hardware with equal Name, LinkCode and sizes is merged even if its parts
                    // differ.
                    List<SingleGroup> list = DataArr.Where(a => a.Name == item.Name && a.LinkCode == item.LinkCode && a.Width == item.Width && a.Height == item.Height && a.Depth == item.Depth).ToList();
                    if (list.Count != 0)
                    {
                        foreach (var dentity in list)
                        {
                            // The check repeats fields already required by the filter, so the
                            // first candidate always matches and receives the increment.
                            bool flag = item.LinkCode == dentity.LinkCode
                                && dentity.Width == item.Width
                                && dentity.Height == item.Height
                                && dentity.Depth == item.Depth;
                            if (flag)
                            {
                                dentity.Number = dentity.Number + 1;
                                break;
                            }
                        }
                    }
                    else
                    {
                        DataArr.Add(item);
                    }
                }
                return DataArr;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 根据组配单元来处理表格数据
        /// </summary>
        /// <param name="varDataArr"></param>
        /// <returns></returns>
        private static List<SingleGroup> ValidateFunctionUnit(List<SingleGroup> varDataArr)
        {
            // Merges function units, adding drawer-specific checks on top of the door-style object
            // comparison.
            List<SingleGroup> DataArr = new List<SingleGroup>();
            try
            {
                foreach (var item in varDataArr)
                {
                    item.Number = 1;
                    // This key includes LinkCode but leaves out Holewidth, Holeheight and QiCheng,
                    // which the door comparison uses.
                    List<SingleGroup> list = DataArr.Where(a => a.LinkCode == item.LinkCode && a.Name == item.Name && a.GoodsType == item.GoodsType && a.Width == item.Width && a.Height == item.Height
                        && a.Depth == item.Depth && a.BaseMat == item.BaseMat && a.ColorNumber == item.ColorNumber && a.ObjectList.Count == item.ObjectList.Count).ToList();
                    if (list.Count != 0)
                    {
                        // Stays true until a candidate is incremented; it then turns false so the
                        // item is not appended as a new entry.
                        bool flag = true;
                        foreach (var dentity in list)
                        {
                            bool match;
                            // Two drawers must also agree on each drawer part the new item has:
                            // Box on size and Type, Face on name, size, material and colour,
                            // Handle and Track on LinkCode and Name. A part that is null on the
                            // item is not checked, and any mismatch moves on to the next
                            // candidate.
                            if (item.GoodsType == "抽屉" && dentity.GoodsType == "抽屉")
                            {
                                if (item.Box != null)
                                {
                                    // The item's part is re-parented to the candidate before the
                                    // comparison, whether or not the candidate then matches.
                                    item.Box.ParentNode = dentity;
                                    match = dentity.Box != null && item.Box.Width == dentity.Box.Width && item.Box.Depth == dentity.Box.Depth && item.Box.Height == dentity.Box.Height && item.Box.Type == dentity.Box.Type;
                                    if (!match)
                                        continue;
                                }
                                if (item.Face != null)
                                {
                                    item.Face.ParentNode = dentity;
                                    match = item.Face.Name == dentity.Face.Name && item.Face.Width == dentity.Face.Width && item.Face.Height == dentity.Face.Height && item.Face.Depth == dentity.Face.Depth && item.Face.BaseMat == dentity.Face.BaseMat && item.Face.ColorNumber == dentity.Face.ColorNumber;
                                    if (!match)
                                        continue;
                                }
                                if (item.Handle != null)
                                {
                                    item.Handle.ParentNode = dentity;
                                    match = item.Handle.LinkCode == dentity.Handle.LinkCode && item.Handle.Name == dentity.Handle.Name;
                                    if (!match)
                                        continue;
                                }
                                if (item.Track != null)
                                {
                                    item.Track.ParentNode = dentity;
                                    match = item.Track.LinkCode == dentity.Track.LinkCode && item.Track.Name == dentity.Track.Name;
                                    if (!match)
                                        continue;
                                }
                            }
                            else if (item.GoodsType == "抽屉" || dentity.GoodsType == "抽屉")
                            {
                                continue;
                            }
                            // Reset for the object loop; when the groups have no objects, match
                            // stays true and the candidate is taken.
                            match = true;
                            for (int i = 0; i < dentity.ObjectList.Count; i++)
                            {
                                dentity.ObjectList[i].ParentNode = dentity;
                                // Unlike the door comparison, only the VarList counts are
                                // compared, not their Values, and linked parts are not checked at
                                // all.
                                match = dentity.ObjectList[i].Oclass == item.ObjectList[i].Oclass
                                    && dentity.ObjectList[i].Name == item.ObjectList[i].Name
                                    && dentity.ObjectList[i].LinkCode == item.ObjectList[i].LinkCode
                                    && dentity.ObjectList[i].Sect == item.ObjectList[i].Sect
                                    && dentity.ObjectList[i].ObjType == item.ObjectList[i].ObjType
                                    && ((dentity.ObjectList[i].Material != null && item.ObjectList[i].Material != null) ? (
                                    dentity.ObjectList[i].Material.ColorName == item.ObjectList[i].Material.ColorName
                                    && dentity.ObjectList[i].Material.PartsNumber == item.ObjectList[i].Material.PartsNumber
                                    && dentity.ObjectList[i].Material.BaseName == item.ObjectList[i].Material.BaseName
                                    && dentity.ObjectList[i].Material.BaseMat == item.ObjectList[i].Material.BaseMat) : true)
                                    && dentity.ObjectList[i].VarList.Count == item.ObjectList[i].VarList.Count;
                                if (!match)
                                    break;
                            }
                            if (match == false)
                            {
                                continue;
                            }
                            else if (match)
                            {
                                dentity.Number = dentity.Number + 1;
                                flag = false;
                                break;
                            }
                        }
                        if (flag)
                        {
                            DataArr.Add(item);
                        }
                    }
                    else
                    {
                        DataArr.Add(item);
                    }
                }
                return DataArr;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 重新计算连接件
        /// </summary>
        /// <param name="linkList"></param>
        /// <returns></returns>
        private static List<Link> ValidateLinkList(List<Link> linkList)
        {
            // Merges links that share Name, Number and Specs; for example, five links of which
            // three agree give three entries, one with Count "3".
            List<Link> DataArr = new List<Link>();
            try
            {
                foreach (var item in linkList)
                {
                    // Count is kept as text; every entry in the output starts at "1" and is only
                    // ever incremented, so the Convert.ToInt32 below always sees integer text such
                    // as "2" and writes "3".
                    item.Count = "1";
                    List<Link> tempItem = DataArr.Where(a => item.Name == a.Name && item.Number == a.Number && item.Specs == a.Specs).ToList();
                    if (tempItem.Count != 0)
                    {
                        // Only the first matching entry is incremented; since entries are appended
                        // only when no match exists, there is at most one anyway.
                        string count = tempItem[0].Count;
                        tempItem[0].Count = (Convert.ToInt32(count) + 1).ToString();
                    }
                    else
                    {
                        DataArr.Add(item);
                    }
                }
                return DataArr;
            }
            catch (Exception e)
            {

                throw e;
            }
        }
        /// <summary>
        /// 设置小数位数并四舍五入
        /// </summary>
        /// <param name="text"></param>
        /// <param name="num"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string FloatFormal(string text, int num, string type)
        {
            try
            {

                // Starts at "0", so a type other than "0", "1" or "2" returns "0" for any
                // parseable decimal text.
                string result = "0";
                // Empty text gives "0". Text without '.' is returned untouched, even if it is not
                // a number, so integers keep their original form.
                if (text == "")
                    return "0";
                if (!text.Contains('.'))
                {
                    return text;
                }
                double d = 0.0;
                if (!double.TryParse(text, out d))
                {
                    return "0";
                }
                // Type "0" rounds, "1" truncates and "2" rounds up, each to num decimal places.
                switch (type)
                {
                    case "0":
                        // Math.Round without a MidpointRounding argument rounds halves to even, so
                        // 2.5 with num 0 gives 2 and 3.5 gives 4.
                        result = Math.Round(d, num).ToString();
                        break;
                    case "1":
                        // Truncates by scaling, cutting the text at '.', and scaling back: 3.149
                        // with num 2 gives 314.9, then "314", then 3.14. Negative values go toward
                        // zero the same way, so -3.149 gives -3.14.
                        double bs = Math.Pow(10, num);
                        double temds = d * bs;
                        string strtemds = temds.ToString();
                        if (strtemds.IndexOf(".") > 0)
                        {
                            strtemds = strtemds.Substring(0, strtemds.IndexOf("."));
                        }
                        double th1 = Convert.ToDouble(strtemds) / bs;
                        result = th1.ToString();
                        break;
                    case "2":
                        // Rounds up whenever the scaled value has a fraction. For example,
                        // 3.141 with num 2 gives 314.1, then 315, then 3.15, and 3.1401 gives
                        // 314.01, then 315, then 3.15.
                        double bs1 = Math.Pow(10, num);
                        double temds1 = d * bs1;
                        string strtemds1 = temds1.ToString();
                        if (strtemds1.Contains('.'))
                        {
                            strtemds1 = Math.Ceiling(temds1).ToString();
                        }
                        double th2 = Convert.ToDouble(strtemds1) / bs1;
                        result = th2.ToString();
                        break;
                }
                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 处理多列最后一行小数不显示0
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string DealWidthFloat(string value)
        {
            // Strips trailing zeros after the decimal point, then the point itself: "12.500" gives
            // "12.5" and "12.000" gives "12". Empty or non-numeric text gives "", and numeric text
            // without '.' such as "100" is returned as is, so integer zeros are kept.
            if (value == "")
                return "";
            float f = 0;
            if (!float.TryParse(value, out f))
            {
                return "";
            }
            else if (value.Contains('.'))
            {
                // Characters are copied to one-character strings so trailing ones can be blanked
                // in place before the array is joined again.
                string[] values = new string[value.Length];
                for (int i = 0; i < value.Length; i++)
                {
                    values[i] = value[i].ToString();
                }
                // Walks back from the end: each '0' is blanked and the scan continues, a '.' is
                // blanked and ends it, and any other character ends it. Because the text contains
                // '.', the scan stops at the point at the latest and never reaches integer zeros.
                for (int i = values.Length - 1; i >= 0; i--)
                {
                    if (values[i] == "0" || values[i] == ".")
                    {
                        if (values[i] == ".")
                        {
                            values[i] = "";
                            break;
                        }
                        values[i] = "";
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                StringBuilder sb = new StringBuilder();
                foreach (string item in values)
                {
                    sb.Append(item);
                }
                return sb.ToString();
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Same trimming for a float formatted with ToString first; for example, 2.50f prints as
        /// "2.5" and comes back unchanged.
        /// </summary>
        public static string DealWidthFloat(float value)
        {
            string s = value.ToString();
            if (s == "")
                return "";
            float f = 0;
            if (!float.TryParse(s, out f))
            {
                return "";
            }
            else if (s.Contains('.') && !s.Contains('E') && !s.Contains('e'))
            {
                string[] values = new string[s.Length];
                for (int i = 0; i < s.Length; i++)
                {
                    values[i] = s[i].ToString();
                }
                for (int i = values.Length - 1; i >= 0; i--)
                {
                    if (values[i] == "0" || values[i] == ".")
                    {
                        if (values[i] == ".")
                        {
                            values[i] = "";
                            break;
                        }
                        values[i] = "";
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                StringBuilder sb = new StringBuilder();
                foreach (string item in values)
                {
                    sb.Append(item);
                }
                return sb.ToString();
            }
            else
            {
                return s;
            }
        }
        /// <summary>
        /// 加行
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="startIndex"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        private static NPOI.SS.UserModel.IRow CreateRow(NPOI.SS.UserModel.ISheet sheet, int startIndex, int i = 1)
        {
            // With i equal to 1, the default, the row is created at startIndex; any other value
            // appends a row after the sheet's LastRowNum and ignores startIndex.
            NPOI.SS.UserModel.IRow row = null;
            if (i == 1)
            {
                row = sheet.CreateRow(startIndex);
            }
            else
            {
                row = sheet.CreateRow(sheet.LastRowNum + 1);
            }

            return row;
        }

        #region 处理报表GetTable.er 前序遍历解析SceneBOM
        /// <summary>
        /// 解析SceneBOM
        /// </summary>
        /// <param name="scenBom"></param>
        public static void DealWidthSceneBOMProducts(DataModel.DocumentStructModel.SceneBOM scenBom, List<ReportDataModel> modelList)
        {

            #region 柜体
            // Cabinets are processed before loose goods, so their rows come first in modelList. A
            // null scenBom or a null list skips that section and adds nothing.
            if (scenBom != null && scenBom.ComposeGroupList != null)
            {
                //柜体
                foreach (ComposeGroup item in scenBom.ComposeGroupList)
                {
                    // The group is linked to its scene before its handler runs.
                    item.ParentNode = scenBom;
                    DealWidthComposeGroupProducts(item, modelList);
                }
            }
            #endregion
            #region 散件
            if (scenBom != null && scenBom.GoodList != null && scenBom.GoodList.GoodList != null)
            {
                //散件
                foreach (GoodsData item in scenBom.GoodList.GoodList)
                {
                    // Loose goods are passed on without the ParentNode link that cabinet groups
                    // receive.
                    DealWidthGoodProduct(item, modelList);
                }
            }
            #endregion
        }
        /// <summary>
        /// 柜体
        /// </summary>
        /// <param name="compose"></param>
        public static void DealWidthComposeGroupProducts(ComposeGroup compose, List<ReportDataModel> modelList)
        {

            #region ComposeGroup数据解析
            // Only groups flagged IsReport "1" produce their own row; the loop over
            // SingleGroupList runs either way, so single groups of an unreported cabinet are still
            // visited.
            if (compose.IsReport == "1")
            {
                ReportDataModel model = new ReportDataModel();
                model.ComposeGroup = compose;
                model.ComposeId = compose.ID;
                model.GroupID = compose.GroupID;
                model.SingleId = null;
                model.ParentId = null;
                model.NodeType = "柜体";
                model.GoodsType = compose.GoodsType;
                model.SubType = compose.SubType;
                model.ObjType = null;
                model.OClass = null;
                model.DataClass = compose.DataClass;
                model.Name = compose.Name;
                model.LinkCode = compose.LinkCode;
                model.BaseName = compose.BaseName;//基材名称
                model.ColorName = compose.ColorName;//颜色名称
                // Sizes are remapped for the report: Width goes to Length, Height to Width, and
                // Depth to Thick.
                model.Length = compose.Width;
                model.Width = compose.Height;
                model.Thick = compose.Depth;
                model.TotalArea = 0;//总面积，需要后期再求
                model.UnitName = compose.UnitName;
                model.Count = 1;
                // The customer price wins unless it is 0, in which case SealsPrice is used.
                model.Price = compose.CustomerPrice == 0 ? compose.SealsPrice : compose.CustomerPrice; //销售价格￥
                model.FactoryPrice = compose.FactoryPrice; //出厂价￥
                model.Discount = compose.DiscountRate;
                model.TotalAmounts = Convert.ToDouble((compose.TotalAmounts == null || compose.TotalAmounts != "") ? compose.TotalAmounts : "0");// 总价￥
                model.SplitName = compose.SplitName;
                model.CountMode = compose.CountMode;
                model.NoStandRate = 1;
                model.ProcessFee = compose.ProcessFee; //加工费
                model.MinAmount = compose.MinAmount; //最低消费
                model.AddFeeRate = compose.AddFeeRate; //加价费＄
                model.TotalPrice = 0; //总价钱
                modelList.Add(model);
            }

            #endregion
            // SingleGroupList must be non-null, since a foreach over null throws
            // NullReferenceException. Each single group is parented to this cabinet and is also
            // handed the cabinet directly.
            foreach (SingleGroup item in compose.SingleGroupList)
            {
                item.ParentNode = compose;
                DealWidthSingleGroupProducts(item, modelList, compose);
            }
        }



        #endregion
    }
}
