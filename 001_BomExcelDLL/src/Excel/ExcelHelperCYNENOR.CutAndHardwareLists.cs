/*
 * Turns a scene bill of materials into two sheets: a cut list with one row per board and a
 * hardware list with merged quantities. The cut list walks compose groups, single groups and their
 * objects, sets parent links, filters the boards and writes a fixed 29-column row for each. The
 * hardware list gathers its items into separate lists (tracks, hardware objects, connectors,
 * parts), merging duplicates by key, and only then writes 7-column rows. The hardware pass also
 * changes the model it reads: matching tracks, hardware objects, connectors and parts get their
 * Count increased. For folding-door groups it may also add a new hardware object to the group's
 * ObjectList. Smaller helpers compare objects, fill optional spec columns and adjust column counts
 * or offsets from the ML output switches.
 */
using BomExcelDLL.DataModel;
using BomExcelDLL.DataModel.MLSetting;
using CNCDataModel;
using log4net;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace BomExcelDLL.Excel
{
    public partial class ExcelHelperCYNENOR
    {
        /// <summary>
        /// 零件清单
        /// </summary>
        /// <param name="scenebom">构件明细对象</param>
        /// <param name="sheet">sheet表</param>
        /// <param name="mlset">ML配置</param>
        private static void CreateCabinetBodyList_CutList(SceneBOM scenebom, ISheet sheet, MLSet mlset = null)
        {
            //设置单元格风格
            ICellStyle style = sheet.Workbook.CreateCellStyle();
            // One style with thin borders on all sides, centred text, wrapping and a bold 17-point
            // font is created per call and shared by every cell this method writes, so changing it
            // restyles the whole cut list.
            style.BorderBottom = BorderStyle.Thin;
            style.BorderLeft = BorderStyle.Thin;
            style.BorderRight = BorderStyle.Thin;
            style.BorderTop = BorderStyle.Thin;
            style.Alignment = HorizontalAlignment.Center;
            style.VerticalAlignment = VerticalAlignment.Center;
            style.WrapText = true;
            IFont fonttitle = sheet.Workbook.CreateFont();
            fonttitle.FontHeightInPoints = (short)17;
            fonttitle.Boldweight = (short)700;
            style.SetFont(fonttitle);

            #region 零件清单
            // Rows are collected first and written afterwards, so only objects that pass both
            // filters below appear; a compose group or single group with no qualifying boards adds
            // no rows at all.
            List<OObject> outPutList = new List<OObject>();
            foreach (ComposeGroup compose in scenebom.ComposeGroupList)
            {
                // The parent links set here and on each single group and object are what later
                // lets a row reach its compose group's Name for the component column. They are set
                // before filtering, so skipped objects get them too.
                compose.Parent = scenebom;
                foreach (SingleGroup singleGroup in compose.SingleGroupList)
                {
                    singleGroup.ParentCompose = compose;
                    foreach (var obj in singleGroup.ObjectList)
                    {
                        //零件对象的父元素是柜子对象，用于确定产品型号
                        //产品  E4150-18x
                        //构件  E4150-18x-1
                        //组合  E4150-18x-1-1
                        //单体  E4150-18x-1-1-1
                        //零件
                        obj.ParentSingle = singleGroup;
                        //零件清单末级输出明细不输出异形板，只输出板件
                        if ((obj.ObjType == "异形板" && mlset.OutPutSheet.Vars[1].Value == "0") || !obj.ObjType.Contains("板"))
                        {
                            // An object is skipped when its ObjType has no "板" in it, or when it
                            // is a "异形板" and the second OutPutSheet switch is "0". With that
                            // switch at "1", shaped boards are listed with the plain boards.
                            continue;
                        }
                        //吸塑边框抽屉的活动抽屉面板不在零件清单中输出
                        if (singleGroup.SubType != null && (singleGroup.SubType.Contains("边框") || singleGroup.SubType.Contains("吸塑")))
                        {
                            // Only objects whose DrawerFace is exactly "1" are dropped, and only
                            // inside groups whose SubType mentions "边框" or "吸塑". Other boards of
                            // those groups are still listed.
                            if (obj.DrawerFace != null && obj.DrawerFace == "1")
                            {
                                continue;
                            }
                        }
                        // Objects are added in scene order with no merging, so identical boards
                        // from different groups give separate rows, each with its own Count.
                        outPutList.Add(obj);
                    }
                }
            }

            foreach (OObject obj in outPutList)
            {
                //填充数据
                IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                // Every index from 0 to 28 is fetched below and used without a null check, so the
                // row must hold 29 cells before any of them is touched.
                CreateRow(row, 29);
                //用户对应订单项目
                ICell cell0 = row.GetCell(0);
                cell0.CellStyle = style;
                //用户地址
                ICell cell1 = row.GetCell(1);
                cell1.CellStyle = style;
                //构件
                ICell cell2 = row.GetCell(2);
                cell2.CellStyle = style;
                //订单编号
                ICell cell3 = row.GetCell(3);
                cell3.CellStyle = style;
                //零件名称
                ICell cell4 = row.GetCell(4);
                cell4.SetCellValue(obj.Name);
                cell4.CellStyle = style;
                //封边编码
                ICell cell5 = row.GetCell(5);
                cell5.CellStyle = style;
                //厚
                ICell cell6 = row.GetCell(6);
                cell6.CellStyle = style;
                //长
                ICell cell7 = row.GetCell(7);
                cell7.CellStyle = style;
                //宽
                ICell cell8 = row.GetCell(8);
                cell8.CellStyle = style;
                ICell cell9 = row.GetCell(9);
                cell9.CellStyle = style;
                ICell cell10 = row.GetCell(10);
                cell10.CellStyle = style;
                //封边标准
                ICell cell11 = row.GetCell(11);
                cell11.CellStyle = style;
                //基材
                ICell cell12 = row.GetCell(12);
                cell12.CellStyle = style;
                //色号
                ICell cell13 = row.GetCell(13);
                cell13.CellStyle = style;
                //用量
                ICell cell14 = row.GetCell(14);
                cell14.SetCellValue(obj.Count);
                cell14.CellStyle = style;
                //零件属性
                ICell cell15 = row.GetCell(15);
                cell15.SetCellValue(obj.ObjType);
                cell15.CellStyle = style;
                ICell cell16 = row.GetCell(16);
                cell16.CellStyle = style;
                ICell cell17 = row.GetCell(17);
                cell17.CellStyle = style;

                // Base material and colour go to columns 12 and 13 only when a Material is
                // present. Without one those cells stay styled but empty, and so do columns 20 and
                // 28.
                if (obj.Material != null)
                {
                    cell12.SetCellValue(obj.Material.BaseName);//基材
                    cell13.SetCellValue(obj.Material.ColorName);//色号
                }
                if (obj.VarList != null && obj.VarList.Count > 0)
                {
                    // VarList is read by position: index 0 is length (column 7), 1 width (column
                    // 8), 2 thickness (column 6), 4 and 5 go to columns 9 and 10. Each value
                    // passes through DealWidthFloat, and a missing index leaves an empty string.
                    cell6.SetCellValue(obj.VarList.Count > 2 ? DealWidthFloat(obj.VarList[2].Value) : "");
                    cell7.SetCellValue(obj.VarList.Count > 0 ? DealWidthFloat(obj.VarList[0].Value) : "");
                    cell8.SetCellValue(obj.VarList.Count > 1 ? DealWidthFloat(obj.VarList[1].Value) : "");
                    cell9.SetCellValue(obj.VarList.Count > 4 ? DealWidthFloat(obj.VarList[4].Value) : "");
                    cell10.SetCellValue(obj.VarList.Count > 5 ? DealWidthFloat(obj.VarList[5].Value) : "");
                    // Index 3 holds the edge-band standard and is written raw, without
                    // DealWidthFloat, unlike the dimension values; its Edge1 to Edge6 fields fill
                    // columns 22 to 27 further down.
                    cell11.SetCellValue(obj.VarList.Count > 3 ? obj.VarList[3].Value : "");//封边标准 
                }
                //构件编号
                if (obj.ParentSingle != null && obj.ParentSingle.ParentCompose != null)
                {
                    // The component column shows the compose group name, reached through the
                    // parent links set while collecting.
                    cell2.SetCellValue(obj.ParentSingle.ParentCompose.Name);
                }
                if (scenebom != null)
                {
                    //用户订单号
                    cell0.SetCellValue(scenebom.UserName);
                    //用户地址
                    cell1.SetCellValue(scenebom.UserAddr);
                    //订单编号
                    cell3.SetCellValue(scenebom.OrderCode);
                    // Columns 5, 16 and 17 are filled only when the object has a CncCode. Each is
                    // the scene OrderCode prefixed to Code, Code1 or Code2, and a null Code1 or
                    // Code2 gives an empty cell.
                    if (obj.CncCode != null)
                    {
                        // With _IsRail at "0" hyphens are removed before joining: OrderCode "A1"
                        // with Code "1-2-3" gives "A1123". Any other value keeps them and gives
                        // "A11-2-3".
                        if (mlset._IsRail == "0")//对应前端的书名号
                        {
                            cell5.SetCellValue(scenebom.OrderCode + obj.CncCode.Code.Replace("-", ""));//封边编码
                            cell16.SetCellValue(obj.CncCode.Code1 != null ? scenebom.OrderCode + obj.CncCode.Code1.Replace("-", "") : "");
                            cell17.SetCellValue(obj.CncCode.Code2 != null ? scenebom.OrderCode + obj.CncCode.Code2.Replace("-", "") : "");
                        }
                        else
                        {
                            cell5.SetCellValue(scenebom.OrderCode + obj.CncCode.Code);//封边编码
                            cell16.SetCellValue(obj.CncCode.Code1 != null ? scenebom.OrderCode + obj.CncCode.Code1 : "");
                            cell17.SetCellValue(obj.CncCode.Code2 != null ? scenebom.OrderCode + obj.CncCode.Code2 : "");
                        }
                    }
                }

                ICell cell18 = row.GetCell(18);
                ICell cell19 = row.GetCell(19);

                string strAdd = "";
                // The remark in column 21 is built step by step. It starts with "异形" for shaped
                // types and may gain a slot label, joined by a comma, for example "异形,半槽".
                if (obj.ObjType.Contains("异形"))
                {
                    strAdd += "异形";
                }
                if (obj.DrillData != null)
                {
                    // Holes and slots are told apart only by whether the drill's Name contains "孔"
                    // or "槽". A name holding both counts in both lists, and any hole at all puts
                    // "打孔" in column 18.
                    List<Drill> listDrill = obj.DrillData.DrillList.Where(a => a.Name.Contains("孔")).ToList();
                    List<Drill> listSolt = obj.DrillData.DrillList.Where(a => a.Name.Contains("槽")).ToList();
                    cell18.SetCellValue(listDrill.Count > 0 ? "打孔" : "");
                    //开槽时备注里面写的是通槽，则显示通槽，否则显示半槽
                    string strMore = "";
                    // With at least one slot, the label is "通槽" when the object's Memo contains
                    // "通槽" and "半槽" otherwise. With no slots, column 19 stays empty whatever the
                    // memo says.
                    if (obj.Memo != null && obj.Memo.Contains("通槽"))
                    {
                        strMore = listSolt.Count > 0 ? "通槽" : "";
                        cell19.SetCellValue(strMore);
                    }
                    else
                    {
                        strMore = listSolt.Count > 0 ? "半槽" : "";
                        cell19.SetCellValue(strMore);
                    }
                    if (strMore != "")
                    {
                        // The comma is added only when both parts exist: "" plus "通槽" gives "通槽",
                        // while "异形" plus "通槽" gives "异形,通槽".
                        strAdd = strAdd == "" ? strMore : strAdd + "," + strMore;
                    }
                }
                cell18.CellStyle = style;
                cell19.CellStyle = style;
                //纹理方向
                ICell cell20 = row.GetCell(20);
                // Column 20 takes the material's MapDir as it is, so grain direction is shown in
                // whatever form the material data holds it.
                cell20.SetCellValue(obj.Material != null ? obj.Material.MapDir : "");
                cell20.CellStyle = style;
                //备注
                ICell cell21 = row.GetCell(21);
                cell21.SetCellValue(strAdd);
                cell21.CellStyle = style;
                ICell cell22 = row.GetCell(22);
                cell22.CellStyle = style;
                ICell cell23 = row.GetCell(23);
                cell23.CellStyle = style;
                ICell cell24 = row.GetCell(24);
                cell24.CellStyle = style;
                ICell cell25 = row.GetCell(25);
                cell25.CellStyle = style;
                ICell cell26 = row.GetCell(26);
                cell26.CellStyle = style;
                ICell cell27 = row.GetCell(27);
                cell27.CellStyle = style;
                // The six edge columns need a fourth VarList entry. Shorter lists leave columns 22
                // to 27 styled but empty.
                if (obj.VarList != null && obj.VarList.Count > 3)
                {
                    cell22.SetCellValue(obj.VarList[3].Edge1);
                    cell23.SetCellValue(obj.VarList[3].Edge2);
                    cell24.SetCellValue(obj.VarList[3].Edge3);
                    cell25.SetCellValue(obj.VarList[3].Edge4);
                    cell26.SetCellValue(obj.VarList[3].Edge5);
                    cell27.SetCellValue(obj.VarList[3].Edge6);
                }
                ICell cell28 = row.GetCell(28);
                cell28.CellStyle = style;
                if (obj.Material != null)
                {
                    // The last column joins colour name then base name with no separator, so
                    // colour "White" and base "MDF" give "WhiteMDF".
                    cell28.SetCellValue(obj.Material.ColorName + obj.Material.BaseName);
                }
            }
            #endregion
        }
        /// <summary>
        /// 对比两个对象是否相同
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="obj1"></param>
        /// <returns></returns>
        private static bool CompareObject(OObject obj, OObject obj1)
        {
            //判断零件名称和位置类型是否一样
            if (obj1.Name != obj.Name || obj1.Oclass != obj.Oclass || obj.ObjType != obj1.ObjType)
            {
                // Two objects differ as soon as Name, Oclass or ObjType differ; the remaining
                // checks only run when all three match.
                return false;
            }
            //判断材质和参数是否一样
            else
            {
                // Materials are compared only when both objects have one. If one side has none,
                // colour, base and grain direction are not checked, and the result can still be
                // true.
                if (obj1.Material != null && obj.Material != null)
                {
                    if (obj.Material.ColorName != obj1.Material.ColorName || obj1.Material.BaseName != obj.Material.BaseName || obj1.Material.MapDir != obj.Material.MapDir)
                    {
                        return false;
                    }
                }
                //判断差显的时候是否相同
                if (obj.VarList != null && obj1.VarList != null)
                {
                    // When both VarLists exist their lengths must match. Only the first four
                    // Values are then compared, so differences from index 4 onward are ignored.
                    if (obj.VarList.Count != obj1.VarList.Count)
                        return false;
                    if (obj.VarList.Count > 0 && obj1.VarList.Count > 0)
                    {
                        if (obj.VarList[0].Value != obj1.VarList[0].Value
                           || obj.VarList[1].Value != obj1.VarList[1].Value
                           || obj.VarList[2].Value != obj1.VarList[2].Value
                           || obj.VarList[3].Value != obj1.VarList[3].Value)
                        {
                            return false;
                        }
                    }
                }
                // Reaching here means every check that applied passed. A null VarList on either
                // side skips the parameter comparison entirely.
                return true;
            }
        }
        /// <summary>
        /// 设置单元格是否输出（构件清单2 使用）此方法为临时方法，为区分程序和产品配置的一个特殊
        /// </summary>
        /// <param name="mlset"></param>
        /// <param name="row"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        private static int CreateCutSpecSheetCell(MLSet mlset, IRow row, ICellStyle style, OObject obj)
        {
            // The return value is the number of extra columns written: 2 when the sheet setting is
            // "2", otherwise 0.
            int index = 0;
            try
            {
                if (mlset != null && mlset.Sheet == "2")//构造2  暂时这么写
                {
                    ICell cell = row.GetCell(6);
                    cell.CellStyle = style;
                    ICell cell1 = row.GetCell(7);
                    cell1.CellStyle = style;
                    // Columns 6 and 7 receive VarList entries 4 and 5 only when those indexes
                    // exist; otherwise the cells are styled and left empty.
                    if (obj.VarList.Count > 4)
                    {
                        cell.SetCellValue(DealWidthFloat(obj.VarList[4].Value));
                    }
                    if (obj.VarList.Count > 5)
                    {
                        cell1.SetCellValue(DealWidthFloat(obj.VarList[5].Value));
                    }
                    // The index is set only after both cells are handled. If an exception is
                    // thrown before this line it is logged and 0 is returned.
                    index = 2;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged against this class and not rethrown, so the caller always gets
                // an int back.
                LogHelper.WriteLog(typeof(ExcelHelperCYNENOR), ex);
            }
            return index;
        }
        /// <summary>
        /// 计算单元格实际长度
        /// </summary>
        /// <param name="columnCount"></param>
        /// <param name="mlset"></param>
        /// <returns></returns>
        private static int CalColumnCount(int columnCount, MLSet mlset)
        {
            //如果底板或者层板零件输出
            if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2 && mlset.OutPut.Vars[0].Value == "0")
            {
                // Each OutPut switch set to "0" removes one column, and only when OutPut holds
                // exactly two Vars. Starting from 12 with both switches "0" gives 10.
                columnCount--;
            }
            //如果只输出异形板
            if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2 && mlset.OutPut.Vars[1].Value == "0")
            {
                columnCount--;
            }
            // With OutPut missing, or a Var count other than two, the count comes back unchanged.
            return columnCount;
        }
        /// <summary>
        /// 筛选出要输出的结果，通用ML生产
        /// </summary>
        /// <param name="row"></param>
        /// <param name="style"></param>
        private static int SelectOutPut(IRow row, ICellStyle style, int addc, MLSet mlset, OObject obj)
        {
            //如果不输出异形板
            if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2 && mlset.OutPut.Vars[1].Value == "0")
            {
                // addc is a running column offset. A "0" for the second switch writes nothing and
                // shifts the next column one place left, so the type column takes the slot the "1"
                // would have used.
                addc--;
            }
            else
            {
                // With addc = 2 and both switches "1", column 10 gets the literal "1" and column
                // 11 gets ObjType below.
                ICell cell = row.GetCell(8 + addc);
                cell.CellStyle = style;
                cell.SetCellValue("1");
            }
            //如果不输出板件
            if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2 && mlset.OutPut.Vars[0].Value == "0")
            {
                // A "0" for the first switch skips the type column and lowers the offset again, so
                // with both switches "0" and addc = 2 the method writes nothing and returns 0.
                addc--;
            }
            else
            {
                ICell cell1 = row.GetCell(9 + addc);
                cell1.CellStyle = style;
                cell1.SetCellValue(obj.ObjType);
            }
            // The adjusted offset is returned so the caller can place the columns that follow.
            return addc;
        }
        /// <summary>
        /// 五金清单
        /// </summary>
        /// <param name="scenebom">SceneBOM对象</param>
        /// <param name="sheet">sheet表</param>
        private static void CreateHardwareList(SceneBOM scenebom, ISheet sheet)
        {
            //设置单元格风格
            ICellStyle style = sheet.Workbook.CreateCellStyle();
            // The style matches the cut list's: thin borders, centred and wrapped text, bold
            // 17-point font, one instance shared by every hardware cell.
            style.BorderBottom = BorderStyle.Thin;
            style.BorderLeft = BorderStyle.Thin;
            style.BorderRight = BorderStyle.Thin;
            style.BorderTop = BorderStyle.Thin;
            style.Alignment = HorizontalAlignment.Center;
            style.VerticalAlignment = VerticalAlignment.Center;
            style.WrapText = true;
            IFont fonttitle = sheet.Workbook.CreateFont();
            fonttitle.FontHeightInPoints = (short)17;
            fonttitle.Boldweight = (short)700;
            style.SetFont(fonttitle);

            #region 五金清单
            try
            {
                //修改五金件合并的方式
                List<OObject> hardWareList = new List<OObject>();
                // Each kind of item has its own list with its own merge key, and the lists are
                // written to the sheet in a fixed order: single groups, tracks, hardware objects,
                // connectors, then parts.
                List<Link> linkList = new List<Link>();
                List<Track> trankList = new List<Track>();
                List<Parts> partList = new List<Parts>();
                List<SingleGroup> listSingleGroup = new List<SingleGroup>();
                List<SingleGroup> listQiCheng = new List<SingleGroup>();
                foreach (ComposeGroup compose in scenebom.ComposeGroupList)
                {
                    // Parts lists at compose, single-group, object and scene level all feed one
                    // partList through DealWidthPartsWJ, so equal parts from anywhere in the scene
                    // end up as one row.
                    if (compose.PartsList != null && compose.PartsList.Parts.Count > 0)//需要处理 PartsList零件清单对象的的类型  因为有些零件数量是小数，
                    {
                        DealWidthPartsWJ(compose.PartsList.Parts, partList);
                    }
                    foreach (SingleGroup singleGroup in compose.SingleGroupList)
                    {
                        //计算此构件中的零件属子组件的PartsList
                        if (singleGroup.PartsList != null && singleGroup.PartsList.Parts.Count > 0)
                        {
                            DealWidthPartsWJ(singleGroup.PartsList.Parts, partList);
                        }
                        // Sliding-door groups still add their PartsList above, but their tracks,
                        // hardware objects, connectors and lift-stay logic are skipped.
                        if (singleGroup.GoodsType == "移门") { }//移门的五金不要处理
                        else
                        {
                            if (singleGroup.GoodsType.Contains("翻门"))
                            {
                                //目前处理翻门拉手走起合起器和开模套默认值 vs17220402
                                if (singleGroup.QiCheng == "1")//把翻门走起置1状态的软件加上走起合起器
                                {
                                    // The config file is looked for in the parent of the current
                                    // working directory: a working directory of C:\app\bin gives
                                    // C:\app\QiChengConfig.xml. A missing file adds nothing.
                                    string path = System.Environment.CurrentDirectory;   //获取应用程序的当前工作目录  
                                    int i = path.LastIndexOf("\\");
                                    path = path.Substring(0, i);
                                    string xmlpath = path + "\\QiChengConfig.xml";
                                    XmlDocument doc = new XmlDocument();
                                    // Setting XmlResolver to null stops the loaded document from
                                    // resolving external resources such as DTDs or entities.
                                    doc.XmlResolver = null;
                                    if (System.IO.File.Exists(xmlpath))
                                    {
                                        doc.Load(xmlpath);
                                        // The group Name is inserted into the XPath as it is. The
                                        // first lookup matches a Var whose DName equals that name
                                        // under the document's last child.
                                        string varxpath = "QiCheng/Var[@DName='" + singleGroup.Name + "']";
                                        XmlNode varNode = null;
                                        OObject obj = new OObject();
                                        obj.ObjType = "功能五金";
                                        obj.UnitName = "个";
                                        try
                                        {
                                            // When the lookup or attribute reads throw, for
                                            // example when a name with an apostrophe breaks the
                                            // XPath or the fallback node is missing, the empty
                                            // catch drops the item and the loop goes on.
                                            varNode = doc.LastChild.SelectSingleNode(varxpath);
                                            if (varNode != null)
                                            {
                                                string oLinkcode = varNode.Attributes.GetNamedItem("QcNumber").Value;
                                                string oName = varNode.Attributes.GetNamedItem("QcName").Value;
                                                string oConut = varNode.Attributes.GetNamedItem("Count").Value;
                                                obj.Count = oConut;
                                                obj.LinkCode = oLinkcode;
                                                obj.Name = oName;
                                            }
                                            else
                                            {
                                                // The fallback searches from the document root on
                                                // the group's GoodsType instead of its name. Both
                                                // paths read the same three attributes, QcNumber,
                                                // QcName and Count.
                                                string gtXpath = "Poduct/QiCheng/Var[@GoodsType='" + singleGroup.GoodsType + "']";
                                                XmlNode gtNode = doc.SelectSingleNode(gtXpath);
                                                string gtLinkcode = gtNode.Attributes.GetNamedItem("QcNumber").Value;
                                                string gtName = gtNode.Attributes.GetNamedItem("QcName").Value;
                                                string gtConut = gtNode.Attributes.GetNamedItem("Count").Value;
                                                obj.Count = gtConut;
                                                obj.LinkCode = gtLinkcode;
                                                obj.Name = gtName;
                                            }
                                            // The new object is added to the group's own
                                            // ObjectList before the object loop below, so it is
                                            // merged like any other hardware (its type contains
                                            // "五金"). Processing the same scene twice adds it
                                            // twice.
                                            singleGroup.ObjectList.Add(obj);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }

                            }
                            //处理抽屉侧板导轨
                            if (singleGroup.GoodsType == "抽屉" && singleGroup.Track != null)
                            {//把抽屉导轨数据放到抽屉里面去
                                // The Track object itself is stored on first sight, so later
                                // merges change the Count of that group's Track in the model.
                                if (singleGroup.Track != null)
                                {
                                    Track track = singleGroup.Track;
                                    List<Track> trackList = trankList.Where(a => a.Name == track.Name && a.LinkCode == track.LinkCode).ToList();
                                    // Counts are merged only when exactly one stored track matches
                                    // on Name and LinkCode. Otherwise the track is added as a new
                                    // entry.
                                    if (trackList.Count == 1)
                                    {
                                        foreach (Track trackx in trankList)
                                        {
                                            if (trackx.Name == track.Name && trackx.LinkCode == track.LinkCode)
                                            {
                                                int count = 0;
                                                // Track counts are strings parsed as whole numbers:
                                                // "2" and "4" become "6". A count with a decimal
                                                // part, such as "1.5", makes Convert.ToInt32 throw,
                                                // which ends the whole hardware list.
                                                count = Convert.ToInt32(trackx.Count) + Convert.ToInt32(track.Count);
                                                trackx.Count = count + "";
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        trankList.Add(track);
                                    }
                                }
                            }

                            //单体五金集合
                            foreach (OObject obj in singleGroup.ObjectList)
                            {
                                //零件五金加料
                                if (obj.PartsList != null && obj.PartsList.Parts.Count > 0)
                                {
                                    DealWidthPartsWJ(obj.PartsList.Parts, partList);
                                }
                                // Any object whose ObjType contains "五金" counts as hardware,
                                // including the lift-stay items added above.
                                if (obj.ObjType.Contains("五金"))
                                {
                                    // The merge key is Name, Oclass, ObjType and LinkCode, plus
                                    // VarList: either both are null, or both exist and their first
                                    // three Values match. Objects with one null and one present
                                    // VarList never merge.
                                    List<OObject> tempObj = hardWareList.Where(a => a.Name == obj.Name && a.Oclass == obj.Oclass && a.ObjType == obj.ObjType && a.LinkCode == obj.LinkCode &&
                                                                                       (a.VarList == null && obj.VarList == null || (a.VarList != null && obj.VarList != null && a.VarList[0].Value == obj.VarList[0].Value && a.VarList[1].Value == obj.VarList[1].Value
                                                                                        && a.VarList[2].Value == obj.VarList[2].Value))).ToList();
                                    if (tempObj.Count == 1)
                                    {
                                        // Hardware counts are strings summed as doubles under the
                                        // invariant culture, so "1.5" and "2" become "3.5"
                                        // whatever the machine's locale.
                                        tempObj[0].Count = (Convert.ToDouble(tempObj[0].Count, CultureInfo.InvariantCulture) + Convert.ToDouble(obj.Count, CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture);
                                    }
                                    else
                                    {
                                        // The first matching object is stored by reference, so its
                                        // own Count in the scene model grows as duplicates are
                                        // found.
                                        hardWareList.Add(obj);
                                    }
                                }
                                //link连接件零件列表
                                if (obj.LinkParts != null && obj.LinkParts.LinkList != null && obj.LinkParts.LinkList.Count > 0)
                                {
                                    foreach (Link link in obj.LinkParts.LinkList)
                                    {
                                        //连接件中的开槽、导轨、路轨不统计
                                        if (link.Name == "开槽" || link.Name.Contains("导轨") || link.Name.Contains("路轨")) { continue; }
                                        // Connectors merge on Name, Brand, Specs and Number; items
                                        // named "开槽", or containing "导轨" or "路轨", never reach this
                                        // point.
                                        List<Link> tempObj = linkList.Where(a => a.Name == link.Name && a.Brand == link.Brand && a.Specs == link.Specs && a.Number == link.Number).ToList();
                                        if (tempObj.Count == 1)
                                        {
                                            // Connector counts are numeric, unlike the string
                                            // counts of tracks and hardware objects, and the
                                            // stored Link's Count in the model is increased in
                                            // place.
                                            tempObj[0].Count = tempObj[0].Count + link.Count;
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
                }
                //构件五金列表计算  这个当时设计的时候是1对一直接关联的 所以没有判断
                if (scenebom.SelParts != null && scenebom.SelParts.Parts.Count > 0)
                {
                    // Scene-level selected parts go through the same merge, after all group-level
                    // parts have been added.
                    DealWidthPartsWJ(scenebom.SelParts.Parts, partList);
                }

                // Group rows put the group Width in the length column and the fixed unit "米".
                foreach (SingleGroup singleGroup in listSingleGroup)
                {
                    IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                    CreateRow(row, 7);
                    ICell cell0 = row.GetCell(0);
                    cell0.CellStyle = style;
                    cell0.SetCellValue(singleGroup.Name);
                    ICell cell1 = row.GetCell(1);
                    cell1.CellStyle = style;
                    cell1.SetCellValue("");
                    ICell cell2 = row.GetCell(2);
                    cell2.CellStyle = style;
                    cell2.SetCellValue(singleGroup.Width);
                    ICell cell3 = row.GetCell(3);
                    cell3.CellStyle = style;
                    cell3.SetCellValue(singleGroup.Count);
                    ICell cell4 = row.GetCell(4);
                    cell4.CellStyle = style;
                    cell4.SetCellValue("米");
                    ICell cell5 = row.GetCell(5);
                    cell5.CellStyle = style;
                    cell5.SetCellValue("");
                    ICell cell6 = row.GetCell(6);
                    cell6.CellStyle = style;
                    cell6.SetCellValue(singleGroup.LinkCode);
                }
                // Track rows leave spec and length empty and show the merged count, unit and link
                // code.
                foreach (Track track in trankList)
                {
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

                // Every hardware row has seven cells: name, spec, length, count, unit, an empty
                // column and link code.
                foreach (OObject obj in hardWareList)
                {
                    IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                    CreateRow(row, 7);
                    ICell cell = row.GetCell(0);
                    cell.CellStyle = style;
                    cell.SetCellValue(obj.Name);
                    ICell cell1 = row.GetCell(1);
                    cell1.CellStyle = style;
                    if (obj.VarList != null && obj.VarList.Count > 0)
                    {
                        // The spec joins the first three VarList values with "*", for example
                        // "600*20*15". A list shorter than three throws here, which ends the
                        // sheet.
                        cell1.SetCellValue(obj.VarList[0].Value + "*" + obj.VarList[1].Value + "*" + obj.VarList[2].Value);
                    }
                    ICell cell2 = row.GetCell(2);
                    cell2.CellStyle = style;
                    // Only bar classes hbar, vbar and dbar show a length, taken from the first
                    // VarList value.
                    if (obj.Oclass == "hbar" || obj.Oclass == "vbar" || obj.Oclass == "dbar")
                    {
                        cell2.SetCellValue(obj.VarList[0].Value);
                    }
                    ICell cell3 = row.GetCell(3);
                    cell3.CellStyle = style;
                    cell3.SetCellValue(obj.Count);
                    ICell cell4 = row.GetCell(4);
                    cell4.CellStyle = style;
                    cell4.SetCellValue(obj.UnitName);
                    ICell cell5 = row.GetCell(5);
                    cell5.CellStyle = style;
                    cell5.SetCellValue("");
                    ICell cell6 = row.GetCell(6);
                    cell6.CellStyle = style;
                    cell6.SetCellValue(obj.LinkCode);
                }

                // Connector rows are written after all merging is done, so each distinct key
                // appears once with its summed count.
                foreach (Link link in linkList)
                {
                    IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                    CreateRow(row, 7);
                    ICell cell = row.GetCell(0);
                    cell.CellStyle = style;
                    // A non-empty Specs is shown in brackets after the name; null or empty Specs
                    // shows the name alone.
                    if (link.Specs != null && link.Specs != "")
                    {
                        cell.SetCellValue(link.Name + "(" + link.Specs + ")");
                    }
                    else
                    {
                        cell.SetCellValue(link.Name);

                    }
                    ICell cell1 = row.GetCell(1);
                    cell1.CellStyle = style;
                    cell1.SetCellValue("");
                    ICell cell2 = row.GetCell(2);
                    cell2.CellStyle = style;
                    cell2.SetCellValue("");
                    ICell cell3 = row.GetCell(3);
                    cell3.CellStyle = style;
                    // The numeric count is cast to double because the cell takes a double; the
                    // part rows below do the same.
                    cell3.SetCellValue((double)link.Count);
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

                // Part rows use the merged Specs, Unit and Number.
                foreach (Parts parts in partList)
                {
                    IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                    CreateRow(row, 7);
                    ICell cell = row.GetCell(0);
                    cell.CellStyle = style;
                    cell.SetCellValue(parts.Name);
                    ICell cell1 = row.GetCell(1);
                    cell1.CellStyle = style;
                    cell1.SetCellValue(parts.Specs);
                    ICell cell2 = row.GetCell(2);
                    cell2.CellStyle = style;
                    cell2.SetCellValue("");
                    ICell cell3 = row.GetCell(3);
                    cell3.CellStyle = style;
                    cell3.SetCellValue((double)parts.Count);
                    ICell cell4 = row.GetCell(4);
                    cell4.CellStyle = style;
                    cell4.SetCellValue(parts.Unit);
                    ICell cell5 = row.GetCell(5);
                    cell5.CellStyle = style;
                    cell5.SetCellValue("");
                    ICell cell6 = row.GetCell(6);
                    cell6.CellStyle = style;
                    cell6.SetCellValue(parts.Number);
                }
            }
            catch (Exception)
            {

            }
            #endregion
        }
        /// <summary>
        /// 处理五金零件的数量是小数的情况
        /// </summary>
        /// <param name="partList"></param>
        /// <param name="resultList"></param>
        private static void DealWidthPartsWJ(List<Parts> partList, List<Parts> resultList)
        {
            // Parts are merged into resultList in place; the same list is passed for every source,
            // so totals gather across the whole scene.
            foreach (Parts part in partList)
            {
                // The match key is Name, Number and Specs. Because every addition goes through
                // this check, the list normally holds at most one entry per key.
                List<Parts> list = resultList.Where(a => part.Name == a.Name && part.Number == a.Number && part.Specs == a.Specs).ToList();
                if (list.Count > 0)
                {
                    // Counts are numeric, so decimal quantities add directly: 0.5 and 1.5 give 2.
                    list[0].Count = list[0].Count + part.Count;
                }
                else
                {
                    // The part from the source list is stored by reference, so any later match
                    // increases that source part's Count too.
                    resultList.Add(part);
                }
            }
        }
    }
}
