/*
 * Turns clicks on the 3D view, toolbar buttons, detail and file dialogs, and messages from other
 * processes into text commands for the 3D engine, mostly "key=value&key=value" strings sent
 * through Panel_3D.SendCommand_Str. A mouse-up on the view reads the engine's description of the
 * picked object, seeds ObjRot from it, stores it in details.ProductInfo and shows the floating
 * toolbar at the cursor. Most toolbar handlers then read the same
 * Scence_Set.panel_3D.strMouseReturnInfo to pick a command, so they act on the last picked object.
 * Sharing runs ShareLoadFile to build files and an upload query string, then ShareInfo to check
 * the account and open a share window.
 */
using CYNENOR_BaseService;
using GarraVia;
using CYNENOR_ToolBarWin.Help;
using Edit_Widget.Struct;
using Newtonsoft.Json;
using ReportDocming.Helper;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using WPF.UI.MainWindow.AddProduct;
using Scene_PART;
using ZdfFlatUI;
using MaterialDesignThemes.Wpf;
using Cynenor_Common.Helper;
using quarovia.ChildForm;
// using Cynenor_Mix = Cynenor_Needs.Cynenor_Mix; // imports a type that no code here uses and no part holds
using Cynenor_Common;
using quarovia.UcControl;
using System.Windows.Forms.Integration;

using quarovia.Unit.UserCenter;
// using static DesignerLib.Scense.UcDesigner.FP_Orbit; // imports a type that no code here uses and no part holds
using UserControl = System.Windows.Controls.UserControl;

// using static Cynenor_Common.LoginPageHelper; // imports a type that no code here uses and no part holds
using Cynenor_BLL_Needs;
using quarovia.MainMenuInfo.PlanList;
using Scense.Tool;
using System.Web;
// using static CYNENOR_Mix.WinScence; // imports a type that no code here uses and no part holds
using Cynenor_Common.userHabit;
using quarovia.Popup;
using System.Windows.Media.TextFormatting;
using LorriVo;
using Cynenor_Common.EnumClass;
using BririVik;
using quarovia.SalesMan;
using DesignerLib.Scense.UcDesigner;
using quarovia.MainMenuInfo.SceneConfiguration;
using quarovia.MainMenuInfo.SceneConfiguration.CustomSeries;
using CxD3DWPF.D3D.WinPlayAction.Steel;
using WPF.UI.MainWindow.Help;
// using static LorriVoZenroroCRM.Windows.MaterialWin; // imports a type that no code here uses and no part holds
using ReportDataModel.Height_bean;
using Cynenor_Common.FuncTool;
using WPF3D.Helper;
using quarovia.MainMenuInfo.OtherSetting;
using Ookii.Dialogs.Wpf;
using ICSharpCode.SharpZipLib.GZip;
// using static quarovia.MainMenuInfo.PlanList.CollocationSelectDAL; // imports a type that no code here uses and no part holds
using System.Windows.Media.Animation;
using System.Net.Http;
using System.Drawing.Text;
using CYNENOR_Common.Helper;
using CYNENOR_CacheAgent;
using LorriVo.Common;
using CYNENOR_BLL.Auto;
using CYNENOR_Cache.SendQueue;
using Cynenor_DBModel.Height_bean;
using CynenorBLL.Admin;
// using static Cynenor_Require.RequireWin.WinProgectDetails; // imports a type that no code here uses and no part holds
using CYNENOR_DBModel;
using CynenorDBModel.Scense_index;
using quarovia.CADEditing;
using ZdfFlatUI.UserControl;
using CYNENOR_Pop_Win.Pop;

namespace quarovia
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    /// 
    public partial class MainWindow : Window
    {

        #region 隐藏曲尺
        /// <summary>
        /// Asks the engine to hide its on-screen size readout; the empty string is the command's
        /// whole argument.
        /// </summary>
        public void Hidden_QuJinXianShi()
        {
            Panel_3D.SendCommand_Str(CommandSetting.HideSize, "");
        }
        #endregion

        //返回过程信息 
        private void Panel_3D_Onpanel3d_ClickShowString(string info)
        {
            // Shows the progress text that the 3D panel reports back in the window's status text
            // block.
            this.textShowString.Text = info;
        }

        private void Scence_Set_OnBaoCun()
        {
            // The scene's save event has no logic of its own here; it hands off to N_BaoCun.
            N_BaoCun();
        }

        /// <summary>
        /// Runs when the user confirms a path in the save dialog. New_SaveFile(path, false) decides
        /// everything: on failure the method returns at once and the dialog stays open. On success
        /// the dialog's IsXinJian and IsClose flags choose what follows. IsXinJian is handled
        /// first, so if both are set a new project is created and then the process is killed.
        /// </summary>
        private void Win_showsavefile_OnEnterSavePath(string path)
        {
          //保存文件
            if (Scence_Set.New_SaveFile(path, false))
            {
                win_showsavefile.HiddenThis();
                System.Windows.Forms.MessageBox.Show("保存成功");
            }
            else
            {
                return;
            }
            // These checks run only when the save above succeeded.
            if (win_showsavefile.IsXinJian)
            {
                win_showsavefile.HiddenThis();
                // Starts a fresh project after the save, hides any open popups and switches the
                // view style, then clears IsXinJian so a later save does not create another
                // project.
                Scence_Set.CreateProgect(true);
                HiddenAllPop();
                SetStyleIs2DOr3D(true, true);
                win_showsavefile.IsXinJian = false;
            }
            if (win_showsavefile.IsClose)
            {
                // Kill ends the process at once, so no window closing handlers run after this
                // line.
                Process.GetCurrentProcess().Kill();
            }
        }
        /// <summary>
        /// Handles a mouse-up in the 3D view, using the engine's key-value description of whatever
        /// was clicked. An empty description means nothing was hit, so the toolbar is hidden and
        /// nothing else runs.
        /// </summary>
        private void Panel_3D_Onpanel3d_ClickPan3DMouseUp()
        {

            //捕获单击对象
            string strMouseReturnInfo = this.Scence_Set.panel_3D.strMouseReturnInfo;
            if (string.IsNullOrEmpty(strMouseReturnInfo))
            {
                HiddenElementHost();
                return;
            }
            string zrot = strMouseReturnInfo.GetLineVar("zrot");
            // ObjRot is the starting angle for the rotate button, which adds 45 to it each press.
            // With no zrot key it starts at 0. The value is parsed as a whole number.
            ObjRot = zrot != "" ? int.Parse(zrot) : 0;
            string nodetype = strMouseReturnInfo.GetLineVar("nodetype");
            if (nodetype == "")
            {
                // Unlike the empty-info case, this does not return, so the steps below still run
                // for an object with no nodetype.
                HiddenElementHost();
            }
            // The toolbar gets the type and the full description so it can decide which buttons
            // apply before it is shown at the cursor.
            uc_Toolbar.ButtonStatus(nodetype, strMouseReturnInfo);
            ShowElementHost();
            //更新详情框
            Panel_3D_Onpanel3d_ClickShowDetail();

            // Kept in details.ProductInfo because Uc_Toolbar_onxiangqin reads the picked object
            // from there, not from the panel.
            details.ProductInfo = strMouseReturnInfo;

            //如果选择单位是家具要取消墙窗口的焦点
            SetFocus(Panel_3D.HCxD3dWND);
        }

        /// <summary>
        /// Runs when the user picks a file to open. The file type is set to Cxf_File and the style
        /// is set from the open result whether or not New_OpenFile succeeded.
        /// </summary>
        private void Win_showsavefile_OnEnterSelectPath(string path)
        {
            win_showsavefile.HiddenThis();
            bool resul = Scence_Set.New_OpenFile(path, true);
            //设置为打开文件
            this._open_FileType = OpenFileType.Cxf_File;
            SetStyleIs2DOr3D(resul, true);
            Panel_3D.SendCommand_Str(CommandSetting.HideSize, "");
            if (!resul)
            {
                // After a failed open, the 2D/3D switch is set to 3D and walls are made not
                // selectable.
                win_cut2dAnd3d.ComeTo3D.IsChecked= true;
                SetWallNotSelect();
            }

        }
        private void Panel_3D_Onpanel3d_ClickShowDetail()
        {

            string info = Scence_Set.panel_3D.strMouseReturnInfo;

            // Passes the raw description of the last clicked object to the details window, which
            // fills its boxes from it.
            win_3DObjectDetails.ShowWin(info);


        }

        /// <summary>
        /// Applies edits from the object details window. Its Info string is the description the
        /// window was last shown with, so its values are compared against the text boxes.
        /// </summary>
        private void Detailxaml_onOutSidebtnupdate()
        {
            string info1 = win_3DObjectDetails.Info;
            // Type "18" objects are changed one dimension at a time through NodeFlex. All other
            // types get a single EditAttr command carrying every field.
            if (info1.GetLineVar("nodetype") == "18")
            {
                //获取组合家具的所需要的值：具体分为两大类：组合拉伸和一般家具信息
                //NodeGroupType = 0 | 当前对象为组成组合家具的一个部件   
                //NodeGroupType = 1 | 当前对象为一个单独的家具  0 可以自由拉伸，1 进深方向不能改变
                //NodeGroupType = 2 | 当前对象为一个可整体拉伸的组合家具 
                string sCurGroupData = info1.GetLineVar("GroupData").Replace("$", "&");
                string dGroupType = sCurGroupData.GetLineVar("GroupType");
                string sNodeWidth = info1.GetLineVar("width");
                string sNodeLength = info1.GetLineVar("length");
                string sNodeHeight = info1.GetLineVar("height");
                // The same NodeID prefix is shared by the three dimension commands that follow.
                string commandBase = "NodeID=" + info1.GetLineVar("NodeID");
                // Only dimensions whose text differs from the stored value are sent. The
                // comparison is between strings, so "600" against "600.0" counts as a change. For
                // example, NodeID 327 with width "600" and a box reading "800" sends
                // "NodeID=327&Param=W,800". Width maps to W from pwidth, length to D from pheight,
                // and height to H from pdepth.
                if (sNodeWidth != win_3DObjectDetails.pwidth.Text)
                {
                    //d=1&NodeID=327&Param=[W] | [D] | [H]&paravalue=length

                    string commandstr = commandBase + "&Param=W," +  win_3DObjectDetails.pwidth.Text;
                    Panel_3D.SendCommand_Str(CommandSetting.NodeFlex, commandstr);
                }
                if (sNodeLength != win_3DObjectDetails.pheight.Text)
                {
                    //d=1&NodeID=327&Param=[W] | [D] | [H]&paravalue=length

                    string commandstr = commandBase + "&Param=D," +  win_3DObjectDetails.pheight.Text;
                    Panel_3D.SendCommand_Str(CommandSetting.NodeFlex, commandstr);
                }
                if (sNodeHeight != win_3DObjectDetails.pdepth.Text)
                {
                    //d=1&NodeID=327&Param=[W] | [D] | [H]&paravalue=length

                    string commandstr = commandBase + "&Param=H," + win_3DObjectDetails.pdepth.Text;
                    Panel_3D.SendCommand_Str(CommandSetting.NodeFlex, commandstr);
                }


                // The height position is always sent, even when unchanged. "&GroupType=0" is added
                // only when the group data's GroupType is "0".
                string commandstr1 = "NodeID=" + info1.GetLineVar("NodeID");
                if (dGroupType == "0")
                {
                    commandstr1 = commandstr1 + "&GroupType=0";
                }
                commandstr1 = commandstr1 + "&Param=posz," +  win_3DObjectDetails.posZ.Text;

                Panel_3D.SendCommand_Str(CommandSetting.NodeFlex, commandstr1);
            }
            else
            {
                //获取设置框参数
                string commandstr = "width=" + win_3DObjectDetails.pwidth.Text + "&length=" + win_3DObjectDetails.pheight.Text + "&height=" + win_3DObjectDetails.pdepth.Text;
                // This appends the position fields. The three rotations follow, all taken as typed
                // with no checks, in the order shown in the sample command below.
                commandstr = commandstr + "&zpos=" + win_3DObjectDetails.posZ.Text + "&xpos=" + win_3DObjectDetails.pX.Text + "&ypos=" + win_3DObjectDetails.pY.Text;
                commandstr = commandstr + "&zrot=" + win_3DObjectDetails.pZZ.Text;
                commandstr = commandstr + "&xrot=" + win_3DObjectDetails.pXZ.Text;
                commandstr = commandstr + "&yrot=" + win_3DObjectDetails.pYZ.Text;
                //d=9&width=200&length=200&height=100&zpos=80&xpos=0.0&ypos=0.0&zrot=0.0&xrot=0.0&yrot=0.0&name=
                Panel_3D.SendCommand_Str(CommandSetting.EditAttr, commandstr);
            }

        }

        /// <summary>
        /// Builds the share files and returns the upload query string. It returns "" when a file is
        /// not produced, and also for any type other than 1 (single or combined furniture) or 3
        /// (whole scene). ShareInfo treats "" as a signal to stop.
        /// </summary>
        public string ShareLoadFile(int type)
        {
            string uploadinfo = "";
            //分享scence文件 1；3
            string cloudShareFolder = exePath + @"\cloudshare";
            if (!Directory.Exists(cloudShareFolder))
            {
                Directory.CreateDirectory(cloudShareFolder);
            }
            string uploadFolder = cloudShareFolder + @"\cxp";
            // The cxp folder is deleted and recreated on every call, so it holds only this share's
            // files. This also keeps the later File.Move from finding an old .cxml in the way.
            WPF3D.Helper.FileHelper.DeleteDir(uploadFolder, true);
            if (!Directory.Exists(uploadFolder))
            {
                Directory.CreateDirectory(uploadFolder);
            }

            if (type == 1)
            {
                //先生成文件 给文件改名xml->默认cxml
                string unitXmlFile = uploadFolder + @"\unit.xml";
                string groupXmlFile = uploadFolder + @"\group.xml";
                // The engine is given unit.xml as the target path. The checks below accept either
                // unit.xml or group.xml in the same folder, and the one that exists tells single
                // furniture from combined furniture.
                Panel_3D.SendCommand_Str(CommandSetting.ShareSingle, unitXmlFile);//分享

                if (!File.Exists(unitXmlFile) && !File.Exists(groupXmlFile))
                {
                    ZMessageBox.Show("文件没有生成！", EnumPromptType.Warn);
                    return "";
                }
                //这里判断是家具还是组合家具
                string filetype = "1";
                // A group.xml means combined furniture: FileType becomes "2" and that file is the
                // one renamed. For example, group.xml becomes group.cxml and the string starts
                // with "FileType=2".
                if (File.Exists(groupXmlFile))
                {
                    filetype = "2";
                    unitXmlFile = groupXmlFile;
                }
                string sharingcabinetfile = Path.ChangeExtension(unitXmlFile, "cxml");
                File.Move(unitXmlFile, sharingcabinetfile);
                // The client code starts from the software ID. Only when it is the default value
                // is it refined by matching the registry client name against four substrings in
                // order. The first match wins, and no match keeps the default.
                string clientName = AppSettingUser.GetSoftwareID(AppSettingUser.ClientName);

                if (clientName == "zenroro")
                {
                    string pregistryClientName = AppSettingUser.GetRegistry_ClientName();
                    if (pregistryClientName.Contains("HOLIKEZZ"))
                    {
                        clientName = "holikezz";
                    }
                    else if (pregistryClientName.Contains("HOLIKEJZ"))
                    {
                        clientName = "holikedp";
                    }
                    else if (pregistryClientName.Contains("RALVAVIO2021"))
                    {
                        clientName = "ralvavio";
                    }else if (pregistryClientName.Contains("HOLIKEZHU"))
                    {
                        clientName = "holikezhu";
                    }
                    else
                    {
                        clientName = "zenroro";
                    }
                }
                // The result looks like "FileType=1&SerialCode=…&Client=…". ShareInfo later routes
                // on the FileType value.
                uploadinfo = $"FileType={filetype}&SerialCode={AppSettingUser.SerialCode}&Client={clientName}";
            }
            else if (type == 3)
            {
                //生成文件 给文件改名scene(cxp文件)->默认cxf
                if (!Directory.Exists(uploadFolder))
                {
                    Directory.CreateDirectory(uploadFolder);
                }
                // The name is a timestamp down to ten-thousandths of a second. The preview image
                // and the scene file share it, which pairs them in the upload folder.
                string fileName = string.Format("{0:yyyyMMddHHmmssffff}", DateTime.Now);
                //保存图片
                Panel_3D.SendCommand_Str(CommandSetting.Detailxy, cloudShareFolder + "\\temp.bmp");
                using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(cloudShareFolder + "\\temp.bmp"))
                {
                    b.Save(uploadFolder + @"\" + fileName + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                }

                //保存scene压缩包
                Scence_Set.SaveFile(uploadFolder + @"\" + fileName + ".cxf");// 前保存文件对工程数据改变
                if (!File.Exists(uploadFolder + @"\" + fileName + ".cxf"))
                {
                    quarovia.Popup.CXMessageBox popupWin = new quarovia.Popup.CXMessageBox(quarovia.Popup.BoxType.Warrning, "cxf文件生成失败");
                    popupWin.ShowDialog();
                    return "";
                }
                // The ShareScene request is sent first. RoomName, RoomArea and RoomCount are then
                // read from StrSendTempAuto straight after it.
                Panel_3D.SendCommand_Str(CommandSetting.ShareInfo, "ShareScene");
                string roomType = StrSendTempAuto.GetLineVar("RoomName");//共享中提供
                string roomArea = StrSendTempAuto.GetLineVar("RoomArea");//共享中提供
                string roomCount = StrSendTempAuto.GetLineVar("RoomCount");//共享中提供

                //默认为0 1为模板方案

                uploadinfo = "FileType=3&SerialCode="+ AppSettingUser.SerialCode;
                string clientName = AppSettingUser.GetSoftwareID(AppSettingUser.ClientName);
                if (clientName == "zenroro")
                {
                    string pregistryClientName = AppSettingUser.GetRegistry_ClientName();
                    if (pregistryClientName.Contains("HOLIKEZZ"))
                    {
                        clientName = "holikezz";
                    }
                    else if (pregistryClientName.Contains("HOLIKEJZ"))
                    {
                        clientName = "holikedp";
                    }
                    else if (pregistryClientName.Contains("RALVAVIO2021"))
                    {
                        clientName = "ralvavio";
                    }
                    else if (pregistryClientName.Contains("HOLIKEZHU"))
                    {
                        clientName = "holikezhu";
                    }
                    else
                    {
                        clientName = "zenroro";
                    }
                }
                uploadinfo += $"&Client={clientName}";
                uploadinfo += $"&RoomType={roomType}";
                uploadinfo += $"&RoomArea={roomArea}";
                // Temple is "1" when RoomCount is 1 or missing and "0" for any other number. For
                // example, RoomCount "3" adds "&Temple=0". A non-numeric RoomCount makes int.Parse
                // throw.
                if (roomCount != "")
                {
                    if (int.Parse(roomCount) == 1)
                    {
                        uploadinfo += "&Temple=1";
                    }
                    else
                    {
                        uploadinfo += "&Temple=0";
                    }
                }
                else
                {
                    uploadinfo += "&Temple=1";
                }
            }

            return uploadinfo;
        }

        /// <summary>
        /// 分享
        /// </summary>
        /// <param name="msg"></param>
        private void ShareInfo(string msg)
        {
            
            // An empty message means ShareLoadFile already failed and reported it, so nothing more
            // is shown here.
            if (msg == "")
            {
                return;
            }
            if (!Directory.Exists(exePath + @"\cloudshare\cxp\"))
            {
                Directory.CreateDirectory(exePath + @"\cloudshare\cxp\");
            }
            // The server result must not contain "false" and must carry a non-zero user ID. The ID
            // is passed to whichever share window opens.
            LorriVo.OnlineDecor.ResultInfo result = ShareServices.GetShareUser(msg);//获取该用户是否为自动账号
            if (result.Result.Contains("false") || result.ID == 0)
            {
                //自动加入失败，则无法进行分享
                quarovia.Popup.CXMessageBox popup = new quarovia.Popup.CXMessageBox(quarovia.Popup.BoxType.Warrning, result.Msg + "自动注册失败，无法进行分享");
                popup.ShowDialog();
                return;
            }
            if (msg.Length > 0)
            {
                // Routing rests on the FileType value ShareLoadFile wrote: 3 opens the scene share
                // window, and 1 or 2 open the furniture share window. Both are modeless and owned
                // by this window.
                if (msg.Contains("FileType=3"))
                {
                    quarovia.MainMenuInfo.ShareInfo.SharingScenariosCynenor shareWin = new MainMenuInfo.ShareInfo.SharingScenariosCynenor(msg, result.ID);
                    shareWin.Owner = this;
                    shareWin.Show();
                }
                else if (msg.Contains("FileType=1") || msg.Contains("FileType=2"))
                {
                    quarovia.MainMenuInfo.ShareInfo.SharingCabinetCynenor shareWin = new MainMenuInfo.ShareInfo.SharingCabinetCynenor(msg, result.ID);
                    shareWin.Owner = this;
                    shareWin.Show();
                }
                else
                {
                    quarovia.Popup.CXMessageBox popup = new quarovia.Popup.CXMessageBox(quarovia.Popup.BoxType.Info, "未知分享产品");
                    popup.ShowDialog();
                }

            }
            else
            {
                quarovia.Popup.CXMessageBox popup = new quarovia.Popup.CXMessageBox(quarovia.Popup.BoxType.Info, "未获取分享信息");
                popup.ShowDialog();
            }

        }
        private void Uc_Toolbar_onClickShareHouse()
        {
            // Scene sharing is type 3 in ShareLoadFile.
            string uploadinfo = this.ShareLoadFile(3);
            this.ShareInfo(uploadinfo);
        }

        private void Uc_Toolbar_onClickShareCab()
        {
            // Furniture sharing is type 1; ShareLoadFile moves it to type 2 when the engine writes
            // a group file.
            string uploadinfo = this.ShareLoadFile(1);
            this.ShareInfo(uploadinfo);

        }

        private void Uc_Toolbar_onClickeditPart()
        {
            // Only closes the floating toolbar and gives focus back to the engine window.
            HiddenElementHost();
        }

        /// <summary>
        /// Tile layout is offered only for picked objects of type "1" or "3". Any other type, or no
        /// picked object, does nothing.
        /// </summary>
        private void Uc_Toolbar_onClickbrickLaying()
        {
            string strMouseReturnInfo = this.Scence_Set.panel_3D.strMouseReturnInfo;
            if (string.IsNullOrEmpty(strMouseReturnInfo))
            {
                return;
            }
            string nodetype = strMouseReturnInfo.GetLineVar("nodetype");
            if (nodetype == "1" || nodetype == "3")
            {
                string dataPath = exePath + @"\temp\outerboundary.xml";
                if (!System.IO.Directory.Exists(exePath + @"\temp\"))
                {
                    System.IO.Directory.CreateDirectory(exePath + @"\temp\");
                }
                // The engine writes the picked surface's outer boundary to temp\outerboundary.xml.
                // Finding the file afterwards is the success check.
                Panel_3D.SendCommand_Str(CommandSetting.DQOutXml, dataPath);
                if (File.Exists(dataPath))
                {
                    N_SetTitle("铺砖设计");
                    // Only one editor process is started: if one named materialedit is already
                    // running, nothing is launched. The title is still set.
                    if (Process.GetProcessesByName("materialedit").Length >= 1)
                    {
                        return;
                    }
                    // The editor gets the engine window handle as a 64-bit number and the XML
                    // path, separated by a space, with exePath as its working folder.
                    long scenceHandle = Panel_3D.HCxD3dWND.ToInt64();
                    string value = $"{scenceHandle} {dataPath}";
                    ShellExecute(exePath + @"\materialedit.exe", value, exePath);
                }
                else
                {
                    quarovia.Popup.CXMessageBox popup = new quarovia.Popup.CXMessageBox(quarovia.Popup.BoxType.Warrning, "数据文件没有找到");
                    popup.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Opens the ceiling dialog modally. A command is built only when the user confirmed with
        /// IsEnter.
        /// </summary>
        private void Uc_Toolbar_onClicksuspended()
        {
            //添加吊顶
            quarovia.ChildForm.Win_Suspended3D dingding = new quarovia.ChildForm.Win_Suspended3D();
            dingding.Owner = this;
            dingding.ShowDialog();
            if (dingding.IsEnter == true)
            {
                // Thickness and width must be at least 100 and lamp spacing at least 500, in
                // millimetres per the messages. The first failure shows its message and sends
                // nothing. The spacing minimum applies even when downlights are off.
                if (dingding.Huan_HouDu < 100)
                {
                    System.Windows.MessageBox.Show("吊顶厚度不能小于100mm");
                    return;
                }
                if (dingding.Huan_KuanDu < 100)
                {
                    System.Windows.MessageBox.Show("吊顶宽度不能小于100mm");
                    return;
                }
                if (dingding.Huan_JianJu < 500)
                {
                    System.Windows.MessageBox.Show("吊顶灯筒间距不能小于500mm");
                    return;
                }

                // For example, thickness 120, width 300, lamp slot on, top line off, downlights on
                // and spacing 600 give
                // "ththick=120&thdepth=300&thcao=1&topline=0&toplight=1&lightdis=600". With
                // downlights off, neither toplight nor lightdis is sent.
                string commandstr = "ththick=" + dingding.Huan_HouDu.ToString() + "&thdepth=" + dingding.Huan_KuanDu.ToString();
                if (dingding.Huan_DengCao == true)
                {
                    commandstr += "&thcao=1";
                }
                else
                {
                    commandstr += "&thcao=0";
                }

                if (dingding.Huan_DingJiaoXian == true)
                {
                    commandstr += "&topline=1";
                }
                else
                {
                    commandstr += "&topline=0";
                }

                if (dingding.Huan_TongDeng == true)
                {
                    commandstr += "&toplight=1";
                    commandstr = commandstr + "&lightdis=" + dingding.Huan_JianJu.ToString();
                }


                Panel_3D.SendCommand_Str(CommandSetting.DrawRoofSet, commandstr);
            }

        }

        private void Uc_Toolbar_onClickzhinengsheji()
        {
            // Opens the web page view through ShowWebUrl with mode 0 and both flags set.
            ShowWebUrl(0, true, true);
        }

        private void Uc_Toolbar_onClicktihuan()
        {
            N_SetTitle("替换按钮");
            // Sets the title first, then loads the replacement list into the right-hand menu for
            // the picked object.
            this.win_rightmenu.LoadReplace();
        }

        private void Uc_Toolbar_onSameShowModel()
        {
            // Also used by Uc_Toolbar_onMaterial in place of the material dialog for some floor
            // and wall types.
            this.win_rightmenu.Load_SameShow();
        }

        private void Uc_Toolbar_onClickjingxiang()
        {
            // Mirrors the selected object in the engine and closes the toolbar, as the other
            // single-command buttons do.
            Panel_3D.SendCommand_Str(CommandSetting.MirrorModel, "");
            HiddenElementHost();
        }
        private void OnClickonClickswitchLamp()
        {
            // Toggles the lamp state in the engine; the command takes no argument.
            Panel_3D.SendCommand_Str(CommandSetting.SwitchLamp, "");
            HiddenElementHost();
        }
        private void OnClicklighting()
        {
            // Loads the lighting list into the right-hand menu with "10" as its first argument.
            this.win_rightmenu.LoadLighting("10", "", "");
        }
        private void Uc_Toolbar_onClickOpenCloseDoor()
        {
            // Toggles open or closed for doors and drawers. With no picked object it returns at
            // once and the toolbar stays open.
            string info = Scence_Set.panel_3D.strMouseReturnInfo;
            if (string.IsNullOrEmpty(info))
            {
                return;
            }
            string sSubData = info.GetLineVar("GroupData");
            sSubData = sSubData.Replace("$", "&");
            string sGoodsType = info.GetLineVar("GoodsType");
            // Grouped items carry an "opened" flag inside GroupData. A door marked "0" is swung to
            // 90, and one marked "1" is closed. Drawers follow the same rule with their own
            // commands. Any other flag value sends nothing.
            if (sGoodsType.Contains("门") && sSubData != "")
            {
                string sOpen = sSubData.GetLineVar("opened");
                if (sOpen == "0")//关闭
                {
                    Panel_3D.SendCommand_Str(CommandSetting.DoorExSet, "90");
                }
                if (sOpen == "1")////开启
                {
                    Panel_3D.SendCommand_Str(CommandSetting.DoorClose, "");
                }
            }
            else if (sGoodsType.Contains("抽屉") && sSubData != "")
            {
                string sOpen = sSubData.GetLineVar("opened");
                if (sOpen == "0")////关闭
                {
                    Panel_3D.SendCommand_Str(CommandSetting.DrawerExset, "");
                }
                if (sOpen == "1")//开启
                {
                    Panel_3D.SendCommand_Str(CommandSetting.DrawerClose, "");
                }
            }
            // A loose door has no GroupData and uses its openangle instead. An angle of exactly 0
            // opens it to 90, and any other angle closes it.
            if (info.GetLineVar("ObjName").Contains("门") && sSubData == "")
            {
                string sOpen = info.GetLineVar("openangle");
                if (string.IsNullOrEmpty(sOpen))
                {
                    // An empty openangle returns before HiddenElementHost, so the toolbar stays
                    // visible.
                    return;
                }
                if (float.Parse(sOpen) == 0.0f)
                {
                    Panel_3D.SendCommand_Str(CommandSetting.DoorExSet, "90");
                }
                else
                {
                    Panel_3D.SendCommand_Str(CommandSetting.DoorClose, "");
                }
            }
            HiddenElementHost();
        }
        /// <summary>
        /// Opens the panel editor modally for the picked node. Panel_clickEvent is subscribed
        /// before ShowDialog, so edits made while the dialog is open are sent straight to the
        /// engine.
        /// </summary>
        private void Uc_Toolbar_onClickeditPanel()
        {
            N_SetTitle("异形编辑_中键");
            string strMouseReturnInfo = this.Scence_Set.panel_3D.strMouseReturnInfo;
            string NodeID = strMouseReturnInfo.GetLineVar("NodeID");
            HiddenElementHost();
            GarviMex.Operation3D.EditPanel editWin = new GarviMex.Operation3D.EditPanel(NodeID, strMouseReturnInfo);
            editWin.Owner = this;
            editWin.clickEvent += Panel_clickEvent;
            editWin.ShowDialog();
        }

        private void Panel_clickEvent(string info, string nodeType)
        {
            N_SetTitle_Hidden();
            // The editor tells node types apart by the type string it passes back. Type "2" goes
            // to the roof edit command, and all others go to the single panel update.
            if (nodeType == "2")
            {
                Panel_3D.SendCommand_Str(CommandSetting.EditRoof, info);
            }
            else
            {
                Panel_3D.SendCommand_Str(CommandSetting.SingleClkUpdPanel, info);
            }

        }

        private void Panel_clickJiaoxianEvent(string info, string nodeType)
        {
            N_SetTitle_Hidden();
            // Forwards corner line data from an editor to the engine unchanged, after clearing the
            // title.
            Panel_3D.SendCommand_Str(CommandSetting.CornerUpdJxData, info);
        }

        /// <summary>
        /// Picks the material category from the node type and opens the material dialog. Type "18"
        /// leaves the category empty, and unlisted types fall back to the floor category. Its
        /// result is sent through one of three engine commands.
        /// </summary>
        public void Uc_Toolbar_onMaterial()
        {
            HiddenElementHost();
            string info = Scence_Set.panel_3D.strMouseReturnInfo;
            string nodetype = info.GetLineVar("nodetype");
            string GroupData = info.GetLineVar("GroupData").Replace("$", "&");
            string BigClass = GroupData.GetLineVar("BigClass");
            string SubColorClass = GroupData.GetLineVar("SubColorClass");
            string ColorSets = GroupData.GetLineVar("ColorSets");
            string MatSets = GroupData.GetLineVar("MatSets");
            string BaseMat = GroupData.GetLineVar("BaseMat");
            string sSubType = "";
            if (nodetype == "1" || nodetype == "5" || nodetype == "14")
            {
                sSubType = "地板";
            }
            else if (nodetype == "2" || nodetype == "6")
            {
                sSubType = "涂料";
            }
            else if (nodetype == "3")
            {
                sSubType = "壁纸";
            }
            else if (nodetype == "4")
            {
                sSubType = "门";
            }
            else if (nodetype == "16")
            {
                sSubType = "木材";
            }
            else if (nodetype == "18")
            {
            }
            else
            {
                //用于碰撞物体的专项材质
                sSubType = "地板";
            }
            // When the product library setting equals this enum value, floor and wall types 1, 3,
            // 5 and 14 get the same-style list instead of the dialog. That path returns before the
            // focus reset at the end.
            if (AppSettingUser.ProductLibrary == (int)ProductLibraryEnum.Zenroro)
            {
                if (nodetype == "1" || nodetype == "3" || nodetype == "5" || nodetype == "14")
                {
                    Uc_Toolbar_onSameShowModel();
                    return;
                }
            }
            GarviMex.Operation3D.Materials win_Materials = new GarviMex.Operation3D.Materials(BigClass, SubColorClass, sSubType);
            // These types are given PartsSubType "2", the value the dialog uses for the internal
            // replacement mode named in the comment below.
            if (nodetype == "4" || nodetype == "3" || nodetype == "2" || nodetype == "1" ||
                nodetype == "5" || nodetype == "6" || nodetype == "11" || nodetype == "14" ||
                nodetype == "15" || nodetype == "16" || nodetype == "17")
            {
                //墙壁纸、门、地板、涂料 有内部替换功能
                win_Materials.PartsSubType = "2";
            }

            if (nodetype != "18")
            {
                win_Materials.panelNote18.Visibility = System.Windows.Visibility.Hidden;
            }
            win_Materials.strNowColorName = info.GetLineVar("ColorName");
            win_Materials.pdata = info;
            win_Materials.ColorSets = ColorSets;
            win_Materials.MatSets = MatSets;
            win_Materials.BaseMat = BaseMat;
            win_Materials.ShowDialog();
            if (win_Materials.DialogResult == true)
            {
                // Type "18" builds a parts command. SelType is added only when a range is chosen;
                // without it, the string starts with "&NodeID=". The comUpdate index picks map
                // only (0), base material only (1) or both (2).
                if (nodetype == "18")
                {
                    string nodeid = info.GetLineVar("NodeID");
                    string TempInfo = "";
                    if (win_Materials.comBoxFanwei.SelectedIndex != -1)
                    {
                        TempInfo += "SelType=" + win_Materials.comBoxFanwei.SelectedIndex.ToString();
                    }

                    if (win_Materials.comUpdate.SelectedIndex != -1)
                    {

                        if (win_Materials.comUpdate.SelectedIndex == 0)//贴图
                        {
                            TempInfo = TempInfo + "&NodeID=" + nodeid;
                            TempInfo = TempInfo + "&MatWidth=" + win_Materials.MapWidth.ToString();
                            TempInfo = TempInfo + "&MapHeight=" + win_Materials.MapHeight.ToString();
                            TempInfo = TempInfo + "&PartsSpecs=" + win_Materials.MapWidth.ToString() + "*" + win_Materials.MapHeight.ToString();
                            TempInfo = TempInfo + "&MatFile=" + win_Materials.MapFile;
                            // ProductBigClass and ExThick are appended as they are, with no key or
                            // separator added here.
                            TempInfo += win_Materials.ProductBigClass;
                            TempInfo += win_Materials.ExThick;
                        }
                        else if (win_Materials.comUpdate.SelectedIndex == 1)//材质
                        {

                            TempInfo = TempInfo + "&NodeID=" + nodeid;
                            if (win_Materials.BaseName != "")
                            {
                                TempInfo = TempInfo + "&BaseName=" + win_Materials.BaseName;
                            }
                            if (win_Materials.BaseMat != "")
                            {
                                TempInfo = TempInfo + "&BaseMat=" + win_Materials.BaseMat;
                            }
                        }
                        else if (win_Materials.comUpdate.SelectedIndex == 2)//贴图及材质
                        {

                            TempInfo = TempInfo + "&NodeID=" + nodeid;
                            TempInfo = TempInfo + "&MatWidth=" + win_Materials.MapWidth.ToString();
                            TempInfo = TempInfo + "&MapHeight=" + win_Materials.MapHeight.ToString();
                            TempInfo = TempInfo + "&PartsSpecs=" + win_Materials.MapWidth.ToString() + "*" + win_Materials.MapHeight.ToString();
                            TempInfo = TempInfo + "&MatFile=" + win_Materials.MapFile;
                            TempInfo += win_Materials.ProductBigClass;
                            TempInfo += win_Materials.ExThick;
                            if (win_Materials.BaseName != "")
                            {
                                TempInfo = TempInfo + "&BaseName=" + win_Materials.BaseName;
                            }
                            if (win_Materials.BaseMat != "")
                            {
                                TempInfo = TempInfo + "&BaseMat=" + win_Materials.BaseMat;
                            }
                        }
                    }
                    string mtype = win_Materials.ProductInfo;
                    // MatInfo is always appended, even when no update mode was chosen.
                    TempInfo = TempInfo + "&MatInfo=" + mtype;

                    //这里判断组件选色是现在用哪个通道，2d图/3d图
                    if (BuJianIsShow)//2d图
                    {
                        Panel_3D.SendCommand_Str(CommandSetting.GrupPartMaterial, TempInfo);
                    }
                    else//3d图
                    {
                        Panel_3D.SendCommand_Str(CommandSetting.PartsMat, TempInfo);
                    }
                }
                else
                {
                    // The map settings come before "!" and the product info after it, with its
                    // commas turned into "&". For example, "a=1,b=2" becomes "…&height=…!a=1&b=2".
                    string matcommand = "matid=0" + "&mapfile=" + win_Materials.MapFile;
                    matcommand = matcommand + "&width=" + win_Materials.MapWidth.ToString() + "&height=" + win_Materials.MapHeight.ToString();
                    string mtype1 = win_Materials.ProductInfo.Replace(',', '&');
                    matcommand = matcommand + "!" + mtype1;
                    Panel_3D.SendCommand_Str(CommandSetting.AirOpAddMat, matcommand);
                }
            }

            //如果选择单位是家具要取消墙窗口的焦点
            SetFocus(Panel_3D.HCxD3dWND);
        }
        //添加墙饰
        private void Uc_Toolbar_onAddAccessories(int nodetype)
        {
            // Types 18, 1 and 3 set the decoration target label. Any other type leaves the label
            // from the previous call unchanged before the share plan list loads.
            if (nodetype == 18)
            {
                win_rightmenu.IsGuiTi = "柜体";
            }
            else if (nodetype == 1)
            {
                win_rightmenu.IsGuiTi = "地面";
            }
            else if (nodetype == 3)
            {
                win_rightmenu.IsGuiTi = "墙面";
            }
            this.win_rightmenu.LoadZhiNengSharePlan();
            this.win_rightmenu.AutoPeishi.IsSelected = true;
            HiddenElementHost();
        }
        //删除墙饰
        private void Uc_Toolbar_onClearAccessories()
        {
            // Clears wall decorations through the engine, with "1" as the command's argument.
            Panel_3D.SendCommand_Str(CommandSetting.ClearWallPart, "1");
            HiddenElementHost();
        }
        private void Uc_Toolbar_onBeamColumn()
        {
            N_SetTitle("切梁切柱");
            // Sets the title and starts the beam and column cutting tool in the engine.
            Panel_3D.SendCommand_Str(CommandSetting.MultilineColumn, "");
            HiddenElementHost();
        }

        private void Uc_Toolbar_onhide()
        {
            // Sends the MoveToLeftNode command and closes the toolbar.
            Panel_3D.SendCommand_Str(CommandSetting.MoveToLeftNode, "");
            HiddenElementHost();
        }

        private void Uc_Toolbar_onrevolve()
        {
            // Each press adds 45 to the angle taken from the last click, and sends the new total
            // rather than a step. For example, 90 becomes 135. The value is not wrapped, so 315
            // goes on to 360 and then 405.
            ObjRot += 45;
            string nodetype = Scence_Set.panel_3D.strMouseReturnInfo.GetLineVar("nodetype");
            // Type "18" objects rotate through the group command. Others have only their zrot
            // attribute set.
            if (nodetype == "18")
            {
                Panel_3D.SendCommand_Str(CommandSetting.RevolveGroup, ObjRot.ToString());
            }
            else
            {
                Panel_3D.SendCommand_Str(CommandSetting.EditAttr, "zrot=" + ObjRot.ToString());
            }
        }

        private void Uc_Toolbar_oncopy()
        {
            // Copies the selected node and closes the toolbar.
            Panel_3D.SendCommand_Str(CommandSetting.CopyNode, "");
            HiddenElementHost();
        }

        private void Detailxaml_onbtnupdate(bool changeRoomType = false)
        {
            // The room name path sends only the trimmed name and returns, so no size or position
            // is applied in the same call.
            if (changeRoomType)
            {
                //修改房间名称
                string roomName = details.obj_roomname.Text.Trim();
                Panel_3D.SendCommand_Str(CommandSetting.ChangeGroundRecord, roomName);
                return;
            }

            //获取设置框参数
            string commandstr = "width=" + details.pwidth.Text + "&length=" + details.pheight.Text + "&height=" + details.pdepth.Text;
            commandstr = commandstr + "&zpos=" + details.pZ.Text + "&xpos=" + details.pX.Text + "&ypos=" + details.pY.Text;
            commandstr = commandstr + "&zrot=" + details.pZZ.Text;
            commandstr = commandstr + "&xrot=" + details.pXZ.Text;
            commandstr = commandstr + "&yrot=" + details.pYZ.Text;

            //d=9&width=200&length=200&height=100&zpos=80&xpos=0.0&ypos=0.0&zrot=0.0&xrot=0.0&yrot=0.0&name= 9
            Panel_3D.SendCommand_Str(CommandSetting.EditAttr, commandstr);
        }
        private void Uc_Toolbar_onxiangqin()
        {
            HiddenElementHost();
            // Type "18" objects never open the details window. The engine is asked to send their
            // parameters instead, and focus goes back to the 3D window.
            if (Cynenor_Common.Helper.GetLineHelper.GetLineVar(details.ProductInfo, "nodetype") == "18")
            {
                string bigclass = details.ProductInfo.GetLineVar("BigClass");
                if (bigclass != "")
                {
                    // Only the first character of BigClass is compared. For example, "701" becomes
                    // "7".
                    bigclass = bigclass.Substring(0, 1);
                }
                string goodsType = details.ProductInfo.GetLineVar("GoodsType");
                if (bigclass == "7")//窗帘产品
                {
                    // The five substrings name curtain parts. Those parts are asked for with
                    // "GroupSet", and other curtain items take the plain request below.
                    if (goodsType.Contains("帘头") || goodsType.Contains("帘纱") || goodsType.Contains("帘身") || goodsType.Contains("边旗") || goodsType.Contains("帘杆"))
                    {
                        Panel_3D.SendCommand_Str(CommandSetting.DemandSendParam, "GroupSet");
                        SetFocus(Panel_3D.HCxD3dWND);
                        return;
                    }
                }
                Panel_3D.SendCommand_Str(CommandSetting.DemandSendParam, "");
                SetFocus(Panel_3D.HCxD3dWND);
                return;
            }
            // Any other type opens the details window modally. Focus goes back to the engine after
            // it closes.
            details.ShowDialog();
            //如果选择单位是家具要取消墙窗口的焦点
            SetFocus(Panel_3D.HCxD3dWND);
        }

        private void Uc_Toolbar_onshanchu()
        {
            // Deletes the selected node and closes the toolbar.
            Panel_3D.SendCommand_Str(CommandSetting.DeleteNode, "");
            HiddenElementHost();
        }

        public void HiddenElementHost()
        {
            // Hides the toolbar and hands keyboard focus back to the engine's native window. Many
            // handlers call this after sending a command.
            uc_Toolbar.Hide();
            SetFocus(Panel_3D.HCxD3dWND);
        }

        public void ShowElementHost()
        {
            Cynenor_Common.Helper.Win32.POINT cursor = new Cynenor_Common.Helper.Win32.POINT();
            // GetCursorPos gives screen coordinates in physical pixels. The toolbar is placed 50
            // above the cursor, and X_Transform and Y_Transform are passed along with the
            // position.
            Cynenor_Common.Helper.Win32.GetCursorPos(ref cursor);
            System.Windows.Point position = new System.Windows.Point(cursor.X, cursor.Y);
            uc_Toolbar.ShowWin(position.X, position.Y - 50, X_Transform, Y_Transform);
        }

        private void Opt_ShowHiddenClick_Click(object sender, RoutedEventArgs e)
        {
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            // The hook is added here because the window's HwndSource exists only after its native
            // handle has been created.
            base.OnSourceInitialized(e);
            (PresentationSource.FromVisual(this) as HwndSource).AddHook(WndProc);
        }

        /// <summary>
        /// Receives every message sent to the main window. Only WM_COPYDATA is acted on.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            //WM_COPYDATA
            if (msg == 74)
            {
                try
                {
                    // The data pointer is read into COPYDATASTRUCT, whose lpData field holds the
                    // message text. Any failure reading or handling it goes to the catch below.
                    COPYDATASTRUCT copyData = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
                    string message = copyData.lpData;
                    if (message != "")
                    {
                        // Routing rules: text containing ZenroroCRMMessage is stored,
                        // comm=ExportImage is forwarded whole to the engine, the 3D view's
                        // "Event=..&Data=.." events and replies go to its panel, and anything else
                        // non-empty is shown as a warning.
                        if (message.Contains("ZenroroCRMMessage"))
                        {
                            ZenroroCRMMessage = message;
                        }
                        else if (message.GetLineVar("comm") == "ExportImage")
                        {
                            Panel_3D.SendCommand_Str(CommandSetting.ExportImage, message);
                        }
                        else if (message.StartsWith("Event="))
                        {
                            Scence_Set.panel_3D.Receive3DMessage(message);
                        }
                        else
                        {
                            quarovia.Popup.CXMessageBox popup = new quarovia.Popup.CXMessageBox(quarovia.Popup.BoxType.Warrning, message);
                            popup.ShowDialog();
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception, including one thrown by the routed handlers, is reported as a
                    // parsing error rather than passed on.
                    quarovia.MainMenuInfo.StyleHelper.ShowMessageBox_Error("解析返回数据错误");
                }
            }
            // handled is never set, so every message, WM_COPYDATA included, still goes on to
            // normal WPF processing.
            return IntPtr.Zero;
        }

        private void Opt_deletelinmotu_Click(object sender, RoutedEventArgs e)
        {
            // Removes the scene's background image and hides the background image toolbar with it.
            Scence_Set.m_sence.New_DeleteBackImg();
            win_showbackimgbar.Hide();
        }

        private void Win_insertimg_OnGetInserImgPath(string savepath)
        {
            // Inserts the image at the given path as the scene background, then shows the toolbar
            // that the delete button lives on.
            Scence_Set.m_sence.New_InsertBackImg(savepath);
            win_showbackimgbar.Show();
        }

        private void MainWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

    }
}
