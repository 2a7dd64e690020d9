/*
 * Fills a CAD layout with configured views and remark text, and splits a scene's data file into
 * several drawings. CADThreeViews loads the config XML into the shared static fields (rootNode,
 * TextSize, FrameWidth and others) and calls DrawHoleSiteNew on the whole file. It then reads the
 * item list from the data file and sorts the items into subsets using one of three modes chosen by
 * IsGroup. It passes each subset to ServerCADdraw with a numbered .dwg path. ThreeView works on an
 * open document's paper space and reads its per-view settings from rootNode, so rootNode must be
 * loaded before ThreeView is called.
 */
using CadDraw.Method;
using AutoCAD;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using LocalCache;
using Model;

namespace CadDraw
{
    public partial class CadInfo : System.Windows.Forms.Form
    {
        #region 生成三视图

        /// <summary>
        /// 生成三视图
        /// </summary>
        /// <param name="layers">绘图图层</param>
        /// <param name="AcadDoc"></param>
        /// <param name="ComposeList">数据集</param>
        /// <param name="savepath">缓存目录</param>
        public static void ThreeView(AcadLayers layers, AcadDocument AcadDoc, List<ComposeGroup> ComposeList, XmlDocument dataDoc, string savepath = null, bool remark = true)
        {
            // Switches the document to paper space before the "文字" layer is frozen and the
            // viewports are changed. The first matching layer is frozen and all viewports are
            // regenerated so the change shows at once; the loop breaks after that match.
            AcadDoc.ActiveSpace = AcActiveSpace.acPaperSpace;

            foreach (AcadLayer layer in layers)
            {
                if (layer.Name == "文字")
                {
                    layer.Freeze = true;
                    AcadDoc.Regen(AcRegenType.acAllViewports);
                    break;
                }
            }

            // The paper space is kept outside the try, so the remark block after the catch can
            // still write into it when the viewport setup fails.
            var acpaper = AcadDoc.PaperSpace;

            try
            {
                // AcadDoc is replaced by the document that owns the paper space, and the viewport
                // and block collections below are read from that document.
                AcadDoc = (AcadDocument)(acpaper.Document);
                AcadViewports Aviews = AcadDoc.Viewports;
                AcadBlocks blocks = AcadDoc.Blocks;
                // IsViewAngle, IsViewDoor and IsBlanking are '|'-separated lists with one entry
                // per viewport. Index 0 drives handle "18E", 1 drives "18A", 2 drives "192" and 3
                // drives "196". A list with fewer than four entries throws IndexOutOfRange, which
                // the catch below logs. A missing node throws a null reference, which the same
                // catch also logs.
                string[] viewangle = rootNode.SelectSingleNode("./IsViewAngle").InnerText.Split('|');
                string[] isDo = rootNode.SelectSingleNode("./IsViewDoor").InnerText.Split('|');
                string[] isHide = rootNode.SelectSingleNode("./IsBlanking").InnerText.Split('|');
                // Counts matched viewports. It is checked only once per block, so it ends the
                // block loop after the "*Paper_Space" block has produced four matches. It does not
                // stop the scan inside that block.
                int indexView = 0;
                foreach (AcadBlock block in blocks)
                {
                    if (indexView == 4)
                    {
                        break;
                    }
                    // Only entities of the paper-space block are examined, and the viewports are
                    // identified by their fixed handles.
                    if (block.Name == "*Paper_Space")
                    {
                        for (int i = 0; i < block.Count; i++)
                        {
                            AcadEntity AcadEntity = block.Item(i);
                            // The cast gives null for any entity that is not a paper viewport.
                            // AcadView is only used inside the handle branches below.
                            AcadPViewport AcadView = AcadEntity as AcadPViewport;
                            if (AcadEntity.Handle == "18A")
                            {
                                indexView++;
                                foreach (AcadLayer layer in layers)
                                {
                                    if (layer.Name == "文字")
                                    {
                                        layer.Freeze = true;
                                        AcadDoc.Regen(AcRegenType.acAllViewports);
                                        break;
                                    }
                                }
                                // The view direction comes from BuiltMethod.getViewAngle, using
                                // this viewport's IsViewAngle entry and the first item's GoodsType
                                // and Transform.az. ComposeList must therefore hold at least one
                                // item.
                                AcadView.Direction = BuiltMethod.getViewAngle(viewangle[1], ComposeList[0].GoodsType, Convert.ToDouble(ComposeList[0].Transform.az));
                                // Scale-to-fit runs after the direction is set, so the zoom fits
                                // the model as seen from the new angle.
                                AcadView.StandardScale = AcViewportScale.acVpScaleToFit;
                                // The layer "D柜门" is hidden in this viewport only when its
                                // IsViewDoor entry equals "隐" exactly.
                                if (isDo[1]=="隐")
                                {
                                  BuiltMethod.HideLayer(AcadDoc, AcadView, "D柜门");
                                }
                                if (isHide[1]=="消隐")                           
                                {
                                    // When IsBlanking is "消隐", the code enters model space through
                                    // this viewport and makes it active. It then sets the plot
                                    // shading to hidden-line and leaves the display unlocked.
                                    AcadDoc.MSpace = true;
                                    AcadDoc.ActivePViewport = AcadView;
                                    AcadView.ShadePlot = Convert.ToInt32(AcShadePlot.acShadePlotHidden);
                                    AcadView.DisplayLocked = false;
                                   
                                }
                            }
                            else if (AcadEntity.Handle == "18E")
                            {
                                indexView++;
                                foreach (AcadLayer layer in layers)
                                {
                                    if (layer.Name == "文字")
                                    {
                                        layer.Freeze = true;
                                        AcadDoc.Regen(AcRegenType.acAllViewports);
                                        break;
                                    }
                                }
                                // Besides the frozen layer, "文字" is also hidden through
                                // BuiltMethod.HideLayer for this viewport.
                                BuiltMethod.HideLayer(AcadDoc, AcadView, "文字");
                                AcadView.Direction = BuiltMethod.getViewAngle(viewangle[0], ComposeList[0].GoodsType, Convert.ToDouble(ComposeList[0].Transform.az));
                                AcadView.StandardScale = AcViewportScale.acVpScaleToFit;
                                if (isDo[0]=="隐")
                                {
                                    BuiltMethod.HideLayer(AcadDoc, AcadView, "D柜门");
                                }
                                if (isHide[0]=="消隐")
                                {
                                    AcadDoc.MSpace = true;
                                    AcadDoc.ActivePViewport = AcadView;
                                    AcadView.ShadePlot = Convert.ToInt32(AcShadePlot.acShadePlotHidden);
                                    AcadView.DisplayLocked = false;
                                }
                                // BuiltMethod.MessageFilter.Revoke is called after the "18E" and
                                // "192" viewports are set up, but not after "18A" or "196".
                                BuiltMethod.MessageFilter.Revoke();
                            }
                            else if (AcadEntity.Handle == "192")
                            {
                                indexView++;
                                foreach (AcadLayer layer in layers)
                                {
                                    if (layer.Name == "文字")
                                    {
                                        layer.Freeze = true;
                                        AcadDoc.Regen(AcRegenType.acAllViewports);
                                        break;
                                    }
                                }
                                BuiltMethod.HideLayer(AcadDoc, AcadView, "文字");
                                AcadView.Direction = BuiltMethod.getViewAngle(viewangle[2], ComposeList[0].GoodsType, Convert.ToDouble(ComposeList[0].Transform.az));
                                AcadView.StandardScale = AcViewportScale.acVpScaleToFit;
                                if (isDo[2]=="隐")
                                {
                                    BuiltMethod.HideLayer(AcadDoc, AcadView, "D柜门");
                                }
                                if (isHide[2]=="消隐")
                                {
                                    AcadDoc.MSpace = true;
                                    AcadDoc.ActivePViewport = AcadView;
                                    AcadView.ShadePlot = Convert.ToInt32(AcShadePlot.acShadePlotHidden);
                                    AcadView.DisplayLocked = false;
                                }
                                BuiltMethod.MessageFilter.Revoke();

                            }
                            else if (AcadEntity.Handle == "196")
                            {
                                indexView++;
                                // This viewport is made active before the layer change, because
                                // the regeneration below covers only the active viewport.
                                AcadDoc.ActivePViewport = AcadView;
                                foreach (AcadLayer layer in layers)
                                {
                                    if (layer.Name == "文字")
                                    {
                                        // Unlike the other three branches, this one thaws "文字". It
                                        // then hides "文字" and "标注" in this viewport through
                                        // HideLayer.
                                        layer.Freeze = false;
                                        AcadDoc.Regen(AcRegenType.acActiveViewport);
                                        break;
                                    }
                                }
                                // The rotation here comes from ComposeList[0].AZ, where the other
                                // viewports use Transform.az.
                                AcadView.Direction = BuiltMethod.getViewAngle(viewangle[3], ComposeList[0].GoodsType,Convert.ToDouble(ComposeList[0].AZ));
                                BuiltMethod.HideLayer(AcadDoc, AcadView, "标注");
                                AcadView.StandardScale = AcViewportScale.acVpScaleToFit;
                                if (isDo[3]=="隐")
                                {
                                    BuiltMethod.HideLayer(AcadDoc, AcadView, "D柜门");
                                }
                                BuiltMethod.HideLayer(AcadDoc, AcadView, "文字");
                                if (isHide[3]=="消隐")
                                {
                                    AcadDoc.MSpace = true;
                                    AcadDoc.ActivePViewport = AcadView;
                                    AcadView.ShadePlot = Convert.ToInt32(AcShadePlot.acShadePlotHidden);
                                    AcadView.DisplayLocked = false;
                                }

                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the viewport setup is logged with the exception text. The method
                // then goes on to add the remarks.
                LogHelper.WriteLog(typeof(CadInfo), "CAD生成三视图错误！"+ex);     
            }
            #region 增加三视图说明
            try
            {
                // getCadConfig receives the paper space before the frame nodes are read from
                // rootNode.
                getCadConfig(acpaper);
                // Each Basicframe holds comma-separated fields. Field 0 is X, field 1 is Y, field
                // 4 is an on/off flag ("0" skips the frame) and field 5 is the text. For example,
                // "100,200,a,b,1,Note" places the MText "Note" at (100,200,0).
                XmlNodeList FrameNodes = rootNode.SelectNodes("Basicframes/Basicframe");
                // The same point array is reused for every frame. Z stays 0, and X and Y are
                // overwritten on each pass.
                double[] centerPoint = new double[] { 0, 0, 0 };
                foreach (XmlNode FrameNode in FrameNodes)
                {
                    string[] position = FrameNode.InnerText.Split(',');
                    if (position[4] == "0")
                    {
                        continue;
                    }
                    else
                    {
                        centerPoint[0] = Convert.ToDouble(position[0]);
                        centerPoint[1] = Convert.ToDouble(position[1]);
                        double width = FrameWidth;
                        double height = TextSize;
                        string text = position[5];
                        // FrameWidth sets the wrap width of the MText. TextSize, applied on the
                        // next line, sets its character height. Both come from the config that
                        // CADThreeViews loads.
                        AcadMText frame = acpaper.AddMText(centerPoint, width, text);
                        frame.Height = height;
                        // A frame with fewer than six fields throws here. The catch below then
                        // logs it and stops any remaining frames.
                        frame.Update();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(CadInfo), "CAD生成设置备注！" + ex);
            }
            #endregion

        }
        #endregion

        /// <summary>
        /// ifsuccess is set on each path. It is false when the data file cannot be read, and true
        /// once the item lists are ready. In the last grouping mode, a failed drawing resets it to
        /// false. The ServerCADdraw calls in modes "1" and "0" are not wrapped, so their exceptions
        /// reach the caller.
        /// </summary>
        public static void CADThreeViews(string XMLpath, AcadApplication AcadApp, out bool ifsuccess,string configurl=null)
        {
            string APath = System.Windows.Forms.Application.ExecutablePath;
            int i = APath.LastIndexOf('\\');
            // By default the config is read from Config\config.xml next to the executable. A
            // configurl value replaces that directory.
            string configPath = Path.GetDirectoryName(APath) + "\\Config\\config.xml";
            if (configurl != null)
            {
                configPath = configurl + "\\Config\\config.xml";
            }
            
            XmlDocument document = new XmlDocument();
            document.Load(configPath);
            // rootNode is a shared static field. ThreeView and the rest of this class read it
            // afterwards, so this assignment must come before any of them run.
            rootNode = document.SelectSingleNode("RootNode");
            //备注位置
            TextPosition = rootNode.SelectSingleNode("./TextPosition").InnerText;
            //备注字体大小
            TextSize = Convert.ToDouble(rootNode.SelectSingleNode("./TextSize").InnerText);
            //备注宽度
            FrameWidth = Convert.ToDouble(rootNode.SelectSingleNode("./FrameWidth").InnerText);
            //自定义颜色设置
            ColorSetNode = rootNode.SelectNodes("./Color/Value");
            // The save path is the Epath setting, so with AutoSaveCad the drawings go to a
            // timestamped folder under it.
            string filepath=rootNode.SelectSingleNode("./Epath").InnerText;

            try
            {
                // The full data file is drawn first through DrawHoleSiteNew, writing to the Epath
                // folder. A failure there sets ifsuccess to false, but the split drawings below
                // still run.
                DrawHoleSiteNew(XMLpath, AcadApp, filepath,false,true,configPath, null, 0);
            }
            catch (Exception e)
            {
                ifsuccess = false;
            }


            // The same data file is parsed both as a SceneBOM and as a ComposeList. The SceneBOM
            // groups are used when that parse succeeds, otherwise the ComposeList groups.
            SceneBOM sceneBIM = LocalCacheFactoy.FromFile<SceneBOM>(XMLpath);
            ComposeList composelist = LocalCacheFactoy.FromFile<ComposeList>(XMLpath);
            List<ComposeGroup> list = new List<ComposeGroup>();
            if (sceneBIM == null)
            {
                if (composelist != null)
                {
                    list = composelist.ComposeGroup;
                }

            }
            else
            {
                list = sceneBIM.ComposeGroup;
            }
            if (sceneBIM == null && composelist == null)
            {
                // Neither parse produced data, so the user is told to regenerate the file and no
                // drawings are split out.
                MessageBox.Show("数据文件读取有误或已损坏了，请重新生成下文件。", "温馨提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                ifsuccess = false;
            }
            else
            {
                string filename = Path.GetFileNameWithoutExtension(XMLpath);
                XmlDocument doc = new XmlDocument();
                doc.Load(XMLpath);
                // Output goes to Epath\<data file name>; the branch below instead uses a folder
                // named with the data file name and the timestamp, so each scene has its own.
                string path = rootNode.SelectSingleNode("./Epath").InnerText;
                path = filepath != null ? filepath:path;
                // The stamp is 14 digits (year through second). A data file named A.xml with
                // AutoSaveCad on gives the folder Epath\A followed by the stamp.
                string time = DateTime.Now.ToString("yyyyMMddHHmmss");
                string savepath = path + "\\" + filename;
                if (filepath != null&&Convert.ToBoolean(rootNode.SelectSingleNode("./AutoSaveCad").InnerText))
                {
                    savepath = path + "\\" + filename + time;

                    if (!Directory.Exists(savepath)) Directory.CreateDirectory(savepath);
                }
                ifsuccess = true;
                // IsGroup is read from the loaded config and defaults to "0" when the node is
                // missing. "1" splits by GroupID, "0" splits by the Rule setting, and any other
                // value uses the wall and group-head logic below.
                var isgroupset = document.SelectSingleNode("RootNode/IsGroup");
                var isGroup = isgroupset != null ? isgroupset.InnerText : "0";
                var list1 = list;

                if (isGroup == "1")//按组分
                {
                    int index = 1;
                    Dictionary<string, List<ComposeGroup>> listgroup = new Dictionary<string, List<ComposeGroup>>();
                    List<string> list2 = (from a in list1 where a.GoodsType != "模型" select a.GroupID).Distinct().ToList();

                    string savepath2 = savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath)+"-"+Convert.ToString(index)+".dwg";
                    foreach (string groupid in list2)
                    {
                        // Each subset takes every item with that GroupID, so "模型" items sharing
                        // the ID are drawn along with it.
                        var picinlist = (from a in list1 where  a.GroupID == groupid select a).ToList();
                        if (picinlist.Count>0)
                        {
                            savepath2 = savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "-" + Convert.ToString(index) + ".dwg";
                            index++;
                            ServerCADdraw(XMLpath, AcadApp, savepath2, true, false, configPath, picinlist, false);
                        }
                    }
                }
                else if (isGroup == "0")//按规则分
                {
                    var ruleset = document.SelectSingleNode("RootNode/ThreeViews/Rule");
                    // Rule is matched as a substring, so one setting such as "TaTaMi,NearWall" can
                    // turn on both checks. A missing node gives an empty rule, and then every item
                    // lands in SingleCompose.
                    string rule = ruleset!=null?ruleset.InnerText:"";
                    Dictionary<string, List<ComposeGroup>> listgroup = new Dictionary<string, List<ComposeGroup>>();
                    listgroup.Add("NearWall", new List<ComposeGroup>());//靠墙
                    listgroup.Add("TaTaMi", new List<ComposeGroup>());//榻榻米
                    listgroup.Add("NearWallGroup", new List<ComposeGroup>());//组内靠墙
                    listgroup.Add("NoNearWallGroup", new List<ComposeGroup>());//组内不靠墙
                    listgroup.Add("SingleCompose", new List<ComposeGroup>());//单柜
                    List<string> nearwallList1 = new List<string>();
                    List<string> nearwallList2 = new List<string>();
                    List<string> groupList1 = new List<string>();
                    List<ComposeGroup> singleComposeList = new List<ComposeGroup>();
                    foreach (var cg in list1)
                    {
                        if (cg.GoodsType=="模型")
                        {
                            continue;
                        }
                        // The tatami check runs first, so an item whose GoodsType contains "榻榻米"
                        // goes to TaTaMi even if it also has a NearWall value.
                        if (rule.Contains("TaTaMi"))
                        {
                            if (cg.GoodsType.Contains("榻榻米"))
                            {
                                listgroup["TaTaMi"].Add(cg);
                                continue;
                            }
                        }

                        if (rule.Contains("NearWall"))
                        {
                            if (cg.NearWall != null)
                            {
                                // nearwallList1 is never added to, so this query finds no match
                                // and every item with a NearWall value goes to NearWall.
                                var iswall = (from a in nearwallList1 where cg.NearWall != null && a == cg.NearWall select a).ToList();
                                if (iswall.Count == 0)
                                {
                                    listgroup["NearWall"].Add(cg);
                                    continue;
                                }
                            }
                        }
                        listgroup["SingleCompose"].Add(cg);

                    }

                    string filename1 = Path.GetFileNameWithoutExtension(XMLpath);
                    // i1 holds the last file number used. TaTaMi gets one drawing, each distinct
                    // wall gets one, and each single item gets one, numbered in that order.
                    int i1 = 0;
                    if (listgroup["TaTaMi"].Count>0)
                    {
                        i1++;
                        string savepath2 = savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "-" + Convert.ToString(i1) + ".dwg";
                        ServerCADdraw(XMLpath, AcadApp, savepath2, true, false, configPath, listgroup["TaTaMi"], false);
                    }
                    if (listgroup["NearWall"].Count > 0&&list1.Count>0)
                    {
                        i1++;
                        string savepath2 = savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "-" + Convert.ToString(i1) + ".dwg";
                        // The walls are taken in first-seen order. For example, with a tatami
                        // drawing as -1 and walls A and B, i1 becomes 2, A is written to -2, B to
                        // -3, and the decrement after the loop leaves i1 at 3.
                        var wallList = (from a in listgroup["NearWall"] select a.NearWall).Distinct().ToList();
                        foreach (var nearWall in wallList)
                        {
                            var wallList1 = (from a in listgroup["NearWall"] where a.NearWall == nearWall select a).ToList();
                            savepath2 = savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "-" + Convert.ToString(i1) + ".dwg";
                            i1++;
                            ServerCADdraw(XMLpath, AcadApp, savepath2, true, false, configPath, wallList1, false);
                        }
                        // The loop increments i1 after each file, so this step brings i1 back to
                        // the last number written. The next section then continues without a gap.
                        i1--;
                    }
                    if (listgroup["SingleCompose"].Count>0&&list1.Count > 0)
                    {
                        i1++;
                        string savepath2 = savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "-" + Convert.ToString(i1) + ".dwg";
                        foreach (var cwxz in listgroup["SingleCompose"])
                        {
                            var nogroup = new List<ComposeGroup>();
                            nogroup.Add(cwxz);
                            savepath2 = savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "-" + Convert.ToString(i1) + ".dwg";
                            i1++;
                            // Each single item is drawn alone. Continuing the example above, the
                            // items get -4, -5 and so on.
                            ServerCADdraw(XMLpath, AcadApp, savepath2, true, false, configPath, nogroup, false);

                        }
                        i1--;
                    }
                }
                else
                {
                    List<string> nearwallList = new List<string>();
                    List<string> groupList = new List<string>();
                    List<string> composeNodeList = new List<string>();
                    List<ComposeGroup> tatamiList = new List<ComposeGroup>();
                    foreach (ComposeGroup cg in list)
                    {
                        if (nearwallList.Count == 0)
                        {
                            if (cg.NearWall != null)
                            {
                                nearwallList.Add(cg.NearWall);
                            }

                        }
                        else
                        {
                            if (cg.NearWall != null)
                            {
                                // isnearwall counts the entries that differ from this item's wall,
                                // so it equals the list length only for an unseen wall. For
                                // NearWall values W1, W1, W2, the list becomes [W1, W2].
                                int isnearwall = 0;
                                foreach (var s in nearwallList)
                                {
                                    if (cg.NearWall != s)
                                    {
                                        isnearwall++;
                                    }
                                }
                                if (nearwallList.Count == isnearwall)
                                {
                                    nearwallList.Add(cg.NearWall);
                                }
                            }
                        }

                    }
                    foreach (ComposeGroup cg in list)
                    {
                        // Collects each distinct GroupHead among items that have no NearWall, in
                        // first-seen order.
                        if (cg.NearWall == null && cg.GroupHead != null)
                        {
                            if (composeNodeList.IndexOf(cg.GroupHead) < 0)
                                composeNodeList.Add(cg.GroupHead);
                        }
                    }
                    foreach (ComposeGroup cg in list)
                    {
                        // Free items have no wall and no head, and are not themselves a head. A
                        // tatami item in room "1" is set aside for its own drawing, and the other
                        // free items are listed by NodeID.
                        if (cg.NearWall == null && cg.GroupHead == null && composeNodeList.IndexOf(cg.NodeID)< 0)
                        {
                            if (groupList.IndexOf(cg.NodeID) < 0 && !(cg.GoodsType.Contains("榻榻米")&&cg.RoomNumber=="1"))
                                groupList.Add(cg.NodeID);
                            if (tatamiList.IndexOf(cg) < 0&&cg.GoodsType.Contains("榻榻米")&&cg.RoomNumber=="1")
                                tatamiList.Add(cg);
                        }
                    }
                    string filename1 = Path.GetFileNameWithoutExtension(XMLpath);
                    int i1 = 0;
                    foreach (string s in nearwallList)
                    {
                        List<ComposeGroup> nearwallcomposeList = new List<ComposeGroup>();
                        // First, every usable item on wall s is taken. Items for which isNullGroup
                        // is true, or isOnePanel is above 0, are skipped.
                        foreach (var cgnear in list)
                        {
                            if (BuiltMethod.isNullGroup(cgnear))
                            {
                                continue;
                            }
                            if (BuiltMethod.isOnePanel(cgnear) > 0)
                            {
                                continue;
                            }
                            if (cgnear.NearWall != null)
                            {
                                if (cgnear.NearWall == s&&BuiltMethod.isOnePanel(cgnear)==0)
                                {
                                    nearwallcomposeList.Add(cgnear);
                                }
                            }
                        }
                        foreach (var cgnear in list)
                        {
                            if (BuiltMethod.isNullGroup(cgnear))
                            {
                                continue;
                            }
                            if (BuiltMethod.isOnePanel(cgnear) > 0)
                            {
                                continue;
                            }
                            // Then an item with no wall joins wall s when the item named by its
                            // GroupHead sits on s. Members therefore share a drawing with a head
                            // that stands against that wall.
                            if (nearwallcomposeList.IndexOf(cgnear) < 0 && cgnear.NearWall == null && cgnear.GroupHead != null)
                            {
                                foreach (var cgnear1 in list)
                                {
                                    if (cgnear1.NearWall == s && cgnear1.NodeID == cgnear.GroupHead)
                                    {
                                        nearwallcomposeList.Add(cgnear);
                                        break;
                                    }

                                }

                            }
                        }

                        if (nearwallcomposeList.Count > 0)
                        {
                            i1++;
                            // The file number advances only when the wall's list is not empty, so
                            // the numbers stay contiguous.
                            string savepath1 = path +"\\"+ filename1+"\\"+ filename1 + "-" + Convert.ToString(i1) + ".dwg";
                            int i2 = 0;
                            try
                            {
                                ServerCADdraw(XMLpath, AcadApp, savepath1, true, false, configPath, nearwallcomposeList, false);//按一排装柜线归类
                            }
                            catch (Exception e)
                            {
                                ifsuccess = false;
                            }
                        }
                    }
                    foreach (string s in composeNodeList)
                    {
                        List<ComposeGroup> nearwallcomposeList = new List<ComposeGroup>();
                        foreach (var cgnear in list)
                        {
                            if (BuiltMethod.isNullGroup(cgnear))
                            {
                                continue;
                            }
                            if (cgnear.NearWall != null)
                            {
                                continue;
                            }
                            // For head s, the head item is added along with every wall-less item
                            // whose GroupHead is s. A head that has a NearWall is skipped here, so
                            // its list stays empty and no number is used, because its members were
                            // already drawn with that wall.
                            if (cgnear.NodeID == s)
                            {
                                nearwallcomposeList.Add(cgnear);
                                foreach (var cgnear1 in list)
                                {
                                    if (cgnear1.NearWall != null)
                                    { continue; }
                                    else if (cgnear1.GroupHead == cgnear.NodeID && nearwallcomposeList.IndexOf(cgnear1) < 0)
                                    {
                                        nearwallcomposeList.Add(cgnear1);
                                    }
                                }
                            }
                        }

                        if (nearwallcomposeList.Count > 0)
                        {
                            i1++;
                            string savepath1 = path +"\\"+ filename1 +"\\"+ filename1 + "-" + Convert.ToString(i1) + ".dwg";
                            try
                            {
                                ServerCADdraw(XMLpath, AcadApp, savepath1, true, false, configPath, nearwallcomposeList, false);
                            }
                            catch (Exception e)
                            {
                                ifsuccess = false;
                            }
                        }
                    }
                    // All tatami items in room "1" share a single drawing.
                    if (tatamiList.Count>0)
                    {
                        i1++;
                        string savepath1 = path + "\\" + filename1 + "\\" + filename1 + "-" + Convert.ToString(i1) + ".dwg";
                        try
                        {
                            ServerCADdraw(XMLpath, AcadApp, savepath1, true, false, configPath, tatamiList, false);
                        }
                        catch (Exception e)
                        {
                            ifsuccess = false;
                        }
                    }
                    //包含非靠墙柜
                    foreach (string s in groupList.ToList())
                    {
                        // An ID removed during an earlier pass is skipped. For example, with
                        // groupList [G1, G2] and G2 marked Tzlx "1", the G1 pass draws G1 and G2
                        // together, and the G2 pass is skipped.
                        if (!groupList.Contains(s))
                        {
                            continue;
                        }
                        List<ComposeGroup> groupcomposeList = new List<ComposeGroup>();
                        foreach (var cg in list)
                        {
                            int istatamiid = 0;int tatamigroupnum = 0;
                            // The VarList.Var collection of every item is read here, so it must be
                            // present for each item in the list.
                            for (int j = 0; j < cg.VarList.Var.Count; j++)
                            {
                                if (cg.VarList.Var[j].NickName == "Tzlx" &&
                                    cg.VarList.Var[j].Value == "1") //默认靠墙
                                {
                                    groupcomposeList.Add(cg);
                                    // The loop above enumerates a copy of groupList, so IDs
                                    // removed here are skipped when their turn comes.
                                    groupList.Remove(cg.NodeID);
                                    istatamiid = 1;
                                }
                            }
                            if (istatamiid==1)
                            {
                                continue;
                            }
                            if (BuiltMethod.isNullGroup(cg))
                            {
                                continue;
                            }
                            if (BuiltMethod.isOnePanel(cg) > 0)
                            {
                                continue;
                            }
                            if (cg.NodeID == s)
                            {
                                groupcomposeList.Add(cg);
                            }
                        }

                        if (groupcomposeList.Count > 0)
                        {
                            i1++;
                            string savepath1 = path + "\\" + filename1 + "\\" + filename1 + "-" +
                                               Convert.ToString(i1) + ".dwg";
                            try
                            {
                                ServerCADdraw(XMLpath, AcadApp, savepath1, true, false, configPath,
                                              groupcomposeList,
                                              false);
                            }
                            catch (Exception e)
                            {
                                ifsuccess = false;
                            }
                        }
                        // The loop stops once the removals above have emptied groupList, which
                        // saves scanning the remaining entries.
                        if (groupList.Count == 0)
                        {
                            break;
                        }
                    }
                    List<ComposeGroup> alonglist = new List<ComposeGroup>();
                    foreach (ComposeGroup cg in list)
                    {
                        if (BuiltMethod.isNullGroup(cg))
                        {
                            continue;
                        }
                        // Items that are not group heads and for which isOnePanel returns 2 are
                        // collected into one further drawing, numbered after all the others.
                        if (composeNodeList.IndexOf(cg.NodeID) < 0)
                        {
                            if (BuiltMethod.isOnePanel(cg) == 2)
                            {
                                alonglist.Add(cg);
                            }
                        }
                    }
                    if (alonglist.Count > 0)
                    {
                        i1++;
                        string savepath1 = path + "\\" + filename1 + "\\" + filename1 + "-" + Convert.ToString(i1) + ".dwg";
                        try
                        {
                            ServerCADdraw(XMLpath, AcadApp, savepath1, true, false, configPath, alonglist, false);//按背靠背归类
                        }
                        catch (Exception e)
                        {
                            ifsuccess = false;
                        }
                    }
                }
            }
        }
    }
}
