/*
 * Handles main-window menu and toolbar clicks: exporting a floor-plan image, importing and
 * exporting cxp files, toggling 3D panel modes, opening management and trial dialogs, and listing
 * backup files that can be reopened. Most actions first close open popups with HiddenAllPop.
 * Commands reach the 3D view through Panel_3D.SendCommand_Str, usually with "1" to switch a mode
 * on and "0" to switch it off. Several handlers share the `_open_FileType` and
 * `Scence_Set.OptIs2D` state: loading a file sets them, and later actions check them to decide
 * what is allowed. The title window is reached only through the N_ wrapper methods.
 */
using GarraVia;
using BRIRIVIK;
using BRIRIVIK.Helper;
using Cynenor_Common;
using quarovia.ChildForm;
using CYNENOR_BaseService;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using ZdfFlatUI;
using quarovia.Popup;
using LorriVo.Model_App;
using BMS.Model;
using LorriVo.Model_3D;
using Newtonsoft.Json;
using System.IO;
using Microsoft.Win32;
using GraphEditorAPI;
using Newtonsoft.Json.Linq;
// using Dialog = quarovia.Popup.Dialog; // imports a type that no code here uses and no part holds
using quarovia.MainMenuInfo;

namespace quarovia
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {

        #region 二维进入三维

        //导出平面布局图
        private void Button_Click_43(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            // Two file types are turned away before any work is done. CXO_HuXing is refused
            // outright, and CXP_CFD is refused because, as its message says, that file has no 2D
            // data.
            if (_open_FileType == OpenFileType.CXO_HuXing)
            {
                System.Windows.Forms.MessageBox.Show("订单文件暂不支持户型文件");
                return;
            }

            if (_open_FileType == OpenFileType.CXP_CFD)
            {
                System.Windows.Forms.MessageBox.Show("此文件缺少二维数据不允许切换二维");
                return;
            }

            // When the scene is in 3D, the 3D panel's cxf data is loaded into the 2D scene first,
            // so the layout window sees the current content.
            if ((!Scence_Set.OptIs2D))
            {
                string cxfDataStr = Scence_Set.panel_3D.GetCxfData();
                Scence_Set.m_sence.New_LoadXMLString(cxfDataStr);
            }
            // The layout window opens modeless and owned by this window, so the title is set after
            // it is already showing.
            Win_HouseImage win_product = new Win_HouseImage(this);
            win_product.Owner = this;
            win_product.Show();
            N_SetTitle("导出平面布局图");
        }
        #endregion

        #region 加载CXP导出CXP

        //导入CXP
        private void import_cxpfile_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            N_SetTitle("导入cxp");
            // LoadCxpFile returns the chosen path; when it returns an empty path, nothing below
            // runs.
            string dirPath = _server.LoadCxpFile(exePath);
			if (dirPath != "")
            {
                // The extension is lower-cased before the check, so ".CXF" is treated the same as
                // ".cxf". A cxf file opens through New_OpenFile, and the 2D/3D styling follows
                // whether that open succeeded.
                if (System.IO.Path.GetExtension(dirPath).ToLower() == ".cxf")
                {
                    bool isOk = Scence_Set.New_OpenFile(dirPath, true);
                    SetStyleIs2DOr3D(isOk, true);
                }
                else
                {
                    // Any other file is forced into 3D before opening. A return code of 0 builds
                    // and draws the objects and marks the file as CXP_CFD, which later blocks
                    // Button_Click_43. A code of 1 marks it as CXO_3DWithHuXing. Any other code
                    // leaves `_open_FileType` unchanged.
                    Scence_Set.OptIs2D = false;
                    SetStyleIs2DOr3D(false, true);
                    int isOk = _server.OpenCFD_From_File(dirPath);
                    if (isOk == 0)
                    {
                        Scence_Set.m_sence.New_CreateObject();
                        Scence_Set.m_sence.draw();
                        _open_FileType = OpenFileType.CXP_CFD;
                    }
                    else if (isOk == 1)
                    {
                        _open_FileType = OpenFileType.CXO_3DWithHuXing;
                    }
                }
               
            }
        }

        //导出CXP
        private void outPut_cxpfile_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            N_SetTitle("导出cxp");
            _server.SaveCxpFile(exePath);
        }
        #endregion

        #region 左侧按钮事件
        /// <summary>
        /// 对象移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Checked events can fire while XAML sets IsChecked during initialization, so this
            // guard stops commands from being sent before the window has loaded.
            if (!this.IsLoaded)
            {
                return;
            }
            // One handler serves both checkMove and checkKuangX, telling them apart by control
            // Name. Checking sends "1" and unchecking sends "0" for the matching command.
            CheckBox cb = sender as CheckBox;
            if (cb.IsChecked == true)
            {
                if (cb.Name == "checkMove")
                {
                    Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.ZhongJianCeShi, "1");


                }
                else if (cb.Name == "checkKuangX")
                {
                    N_SetTitle("三维框选筛选");
                    Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.CK_FIND_WITH_3D, "1");
                }
            }
            else
            {
                // Unchecking either box hides the title, even though only the box-select option
                // sets one.
                N_SetTitle_Hidden();
                if (cb.Name == "checkMove")
                {
                    Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.ZhongJianCeShi, "0");
                }
                else if (cb.Name == "checkKuangX")
                {
                    Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.CK_FIND_WITH_3D, "0");
                }
            }
        }

        private void btnSceneDrill_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            FlatCheckBox cb = sender as FlatCheckBox;
            // In 2D the click is undone by flipping IsChecked back, so the box keeps its earlier
            // state, and the user is asked to switch to 3D.
            if (Scence_Set.OptIs2D)
            {
                cb.IsChecked = !cb.IsChecked;
                CXMessageBox cx = new CXMessageBox(BoxType.Warrning, "请切换至3D场景");
                cx.ShowDialog();
            }
            else
            {
                // Switching on sends the camera command and then the hole-view command, and
                // changes the mode text. Switching off sends only the hole-view "0", so the camera
                // setting and the mode text stay as they were.
                if (cb.IsChecked == true)
                {
                    N_SetTitle("场景孔位查看");
                    textqiehuanmoshi.Text = "下单模式";
                    Panel_3D.SendCommand_Str(EnumClass.CommandSetting.ZK9_CAMMERA, "1");
                    Panel_3D.SendCommand_Str(EnumClass.CommandSetting.CK_KongWeiChaKan, "1");
                }
                else
                {
                    Panel_3D.SendCommand_Str(EnumClass.CommandSetting.CK_KongWeiChaKan, "0");
                }
            }
        }
        #endregion
        #region 右侧按钮事件
        /// <summary>
        /// 背景颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_44(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            // The background-color command is sent with an empty argument.
            Panel_3D.SendCommand_Str(EnumClass.CommandSetting.BGColor, "");
        }
        /// <summary>
        /// 辅助测量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_45(object sender, RoutedEventArgs e)
        {
            // Unlike the background button, this handler does not call HiddenAllPop first.
            Panel_3D.SendCommand_Str(EnumClass.CommandSetting.FZCL, "");
        }


        #endregion

        #region N类函数

        /// <summary>
        /// 标题
        /// </summary>
        /// <param name="titleName"></param>
        public bool N_SetTitle(string titleName)
        {
            // Returns whatever Set_ShowData reports.
            return win_title.Set_ShowData(titleName);
        }
        public void N_SetTitle_Hidden()
        {
            win_title.ThisHidden();
        }

        /// <summary>
        /// This overload hides the title window, re-parents it to the given window so it shows over
        /// that window, and then sets the text. The result of Set_ShowData is discarded here.
        /// </summary>
        public void N_SetTitle(Window parent, string titleName)
        {
            win_title.ThisHidden();
            win_title.Owner = parent;
            win_title.Set_ShowData(titleName);
        }
        /// <summary>
        /// 删除标题缓存
        /// </summary>
        public void N_DeleteTitle()
        {
            win_title.DeleteCache();
        }
        //设置标题显示
        public void N_SetShowTitle(bool isshow)
        {
            win_title.SetShowTitle(isshow);
        }

        //获取标题是否显示
        public bool N_GetIsShowTitle()
        {
            return win_title.GetIsShowTitle();
        }

        #endregion

        #region 新增划分菜单

        /// <summary>
        /// 管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_46(object sender, RoutedEventArgs e)
        {
            // For one specific client name, a LoginVerify dialog must succeed once. Success sets
            // IsVerManger, so later clicks skip the check for the life of this window. Cancelling
            // returns without opening anything. Other clients open manger(0) directly, as a modal
            // dialog.
            if (AppSettingUser.ClientName == "PELNERIX" && IsVerManger == false)
            {
                LoginVerify loginVerify = new LoginVerify(0);
                loginVerify.ShowDialog();
                if (loginVerify.DialogResult != true)
                {
                    return;
                }
                else
                {
                    IsVerManger = true;
                }
            }
            manger win_manger = new manger(0);
            win_manger.ShowDialog();
        }

        /// <summary>
        /// 进销存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_47(object sender, RoutedEventArgs e)
        {
            // This uses the same gate as the management button but a separate flag,
            // IsVerManagement, so passing one check does not unlock the other dialog.
            if (AppSettingUser.ClientName == "PELNERIX" && IsVerManagement == false)
            {
                LoginVerify loginVerify = new LoginVerify(0);
                loginVerify.ShowDialog();
                if (loginVerify.DialogResult != true)
                {
                    return;
                }
                else
                {
                    IsVerManagement = true;
                }
            }
            global::MainMenuInfo.Management.Management win_manger = new global::MainMenuInfo.Management.Management();
            win_manger.ShowDialog();
        }

        /// <summary>
        /// 个人信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditManagerMan_Click(object sender, RoutedEventArgs e)
        {
            // Nothing opens unless CheckLock passes. One client name gets manger(2) and every
            // other gets manger(1); both open modeless and owned by this window.
            if (!CheckLock())
            {
                return;
            }
            if (AppSettingUser.ClientName == "ZENRORO")
            {
                manger man = new manger(2);
                man.Owner = this;
                man.Show();
                return;
            }
            manger mans = new manger(1);
            mans.Owner = this;
            mans.Show();
        }



        /// <summary>
        /// 显示线条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkMiaoBian_Click(object sender, RoutedEventArgs e)
        {
            // If the sender is not a CheckBox, or the box is unchecked, control falls through to
            // the "0" branch. Each branch writes the same value to FuncID_WireState, so the saved
            // setting matches the command that was sent.
            CheckBox cb = sender as CheckBox;
            if (cb != null)
            {
                if (cb.IsChecked == true)
                {
                    Panel_3D.SendCommand_Str(EnumClass.CommandSetting.XianTiao, "1");
                    ConfigXML.WriteConfigXMLData("FuncID_WireState", "1");
                    return;
                }
            }
            Panel_3D.SendCommand_Str(EnumClass.CommandSetting.XianTiao, "0");
            ConfigXML.WriteConfigXMLData("FuncID_WireState", "0");
        }
        #endregion
        #region 客户端点击试用

        /// <summary>
        /// 试用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdateInfo_Click_1(object sender, RoutedEventArgs e)
        {
            // The phone-binding check applies only when ProductLibrary is 1. A null or empty
            // TelPhone shows a notice and opens UserLogin(1). If that login succeeds, the trial
            // form opens with the trimmed bound number already filled in. Either way the method
            // returns, so the plain trial form below does not open afterward.
            if (AppSettingUser.ProductLibrary == 1)
            {
                //判断登录账户是否绑定手机号
                if (WebSetting.LoginResultData.TelPhone == "" || WebSetting.LoginResultData.TelPhone == null)
                {
                    CXMessageBox cx = new CXMessageBox(BoxType.Info, "您的账号暂未绑定手机号，请先绑定");
                    cx.ShowDialog();


                    global::MainMenuInfo.Management.UserLogin userlogin = new global::MainMenuInfo.Management.UserLogin(1);
                    userlogin.ShowDialog();
                    if (userlogin.DialogResult == true)
                    {
                        global::MainMenuInfo.Management.FreeTrial freeTrial = new global::MainMenuInfo.Management.FreeTrial();
                        freeTrial.textPhone.Text = userlogin.textBDNumber.Text.Trim();
                        freeTrial.ShowDialog();
                    }
                    return;
                }
            }
            global::MainMenuInfo.Management.FreeTrial f = new global::MainMenuInfo.Management.FreeTrial();
            f.ShowDialog();
        }
        #endregion
        #region 最近打开的文档
        /// <summary>
        /// This hover highlight, and the restore color below, are attached only to real backup
        /// entries, not to the placeholder.
        /// </summary>
        private void TextBlock_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as TextBlock).Background = new SolidColorBrush(Color.FromRgb(2, 140, 234));
        }

        private void TextBlock_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as TextBlock).Background = new SolidColorBrush(Color.FromRgb(68, 72, 81));
        }

        /// <summary>
        /// The file path travels in the TextBlock's ToolTip, which BackFileModel fills in. A null
        /// or empty ToolTip does nothing.
        /// </summary>
        private void TextBlock_MouseUp(object sender, MouseButtonEventArgs e)
        {
            HiddenAllPop();


            TextBlock t1 = (TextBlock)sender;
            if (t1.ToolTip != null)
            {
                string file = t1.ToolTip.ToString();
                if (file != "")
                {
                    // The file type is set to CXO_3DWithHuXing before opening. If the open fails,
                    // ComeTo3D on win_cut2dAnd3d is checked.
                    if (_open_FileType != OpenFileType.CXO_3DWithHuXing)
                    {
                        _open_FileType = OpenFileType.CXO_3DWithHuXing;
                    }
                    bool isOk = Scence_Set.New_OpenFile(file, true);
                    SetStyleIs2DOr3D(isOk, true);
                    if (!isOk)
                    {
                        win_cut2dAnd3d.ComeTo3D.IsChecked = true;
                    }
                }
            }
        }
        #endregion
        #region 备份记录
        /// <summary>
        /// 初始化备份菜单
        /// </summary>
        public void CreateBackFileEle()
        {
            //获取备份记录
            List<string> Ds_backFilePath = _server.GetBackFileName().Take(20).ToList();
            //依次删除历史版本的按钮
            stc_beifen.Children.Clear();
            // At most the first 20 backup paths were taken, and the panel was cleared first, so
            // calling this again replaces the list instead of adding to it. Each entry shows the
            // file name and keeps the full path as its ToolTip for TextBlock_MouseUp.
            if (Ds_backFilePath.Count > 0)
            {
                foreach (var item in Ds_backFilePath)
                {
                    string name = Path.GetFileName(item);
                    string backFile = item;
                    TextBlock textBlock = BackFileModel(name, backFile);
                    textBlock.MouseUp += TextBlock_MouseUp;
                    textBlock.MouseEnter += TextBlock_MouseEnter;
                    textBlock.MouseLeave += TextBlock_MouseLeave;
                    stc_beifen.Children.Add(textBlock);
                }
                return;
            }
            // With no backups, a single placeholder entry is added. It gets no event handlers, so
            // clicking it cannot try to open its text as a file.
            TextBlock text = BackFileModel("暂无备份文件", "暂无备份文件");
            stc_beifen.Children.Add(text);
        }
        /// <summary>
        /// 备份菜单样式
        /// </summary>
        /// <returns></returns>
        public TextBlock BackFileModel(string name, string title)
        {
            // The styling is fixed: white text, 18 units high. The title argument becomes the
            // ToolTip, which click handling reads back as the file path.
            return new TextBlock()
            {
                Height = 18,
                FontSize = 12,
                Padding = new Thickness(2, 0, 0, 0),
                Margin = new Thickness(5, 2, 2, 2),
                Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255)),
                ToolTip = title,
                Text = name
            };
        }
        #endregion

        #region 测试按钮
        /// <summary>
        /// Sends Test2 with "2"; the handler below sends it with "1".
        /// </summary>
        private void Button_Click_48(object sender, RoutedEventArgs e)
        {
            Panel_3D.SendCommand_Str(EnumClass.CommandSetting.Test2, "2");
        }

        private void Button_Click_49(object sender, RoutedEventArgs e)
        {
            Panel_3D.SendCommand_Str(EnumClass.CommandSetting.Test2, "1");
        }
        #endregion
    }
}
