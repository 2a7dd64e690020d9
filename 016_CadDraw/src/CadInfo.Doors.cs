/*
 * Builds a door drawing in AutoCAD from cabinet scene data and plots it to PDF. CADdrawDoors opens
 * a new document from a template found beside the config file. For each compose group that holds
 * door single groups, it passes every part to a cxPart* helper chosen by cclass, labels door
 * panels, and adds per-door dimensions, a sliding-door frame summary and Z-sorted memo callouts.
 * The static rootNode loaded at the start is read throughout, and each group's tsgXYZ and az are
 * shared by all its doors. It then sets up the paper-space viewport, text fields and QR image,
 * plots "-门.pdf" and may save "-门.dwg".
 */
using AutoCAD;
using CadDraw.Method;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using EnvDTE;
using EnvDTE80;
namespace CadDraw
{
    public partial class CadInfo : Form
    {
        /// <summary>
        /// 绘制Cad移门图纸2DtoCAD
        /// </summary>
        /// <param name="AcadApp">Cad应用程序</param>
        /// <param name="IsMark">图纸是否显示标记</param>
        /// <param name="ComposeList">柜体列表</param>
        /// <param name="configpath">图纸配置文件存储路径</param>
        /// <param name="savepath">图纸保存文件名称</param>
        public static void CADdrawDoors(AcadApplication AcadApp, bool IsMark, SceneBOM scenebom, double TextSize, List<ComposeGroup> ComposeList, string configpath, XmlDocument dataDoc, string savepath = null)
        {
            // The config is loaded from configpath and its "RootNode" element is stored in the
            // static rootNode field. Every later read of Terminal, AssemblyRemark, RBViewNumber,
            // DoorTextFields, QRCode and AutoSaveCad goes through that field, so it must be set
            // before any drawing starts. A missing file or malformed XML throws here, before any
            // AutoCAD or DTE object exists.
            XmlDocument doc = new XmlDocument();
            doc.Load(configpath);
            rootNode = doc.SelectSingleNode("RootNode");
            string message = "";
            AcadDocument AcadDoc = null;
            string templatepath = "";
            // The template is taken from the folder above Config. For configpath
            // "X\Config\config.xml", pos points at "\Config\config.xml" and templatepath becomes
            // "X\doortemple3d.dwt". If configpath does not contain that exact suffix, pos is -1
            // and Substring throws ArgumentOutOfRangeException outside any try block.
            int pos = configpath.LastIndexOf("\\Config\\config.xml");
            templatepath = System.IO.Path.Combine(configpath.Substring(0, pos), "doortemple3d.dwt");
            // rootNode.ParentNode is the XmlDocument itself, so the path "RootNode/IsRightLower"
            // reaches the same child as reading it from rootNode. Each of these three flags falls
            // back to "0" when its node is absent or its text is empty. IsRatioIdenticalnNodeValue
            // later chooses how the paper-space viewport is configured.
            XmlNode IsRightLowerNode = rootNode.ParentNode.SelectSingleNode("RootNode/IsRightLower");
            string IsRightLowerNodeValue = (IsRightLowerNode != null && IsRightLowerNode.InnerText != null && IsRightLowerNode.InnerText != "") ? IsRightLowerNode.InnerText : "0";
            XmlNode IsOutFlatDoorNode = rootNode.ParentNode.SelectSingleNode("RootNode/IsOutFlatDoor");
            string IsOutFlatDoorNodeValue = (IsOutFlatDoorNode != null && IsOutFlatDoorNode.InnerText != null && IsOutFlatDoorNode.InnerText != "") ? IsOutFlatDoorNode.InnerText : "0";
            XmlNode IsRatioIdenticalnNode = rootNode.ParentNode.SelectSingleNode("RootNode/IsRatioIdentical");
            string IsRatioIdenticalnNodeValue = (IsRatioIdenticalnNode != null && IsRatioIdenticalnNode.InnerText != null && IsRatioIdenticalnNode.InnerText != "") ? IsRatioIdenticalnNode.InnerText : "0";

            // 强制解锁VS工程
            Type RotType = null;
            // bReadLock records whether a DTE instance is in use. It starts true and turns false
            // only when the ProgID lookup fails. It is passed together with DTE2Object in every
            // call to QuitHiddenVisualStudio, and the existing note on Register relies on it.
            object DteObject = null;
            DTE2 DTE2Object = null;
            bool bReadLock = true;

            try
            {
                try
                {
                    // GetTypeFromProgID with throwOnError true throws when the ProgID is not
                    // registered on the machine. That case is logged as ignorable and bReadLock is
                    // cleared, so no instance is created and drawing goes on without it.
                    RotType = Type.GetTypeFromProgID("VisualStudio.DTE.12.0", true);
                }
                catch (Exception e)
                {
                    LogHelper.WriteLog(typeof(CadInfo), e.Message + "。可忽略当前错误日志。");
                    bReadLock = false;
                }
                if (bReadLock)
                {
                    // CreateInstance launches the COM server for the resolved type. Its main
                    // window is then activated and hidden, so the instance stays out of sight
                    // while the drawing is produced.
                    DteObject = Activator.CreateInstance(RotType, true);
                    DTE2Object = (DTE2)DteObject;
                    // This Register is paired with the Revoke after DTE2Object.Quit at the end or
                    // before a rethrow, and that Revoke only runs when bReadLock is true.
                    BuiltMethod.MessageFilter.Register();
                    DTE2Object.MainWindow.Activate();
                    DTE2Object.MainWindow.Visible = false; //hide main VS window
                }

                try
                {
                    // Documents.Add with a .dwt path creates a new drawing based on that template.
                    // The layers, the "*Paper_Space" block and the viewport used later are
                    // therefore those of doortemple3d.dwt.
                    AcadDoc = (AcadDocument)AcadApp.Documents.Add(templatepath);
                    AcadApp.Application.Visible = true;
                    AcadApp.WindowState = AcWindowState.acMax;
                }
                catch (Exception e)
                {
                    // If the document cannot be created, a modal prompt is shown on the default
                    // desktop and the DTE instance is handed to QuitHiddenVisualStudio. The method
                    // then returns with nothing drawn, plotted or saved.
                    LogHelper.WriteLog(typeof(CadInfo), e.Message);
                    MessageBox.Show("请重新导出CAD.", "温馨提示", MessageBoxButtons.OK,
                                     MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    QuitHiddenVisualStudio(DTE2Object, bReadLock);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any other failure in this block, such as from CreateInstance or the window
                // calls, is only logged. Execution then continues to the drawing steps below with
                // whatever AcadDoc holds.
                LogHelper.WriteLog(typeof(CadInfo), "无法获取到CAD应用程序！" + ex.Message);
            }
            AcadApp.WindowState = AcWindowState.acMax;
            AcadLayers layers = AcadDoc.Layers;

            // 获取颜色，建议以后通过读取的方式判读
            AcadAcCmColor grren = AcadApp.GetInterfaceObject("AutoCAD.AcCmColor.19");
            // Three AcCmColor objects are created through the versioned ProgID string and given
            // RGB values: grren gets 0,0,255, blue gets 255,0,0 and yell gets 255,255,0. grren is
            // the TrueColor assigned to every panel label and barcode text below.
            grren.SetRGB(0, 0, 255);
            AcadAcCmColor blue = AcadApp.GetInterfaceObject("AutoCAD.AcCmColor.19");
            blue.SetRGB(255, 0, 0);
            AcadAcCmColor yell = AcadApp.GetInterfaceObject("AutoCAD.AcCmColor.19");
            yell.SetRGB(255, 255, 0);

            List<Model.Object> allhl = new List<Model.Object>();
            // PaperSpace is captured now. It is used after the model-space drawing for the
            // viewport lookup, the text fields and the QR raster.
            AcadPaperSpace PaperSpace = AcadDoc.PaperSpace;

            try
            {
                // The first compose group's position and rounded az are read here. An empty
                // ComposeList throws ArgumentOutOfRangeException, which the outer catch logs
                // before calling QuitHiddenVisualStudio and rethrowing. The az is normalized as
                // for each group below: 90 becomes 270, while 0 and 180 stay as they are.
                double x = Convert.ToDouble(ComposeList[0].Transform.x);
                double y = Convert.ToDouble(ComposeList[0].Transform.y);
                double cgAz = Math.Round(Convert.ToDouble(ComposeList[0].Transform.az));
                if (cgAz % 180 != 0) cgAz += 180;
                double[] UcsPoints = { x, y, 0 };
                // Each compose group is handled on its own. Its door single groups are drawn
                // first, then the sliding-door summary, then the memo callouts, all before the
                // next group starts.
                foreach (ComposeGroup cGroup in ComposeList)
                {
                    List<SingleGroup> doors = new List<SingleGroup>();
                    // A single group counts as a door when its GoodsType contains "门". A compose
                    // group with no such child is skipped entirely, so it adds nothing to message
                    // or to the drawing. Only these door groups are later wrapped into cps.Groups.
                    doors = cGroup.SingleGroup.Where(a => a.GoodsType.Contains("门")).ToList();
                    if (doors.Count == 0)
                    {
                        continue;
                    }
                    message += cGroup.Name + ":" + cGroup.Memo + ",\n";
                    // 存在参数定位布局
                    List<ExtentMemo> ListRemark = new List<ExtentMemo>();
                    // ListRemark collects one ExtentMemo per door that has a memo, when
                    // AssemblyRemark is on. The list is sorted by Z and drawn only after all doors
                    // of this group are done.
                    List<SingleGroup> tsgs = new List<SingleGroup>();
                    // tsgXYZ is the compose group origin, shared by every door in the group. Label
                    // anchors and several part helpers add it to local offsets, and RotateMethod
                    // receives it with az. The tatami dimension code shifts its Y while one door
                    // is drawn, so it must be back at the group value before the next door.
                    double[] tsgXYZ = new double[3];
                    double azLk = 0;
                    double az = 0;
                    double sgX;
                    double sgY;
                    double sgZ;
                    // Both branches yield the same values. tsgXYZ comes from the group Transform,
                    // and azLk and az equal the group az plus 180 whenever it is not a multiple of
                    // 180. For example, 0 stays 0 and 180 stays 180, 90 becomes 270, and -90
                    // becomes 90 because -90 % 180 is -90 in C#.
                    if (cGroup.GoodsType.Contains("榻榻米"))
                    {
                        tsgXYZ[0] = Convert.ToDouble(cGroup.Transform.x);
                        tsgXYZ[1] = Convert.ToDouble(cGroup.Transform.y);
                        tsgXYZ[2] = Convert.ToDouble(cGroup.Transform.z);
                        double szlk = Convert.ToDouble(cGroup.Transform.az);
                        // 计算柜体绕Z轴旋转角度（用于处理斜度）
                        azLk = szlk;
                        if (azLk % 180 != 0) azLk += 180;

                        az = azLk;
                    }
                    else
                    {
                        azLk = Convert.ToDouble(cGroup.Transform.az);
                        if (azLk % 180 != 0) azLk += 180;

                        az = azLk;
                        tsgXYZ[0] = Convert.ToDouble(cGroup.Transform.x);
                        tsgXYZ[1] = Convert.ToDouble(cGroup.Transform.y);
                        tsgXYZ[2] = Convert.ToDouble(cGroup.Transform.z);

                    }
                    sgX = Convert.ToDouble(cGroup.Transform.width);
                    sgY = Convert.ToDouble(cGroup.Transform.height);
                    sgZ = Convert.ToDouble(cGroup.Transform.length);
                    List<Model.Object> allbs = new List<Model.Object>();
                    List<Model.Object> typObj = new List<Model.Object>();
                    List<Model.Object> hlxt = new List<Model.Object>();
                    List<Model.Object> allhltt = new List<Model.Object>();
                    // pX, pY and pZ hold the current door's width, height and length for the
                    // dimension code. They are declared outside the door loop, so a door without a
                    // Transform keeps the previous door's values, or 0 for the first door.
                    double pX = 0;
                    double pY = 0;
                    double pZ = 0;
                    // cps mirrors the compose group and collects one cxGroup per door, each with
                    // Parent pointing back to it. hbar rails later search cps.Groups for a group
                    // whose GoodsType is "柜体". A door is added here even when it is skipped a few
                    // steps later for out-of-range coordinates.
                    cxCompose cps = new cxCompose(cGroup);
                    foreach (SingleGroup sGroup in doors)
                    {
                        cxGroup cg = new cxGroup(sGroup);
                        cg.Parent = cps;
                        cps.Groups.Add(cg);
                        if (sGroup.Transform != null)
                        {
                            pX = Convert.ToDouble(sGroup.Transform.width);
                            pY = Convert.ToDouble(sGroup.Transform.height);
                            pZ = Convert.ToDouble(sGroup.Transform.length);
                        }
                        Transform tfGroup = sGroup.Transform;
                        double[] tfGroupXYZ = new double[3];
                        // A door with no Transform is placed at the group origin with a zero
                        // offset.
                        if (tfGroup != null)
                        {
                            tfGroupXYZ[0] = Convert.ToDouble(tfGroup.x);
                            tfGroupXYZ[1] = Convert.ToDouble(tfGroup.y);
                            tfGroupXYZ[2] = Convert.ToDouble(tfGroup.z);
                        }
                        else
                        {
                            tfGroupXYZ[0] = 0;
                            tfGroupXYZ[1] = 0;
                            tfGroupXYZ[2] = 0;
                        }
                        // A door whose offset exceeds 1,000,000 in magnitude on any axis is
                        // dropped before any part, label or dimension is drawn for it.
                        if (Math.Abs(tfGroupXYZ[0]) > 1000000 || Math.Abs(tfGroupXYZ[1]) > 1000000 || Math.Abs(tfGroupXYZ[2]) > 1000000)
                        {
                            continue;
                        }

                        List<Acad3DSolid> listDt = new List<Acad3DSolid>();
                        double roX = pX + 150;
                        double roY = pY - 150;

                        // barCode comes from GetHandleName. When it is non-empty, it is printed as
                        // the third label line under door panels and bars, or on its own on doors
                        // that have no DoorPanel part.
                        string barCode = GetHandleName(sGroup);

                        // Texts are created at the origin zero and then moved by the vector from
                        // zero to the target, which puts their insertion point exactly on the
                        // target. An empty text of height 50 is added first, so text123 holds an
                        // entity before any branch reassigns it.
                        double[] zero = new double[3];
                        AcadText text123 = AcadDoc.ModelSpace.AddText("", zero, 50);
                        text123.Move(zero, zero);

                        // Each part of the door is drawn independently. Any exception raised for
                        // one part is caught and logged below, and the loop moves on to the next
                        // part.
                        foreach (Model.Object o in sGroup.Object)
                        {
                            try
                            {
                                // 判断部件是否是板件，并且对板件的参数进行处理获取坐标、大小、旋转角度等信息，再
                                // 调用对应的函数进行处理

                                Transform to = o.Transform;
                                // A part is skipped without drawing if it has no Transform, if x1
                                // or y1 exceeds 1,000,000 in magnitude, or if any of its sizes
                                // exceeds 1,000,000.
                                if (to == null)
                                {
                                    continue;
                                }
                                double x1 = Convert.ToDouble(to.x);
                                double y1 = Convert.ToDouble(to.y);
                                double z1 = Convert.ToDouble(to.z);
                                if ((Math.Abs(x1) > 1000000) || (Math.Abs(y1) > 1000000) || (Math.Abs(y1) > 1000000))
                                {
                                    continue;
                                }
                                double cl = Convert.ToDouble(to.az);
                                double length2 = Convert.ToDouble(to.length);
                                double width2 = Convert.ToDouble(to.width);
                                double height2 = Convert.ToDouble(to.height);
                                if (width2 > 1000000 || length2 > 1000000 || height2 > 1000000)
                                {
                                    continue;
                                }
                                // The part's cclass picks the handler: "panel" or "tilemodel",
                                // "loftframe", "model", "loft", "vbar", "hbar" and "dbar". Each
                                // one gets a cxPart* object that is configured, added to
                                // cg.Objects and asked to draw, and any other class is not drawn.
                                // Every handler registers the COM message filter before its
                                // AutoCAD calls and revokes it at the end of its branch.
                                if (o.cclass == "panel" || o.cclass == "tilemodel")
                                {
                                    // 绘制柜体板件信息
                                    BuiltMethod.MessageFilter.Register();
                                    // ptp and ptd are label anchors. In every case ptd is ptp
                                    // moved left along x by 40% of the part width, and the label
                                    // lines are stacked on ptd.
                                    double[] ptp = new double[3];
                                    double[] ptd = new double[3];
                                    double x_2 = Convert.ToDouble(to.x2);
                                    double y_2 = Convert.ToDouble(to.y2);
                                    double z_2 = Convert.ToDouble(to.z2);
                                    // When x2, y2 and z2 are all set, they are offsets from the
                                    // group origin, so the anchor is tsgXYZ plus those values.
                                    // With origin (1000,0,0), x2 200 and width 500, ptp.x is 1200
                                    // and ptd.x is 1000. Handles, whose name contains "拉手", are
                                    // instead anchored at their own x, y, z with no half-size
                                    // offsets.
                                    if ((o.Transform.x2 != null) && (o.Transform.y2 != null) && (o.Transform.z2 != null))
                                    {
                                        ptp[0] = tsgXYZ[0] + x_2;
                                        ptp[1] = tsgXYZ[1] + y_2;
                                        ptp[2] = tsgXYZ[2] + z_2;
                                        ptd[0] = tsgXYZ[0] + x_2 - Convert.ToDouble(o.Transform.width) * 0.4;
                                        ptd[1] = tsgXYZ[1] + y_2;
                                        ptd[2] = tsgXYZ[2] + z_2;
                                    }
                                    else if (o.Name.Contains("拉手"))
                                    {
                                        // 光伸拉手处理
                                        ptp[0] = x1;
                                        ptp[1] = y1;
                                        ptp[2] = z1;
                                        ptd[0] = ptp[0] - Convert.ToDouble(o.Transform.width) * 0.4;
                                        ptd[1] = y1;
                                        ptd[2] = ptp[2];
                                    }
                                    else if ((Convert.ToDouble(sGroup.Transform.az) / Math.Floor(Convert.ToDouble(90))) % 2 == 1 && sGroup.Transform != null)
                                    {
                                        // 90度处理
                                        ptp[0] = x1 + width2 / 2;
                                        ptp[1] = y1 - length2 / 2;
                                        ptp[2] = z1 + height2 / 2;
                                        ptd[0] = ptp[0] - Convert.ToDouble(o.Transform.width) * 0.4;
                                        ptd[1] = y1 - length2 / 2;
                                        ptd[2] = ptp[2];
                                    }
                                    else if ((Convert.ToDouble(sGroup.Transform.az) / Math.Floor(Convert.ToDouble(-90))) % 2 == 1 && sGroup.Transform != null)
                                    {
                                        //-90度处理
                                        ptp[0] = x1 - width2 / 2;
                                        ptp[1] = y1 + length2 / 2;
                                        ptp[2] = z1 + height2 / 2;
                                        ptd[0] = ptp[0] - Convert.ToDouble(o.Transform.width) * 0.4;
                                        ptd[1] = y1 + length2 / 2;
                                        ptd[2] = ptp[2];
                                    }
                                    else if (((Convert.ToDouble(sGroup.Transform.az) / Math.Floor(Convert.ToDouble(180))) % 2 == 1 || (Convert.ToDouble(sGroup.Transform.az) / Math.Floor(Convert.ToDouble(-180))) % 2 == 1) && sGroup.Transform != null)
                                    {
                                        //180度处理
                                        ptp[0] = x1 - width2 / 2;
                                        ptp[1] = y1 - length2 / 2;
                                        ptp[2] = z1 + height2 / 2;
                                        ptd[0] = ptp[0] - Convert.ToDouble(o.Transform.width) * 0.4;
                                        ptd[1] = y1 - length2 / 2;
                                        ptd[2] = ptp[2];
                                    }

                                    else
                                    {
                                        //非上面四种特殊情况
                                        ptp[0] = x1 + width2 / 2;
                                        ptp[1] = y1 + length2 / 2;
                                        ptp[2] = z1 + height2 / 2;
                                        ptd[0] = ptp[0] - Convert.ToDouble(o.Transform.width) * 0.4;
                                        ptd[1] = y1 + length2 / 2;
                                        ptd[2] = ptp[2];
                                    }
                                    // The view is switched to front before the labels are written,
                                    // unless the compose group GoodsType equals "榻榻米" exactly;
                                    // this is an equality test, whereas other checks use Contains.
                                    // After the panel is drawn, the view goes back to top.
                                    if (cGroup.GoodsType != "榻榻米") AcadDoc.SendCommand("-view _front ");
                                    // A door panel (DoorPanel "1") gets up to three label lines of
                                    // height 30. The first is the display name, taken from
                                    // CrmName, then Sect, then Name, whichever is first non-empty.
                                    // The second is the material ColorName and MapDir, and the
                                    // third is barCode. For ptd.z 500, the lines land at z 530,
                                    // 470 and 380.
                                    if (o.DoorPanel != null && o.DoorPanel == "1")
                                    {
                                        string showTxt = "";
                                        if (o.CrmName != null && o.CrmName != "")
                                        {
                                            showTxt = o.CrmName;
                                        }
                                        else
                                        {
                                            if (o.Sect != null && o.Sect != "")
                                            {
                                                showTxt = o.Sect;
                                            }
                                            else
                                            {
                                                showTxt = o.Name;
                                            }
                                        }

                                        ptd[2] = ptd[2] + 30;
                                        text123 = AcadDoc.ModelSpace.AddText(showTxt, zero, 30);
                                        text123.TrueColor = grren;
                                        text123.Move(zero, ptd);

                                        ptd[2] = ptd[2] - 60;
                                        text123 = AcadDoc.ModelSpace.AddText(o.Material.ColorName + "," + o.Material.MapDir, zero, 30);
                                        text123.TrueColor = grren;
                                        text123.Move(zero, ptd);

                                        if (!String.IsNullOrEmpty(barCode))
                                        {
                                            ptd[2] = ptd[2] - 90;
                                            text123 = AcadDoc.ModelSpace.AddText(barCode, zero, 30);
                                            text123.TrueColor = grren;
                                            text123.Move(zero, ptd);
                                        }
                                    }

                                    //绘制立刻信息
                                    cxPartPanel cpp = new cxPartPanel(o, false);
                                    cpp.AcadDoc = AcadDoc;
                                    cpp.Parent = cg;
                                    cpp.ColorSetNode = ColorSetNode;
                                    cpp.GoodsType = sGroup.GoodsType;
                                    cpp.sg = sGroup;
                                    cpp.cg = cGroup;
                                    cg.Objects.Add(cpp);
                                    // The panel helper is created with false and linked to cg. It
                                    // is given the document, ColorSetNode, GoodsType and both
                                    // group objects, added to cg.Objects, and then drawn with
                                    // DoorDrawDrill(az), using the compose group angle computed
                                    // above.
                                    cpp.DoorDrawDrill(az);
                                    AcadDoc.SendCommand("-view _top ");
                                    BuiltMethod.MessageFilter.Revoke();
                                }
                                else if (o.cclass == "loftframe")
                                {
                                    // 处理立刻边框
                                    BuiltMethod.MessageFilter.Register();
                                    // Unlike the other helpers, cxPartLoftframe receives the
                                    // ComposeGroup cGroup rather than the cxGroup.
                                    cxPartLoftframe cpy = new cxPartLoftframe(o, cGroup, false);
                                    cpy.AcadDoc = AcadDoc;
                                    cpy.Parent = cg;
                                    cpy.ColorSetNode = ColorSetNode;
                                    cpy.GoodsType = sGroup.GoodsType;
                                    cg.Objects.Add(cpy);
                                    cpy.DrawDrill();
                                    BuiltMethod.MessageFilter.Revoke();
                                    // For "掩门" doors, a part whose BuiltMethod.Direction result is
                                    // 5 and whose name is "中竖板" or contains "侧板" is collected into
                                    // allbs. In that test && binds tighter than ||, so each side
                                    // of the || is a separate pair of conditions.
                                    if (sGroup.GoodsType == "掩门")
                                    {
                                        int direction = BuiltMethod.Direction(width2, length2, height2);
                                        if (direction == 5 && (o.Name == "中竖板" || o.Name.Contains("侧板")) || direction == 5 && sGroup.GoodsType == "抽屉")
                                        {
                                            direction = 2;
                                            allbs.Add(o);
                                        }
                                    }
                                }
                                else if (o.cclass == "model")
                                {
                                    //处理柜体工艺盒子
                                    BuiltMethod.MessageFilter.Register();
                                    // cxPartModel receives azLk, the shared tsgXYZ array itself,
                                    // and the text of the Terminal node. If that node is missing,
                                    // reading InnerText throws, and the catch below logs the error
                                    // and skips the part.
                                    cxPartModel cpt = new cxPartModel(o, sGroup.GoodsType, sGroup, azLk, tsgXYZ, rootNode.SelectSingleNode("./Terminal").InnerText);
                                    cpt.AcadDoc = AcadDoc;
                                    cpt.Parent = cg;
                                    cpt.ColorSetNode = ColorSetNode;
                                    cpt.GoodsType = sGroup.GoodsType;
                                    cg.Objects.Add(cpt);
                                    cpt.DrawDrill();
                                    BuiltMethod.MessageFilter.Revoke();
                                }
                                else if (o.cclass == "loft")
                                {
                                    //处理立刻
                                    BuiltMethod.MessageFilter.Register();
                                    cxPartLoft cpl = new cxPartLoft(o, cg, false);
                                    cpl.AcadDoc = AcadDoc;
                                    cpl.Parent = cg;
                                    cpl.ColorSetNode = ColorSetNode;
                                    cpl.GoodsType = sGroup.GoodsType;
                                    cg.Objects.Add(cpl);
                                    cpl.DrawDrill();
                                    BuiltMethod.MessageFilter.Revoke();
                                }
                                else if (o.cclass == "vbar")
                                {
                                    //竖拦板
                                    BuiltMethod.MessageFilter.Register();
                                    // vbar, hbar and dbar labels follow the panel pattern: name,
                                    // material and an optional barcode in text of height 30. The
                                    // first line sits 30 above mid-height, the second 30 below it
                                    // and the third 60 below it. A vbar is anchored at its own x
                                    // plus 10% of its width and at -y1. For x1 100, width 400, z1
                                    // 0 and height 2000, the lines sit at x 140 and at z 1030, 970
                                    // and 940.
                                    if (o.DoorPanel != null && o.DoorPanel == "1")
                                    {
                                       
                                        if (cGroup.GoodsType != "榻榻米") AcadDoc.SendCommand("-view _front ");
                                        string showTxt = "";
                                        if (o.CrmName != null && o.CrmName != "")
                                        {
                                            showTxt = o.CrmName;
                                        }
                                        else
                                        {
                                            if (o.Sect != null && o.Sect != "")
                                            {
                                                showTxt = o.Sect;
                                            }
                                            else
                                            {
                                                showTxt = o.Name;
                                            }
                                        }
                                        double[] tmpP = { x1 + width2 * 0.1, -y1, z1 + height2 * 0.5 + 30 };
                                        text123 = AcadDoc.ModelSpace.AddText(showTxt, zero, 30);
                                        text123.TrueColor = grren;
                                        text123.Move(zero, tmpP);
                                        tmpP[2] = z1 + height2 * 0.5 - 30;
                                        text123 = AcadDoc.ModelSpace.AddText(o.Material.ColorName + "," + o.Material.MapDir, zero, 30);
                                        text123.TrueColor = grren;
                                        text123.Move(zero, tmpP);
                                        if (!String.IsNullOrEmpty(barCode))
                                        {
                                            tmpP[2] = z1 + height2 * 0.5 - 60;
                                            text123 = AcadDoc.ModelSpace.AddText(barCode, zero, 30);
                                            text123.TrueColor = grren;
                                            text123.Move(zero, tmpP);
                                        }
                                        AcadDoc.SendCommand("-view _top ");
                                    }
                                    cxPartVbar cpv = new cxPartVbar(o, cg, sGroup.GoodsType, false);
                                    cpv.AcadDoc = AcadDoc;
                                    cpv.Parent = cg;
                                    cpv.ColorSetNode = ColorSetNode;
                                    cpv.GoodsType = sGroup.GoodsType;
                                    // CgAz is set to the part's own az, not the group's.
                                    cpv.CgAz = cl;
                                    cg.Objects.Add(cpv);
                                    cpv.DrawDrill();
                                    BuiltMethod.MessageFilter.Revoke();
                                }
                                else if (o.cclass == "hbar")
                                {
                                    //横栏板
                                    BuiltMethod.MessageFilter.Register();
                                    if (o.DoorPanel != null && o.DoorPanel == "1")
                                    {
                                      
                                        if (cGroup.GoodsType != "榻榻米") AcadDoc.SendCommand("-view _front ");
                                        // The hbar anchor adds the part position to tsgXYZ first,
                                        // then applies the same offsets as a vbar, including the
                                        // negated Y.
                                        double[] btp = { tsgXYZ[0] + Convert.ToDouble(to.x), tsgXYZ[1] + Convert.ToDouble(to.y), tsgXYZ[2] + Convert.ToDouble(to.z) };
                                        string showTxt = "";
                                        if (o.CrmName != null && o.CrmName != "")
                                        {
                                            showTxt = o.CrmName;
                                        }
                                        else
                                        {
                                            if (o.Sect != null && o.Sect != "")
                                            {
                                                showTxt = o.Sect;
                                            }
                                            else
                                            {
                                                showTxt = o.Name;
                                            }
                                        }
                                        double[] bXyz = { btp[0] + width2 * 0.1, -btp[1], btp[2] + height2 * 0.5 + 30 };
                                        text123 = AcadDoc.ModelSpace.AddText(showTxt, zero, 30);
                                        text123.TrueColor = grren;
                                        text123.Move(zero, bXyz);
                                        bXyz[2] = btp[2] + height2 * 0.5 - 30;
                                        text123 = AcadDoc.ModelSpace.AddText(o.Material.ColorName + "," + o.Material.MapDir, zero, 30);
                                        text123.TrueColor = grren;
                                        text123.Move(zero, bXyz);
                                        if (!String.IsNullOrEmpty(barCode))
                                        {
                                            bXyz[2] = btp[2] + height2 * 0.5 - 60;
                                            text123 = AcadDoc.ModelSpace.AddText(barCode, zero, 30);
                                            text123.TrueColor = grren;
                                            text123.Move(zero, bXyz);
                                        }
                                        AcadDoc.SendCommand("-view _top ");
                                    }
                                    cxPartHbar cph = new cxPartHbar(o, cg, sGroup.GoodsType, false);
                                    // Rails, whose name contains "上轨" or "下轨", are rebuilt against
                                    // the first cxGroup in cps.Groups whose GoodsType is "柜体" and
                                    // parented to it. When none matches, the instance built with
                                    // cg is kept but no Parent is assigned. In both cases the
                                    // helper is added to the current door's cg.Objects.
                                    if (o.Name.Contains("上轨") || o.Name.Contains("下轨"))
                                    {
                                        //立刻轨道处理
                                        foreach (cxGroup cgp in cps.Groups)
                                        {
                                            if (cgp.GoodsType == "柜体")
                                            {
                                                cph = new cxPartHbar(o, cgp, sGroup.GoodsType, false);
                                                cph.Parent = cgp;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        cph.Parent = cg;
                                    }

                                    cph.AcadDoc = AcadDoc;
                                    cph.ColorSetNode = ColorSetNode;
                                    cph.GoodsType = sGroup.GoodsType;
                                    cg.Objects.Add(cph);
                                    cph.DrawDrill();
                                    BuiltMethod.MessageFilter.Revoke();

                                }
                                else if (o.cclass == "dbar")
                                {
                                    //立刻抽板
                                    BuiltMethod.MessageFilter.Register();
                                    if (o.DoorPanel != null && o.DoorPanel == "1")
                                    {
                                    
                                        if (cGroup.GoodsType != "榻榻米") AcadDoc.SendCommand("-view _front ");
                                        string showTxt = "";
                                        if (o.CrmName != null && o.CrmName != "")
                                        {
                                            showTxt = o.CrmName;
                                        }
                                        else
                                        {
                                            if (o.Sect != null && o.Sect != "")
                                            {
                                                showTxt = o.Sect;
                                            }
                                            else
                                            {
                                                showTxt = o.Name;
                                            }
                                        }
                                        // dbar labels are anchored at x2 and y2 measured from the
                                        // group origin, shifted left by 40% of the width like
                                        // panels. Their z is tsgXYZ.z plus z1 plus half the
                                        // height, with the same ±30 and -60 line offsets.
                                        double[] dXyz = { tsgXYZ[0] + Convert.ToDouble(o.Transform.x2) - Convert.ToDouble(o.Transform.width) * 0.4, tsgXYZ[1] + Convert.ToDouble(o.Transform.y2), tsgXYZ[2] + z1 + height2 * 0.5 + 30 };
                                        text123 = AcadDoc.ModelSpace.AddText(showTxt, zero, 30);
                                        text123.TrueColor = grren;
                                        text123.Move(zero, dXyz);
                                        dXyz[2] = tsgXYZ[2] + z1 + height2 * 0.5 - 30;
                                        text123 = AcadDoc.ModelSpace.AddText(o.Material.ColorName + "," + o.Material.MapDir, zero, 30);
                                        text123.TrueColor = grren;
                                        text123.Move(zero, dXyz);
                                        if (!String.IsNullOrEmpty(barCode))
                                        {
                                            dXyz[2] = tsgXYZ[2] + z1 + height2 * 0.5 - 60;
                                            text123 = AcadDoc.ModelSpace.AddText(barCode, zero, 30);
                                            text123.TrueColor = grren;
                                            text123.Move(zero, dXyz);
                                        }
                                        AcadDoc.SendCommand("-view _top ");
                                    }
                                    cxPartDbar cpd = new cxPartDbar(o, cg, false);
                                    cpd.AcadDoc = AcadDoc;
                                    cpd.Parent = cg;
                                    cpd.ColorSetNode = ColorSetNode;
                                    cpd.GoodsType = sGroup.GoodsType;
                                    cg.Objects.Add(cpd);
                                    cpd.DrawDrill();
                                    BuiltMethod.MessageFilter.Revoke();

                                }

                                // Any part whose name contains "活层" is collected into hlxt,
                                // whatever its cclass, provided it was not skipped earlier and
                                // drawing it raised no exception.
                                if (o.Name.Contains("活层"))
                                {
                                    hlxt.Add(o);
                                }
                            }
                            catch (Exception ex)
                            {
                                LogHelper.WriteLog(typeof(CadInfo), "绘制部件信息异常！" + ex);
                            }
                        }
                        // AssemblyRemark must read True or False, in any case, or
                        // Convert.ToBoolean throws FormatException. That exception escapes to the
                        // outer catch and aborts the whole drawing with a rethrow.
                        bool IsZhushi = Convert.ToBoolean(rootNode.SelectSingleNode("./AssemblyRemark").InnerText);
                        if (IsZhushi)
                        {
                            // A memo is recorded only for a door with a non-blank Memo and a
                            // Transform. The door's position and size are copied so the callout
                            // can later point at the middle of the door.
                            if (sGroup.Memo != null && sGroup.Memo.Trim() != "" && sGroup.Transform != null)
                            {
                                ExtentMemo em = new ExtentMemo();
                                em.Memo = sGroup.Memo;
                                em.X = Convert.ToDouble(sGroup.Transform.x);
                                em.Y = Convert.ToDouble(sGroup.Transform.y);
                                em.Z = Convert.ToDouble(sGroup.Transform.z);
                                em.Width = Convert.ToDouble(sGroup.Transform.width);
                                em.Length = Convert.ToDouble(sGroup.Transform.length);
                                em.Height = Convert.ToDouble(sGroup.Transform.height);
                                ListRemark.Add(em);
                            }
                        }
                        // 空出尺寸标记图层设置为当前执行图层
                        foreach (AcadLayer layer in layers)
                        {
                            // Dimensions go on the first layer, in collection order, whose name
                            // contains the character "0" anywhere, not only on a layer named
                            // exactly "0". If no layer matches, the active layer is left
                            // unchanged.
                            if (layer.Name.Contains("0"))
                            {
                                AcadDoc.ActiveLayer = layer;
                                break;
                            }
                        }
                        //附加绘制标记，借用图层现成的
                        double[] p1 = new double[3];
                        double[] pa = new double[3];
                        double[] pb = new double[3];
                        // The gsh* names alias the door frame: gshR, gshR1 and gshR2 are its x, y
                        // and z offsets, gshR3 is its width (pX), gshR4 its height (pY) and gshR5
                        // its length. Rsgt and Rsgt1 copy the x and y offsets.
                        double gshR = tfGroupXYZ[0];
                        double gshR1 = tfGroupXYZ[1];
                        double gshR2 = tfGroupXYZ[2];
                        double gshR3 = pX;
                        double gshR4 = pY;
                        double gshR5 = sGroup.Transform != null ? Convert.ToDouble(sGroup.Transform.length) : 0;
                        double Rsgt = tfGroupXYZ[0];
                        double Rsgt1 = tfGroupXYZ[1];

                        // z0 is the 120-unit gap between each dimension line and the door edge it
                        // measures. The extension lines drawn below span exactly this gap.
                        double z0 = 120;//取Z深度
                        // Non-tatami doors are dimensioned in the front view.
                        if (!sGroup.GoodsType.Contains("榻榻米"))
                        {
                            AcadDoc.SendCommand("-view _front ");
                        }

                        if (sGroup.GoodsType.Contains("榻榻米"))
                        {
                            // For tatami groups the door's Y is added into the shared tsgXYZ while
                            // this door is drawn. It is taken back out right away for 左开/右开
                            // doors, and after the dimension lines for the others.
                            tsgXYZ[1] = tsgXYZ[1] + gshR1;
                            //绘制尺寸标示信息
                            double[] p3 = new double[3];
                            double[] p4 = new double[3];
                            Model.SetPoint.ConvertPoint(Rsgt1, 0, gshR, p1);
                            Model.SetPoint.ConvertPoint(tsgXYZ[0] + gshR + gshR3, gshR1, tsgXYZ[2] + gshR2 + gshR4 - z0, pa);
                            Model.SetPoint.ConvertPoint(tsgXYZ[0] + gshR + gshR3 / 2, gshR1, tsgXYZ[2] + gshR2 + gshR4 - z0, pb);
                            Model.SetPoint.ConvertPoint(tsgXYZ[0] + gshR, gshR1, tsgXYZ[2] + gshR2 + gshR4, p3);
                            Model.SetPoint.ConvertPoint(tsgXYZ[0] + gshR + gshR3, gshR1, tsgXYZ[2] + gshR2 + gshR4, p4);
                            // For 左开 and 右开 tatami doors, all five points are rebuilt at x
                            // argument Rsgt and measured along Y instead. With door y 200 and
                            // length 600, p1, pb and pa are built from Y arguments 200, 500 and
                            // 800. p3 and p4 both use gshR1 plus the door height.
                            if (sGroup.OpenDir == "左开" || sGroup.OpenDir == "右开")
                            {
                                tsgXYZ[1] = tsgXYZ[1] - gshR1;
                                //绘制尺寸标示信息
                                Model.SetPoint.ConvertPoint(Rsgt, gshR1, 0, p1);
                                Model.SetPoint.ConvertPoint(Rsgt, gshR1 + gshR5, 0, pa);
                                Model.SetPoint.ConvertPoint(Rsgt, gshR1 + gshR5 / 2, 0, pb);
                                Model.SetPoint.ConvertPoint(Rsgt, gshR1 + gshR4, 0, p3);
                                Model.SetPoint.ConvertPoint(Rsgt, gshR1 + gshR4, 0, p4);
                            }
                            // Every dimension here is styled the same way: text height 2 with
                            // ScaleFactor 20, colors from AppSetting, and zero decimal places, so
                            // sizes print as whole numbers. A dimension or line is passed with
                            // tsgXYZ and az to RotateMethod only when az is non-zero.
                            AcadDimAligned myDim1 = AcadDoc.ModelSpace.AddDimAligned(p1, pa, pb);
                            myDim1.TextHeight = 2;
                            myDim1.TextColor = AppSetting.TaggingColor;
                            myDim1.TextFillColor = AppSetting.TaggingColor;
                            myDim1.DimensionLineColor = AppSetting.DimensionLineColor;
                            myDim1.ExtensionLineColor = AppSetting.ExtensionLineColor;
                            myDim1.ScaleFactor = 20;
                            myDim1.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                            if (az != 0)
                            {
                                Method.BuiltMethod.RotateMethod(tsgXYZ, az, myDim1);
                            }

                            // For "上翻门" doors, the finished dimension and its two extension lines
                            // are moved so that ExtLine1Point and the line end points land on the
                            // given points at the door top and bottom. Move translates each entity
                            // by the difference between its two arguments.
                            if (sGroup.GoodsType == "上翻门")
                            {
                                double[] pri1 = { tsgXYZ[0] + gshR, gshR1, tsgXYZ[2] + gshR2 - z0 };
                                myDim1.Move(myDim1.ExtLine1Point, pri1);
                            }

                            AcadLine myLine15 = AcadDoc.ModelSpace.AddLine(p1, p3);
                            if (az != 0)
                            {
                                Method.BuiltMethod.RotateMethod(tsgXYZ, az, myLine15);
                            }

                            if (sGroup.GoodsType == "上翻门")
                            {
                                double[] pri = { tsgXYZ[0] + gshR, gshR1, tsgXYZ[2] + gshR2 };
                                myLine15.Move(myLine15.EndPoint, pri);
                            }

                            AcadLine myLine16 = AcadDoc.ModelSpace.AddLine(pa, p4);
                            if (az != 0)
                            {
                                Method.BuiltMethod.RotateMethod(tsgXYZ, az, myLine16);
                            }

                            if (sGroup.GoodsType == "上翻门")
                            {
                                double[] pri2 = { tsgXYZ[0] + gshR + gshR3, gshR1, tsgXYZ[2] + gshR2 };
                                myLine16.Move(myLine16.EndPoint, pri2);
                            }
                            // For these doors, RotateMethod above was therefore passed the shifted
                            // tsgXYZ. For 左开 and 右开 doors it was passed the group value.
                            if (sGroup.OpenDir != "左开" && sGroup.OpenDir != "右开")
                            {
                                tsgXYZ[1] = tsgXYZ[1] - gshR1;
                            }
                        }
                        else
                        {
                            // The width dimension sits z0 below the door top. The arguments for p1
                            // and pa differ only in x, by the door width gshR3, and pb takes the
                            // midpoint. For group origin (1000,0,0), door x 50, z 100, width 450
                            // and height 2000, the x arguments are 1050, 1500 and 1275 and the z
                            // argument is 1980.
                            Model.SetPoint.ConvertPoint(tsgXYZ[0] + gshR, gshR1, tsgXYZ[2] + gshR2 + gshR4 - z0, p1);
                            Model.SetPoint.ConvertPoint(tsgXYZ[0] + gshR + gshR3, gshR1, tsgXYZ[2] + gshR2 + gshR4 - z0, pa);
                            Model.SetPoint.ConvertPoint(tsgXYZ[0] + gshR + gshR3 / 2, gshR1, tsgXYZ[2] + gshR2 + gshR4 - z0, pb);




                            AcadDimAligned myDim1 = AcadDoc.ModelSpace.AddDimAligned(p1, pa, pb);
                            myDim1.TextHeight = 2;
                            myDim1.TextColor = AppSetting.TaggingColor;
                            myDim1.TextFillColor = AppSetting.TaggingColor;
                            myDim1.DimensionLineColor = AppSetting.DimensionLineColor;
                            myDim1.ExtensionLineColor = AppSetting.ExtensionLineColor;
                            myDim1.ScaleFactor = 20;
                            myDim1.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                            if (az != 0)
                            {
                                Method.BuiltMethod.RotateMethod(tsgXYZ, az, myDim1);
                            }

                            if (sGroup.GoodsType == "上翻门")
                            {
                                double[] pri1 = { tsgXYZ[0] + gshR, gshR1, tsgXYZ[2] + gshR2 - z0 };
                                myDim1.Move(myDim1.ExtLine1Point, pri1);
                            }

                            // The extension lines join each end of the width dimension to the door
                            // top corners p3 and p4. Their z argument is 120 higher than that of
                            // p1 and pa.
                            double[] p3 = new double[3];
                            Model.SetPoint.ConvertPoint(tsgXYZ[0] + gshR, gshR1, tsgXYZ[2] + gshR2 + gshR4, p3);
                            AcadLine myLine15 = AcadDoc.ModelSpace.AddLine(p1, p3);
                            if (az != 0)
                            {
                                Method.BuiltMethod.RotateMethod(tsgXYZ, az, myLine15);
                            }

                            if (sGroup.GoodsType == "上翻门")
                            {
                                double[] pri = { tsgXYZ[0] + gshR, gshR1, tsgXYZ[2] + gshR2 };
                                myLine15.Move(myLine15.EndPoint, pri);
                            }

                            double[] p4 = new double[3];
                            Model.SetPoint.ConvertPoint(tsgXYZ[0] + gshR + gshR3, gshR1, tsgXYZ[2] + gshR2 + gshR4, p4);
                            AcadLine myLine16 = AcadDoc.ModelSpace.AddLine(pa, p4);
                            if (az != 0)
                            {
                                Method.BuiltMethod.RotateMethod(tsgXYZ, az, myLine16);
                            }

                            if (sGroup.GoodsType == "上翻门")
                            {
                                double[] pri2 = { tsgXYZ[0] + gshR + gshR3, gshR1, tsgXYZ[2] + gshR2 };
                                myLine16.Move(myLine16.EndPoint, pri2);

                            }
                        }

                        if (!sGroup.GoodsType.Contains("榻榻米"))
                        {
                            // The height dimension is placed z0 to the right of the door's left
                            // edge and runs from the door bottom to its top, with pb at
                            // mid-height. In the example above, its x argument is 1170 and z runs
                            // from 100 to 2100. Its extension lines reach back over z0 to the
                            // door's left edge at the bottom and the top.
                            Model.SetPoint.ConvertPoint(tsgXYZ[0] + gshR + z0, gshR1, tsgXYZ[2] + gshR2, p1);
                            Model.SetPoint.ConvertPoint(tsgXYZ[0] + gshR + z0, gshR1, tsgXYZ[2] + gshR2 + gshR4, pa);
                            Model.SetPoint.ConvertPoint(tsgXYZ[0] + gshR + z0, gshR1, tsgXYZ[2] + gshR2 + gshR4 / 2, pb);
                            //绘制尺寸标示信息
                            AcadDimAligned myDim1 = AcadDoc.ModelSpace.AddDimAligned(p1, pa, pb);
                            myDim1.TextHeight = 2;
                            myDim1.TextColor = AppSetting.TaggingColor;
                            myDim1.TextFillColor = AppSetting.TaggingColor;
                            myDim1.DimensionLineColor = AppSetting.DimensionLineColor;
                            myDim1.ExtensionLineColor = AppSetting.ExtensionLineColor;
                            myDim1.ScaleFactor = 20;
                            myDim1.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                            if (az != 0)
                            {
                                Method.BuiltMethod.RotateMethod(tsgXYZ, az, myDim1);
                            }

                            // For "上翻门" doors, the height dimension is moved by its ExtLine2Point,
                            // and its lower extension line is moved so it ends one door height
                            // below the door's z offset.
                            if (sGroup.GoodsType == "上翻门")
                            {
                                double[] pri = { tsgXYZ[0] + gshR + z0, gshR1, tsgXYZ[2] + gshR2 };
                                myDim1.Move(myDim1.ExtLine2Point, pri);
                            }

                            double[] p3 = new double[3];
                            Model.SetPoint.ConvertPoint(tsgXYZ[0] + gshR, gshR1, tsgXYZ[2] + gshR2, p3);
                            AcadLine myLine2 = AcadDoc.ModelSpace.AddLine(p1, p3);
                            if (az != 0)
                            {
                                Method.BuiltMethod.RotateMethod(tsgXYZ, az, myLine2);
                            }

                            if (sGroup.GoodsType == "上翻门")
                            {
                                double[] pri1 = { tsgXYZ[0] + gshR, gshR1, tsgXYZ[2] + gshR2 - gshR4 };
                                myLine2.Move(myLine2.EndPoint, pri1);
                            }

                            double[] p4 = new double[3];
                            Model.SetPoint.ConvertPoint(tsgXYZ[0] + gshR, gshR1, tsgXYZ[2] + gshR2 + gshR4, p4);
                            AcadLine myLine3 = AcadDoc.ModelSpace.AddLine(pa, p4);
                            if (az != 0)
                            {
                                Method.BuiltMethod.RotateMethod(tsgXYZ, az, myLine3);
                            }

                            if (sGroup.GoodsType == "上翻门")
                            {
                                double[] pri2 = { tsgXYZ[0] + gshR, gshR1, tsgXYZ[2] + gshR2 };
                                myLine3.Move(myLine3.EndPoint, pri2);
                            }
                        }

                        // A door with no DoorPanel "1" part got no panel labels, so its barcode is
                        // written on its own. It goes at the door's left x offset and at 80% of
                        // its height: for door z 100 and height 2000, the z is tsgXYZ.z plus 1700.
                        List<Model.Object> hl = sGroup.Object.Where(a => a.DoorPanel == "1").ToList();
                        if (hl.Count == 0 && !String.IsNullOrEmpty(barCode))
                        {
                            double[] codePoint = new double[3];
                            codePoint[0] = tsgXYZ[0] + gshR;
                            codePoint[1] = gshR1;
                            codePoint[2] = tsgXYZ[2] + gshR2 + gshR4 * 0.8;
                            AcadText textddd = AcadDoc.ModelSpace.AddText(barCode, zero, 30);
                            textddd.TrueColor = grren;
                            textddd.Move(zero, codePoint);
                        }
                        // The view returns to top after each door, so the next door's parts are
                        // drawn from the same starting view.
                        AcadDoc.SendCommand("-view _top ");


                    }

                    // The frame summary is written only when the first door of the group is a
                    // "移门", and it then lists every door of the group in the front view. The
                    // column starts 50 beyond the group width, at y minus the group length, and 70
                    // below the group top.
                    if (doors[0].GoodsType == "移门")
                    {
                        AcadDoc.SendCommand("-view _front ");
                        double discX = tsgXYZ[0] + Convert.ToDouble(cGroup.Transform.width) + 50;
                        double discY = -Convert.ToDouble(cGroup.Transform.length);
                        double discZ = tsgXYZ[2] + Convert.ToDouble(cGroup.Transform.height) - 70;
                        double[] disVector = { discX, discY, discZ };
                        // Each door adds a title of height 50 and moves down 70. It then adds one
                        // line of height 35 per non-empty frame category, each moving down a
                        // further 55, and every door after the first starts 20 lower. With a group
                        // top of 2400, the first title is at z 2330 and its first frame line at
                        // 2260.
                        for (int i = 0; i < doors.Count; i++)
                        {
                            if (i > 0)
                            {
                                disVector[2] -= 20;
                            }
                            string groupNo = (doors[i].CrmName != null && doors[i].CrmName != "") ? doors[i].CrmName : doors[i].Name;
                            AcadText taT = AcadDoc.ModelSpace.AddText("名称/型号：" + groupNo + "/" + doors[i].LinkCode, disVector, 50);
                            disVector[2] -= 70;
                            string shuKuang = "";
                            string hengKuang = "";
                            string zhongHeng = "";
                            // Sect values are collected per category without repeats. A value is
                            // appended with "/" unless the string built so far already contains
                            // it, so a Sect that is a substring of an earlier one is also left
                            // out. Parts with a null Sect are ignored, and the trailing "/" is
                            // trimmed, so "A/B/" becomes "A/B".
                            foreach (Model.Object o in doors[i].Object)
                            {
                                if (o.Sect == null) continue;
                                if (o.Sect.Contains("竖框") && !(shuKuang.Contains(o.Sect)))
                                {
                                    shuKuang += o.Sect + "/";
                                }
                                if ((o.Sect.Contains("上横") || o.Sect.Contains("下横")) && !(hengKuang.Contains(o.Sect)))
                                {
                                    hengKuang += o.Sect + "/";
                                }
                                if (o.Sect.Contains("中横") && !(zhongHeng.Contains(o.Sect)))
                                {
                                    zhongHeng += o.Sect + "/";
                                }
                            }
                            shuKuang = shuKuang.Length > 0 ? shuKuang.Substring(0, shuKuang.Length - 1) : "";
                            hengKuang = hengKuang.Length > 0 ? hengKuang.Substring(0, hengKuang.Length - 1) : "";
                            zhongHeng = zhongHeng.Length > 0 ? zhongHeng.Substring(0, zhongHeng.Length - 1) : "";

                            if (shuKuang.Length > 0)
                            {
                                taT = AcadDoc.ModelSpace.AddText("左右竖框：" + shuKuang, disVector, 35);
                                disVector[2] -= 55;
                            }
                            if (hengKuang.Length > 0)
                            {
                                taT = AcadDoc.ModelSpace.AddText("上下横框：" + hengKuang, disVector, 35);
                                disVector[2] -= 55;
                            }
                            if (zhongHeng.Length > 0)
                            {
                                taT = AcadDoc.ModelSpace.AddText("中横框：" + zhongHeng, disVector, 35);
                                disVector[2] -= 55;
                            }
                        }
                        AcadDoc.SendCommand("-view _top ");
                    }

                    // 备注标记
                    double remarkDistance = 500;
                    // Consecutive memo callouts are stacked 500 units apart in Z.
                    if (ListRemark.Count > 0)
                    {
                        // 备注排序
                        ExtentMemo[] em = new ExtentMemo[ListRemark.Count];
                        // em is filled as an insertion sort by ascending Z. Each new memo goes in
                        // front of the first stored memo with a larger Z, and the entries from
                        // that slot on shift one slot right using the AEM snapshot. If no larger Z
                        // is found, the scan runs to the end, iCount equals em.Length, and the
                        // memo takes the first empty slot. For Z values 300, 100 and 200, em
                        // becomes [100, 200, 300], and equal Z values keep their input order.
                        for (int i = 0; i < ListRemark.ToArray().Length; i++)
                        {
                            if (i == 0)
                            {
                                em[i] = ListRemark.ToArray()[i];
                            }
                            else
                            {
                                int iCount = 0;
                                // 排序
                                for (int idx = 0; idx < em.Length; idx++)
                                {
                                    if (em[idx] != null)
                                    {
                                        if (ListRemark.ToArray()[i].Z < em[idx].Z)
                                        {
                                            ExtentMemo exT = em[idx];
                                            em[idx] = ListRemark.ToArray()[i];
                                            ExtentMemo[] AEM = new ExtentMemo[ListRemark.Count];
                                            for (int aem = 0; aem < AEM.Length; aem++)
                                            {
                                                AEM[aem] = em[aem];
                                            }
                                            for (int aem = 0; aem < AEM.Length; aem++)
                                            {
                                                if (aem > idx)
                                                {
                                                    if (idx == aem - 1)
                                                    {
                                                        em[aem] = exT;
                                                    }
                                                    else
                                                    {
                                                        em[aem] = AEM[aem - 1];
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    iCount += 1;
                                }
                                if (iCount == em.Length)
                                {
                                    for (int aem = 0; aem < em.Length; aem++)
                                    {
                                        if (em[aem] == null)
                                        {
                                            em[aem] = ListRemark.ToArray()[i];
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // RemarkZ takes the smallest memo Z, from em[0], as the base height for
                        // all callouts in the group.
                        double RemarkZ = 0;
                        //画备注之前先将图层设为可执行
                        foreach (AcadLayer layer in layers)
                        {
                            if (layer.Name == "文字")
                            {
                                AcadDoc.ActiveLayer = layer;
                                break;
                            }
                        }
                        // The second comma-separated item of RBViewNumber, or of TRBViewNumber for
                        // tatami groups, decides the callout style: "-1" clears IsGID. A value
                        // without a comma throws IndexOutOfRangeException, which aborts the
                        // drawing through the outer catch.
                        string RBViewNumber = rootNode.SelectSingleNode("./RBViewNumber").InnerText;
                        string TRBViewNumber = rootNode.SelectSingleNode("./TRBViewNumber").InnerText;
                        bool IsGID = true;
                        if (cGroup.GoodsType.Contains("榻榻米"))
                        {
                            if (TRBViewNumber.Split(',')[1].Trim() == "-1")
                            {
                                IsGID = false;
                            }
                        }
                        else
                        {
                            if (RBViewNumber.Split(',')[1].Trim() == "-1")
                            {
                                IsGID = false;
                            }
                        }

                        // Callout i is anchored 1000 beyond the memo Y, at z RemarkZ + 500·i + Y;
                        // for example, RemarkZ 300, i 2 and Y 50 give z 1350. IsGID callouts sit
                        // at the memo's mid-width, and the others 1000 further along x. Each gets
                        // an MText 1000 wide, of height 80 and style "宋体", plus a leader line from
                        // the memo box's mid-width, mid-height point at Y plus length. An error
                        // while drawing one callout is discarded and the next is tried.
                        for (int i = 0; i < em.Length; i++)
                        {
                            if (i == 0)
                            {
                                RemarkZ = em[i].Z;
                            }
                            try
                            {
                                if (IsGID)
                                {
                                    double[] TPoint = new double[3];
                                    TPoint[0] = Convert.ToDouble(em[i].X) + em[i].Width / 2;
                                    TPoint[1] = Convert.ToDouble(em[i].Y) + 1000;
                                    TPoint[2] = RemarkZ + remarkDistance * i + em[i].Y;
                                    AcadMText MT = AcadDoc.ModelSpace.AddMText(TPoint, 1000, em[i].Memo);
                                    MT.Height = 80;
                                    MT.StyleName = "宋体";

                                    #region 设置备注旋转角度

                                    double[] LineStartPoint = { Convert.ToDouble(em[i].X) + Convert.ToDouble(em[i].Width) / 2, Convert.ToDouble(em[i].Y) + Convert.ToDouble(em[i].Length), Convert.ToDouble(em[i].Z) + Convert.ToDouble(em[i].Height) / 2 };
                                    AcadLine RemarkLine1 = AcadDoc.ModelSpace.AddLine(LineStartPoint, TPoint);
                                    Method.BuiltMethod.RotateMethod(tsgXYZ, az, RemarkLine1);
                                    double[] p4 = new double[3];
                                    p4[0] = Convert.ToDouble(em[i].X) + 1000;
                                    p4[1] = Convert.ToDouble(em[i].Y) + 1000;
                                    p4[2] = RemarkZ + remarkDistance * i + em[i].Y;
                                    // The MText is turned by π about its anchor, then by -π/4
                                    // about the axis from TPoint to p4, then by -π/4 in the plane.
                                    // It is finally passed with tsgXYZ and az to RotateMethod,
                                    // which is called here even when az is zero. p4 has the same z
                                    // as the anchor, so that axis is horizontal.
                                    MT.Rotate(TPoint, Math.PI);
                                    // If p4 matches the anchor in x and y, the axis would have
                                    // zero length, so p4 is moved 1000 further along y. In this
                                    // branch that happens when the memo width is 2000, which makes
                                    // TPoint.x and p4.x both X + 1000.
                                    if ((p4[0] == TPoint[0]) && (p4[1] == TPoint[1]) && (p4[1] == TPoint[1]))//先将插入备注作旋转
                                        p4[1] = p4[1] + 1000;
                                    MT.Rotate3D(TPoint, p4, -0.78539816339744812);//再旋转45度
                                    MT.Rotate(TPoint, -0.78539816339744812);
                                    Method.BuiltMethod.RotateMethod(tsgXYZ, az, MT);
                                    #endregion
                                }
                                else
                                {

                                    #region 设置备注旋转角度
                                    double[] TPoint = new double[3];
                                    TPoint[0] = Convert.ToDouble(em[i].X) + 1000 + em[i].Width / 2;
                                    TPoint[1] = Convert.ToDouble(em[i].Y) + 1000;
                                    TPoint[2] = RemarkZ + remarkDistance * i + em[i].Y;
                                    AcadMText MT = AcadDoc.ModelSpace.AddMText(TPoint, 1000, em[i].Memo);
                                    MT.Height = 80;
                                    MT.StyleName = "宋体";
                                    double[] LineStartPoint = { Convert.ToDouble(em[i].X) + Convert.ToDouble(em[i].Width) / 2, Convert.ToDouble(em[i].Y) + Convert.ToDouble(em[i].Length), Convert.ToDouble(em[i].Z) + Convert.ToDouble(em[i].Height) / 2 };
                                    AcadLine RemarkLine1 = AcadDoc.ModelSpace.AddLine(LineStartPoint, TPoint);
                                    Method.BuiltMethod.RotateMethod(tsgXYZ, az, RemarkLine1);
                                    double[] p4 = new double[3];
                                    p4[0] = Convert.ToDouble(em[i].X) + 1000;
                                    p4[1] = Convert.ToDouble(em[i].Y) + 1000;
                                    p4[2] = RemarkZ + remarkDistance * i + em[i].Y;
                                    MT.Rotate(TPoint, Math.PI);
                                    MT.Rotate3D(TPoint, p4, -0.78539816339744812);
                                    // The other callout style follows the same steps, except that
                                    // the final plane rotation is +π/4 instead of -π/4.
                                    MT.Rotate(TPoint, 0.78539816339744812);
                                    Method.BuiltMethod.RotateMethod(tsgXYZ, az, MT);
                                    #endregion
                                }
                            }
                            catch
                            {
                            }
                          
                        }

                        // After the callouts, the first layer whose name contains "0" is made
                        // active again for the next compose group.
                        foreach (AcadLayer layer in layers)
                        {
                            if (layer.Name.Contains("0"))
                            {
                                AcadDoc.ActiveLayer = layer;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure anywhere in the group loop outside the per-part and per-callout
                // catches is logged. The DTE instance is then handed to QuitHiddenVisualStudio and
                // the exception is rethrown, so nothing is plotted or saved.
                LogHelper.WriteLog(typeof(CadInfo), "C在CAD中生成失败！" + e);
                QuitHiddenVisualStudio(DTE2Object, bReadLock);
                throw e;
            }
            // 锁定文字图层文件
            AcadDoc.ActiveSpace = AcActiveSpace.acPaperSpace;
            // Model-space drawing ends here. Paper space becomes active, and the "文字" layer is
            // frozen, with a regeneration of all viewports.
            foreach (AcadLayer layer in layers)
            {
                if (layer.Name == "文字")
                {
                    layer.Freeze = true;
                    AcadDoc.Regen(AcRegenType.acAllViewports);
                    break;
                }
            }
            #region 视口缩放
            try
            {
                //当前操作图纸文档
                AcadDoc = PaperSpace.Document;
                //视口集合
                AcadViewports pSpaceVp = AcadDoc.Viewports;
                AcadBlocks acadBlocks = AcadDoc.Blocks;
                double cgAz = Math.Round(Convert.ToDouble(ComposeList[0].Transform.az));
                double topDir = 0;
                // topDir and frontDir form the non-tatami view direction (0, -1, 0), while tatami
                // drawings use (0, 0, 1). The choice is made once, from the first compose group's
                // GoodsType, and applies to the whole drawing. AcadDoc above is reassigned from
                // the document that owns the captured paper space.
                double frontDir = -1;
                double cust = 0;
                double[] centerp = { 0, 0, 0 };
                // With IsRatioIdentical "0", which is also the default, the viewport is made the
                // active paper-space viewport and the "文字" layer is thawed before the direction
                // and scale-to-fit are set. With any other value, direction and scale are set the
                // same way, but the layer stays frozen and the viewport's CustomScale and Center
                // are read into cust and centerp.
                if (IsRatioIdenticalnNodeValue == "0")
                {

                    foreach (AcadBlock ba in acadBlocks)
                    {
                        if (ba.Name == "*Paper_Space")
                        {
                            for (int i = 0; i < ba.Count; i++)
                            {
                                AcadEntity ae = ba.Item(i);
                                // The viewport is found by a fixed handle string among the
                                // entities of the "*Paper_Space" block. If no entity has that
                                // handle, nothing is changed. If the entity is not a viewport, the
                                // cast yields null, and the resulting exception is logged by the
                                // catch below.
                                if (ae.Handle == "18E")
                                {
                                    AcadPViewport apv = ae as AcadPViewport;

                                    AcadDoc.ActivePViewport = apv;
                                    foreach (AcadLayer layer in layers)
                                    {
                                        if (layer.Name == "文字")
                                        {
                                            layer.Freeze = false;
                                            AcadDoc.Regen(AcRegenType.acActiveViewport);
                                            break;
                                        }
                                    }
                                    if (ComposeList[0].GoodsType == "榻榻米")
                                    {
                                        double[] pDirection = { 0, 0, 1 };
                                        apv.Direction = pDirection;
                                        apv.StandardScale = AcViewportScale.acVpScaleToFit;
                                    }
                                    else
                                    {
                                        double[] pDirection = { topDir, frontDir, 0 };
                                        apv.Direction = pDirection;
                                        apv.StandardScale = AcViewportScale.acVpScaleToFit;
                                    }
                                }
                            }
                        }
                    }

                }
                else
                {
                    foreach (AcadBlock ba in acadBlocks)
                    {
                        if (ba.Name == "*Paper_Space")
                        {
                            for (int i = 0; i < ba.Count; i++)
                            {
                                AcadEntity ae = ba.Item(i);
                                if (ae.Handle == "18E")
                                {
                                    AcadPViewport apv = ae as AcadPViewport;
                                    if (ComposeList[0].GoodsType == "榻榻米")
                                    {
                                        double[] pDirection = { 0, 0, 1 };
                                        apv.Direction = pDirection;
                                        apv.StandardScale = AcViewportScale.acVpScaleToFit;
                                    }
                                    else
                                    {
                                        double[] pDirection = { topDir, frontDir, 0 };
                                        apv.Direction = pDirection;
                                        apv.StandardScale = AcViewportScale.acVpScaleToFit;
                                    }
                                    var centerPoint = apv.Center;

                                    double customScale = apv.CustomScale;
                                    cust = customScale;
                                    centerp = apv.Center;
                                }
                            }
                        }
                    }
                }
            }

            catch (Exception e)
            {
                LogHelper.WriteLog(typeof(CadInfo), "CAD生成设置视口显示居中失败！" + e);
            }
            #endregion

            #region 绘制柜体备注标记
            try
            {
                // Each DoorTextFields/TextField places one MText in paper space at its X, Y. Width
                // defaults to 21 and Height to TextSize when either is missing or empty, and
                // fields with Visable "1" are skipped. The text comes from GetViewContent over
                // dataDoc with the field's Exp and Split, falling back to Default when that
                // returns "". A missing required child throws, ends the loop and is logged below.
                XmlNodeList textFields = rootNode.SelectNodes("DoorTextFields/TextField");
                double[] cdp = new double[3];
                cdp[2] = 0;
                foreach (XmlNode TextField in textFields)
                {
                    cdp[0] = Convert.ToDouble(TextField.SelectSingleNode("X").InnerText);
                    cdp[1] = Convert.ToDouble(TextField.SelectSingleNode("Y").InnerText);
                    string split = TextField.SelectSingleNode("Split").InnerText;
                    XmlNode wNode = TextField.SelectSingleNode("Width");
                    double w = wNode == null ? 21 : wNode.InnerText == "" ? 21 : Convert.ToDouble(wNode.InnerText);
                    XmlNode hNode = TextField.SelectSingleNode("Height");
                    double h = hNode == null ? TextSize : hNode.InnerText == "" ? TextSize : Convert.ToDouble(hNode.InnerText);
                    string exp = TextField.SelectSingleNode("Exp").InnerText;
                    string name = TextField.SelectSingleNode("Name").InnerText;
                    string Visable = TextField.SelectSingleNode("Visable").InnerText;
                    if (Visable == "1") continue;
                    String dflt = TextField.SelectSingleNode("Default").InnerText;
                    String type = TextField.SelectSingleNode("Type").InnerText;
                    String v = "";
                    v = BuiltMethod.GetViewContent(dataDoc, exp, split);
                    AcadMText frtT = PaperSpace.AddMText(cdp, w, v == "" ? dflt : v);
                    frtT.Height = h;
                    frtT.Update();
                }

                #region 绘制二维码
                // The QR image is optional. When a QRCode node exists, the file "<savepath
                // folder>\qrcode\o<OrderCode>.jpg" is inserted at its X, Y with scale 30 and no
                // rotation, but only if the file exists. For savepath "X\a.dwg" and OrderCode
                // "123", the path is "X\qrcode\o123.jpg".
                XmlNode QRCodeNode = rootNode.SelectSingleNode("QRCode");
                if (QRCodeNode != null)
                {
                    double[] point = new double[3];
                    point[0] = Convert.ToDouble(QRCodeNode.SelectSingleNode("X").InnerText);
                    point[1] = Convert.ToDouble(QRCodeNode.SelectSingleNode("Y").InnerText);
                    point[2] = 0;

                    string imagPath = Path.GetDirectoryName(savepath) + "\\qrcode\\o" + scenebom.OrderCode + ".jpg";
                    if (File.Exists(imagPath))
                    {
                        AcadRasterImage returnValue = PaperSpace.AddRaster(imagPath, point, 30, 0);

                    }
                }
                #endregion

            }
            catch (Exception e)
            {
                LogHelper.WriteLog(typeof(CadInfo), "CAD生成设置备注！" + e);
            }
            #endregion

            try
            {
                // The active layout is set for printing: millimeters, scale to fit, plot styles
                // on, one copy, centered, rotated 90 degrees, and plotting the drawing extents.
                // BACKGROUNDPLOT 0 makes the following PlotToFile run in the foreground, and
                // QuietErrorMode suppresses plot error dialogs. A failure here is only logged, and
                // plotting is still attempted.
                BuiltMethod.MessageFilter.Register();
                AcadDoc.ActiveLayout.PaperUnits = AcPlotPaperUnits.acMillimeters;
                AcadDoc.ActiveLayout.UseStandardScale = true;
                AcadDoc.ActiveLayout.StandardScale = AcPlotScale.acScaleToFit;
                AcadDoc.ActiveLayout.PlotWithPlotStyles = true;
                AcadDoc.SetVariable("BACKGROUNDPLOT", 0);
                AcadDoc.Plot.NumberOfCopies = 1;
                AcadDoc.ActiveLayout.CenterPlot = true;
                AcadDoc.ActiveLayout.PlotRotation = AcPlotRotation.ac90degrees;
                AcadDoc.ActiveLayout.RefreshPlotDeviceInfo();
                AcadDoc.ActiveLayout.PlotType = AcPlotType.acExtents;
                AcadDoc.Plot.QuietErrorMode = true;
                BuiltMethod.MessageFilter.Revoke();
            }
            catch (Exception e)
            {
                LogHelper.WriteLog(typeof(CadInfo), "CAD生成失败！" + e);
            }

            try
            {
                // The PDF is written next to savepath with "-门" appended to the name, so "X\a.dwg"
                // gives "X\a-门.pdf". It uses the "DWG To PDF.pc3" device.
                string pdf = Path.GetDirectoryName(savepath) + "\\" + Path.GetFileNameWithoutExtension(savepath) + "-门.pdf";
                AcadDoc.Plot.PlotToFile(pdf, "DWG To PDF.pc3");
            }
            catch (Exception exc)
            {
                LogHelper.WriteLog(typeof(CadInfo), "CAD转PDF异常！" + exc);
                // A plot failure is rethrown, so the save and the close below do not run.
                QuitHiddenVisualStudio(DTE2Object, bReadLock);
                throw exc;

            }

            // When AutoSaveCad is true, the drawing is saved as "-门.dwg" beside the PDF and then
            // closed with SaveChanges 0, so the file just saved is not written again. A save or
            // close failure is logged, the DTE instance is handed to QuitHiddenVisualStudio, and
            // the exception is rethrown.
            if (Convert.ToBoolean(rootNode.SelectSingleNode("./AutoSaveCad").InnerText))
            {
                try
                {
                    string root = Path.GetDirectoryName(savepath) + "\\" + Path.GetFileNameWithoutExtension(savepath) + "-门.dwg";
                    AcadDoc.SaveAs(root, Type.Missing, Type.Missing);
                    AcadDoc.Close(0, Type.Missing);
                }
                catch (Exception e)
                {
                    LogHelper.WriteLog(typeof(CadInfo), "CAD生成保存失败！" + e);
                    QuitHiddenVisualStudio(DTE2Object, bReadLock);
                    throw e;
                }
            }
            // On the normal path the DTE instance is handed to QuitHiddenVisualStudio last,
            // whether or not the drawing was saved.
            QuitHiddenVisualStudio(DTE2Object, bReadLock);
        }
    }
}
