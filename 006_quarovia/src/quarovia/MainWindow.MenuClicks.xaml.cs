/*
 * Handles the main window's menu, toolbar and popup events. Most handlers pass a command enum and
 * a string argument to the 3D panel through GarraVia.Panel_3D.SendCommand_Str, or open, place and
 * close popups. Opening and saving read the shared _open_FileType field to choose between the 3D
 * server and Scence_Set, then bring the window's 2D/3D style and the ComeTo3D toggle into line
 * with what was loaded. Many mouse-leave and lost-focus handlers close popups only when the
 * pointer is not over a related popup, so moving from a button onto its popup keeps it open. Other
 * handlers fill the backup-file list, switch between order and render modes, export a BOM, move
 * unused assets aside, transfer the licence over HTTP, and run a looping opacity animation that
 * KeFuAnimation_State controls.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cynenor_Common;
using CYNENOR_BaseService;

namespace quarovia
{
    partial class MainWindow
    {
        /******UI主动事件****/
        #region 我的收藏-点击
        private void Button_Click_18(object sender, RoutedEventArgs e)
        {
            // Closes the top settings menu, then sends the same LightSet command as
            // btnLinghtSet_Click, but without calling CheckIsLoad first.
            this.pop_topMenuSet.IsOpen = false;
            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.LightSet, "");

        }
        #endregion
        #region 相机裁剪-点击
        private void Button_Click_19(object sender, RoutedEventArgs e)
        {
            // The edit menu is closed before the title is set and CameraCurtainmm is sent with the
            // argument "1".
            this.pop_topMenuEdit.IsOpen = false;
            N_SetTitle("相机裁剪");
            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.CameraCurtainmm, "1");

        }
        #endregion

        #region  参数-菜单-模型组-点击.
        private void Button_Click_21(object sender, RoutedEventArgs e)
        {
            // The argument is the literal group name "物体组", not a flag.
            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.ModelGroupChange, "物体组");
        }
        #endregion
        #region  参数-菜单-模型组-点击.
        private void Button_Click_22(object sender, RoutedEventArgs e)
        {
            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.ActionChange, "");
        }
        #endregion
        #region  参数-菜单-模型组模型库-点击.
        private void TextBlock_MouseDown_2(object sender, MouseButtonEventArgs e)
        {
            N_DaKaiFangAn();
        }
        #endregion
        #region  菜单-打开文件夹-点击.
        /// <summary>
        /// Menu entry point; TextBlock_MouseDown_3 runs the same open path after clearing
        /// IsOpenOrder.
        /// </summary>
        private void Opt_dakaiwenjian_Click(object sender, RoutedEventArgs e)
        {
            N_DaKaiWenJian();
        }
        /// <summary>
        /// Opens a file through Scence_Set. The second argument and the starting value of tempIs
        /// depend on whether a 3D file or folder is open. tempIs is passed by ref and read
        /// afterwards: it feeds SetStyleIs2DOr3D, and a false value also checks the ComeTo3D
        /// toggle. The open call therefore reports through it which view the loaded file needs.
        /// </summary>
        private void N_DaKaiWenJian()
        {
            this.HiddenAllPop();
            // In 3D mode the panel loads the file from memory, so tempIs starts false and false is
            // passed as the second flag.
            if (_open_FileType == OpenFileType.open3DFile || _open_FileType == OpenFileType.open3DFolder)
            {
                //由3D执行内存加载.
                var tempIs = false;
                if (Scence_Set.New_OpenFile_ShowTitle(ref tempIs, false))
                {
                    // The type is reset only after a successful open, so a cancelled open leaves
                    // the window in 3D-file mode.
                    _open_FileType = OpenFileType.open2DFile;
                    this.SetStyleIs2DOr3D(tempIs, true);

                    if (tempIs == false)
                    {
                        // A false tempIs means the result needs the 3D view, so the 2D/3D switch
                        // is moved to match.
                        win_cut2dAnd3d.ComeTo3D.IsChecked = true;
                    }
                }
            }
            else
            {
                //由Panel_3ddll执行弹出打开.
                N_SetTitle("打开文件");
                // Outside 3D mode tempIs starts true and true is passed, which lets the panel show
                // its own open dialog.
                var tempIs = true;
                if (Scence_Set.New_OpenFile_ShowTitle(ref tempIs, true))
                {
                    this.SetStyleIs2DOr3D(tempIs, true);
                    if (tempIs == false)
                    {
                        win_cut2dAnd3d.ComeTo3D.IsChecked = true;
                    }
                }
            }
        }
        #endregion
        #region  打开文件-点击.
        private void TextBlock_MouseDown_3(object sender, MouseButtonEventArgs e)
        {
            // IsOpenOrder is cleared before opening; only this entry point clears it.
            this.IsOpenOrder = false;
            N_DaKaiWenJian();
        }
        #endregion
        #region  菜单-保存-点击.
        private void Opt_baocunwenjian_Click(object sender, RoutedEventArgs e)
        {
            N_BaoCunWenJian();
        }
        /// <summary>
        /// Saves the current scene. In 3D file or folder mode _server_3D saves directly with no
        /// connection check. Otherwise the connection check must return true before
        /// Scence_Set.New_SaveFile runs. The success message appears only when New_SaveFile returns
        /// true; a failed or refused save shows nothing here.
        /// </summary>
        private void N_BaoCunWenJian()
        {
            this.HiddenAllPop();
            if (_open_FileType == OpenFileType.open3DFolder || _open_FileType == OpenFileType.open3DFile)
            {
                _server_3D.Save3DFile();
            }
            else
            {
                if (ConnectionZenroroCRM(false))
                {
                    N_SetTitle("保存文件");
                    if (Scence_Set.New_SaveFile(false, false))
                    {
                        System.Windows.Forms.MessageBox.Show("保存成功");

                    }
                }
            }
        }
        #endregion
        #region  打开文件-点击.
        private void TextBlock_MouseDown_4(object sender, MouseButtonEventArgs e)
        {
            // Runs the same save path as the menu item.
            N_BaoCunWenJian();
        }
        #endregion

        #region  鼠标离开panel.
        private void StackPanel_MouseLeave_1(object sender, MouseEventArgs e)
        {
            HiddenAllPop();
        }
        #endregion
        #region memo状态.
        /// <summary>
        /// Turns the memo state on the 3D panel on or off and persists the choice, so the config
        /// value and the panel stay in step.
        /// </summary>
        private void obj_MemoState_Click(object sender, RoutedEventArgs e)
        {
            this.HiddenAllPop();
            // A null IsChecked (indeterminate) counts as off, so "0" is sent and stored.
            if (obj_MemoState.IsChecked == true)
            {
                GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.Three_Dimensional_Jinxian, "1");
                // Writing "FuncID_MemoState" to the config XML keeps the setting after a restart.
                Cynenor_Common.ConfigXML.WriteConfigXMLData("FuncID_MemoState", "1");
            }
            else
            {
                GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.Three_Dimensional_Jinxian, "0");
                Cynenor_Common.ConfigXML.WriteConfigXMLData("FuncID_MemoState", "0");
            }
        }
        #endregion
        #region 点击快捷键帮助.
        private void Button_Click_20(object sender, RoutedEventArgs e)
        {
            // Shown modally, so the main window is blocked until the shortcut list is closed.
            var win = new Popup.ShortcutKey();
            win.ShowDialog();
        }
        #endregion
        #region 编辑菜单.
        #region mouse离开事件
        private void pop_topMenuEdit_MouseLeave_1(object sender, MouseEventArgs e)
        {
        }
        #endregion
        #endregion


        /*鼠标事件*/
        #region 帮助菜单.

        #region pop Mouse panel_MouseLeave.
        private void pop_topMenuHelp_MouseLeave(object sender, MouseEventArgs e)
        {
            pop_topMenuHelp.IsOpen = false;
        }
        #endregion
        #region OK-Lost
        private void Button_LostFocus_7(object sender, RoutedEventArgs e)
        {
            // Closes the help popup only when focus leaves and the pointer is not over the popup,
            // so a click inside it keeps it open.
            if (!this.pop_topMenuHelp.IsMouseOver)
                this.pop_topMenuHelp.IsOpen = false;
        }
        #endregion
        #endregion
        #region 点击小视图.
        private void Button_Click_23(object sender, RoutedEventArgs e)
        {
            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.LittleMapShow, "");
        }
        #endregion

        #region  菜单-打开测试整体地图.
        private void Button_Click_25(object sender, RoutedEventArgs e)
        {
            string file;
            // The dialog is filtered to .xml files; on cancel nothing is sent.
            Microsoft.Win32.OpenFileDialog openfiledialog = new Microsoft.Win32.OpenFileDialog();
            openfiledialog.Filter = "文件 (.xml)|*.xml";
            if (openfiledialog.ShowDialog() == true)
            {
                file = openfiledialog.FileName;
                // The full chosen path is the command argument.
                GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.Three_OpenFile, file);
            }
        }
        #endregion

        #region  2d-功能-显示隐藏-全部显示 - 点击.

        private void Ope_2D_ShowAll(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            N_SetTitle("显示隐藏");
            // Centres the popup vertically on the panel, minus 10: for a panel 800 high and a
            // popup 300 high, 400 - 150 - 10 = 240. It depends on the popup having an explicit
            // Height.
            XianShiYingCang_2D.VerticalOffset = panel.ActualHeight / 2 - XianShiYingCang_2D.Height / 2 - 10;
            XianShiYingCang_2D.HorizontalOffset = -10;
            XianShiYingCang_2D.IsOpen = true;
        }
        #endregion
        #region 框选.
        private void Ope_2D_KuanXuan(object sender, RoutedEventArgs e)
        {
            // Turns on box selection in the 2D view.
            _server_2D.Set_KuangXuan(true);
        }
        #endregion

        #region 显示隐藏
        #region  leave - xita.
        private void Button_LostFocus_8(object sender, RoutedEventArgs e)
        {
            if (!XianShiYingCang_2D.IsMouseOver)
                XianShiYingCang_2D.IsOpen = false;
        }
        #endregion
        #region 隐藏对象
        /// <summary>
        /// Hides one kind of 2D object. The CheckBox's Name must match a Class_Map_2D member name;
        /// any other name fails TryParse and is ignored.
        /// </summary>
        private void UnCheck_ShowHidden_2d(object sender, RoutedEventArgs e)
        {
            CYNENOR_BaseService.Class_Map_2D tempClass_Map_2D;
            // The IsActive guard means changes made while the window is inactive do not reach the
            // 2D server.
            if (this.IsActive && Enum.TryParse<CYNENOR_BaseService.Class_Map_2D>((sender as CheckBox).Name, out tempClass_Map_2D))
            {
                _server_2D.Show_HiddenObject(tempClass_Map_2D, false);
            }
        }
        /// <summary>
        /// Mirror of UnCheck_ShowHidden_2d that shows the object kind named by the CheckBox.
        /// </summary>
        private void Check_ShowHidden_2d(object sender, RoutedEventArgs e)
        {
            CYNENOR_BaseService.Class_Map_2D tempClass_Map_2D;
            if (this.IsActive && Enum.TryParse<CYNENOR_BaseService.Class_Map_2D>((sender as CheckBox).Name, out tempClass_Map_2D))
            {
                _server_2D.Show_HiddenObject(tempClass_Map_2D, true);
            }
        }
        #endregion
        #region 全部显示
        /// <summary>
        /// Ticks every object-kind box and then asks the 2D server to show all objects, so the
        /// boxes and the view agree.
        /// </summary>
        private void ShowHidden_2d_ShowAll(object sender, RoutedEventArgs e)
        {
            this.door.IsChecked = true;
            this.floor.IsChecked = true;
            this.model.IsChecked = true;
            this.ceilinghole.IsChecked = true;
            this.suspendedceiling.IsChecked = true;
            this.decorativerib.IsChecked = true;
            this.platform.IsChecked = true;
            this.window.IsChecked = true;
            this.door.IsChecked = true;
            this.balcony.IsChecked = true;
            // The final call shows everything whether or not any box's Checked handler already
            // ran.
            _server_2D.Show_HiddenAllObject();
        }
        #endregion

        #endregion

        #region  掉备份文件-备份0.  
        /// <summary>
        /// Opens a backup file. The full path is taken from the clicked button's ToolTip, which
        /// opt_BeiFen_MouseEnter fills; a null or empty ToolTip does nothing.
        /// </summary>
        private void opt_BeiFen_Click(object sender, RoutedEventArgs e)
        {
            this.HiddenAllPop();

            Button mToggle = (Button)sender;
            if (mToggle.ToolTip != null)
            {
                var filePath = mToggle.ToolTip.ToString();
                if (filePath != "")
                {
                    // The file type is forced to 2D-file mode, so later open and save calls take
                    // the Scence_Set branches.
                    if (_open_FileType != OpenFileType.open2DFile)
                        _open_FileType = OpenFileType.open2DFile;
                    // New_OpenFile returns the same 2D/3D flag that N_DaKaiWenJian gets through
                    // its ref parameter.
                    var tempIs = Scence_Set.New_OpenFile(filePath, true);
                    SetStyleIs2DOr3D(tempIs, true);
                    if (tempIs == false)
                    {
                        win_cut2dAnd3d.ComeTo3D.IsChecked = true;
                    }
                }
            }

        }
        #endregion

        #region opt_BeiFen.Btn延迟弹出.
        /// <summary>
        /// Fills and positions the backup popup each time the pointer enters the button.
        /// </summary>
        private void opt_BeiFen_MouseEnter(object sender, MouseEventArgs e)
        {
            // The offset depends on the current view: for a panel 1200 wide it is 430 in 2D and
            // 458 otherwise.
            if (win_cut2dAnd3d.ComeTo2D.IsChecked == true)
                Pop_Top_Backfile.HorizontalOffset = panel.ActualWidth / 2 - 170;
            else
                Pop_Top_Backfile.HorizontalOffset = panel.ActualWidth / 2 - 142;
            // At most the first two backup names are shown.
            var filesNames = _server.GetBackFileName().Take(2).ToList();
            // Both entries are hidden first so names from an earlier hover do not stay when fewer
            // backups now exist.
            obj_beifen_select1.Visibility = Visibility.Collapsed;
            obj_beifen_select2.Visibility = Visibility.Collapsed;
            // With no backups the popup stays closed and the button's ToolTip shows the message
            // instead.
            if (filesNames.Count == 0)
            {
                Pop_Top_Backfile.IsOpen = false;
                opt_BeiFen.ToolTip = "暂无备份文件";
                return;
            }
            if (filesNames.Count >= 1)
            {
                // The button shows the name without its extension, while the ToolTip keeps the
                // full path that opt_BeiFen_Click opens.
                obj_beifen_select1.Content = System.IO.Path.GetFileNameWithoutExtension(filesNames[0]);
                obj_beifen_select1.Visibility = Visibility.Visible;
                obj_beifen_select1.ToolTip = filesNames[0];
            }
            if (filesNames.Count >= 2)
            {
                obj_beifen_select2.Content = System.IO.Path.GetFileNameWithoutExtension(filesNames[1]);
                obj_beifen_select2.Visibility = Visibility.Visible;
                obj_beifen_select2.ToolTip = filesNames[1];
            }
            Pop_Top_Backfile.IsOpen = true;
            // The button's ToolTip is cleared while the popup lists the backups.
            opt_BeiFen.ToolTip = null;
        }
        #endregion
        #region Pop_Top_Backfile.leave.
        private void Pop_Top_Backfile_MouseLeave(object sender, MouseEventArgs e)
        {
            Pop_Top_Backfile.IsOpen = false;
        }
        #endregion
        #region Pop_Top_Backfile.Enter
        private void Pop_Top_Backfile_MouseEnter(object sender, MouseEventArgs e)
        {

        }
        #endregion

        #region obj_beifen_select1
        private void Button_Click_26(object sender, RoutedEventArgs e)
        {
            // Sends BigMapCtrlCommand with an empty argument.
            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.BigMapCtrlCommand, "");
        }
        #endregion

        /*下拉右击导航*/
        #region 全局菜单关闭.
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // CloseSaveFile returns a code. 1 ends the process at once; 0 marks the save window as
            // closing and runs N_BaoCun. Any other value does nothing here, and closing goes on
            // because e.Cancel is never set.
            var saveType = Scence_Set.CloseSaveFile();
            switch (saveType)
            {
                case 1:
                    System.Environment.Exit(0);
                    break;
                case 0:
                    win_showsavefile.IsClose = true;
                    this.N_BaoCun();
                    break;
            }
        }
        #endregion

        #region 商场点击.
        private void Button_Click_28(object sender, RoutedEventArgs e)
        {
            // Owner ties the shop dialog to the main window; ShowDialog blocks until it closes.
            var win = new MainMenuInfo.ShopInfo() { Owner = this };
            win.ShowDialog();
        }
        #endregion

        private void Btnbanqiang_Click(object sender, RoutedEventArgs e)
        {
            N_SetTitle("鸟瞰半墙图、隐藏墙");
            //在点击按钮处弹出 显示和隐藏 界面
            BanQiangXianshi.VerticalOffset = panel.ActualHeight / 2 - BanQiangXianshi.Height / 2 - 10;
            // Unlike the 2D show/hide popup, the horizontal offset here is a fixed 220.
            BanQiangXianshi.HorizontalOffset = 220;
            BanQiangXianshi.IsOpen = true;

        }
        private void btnLinghtSet_Click(object sender, RoutedEventArgs e)
        {
            //点击灯光调整之后，将界面某些模块置为可用状态
            CheckIsLoad();
            // CheckIsLoad runs before the title is set and the LightSet command is sent.
            N_SetTitle("灯光调整方式");
            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.LightSet, "");
        }

        private void btnChuShi_Click(object sender, RoutedEventArgs e)
        {
            // Sends ScenceBegin with no argument.
            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.ScenceBegin, "");
        }

        private void btnPingShi_Click(object sender, RoutedEventArgs e)
        {
            // Sends LightSet_20h with no argument.
            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.LightSet_20h, "");
        }

        private void BanQiangXianshi_MouseLeave(object sender, MouseEventArgs e)
        {
            //鼠标离开之后，界面隐藏
            BanQiangXianshi.IsOpen = false;
        }
        #region 列表列出所有模型分类
        private void Button_Click_29(object sender, RoutedEventArgs e)
        {
            // Sends through Scence_Set.panel_3D.Send3DCommandWithParms rather than
            // GarraVia.Panel_3D, with the argument "1".
            Scence_Set.panel_3D.Send3DCommandWithParms(EnumClass.CommandSetting.UIListPartsCategory, "1");
        }
        #endregion

        #region  输出平面图到手绘..
        private void Button_Click_30(object sender, RoutedEventArgs e)
        {
            // Sends UIExportDXFCommand with no argument.
            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.UIExportDXFCommand, "");
        }
        #endregion

        #region 控制器菜单-09-模式切换-离开panel事件.
        private void popQiehuanmoshi_MouseLeave(object sender, MouseEventArgs e)
        {
            popQiehuanmoshi.IsOpen = false;
        }
        #endregion
        #region 当前为下单模式.
        /// <summary>
        /// Toggles the mode. The button text names the mode a click switches to, and
        /// textqiehuanmoshi names the current mode. Entering order mode sends "1" and sets
        /// ModeSwitch false; entering render mode sends "0" and sets it true. Any other button text
        /// does nothing. btnmodelName_Click has the same body, so both must change together.
        /// </summary>
        private void Button_Click_31(object sender, RoutedEventArgs e)
        {
            //点击切换之后 ，当前如果是效果模式 切换为下单模式  发送c#设置代码
            if (btnQiehuanmoshi.Text == "下单模式")
            {
                btnQiehuanmoshi.Text = "效果图模式";
                textqiehuanmoshi.Text = "下单模式";
                GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.ModeChange, "1");
                ModeSwitch = false;
            }
            else if (btnQiehuanmoshi.Text == "效果图模式")
            {
                btnQiehuanmoshi.Text = "下单模式";
                textqiehuanmoshi.Text = "效果图模式";
                GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.ModeChange, "0");
                ModeSwitch = true;
            }
        }
        #endregion

        #region  控制器菜单-09-模式切换-btnQiehuanmoshi_Click单击.
        private void Button_Click_32(object sender, RoutedEventArgs e)
        {
            // Places the mode popup from the panel's size: for 1200 by 800 the offsets are 385
            // down and 400 across.
            this.popQiehuanmoshi.VerticalOffset = panel.ActualHeight / 2 - 15;
            this.popQiehuanmoshi.HorizontalOffset = panel.ActualWidth / 2 - 200;
            this.popQiehuanmoshi.IsOpen = true;
        }
        #endregion

        #region 切换模式mouse事件
        private void textqiehuanmoshi_MouseEnter(object sender, MouseEventArgs e)
        {
            // FindResource throws if the style key is missing, so both style keys must exist in
            // the window's resources.
            this.btnmodelName.Style = this.FindResource("ButtonmodeSwith1") as Style;
        }

        private void textqiehuanmoshi_MouseLeave(object sender, MouseEventArgs e)
        {
            this.btnmodelName.Style = this.FindResource("Buttonsj") as Style;

        }
        #endregion

        #region 当前为下单模式c#代码断开.
        /// <summary>
        /// Exports and shows the bill of materials. Only the 3D view is allowed: 2D shows a message
        /// and returns.
        /// </summary>
        private void Button_Click_33(object sender, RoutedEventArgs e)
        {
            // 判断是不是在三维下
            if (Scence_Set.OptIs2D)
            {
                ZdfFlatUI.ZMessageBox.Show("请到三维使用此功能");
                return;
            }
            //判断当前是哪个视图，如果是平面视图，需先切换到三维视图，因为点击生成材料清单会生成平面材料
            this.CutToXiaDanModel();
            string folder = BRIRIVIK.Helper.WebSetting.exePath + @"\cnc\crm\";
            string bomPath = folder + "bom.xml";

            if (File.Exists(bomPath))
            {
                // The old bom.xml is deleted so the File.Exists check after the export sees only a
                // file written by this run.
                File.Delete(bomPath);  //删除已有文件，总新导出新的文件数据
            }
            //如果文件夹不存在.
            if (!System.IO.Directory.Exists(BRIRIVIK.Helper.WebSetting.exePath + @"\cnc\crm\"))
            {
                System.IO.Directory.CreateDirectory(BRIRIVIK.Helper.WebSetting.exePath + @"\cnc\crm\");
            }

            // "OnlyBom=1" asks for the BOM only. The file check comes right after the command
            // returns, so the dialog appears only if bom.xml exists by then.
            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.ExportCrmBomXmlCommand, "OnlyBom=1");

            if (File.Exists(bomPath))
            {
                //弹出bom
                global::MainMenuInfo.Management.MaterialList materialsGenerate = new global::MainMenuInfo.Management.MaterialList(bomPath);
                materialsGenerate.ShowDialog();
            }
        }
        #endregion

        #region 更换Logo.
        private void Button_Click_34(object sender, RoutedEventArgs e)
        {
            // The logo dialog opens only when the login check dialog closes with DialogResult
            // true; cancelling or closing it does nothing.
            quarovia.MainMenuInfo.LoginVerify tempWin_LoginVerify = new quarovia.MainMenuInfo.LoginVerify(0);
            tempWin_LoginVerify.ShowDialog();

            if(tempWin_LoginVerify.DialogResult == true)
            {
                global::MainMenuInfo.Management.ChangeLogo win_ChangeLogo = new global::MainMenuInfo.Management.ChangeLogo();
                win_ChangeLogo.ShowDialog();

            }
        }
        #endregion

        #region 当前为下单模式c#代码断开.
        private void btnmodelName_Click(object sender, RoutedEventArgs e)
        { //点击切换之后 ，当前如果是效果模式 切换为下单模式  发送c#设置代码
            if (btnQiehuanmoshi.Text == "下单模式")
            {
                btnQiehuanmoshi.Text = "效果图模式";
                textqiehuanmoshi.Text = "下单模式";
                GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.ModeChange, "1");
                ModeSwitch = false;
            }
            else if (btnQiehuanmoshi.Text == "效果图模式")
            {
                btnQiehuanmoshi.Text = "下单模式";
                textqiehuanmoshi.Text = "效果图模式";
                GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.ModeChange, "0");
                ModeSwitch = true;
            }
        }
        #endregion

        #region 登录效果图模式.
        /// <summary>
        /// Moves map and model files that no part uses into a surplus_maps or surplus_models
        /// subfolder. A file is kept when its name without extension equals some PartsNumber. For
        /// example, "A12.jpg" stays if a part numbered "A12" exists.
        /// </summary>
        private void clear_product_Click(object sender, RoutedEventArgs e)
        {
            ///product/maps/模型贴图
            var maps_path = AppPtah + "//product//maps";
            DirectoryInfo di_maps_path = new DirectoryInfo(maps_path);
            // GetFiles lists only the top level, so files already in the surplus subfolder are not
            // checked again.
            FileInfo[] fil_maps_path = di_maps_path.GetFiles();
            if (!System.IO.Directory.Exists(maps_path + "\\surplus_maps"))
            {
                System.IO.Directory.CreateDirectory(maps_path + "\\surplus_maps");
            }
            foreach (FileInfo f_maps_path in fil_maps_path)
            {
                // The parts table is queried again for each file, so cost grows with the number of
                // files.
                if (WPF3D.DAL.NewPartsBaseHelper.SearchTableParts().Where(p => p.PartsNumber == Path.GetFileNameWithoutExtension(f_maps_path.FullName)).Count() <= 0)
                {
                    System.IO.File.Move(maps_path + "\\" + f_maps_path.Name, maps_path + "\\surplus_maps\\" + f_maps_path.Name);
                }
            }
            ///product/models/模型
            var models_path = AppPtah + "//product//models";
            DirectoryInfo di_models_path = new DirectoryInfo(models_path);
            FileInfo[] fil_models_path = di_models_path.GetFiles();
            if (!System.IO.Directory.Exists(models_path + "\\surplus_models"))
            {
                System.IO.Directory.CreateDirectory(models_path + "\\surplus_models");
            }
            // Same check and move as the maps loop, applied to the models folder.
            foreach (FileInfo f_models_path in fil_models_path)
            {
                if (WPF3D.DAL.NewPartsBaseHelper.SearchTableParts().Where(p => p.PartsNumber == Path.GetFileNameWithoutExtension(f_models_path.FullName)).Count() <= 0)
                {
                    System.IO.File.Move(models_path + "\\" + f_models_path.Name, models_path + "\\surplus_models\\" + f_models_path.Name);
                }
            }
        }
        #endregion

        #region 测量工具.
        private void Button_Click_35(object sender, RoutedEventArgs e)
        {
            //C#发起命令到c++测量尺寸

            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.Three_Model_Asize_CalcDistance, "");
        }
        #endregion

        #region 刷号功能.
        /// <summary>
        /// Transfers the licence after a Yes in the confirm box. It posts the serial code, author
        /// code and local machine id, then reads RetCode from the response. "0" resets both
        /// registry values, shows a message and exits the process; "1" to "3" show their own
        /// errors, and any other code shows a general failure.
        /// </summary>
        private void btnSetVeriy_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("授权转移后将自动退出软件,是否继续?", "操作提示", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
            {
                //获取当前本机设置的 软件号与验证码
                string sn = Cynenor_Common.Helper.RegistryHelper.RegistryGetByName("SerialCode");
                string sAuthorCode = Cynenor_Common.Helper.RegistryHelper.RegistryGetByName("AuthorCode");
                //获取当前计算机唯一可用的标识
                string localSn = Cynenor_Common.Helper.RegistryHelper.LocalSnGetByName("LocalSn");

                //向后台发起验证请求
                string Url = Cynenor_Common.Common_ConfigHelper.Read_ConfigXML_Data("LogIn-CynenorRefresh", Cynenor_Common.ConfigType.Cynenor_BaseConfig);
                // One client name reads a different config key for the refresh address.
                if (Cynenor_Common.AppSettingUser.ClientName == "ZENRORO")
                {
                    Url = Cynenor_Common.Common_ConfigHelper.Read_ConfigXML_Data("LogIn-SybetixRefresh", Cynenor_Common.ConfigType.Cynenor_BaseConfig);
                }
                Dictionary<string, string> parameters = new Dictionary<string, string> { { "SerialCode", sn }, { "AuthorCode", sAuthorCode }, { "LocalSn", localSn } };
                string response = Cynenor_Common.Helper.WebHelper.HttpPost(Url, parameters);
                //截取返回的字符串
                int beginpos = response.IndexOf("<body>");
                // The RetCode line is read from the text between <body> and </body>; the 6 added
                // to beginpos is the length of "<body>".
                int endpos = response.IndexOf("</body>");
                //后台返回的响应值
                Cynenor_Common.AppSettingUser.RetCode = Cynenor_Common.Helper.GetLineHelper.GetLineVar(response.Substring(beginpos + 6, (endpos - (beginpos + 6))).Trim(), "RetCode");

                #region 分支操作
                switch (Cynenor_Common.AppSettingUser.RetCode)
                {
                    case ("0"):
                        // The local registry codes are reset only on success.
                        Cynenor_Common.Helper.RegistryHelper.RegeditSetValue("SerialCode");
                        Cynenor_Common.Helper.RegistryHelper.RegeditSetValue("AuthorCode");

                        var winCynenorMessageInfo = new Popup.CXMessageBox(Popup.BoxType.Info, "刷号成功，软件将立即退出，以便你在另一台计算机上登录。");
                        winCynenorMessageInfo.ShowDialog();
                        Environment.Exit(0);

                        break;
                    case ("1"):
                        var winCynenorMessageErrorInfo = new Popup.CXMessageBox(Popup.BoxType.Error, "软件号或验证码错误");
                        winCynenorMessageErrorInfo.ShowDialog();
                        break;
                    case ("2"):
                        var winCynenorMessageErrorInfo_2 = new Popup.CXMessageBox(Popup.BoxType.Error, "软件号已停用");
                        winCynenorMessageErrorInfo_2.ShowDialog();
                        break;

                    case ("3"):
                        var winCynenorMessageErrorInfo_3 = new Popup.CXMessageBox(Popup.BoxType.Error, "软件号已在另一台计算机注册");
                        winCynenorMessageErrorInfo_3.ShowDialog();
                        break;
                    default:
                        var winCynenorMessageErrorInfo_4 = new Popup.CXMessageBox(Popup.BoxType.Error, "软件认证失败");
                        winCynenorMessageErrorInfo_4.ShowDialog();
                        break;

                }
                #endregion



            }
        }
        #endregion

        #region 导入踢脚线拖动功能.
        private void Button_Click_36(object sender, RoutedEventArgs e)
        {
            // Sends ImportKaitjxd with no argument.
            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.ImportKaitjxd, "");
        }
        #endregion

        #region 窗体关闭前.
        /// <summary>
        /// Runs the same close-code handling as Window_Closing, but first clears unfinished
        /// downloads from the cache, and on code 1 kills the current process.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            //清理下载缓存
            CYNENOR_Cache.SmartDownFile.ClearNotDown();
            
            var saveType = Scence_Set.CloseSaveFile();
            switch (saveType)
            {
                case 1:
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                    System.Windows.Application.Current.Shutdown();
                    break;
                case 0:
                    win_showsavefile.IsClose = true;
                    this.N_BaoCun();
                    break;
            }
        }
        #endregion

        #region 打开后台.
        private void Button_Click_37(object sender, RoutedEventArgs e)
        {
            this.HiddenAllPop();
            // Product library 1 with a company check result of 1 or less is refused with a
            // message.
            if (Cynenor_Common.AppSettingUser.ProductLibrary == 1 && Online_NeedTestCompy() <= 1)
            {
                MainMenuInfo.StyleHelper.ShowMessageBox_Error("小厂商版本无本项功能");
                return;
            }

            //CrmManageUrl
            string sUrl = ConfigurationManager.AppSettings["CrmManagerUrl"];
            if (string.IsNullOrEmpty(sUrl))
                sUrl = "http://crm.example/Account/login/2";
            System.Diagnostics.Process.Start(sUrl);
        }
        #endregion

        #region 跳转视频.
        private void Button_Click_38(object sender, RoutedEventArgs e)
        {
            // Opens the help video page in the default browser.
            System.Diagnostics.Process.Start("https://www.help.example/Doc/vido/index.html");
        }

        #endregion


        #region 输出tmp.  
        private void btnExportRib_Click(object sender, RoutedEventArgs e)
        {
            this.HiddenAllPop();
            N_SetTitle("输出全部到3dmax");
            // OutputTmp with an empty argument exports the whole scene; btnExportRib2_Click sends
            // "2" for the current room.
            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.OutputTmp, "");
        }
        #endregion
        #region 输出单个房间tmp.
        private void btnExportRib2_Click(object sender, RoutedEventArgs e)
        {
            this.HiddenAllPop();
            N_SetTitle("输出房间到3dmax");
            // The argument "2" selects the single-room export.
            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.OutputTmp, "2");
        }
        #endregion

        #region Cad离线装修大样图.
        /// <summary>
        /// Builds offline CAD detail drawings. It empties cnc\data, asks the 3D panel to write
        /// plantdata.xml there, and starts the CAD tool only if that file appeared. Any exception
        /// is shown with its message and stack trace.
        /// </summary>
        private void Button_Click_39(object sender, RoutedEventArgs e)
        {
            //离线CAD大样图接口
            //1.先检查并清空cnc/data目录
            //2.导出CAD离线文件到cnc/data目录下
            //调用F3D的CAD命令,先清空data目录
            try
            {
                // cnc\data is cleared first so an old plantdata.xml cannot pass the existence
                // check.
                WPF3D.Helper.FileHelper.DeleteDir(exePath + @"\cnc\data", false);
                string xmlPath = exePath + @"\cnc\data\plantdata.xml";
                // The argument is a query-style string: ShowLink=0, the output path, and an empty
                // SalesName.
                GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.PlantXmlCommand, "ShowLink=0&XmlFile=" + xmlPath + "&SalesName=");
                if (File.Exists(xmlPath))
                {
                    var exename = exePath + @"\CNC\CADdraw.exe";
                    if (!File.Exists(exename))
                    {
                        MessageBox.Show("未找到" + exename);
                    }

                    // The CNC folder is passed as the working directory.
                    ShellExecute(exename, "", exePath + @"\CNC");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ex.StackTrace);
            }
        }
        #endregion

        #region 测漏.
        private void Button_Click_40(object sender, RoutedEventArgs e)
        {
            // Sends TextForLeakPatch with the argument "2".
            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.TextForLeakPatch, "2");
        }
        #endregion

        #region 更新资料.
        private void btnUpdateInfo_Click(object sender, RoutedEventArgs e)
        {
            // Opened with Show, not ShowDialog, so the main window stays usable while the update
            // window is open.
            new global::MainMenuInfo.Management.UpdateInfoPart() { Owner = this }.Show();
        }
        #endregion

        #region Btn备份对象.
        private void opt_BeiFen_MouseEnter_1(object sender, MouseEventArgs e)
        {
            // The backup list is shown on hover; opt_BeiFen_MouseLeave hides it.
            stp_backFile.Visibility = Visibility.Visible;
        }

        private void opt_BeiFen_MouseLeave(object sender, MouseEventArgs e)
        {
            // Hidden keeps the list's layout space, unlike Collapsed, and it is hidden only when
            // the pointer has not moved onto it.
            if (!this.stp_backFile.IsMouseOver)
                stp_backFile.Visibility = Visibility.Hidden;
        }
        #endregion

        private void opt_BeiFen_Click_1(object sender, RoutedEventArgs e)
        {

        }

        #region  鼠标离开panel.
        private void StackPanel_MouseLeave_2(object sender, MouseEventArgs e)
        {
            // Closes all popups only when none of the ten top-menu popups is under the pointer, so
            // moving from the bar into a menu keeps it open.
            if (!pop_topMenuFile.IsMouseOver && !pop_topMenuPic.IsMouseOver && !pop_topMenuRender.IsMouseOver && !pop_topMenuProduct.IsMouseOver && !pop_topMenuSet.IsMouseOver && !pop_topMenuEdit.IsMouseOver && !pop_topMenuHelp.IsMouseOver
                && !pop_topMenuPrice.IsMouseOver && !pop_topMenuToOrder.IsMouseOver && !pop_HouTai.IsMouseOver)
            {
                HiddenAllPop();
            }
        }
        #endregion

        #region Grid.Enter
        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            // Entering this grid closes any open menu popup.
            HiddenAllPop();
        }
        #endregion

        #region Window.Enter
        private void panel_MouseEnter(object sender, MouseEventArgs e)
        {
            // Entering the main panel closes the menus, so they do not stay open over the
            // workspace.
            HiddenAllPop();
        }
        #endregion

        #region Grid.Enter
        private void Grid_MouseEnter_1(object sender, MouseEventArgs e)
        {
            // Same as Grid_MouseEnter, for another grid.
            HiddenAllPop();
        }

        private void Border_MouseEnter(object sender, MouseEventArgs e)
        {
        }
        #endregion

        #region 去云发布.
        private void BtnYunfabu_MouseLeave(object sender, MouseEventArgs e)
        {
        }
        #endregion

        #region 点击使用2d.
        private void Button_MouseLeave(object sender, MouseEventArgs e)
        {
            // Keeps the popups when the pointer moves onto the 2D show/hide popup or the 2D
            // drop-down.
            if (!XianShiYingCang_2D.IsMouseOver&&!DownOpt_2D.IsMouseOver)
                HiddenAllPop();
        }
        #endregion

        #region 
        private void DownOpt_3D_MouseLeave(object sender, MouseEventArgs e)
        {
            // Popups close only when the pointer has left all six 3D-related popups and buttons.
            if(!ShiTuQieHuan.IsMouseOver&&!XianShiFangShi.IsMouseOver&&!BanQiangXianshi.IsMouseOver&&!popQiehuanmoshi.IsMouseOver&&!BtnXianShiYingCang.IsMouseOver&&!XianShiYingCang.IsMouseOver)
            {
                HiddenAllPop();
            }
        }
        #endregion

        #region 下单模式
        private void panelMoshi_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the mode panel keeps the popups open while the pointer is on the mode popup.
            if (!popQiehuanmoshi.IsMouseOver)
            {
                HiddenAllPop();
            }
        }
        #endregion

        #region 150s—Animation.
        #region 创建Animation动画事件.
        /// <summary>
        /// Sets up a 500 ms fade to opacity 0 that reverses, so one cycle lasts 1 s. Completed
        /// starts the element again while KeFuAnimation_State is true, which makes it loop. Each
        /// call adds another Completed handler, so two calls would restart the element twice per
        /// cycle.
        /// </summary>
        public void CreateKeFuAnimation(System.Windows.UIElement elem)
        {
            //duration 持续时间.
            KeFuAnimation.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 500));
            KeFuAnimation.To = 0;
            KeFuAnimation.AutoReverse = true;
            KeFuAnimation.Completed += delegate
            {
                if (KeFuAnimation_State)
                    Start_KeFuAnimation(elem);
            };
        }
        #endregion
        #region 开始Animation动画事件
        /// <summary>
        /// Sets the loop flag and starts the fade on the element, replacing any animation already
        /// running on its Opacity.
        /// </summary>
        public void Start_KeFuAnimation(System.Windows.UIElement elem)
        {
            lock (this)
            {
                KeFuAnimation_State = true;
                elem.BeginAnimation(System.Windows.UIElement.OpacityProperty, KeFuAnimation);
            }
        }
        #endregion
        #region 结束Animation动画事件
        public void End_KeFuAnimation()
        {
            // Only clears the flag; the running cycle finishes and Completed then does not restart
            // it.
            KeFuAnimation_State = false;
        }
        #endregion
        #endregion


        #region 客服弹出框设置.
        #region 客服Animation.
        private void TextBlock_MouseDown_5(object sender, MouseButtonEventArgs e)
        {
            // Toggles the online window from its IsShow state.
            if (win_kefuonline.IsShow)
                win_kefuonline.ThisHidden();
            else
                win_kefuonline.ThisShow();
        }
        #endregion
        #region 参数-菜单-模型组模型库-点击.
        private void imgzaixiankefu_MouseLeave(object sender, MouseEventArgs e)
        {

        }
        #endregion
        #region  参数-菜单-模型组模型库-点击.
        private void Button_Click_41(object sender, RoutedEventArgs e)
        {

        }
        #endregion
        #region  参数-菜单-模型组模型库-点击.
        private void Button_Click_42(object sender, RoutedEventArgs e)
        {
            // Closes the kefu popup.
            kefu.IsOpen = false;
        }
        #endregion

        #region 离开时，隐藏
        private void imgzaixiankefu_MouseLeave_2(object sender, MouseEventArgs e)
        {
        }

        private void kefu_MouseLeave_1(object sender, MouseEventArgs e)
        {
            // Leaving the kefu popup closes it.
            kefu.IsOpen = false;
        }

        #endregion

        #endregion
    }
}
