/*
 * Turns toolbar buttons, checkboxes and popup menus of the main window into string commands for
 * the 3D panel through Panel_3D.SendCommand_Str, usually after closing the popup that held the
 * control. Some handlers check Scence_Set.getDesignMode() or Scence_Set.OptIs2D first, and they
 * either skip the 3D command or show a warning. Visibility checkboxes are matched by control Name
 * to paired Show/Hide command arguments, and BtnShowAll_Click checks all of them again. File
 * handling covers importing a background image, opening .cfd files and importing zipped orders,
 * which are unpacked into a tempzip folder under exePath and then opened as .cxf or .cx3d. The
 * type of the opened file is kept in _open_FileType, and opt_baocunchangjin_Click reads it to
 * refuse save-all. Parameter values go from _server_2D into a dialog and are written back only
 * when the dialog is confirmed, while the walk-view and snap toggles are also stored through
 * ConfigXML.
 */
using WELBENOR;
using CYNENOR_BaseService;
using GarraVia;
using quarovia.MainMenuInfo;
using Cynenor_Common;
using Cynenor_Common.EnumClass;
using Cynenor_Common.Helper;
using BririVik.Helper;
using LorriVo._2DModel;
using quarovia.Popup;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GarviMex.Operation3D;

namespace quarovia
{

    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 产品展示按钮事件

        /// <summary>
        /// 查看钻孔
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnShowDrill_Click(object sender, RoutedEventArgs e)
        {
            // The product popup closes in both branches, so the warning box also appears with the
            // menu already shut. The drill command is sent only when getDesignMode() returns 1,
            // and any other value shows the warning instead.
            pop_topMenuProduct.IsOpen = false;
            if (Scence_Set.getDesignMode() == 1)//如果在3d状态下
            {
                Panel_3D.SendCommand_Str(CommandSetting.选中柜类钻孔, "");
            }
            else
            {
                CXMessageBox cXMessageBox = new CXMessageBox(BoxType.Warrning, "请先切换到三维状态。");
                cXMessageBox.ShowDialog();
            }
        }
        /// <summary>
        /// 查看坐标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnViewAxis_Click(object sender, RoutedEventArgs e)
        {
            // Each of the four view handlers closes the view-switch popup and sends its command
            // with an empty argument. Unlike BtnShowDrill_Click and BtnSetLight_Click, these
            // handlers do not check the design mode.
            ShiTuQieHuan.IsOpen = false;
            Panel_3D.SendCommand_Str(CommandSetting.系统设置_查看坐标, "");
        }

        /// <summary>
        /// 查看视角
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnViewCamera_Click(object sender, RoutedEventArgs e)
        {
            ShiTuQieHuan.IsOpen = false;
            Panel_3D.SendCommand_Str(CommandSetting.系统设置_查看视角, "");
        }

        /// <summary>
        /// 顶部视角
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnViewTop_Click(object sender, RoutedEventArgs e)
        {
            ShiTuQieHuan.IsOpen = false;
            Panel_3D.SendCommand_Str(CommandSetting.系统设置_顶部视角, "");
        }

        /// <summary>
        /// 保存视角
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnViewSave_Click(object sender, RoutedEventArgs e)
        {
            ShiTuQieHuan.IsOpen = false;
            Panel_3D.SendCommand_Str(CommandSetting.保存视角, "");
        }
        /// <summary>
        /// 显示全部按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnShowAll_Click(object sender, RoutedEventArgs e)
        {
            // Sends "2" on the same command that the checkbox handlers use with named Show/Hide
            // arguments, then checks every visibility box. WPF raises Checked only on a change
            // from unchecked, so boxes that are already checked cause no further command here.
            Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "2");
            checkpeishi.IsChecked = true;
            checkmen.IsChecked = true;
            checkchouti.IsChecked = true;
            checkyiui.IsChecked = true;
            checkchugui.IsChecked = true;
            checkmumen.IsChecked = true;
            checkgongchengchugui.IsChecked = true;
            checkchengpin.IsChecked = true;
            checkchuanglian.IsChecked = true;
            checkqiangmian.IsChecked = true;
            checkdiaoding.IsChecked = true;
        }
        /// <summary>
        /// 环境光设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSetLight_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same 3D-mode gate as BtnShowDrill_Click, but closes the settings popup
            // instead of the product popup.
            pop_topMenuSet.IsOpen = false;
            if (Scence_Set.getDesignMode() == 1)//如果在3d状态下
            {
                Panel_3D.SendCommand_Str(CommandSetting.环境光设置, "");
            }
            else
            {
                CXMessageBox cXMessageBox = new CXMessageBox(BoxType.Warrning, "请先切换到三维状态。");
                cXMessageBox.ShowDialog();
            }
        }
        #endregion
        #region 点击错误判断背景图不能导入
        /// <summary>
        /// 导入户型图
        /// </summary>
        public void ShowInserBackImg()
        {
            // Only .jpg and .png files are listed. Cancelling leaves the scene as it was. On OK
            // the path goes to New_InsertBackImg, and then the background-image toolbar window is
            // shown.
            System.Windows.Forms.OpenFileDialog _open = new System.Windows.Forms.OpenFileDialog
            {
                Filter = "图片 | *.jpg; *.png;",
                Title = "选择导入户型图的文件"
            };
            if (_open.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string filePath = _open.FileName;
                Scence_Set.m_sence.New_InsertBackImg(filePath);

                win_showbackimgbar.Show();


            }
        }

        #endregion

        /// <summary>
        /// 显示所有锚定，用于获取三维坐标之后显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_15(object sender, RoutedEventArgs e)
        {
            // Anchors use one command for both states: "1" shows them here and "0" hides them in
            // Button_Click_16.
            Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有锚定, "1");
        }

        /// <summary>
        /// 隐藏所有锚定，用于获取三维坐标之后隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_16(object sender, RoutedEventArgs e)
        {
            Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有锚定, "0");
        }

        /// <summary>
        /// 选中有问题的橱柜
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_17(object sender, RoutedEventArgs e)
        {
            // Sent with an empty argument, so the handler itself chooses no particular cabinet.
            Panel_3D.SendCommand_Str(CommandSetting.设计器状态下选中错误的橱柜, "");
        }

        #region 所有配件灯光勾选显示事件
        /// <summary>
        /// 灯光checkbox改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkpeishi_Checked(object sender, RoutedEventArgs e)
        {
            // The IsLoaded guard stops boxes that start out checked from sending Show commands
            // while the window is still loading.
            if (this.IsLoaded)
            {
                // The switch keys on the control's Name, so a box renamed in XAML falls through
                // with no command. A sender that is not a CheckBox makes `as` return null and the
                // Name access throws. Each case sends the Show argument that pairs with the Hide
                // argument in checkpeishi_Unchecked.
                string tag = (sender as CheckBox).Name;
                switch (tag)
                {
                    case "checkpeishi"://配饰
                        Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllAccShow");
                        break;
                    case "checkmen"://门
                        Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllDoorShow");
                        break;
                    case "checkchouti"://抽屉
                        Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllDrawerShow");
                        break;
                    case "checkyiui"://衣帽柜
                        Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllCabRobeShow");
                        break;
                    case "checkchugui"://橱柜
                        Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllCabCupShow");
                        break;
                    case "checkmumen"://木门
                        Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllCabWDoorShow");
                        break;
                    case "checkgongchengchugui"://工程橱柜
                        Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllCabProjCupShow");
                        break;
                    case "checkchengpin"://成品
                        Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllCabFixedShow");
                        break;
                    case "checkchuanglian"://窗帘
                        Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllCabCurtainShow");
                        break;
                    case "checkqiangmian"://墙面
                        // Walls use their own command with "1" or "0" rather than a Show/Hide
                        // string on the shared command.
                        Panel_3D.SendCommand_Str(CommandSetting.代码控制墙面是否显示, "1");
                        break;
                    case "checkdiaoding"://吊顶
                        Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllCeilingShow");
                        break;

                }
            }
        }
        /// <summary>
        /// 选择墙面时取消选择墙面显示
        /// </summary>
        public void SetWallNotSelect()
        {
            // Unchecking a box that is checked raises Unchecked, so this call also makes
            // checkpeishi_Unchecked send the wall command with "0".
            checkqiangmian.IsChecked = false;
        }
        /// <summary>
        /// 取消灯光checkbox改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkpeishi_Unchecked(object sender, RoutedEventArgs e)
        {
            // Mirrors checkpeishi_Checked with the same names, the matching Hide arguments and "0"
            // for the wall command. Names that are not listed send nothing.
            string tag = (sender as CheckBox).Name;
            switch (tag)
            {
                case "checkpeishi"://配饰
                    Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllAccHide");
                    break;
                case "checkmen"://门
                    Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllDoorHide");
                    break;
                case "checkchouti"://抽屉
                    Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllDrawerHide");
                    break;
                case "checkyiui"://衣帽柜
                    Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllCabRobeHide");
                    break;
                case "checkchugui"://橱柜
                    Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllCabCupHide");
                    break;
                case "checkmumen"://木门
                    Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllCabWDoorHide");
                    break;
                case "checkgongchengchugui"://工程橱柜
                    Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllCabProjCupHide");
                    break;
                case "checkchengpin"://成品
                    Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllCabFixedHide");
                    break;
                case "checkchuanglian"://窗帘
                    Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllCabCurtainHide");
                    break;
                case "checkqiangmian"://墙面
                    Panel_3D.SendCommand_Str(CommandSetting.代码控制墙面是否显示, "0");
                    break;
                case "checkdiaoding"://吊顶
                    Panel_3D.SendCommand_Str(CommandSetting.代码控制显示所有诱导照明, "AllCeilingHide");
                    break;

            }
        }
        #endregion

        private void Button_LostFocus_6(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 参数设置弹窗
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_CanShuSheZhi(object sender, RoutedEventArgs e)
        {
            // The settings popup is closed first. The effect/order mode command is then sent every
            // time this dialog opens, before the dialog is shown.
            pop_topMenuSet.IsOpen = false;
            //参数设置
            string cfgText = File.ReadAllText(WebSetting.exePath + "\\quarovia.ini", Encoding.Default);
            // The user section is the text between the last '[' and the last ']' in quarovia.ini,
            // which is the final section header in the file. For example, a file whose last header
            // is "[u1]" gives USER "u1".
            int StreamWidthStart = cfgText.LastIndexOf("[");
            int StreamWidthEnd = cfgText.LastIndexOf("]");
            string USER = cfgText.Substring(StreamWidthStart + 1, StreamWidthEnd - StreamWidthStart - 1);
            // DefaultMode is read with an empty default and tested with Contains. A value
            // containing "效果" sends "0" and sets ModeSwitch true, and a value containing "下单"
            // sends "1" and sets it false. An empty or unrecognised value is rewritten to "默认效果模式"
            // and falls back to "0".
            string defauleMode = IniHelper.ReadIniData(WebSetting.exePath + "\\quarovia.ini", USER, "DefaultMode",""); //指定区段	
            if (defauleMode.Contains("效果"))
            {
                Panel_3D.SendCommand_Str(CommandSetting.切换效果图与下单图, "0");
                ModeSwitch = true;
            }
            else if (defauleMode.Contains("下单"))
            {
                Panel_3D.SendCommand_Str(CommandSetting.切换效果图与下单图, "1");
                ModeSwitch = false;
            }
            else
            {
                IniHelper.WritePrivateProfileString(USER, "DefaultMode", "默认效果模式", WebSetting.exePath + "\\quarovia.ini");
                Panel_3D.SendCommand_Str(CommandSetting.切换效果图与下单图, "0");//默认切换到效果图状态
                ModeSwitch = true;
            }
            // The dialog starts from the current values of _server_2D, and ModeState takes the
            // ModeSwitch value worked out just above.
            var parameterdata = _server_2D.Get_Parameters();

            Set_Parameters win_set = new Set_Parameters
            {
                N_SkbHeight = parameterdata.N_SkbHeight,
                N_WallThickness = parameterdata.N_WallThickness,
                N_WallHeight = parameterdata.N_WallHeight,
                N_DrawTP = parameterdata.N_DrawTP,
                N_HouseName = parameterdata.N_HouseName,
                N_AutoSaveTime = parameterdata.N_AutoSaveTime,
                N_AutoSave = parameterdata.N_AutoSave,
                ModeState = ModeSwitch
            };
            win_set.Owner = this;

            // ShowDialog blocks until the window closes. Only when Enter is set are the seven
            // values copied back and pushed through Set_Parameters. ModeState is not read back
            // here, and cancelling leaves the parameters unchanged.
            win_set.ShowDialog();
            if (win_set.Enter)
            {
                parameterdata.N_SkbHeight = win_set.N_SkbHeight;
                parameterdata.N_WallThickness = win_set.N_WallThickness;
                parameterdata.N_WallHeight = win_set.N_WallHeight;
                parameterdata.N_DrawTP = win_set.N_DrawTP;
                parameterdata.N_HouseName = win_set.N_HouseName;
                parameterdata.N_AutoSave = win_set.N_AutoSave;
                parameterdata.N_AutoSaveTime = win_set.N_AutoSaveTime;
                _server_2D.Set_Parameters(parameterdata);

                // The foot height also goes to the 3D server, but only outside 2D mode. The 2D
                // side always receives it through Set_Parameters above.
                if (!Scence_Set.OptIs2D)
                {
                    _server_3D.SetFootHeight(win_set.N_SkbHeight);
                }
            }
        }


        #region 通过判断是否鼠标在弹窗依然范围之外关闭pop弹窗



        /// <summary>
        /// Closes every top-menu and toolbar popup. Handlers such as btnEditSet_Click call it
        /// before opening their own popup or starting an action, so menus left open from earlier
        /// clicks are shut.
        /// </summary>
        public void HiddenAllPop()
        {
            this.pop_topMenuFile.IsOpen = false;
            this.pop_topMenuPic.IsOpen = false;
            this.pop_topMenuPrice.IsOpen = false;
            this.pop_topMenuProduct.IsOpen = false;
            this.pop_topMenuRender.IsOpen = false;
            this.pop_topMenuSet.IsOpen = false;
            this.pop_topMenuToOrder.IsOpen = false;
            this.pop_topMenuHelp.IsOpen = false;
            this.pop_topMenuEdit.IsOpen = false;
            this.pop_HouTai.IsOpen = false;
            this.XianShiFangShi.IsOpen = false;
            this.XianShiYingCang.IsOpen = false;
            this.ShiTuQieHuan.IsOpen = false;
            this.XianShiYingCang_2D.IsOpen = false;
            this.Pop_Top_Backfile.IsOpen = false;
            this.BanQiangXianshi.IsOpen = false;
            popQiehuanmoshi.IsOpen = false;
            popQiehuanmoshi.IsOpen = false;
            kefu.IsOpen = false;

        }

        /// <summary>
        /// Each MouseLeave handler in this region closes only its own popup.
        /// </summary>
        private void XianShiYingCang_MouseLeave(object sender, MouseEventArgs e)
        {
            this.XianShiYingCang.IsOpen = false;
        }
        private void XianShiYingCang_2d_MouseLeave(object sender, MouseEventArgs e)
        {
            this.XianShiYingCang_2D.IsOpen = false;
        }
        private void XianShiFangShi_MouseLeave(object sender, MouseEventArgs e)
        {
            this.XianShiFangShi.IsOpen = false;
        }
        #endregion

        /// <summary>
        /// 打开草图弹窗的方法
        /// </summary>
        public void Show_WinDraw2D(bool show)
        {
            // When showing, the wall-thickness box is filled from _server_2D after the window
            // appears, and New_GetParameters runs afterwards. When hiding, N_SetTitle_Hidden runs
            // before the window is hidden.
            if (show)
            {
                this.win_draw2d.Show();
                win_draw2d.obj_qianghou.Text = _server_2D.Get_Draw2d_Wall_Thickness().ToString();
                Scence_Set.m_sence.New_GetParameters();
            }
            else
            {
                N_SetTitle_Hidden();
                this.win_draw2d.Hide();
            }
        }



        /// <summary>
        /// 保存所有
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void opt_baocunchangjin_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            // Save-all is refused for order files and CX3D files. Other types are saved only when
            // ConnectionZenroroCRM returns true.
            if (_open_FileType == OpenFileType.CXO订单)
            {
                System.Windows.Forms.MessageBox.Show("订单文件不支持保存所有");
                return;
            }
            if (_open_FileType == OpenFileType.CX3D)
            {
                System.Windows.Forms.MessageBox.Show("此文件不支持保存所有");
                return;
            }
            // The title is set to the save-all text before New_SaveFile(true) runs, and both
            // happen only in the permitted case.
            if (ConnectionZenroroCRM())
            {
                N_SetTitle("保存所有");
                Scence_Set.New_SaveFile(true);
            }

        }

        #region StackPanel_MouseLeave事件
        /// <summary>
        /// Closes the file menu when the pointer leaves its panel.
        /// </summary>
        private void StackPanel_MouseLeave(object sender, MouseEventArgs e)
        {
            this.pop_topMenuFile.IsOpen = false;
        }

        private void pop_topMenuPic_MouseLeave(object sender, MouseEventArgs e)
        {
            this.pop_topMenuPic.IsOpen = false;
        }

        private void pop_topMenuRender_MouseLeave(object sender, MouseEventArgs e)
        {
            this.pop_topMenuRender.IsOpen = false;
        }

        private void pop_topMenuPrice_MouseLeave(object sender, MouseEventArgs e)
        {
            this.pop_topMenuPrice.IsOpen = false;
        }

        private void pop_topMenuToOrder_MouseLeave(object sender, MouseEventArgs e)
        {
            this.pop_topMenuToOrder.IsOpen = false;
        }

        private void pop_topMenuProduct_MouseLeave(object sender, MouseEventArgs e)
        {
            this.pop_topMenuProduct.IsOpen = false;
        }

        private void pop_topMenuSet_MouseLeave(object sender, MouseEventArgs e)
        {
            this.pop_topMenuSet.IsOpen = false;
        }

        private void ShiTuQieHuan_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ShiTuQieHuan.IsOpen = false;
        }

        #endregion

        private void btnEditSet_LostFocus(object sender, RoutedEventArgs e)
        {
            // The edit popup stays open while the pointer is over it, so moving focus into the
            // popup to click an item does not close it.
            if (!this.pop_topMenuEdit.IsMouseOver)
            {
                this.pop_topMenuEdit.IsOpen = false;
            }
        }

        private void btnEditSet_Click(object sender, RoutedEventArgs e)
        {
            // Closes every other popup first, so only the edit popup ends up open.
            HiddenAllPop();
            this.pop_topMenuEdit.IsOpen = true;
        }

        /// <summary>
        /// 切换效果图与下单图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkxiadan_Checked(object sender, RoutedEventArgs e)
        {
            // In 2D nothing is sent. In 3D, checkxiaoguotu sends "0" and checkxiadan sends "1",
            // the same arguments Btn_CanShuSheZhi uses for effect and order mode, and a radio
            // button with any other name sends nothing.
            if (Scence_Set.OptIs2D)
            {
                //2d状态下不用发送命令
                return;
            }
            RadioButton rb = sender as RadioButton;
            if (rb.Name == "checkxiaoguotu")
            {
                Panel_3D.SendCommand_Str(CommandSetting.切换效果图与下单图, "0");
            }
            else if (rb.Name == "checkxiadan")
            {
                Panel_3D.SendCommand_Str(CommandSetting.切换效果图与下单图, "1");
            }
        }

        private void obj_liulanfangshi_Click(object sender, RoutedEventArgs e)
        {
            // Checked sends "0" and stores "0" under FuncID_WalkViewState. Unchecked or null sends
            // and stores "1", so the stored value always matches the last command sent.
            HiddenAllPop();
            if (obj_liulanfangshi.IsChecked == true)
            {
                Panel_3D.SendCommand_Str(CommandSetting.漫游模式, "0");//绕物查看
                ConfigXML.WriteConfigXMLData("FuncID_WalkViewState", "0");

            }
            else
            {
                Panel_3D.SendCommand_Str(CommandSetting.漫游模式, "1");//漫游模式
                ConfigXML.WriteConfigXMLData("FuncID_WalkViewState", "1");
            }
        }

        /// <summary>
        /// 隐藏或者显示切换模式按钮
        /// </summary>
        /// <param name="vis"></param>
        private void HideShowModeButton(bool vis)
        {
            // The three buttons are shown or collapsed together, and the object-details window is
            // hidden in both cases. Only the hiding branch also calls HiddenElementHost and hides
            // the left menu.
            if (vis)
            {
                this.btnEditSet.Visibility = Visibility.Visible;
                this.btnLinghtSet.Visibility = Visibility.Visible;
                this.opt_HouTaiManage.Visibility = Visibility.Visible;
                win_3DObjectDetails.Hide();
            }
            else
            {
                this.btnEditSet.Visibility = Visibility.Collapsed;
                this.btnLinghtSet.Visibility = Visibility.Collapsed;
                this.opt_HouTaiManage.Visibility = Visibility.Collapsed;
                HiddenElementHost();
                win_3DObjectDetails.Hide();
                win_rightmenu.HideLeftMenu();
            }
        }

        private void opt_reloaddata_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            ReLoadModel = true;
            Scence_Set.ReLoadData();
        }

        /// <summary>
        /// The title changes before the dialog opens, whatever the user then picks. On OK, the 2D
        /// drawing and background bar are hidden, and OptIs2D and the style are switched to 3D
        /// before OpenCFD_From_File runs.
        /// </summary>
        private void btnOpenOldcfd_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            // Create OpenFileDialog 
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            // Set filter for file extension and default file extension     
            dlg.Filter = "(.cfd)|*.cfd";
            N_SetTitle("打开cfd文件");
            // Display OpenFileDialog by calling ShowDialog method 
            Nullable<bool> result = dlg.ShowDialog();

            if (result == true)
            {
                string cfdpath = dlg.FileName;
                win_draw2d.Hide();
                win_showbackimgbar.Hide();
                this.HiddenAllPop();
                Scence_Set.OptIs2D = false;
                SetStyleIs2DOr3D(false);
                int state = _server.OpenCFD_From_File(cfdpath);

                // A state of 0 creates and draws the scene objects and marks the file as CX3D,
                // which later blocks save-all. A state of 1 marks it as CXFD, and any other state
                // leaves _open_FileType unchanged.
                if (state == 0)
                {
                    Scence_Set.m_sence.New_CreateObject();
                    Scence_Set.m_sence.draw();
                    _open_FileType = OpenFileType.CX3D;
                }
                else if (state == 1)
                {
                    _open_FileType = OpenFileType.CXFD;
                }

            }
        }

        private void btnOpenOrderFile_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            // Create OpenFileDialog 
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            // Set filter for file extension and default file extension     
            dlg.Filter = "(.zip)|*.zip";
            N_SetTitle("导入订单");
            // Display OpenFileDialog by calling ShowDialog method 
            Nullable<bool> result = dlg.ShowDialog();

            if (result == true)
            {
                string cfdpath = dlg.FileName;

                // A false result shows one general error. ImprotOrderFile may already have shown
                // its own unzip-failure box, so a bad archive can produce two messages.
                if (!ImprotOrderFile(cfdpath))
                {
                    StyleHelper.ShowMessageBox_Error("导入订单失败");
                }
            }
        }

        /// <summary>
        /// 导入订单方法
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool ImprotOrderFile(string filePath)
        {
            bool retValue = false;

            // The tempzip folder is created if it is missing and otherwise passed to DeleteDir.
            // The design subfolder gets the same treatment, so leftovers from an earlier import
            // are removed before unpacking.
            string tempfilePath = exePath + "\\tempzip";
            if (!Directory.Exists(tempfilePath))
            {
                Directory.CreateDirectory(tempfilePath);
            }
            else
            {
                WPF3D.Helper.FileHelper.DeleteDir(tempfilePath);
            }

            string tempfilePathdesign = tempfilePath + "\\design";
            if (!Directory.Exists(tempfilePathdesign))
            {
                Directory.CreateDirectory(tempfilePathdesign);
            }
            else
            {
                WPF3D.Helper.FileHelper.DeleteDir(tempfilePath + "\\design");
            }


            // Unpacking happens in layers, all into tempzip. First the chosen archive is unpacked
            // without a password, then bom.cxz with a fixed password (its result is not checked),
            // then design.dsg without a password. A missing bom.cxz or design.dsg, or a failed
            // design.dsg unzip, returns false.
            if (!Cynenor_Common.Helper.UnZipFloClass.UnZipFile(filePath, tempfilePath, ""))
            {
                // A failed outer unzip shows this box but does not return. The method goes on to
                // look for design files in the folder.
                CXMessageBox messagefailed = new CXMessageBox(BoxType.Error, "文件解压缩失败！");
                messagefailed.ShowDialog();
            }
            else
            {
                string bompath = tempfilePath + "\\bom.cxz";
                if (System.IO.File.Exists(bompath))
                {
                    Cynenor_Common.Helper.UnZipFloClass.UnZipFile(bompath, tempfilePath, "<BOM_ZIP_PASSWORD>");

                    string designPath = tempfilePath + "\\design.dsg";
                    if (System.IO.File.Exists(designPath))
                    {
                        bool unzipped = Cynenor_Common.Helper.UnZipFloClass.UnZipFile(designPath, tempfilePath, "");
                        if (!unzipped)
                        {
                            return retValue;
                        }
                    }
                    else
                    {
                        return retValue;
                    }
                }
                else
                {
                    return retValue;
                }


            }

            //文件夹解压存储路径             
            string CXD = tempfilePath + "\\design.cxf";
            // design.cxf takes priority over design.cx3d, and the method returns false only when
            // neither exists. The .cxf path passes importstyle as downModel, and importstyle is
            // true only when ImportElement_Dsg is exactly "1".
            if (System.IO.File.Exists(CXD))
            {
                var cxd = ConfigXML.ReadConfigXMLData("ImportElement_Dsg");
                bool importstyle = false;
                if (cxd == "1")
                {

                    importstyle = true;

                }
                OpenCXFFile(CXD, importstyle);

                retValue = true;
            }
            else
            {
                string CX3D = tempfilePath + "\\design.cx3d";
                if (System.IO.File.Exists(CX3D))
                {
                    OpenCX3DFile(CX3D);
                    retValue = true;
                }
                else
                {
                    return retValue;
                }
            }

            return retValue;

        }

        /// <summary>  
        /// 第三方接单商打开cxf订单文件  
        /// </summary>  
        public void OpenCXFFile(string cxfPath, bool downModel = true)
        {
            // The result of New_OpenFile chooses the style: true calls SetStyleIs2DOr3D(true) and
            // false calls SetStyleIs2DOr3D(false). The downModel default of true applies only to
            // callers that leave it out.
            if (Scence_Set.New_OpenFile(cxfPath, downModel))
            {
                SetStyleIs2DOr3D(true);
            }
            else
            {
                SetStyleIs2DOr3D(false);
            }
        }

        /// <summary>  
        /// 第三方接单商打开cx3d订单文件  
        /// </summary>  
        public void OpenCX3DFile(string cx3d)
        {
            // The 2D windows are hidden and the scene objects are created and drawn before the
            // switch to 3D and the cx3d load. The file is then marked as an order, which makes
            // opt_baocunchangjin_Click refuse save-all.
            win_draw2d.Hide();
            win_showbackimgbar.Hide();
            Scence_Set.m_sence.New_CreateObject();
            Scence_Set.m_sence.draw();

            Scence_Set.OptIs2D = false;
            SetStyleIs2DOr3D(false);
            _server.OpenCx3d_From_File(cx3d);
            IsOpenOrder = true;
            _open_FileType = OpenFileType.CXO订单;
        }


        #region 读取文件无数据

        public string readFileStr(string path)
        {
            // Lines are joined without separators, so "a", "b" on two lines becomes "ab". An empty
            // file returns "".
            using (StreamReader reader = new StreamReader(path, Encoding.Default))
            {
                string data = "";
                string str;
                while ((str = reader.ReadLine()) != null)
                {
                    data += str;
                }
                return data;
            }
        }
        private string ReDataGuiXml(string data0, string datastr, string CurrentFilePath)
        {
            // Splits on '!' and appends each record plus '!' to datastr. For example, "r1!" splits
            // into "r1" and "", so the output ends "r1!!". Records with a non-empty XmlFile value
            // have every occurrence of that value replaced by the result of SearchGuiXml, which
            // can be "".
            string[] dataList = data0.Split('!');
            for (int i = 0; i < dataList.Count(); i++)
            {

                string linedata = dataList[i];
                string data1 = GetLineHelper.GetLineVar(linedata, "XmlFile");
                if (data1 != "" && CurrentFilePath != "")
                {
                    string datapath1 = SearchGuiXml(data1, CurrentFilePath);
                    linedata = linedata.Replace(data1, datapath1);
                }
                datastr += linedata + "!";
            }
            return datastr;
        }
        private string SearchGuiXml(string xmlfile, string CurrentFilePath)
        {
            // Looks for the bare file name in a folder named after the current file, next to that
            // file. For example, CurrentFilePath "D:\p\room.cfd" with xmlfile "x\g.xml" checks
            // "D:\p\room\g.xml". It returns "" when that file is missing.
            string filen = Path.GetFileName(xmlfile);
            string fp = Path.GetDirectoryName(CurrentFilePath);
            string fn = Path.GetFileNameWithoutExtension(CurrentFilePath);
            if (CurrentFilePath != "")
            {
                string strs = fp + "\\" + fn + "\\" + filen;
                if (File.Exists(strs))
                {
                    return strs;
                }
            }
            return "";
        }

        private void BtnSetBackImg_Click(object sender, RoutedEventArgs e)
        {
            // Sets the title, then sends the floor/ceiling texture command with an empty argument.
            N_SetTitle("更换背景");
            Panel_3D.SendCommand_Str(CommandSetting.设置地板或者天花板贴图, "");

        }

        #endregion

        private void btnOpenOldcfd_Click(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// 捕捉开关
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBuHuo_Click(object sender, RoutedEventArgs e)
        {
            // Both opt_buzhuo and checkBuHuo get the same state, so the two controls stay in step
            // whichever one was clicked. Checked sends and stores "1", and unchecked or a null
            // sender sends and stores "0".
            CheckBox box = sender as CheckBox;
            if (box != null && box.IsChecked == true)
            {
                opt_buzhuo.IsChecked = true;
                checkBuHuo.IsChecked = true;
                Panel_3D.SendCommand_Str(CommandSetting.捕捉开关, "1");
                ConfigXML.WriteConfigXMLData("FuncID_SetSnapState", "1");
                return;
            }
            opt_buzhuo.IsChecked = false;
            checkBuHuo.IsChecked = false;
            Panel_3D.SendCommand_Str(CommandSetting.捕捉开关, "0");
            ConfigXML.WriteConfigXMLData("FuncID_SetSnapState", "0");
        }

        /// <summary>
        /// 修改贴图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_14(object sender, RoutedEventArgs e)
        {
            // The mouse-return info is read before the dialog opens, so NodeID refers to the
            // object picked at click time. The dialog starts with empty pdata and ColorSets.
            var PdActorID = Scence_Set.panel_3D.strMouseReturnInfo;
            GarviMex.Operation3D.Materials material = new GarviMex.Operation3D.Materials("0", "花色", "");//进来的时候没有 背面板 贴图等等	
            material.pdata = "";//进来的时候没有 背面板 贴图等等	
            material.ColorSets = "";//
            material.ShowDialog();
            if (material.DialogResult == true)
            {

                string strNodeID = GetLineHelper.GetLineVar(PdActorID, "NodeID");
                // The string starts with "SelType=" only if a range is selected; otherwise it
                // begins with "&". ProductBigClass and ExThick are appended as they are, with no
                // key added here. For example, range 1 with comUpdate 1 and BaseName "b" gives
                // "SelType=1&BaseName=b&MatInfo=...".
                string paraStr = "";

                if (material.comBoxFanwei.SelectedIndex != -1)
                {
                    paraStr = paraStr + "SelType=" + material.comBoxFanwei.SelectedIndex.ToString();
                }
                if (material.comUpdate.SelectedIndex != -1)
                {

                    // Index 0 (front) sends the node, the map size and file, and the two extra
                    // values. Index 1 (back) sends only the non-empty base fields. Index 2 sends
                    // both sets. An index of -1 adds nothing before MatInfo.
                    if (material.comUpdate.SelectedIndex == 0)//前板
                    {
                        paraStr = paraStr + "&NodeID=" + strNodeID;
                        paraStr = paraStr + "&MatWidth=" + material.MapWidth.ToString();
                        paraStr = paraStr + "&MapHeight=" + material.MapHeight.ToString();
                        paraStr = paraStr + "&MatFile=" + material.MapFile;
                        paraStr += material.ProductBigClass;
                        paraStr += material.ExThick;

                    }
                    else if (material.comUpdate.SelectedIndex == 1)//背面板
                    {
                        if (material.BaseName != "")
                        {
                            paraStr = paraStr + "&BaseName=" + material.BaseName;
                        }
                        if (material.BaseMat != "")
                        {
                            paraStr = paraStr + "&BaseMat=" + material.BaseMat;
                        }
                    }
                    else if (material.comUpdate.SelectedIndex == 2)//整体
                    {
                        paraStr = paraStr + "&NodeID=" + strNodeID;
                        paraStr = paraStr + "&MatWidth=" + material.MapWidth.ToString();
                        paraStr = paraStr + "&MapHeight=" + material.MapHeight.ToString();
                        paraStr = paraStr + "&MatFile=" + material.MapFile;
                        paraStr += material.ProductBigClass;
                        paraStr += material.ExThick;
                        if (material.BaseName != "")
                        {
                            paraStr = paraStr + "&BaseName=" + material.BaseName;
                        }
                        if (material.BaseMat != "")
                        {
                            paraStr = paraStr + "&BaseMat=" + material.BaseMat;
                        }
                    }
                }
                // MatInfo is always appended, even when the dialog adds no other fields.
                var materialstr = material.ProductInfo;
                paraStr = paraStr + "&MatInfo=" + materialstr;

                //将前后板参数传到3d里
                Panel_3D.SendCommand_Str(CommandSetting.开关树的贴图信息, paraStr);

            }

            // Focus goes back to the 3D window whether the material dialog was confirmed or
            // cancelled.
            SetFocus(Panel_3D.HCxD3dWND);
        }




    }

}
