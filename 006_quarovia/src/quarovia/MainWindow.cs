/*
 * Turns text commands raised by the 3D panel into window actions. Each command is a string of
 * key=value pairs joined by "&", and its "command" value picks one branch. Most branches open a
 * modal material or product picker filled from the command, rebuild a parameter string from the
 * user's choice, and send it on in one or both of two ways: to the 3D panel through
 * SendCommand_Str with a CommandSetting code, or to the window whose handle came in WinHandle
 * through SendCopyData. Other branches set toggle states, store the raw command, encode a saved
 * file, start a download, or package the scene for cloud rendering and start an upload in the
 * background. After any branch that does not return early, focus goes back to the 3D window.
 */
using GarviMex.Operation3D;
using Cynenor_Common.EnumClass;
using Cynenor_Common.Helper;
using System;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using WPF3D.scenebase;
using GarraVia;
using Cynenor_Common;
using Cynenor_Common.Class;
using WPF3D.Controls;
using BRIRIVIK.FunctionHelper;
using BRIRIVIK.RenderServices;
using BRIRIVIK.Helper;
using WPF3D.Helper;
using BRIRIVIK;
using LorriVo.Order;
using CYNENOR_Cache;
using WPF.UI.Classes;

namespace quarovia
{
    public partial class MainWindow : Window
    {
        #region 3d场景发出的通知提示(各种界面方式进行相应的赋值操作，也可以进行交互)
        /// <summary>
        ///3d场景发出的通知提示(各种界面方式进行相应的赋值操作，也可以进行交互)
        /// </summary>
        /// <param name="commandstr"></param>
        private void Panel_3D_Onpanel3d_ClickMouseMove(string commandstr) 
        {
            // The "command" value picks the branch below. Any other value, or none, matches no
            // branch, so only the focus call at the end runs.
            string sPram = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "command");
            // Read once up front, but only the SelSubGroupMat branch uses it, and it takes NodeID
            // from here rather than from the command string.
            string strMouseReturnInfo = Scence_Set.panel_3D.strMouseReturnInfo;

            // These two commands share one dialog flow and differ only in which CommandSetting
            // code the result is sent with.
            if (sPram == "SelGroupMat" || sPram == "SelComposMat")
            {
                string sBigClass = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "BigClass");
                string SubColorClass = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "SubColorClass");
                string sGoodsType = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "GoodsType");
                // The dialog is seeded with BigClass and SubColorClass from the command. The third
                // argument is empty in every branch of this method.
                Materials m = new Materials(sBigClass, SubColorClass, "");
                // IsPmType is set when GoodsType contains any of the three listed markers.
                // Otherwise it keeps whatever the constructor gave it.
                if (sGoodsType.Contains("翻门") || sGoodsType.Contains("掩门") || sGoodsType.Contains("移门"))
                {
                    m.IsPmType = true;
                }
                m.pdata = commandstr;
                m.strNowColorName = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "GroupColor");
                m.ColorSets = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "ColorSets");
                m.MatSets = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "MatSets");
                // The update panel is collapsed in every Materials dialog opened here. Even so,
                // comUpdate.SelectedIndex is still read after the dialog closes to decide which
                // fields to send.
                m.panelUpdate.Visibility = System.Windows.Visibility.Collapsed;
                // Everything below runs only when the dialog returns true. Cancelling or closing
                // sends nothing and goes straight to the focus call.
                if (m.ShowDialog() == true)
                {
                    string sGroupID = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "GroupID");
                    // ProductInfo comes back as comma-separated pairs. Turning the commas into
                    // ampersands lets GetLineVar read PartsName from it and lets it be appended
                    // straight onto the "&"-joined string; for example "PartsName=A,PicPath=B"
                    // becomes "PartsName=A&PicPath=B".
                    string strProductInfo = m.ProductInfo.Replace(",", "&");

                    string matName = GetLineHelper.GetLineVar(strProductInfo, "PartsName");
                    string str5141View = "";
                    string strUpdate = "";
                    // SelectedIndex -1 means no update mode was chosen. Both strings then stay
                    // empty, and the 3D panel gets only "&" plus the product info.
                    if (m.comUpdate.SelectedIndex != -1)
                    {
                        // Mode 0 sends the map size, the map file and any non-empty base name and
                        // base material. It tells the other window both the colour name and the
                        // base name.
                        if (m.comUpdate.SelectedIndex == 0)
                        {
                            str5141View = "&GroupID=" + sGroupID;
                            str5141View = str5141View + "&MatWidth=" + m.MapWidth.ToString();
                            str5141View = str5141View + "&MapHeight=" + m.MapHeight.ToString();
                            str5141View = str5141View + "&MatFile=" + m.MapFile;
                            if (m.BaseName != "")
                            {
                                str5141View = str5141View + "&BaseName=" + m.BaseName;
                            }
                            if (m.BaseMat != "")
                            {
                                str5141View = str5141View + "&BaseMat=" + m.BaseMat;
                            }
                            // ExThick is appended as it is, with no key or separator added here.
                            // An empty value adds nothing.
                            str5141View += m.ExThick;
                            strUpdate = strUpdate + "ColorName=" + matName;
                            strUpdate = strUpdate + "&BaseName=" + m.BaseName;
                        }
                        else if (m.comUpdate.SelectedIndex == 1)
                        {
                            // Mode 1 sends only the group and base fields, with no map size or
                            // file, and tells the other window only the base name.
                            str5141View = "&GroupID=" + sGroupID;
                            if (m.BaseName != "")
                            {
                                str5141View = str5141View + "&BaseName=" + m.BaseName;
                            }
                            if (m.BaseMat != "")
                            {
                                str5141View = str5141View + "&BaseMat=" + m.BaseMat;
                            }
                            if (m.ExThick != "")
                            {
                                str5141View += m.ExThick;
                            }
                            strUpdate = strUpdate + "BaseName=" + m.BaseName;
                        }
                        else if (m.comUpdate.SelectedIndex == 2)
                        {
                            // Mode 2 builds the same view string and the same update text as mode
                            // 0.
                            str5141View = "&GroupID=" + sGroupID;
                            str5141View = str5141View + "&MatWidth=" + m.MapWidth.ToString();
                            str5141View = str5141View + "&MapHeight=" + m.MapHeight.ToString();
                            str5141View = str5141View + "&MatFile=" + m.MapFile;
                            if (m.BaseName != "")
                            {
                                str5141View = str5141View + "&BaseName=" + m.BaseName;
                            }
                            if (m.BaseMat != "")
                            {
                                str5141View = str5141View + "&BaseMat=" + m.BaseMat;
                            }
                            str5141View += m.ExThick;
                            strUpdate = strUpdate + "ColorName=" + matName + "&BaseName=" + m.BaseName;
                        }
                    }
                    // The product info always goes last, whatever mode was chosen.
                    str5141View = str5141View + "&" + strProductInfo;
                    // SelGroupMat is sent with BC_BugObjMate and SelComposMat with BC_BugComMate.
                    // The parameter string is the same for both.
                    if (sPram == "SelGroupMat")
                    {
                        GarraVia.Panel_3D.SendCommand_Str(CommandSetting.BC_BugObjMate, str5141View);
                    }
                    else
                    {
                        GarraVia.Panel_3D.SendCommand_Str(CommandSetting.BC_BugComMate, str5141View);
                    }

                    // The result goes to another window only when the command carried a WinHandle.
                    // With an empty handle, only the 3D panel is told.
                    string winHandle = GetLineHelper.GetLineVar(commandstr, "WinHandle");
                    if (winHandle != "")
                    {
                        string sBaseName = GetLineHelper.GetLineVar(commandstr, "BaseName");
                        // The old BaseName text is cut out before strUpdate, which holds the new
                        // base name, is appended. This keeps the earlier value from being
                        // forwarded beside the new one.
                        commandstr = commandstr.Replace("BaseName=" + sBaseName, "");
                        // MatInfo here is the raw ProductInfo in its comma form, not the ampersand
                        // form sent to the 3D panel, so its pairs stay inside the single MatInfo
                        // value.
                        commandstr = commandstr + "&" + strUpdate + "&MatInfo=" + m.ProductInfo;
                        GarraVia.Panel_3D.SendCopyData(winHandle, commandstr);
                    }

                }
            }
            else if (sPram == "SelMat")
            {
                // SelMat targets a single object named by ObjID and Class rather than a group, and
                // it sends through BC_SNGL_MTRL.
                string sBigClass = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "BigClass");
                string sObjID = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "ObjID");
                string sObjClass = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "Class");
                // An empty BigClass is replaced with "0" before the dialog opens. The other
                // branches pass BigClass unchanged.
                Materials materials = new Materials(((sBigClass == "") ? "0" : sBigClass), "", "");
                materials.panelUpdate.Visibility = System.Windows.Visibility.Collapsed;
                materials.pdata = commandstr;
                // ColorSets is cleared, and ThickNess and BaseName from the command are passed
                // into the dialog instead.
                materials.ColorSets = "";
                materials.ThickNess = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "ThickNess");
                materials.BaseName = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "BaseName");
                if (materials.ShowDialog() == true)
                {
                    string strcoummand = "";
                    // With SelectedIndex -1, strcoummand stays empty and BC_SNGL_MTRL is still
                    // sent, with an empty parameter string.
                    if (materials.comUpdate.SelectedIndex != -1)
                    {
                        // Mode 0 sends the map size, the map file and the product info, but no
                        // base fields.
                        if (materials.comUpdate.SelectedIndex == 0)
                        {
                            strcoummand = "ObjID=" + sObjID;
                            strcoummand = strcoummand + "&Class=" + sObjClass;
                            strcoummand = strcoummand + "&MatWidth=" + materials.MapWidth.ToString();
                            strcoummand = strcoummand + "&MapHeight=" + materials.MapHeight.ToString();
                            strcoummand = strcoummand + "&MatFile=" + materials.MapFile;
                            strcoummand = strcoummand + "&MatInfo=" + materials.ProductInfo;

                        }
                        else if (materials.comUpdate.SelectedIndex == 1)
                        {
                            // Mode 1 sends only the base fields. Class is included in modes 0 and
                            // 1 but not in mode 2.
                            strcoummand = "ObjID=" + sObjID;
                            strcoummand = strcoummand + "&Class=" + sObjClass;
                            if (materials.BaseName != "")
                            {
                                strcoummand = strcoummand + "&BaseName=" + materials.BaseName;
                            }
                            if (materials.BaseMat != "")
                            {
                                strcoummand = strcoummand + "&BaseMat=" + materials.BaseMat;
                            }
                        }
                        else if (materials.comUpdate.SelectedIndex == 2)
                        {
                            // Mode 2 combines the map fields of mode 0 with the base fields of
                            // mode 1.
                            strcoummand = "ObjID=" + sObjID;
                            strcoummand = strcoummand + "&MatWidth=" + materials.MapWidth.ToString();
                            strcoummand = strcoummand + "&MapHeight=" + materials.MapHeight.ToString();
                            strcoummand = strcoummand + "&MatFile=" + materials.MapFile;
                            strcoummand = strcoummand + "&MatInfo=" + materials.ProductInfo;
                            if (materials.BaseName != "")
                            {
                                strcoummand = strcoummand + "&BaseName=" + materials.BaseName;
                            }
                            if (materials.BaseMat != "")
                            {
                                strcoummand = strcoummand + "&BaseMat=" + materials.BaseMat;
                            }
                        }
                    }
                    GarraVia.Panel_3D.SendCommand_Str(CommandSetting.BC_SNGL_MTRL, strcoummand);
                }
            }
            else if (sPram == "SelFrameMat")
            {
                // Frame material always sends the map size, the map file and the product info
                // pairs through BC_FrameMat. This branch has no update mode and no forwarding to
                // another window.
                string sBigClass = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "BigClass");
                string sSubColorClass = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "SubColorClass");
                Materials m = new Materials(sBigClass, sSubColorClass, "");
                m.panelUpdate.Visibility = System.Windows.Visibility.Collapsed;
                m.pdata = commandstr;
                
                if (m.ShowDialog() == true)
                {
                    string sGroupID = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "GroupID");
                    string str5141View = "GroupID=" + sGroupID;
                    str5141View = str5141View + "&MatWidth=" + m.MapWidth.ToString();
                    str5141View = str5141View + "&MapHeight=" + m.MapHeight.ToString();
                    str5141View = str5141View + "&MatFile=" + m.MapFile;
                    string strProductInfo = m.ProductInfo.Replace(",", "&");
                    str5141View = str5141View + "&" + strProductInfo;
                    GarraVia.Panel_3D.SendCommand_Str(CommandSetting.BC_FrameMat, str5141View);

                }
            }
            else if (sPram == "SelDoorPanelMat" || sPram == "SelGlassMat")
            {
                // A non-empty MatType takes the place of SubColorClass as the dialog's second
                // argument.
                string sMatType = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "MatType");
                string sBigClass = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "BigClass");
                string sSubColorClass = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "SubColorClass");
                if (sMatType != "")
                {
                    sSubColorClass = sMatType;
                }
                Materials m = new Materials(sBigClass, sSubColorClass, "");
                m.pdata = commandstr;
                m.ColorSets = "";
                m.MatSets = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "MatSets");
                m.panelUpdate.Visibility = System.Windows.Visibility.Collapsed;                
                if (m.ShowDialog() == true)
                {
                    // This branch sends nothing to the 3D panel. The choice reaches only the
                    // window named by WinHandle, and nothing happens when that handle is empty.
                    string winHandle = GetLineHelper.GetLineVar(commandstr, "WinHandle");
                    if (winHandle != "")
                    {
                        // PartsSpecs is built as width*height from the dialog's map size and
                        // placed before the comma-form product info; a 600 by 1200 map gives
                        // "PartsSpecs=600*1200,".
                        string strProductInfo = "PartsSpecs=" + m.MapWidth.ToString() + "*" + m.MapHeight.ToString() + "," + m.ProductInfo;
                        commandstr = commandstr + "&MatFile=" + m.MapFile + "&MatInfo=" + strProductInfo;
                        GarraVia.Panel_3D.SendCopyData(winHandle, commandstr);
                    }
                }

            }
            else if (sPram == "DrawerFaceMat")
            {
                // Drawer face material sends the map, base and product info to the 3D panel
                // through BC_DrawerFaceMat, then forwards an updated copy of the incoming command.
                string sBigClass = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "BigClass");
                string sSubColorClass = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "SubColorClass");
                Materials m = new Materials(sBigClass, sSubColorClass, "");
                m.panelUpdate.Visibility = System.Windows.Visibility.Collapsed;
                m.pdata = commandstr;
                m.ColorSets = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "ColorSets");
                m.MatSets = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "MatSets");
                if (m.ShowDialog() == true)
                {
                    string sGroupID = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "GroupID");
                    string str5141View = "GroupID=" + sGroupID;
                    str5141View = str5141View + "&MatWidth=" + m.MapWidth.ToString();
                    str5141View = str5141View + "&MapHeight=" + m.MapHeight.ToString();
                    str5141View = str5141View + "&MatFile=" + m.MapFile;
                    // BaseName and BaseMat are sent even when empty, unlike the group branches,
                    // which skip empty values.
                    str5141View = str5141View + "&BaseName=" + m.BaseName.ToString() + "&BaseMat=" + m.BaseMat.ToString();
                    str5141View = str5141View + "&MatInfo=" + m.ProductInfo;
                    GarraVia.Panel_3D.SendCommand_Str(CommandSetting.BC_DrawerFaceMat, str5141View);

                    // The old base name text is replaced wherever it occurs in commandstr, not
                    // only inside the BaseName pair. An empty old value skips the Replace, because
                    // String.Replace throws on an empty search string.
                    string oldBaseName = GetLineHelper.GetLineVar(commandstr, "BaseName");
                    string newBaseName = m.BaseName.ToString();
                    if (!string.IsNullOrEmpty(oldBaseName))
                    {
                        commandstr = commandstr.Replace(oldBaseName, newBaseName);
                    }
                    // BaseMat is appended rather than replaced, so any earlier BaseMat pair stays
                    // in the text too.
                    commandstr = commandstr + "&BaseMat=" + m.BaseMat;
                    string winHandle = GetLineHelper.GetLineVar(commandstr, "WinHandle");

                    if (winHandle != "")
                    {
                        //发送窗口切换消息
                        string win2DHandl = GetLineHelper.GetLineVar(commandstr + "&" + str5141View, "WinHandle");
                        // The forwarded message is the updated command followed by the same view
                        // string that was sent to the 3D panel.
                        string changeWinCmd = (commandstr + "&" + str5141View);

                        GarraVia.Panel_3D.SendCopyData(win2DHandl, changeWinCmd);
                    }

                }
            }
            else if (sPram == "SelSubGroupMat")
            {
                // Sub-group material takes NodeID from the panel's mouse return info and sends the
                // chosen fields only to the WinHandle window.
                string sBigClass = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "BigClass");
                string sSubColorClass = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "SubColorClass");
                string sObjID = Cxmt_Common.Helper.GetLineHelper.GetLineVar(strMouseReturnInfo, "NodeID");
                Materials m = new Materials(sBigClass, sSubColorClass, "");
                m.panelUpdate.Visibility = System.Windows.Visibility.Collapsed;
                m.pdata = commandstr;
                m.strNowColorName = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "SubColor");
                m.ColorSets = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "ColorSets");
                m.MatSets = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "MatSets");
                if (m.ShowDialog() == true)
                {
                    string strUpdate = "";
                    string baseName = GetLineHelper.GetLineVar(commandstr, "BaseName");
                    // Here the leading "&" is part of the removed text, unlike the SelGroupMat
                    // branch, which removes only "BaseName=" and its value.
                    commandstr = commandstr.Replace("&BaseName=" + baseName, "");

                    // Each mode's strUpdate begins with "&" so it can be appended directly to
                    // commandstr. With SelectedIndex -1 it stays empty, and the command is
                    // forwarded without new fields.
                    if (m.comUpdate.SelectedIndex != -1)
                    {
                        if (m.comUpdate.SelectedIndex == 0)
                        {
                            strUpdate = "&NodeID=" + sObjID;
                            strUpdate = strUpdate + "&MatWidth=" + m.MapWidth.ToString();
                            strUpdate = strUpdate + "&MapHeight=" + m.MapHeight.ToString();
                            // PartsSpecs repeats the map size as width*height; a width of 800 and
                            // a height of 400 give "800*400".
                            strUpdate = strUpdate + "&PartsSpecs=" + m.MapWidth.ToString() + "*" + m.MapHeight.ToString();
                            strUpdate = strUpdate + "&MatFile=" + m.MapFile;
                            strUpdate = strUpdate + "&MatInfo=" + m.ProductInfo;
                        }
                        else if (m.comUpdate.SelectedIndex == 1)
                        {
                            // Mode 1 sends only the node and base fields.
                            strUpdate = "&NodeID=" + sObjID;
                            if (m.BaseName != "")
                            {
                                strUpdate = strUpdate + "&BaseName=" + m.BaseName;
                            }
                            if (m.BaseMat != "")
                            {
                                strUpdate = strUpdate + "&BaseMat=" + m.BaseMat;
                            }
                        }
                        else if (m.comUpdate.SelectedIndex == 2)
                        {
                            // Mode 2 is mode 0 plus any non-empty base fields.
                            strUpdate = "&NodeID=" + sObjID;
                            strUpdate = strUpdate + "&MatWidth=" + m.MapWidth.ToString();
                            strUpdate = strUpdate + "&MapHeight=" + m.MapHeight.ToString();
                            strUpdate = strUpdate + "&PartsSpecs=" + m.MapWidth.ToString() + "*" + m.MapHeight.ToString();
                            strUpdate = strUpdate + "&MatFile=" + m.MapFile;
                            strUpdate = strUpdate + "&MatInfo=" + m.ProductInfo;
                            if (m.BaseName != "")
                            {
                                strUpdate = strUpdate + "&BaseName=" + m.BaseName;
                            }
                            if (m.BaseMat != "")
                            {
                                strUpdate = strUpdate + "&BaseMat=" + m.BaseMat;
                            }
                        }
                    }

                    string winHandle = GetLineHelper.GetLineVar(commandstr, "WinHandle");
                    if (winHandle != "")
                    {
                        string changeWinCmd = (commandstr + strUpdate);

                        // The target handle is read from the combined text, which begins with the
                        // command already known to hold a non-empty WinHandle.
                        GarraVia.Panel_3D.SendCopyData(GetLineHelper.GetLineVar(commandstr + strUpdate, "WinHandle"), commandstr + strUpdate);
                    }


                }
            }
            else if (sPram == "SelHandle")
            {
                // Handle selection does nothing at all unless the command names a window to reply
                // to.
                string winHandle = GetLineHelper.GetLineVar(commandstr, "WinHandle");
                if (winHandle != "")
                {
                    string sBigClass = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "BigClass");
                    string sHandleFilt = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "HandleFilt");
                    string sHandleSets = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "HandleSets");
                    string sGoodsType = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "GoodsType");
                    // The product dialog opens with the listed type name, FuncType 1 and filter
                    // values taken from the command, and its replace-all box is hidden.
                    ProductChanged pc = new ProductChanged("拉手", sBigClass);
                    pc.HandleFilt = sHandleFilt;
                    pc.HandleSets = sHandleSets;
                    pc.TypeName = "拉手";
                    pc.SubType = GetLineHelper.GetLineVar(commandstr, "SubType");
                    pc.GoodsType = sGoodsType;
                    pc.FuncType = 1;
                    pc.FiltTypes = GetLineHelper.GetLineVar(commandstr, "HandleFilt");
                    pc.checkReplaceAll.Visibility = Visibility.Hidden;
                    // DialogResult is read after ShowDialog returns instead of using its return
                    // value. The check for true is the same.
                    pc.ShowDialog();
                    if (pc.DialogResult == true)
                    {
                        string sGroupID = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "GroupID");
                        string goodsType = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "GoodsType");
                        string subindex = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "SubIndex");

                        // SubIndex "1" only replies to the other window, adding BigClass and
                        // GoodsType. Any other value, empty included, also fills PartsName,
                        // UrlPath and ReplaceAll and may tell the 3D panel.
                        if (subindex == "1")
                        {
                            string str5141 = pc.XmlFile;

                            string strView = "GroupID=" + sGroupID;
                            if (subindex != "")
                            {
                                strView = strView + "&SubIndex=" + subindex;

                            }

                            // When NoSel is set, the reply carries NoLashou=1 instead of a
                            // LashouFile path.
                            if (pc.NoSel)
                            {
                                strView += "&NoLashou=1";

                                str5141 = "无拉手";
                            }
                            else
                            {
                                strView = strView + "&LashouFile=" + str5141;
                            }


                            strView = strView + "&BigClass=" + sBigClass;
                            strView = strView + "&GoodsType=" + goodsType;
                            string sWinHandle = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "WinHandle");
                            if (sWinHandle != "")
                            {
                                // Only this path puts WinHandle among the reply fields; the other
                                // SubIndex path leaves it out.
                                strView = strView + "&WinHandle=" + sWinHandle;

                                // The reply is sent as command=SelHandle followed by the fields
                                // built above.
                                string commandAndparams = "command=SelHandle&" + strView;
                                GarraVia.Panel_3D.SendCopyData(sWinHandle, commandAndparams);
                            }

                        }
                        else
                        {
                            string str5141 = pc.XmlFile;

                            string strView = "GroupID=" + sGroupID;
                            if (subindex != "")
                            {
                                strView = strView + "&SubIndex=" + subindex;

                            }

                            if (pc.NoSel)
                            {
                                strView += "&NoLashou=1";

                                str5141 = "无拉手";
                            }
                            else
                            {
                                strView = strView + "&LashouFile=" + str5141;
                            }


                            strView = strView + "&PartsName=" + pc.PartsName;
                            strView = strView + "&UrlPath=" + pc.UrlPath;
                            // ReplaceAll=1 is added only when the replace-all box is checked after
                            // the dialog closes.
                            if (pc.checkReplaceAll.IsChecked == true)
                            {
                                strView += "&ReplaceAll=1";

                            }
                            // HandleChange goes to the 3D panel only when GoodsType lacks the
                            // listed marker. When it contains the marker, only the other window is
                            // told.
                            if (!goodsType.Contains("门"))
                            {
                                GarraVia.Panel_3D.SendCommand_Str(CommandSetting.HandleChange, strView);
                            }
                            string sWinHandle = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "WinHandle");
                            if (sWinHandle != "")
                            {

                                string commandAndparams = "command=SelHandle&" + strView;
                                GarraVia.Panel_3D.SendCopyData(sWinHandle, commandAndparams);
                            }
                        }



                    }
                }
            }
            else if (sPram == "DrawerFace")
            {
                // A drawer face pick tells the 3D panel first through DrawerFaceChange, then tells
                // the other window if a handle was given.
                string sBigClass = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "BigClass");
                ProductChanged pc = new ProductChanged("抽面", sBigClass);
                pc.TypeName = "抽面";
                pc.checkReplaceAll.Visibility = Visibility.Hidden;
                pc.SubType = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "SubType");
                pc.FiltTypes = "";
                pc.FuncType = 1;
                pc.ShowDialog();
                if (pc.DialogResult == true)
                {
                    //发送导航抽面选择通知

                    string sGroupID = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "GroupID");
                    string str5141 = pc.XmlFile;

                    string strView = "GroupID=" + sGroupID;
                    strView = strView + "&FaceFile=" + str5141;
                    GarraVia.Panel_3D.SendCommand_Str(CommandSetting.DrawerFaceChange, strView);



                    string sWinHandle = GetLineHelper.GetLineVar(commandstr, "WinHandle");
                    if (sWinHandle != "")
                    {
                        // The forwarded text is a single DrawerFace pair with no command key,
                        // unlike the SelHandle and SelProduct replies.
                        string commandAndparams = "DrawerFace=" + str5141;
                        GarraVia.Panel_3D.SendCopyData(sWinHandle, commandAndparams);
                    }
                }
            }
            else if (sPram == "SelProduct")
            {
                string sBigClass = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "BigClass");
                string sTypeName = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "TypeName");

                // The dialog type comes from TypeName in the command, and the same value is echoed
                // back in the reply.
                ProductChanged pc = new ProductChanged(sTypeName, sBigClass);
                pc.TypeName = GetLineHelper.GetLineVar(commandstr, "TypeName");
                pc.SubType = GetLineHelper.GetLineVar(commandstr, "SubType");
                // SubType is cleared when TypeName contains either listed marker, so for those
                // types the dialog gets an empty SubType.
                if (pc.TypeName.Contains("模型") || pc.TypeName.Contains("百叶"))
                {
                    pc.SubType = "";
                }

                pc.FiltTypes = "";
                pc.FuncType = 1;
                pc.ShowDialog();
                if (pc.DialogResult == true)
                {
                    string sGroupID = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "GroupID");

                    string sWinHandle = GetLineHelper.GetLineVar(commandstr, "WinHandle");
                    // Product selection replies only to the WinHandle window. With no handle the
                    // choice is dropped, and nothing reaches the 3D panel.
                    if (sWinHandle != "")
                    {
                        string commandAndparams = "command=SelProduct";
                        commandAndparams = commandAndparams + "&GroupID=" + sGroupID;
                        commandAndparams = commandAndparams + "&TypeName=" + sTypeName;
                        commandAndparams = commandAndparams + "&PartsName=" + pc.PartsName;
                        commandAndparams = commandAndparams + "&XmlFile=" + pc.XmlFile;
                        commandAndparams = commandAndparams + "&UrlPath=" + pc.UrlPath;

                        GarraVia.Panel_3D.SendCopyData(sWinHandle, commandAndparams);
                    }
                }
            }
            else if (sPram == "SelMatType")
            {
                // For a material type change, an XBTH value of "1" skips the panel-type and
                // thickness step. Otherwise a marker in MatType may open a product dialog first,
                // and the thickness is read from MatType.
                string fullstr = commandstr;
                string sMatType = GetLineHelper.GetLineVar(fullstr, "MatType");
                string sGroupID = GetLineHelper.GetLineVar(fullstr, "GroupID");



                //板材分类处理
                string panelType = "";
                int thickness = -1;
                if (Cxmt_Common.Helper.GetLineHelper.GetLineVar(fullstr, "XBTH") != "1")
                {
                    if (sMatType.Contains("百叶"))
                    {
                        string sBigClass = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "BigClass");
                        ProductChanged pc = new ProductChanged("百叶板", sBigClass);
                        pc.SubType = "";
                        pc.FiltTypes = "";
                        // Cancelling this dialog returns at once. No material dialog opens,
                        // nothing is sent, and the final focus call is skipped.
                        pc.ShowDialog();
                        if (pc.DialogResult == true)
                        {
                            panelType = pc.XmlFile;

                        }
                        else
                        {
                            return;
                        }
                    }
                    // The order of these checks matters: "15mm" also contains "5mm", so testing
                    // "5mm" first would give 15mm panels a thickness of 5. If MatType holds no
                    // "mm" at all, thickness stays -1.
                    if (sMatType.Contains("9mm"))
                    {
                        thickness = 9;
                    }
                    else if (sMatType.Contains("18mm"))
                    {
                        thickness = 18;
                    }
                    else if (sMatType.Contains("15mm"))
                    {
                        thickness = 15;
                    }
                    else if (sMatType.Contains("5mm"))
                    {
                        thickness = 5;
                    }
                    else if (sMatType.Contains("mm"))
                    {
                        // Any other "mm" size sets thickness to 0, which is never sent, and cuts
                        // MatType down to the text before "mm". For example "12mm" leaves
                        // thickness 0 and MatType "12", which then becomes both the dialog's
                        // SubClass and ChangeType.
                        thickness = 0;
                        int index = sMatType.IndexOf("mm");
                        sMatType = sMatType.Substring(0, index);
                    }
                }

                string sBigClass1 = GetLineHelper.GetLineVar(commandstr, "BigClass");
                string SubClass = GetLineHelper.GetLineVar(commandstr, "SubColorClass");
                // A non-empty MatType, possibly cut down above, takes the place of SubColorClass.
                if (sMatType != "")
                {
                    SubClass = sMatType;
                }
                Materials m = new Materials(sBigClass1, SubClass, "");
                m.pdata = commandstr;
                m.strNowColorName = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "GroupColor");
                m.ColorSets = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "ColorSets");
                m.MatSets = Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "MatSets");
                m.panelUpdate.Visibility = System.Windows.Visibility.Collapsed;
                // PartsSubType "2" is set only in this branch. ColorSets was set from the command
                // above and is cleared again here before the dialog shows.
                m.PartsSubType = "2";
                string strMatFile = "";
                m.ColorSets = "";
                // Unlike the other branches, the command below is built and sent whether or not
                // the user confirmed.
                m.ShowDialog();
                string strProductInfo = "";

                if (m.DialogResult == true)
                {
                    // On confirm, the info is switched to "&" form so PicPath can be read as the
                    // material file, then switched back to comma form so it travels inside the
                    // single MatInfo value. On cancel, both stay empty.
                    strProductInfo = m.ProductInfo.Replace(",", "&");
                    string strPartsName = Cxmt_Common.Helper.GetLineHelper.GetLineVar(strProductInfo, "info1");
                    strMatFile = Cxmt_Common.Helper.GetLineHelper.GetLineVar(strProductInfo, "PicPath");
                    strProductInfo = strProductInfo.Replace("&", ",");
                }

                string str5141View = "GroupID=" + sGroupID;
                str5141View = str5141View + "&ChangeType=" + sMatType;
                // XBTH is passed on whenever it is non-empty, whether or not it equals "1".
                if (Cxmt_Common.Helper.GetLineHelper.GetLineVar(fullstr, "XBTH") != "")
                {
                    str5141View = str5141View + "&XBTH=" + Cxmt_Common.Helper.GetLineHelper.GetLineVar(fullstr, "XBTH");
                }
                if (Cxmt_Common.Helper.GetLineHelper.GetLineVar(fullstr, "XBTH") != "1")
                {
                    // Only the four fixed sizes give a positive thickness. The values 0 and -1
                    // leave PanelThick out.
                    if (thickness > 0)
                    {
                        str5141View = str5141View + "&PanelThick=" + thickness.ToString();
                    }
                    if (sMatType.Contains("百叶"))
                    {
                        str5141View = str5141View + "&SectFile=" + panelType;
                    }
                }
                str5141View = str5141View + "&MatFile=" + strMatFile;
                str5141View = str5141View + "&MatInfo=" + strProductInfo;
                GarraVia.Panel_3D.SendCommand_Str(CommandSetting.SelMatType, str5141View);

            }
            else if (sPram == "SendTempAuto") /*场景跳转记录*/
            {
                // Stores the raw command in a field of the window. Nothing else happens here.
                StrSendTempAuto = commandstr;
            }

            #region 云端项目-保存cx3d场景文件并进行打包上传操作(UI界面交互逻辑处理)
            // 云端项目-保存cx3d场景文件并进行打包上传操作(UI界面交互逻辑处理)
            else if (sPram == "SaveCloudFinish")
            {
                // Cloud packaging runs in this order: check the saved scene, possibly block a
                // quick resubmit, copy the scene into a temp folder, write render settings beside
                // it, zip, check the size, then start the upload.
                CloudRenderUpload cloudUpload = new CloudRenderUpload();
                cloudUpload.mainWindow = this;

                // Progress goes to 40 here and to 50 before the upload. Each failure below ends
                // the bar at 100 with a failure text and returns without refocusing the 3D window.
                Panel_3D_OnProgressBar_Load3D_Next(40, "处理渲染文件中");
                // If tempcloud.cx3d is missing under the cloud folder, the branch fails at this
                // point. It only reads this file.
                string filer = BRIRIVIK.Helper.WebSetting.exePath + "\\\\" + "cloud" + "\\\\" + "tempcloud.cx3d";
                if (!File.Exists(filer))
                {
                    ShowErrMessage("生成cx3d文件失败");
                    Panel_3D_OnProgressBar_Load3D_End(100, "上传失败");
                    return;
                }
                string localdir = BRIRIVIK.Helper.WebSetting.exePath + @"\cloud";
                string localdir1 = localdir + @"\tempcloud";
                string zipFile = localdir + "\\cloud.zip";


                string filer1 = localdir1 + "\\tempcloud.cx3d";

                string LastFileDir = localdir + "\\LastFile";
                Directory.CreateDirectory(LastFileDir);
                // The LastFile copy holds the scene from the previous submission. It exists only
                // once an earlier run has reached the copy below.
                cloudUpload.lastfilePath = LastFileDir + "\\tempcloud.cx3d";
                if (File.Exists(cloudUpload.lastfilePath))
                {
                    if (settingCx != null)
                    {
                        // The resubmit block applies only when a previous file exists, settingCx
                        // is set and the image width is from 1900 to 3000 inclusive. Other widths
                        // are never checked.
                        if (mJobInfo.ImageWidth >= 1900 && mJobInfo.ImageWidth <= 3000)
                        {
                            // The new scene's hash is compared with Last_Md5 on settingCx, and the
                            // 30-second window runs from GQ_SubmitTime. A match 12 seconds after
                            // that time blocks the upload, while 31 seconds lets it through.
                            string md5NowLastFile = SmartCache.GetMD5HashFromFile(filer);
                            if (settingCx.Last_Md5 == md5NowLastFile)
                            {
                                TimeSpan subtimespanfirst = DateTime.Now.Subtract(settingCx.GQ_SubmitTime);
                                if (subtimespanfirst.TotalSeconds <= 30)
                                {

                                    ShowErrMessage("高清相同场景请勿在30s内重复递交2次");
                                    Panel_3D_OnProgressBar_Load3D_End(100, "上传失败");
                                    // The message is shown a second time through the dispatcher,
                                    // which also hides the two render image elements.
                                    this.Dispatcher.BeginInvoke((System.Action)delegate
                                    {
                                        webrenderloadimg.Visibility = Visibility.Collapsed;
                                        rendershowimg.Visibility = Visibility.Collapsed;
                                        CustomMessageBoxs.Show("高清相同场景请勿在30s内重复递交2次");
                                    });
                                    return;
                                }
                            }

                        }

                    }
                }
                // The last-file copy is overwritten before packaging, so it is updated even when
                // the zipping or the size check below fails.
                File.Copy(filer, cloudUpload.lastfilePath, true);
                Directory.CreateDirectory(localdir1);
                File.Copy(filer, filer1, true);
                string localpath1 = BRIRIVIK.Helper.WebSetting.exePath + @"\\cloud\\tempcloud";
                string localpath2 = BRIRIVIK.Helper.WebSetting.exePath + @"\\cloud\\tempcloud\\render.set";
                // The render settings are one line of "&"-joined pairs from mJobInfo, with Sat
                // taken from mjyHue and the two multipliers added through string.Format.
                string para2 = "ImageWidth=" + mJobInfo.ImageWidth.ToString() +
                    "&ImageHeight=" + mJobInfo.ImageHeight.ToString() +
                    "&RenderType=" + mJobInfo.RenderType.ToString() +
                    "&RenderGrade=" + mJobInfo.RenderGrade.ToString() +
                    "&LightNess=" + mJobInfo.LightNess.ToString() +
                    "&ClientName=" + mJobInfo.ClientName +
                    "&Sat=" + mjyHue.ToString() +
                    string.Format("&darkMult={0}&brightMult={1}", mJobInfo.darkMult, mJobInfo.brightMult) +
                    "&SunAngle=" + mJobInfo.SunAngle +
                    "&Sharpen=" + mJobInfo.Sharpen;
                if (Directory.Exists(localpath1) == false)
                {
                    Directory.CreateDirectory(localpath1);
                }
                // render.set is rebuilt on every submission from the current job settings.
                if (File.Exists(localpath2))
                {
                    File.Delete(localpath2);
                }
                StreamWriter sw = new StreamWriter(localpath2);
                sw.WriteLine(para2);
                sw.Close();

                // The tempcloud folder, holding the scene copy and render.set, is zipped into
                // cloud.zip, and the zip's presence is checked next.
                Cxmt_Common.Helper.ZipHelper.ZipFiles(localpath1, BRIRIVIK.Helper.WebSetting.exePath + "\\\\cloud\\\\cloud.zip", 1, "", "");
                if (File.Exists(zipFile) == false)
                {
                    ShowErrMessage("数据打包失败");
                    Panel_3D_OnProgressBar_Load3D_End(100, "上传失败");
                    return;
                }
                // 20971520 bytes is 20 × 1024 × 1024. A larger zip stops here, before the upload.
                if (WPF3D.Helper.FileHelper.GetFileSize(zipFile) > (double)(20971520)) //20MB
                {
                    ShowErrMessage("数据文件超过20M，不能渲染。");
                    Panel_3D_OnProgressBar_Load3D_End(100, "上传失败");
                    return;
                }
                Panel_3D_OnProgressBar_Load3D_Next(50, "上传渲染文件中");
                // The upload runs on a thread-pool thread with mJobInfo, and CloudRenderUploadEnded is
                // called when it ends. This handler returns at once, with the bar left at 50.
                new Action<BririVik.RenderServices.Job>(cloudUpload.Upload).BeginInvoke(mJobInfo, new AsyncCallback(CloudRenderUploadEnded), null);

            }
            #endregion

            else if (sPram == "SetWinSelState")
            {
                // Value "1" checks the box, and any other value, including none, clears it. The
                // next two branches follow the same rule.
                if (Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "Value") == "1")
                {
                    checkKuangX.IsChecked = true;
                }
                else
                {
                    checkKuangX.IsChecked = false;
                }
            }
            else if (sPram == "SetMoveState")
            {
                if (Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "Value") == "1")
                {
                    checkMove.IsChecked = true;
                }
                else
                {
                    checkMove.IsChecked = false;
                }
            }
            else if (sPram == "SceneDrillState")
            {
                if (Cxmt_Common.Helper.GetLineHelper.GetLineVar(commandstr, "Value") == "1")
                {
                    // The title is set only when drill view turns on. Turning it off leaves the
                    // title as it was.
                    N_SetTitle("场景孔位查看");
                    btnSceneDrill.IsChecked = true;
                }
                else
                {
                    btnSceneDrill.IsChecked = false;
                }
            }
            else if (sPram == "PathEdit")  //延伸发光条
            {
                // The element host is hidden before the modal edit panel opens.
                HiddenElementHost();


                EditPanel dd = new EditPanel("18", commandstr);
                // The click handler is attached before ShowDialog so that clicks made while the
                // modal panel is open reach Panel_clickJiaoxianEvent.
                dd.clickEvent += new EditPanel.editPanelbutton(Panel_clickJiaoxianEvent);
                dd.Owner = this;
                dd.ShowDialog();
            }
            //加密保存CXF meta数据问题（3d三维录制界面保存方式）
            else if (sPram == "EncodeCxf") /*CXF加密*/
            {
                string cxfPath = GetLineHelper.GetLineVar(commandstr, "CxfPath");
                // The remembered data is written into the file at CxfPath first. Encoding then
                // works in place, with the same path as both source and target.
                Scence_Set.Write_RememberDT_To_CXF(cxfPath);
                // Encoding runs only when the SaveEncryption config value reads "true" in any
                // letter case and the client name equals the fixed value.
                if (ConfigXML.ReadConfigXMLData("SaveEncryption").ToLower() == "true" && AppSettingUser.ClientName == "PELNERIX")
                {
                    Scence_Set.panel_2D.N_SaveFile_EnCode_ByFilePath(cxfPath, cxfPath);
                }
            }
            else if (sPram == "Download")
            {
                //根据套系名称即下载产品（未单列过 字符串匹配下载方式）
                string urlPath = GetLineHelper.GetLineVar(commandstr, "UrlPath");
                string partName = GetLineHelper.GetLineVar(commandstr, "PartsNumber");
                // The download starts only when both UrlPath and PartsNumber are non-blank.
                // Otherwise the command is ignored.
                if (!string.IsNullOrWhiteSpace(urlPath) && !string.IsNullOrWhiteSpace(partName))
                {
                   CXMT_BaseService.Service_Business.DownFile.Down_Online_Product.Fast_DownCXP_By3DCommand(partName , urlPath);
                }
            }
            // Runs after every branch that does not return early, so focus goes back to the 3D
            // window's handle once each dialog closes.
            SetFocus(GarraVia.Panel_3D.HCxD3dWND);
        }

        #endregion
    }
}
