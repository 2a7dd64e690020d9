/*
 * Writes the door, drawer-face and decoration rows of a bill of materials into NPOI sheets,
 * reading a SceneBOM's compose groups and the single groups inside them. Two methods take a sheet
 * and append nine-column rows after whatever it already holds. The workbook overload of
 * CreateDoorList instead builds one new sheet per door type, each with its own title, order
 * details and header rows. Every row is prepared with CreateRow(row, 9) and then filled through
 * GetCell(0..8) in a fixed column order: name, colour, base material, three sizes, unit, quantity
 * and an item number. Decoration rows depend on an XML settings file that says, per goods type,
 * whether a group is listed whole or part by part.
 */
using CNCDataModel;
using BomExcelDLL.DataModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace BomExcelDLL.Excel
{
    public partial class ExcelHelperCYNENOR
    {
        //创建门清单
        private static void CreateDoorList(SceneBOM scenebom, ISheet sheet)
        {
            /* 设置EXCEL行列样式 */
            ICellStyle style = sheet.Workbook.CreateCellStyle();
            // One style with thin borders, centred wrapped text and a 17-point bold font is built
            // once per call and shared by every cell this method writes.
            style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            style.WrapText = true;
            //创建单元格字体样式
            IFont font = sheet.Workbook.CreateFont();
            font.FontHeightInPoints = 17;//设置字体大小
            font.Boldweight = 700;
            style.SetFont(font);
            // Any exception inside the loops ends the whole method quietly, for example one raised
            // by a null GoodsType. Rows already appended stay in the sheet.
            try
            {
                // Compose groups are visited in order. Each one can add drawer-face rows and door
                // rows, but at most one row for its exact "移门" groups.
                foreach (ComposeGroup cgroup in scenebom.ComposeGroupList)
                {
                    // index is reset to 1 for each compose group and is advanced only by an exact
                    // "移门" group, so only the first such group writes a row. LMList's count
                    // becomes that row's quantity. For a compose group with three "移门" groups, the
                    // first writes one row with quantity 3 and the other two are skipped.
                    int index = 1;
                    List<SingleGroup> LMList = cgroup.SingleGroupList.Where(a => a.GoodsType == "移门").ToList();
                    foreach (SingleGroup G in cgroup.SingleGroupList)
                    {
                        // A group whose GoodsType contains "抽屉" and whose SubType is none of the
                        // four listed kinds gets one row for its Face. The row uses the Face's
                        // wheight, wwidth and wdepth, unit "个" and quantity "1". A null SubType
                        // passes the inequality tests, so the null check just below is what skips
                        // it.
                        if (G.GoodsType.Contains("抽屉") && (G.SubType != "平板抽屉") && (G.SubType != "键盘抽") && (G.SubType != "格子架") && (G.SubType != "裤架"))
                        {
                            if (G.SubType == null)
                                continue;

                            // Groups with no Face are passed over here, but they still go on to
                            // the door filter below.
                            if (G.Face != null)
                            {
                                // LastRowNum + 1 appends after the sheet's current last row, so
                                // rows land in the order the groups are visited.
                                IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                                CreateRow(row, 9);

                                ICell cell = row.GetCell(0);
                                cell.CellStyle = style;
                                cell.SetCellValue(G.Face.Name);

                                ICell cell2 = row.GetCell(1);
                                cell2.CellStyle = style;
                                cell2.SetCellValue(G.Face.ColorName);

                                ICell cell3 = row.GetCell(2);
                                cell3.CellStyle = style;
                                cell3.SetCellValue(G.Face.BaseName);

                                ICell cell4 = row.GetCell(3);
                                cell4.CellStyle = style;
                                cell4.SetCellValue(G.Face.wheight);

                                ICell cell5 = row.GetCell(4);
                                cell5.CellStyle = style;
                                cell5.SetCellValue(G.Face.wwidth);

                                ICell cell6 = row.GetCell(5);
                                cell6.CellStyle = style;
                                cell6.SetCellValue(G.Face.wdepth);

                                ICell cell7 = row.GetCell(6);
                                cell7.CellStyle = style;
                                cell7.SetCellValue("个");

                                ICell cell8 = row.GetCell(7);
                                cell8.CellStyle = style;
                                cell8.SetCellValue("1");

                                ICell cell9 = row.GetCell(8);
                                cell9.CellStyle = style;
                                cell9.SetCellValue("");
                            }
                        }

                        //如果是定制门板，不生成门清单
                        if (!G.GoodsType.Contains("门") || G.GoodsType.Contains("门") && G.GoodsType.Contains("平板") || G.PanelType == "0" && G.SubType == null || G.PanelType == "0" && G.SubType != null && !G.SubType.Contains("吸塑") || (null != G.SubType && G.SubType.Contains("平板")))
                            continue;

                        //移门（门洞大小）
                        if (G.GoodsType == "移门" && index != 1)
                            continue;

                        // A group reaches this point only if four conditions hold. Its GoodsType
                        // contains "门" but not "平板". Its SubType has no "平板". Either its PanelType
                        // is not "0" or its SubType contains "吸塑". In the skip test above, &&
                        // binds tighter than ||. For example, PanelType "0" with SubType "吸塑门板"
                        // passes, while PanelType "0" with a null SubType is skipped.
                        IRow row0 = sheet.CreateRow(sheet.LastRowNum + 1);
                        CreateRow(row0, 9);

                        ICell cell0 = row0.GetCell(0);
                        cell0.CellStyle = style;
                        cell0.SetCellValue(G.Name);

                        ICell cell01 = row0.GetCell(1);
                        cell01.CellStyle = style;
                        cell01.SetCellValue(G.ColorName);

                        ICell cell02 = row0.GetCell(2);
                        cell02.CellStyle = style;
                        cell02.SetCellValue(G.BaseName);

                        // Columns 3 to 5 get their style here. Their values are set in the branch
                        // below, which chooses between opening sizes and product sizes.
                        ICell cell03 = row0.GetCell(3);
                        cell03.CellStyle = style;


                        ICell cell04 = row0.GetCell(4);
                        cell04.CellStyle = style;

                        ICell cell05 = row0.GetCell(5);
                        cell05.CellStyle = style;
                        //移门记录门洞大小
                        if (G.GoodsType.Contains("移门"))
                        {
                            // Only an exact "移门" advances index. A GoodsType that merely contains
                            // "移门" still uses opening sizes but is not limited to one row.
                            if (G.GoodsType == "移门")
                                index++;
                            // Sliding doors are sized by the door opening (Holeheight, Holewidth)
                            // rather than by the panel. Depth stays the group's own Depth.
                            cell03.SetCellValue(G.Holeheight);
                            cell04.SetCellValue(G.Holewidth);
                            cell05.SetCellValue(G.Depth);
                        }
                        else
                        {
                            cell03.SetCellValue(G.Height);
                            cell04.SetCellValue(G.Width);
                            cell05.SetCellValue(G.Depth);
                        }

                        ICell cell06 = row0.GetCell(6);
                        cell06.CellStyle = style;
                        cell06.SetCellValue("扇");

                        ICell cell07 = row0.GetCell(7);
                        cell07.CellStyle = style;
                        // The single sliding-door row carries, as a number, how many exact "移门"
                        // groups this compose group holds. Every other door row gets the text "1".
                        if (G.GoodsType == "移门")
                        {
                            cell07.SetCellValue(LMList.Count);
                        }
                        else
                        {
                            cell07.SetCellValue("1");
                        }

                        ICell cell08 = row0.GetCell(8);
                        cell08.CellStyle = style;
                        cell08.SetCellValue("");
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        //创建定制门清单
        private static void CreateDoorList(SceneBOM scenebom, IWorkbook workbook)
        {

            // DoorList gathers every single group, across all compose groups, whose GoodsType
            // contains "门". TypeList maps each distinct door type to its match mode. "0" means the
            // key is a SubType. "1" means the key is a GoodsType, used because SubType was null or
            // empty.
            List<SingleGroup> DoorList = new List<SingleGroup>();
            Dictionary<String, String> TypeList = new Dictionary<string, string>();

            //取出所有门以及门的类型，过滤掉其他产品
            foreach (ComposeGroup cgroup in scenebom.ComposeGroupList)
            {
                foreach (SingleGroup G in cgroup.SingleGroupList)
                {
                    if (!G.GoodsType.Contains("门"))
                        continue;

                    // Each collected door gets a back reference to its compose group, which
                    // changes the input model.
                    G.ParentCompose = cgroup;
                    DoorList.Add(G);

                    if (G.SubType != null && G.SubType != "")
                    {
                        // The first door to bring in a key fixes that key's match mode. If a
                        // SubType text equals another door's GoodsType, the later door finds the
                        // key already present and adds nothing. That door then appears only if the
                        // existing mode matches it.
                        if (!TypeList.ContainsKey(G.SubType))
                        {
                            TypeList.Add(G.SubType, "0");
                        }
                    }
                    else { 
                        if (!TypeList.ContainsKey(G.GoodsType))
                        {
                            TypeList.Add(G.GoodsType, "1");
                        }
                    }
                }
            }

            // Each key gets its own sheet, named after the key. Every door is checked against
            // every key, so the work grows with the number of doors times the number of types.
            foreach (KeyValuePair<String, String> Mtype in TypeList)
            {
                /* 创建sheet1 */
                ISheet sheet1 = workbook.CreateSheet(Mtype.Key);

                // Rows 0 and 1 are merged across columns 0 to 8 into a single title cell, which
                // reads the key followed by "清单".
                IRow row0 = sheet1.CreateRow(0);
                IRow row1 = sheet1.CreateRow(1);

                CreateRow(row0, 9);
                CreateRow(row1, 9);

                //全表样式文字加改大两点
                ICellStyle style = sheet1.Workbook.CreateCellStyle();
                // The title style has thin borders, centred text and a 20-point bold font.
                style.BorderBottom = BorderStyle.Thin;
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
                style.Alignment = HorizontalAlignment.Center;
                style.VerticalAlignment = VerticalAlignment.Center;


                //创建单元格字体样式
                IFont font = sheet1.Workbook.CreateFont();
                font.FontHeightInPoints = 20;//设置字体大小
                font.Boldweight = 700;
                style.SetFont(font);

                //设置表头大小
                row0.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(0, 1, 0, 8));


                ICell cell0 = row0.GetCell(0);
                cell0.CellStyle = style;
                cell0.SetCellValue(Mtype.Key + "清单");


                IRow row2 = sheet1.CreateRow(2);
                IRow row3 = sheet1.CreateRow(3);
                IRow row4 = sheet1.CreateRow(4);

                //全表样式文字加改大两
                ICellStyle style2 = sheet1.Workbook.CreateCellStyle();
                // Order details, headers and data rows use this style: the same borders and
                // centring with an 18-point bold font, and no wrapping.
                style2.BorderBottom = BorderStyle.Thin;
                style2.BorderLeft = BorderStyle.Thin;
                style2.BorderRight = BorderStyle.Thin;
                style2.BorderTop = BorderStyle.Thin;
                style2.Alignment = HorizontalAlignment.Center;
                style2.VerticalAlignment = VerticalAlignment.Center;

                //创建单元格字体样式
                IFont font2 = sheet1.Workbook.CreateFont();
                font2.FontHeightInPoints = 18;//设置字体大小
                font2.Boldweight = 700;
                style2.SetFont(font2);

                //当前日期年月日
                string D_time = DateTime.Now.ToString("yyyy-MM-dd");

                // CreateRow is called for rows 2 to 4 before the GetCell calls below read cells 0
                // to 8 from them.
                CreateRow(row2, 9);
                CreateRow(row3, 9);
                CreateRow(row4, 9);

                // Row 3 is merged into one empty spacer across all nine columns. Row 2 holds three
                // label/value pairs: customer, order date and order code. Each value is merged
                // over two columns: 1-2, 4-5 and 7-8.
                row3.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(3, 3, 0, 8));
                row2.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 1, 2));
                row2.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 4, 5));
                row2.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(2, 2, 7, 8));

                ICell cell = row2.GetCell(0);
                cell.CellStyle = style2;
                cell.SetCellValue("客户名称");

                ICell cell2 = row2.GetCell(1);
                cell2.CellStyle = style2;
                cell2.SetCellValue(scenebom.UserName);

                ICell cell3 = row2.GetCell(3);
                cell3.CellStyle = style2;
                cell3.SetCellValue("订单日期");

                ICell cell4 = row2.GetCell(4);
                cell4.SetCellValue(D_time);

                ICell cell5 = row2.GetCell(6);
                cell5.CellStyle = style2;
                cell5.SetCellValue("订单编号");

                ICell cell6 = row2.GetCell(7);
                cell6.CellStyle = style2;
                cell6.SetCellValue(scenebom.OrderCode);

                ICell cell7 = row4.GetCell(0);
                // SetColumnWidth takes units of 1/256 of a character. So 20*16*24 = 7680 makes
                // column 0 thirty characters wide, 16*16*20 = 5120 gives twenty, and 12*16*20 =
                // 3840 gives fifteen.
                row4.Sheet.SetColumnWidth(0, (int)(20 * 16 * 24));
                cell7.CellStyle = style2;
                cell7.SetCellValue("货品名称");

                ICell cell8 = row4.GetCell(1);
                row4.Sheet.SetColumnWidth(1, (int)(16 * 16 * 20));
                cell8.CellStyle = style2;
                cell8.SetCellValue("花色");

                ICell cell9 = row4.GetCell(2);
                row4.Sheet.SetColumnWidth(2, (int)(16 * 16 * 20));
                cell9.CellStyle = style2;
                cell9.SetCellValue("基材");

                ICell cell10 = row4.GetCell(3);
                row4.Sheet.SetColumnWidth(3, (int)(16 * 16 * 20));
                cell10.CellStyle = style2;
                cell10.SetCellValue("成品长度");

                ICell cell11 = row4.GetCell(4);
                row4.Sheet.SetColumnWidth(4, (int)(12 * 16 * 20));
                cell11.CellStyle = style2;
                cell11.SetCellValue("成品宽度");

                ICell cell12 = row4.GetCell(5);
                row4.Sheet.SetColumnWidth(5, (int)(12 * 16 * 20));
                cell12.CellStyle = style2;
                cell12.SetCellValue("成品厚度");

                ICell cell13 = row4.GetCell(6);
                row4.Sheet.SetColumnWidth(6, (int)(12 * 16 * 20));
                cell13.CellStyle = style2;
                cell13.SetCellValue("单位");

                ICell cell14 = row4.GetCell(7);
                row4.Sheet.SetColumnWidth(7, (int)(12 * 16 * 20));
                cell14.CellStyle = style2;
                cell14.SetCellValue("数量");

                ICell cell15 = row4.GetCell(8);
                row4.Sheet.SetColumnWidth(8, (int)(16 * 16 * 20));
                cell15.CellStyle = style2;
                cell15.SetCellValue("货品编号");

                foreach (SingleGroup S in DoorList)
                {
                    // A door belongs on this sheet when the key equals its SubType under mode "0",
                    // or its GoodsType under mode "1". Any other door falls to continue.
                    if (Mtype.Value == "0" && Mtype.Key == S.SubType || Mtype.Value == "1" && Mtype.Key == S.GoodsType)
                    {

                    }
                    else { continue; }

                    // Sliding doors are listed part by part. First comes a merged heading row with
                    // the group name and Height*Width*Depth, then one row per object, then one row
                    // per linked item.
                    if (S.GoodsType.Contains("移门"))
                    {
                        // The heading row's own index is reused for its merge, which spans columns
                        // 0 to 8.
                        int index = sheet1.LastRowNum + 1;
                        IRow row = sheet1.CreateRow(index);
                        CreateRow(row, 9);
                        row.Sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(index, index, 0, 8));
                        ICell cell01 = row.GetCell(0);
                        cell01.CellStyle = style2;
                        cell01.SetCellValue(S.Name + "(" + S.Height + "*" + S.Width + "*" + S.Depth + ")");

                        // Links from all of this door's objects are collected first and written
                        // only after the last object row. Linked items therefore follow the panels
                        // as one block.
                        List<Link> LinkList = new List<Link>();
                        foreach (OObject item in S.ObjectList)
                        {
                            if (null != item.LinkParts && item.LinkParts.LinkList.Count != 0)
                            {
                                LinkList.AddRange(item.LinkParts.LinkList);
                            }

                            int index01 = sheet1.LastRowNum + 1;
                            IRow row01 = sheet1.CreateRow(index01);
                            CreateRow(row01, 9);


                            ICell cell02 = row01.GetCell(0);
                            cell02.CellStyle = style2;
                            cell02.SetCellValue(item.Name);



                            ICell cell03 = row01.GetCell(1);
                            cell03.CellStyle = style2;
                            // Colour and base material stay blank for objects with no Material.
                            if (item.Material != null)
                                cell03.SetCellValue(item.Material.ColorName);


                            ICell cell04 = row01.GetCell(2);
                            cell04.CellStyle = style2;
                            if (item.Material != null)
                                cell04.SetCellValue(item.Material.BaseName);


                            ICell cell05 = row01.GetCell(3);
                            cell05.CellStyle = style2;

                            ICell cell06 = row01.GetCell(4);
                            cell06.CellStyle = style2;


                            ICell cell07 = row01.GetCell(5);
                            cell07.CellStyle = style2;


                            // Sizes come from the object's variables by NickName: Length, Width
                            // and Thickness fill columns 3, 4 and 5. EdgeSet, kLength, kWidth and
                            // any other name are ignored. A repeated name overwrites the earlier
                            // value in the same cell.
                            foreach (Var v in item.VarList)
                            {
                                switch (v.NickName)
                                {
                                    case "Length":
                                        cell05.SetCellValue(v.Value);
                                        break;
                                    case "Width":
                                        cell06.SetCellValue(v.Value);
                                        break;
                                    case "Thickness":
                                        cell07.SetCellValue(v.Value);
                                        break;
                                    case "EdgeSet":
                                        break;
                                    case "kLength":
                                        break;
                                    case "kWidth":
                                        break;
                                    default:
                                        break;
                                }

                            }
                            ICell cell08 = row01.GetCell(6);
                            cell08.CellStyle = style2;
                            cell08.SetCellValue(item.UnitName);


                            ICell cell09 = row01.GetCell(7);
                            cell09.CellStyle = style2;
                            cell09.SetCellValue("1");


                            ICell cell010 = row01.GetCell(8);
                            cell010.CellStyle = style2;
                            cell010.SetCellValue("");
                        }


                        if (LinkList.Count > 0)
                        {
                            foreach (Link L in LinkList)
                            {
                                // Link rows leave colour, material and sizes empty. Each has
                                // quantity "1" and puts the link's Number in the last column.
                                IRow rowM = sheet1.CreateRow(sheet1.LastRowNum + 1);
                                CreateRow(rowM, 9);

                                ICell cellM = rowM.GetCell(0);
                                cellM.CellStyle = style2;
                                cellM.SetCellValue(L.Name);

                                ICell cellM2 = rowM.GetCell(1);
                                cellM2.CellStyle = style2;
                                cellM2.SetCellValue("");

                                ICell cellM3 = rowM.GetCell(2);
                                cellM3.CellStyle = style2;
                                cellM3.SetCellValue("");

                                ICell cellM4 = rowM.GetCell(3);
                                cellM4.CellStyle = style2;

                                ICell cellM5 = rowM.GetCell(4);
                                cellM5.CellStyle = style2;

                                ICell cellM6 = rowM.GetCell(5);
                                cellM6.CellStyle = style2;

                                cellM4.SetCellValue("");
                                cellM5.SetCellValue("");
                                cellM6.SetCellValue("");

                                ICell cellM7 = rowM.GetCell(6);
                                cellM7.CellStyle = style2;
                                cellM7.SetCellValue(L.UnitName);

                                ICell cellM8 = rowM.GetCell(7);
                                cellM8.CellStyle = style2;
                                cellM8.SetCellValue("1");

                                ICell cellM9 = rowM.GetCell(8);
                                cellM9.CellStyle = style2;
                                cellM9.SetCellValue(L.Number);
                            }
                        }
                    }
                    else
                    {


                        // Any other door type gets one row for the whole group, with unit "扇" and
                        // quantity "1".
                        IRow row = sheet1.CreateRow(sheet1.LastRowNum + 1);
                        CreateRow(row, 9);


                        ICell cell02 = row.GetCell(0);
                        cell02.CellStyle = style2;
                        cell02.SetCellValue(S.Name);



                        ICell cell03 = row.GetCell(1);
                        cell03.CellStyle = style2;
                        cell03.SetCellValue(S.ColorName);


                        ICell cell04 = row.GetCell(2);
                        cell04.CellStyle = style2;
                        cell04.SetCellValue(S.BaseName);


                        ICell cell05 = row.GetCell(3);
                        cell05.CellStyle = style2;

                        ICell cell06 = row.GetCell(4);
                        cell06.CellStyle = style2;


                        ICell cell07 = row.GetCell(5);
                        cell07.CellStyle = style2;


                        // Width goes to column 3, Height to column 4 and Depth to column 5. Each
                        // value is converted to a float and formatted with no decimals, so a width
                        // of 596.7 is written as the text "597".
                        cell05.SetCellValue(Convert.ToSingle(S.Width).ToString("0"));
                        cell06.SetCellValue(Convert.ToSingle(S.Height).ToString("0"));
                        cell07.SetCellValue(Convert.ToSingle(S.Depth).ToString("0"));

                        ICell cell08 = row.GetCell(6);
                        cell08.CellStyle = style2;
                        cell08.SetCellValue("扇");


                        ICell cell09 = row.GetCell(7);
                        cell09.CellStyle = style2;
                        cell09.SetCellValue("1");


                        ICell cell010 = row.GetCell(8);
                        cell010.CellStyle = style2;
                        cell010.SetCellValue("");
                    }

                }
            }
        }

        //创建饰条清单
        private static void CreateDecorationList(SceneBOM scenebom, ISheet sheet)
        {
            /* 设置EXCEL行列样式 */
            ICellStyle style = sheet.Workbook.CreateCellStyle();
            style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            style.WrapText = true;
            //创建单元格字体样式
            IFont font = sheet.Workbook.CreateFont();
            font.FontHeightInPoints = 17;//设置字体大小
            font.Boldweight = 700;
            style.SetFont(font);

            // The settings file is looked up in a Config folder under the process's current
            // directory. If the file is absent, the method returns before writing any row.
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external references in the file, such as a DTD or external
            // entities, are not fetched.
            xmlDoc.XmlResolver = null;
            string file = Environment.CurrentDirectory + "\\Config\\OutputMaterialListSetting.xml";

            if (!File.Exists(file))
                return;

            // Load sits outside the try, so a file that fails to parse throws to the caller
            // instead of being swallowed.
            xmlDoc.Load(file);

            try
            {
                // Any failure while writing rows ends the method quietly, keeping the rows already
                // appended.
                foreach (ComposeGroup cgroup in scenebom.ComposeGroupList)
                {
                    foreach (SingleGroup G in cgroup.SingleGroupList)
                    {
                        string kind = G.GoodsType;
                        // This list's settings live under MaterialSet/MSheet with id 4. The lookup
                        // returns the same node for every group, so if it is missing, every group
                        // is skipped and no rows are written.
                        XmlNode node = xmlDoc.SelectSingleNode("MaterialSet/MSheet[@id='4']");

                        if (node == null)
                            continue;

                        // A Var whose type attribute equals the group's GoodsType puts that goods
                        // type on this list, and types without one are left out. The GoodsType is
                        // pasted into the XPath inside quotes, so a value containing an apostrophe
                        // makes the query fail. That failure ends the method through the catch.
                        XmlNode varnode = node.SelectSingleNode("Var[@type='" + kind + "']");

                        if (varnode == null)
                            continue;

                        // If the Var has no splite attribute, GetNamedItem returns null, and the
                        // resulting exception ends the method through the catch. Only the exact
                        // text "true" lists parts separately; any other value lists the group as
                        // one row.
                        string splite = varnode.Attributes.GetNamedItem("splite").Value;

                        if (splite == "true")
                        {
                            foreach (OObject obj in G.ObjectList)
                            {
                                // Each object of the group becomes its own row with quantity "1",
                                // appended after the sheet's current last row.
                                IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                                CreateRow(row, 9);

                                ICell cell0 = row.GetCell(0);
                                cell0.CellStyle = style;
                                cell0.SetCellValue(obj.Name);

                                ICell cell1 = row.GetCell(1);
                                cell1.CellStyle = style;
                                ICell cell2 = row.GetCell(2);
                                cell2.CellStyle = style;
                                // Colour and base material stay blank for an object with no
                                // Material.
                                if (obj.Material != null)
                                {
                                    cell1.SetCellValue(obj.Material.ColorName);
                                    cell2.SetCellValue(obj.Material.BaseName);
                                }

                                ICell cell3 = row.GetCell(3);
                                cell3.CellStyle = style;

                                ICell cell4 = row.GetCell(4);
                                cell4.CellStyle = style;

                                ICell cell5 = row.GetCell(5);
                                cell5.CellStyle = style;

                                // Sizes are taken by position, not by name. Only an object with
                                // exactly three variables gets columns 3 to 5 from them, in list
                                // order. Any other count leaves the size cells empty.
                                if (obj.VarList.Count == 3)
                                {
                                    cell3.SetCellValue(obj.VarList[0].Value);
                                    cell4.SetCellValue(obj.VarList[1].Value);
                                    cell5.SetCellValue(obj.VarList[2].Value);
                                }

                                ICell cell6 = row.GetCell(6);
                                cell6.CellStyle = style;
                                cell6.SetCellValue(obj.UnitName);

                                ICell cell7 = row.GetCell(7);
                                cell7.CellStyle = style;
                                cell7.SetCellValue("1");

                                ICell cell8 = row.GetCell(8);
                                cell8.CellStyle = style;
                                cell8.SetCellValue("");
                            }
                        }
                        else
                        {
                            // One row stands for the whole group, using the group's own name,
                            // colour, base material and unit.
                            IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                            CreateRow(row, 9);

                            ICell cell0 = row.GetCell(0);
                            cell0.CellStyle = style;
                            cell0.SetCellValue(G.Name);

                            ICell cell1 = row.GetCell(1);
                            cell1.CellStyle = style;
                            cell1.SetCellValue(G.ColorName);

                            ICell cell2 = row.GetCell(2);
                            cell2.CellStyle = style;
                            cell2.SetCellValue(G.BaseName);

                            ICell cell3 = row.GetCell(3);
                            cell3.CellStyle = style;
                            ICell cell4 = row.GetCell(4);
                            cell4.CellStyle = style;
                            ICell cell5 = row.GetCell(5);
                            cell5.CellStyle = style;
                            SpecDataModel spec;
                            // orderSpecSize receives Width, Height and Depth in that order. Its
                            // result's Width, Height and Depth fill columns 3, 4 and 5.
                            spec = orderSpecSize(G.Width, G.Height, G.Depth);
                            cell3.SetCellValue(spec.Width);
                            cell4.SetCellValue(spec.Height);
                            cell5.SetCellValue(spec.Depth);

                            ICell cell6 = row.GetCell(6);
                            cell6.CellStyle = style;
                            cell6.SetCellValue(G.UnitName);

                            ICell cell7 = row.GetCell(7);
                            cell7.CellStyle = style;
                            cell7.SetCellValue("1");

                            ICell cell8 = row.GetCell(8);
                            cell8.CellStyle = style;
                            cell8.SetCellValue("");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

    }
}
