/*
 * Builds MiddleTable records and sheet captions from scene data. The cabinet-part, door-face,
 * hardware-link and decorative-track builders each copy OrderCode and UserName from the SceneBOM
 * and the compose ID into ComNo. Each then fills dimension, spec and dosage strings and sets
 * "是"/"否" flags. CreateCaption writes a bold, bordered, centred 20-point title into rows 0 and 1
 * of a sheet, merged across a width chosen by the sheet name and, for the cabinet detail sheet, by
 * an MLSet. The methods share no state and can be called in any order.
 */
using BomExcelDLL.DataModel;
using BomExcelDLL.DataModel.MLSetting;
using CNCDataModel;
using System;
using System.Linq;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;

namespace BomExcelDLL.Excel
{
    public partial class ExcelHelperCYNENOR
    {
        #region 创建中间表
        /// <summary>
        /// 创建柜体
        /// </summary>
        public static MiddleTable CreateObject(SingleGroup single, SceneBOM scenebom, OObject obj, string ComposeID)
        {
            // Any exception in this block, such as a float.Parse failure on a non-numeric length
            // or width, makes the method return null at 83. The invisible case instead returns a
            // default-constructed MiddleTable, so callers see two different results.
            try
            {
                MiddleTable newmt = new MiddleTable();
                // Objects hidden with CrmVis "0" get a MiddleTable with every property left at its
                // default, not null.
                if (obj.CrmVis == "0")//不可见
                {
                    return newmt;
                }
                // VarList is read by position: 0 is length, 1 is width, 2 is thickness, 3 is the
                // edge setting, 4 is kLength and 5 is kWidth. Any missing position yields "".
                // kThickness reuses position 2, so it always equals Thickness.
                string length = obj.VarList.Count >= 1 ? obj.VarList[0].Value.ToString() : "";
                string width = obj.VarList.Count >= 2 ? obj.VarList[1].Value.ToString() : "";
                string thickness = obj.VarList.Count >= 3 ? obj.VarList[2].Value.ToString() : "";
                string dosage = "";//用料段数
                string spec = "";//规格
                // Dosage and Spec are filled only when a length exists and the object is not of
                // class "model". For example, length 600 and width 400 give 600*400/1000000 =
                // 0.24. Spec becomes "600*400*18" when the thickness is 18. A length with an empty
                // width throws in float.Parse and ends in the null return.
                if (length != "" && obj.Oclass != "model")
                {
                    dosage = (float.Parse(length) * float.Parse(width) / 1000000f).ToString();
                    spec = length + "*" + width + "*" + thickness;
                }
                // ObjectName falls back to Name when CrmName is null, and Count falls back to "1".
                // MapDir is "1" only for Number "11". HardwareInstallType takes ProClass only for
                // Number "12", and GlassProcess is "0" only for Number "14". IsEdgeSet is "否" when
                // VarList[3] is absent or equals "0000". IsDrill and IsKerve are "" without
                // DrillData, otherwise "是" when any drill name contains 孔 or 槽 respectively.
                newmt = new MiddleTable()
                {
                    OrderCode = scenebom.OrderCode,
                    ObjType = obj.ObjType == null ? "" : obj.ObjType,
                    ComNo = ComposeID,
                    GradeNo = obj.NodeID,
                    ObjectName = obj.CrmName == null ? obj.Name : obj.CrmName,
                    FullName = "",
                    Count = obj.Count == null ? "1" : obj.Count.ToString(),
                    Length = length,
                    Width = width,
                    Thickness = thickness,
                    kLength = obj.VarList.Count >= 5 ? obj.VarList[4].Value.ToString() : "",
                    kWidth = obj.VarList.Count >= 6 ? obj.VarList[5].Value.ToString() : "",
                    kThickness = obj.VarList.Count >= 3 ? obj.VarList[2].Value.ToString() : "",
                    LinkCode = obj.Number,
                    BaseName = obj.Material == null ? "" : obj.Material.BaseName,
                    ColorName = obj.Material == null ? "" : obj.Material.ColorName,
                    MapDir = obj.Number == "11" ? "1" : "",
                    Spec = spec,
                    Dosage = dosage,
                    CrmFlow = obj.ProClass,
                    HardwareInstallType = obj.Number == "12" ? obj.ProClass : "",
                    GlassProcess = obj.Number == "14" ? "0" : "",
                    OutsourcingPicNo = "",
                    EdgeSet = obj.VarList.Count >= 4 ? obj.VarList[3].Value.ToString() : "",
                    ObjectPicNo = "",
                    CncCode1 = obj.CncCode == null ? "" : obj.CncCode.Code1,
                    CncCode2 = obj.CncCode == null ? "" : obj.CncCode.Code2,
                    IsShapeCut = obj.Oclass == "panel" ? "是" : "否",
                    IsEdgeSet = obj.VarList.Count >= 4 ? obj.VarList[3].Value == "0000" ? "否" : "是" : "否",
                    IsDrill = obj.DrillData == null ? "" : obj.DrillData.DrillList.Any(m => m.Name.Contains("孔")) ? "是" : "否",
                    IsKerve = obj.DrillData == null ? "" : obj.DrillData.DrillList.Any(m => m.Name.Contains("槽")) ? "是" : "否",
                    IsTypeMilling = obj.ObjType == "异形板" ? "是" : "否",//异形板
                    IsThicken = "否",
                    DoorHole = "",
                    DoorSpec = "",
                    DoorPicNo = "",
                    Memo = obj.Memo == null ? "" : obj.Memo,
                    UserName = scenebom.UserName == null ? "" : scenebom.UserName
                };
                return newmt;
            }
            catch (Exception ex)
            {
                // The exception is discarded; null is the only failure signal for this builder.
                return null;
            }

        }

        /// <summary>
        /// 创建门面
        /// </summary>
        public static MiddleTable CreateFace(SingleGroup single, SceneBOM scenebom, string ComposeID)
        {
            // Created before the try so the catch at 156 can return this blank table instead of
            // null, unlike CreateObject and CreateLink.
            MiddleTable faceMiddle = new MiddleTable();
            try
            {
                // A default Face stands in when the group has none, so the field reads below do
                // not dereference a null single.Face.
                Face face = new Face();
                if (single.Face != null)
                {
                    face = single.Face;
                }
                // The face's width, height and depth map to Length, Width and Thickness, in that
                // order.
                string length = face.width;
                string width = face.height;
                string thickness = face.depth;
                string dosage = "";
                string spec = "";
                // Same area rule as CreateObject, for example width 450 and height 2000 give 0.9.
                // DoorSpec below is built from the same three strings whether or not length is
                // empty, whereas Spec is set only here.
                if (length != "")
                {
                    dosage = (float.Parse(length) * float.Parse(width) / 1000000f).ToString();
                    spec = length + "*" + width + "*" + thickness;
                }
                // Door faces are fixed at GradeNo "1", Count "1" and CrmFlow "M", with every
                // processing flag "否". Only the name, colour and dimensions come from the face.
                faceMiddle = new MiddleTable()
                {
                    OrderCode = scenebom.OrderCode,
                    ObjType = "",
                    ComNo = ComposeID,
                    GradeNo = "1",
                    ObjectName = face.Name,
                    FullName = "",
                    Count = "1",
                    Length = length,
                    Width = width,
                    Thickness = thickness,
                    kLength = "",
                    kWidth = "",
                    kThickness = "",
                    LinkCode = "",
                    BaseName = "",
                    ColorName = face.ColorName,
                    MapDir = "",
                    Spec = spec,
                    Dosage = dosage,
                    CrmFlow = "M",
                    HardwareInstallType = "",
                    GlassProcess = "",
                    OutsourcingPicNo = "",
                    EdgeSet = "",
                    ObjectPicNo = "",
                    CncCode1 = "",
                    CncCode2 = "",
                    IsShapeCut = "否",
                    IsEdgeSet = "否",
                    IsDrill = "否",
                    IsKerve = "否",
                    IsTypeMilling = "否",
                    IsThicken = "否",
                    DoorHole = "",
                    DoorSpec = length + "*" + width + "*" + thickness,
                    DoorPicNo = "",
                    Memo = "",
                    UserName = scenebom.UserName
                };
                return faceMiddle;
            }
            catch (Exception ex)
            {
                // If the initializer threw, faceMiddle still holds the blank table from 93.
                return faceMiddle;
            }
        }

        /// <summary>
        /// 五金
        /// </summary>
        public static MiddleTable CreateLink(Link link, SceneBOM scenebom, string ComposeID)
        {
            // A null link or scenebom causes a NullReferenceException here, which the catch turns
            // into a null result.
            try
            {
                // The name "塑胶盖片" is special-cased. Its name gains a "**" prefix, LinkCode becomes
                // "12", BaseName becomes "material12" and HardwareInstallType becomes "02". Other
                // links use their own Number and FixClass. A Count of 0 is written as "1". Specs
                // is copied into all three of Length, Width and Thickness, and hardware rows use
                // GradeNo "2".
                MiddleTable slsMiddle = new MiddleTable()
                {
                    OrderCode = scenebom.OrderCode,
                    ComNo = ComposeID,
                    ObjType = "",
                    GradeNo = "2",
                    ObjectName = link.Name == "塑胶盖片" ? "**塑胶盖片" : link.Name,
                    FullName = "",
                    Count = link.Count == 0 ? "1" : link.Count.ToString(),
                    Length = link.Specs,
                    Width = link.Specs,
                    Thickness = link.Specs,
                    kLength = "",
                    kWidth = "",
                    kThickness = "",
                    LinkCode = link.Name == "塑胶盖片" ? "12" : link.Number,
                    BaseName = link.Name == "塑胶盖片" ? "material12" : "",
                    ColorName = "",
                    MapDir = "",
                    Spec = "",
                    Dosage = "",
                    CrmFlow = "",
                    HardwareInstallType = link.Name == "塑胶盖片" ? "02" : link.FixClass,
                    GlassProcess = "",
                    OutsourcingPicNo = "",
                    EdgeSet = "",
                    ObjectPicNo = "",
                    CncCode1 = "",
                    CncCode2 = "",
                    IsShapeCut = "否",
                    IsEdgeSet = "否",
                    IsDrill = "否",
                    IsKerve = "否",
                    IsTypeMilling = "否",
                    IsThicken = "否",
                    DoorHole = "",
                    DoorSpec = "",
                    DoorPicNo = "",
                    Memo = "",
                    UserName = scenebom.UserName
                };
                return slsMiddle;
            }
            catch (Exception ex)
            {
                // As in CreateObject, the exception is dropped and null is returned.
                return null;
            }
        }

        /// <summary>
        /// 装饰部件
        /// </summary>
        public static MiddleTable CreateTrack(SingleGroup single, SceneBOM scenebom, string ComposeID)
        {
            // Pre-created so the catch at 274 returns a blank table rather than null.
            MiddleTable trackMiddle = new MiddleTable();
            try
            {
                // A default Track supplies Name when the group has none.
                Track track = new Track();
                if (single.Track != null)
                {
                    track = single.Track;
                }
                // Count and Dosage both take the track's Count string unchanged.
                // HardwareInstallType comes from the group's Box FixClass when a Box exists, else
                // "".
                trackMiddle = new MiddleTable()
                {
                    OrderCode = scenebom.OrderCode,
                    ObjType = "",
                    ComNo = ComposeID,
                    GradeNo = "2",
                    ObjectName = track.Name,
                    FullName = "",
                    Count = single.Track.Count,
                    Length = "",
                    Width = "",
                    Thickness = "",
                    kLength = "",
                    kWidth = "",
                    kThickness = "",
                    LinkCode = "",
                    BaseName = "",
                    ColorName = "",
                    MapDir = "",
                    Spec = "",
                    Dosage = single.Track.Count,
                    CrmFlow = "",
                    HardwareInstallType = single.Box == null ? "" : single.Box.FixClass,
                    GlassProcess = "",
                    OutsourcingPicNo = "",
                    EdgeSet = "",
                    ObjectPicNo = "",
                    CncCode1 = "",
                    CncCode2 = "",
                    IsShapeCut = "否",
                    IsEdgeSet = "否",
                    IsDrill = "否",
                    IsKerve = "否",
                    IsTypeMilling = "否",
                    IsThicken = "否",
                    DoorHole = "",
                    DoorSpec = "",
                    DoorPicNo = "",
                    Memo = "",
                    UserName = scenebom.UserName
                };
                return trackMiddle;
            }
            catch (Exception ex)
            {
                // Returns the blank table from 221 whenever building the populated one failed.
                return trackMiddle;
            }
        }

        #endregion

        #region 生成表格中的caption
        /// <summary>
        /// Rows 0 and 1 are always created. The switch decides the column count passed to CreateRow
        /// and the span merged across both rows, and cell 0 of row 0 receives the sheet name as the
        /// caption.
        /// </summary>
        private static void CreateCaption(ISheet sheet, string sheetname, MLSet mlset = null)
        {
            IRow row = sheet.CreateRow(0);
            IRow row2 = sheet.CreateRow(1);
            // A new style and font are added to the workbook on every call.
            ICellStyle style = sheet.Workbook.CreateCellStyle();
            //设置边框
            style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            //水平垂直都居中
            style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            style.VerticalAlignment = VerticalAlignment.Center;
            IFont font = sheet.Workbook.CreateFont(); //创建一个字体样式对象
            font.FontHeightInPoints = 20; //设置字体大小
            font.Boldweight = (short)NPOI.SS.UserModel.FontBoldWeight.Bold; //粗体显示
            style.SetFont(font);
            // templet holds the caption's column count; the merged region ends at column templet -
            // 1.
            int templet = 0;
            // A sheet name matching no case leaves rows 0 and 1 created but with no cells set, no
            // merge and no caption.
            switch (sheetname)
            {
                case "柜体清单明细":
                    templet = 0;
                    // With mlset.Sheet "1" the base width is 13 columns, otherwise 15. An OutPut
                    // with exactly two Vars drops one column for each Var whose Value is "0". For
                    // example, Sheet "1" with Vars "0" and "1" gives 12 columns, merged over
                    // 0..11. A null mlset gives 15 columns, merged over 0..14.
                    if (mlset != null && mlset.Sheet == "1")
                    {
                        templet = 13;
                        if (mlset.OutPut != null && mlset.OutPut.Vars.Count == 2 && mlset.OutPut.Vars[0].Value == "0")
                        {
                            templet--;
                        }
                        if (mlset.OutPut != null && mlset.OutPut.Vars.Count == 2 && mlset.OutPut.Vars[1].Value == "0")
                        {
                            templet--;
                        }
                        CreateRow(row, templet);
                        CreateRow(row2, templet);
                        sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, templet - 1));
                    }
                    else
                    {
                        templet = 15;
                        // Here mlset is checked for null as well, because this branch also runs
                        // when no MLSet was passed.
                        if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2 && mlset.OutPut.Vars[0].Value == "0")
                        {
                            templet--;
                        }
                        if (mlset != null && mlset.OutPut != null && mlset.OutPut.Vars.Count == 2 && mlset.OutPut.Vars[1].Value == "0")
                        {
                            templet--;
                        }
                        CreateRow(row, templet);
                        CreateRow(row2, templet);
                        sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, templet - 1));
                    }
                    // The title goes into cell 0, which is the top-left of the merged region, so
                    // it shows across the whole span.
                    ICell cel1 = row.GetCell(0);
                    cel1.CellStyle = style;
                    cel1.SetCellValue(sheetname);
                    break;
                // The hardware list caption is 7 columns wide, merged over columns 0..6.
                case "五金清单":
                    CreateRow(row, 7);
                    CreateRow(row2, 7);
                    sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, 6));
                    ICell cel2 = row.GetCell(0);
                    cel2.CellStyle = style;
                    cel2.SetCellValue(sheetname);
                    break;
                // The door, decoration and middle-table captions each span 9 columns, merged over
                // 0..8.
                case "门清单":
                    CreateRow(row, 9);
                    CreateRow(row2, 9);
                    sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, 8));
                    ICell cel3 = row.GetCell(0);
                    cel3.CellStyle = style;
                    cel3.SetCellValue(sheetname);
                    break;
                case "装饰部件清单":
                    CreateRow(row, 9);
                    CreateRow(row2, 9);
                    sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, 8));
                    ICell cel4 = row.GetCell(0);
                    cel4.CellStyle = style;
                    cel4.SetCellValue(sheetname);
                    break;
                case "中间表":
                    CreateRow(row, 9);
                    CreateRow(row2, 9);
                    sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, 8));
                    ICell cel5 = row.GetCell(0);
                    cel5.CellStyle = style;
                    cel5.SetCellValue(sheetname);
                    break;
            }
        }
        #endregion
    }
}
