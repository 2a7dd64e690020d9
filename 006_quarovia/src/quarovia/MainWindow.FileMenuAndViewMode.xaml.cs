/*
 * Handles the main window's file menu, window state, 2D/3D view switching, top-menu popups and
 * scene parameter callbacks. File actions (new, open, save, save-as) first check the open file
 * type held in _open_FileType, then hand off to Scence_Set and the save dialog win_showsavefile,
 * setting its IsXinJian or IsClose flag on the new and close paths. View switching goes through
 * SetTo2DOr3D, which asks Scence_Set to change mode and, if the switch succeeds, runs
 * SetStyleIs2DOr3D on the dispatcher to swap toolbars and enable or disable the 3D-only buttons.
 * After switching to a 3D view, the handlers send the seamless-mode and inner-frame-line settings
 * to Panel_3D from two checkboxes. Progress and parameter callbacks copy scene values into UI
 * controls, and some of them are queued on the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Media3D;
using Cynenor_Common;
using Cynenor_Common.EnumClass;
using Cynenor_Common.Helper;
using BRIRIVIK;
using BRIRIVIK.BackgroundImage;
using LorriVo;
using CADClassLibrary;
using BaseTools;
// using static MainMenuInfo.MyPics; // imports a type that no code here uses and no part holds
using MainMenuInfo.Management;
using MainMenuInfo;
using LorriVo._2DModel;
using LorriVo._3DModel;
using LogServer;
using BRIRIVIK.Helper;
using Cynenor_Common.EXML;
using LorriVo.XmlModel;
using GarraVia;
using WPF3D.Helper;
using LorriVo.VO;
using quarovia.Popup;
using BRIRIVIK.ListProcess;
using quarovia.ChildForm;
using GarraVia.K3D;
using BRIRIVIK.BuildObject;
using System.Windows.Forms;
using GarraVia.K3D.Build;
using BRIRIVIK.CutWall;
using quarovia.Page;
using CYNENOR_BaseService.Client;
using System.Windows.Markup;
using GarraVia.Object2D;
using CYNENOR_Cache;
using CYNENOR_BaseService;
using System.Windows.Threading;
using P3D.Model;

namespace quarovia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow:Window
    {
        #region 导出CAD
        /// <summary>
        /// 导出CAD数据并打开外部CAD程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_4(object sender, RoutedEventArgs e)
        {
            // Export is gated when ProductLibrary is 1. An account with no phone number is sent
            // through a message box and the UserLogin window, and the method then returns whatever
            // the login result is, so the export has to be started again.
            if (AppSettingUser.ProductLibrary == 1 && string.IsNullOrEmpty(WebSetting.LoginResultData.TelPhone))
            {
                quarovia.Popup.CXMessageBox cxMessage = new quarovia.Popup.CXMessageBox(quarovia.Popup.BoxType.Info, "您的账号暂未绑定手机号，请先绑定");
                cxMessage.ShowDialog();
                // UserLogin is constructed with 1. If that dialog succeeds but the account still
                // lacks Authorize3D, FreeTrial opens with the number typed in the login window
                // already filled in.
                UserLogin UserLogin = new UserLogin(1);
                UserLogin.ShowDialog();
                if (UserLogin.DialogResult == true && AppSettingUser.ProductLibrary == 1 && !WebSetting.LoginResultData.Authorize3D)
                {
                    quarovia.Popup.CXMessageBox cxMessage2 = new quarovia.Popup.CXMessageBox(quarovia.Popup.BoxType.Info, "普通用户无此权限，请申请成为正式用户。");
                    cxMessage2.ShowDialog();
                    FreeTrial FreeTrial = new FreeTrial();
                    FreeTrial.textPhone.Text = UserLogin.textBDNumber.Text.Trim();
                    FreeTrial.ShowDialog();
                }
                return;
            }
            // This second gate covers an account that has a phone number but lacks Authorize3D. It
            // shows the message and FreeTrial without a prefilled number, and nothing is exported.
            if (AppSettingUser.ProductLibrary == 1 && !WebSetting.LoginResultData.Authorize3D)
            {
                quarovia.Popup.CXMessageBox cxMessage = new quarovia.Popup.CXMessageBox(quarovia.Popup.BoxType.Info, "普通用户无此权限，请申请成为正式用户。");
                cxMessage.ShowDialog();
                FreeTrial FreeTrial = new FreeTrial();
                FreeTrial.ShowDialog();
                return;
            }
            // The defaults point to outacad.exe and the cadxml folder under WebSetting.exePath,
            // and the ini file can override the program path.
            string exeFile = WebSetting.exePath + "\\outacad.exe";
            string iniFile = WebSetting.exePath + "\\outcad.ini";
            string xmlDir = WebSetting.exePath + "\\cadxml";
            if (File.Exists(iniFile))
            {
                // Every key under AppPath is read and each one overwrites exeFile, so with several
                // keys the last one returned wins. The value is appended straight to exePath, so
                // "\CNC\x.exe" gives exePath + "\CNC\x.exe".
                foreach (string key in IniHelper.ReadKeys("AppPath", iniFile))
                {
                    exeFile = WebSetting.exePath + IniHelper.ReadIniData(iniFile, "AppPath", key, "");
                }
            }
            if (File.Exists(exeFile))
            {
                // The XML folder depends on whether the chosen path contains CNC, compared without
                // regard to case through upper-casing. If the program file does not exist, the
                // folder stays at the default cadxml, which has no trailing backslash.
                if (exeFile.ToUpperInvariant().Contains("CNC"))
                {
                    xmlDir = WebSetting.exePath + "\\CNC\\cadxml\\";
                }
                else
                {
                    xmlDir = WebSetting.exePath + "\\cadxml\\";
                }
            }
            if (!Directory.Exists(xmlDir))
            {
                Directory.CreateDirectory(xmlDir);
            }
            // The folder is created if missing and passed to DeleteDir before the export command
            // runs, so whatever DeleteDir removes cannot mix with the new outacad.xml.
            WPF3D.Helper.FileHelper.DeleteDir(xmlDir, false);
            // When xmlDir already ends in a backslash, this produces a doubled separator, for
            // example "...\cadxml\\outacad.xml".
            string xmlFile = xmlDir + "\\outacad.xml";
            // The export command gets the XML path first. ShellExecute then receives exeFile, that
            // same path and the CNC subfolder under exePath.
            Panel_3D.SendCommand_Str(CommandSetting.CX_导出CAD, xmlFile);
            ShellExecute(exeFile, xmlFile, WebSetting.exePath + "\\CNC\\");
        }
        #endregion

        #region 窗口状态
        private void btnNormal_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnMaximize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Maximized;
        }

        /// <summary>
        /// HiddenElementHost is called after minimizing, as the 2D switch also does.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
            HiddenElementHost();
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // If the window grows past the work area, it is set back to Normal and sized to
            // exactly the work area at 0,0. For example, on a 1920x1040 work area a 1920x1080
            // window becomes 1920x1040.
            if (this.ActualHeight > SystemParameters.WorkArea.Height || this.ActualWidth > SystemParameters.WorkArea.Width)
            {
                WindowState = WindowState.Normal;
                Left = 0;
                Top = 0;
                Rect workArea = SystemParameters.WorkArea;
                this.Width = workArea.Width;
                this.Height = workArea.Height;
            }
            // Position and size are read after any clamp, so every floating window below is placed
            // against the final frame.
            double left = Left;
            double top = Top;
            double width = this.ActualWidth;
            double height = this.ActualHeight;
            // H_OffSet centres win_cut2dAnd3d horizontally. With a 1600-wide window and a 200-wide
            // toolbar it is 800 - 100 = 700.
            win_cut2dAnd3d.H_OffSet = this.ActualWidth / 2 - win_cut2dAnd3d.Width / 2;
            win_cut2dAnd3d.SetLoction(left, top);
            win_draw2d.SetLoction(left, top);
            win_title.SetLoction(left, top);
            win_title.SetParent_WindthHeight(width, height);
            win_showbackimgbar.SetLoction(left, top);
            win_progress_LoadModel.SetLoction(left, top);
            win_progress_Load3D.SetLoction(left, top);
            win_rightmenuRight.Height = panel.ActualHeight;
            win_rightmenu.Height = panel.ActualHeight;
            // The new size is recorded in the shared App._MainStyle, and then the panels are laid
            // out again for its Loc_Type.
            App._MainStyle._mainwindSize = new MainWindowSize(left, top, width, height);
            ChangePanelLocal(App._MainStyle.Loc_Type);
        }

        private void Button_Close(object sender, RoutedEventArgs e)
        {
            // CloseSaveFile returns a code. For 1, ClearNotDown and FlushMemory run and the
            // current process is killed at once, so no later close handlers run. For 0, the save
            // path opens. Any other value leaves the window open.
            int s = Scence_Set.CloseSaveFile();
            if (s == 1)
            {
                SmartDownFile.ClearNotDown();
                MacAddressHelper.FlushMemory(Process.GetCurrentProcess().Handle);
                Process.GetCurrentProcess().Kill();
            }
            else if (s == 0)
            {
                // IsClose is set before N_BaoCun shows the dialog. N_BaoCun can return early
                // without showing it, and the flag is left set in that case.
                win_showsavefile.IsClose = true;
                N_BaoCun();
            }
        }
        #endregion

        #region 常规菜单
        /// <summary>
        /// 保存  保存文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void opt_baocun_Click(object sender, RoutedEventArgs e)
        {
            // Order files and files missing 2D data are refused here with their own messages
            // before N_BaoCun runs, and N_BaoCun checks the same two types again.
            if (_open_FileType == OpenFileType.IS方案订单)
            {
                System.Windows.Forms.MessageBox.Show("订单文件只能保存文件");
                return;
            }
            else if (_open_FileType == OpenFileType.IS缺少二维数据的方案)
            {
                System.Windows.Forms.MessageBox.Show("此文件缺少二维数据不允许切换二维");
                return;
            }
            N_BaoCun();
        }
        private void N_BaoCun()
        {
            // Popups are hidden first, even when one of the checks below stops the save.
            HiddenAllPop();
            if (_open_FileType == OpenFileType.IS方案订单)
            {
                System.Windows.Forms.MessageBox.Show("订单文件  请通过-保存文件-保存");
                return;
            }
            else if (_open_FileType == OpenFileType.IS缺少二维数据的方案)
            {
                System.Windows.Forms.MessageBox.Show("此文件缺少二维数据  请通过-保存文件-保存");
                return;
            }

            //保存之前检查，当前是否有内容
            if (!Scence_Set.m_sence.New_TestHaveWallOrGround())
            {
                System.Windows.MessageBox.Show("户型无内容，无法保存");
                return;
            }

            // The save dialog opens only if the connection check passes; save uses false here,
            // while save-as uses true. The dialog is prefilled with the current file name.
            if (ConnectionZenroroCRM(false))
            {
                N_SetTitle("保存方案");
                string n = Scence_Set.m_sence.N_OpenFileName;
                win_showsavefile.ShowThis(n);
            }
        }
        /// <summary>
        /// 新建
        /// </summary>
        public void N_XinJian()
        {
            // IsOpenOrder is cleared on every new-project path.
            IsOpenOrder = false;
            // For order files and files without 2D data, a new project is created at once without
            // calling New_OpenFile. Ask_SCDD is set and the view switches to 2D.
            if (_open_FileType == OpenFileType.IS方案订单 || _open_FileType == OpenFileType.IS缺少二维数据的方案)
            {
                _open_FileType = OpenFileType.Is普通;
                Scence_Set.CreateProgect(true);
                HiddenAllPop();


                Ask_SCDD = true;
                SetStyleIs2DOr3D(true);
                win_showsavefile.IsXinJian = false;

            }
            else
            {
                // New_OpenFile returns a code. For 2 nothing happens. For 0 the save dialog opens
                // with IsXinJian true. Any other value creates the project at once in 2D with
                // IsXinJian false.
                int s = Scence_Set.New_OpenFile(true);
                if (s != 2)
                {
                    if (s == 0)
                    {
                        win_showsavefile.IsXinJian = true;
                        string n = Scence_Set.m_sence.N_OpenFileName;
                        win_showsavefile.ShowThis(n);
                    }
                    else
                    {
                        _open_FileType = OpenFileType.Is普通;
                        Scence_Set.CreateProgect(true);
                        HiddenAllPop();


                        SetStyleIs2DOr3D(true);
                        win_showsavefile.IsXinJian = false;
                    }
                }
            }

        }

        private void opt_xinjian_Click(object sender, RoutedEventArgs e)
        {
            IsOpenOrder = false;

            N_XinJian();
        }
        #region 打开方案
        private void opt_dakai_Click(object sender, RoutedEventArgs e)
        {
            N_DaKaiFangAn();
        }

        /// <summary>
        /// 打开方案
        /// </summary>
        public void N_DaKaiFangAn()
        {
            IsOpenOrder = false;
            HiddenAllPop();
            // s starts at 1, so an order file skips New_OpenFile and goes straight to the open
            // dialog with an empty name.
            int s = 1;
            if (_open_FileType != OpenFileType.IS方案订单)
            {
                s = Scence_Set.New_OpenFile(true);
            }
            // Codes 1 and 3 show the dialog with an empty name. For 0, New_SaveFile(false, false)
            // runs first when a file path exists, and then the dialog shows the current name. Code
            // 2 and any other value do nothing.
            if (s == 1 || s == 3)
            {
                N_SetTitle("打开方案");
                win_showsavefile.ShowThis("");
            }
            else if (s == 0)
            {
                if (!string.IsNullOrWhiteSpace(Scence_Set.m_sence.New_OpenFilePath))
                {
                    Scence_Set.New_SaveFile(false, false);
                }
                string n = Scence_Set.m_sence.N_OpenFileName;
                win_showsavefile.ShowThis(n);
            }
        }
        #endregion
        #region 另存文件
        private void opt_lingcun_Click(object sender, RoutedEventArgs e)
        {
            N_LingCunWenJian();
        }

        /// <summary>
        /// 另存文件
        /// </summary>
        public void N_LingCunWenJian()
        {
            HiddenAllPop();
            // Order files and files without 2D data are saved through _server_3D.Save3DFile
            // instead of the scene's save-as.
            if (_open_FileType == OpenFileType.IS方案订单 || _open_FileType == OpenFileType.IS缺少二维数据的方案)
            {
                _server_3D.Save3DFile();
                return;
            }

            // Save-as passes true to the connection check and then calls New_SaveFile(false,
            // true), where N_DaKaiFangAn passes false, false.
            if (ConnectionZenroroCRM(true))
            {
                N_SetTitle("另存文件");
                Scence_Set.New_SaveFile(false, true);
            }
        }

        #endregion

        #region 保存文件
        /// <summary>
        /// This panel skips the file-type checks of opt_baocun_Click, and N_BaoCun repeats them
        /// with its own messages.
        /// </summary>
        private void StackPanel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            N_BaoCun();
        }
        #endregion

        #region 新建
        /// <summary>
        /// Same entry as the menu item, without its extra IsOpenOrder assignment; N_XinJian clears
        /// the flag itself.
        /// </summary>
        private void StackPanel_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            N_XinJian();
        }
        #endregion

        #region 另存为
        /// <summary>
        /// Same save-as path as the menu item.
        /// </summary>
        private void TextBlock_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            N_LingCunWenJian();
        }
        #endregion
        #endregion
        #region 切换2D和3D
        /// <summary>
        /// 显示方式隐藏或显示  相机设置
        /// </summary>
        /// <param name="show">为true  是2D    为false 是3D</param>
        public void XianShiFangShiHiddenOrShow(bool show)
        {
            // In 2D the 3D options are only hidden and still take layout space. In 3D the 2D
            // options are collapsed and free their space.
            if (show)
            {
                DownOpt_2D.Visibility = Visibility.Visible;
                DownOpt_3D.Visibility = Visibility.Hidden;
                panelMoshi.Visibility = Visibility.Hidden;
            }
            else
            {
                DownOpt_2D.Visibility = Visibility.Collapsed;
                DownOpt_3D.Visibility = Visibility.Visible;
                panelMoshi.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 设置2D  3D切换按钮
        /// </summary>
        /// <param name="ret"></param>
        public void SetStyleIs2DOr3D(bool ret, bool isCutFunction = true)
        {
            // Both branches close the 3D details window and uncheck the whole-selection box first.
            win_3DObjectDetails.Hide();
            checkZhengTiXuanZe.IsChecked = false;
            if (ret)
            {
                // In 2D, the 3D-only export, scene and settings buttons are collapsed. Several
                // right-menu buttons are disabled with a tooltip, and those tooltips are cleared
                // again in the 3D branch.
                win_cut2dAnd3d.ComeTo2D.IsChecked = true;
                XianShiFangShiHiddenOrShow(true);

               
                opt_baocunchangjin.Visibility = Visibility.Collapsed;
                btnExportRib.Visibility = Visibility.Collapsed;
                btnExportRib2.Visibility = Visibility.Collapsed;
                opt_OpenC3d.Visibility = Visibility.Collapsed;
                Opt_QuanJuSet.Visibility = Visibility.Collapsed;
             


                // The background-image bar reappears only when New_ShowInsertBackImg is set.
                if (Scence_Set.m_sence.New_ShowInsertBackImg)
                {
                    win_showbackimgbar.Show();
                }
                // SetShowFunction receives btnHuXing in 2D and btnDingZhi in 3D, and isCutFunction
                // is passed on unchanged.
                win_rightmenuRight.SetShowFunction(true, "btnHuXing", isCutFunction);
                HiddenElementHost();
                win_rightmenuRight.btnDingZhi.IsEnabled = false;
                win_rightmenuRight.btnDingZhi.ToolTip = "请在三维内使用";
                win_rightmenuRight.btnShouCang.IsEnabled = false;
                win_rightmenuRight.btnShouCang.ToolTip = "请在三维内使用";
                win_rightmenu.radioShareMenuShare.IsEnabled = false;
                win_rightmenu.radioShareMenuShare.ToolTip = "请在三维内使用";
                win_rightmenu.opt_ZhengTiFenGe.IsEnabled = false;
                win_rightmenu.opt_ZhengTiFenGe.ToolTip = "请在三维内使用";

            }
            else
            {
                // Leaving 2D hides the four 2D floating windows.
                win_selectpoint2D.HiddenThis();
                win_kuangxuantoolbar.HiddenThis();
                win_toolbar2d.HiddenThis();
                win_detail2d.HiddenThis();

                // The 3D radio is checked only while 2D is still checked, so another 3D option
                // that is already checked keeps its state.
                if (win_cut2dAnd3d.ComeTo2D.IsChecked == true)
                {
                    win_cut2dAnd3d.ComeTo3D.IsChecked = true;
                }
                opt_baocunchangjin.Visibility = Visibility.Visible;
                btnExportRib.Visibility = Visibility.Visible;
                btnExportRib2.Visibility = Visibility.Visible;
                opt_OpenC3d.Visibility = Visibility.Visible;
                Opt_QuanJuSet.Visibility = Visibility.Visible; 


                XianShiFangShiHiddenOrShow(false);

                win_rightmenuRight.SetShowFunction(false, "btnDingZhi", isCutFunction);
                win_rightmenuRight.btnDingZhi.IsEnabled = true;
                win_rightmenuRight.btnDingZhi.ToolTip = null;
                win_rightmenuRight.btnShouCang.IsEnabled = true;
                win_rightmenuRight.btnShouCang.ToolTip = null;
                win_rightmenu.radioShareMenuShare.IsEnabled = true;
                win_rightmenu.radioShareMenuShare.ToolTip = null;
                win_rightmenu.opt_ZhengTiFenGe.IsEnabled = true;
                win_rightmenu.opt_ZhengTiFenGe.ToolTip = null;
            }
        }

        /// <summary>
        /// 切换2D
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComeTo2D_Click(object sender, RoutedEventArgs e)
        {
            // While GetDownLoadState is true, the radio buttons are reset to the current mode and
            // nothing switches.
            if (Scence_Set.GetDownLoadState())
            {
                Set2D3DCheckStyle();
                return;
            }
          
            N_SetTitle_Hidden();
            // For order files and files without 2D data, the 3D radio is checked again, so the
            // buttons do not show a 2D state that never took effect.
            if (_open_FileType == OpenFileType.IS方案订单)
            {
                win_cut2dAnd3d.ComeTo3D.IsChecked = true;
                System.Windows.Forms.MessageBox.Show("订单文件不支持打开二维");
                return;
            }
            else if (_open_FileType == OpenFileType.IS缺少二维数据的方案)
            {
                win_cut2dAnd3d.ComeTo3D.IsChecked = true;
                System.Windows.Forms.MessageBox.Show("此文件缺少二维数据不允许切换二维");
                return;
            }
         
            // SetTo2DOr3D does nothing when the scene is already in 2D. HideShowModeButton(false)
            // and CheckIsLoad run either way.
            SetTo2DOr3D(true);
            HideShowModeButton(false);
            
            CheckIsLoad();
        }
        /// <summary>
        /// Brings the radio buttons back in line with Scence_Set.OptIs2D after a refused click.
        /// </summary>
        public void Set2D3DCheckStyle()
        {
            if (Scence_Set.OptIs2D)
            {
                win_cut2dAnd3d.ComeTo2D.IsChecked = true;
            }
            else
            {
                win_cut2dAnd3d.ComeTo3D.IsChecked = true;
            }
        }
        /// <summary>
        /// 切换3D
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComeTo3D_Click(object sender, RoutedEventArgs e)
        {
            if (Scence_Set.GetDownLoadState())
            {
                Set2D3DCheckStyle();
                return;
            }
         
            N_SetTitle_Hidden();
          
            // The 2D windows and popups are hidden before the switch is attempted.
            win_draw2d.Hide();
            win_showbackimgbar.Hide();


            HiddenAllPop();

            // SetTo2DOr3D(false) returns true only when Cut2DAnd3D reports 2D, that is, when the
            // switch to 3D did not take. In that case the 2D radio is checked again and no 3D
            // commands are sent. If the scene is already in 3D it returns false and the handler
            // continues.
            if (SetTo2DOr3D(false))
            {
                win_cut2dAnd3d.ComeTo2D.IsChecked = true;
                return;
            }
            HideShowModeButton(true);
            // The 3D command is followed by the two settings, each sent as "1" or "0", so the 3D
            // panel matches checkMove and checkKuangX.
            Panel_3D.SendCommand_Str(CommandSetting.CUT_三维, "");
            if (checkMove.IsChecked == true)
                Panel_3D.SendCommand_Str(CommandSetting.CUT_无缝模式设置, "1");
            else
                Panel_3D.SendCommand_Str(CommandSetting.CUT_无缝模式设置, "0");

            if (checkKuangX.IsChecked == true)
                Panel_3D.SendCommand_Str(CommandSetting.CUT_内框框线设置, "1");
            else
                Panel_3D.SendCommand_Str(CommandSetting.CUT_内框框线设置, "0");

            // Wall selection is cleared and CheckIsLoad runs last, as in the 2D handler.
            SetWallNotSelect();
            CheckIsLoad();
        }
        /// <summary>
        /// NK三维
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComeToNk3D_Click(object sender, RoutedEventArgs e)
        {
            if (Scence_Set.GetDownLoadState())
            {
                Set2D3DCheckStyle();
                return;
            }
            N_SetTitle_Hidden();
            // The scene leaves 2D only when it is in 2D; from a 3D view only the daldario3D
            // command and the settings are sent.
            if (Scence_Set.OptIs2D)
            {
                win_draw2d.Hide();
                win_showbackimgbar.Hide();

                HiddenAllPop();
                SetTo2DOr3D(false);
            }
            HideShowModeButton(true);
            Panel_3D.SendCommand_Str(CommandSetting.CX_daldario3D, "");
            if (checkMove.IsChecked == true)
                Panel_3D.SendCommand_Str(CommandSetting.CUT_无缝模式设置, "1");
            else
                Panel_3D.SendCommand_Str(CommandSetting.CUT_无缝模式设置, "0");

            if (checkKuangX.IsChecked == true)
                Panel_3D.SendCommand_Str(CommandSetting.CUT_内框框线设置, "1");
            else
                Panel_3D.SendCommand_Str(CommandSetting.CUT_内框框线设置, "0");

            SetWallNotSelect();
            CheckIsLoad();
        }
        #endregion
        private void Btn_Mode_Click(object sender, RoutedEventArgs e)
        {
            // The ini file is read whole with the system default encoding to find its last section
            // name, which is the text between the last '[' and the last ']'.
            string allStr = File.ReadAllText(WebSetting.exePath + "\\quarovia.ini", Encoding.Default);
            // For content "[A]\r\nx=1\r\n[B]\r\nDefaultMode=..." both indexes fall around B, so
            // the section is "B".
            int index = allStr.LastIndexOf("[");
            int last = allStr.LastIndexOf("]");
            // DefaultMode is written as the opposite of the label's current text. Any label text
            // other than the first mode string maps to that first string.
            IniHelper.WritePrivateProfileString(allStr.Substring(index + 1, last - index - 1), "DefaultMode", Mode.Text.ToString() == "默认下单模式" ? "默认效果模式" : "默认下单模式", WebSetting.exePath + "\\quarovia.ini");
            // The label is toggled the same way afterwards, so the ini file and the label hold the
            // same value.
            Mode.Text = Mode.Text.ToString() == "默认下单模式" ? "默认效果模式" : "默认下单模式";

        }
        /// <summary>
        /// 转换2D和3D
        /// </summary>
        /// <param name="is2d">是转成2D</param>
        /// <returns>是否成功转换</returns>
        public bool SetTo2DOr3D(bool is2d)
        {
            // Returns false without doing any work when the scene is already in the requested
            // mode.
            if (Scence_Set.OptIs2D == is2d)
            {
                return false;
            }

            // The result of Cut2DAnd3D is compared with is2d. If they differ, the UI is left alone
            // and that result is returned; for example, asking for 3D and getting true returns
            // true.
            bool ret = Scence_Set.Cut2DAnd3D(is2d);

            if (ret != is2d)
            {
                return ret;
            }
            // Invoke with ApplicationIdle blocks until the dispatcher reaches idle priority and
            // runs the restyle and win_kefuonline.ThisHidden. The method then returns is2d.
            this.Dispatcher.Invoke(new Action(() => { SetStyleIs2DOr3D(ret); win_kefuonline.ThisHidden(); }), DispatcherPriority.ApplicationIdle);

            return ret;
        }
        #region 参数值改变触发的事件
        private void N_Paramets_OnSetCatchWall()
        {
            // Copies the scene's N_GetCatchWall value into the catchWall checkbox.
            catchWall.IsChecked = Scence_Set.m_sence.N_GetCatchWall();
        }
        private void _server_2D_OnShow2DToolBarOpt(bool show, int x, int y, List<ToolBar2DOpt_Enum> opts, string optName)
        {
            // These three 2D callbacks pass the raw x and y on to their floating window together
            // with X_Transform and Y_Transform.
            win_toolbar2d.ShowThis(show, x, y, X_Transform, Y_Transform, opts, optName);
        }
        private void _server_2D_OnShowKuangXuanOpt(bool show, int x, int y)
        {
            win_kuangxuantoolbar.ShowThis(show, x, y, X_Transform, Y_Transform);
        }
        private void _server_2D_OnShowUpPoint(bool show, PointDetails_Model model)
        {
            win_selectpoint2D.ShowThis(show, model, X_Transform, Y_Transform);
        }

        public void Panel_3D_OnProgressBar_Load3D_End(int count, string BiaoTi)
        {
            // The 3D-load progress callbacks are queued with BeginInvoke, so they can be raised
            // from a non-UI thread without blocking the sender.
            this.Dispatcher.BeginInvoke(new Action<int, string>(win_progress_Load3D.HiddenThis), count, BiaoTi);
        }
        public void Panel_3D_OnProgressBar_Load3D_Next(int count, string BiaoTi)
        {
            this.Dispatcher.BeginInvoke(new Action<int, string>(win_progress_Load3D.SetJinDu), count, BiaoTi);
        }
        private void Scence_Set_OnProgressBar_Load3DFirst(int count, string BiaoTi)
        {
            this.Dispatcher.BeginInvoke(new Action<int, string>(win_progress_Load3D.ShowThis), count, BiaoTi);
        }
        private void Scence_Set_OnProgressBar_LodaModel_Next(int count)
        {
            // The count argument is not used, and every call passes 1 to SetDownCount.
            this.Dispatcher.BeginInvoke(new Action<int>(win_progress_LoadModel.SetDownCount), 1);
        }
        private void Scence_Set_OnProgressBar_LoadModel_First(int count, string biaoti)
        {
            // Unlike the other progress callbacks, this one calls the window directly without the
            // dispatcher, so it has to be raised on the UI thread.
            win_progress_LoadModel.SetAllCount(count,biaoti);
        }

        private void N_Paramets_OnSetFileName()
        {
            // A file-name change also resets RemobeDarkAndBright on each of the two render setting
            // windows that exists.
            Obj_HouseName.Text = Scence_Set.m_sence.N_Paramets.N_FileName.ToString();

            if (settingCx != null)
            {
                settingCx.RemobeDarkAndBright = false;
            }
            if (zenroroRenderSetting != null)
            {
                zenroroRenderSetting.RemobeDarkAndBright = false;
            }

        }

        private void N_Paramets_OnSetDrawTP()
        {
            // Skipped until win_draw2d is loaded. An N_DrawTP of 0 checks zhongzhou, and any other
            // value checks neiqiang.
            if (win_draw2d.IsLoaded)
                if (Scence_Set.m_sence.N_Paramets.N_DrawTP == 0)
                    win_draw2d.zhongzhou.IsChecked = true;
                else
                    win_draw2d.neiqiang.IsChecked = true;
        }

        private void N_Paramets_OnWallThickness()
        {
            // Also skipped before win_draw2d is loaded, so a thickness set earlier is not written
            // there by this handler.
            if (win_draw2d.IsLoaded)
                win_draw2d.obj_qianghou.Text = Scence_Set.m_sence.N_Paramets.N_WallThickness.ToString();
        }

        private void N_Paramets_OnSetWallHeight()
        {
            house_height.Text = Scence_Set.m_sence.N_Paramets.N_WallHeight.ToString();
        }

        private void N_Paramets_OnSetHouseArea()
        {
            house_area.Text = Scence_Set.m_sence.N_Paramets.N_HouseArea.ToString();
        }
        private void N_Paramets_OnIsDrawWall()
        {

            // N_IsDrawWall decides whether the 2D draw window is shown.
            bool show = Scence_Set.m_sence.N_Paramets.N_IsDrawWall;
            Show_WinDraw2D(show);
        }

        #endregion
        private void Button_Click_11(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            pop_topMenuHelp.IsOpen = true;
        }
        private void panelDingZhiD_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            win_rightmenu.panelDingZhiD.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// 云发布菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnYunfabu_Click(object sender, RoutedEventArgs e)
        {
            CheckIsLoad();
            pop_topMenuFile.IsOpen = true;
            // The file popup's vertical offset is half the file-option panel's height plus 24, so
            // a height of 100 gives 74.
            pop_topMenuFile.VerticalOffset = stp_fileOpt.ActualHeight / 2 + 24;
            CreateBackFileEle();
        }

        private void Button_Click_5(object sender, RoutedEventArgs e)
        {
            CheckIsLoad();
            pop_topMenuPic.IsOpen = true;
        }

        private void Button_Click_6(object sender, RoutedEventArgs e)
        {
            CheckIsLoad();
            pop_topMenuRender.IsOpen = true;
        }

        private void Button_Click_7(object sender, RoutedEventArgs e)
        {
            CheckIsLoad();
            // The ZENRORO client gets a different handler for this button instead of the price
            // menu.
            if (AppSettingUser.ClientName == "ZENRORO")
            {
                Button_Click_2(sender, e);
            }
            else
            {
                // Visible items in the price popup are counted to place it at 25 + 25*ct/2 using
                // integer arithmetic, so 3 items give 25 + 75/2 = 25 + 37 = 62.
                int ct = 0;
                UIElementCollection uiElementCollection = pop_topMenuPrice_stack.Children;
                for (int i = 0; i < uiElementCollection.Count; i++)
                {
                    Visibility visibility = uiElementCollection[i].Visibility;
                    if (visibility == Visibility.Visible)
                    {
                        ct++;
                    }
                }
                pop_topMenuPrice.VerticalOffset = 25 + 25 * ct / 2;
                pop_topMenuPrice.IsOpen = true;

            }

        }

        private void Button_Click_8(object sender, RoutedEventArgs e)
        {
            // The ZENRORO client is routed elsewhere before the load check and the permission
            // checks below, so those run only for other clients.
            if (AppSettingUser.ClientName == "ZENRORO")
            {
                Button_Click_3(sender, e);
            }
            else
            {
                CheckIsLoad();
                // These are the same two permission gates as in the CAD export, and here they
                // guard the order popup.
                if (AppSettingUser.ProductLibrary == 1 && string.IsNullOrEmpty(WebSetting.LoginResultData.TelPhone))
                {
                    quarovia.Popup.CXMessageBox cxMessage = new quarovia.Popup.CXMessageBox(quarovia.Popup.BoxType.Info, "您的账号暂未绑定手机号，请先绑定");
                    cxMessage.ShowDialog();
                    UserLogin UserLogin = new UserLogin(1);
                    UserLogin.ShowDialog();
                    if (UserLogin.DialogResult == true && AppSettingUser.ProductLibrary == 1 && !WebSetting.LoginResultData.Authorize3D)
                    {
                        quarovia.Popup.CXMessageBox cxMessage2 = new quarovia.Popup.CXMessageBox(quarovia.Popup.BoxType.Info, "普通用户无此权限，请申请成为正式用户。");
                        cxMessage2.ShowDialog();
                        FreeTrial FreeTrial = new FreeTrial();
                        FreeTrial.textPhone.Text = UserLogin.textBDNumber.Text.Trim();
                        FreeTrial.ShowDialog();
                    }
                    return;
                }
                if (AppSettingUser.ProductLibrary == 1 && !WebSetting.LoginResultData.Authorize3D)
                {
                    quarovia.Popup.CXMessageBox cxMessage = new quarovia.Popup.CXMessageBox(quarovia.Popup.BoxType.Info, "普通用户无此权限，请申请成为正式用户。");
                    cxMessage.ShowDialog();
                    FreeTrial FreeTrial = new FreeTrial();
                    FreeTrial.ShowDialog();
                    return;
                }
                int ct = 0;
                UIElementCollection uiElementCollection = pop_topMenuToOrder_stack.Children;
                for (int i = 0; i < uiElementCollection.Count; i++)
                {
                    Visibility visibility = uiElementCollection[i].Visibility;
                    if (visibility == Visibility.Visible)
                    {
                        ct++;
                    }
                }
                // Uses the same offset rule as the price popup, so 4 visible items give 25 + 100/2
                // = 75.
                pop_topMenuToOrder.VerticalOffset = 25 + 25 * ct / 2;
                pop_topMenuToOrder.IsOpen = true;

            }
        }
        private void Button_Click_9(object sender, RoutedEventArgs e)
        {
            CheckIsLoad();
            int ct = 0;
            UIElementCollection uiElementCollection = pop_topMenuProduct_stack.Children;
            for (int i = 0; i < uiElementCollection.Count; i++)
            {
                Visibility visibility = uiElementCollection[i].Visibility;
                if (visibility == Visibility.Visible)
                {
                    ct++;
                }
            }
            // The base is 18 instead of 25, so 2 visible items give 18 + 50/2 = 43.
            pop_topMenuProduct.VerticalOffset = 18 + 25 * ct / 2;

            pop_topMenuProduct.IsOpen = true;
        }

        private void BtnYunfabu_LostFocus(object sender, RoutedEventArgs e)
        {
            // Each LostFocus handler closes its popup unless the pointer is over it, so moving
            // from the button into the popup keeps the popup open.
            if (pop_topMenuFile.IsMouseOver == false)
                pop_topMenuFile.IsOpen = false;
        }
        private void Button_LostFocus(object sender, RoutedEventArgs e)
        {
            if (pop_topMenuPic.IsMouseOver == false)
                pop_topMenuPic.IsOpen = false;
        }
        private void Button_LostFocus_1(object sender, RoutedEventArgs e)
        {
            if (pop_topMenuRender.IsMouseOver == false)
                pop_topMenuRender.IsOpen = false;
        }
        private void Button_LostFocus_2(object sender, RoutedEventArgs e)
        {
            if (pop_topMenuPrice.IsMouseOver == false)
                pop_topMenuPrice.IsOpen = false;
        }

        private void Button_LostFocus_3(object sender, RoutedEventArgs e)
        {
            if (pop_topMenuToOrder.IsMouseOver == false)
                pop_topMenuToOrder.IsOpen = false;
        }

        private void Button_LostFocus_4(object sender, RoutedEventArgs e)
        {
            if (pop_topMenuProduct.IsMouseOver == false)
                pop_topMenuProduct.IsOpen = false;
        }
        /// <summary>
        /// 显示方式菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnXianSiFangShi_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            // The offset comes from panel.ActualHeight, so a 600-high panel gives 300 - 43 = 257.
            XianShiFangShi.VerticalOffset = panel.ActualHeight / 2 - 43;
            XianShiFangShi.IsOpen = true;
        }

        private void BtnXianSiFangShi_LostFocus(object sender, RoutedEventArgs e)
        {
            if (XianShiFangShi.IsMouseOver == false)
                XianShiFangShi.IsOpen = false;
        }

        private void BtnShiTuQieHuan_Click(object sender, RoutedEventArgs e)
        {
            // Sends the view-switch command directly, and the ShiTuQieHuan popup is closed by its
            // LostFocus handler.
            Panel_3D.SendCommand_Str(CommandSetting.SCENE_切换视角, "");
        }

        private void BtnShiTuQieHuan_LostFocus(object sender, RoutedEventArgs e)
        {
            if (ShiTuQieHuan.IsMouseOver == false)
                ShiTuQieHuan.IsOpen = false;
        }

        private void pop_topMenuEdit_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (pop_topMenuEdit.IsMouseOver == false)
                pop_topMenuEdit.IsOpen = false;
        }
        private void BtnXianShiYingCang_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            N_SetTitle("显示隐藏");




            // Places the popup 10 above the vertical centre of the panel, so a 600 panel and a 300
            // popup give 300 - 150 - 10 = 140. The horizontal offset is fixed at 310.
            XianShiYingCang.VerticalOffset = panel.ActualHeight / 2 - XianShiYingCang.Height / 2 - 10;
            XianShiYingCang.HorizontalOffset = 310;
            XianShiYingCang.IsOpen = true;
        }

        private void BtnXianShiYingCang_LostFocus(object sender, RoutedEventArgs e)
        {
            if (XianShiYingCang.IsMouseOver == false)
                XianShiYingCang.IsOpen = false;
        }

        private void Button_LostFocus_5(object sender, RoutedEventArgs e)
        {
            if (pop_topMenuSet.IsMouseOver == false)
                pop_topMenuSet.IsOpen = false;
        }

        private void Button_Click_10(object sender, RoutedEventArgs e)
        {
            // CheckIsLoad runs before HiddenAllPop, and then the settings popup opens.
            CheckIsLoad();
            HiddenAllPop();
            pop_topMenuSet.IsOpen = true;

        }

        private void Window_FocusableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
        }
    }
}
