/*
 * Links the main window to an external CRM service, opens and places the floating parameter panels
 * that the 3D server fills, and handles several menu buttons. Before it saves, the CRM path reads
 * settings, asks the service over HTTP whether CRM is switched on and whether the house file
 * exists, then runs a helper executable and waits for it to exit. The right-side edit panels share
 * state with the 3D server: each passes its window handle as a string to a server call that
 * populates it. The global-settings panel is kept and reused, while the part and group edit panels
 * are rebuilt on each open and guarded by flags.
 */
using Cynenor_Common;
using BririVik;
using LorriVo;
using WpfAnimatedGif;
using LorriVo._DTO.Model;
using System;
using System.Diagnostics;
using System.Windows;
using ICSharpCode.SharpZipLib.Zip;
using WinForms = System.Windows.Forms;
using System.Net.Http;
using Newtonsoft.Json;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Collections.Generic;
using quarovia.MainMenuInfo;
using Win = System.Windows;
using System.Windows.Forms;
using Scene = ScenseBase.Scene;

namespace quarovia
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow
    {
        #region 2.0 连接CRM
        /// <summary>
        /// Returns true when the CRM link is switched off, not configured, or not for client
        /// "ZENRORO", and also when the file already exists and this is not a save-as (IsLinCun).
        /// It returns false only when a CRM request fails or the helper does not report success.
        /// </summary>
        public bool ConnectionZenroroCRM(bool IsLinCun = false)
        {
            bool result = true;
            string openConnectCRM = System.Configuration.ConfigurationSettings.AppSettings["ConnecZenroroCRM"];
            string url = System.Configuration.ConfigurationSettings.AppSettings["ConnecZenroroCRMURL"];
            // All four conditions must hold, with "true" matched in any case; otherwise no request
            // is made. The URL is joined to paths by plain concatenation, so the configured value
            // must end with a slash.
            if (!string.IsNullOrEmpty(openConnectCRM) && openConnectCRM.ToLower() == "true" && Cynenor_Common.AppSettingUser.ClientName == "ZENRORO" && !string.IsNullOrEmpty(url))
            {
                string WebUrl1 = url + "innovation/data/switch";
                dynamic getCRMswitch = GetHttpClientData(WebUrl1);
                // A null reply from a failed request and any message other than "开启" both lead to
                // the error box and a false result.
                if (getCRMswitch != null && getCRMswitch.msg == "开启") //开启CRM开关
                {
                    // The house GUID is the id in the existence query and is also passed on to the
                    // helper process.
                    string pathUID = _server_2D.GetHouseGUID();
                    string WebUrl = url + "innovation/data/isExistence?id=" + pathUID;
                    dynamic getCRMMessage = GetHttpClientData(WebUrl);
                    if (getCRMMessage != null)
                    {
                        if (IsLinCun && getCRMMessage.msg == "文件不存在")
                        {
                            IsLinCun = true;
                        }
                        // If the file is already known and this is not a save-as, it returns true
                        // and the helper is not run.
                        if (getCRMMessage.msg == "文件已存在" && !IsLinCun)
                        {
                            return result;
                        }
                        result = DYCRM(pathUID, IsLinCun);
                    }
                    else
                    {
                        StyleHelper.ShowMessageBox_Error("连接CRM程序错误，请检测网络是否正常");
                        result = false;
                    }
                }
                else
                {
                    StyleHelper.ShowMessageBox_Error("连接示例家居CRM程序错误，请检测网络是否正常");
                    result = false;
                }
            }
            return result;
        }
        /// <summary>
        /// Blocks on the async GET and on reading the body, and parses the body as untyped JSON for
        /// dynamic member access such as msg. A non-success status or any exception gives null,
        /// which callers treat as a connection failure.
        /// </summary>
        public dynamic GetHttpClientData(string url)
        {
            try
            {
                HttpClient client = new HttpClient();
                var responseString = client.GetAsync(url);
                if (responseString.Result.IsSuccessStatusCode)
                {
                    dynamic clientResultJson = JsonConvert.DeserializeObject(responseString.Result.Content.ReadAsStringAsync().Result);
                    return clientResultJson;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }

        }
        /// <summary>
        /// Starts the helper with no window and blocks until it exits, so the UI thread waits for
        /// the whole CRM exchange. Success depends on ZenroroCRMMessage containing "True" by the
        /// time the wait ends.
        /// </summary>
        public bool DYCRM(string guid, bool isLingCun)
        {
            try
            {
                int ID = Process.GetCurrentProcess().Id;
                // Cleared before the helper starts, so text left from an earlier run cannot count
                // as success.
                ZenroroCRMMessage = "";
                string filePath = exePath + "/DesignClient/CYNENOR_ConnectCRM.exe";

                Process pc = new Process();                 // 创建Process对象
                pc.StartInfo.CreateNoWindow = true;        // 不创建新窗口
                pc.StartInfo.FileName = filePath;                // 指明EXE程序文件的完整路径，可以根据需要，改变此处的路径。
                // Arguments are joined with '!'; for guid "abc", process id 4120 and no save-as
                // the string is "ConnecCRM_WenJian!abc!4120!False", because a bool prints as True
                // or False.
                pc.StartInfo.Arguments = "ConnecCRM_WenJian!" + guid + '!' + ID + '!' + isLingCun;   // 用!隔开的变量
                pc.Start();                                // 启动EXE程序
                pc.WaitForExit();
                if (ZenroroCRMMessage.Contains("True"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                WinForms.MessageBox.Show(ex.Message);
                return true;
            }
        }

        #endregion

        #region 3.0 功能UI

        #region 清关界面状态
        private void Obj_HouseName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Skips changes raised while the window is still loading.
            if (!IsLoaded) return;
            if ((sender as System.Windows.Controls.TextBox).Text == "新建方案")
            {
                checkMove.IsChecked = true;
                // The name "新建方案" checks checkMove and sends CloseRed with "1"; any other name
                // unchecks it and sends "0".
                GarraVia.Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.CloseRed, "1");
            }
            else
            {
                checkMove.IsChecked = false;
                GarraVia.Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.CloseRed, "0");
            }
        }
        #endregion

        #region 全局设置
        private void Button_Click_52(object sender, Win.RoutedEventArgs e)
        {
            HiddenAllPop();
            ChildForm.Win_SetSD win_SetSD = new ChildForm.Win_SetSD() { Owner = this };
            win_SetSD.ShowDialog();
        }
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // A null IsChecked counts as false.
            Scence_Set.m_sence.N_SetCatchWall(catchWall.IsChecked == true);
        }
        /// <summary>
        /// Created once and hidden rather than closed, so later calls reuse it and rebind its
        /// handle only when it is not showing. In 2D mode nothing is opened.
        /// </summary>
        public void QuanJuSheZhi()
        {
            HiddenAllPop();
            if (Scence_Set.OptIs2D) return;
            win_rightmenu.HiddenRightPanel();
            if (win_Panel_QuanJuSet == null)
            {
                win_Panel_QuanJuSet = CreateWin_PanelParam_Right("全局设置", true);
                
                var win_pan_qjht = win_Panel_QuanJuSet.GetIntptr().ToString();
                // CreateWin_PanelParam_Right has already shown the panel, so only the 3D server
                // binding is needed here.
                _server_3D.FuncID_GlobalSet(win_pan_qjht);
            }
            else
            {
                if (!win_Panel_QuanJuSet.ShowState)
                {
                    var win_pan_qjht = win_Panel_QuanJuSet.GetIntptr().ToString();
                    _server_3D.FuncID_GlobalSet(win_pan_qjht);
                    win_Panel_QuanJuSet.ThisShow();
                }
            }
        }
        public void Close_win_Panel_QuanJuSet()
        {
            if (win_Panel_QuanJuSet != null)
            {
                win_Panel_QuanJuSet.ThisHidden();
            }
        }
        #endregion

        #region 部件编辑
        /// <summary>
        /// The title is set before the 2D check, so it runs even when no panel opens. BuJianIsShow
        /// blocks a second panel while one is open.
        /// </summary>
        public void BuJianBianJi()
        {
            HiddenAllPop();
            N_SetTitle("部件编辑按钮");
            if (Scence_Set.OptIs2D) return;
            if (BuJianIsShow) return;
            BuJianIsShow = true;
            win_rightmenu.HiddenRightPanel();
            win_Panel_BuJianBianJi = CreateWin_PanelParam_Right("部件编辑",false);
            // Closing the panel by any route clears the flag so it can be opened again.
            win_Panel_BuJianBianJi.Closed += (sender, e) =>
            {
                BuJianIsShow = false;
            };
            var win_pan_qjht = win_Panel_BuJianBianJi.GetIntptr().ToString();
            _server_3D.FuncID_PanelParam(win_pan_qjht);
        }
        public void Close_win_Panel_BuJianBianJi()
        {
            if (win_Panel_BuJianBianJi != null)
            {
                // Close raises Closed, which resets BuJianIsShow; setting the field to null makes
                // the next open build a new window.
                win_Panel_BuJianBianJi.Close();
                win_Panel_BuJianBianJi = null;
            }
        }
        #endregion

        #region 组件编辑
        /// <summary>
        /// Same flow as the part editor, guarded by ZuJianIsShow and bound through
        /// FuncID_GroupEdit.
        /// </summary>
        public void ZuJianBianJi()
        {
            HiddenAllPop();
            if (Scence_Set.OptIs2D) return;
            if (ZuJianIsShow) return;
            ZuJianIsShow = true;
            win_rightmenu.HiddenRightPanel();
            win_Panel_ZuJianBianJi = CreateWin_PanelParam_Right("组件编辑",false);
            win_Panel_ZuJianBianJi.Closed += (sender, e) =>
            {
                ZuJianIsShow = false;
            };
            var win_pan_qjht = win_Panel_ZuJianBianJi.GetIntptr().ToString();
            _server_3D.FuncID_GroupEdit(win_pan_qjht);
        }
        public void Close_win_Panel_ZuJianBianJi()
        {
            if (win_Panel_ZuJianBianJi != null)
            {
                win_Panel_ZuJianBianJi.Close();
                win_Panel_ZuJianBianJi = null;
            }
        }
        #endregion

        #region 关闭所有悬浮面板
        /// <summary>
        /// The two edit panels are closed and released, while the global-settings panel is only
        /// hidden so it stays reusable.
        /// </summary>
        public void Close_All_PanelParam()
        {
            Close_win_Panel_ZuJianBianJi();
            Close_win_Panel_BuJianBianJi();
            Close_win_Panel_QuanJuSet();
        }
        #endregion

        #endregion

        #region 4.0 工具

        #region 创建

        /// <summary>
        /// Shows the panel first, then places it beside win_rightmenuRight: by default its right
        /// edge meets the menu's left edge, 10 units lower and 20 shorter. With menu Left 1500 and
        /// panel Width 300, Left becomes 1200.
        /// </summary>
        public Win_PanelParam CreateWin_PanelParam_Right(string title, bool Btn_IsHidden = false)
        {
            Win_PanelParam win_Panel = new Win_PanelParam(title, Btn_IsHidden);
            win_Panel.Owner = this;
            win_Panel.ThisShow();
            var locleft = win_rightmenuRight.Left - win_Panel.Width;
            var loctop = win_rightmenuRight.Top + 10;
            var height = win_rightmenuRight.ActualHeight - 20;
            // When the layout is set to 左, the panel goes to the menu's right edge with tops
            // aligned, and the height still loses 20.
            if (App._MainStyle.Loc_Type == ChildForm.LocalType.左)
            {
                locleft = win_rightmenuRight.Left + win_rightmenuRight.Width;
                loctop = win_rightmenuRight.Top;
            }
            win_Panel.Left = locleft;
            win_Panel.Top = loctop;
            win_Panel.Height = height;
            return win_Panel;
        }
        /// <summary>
        /// Keeps one panel per title in AllPop, so a repeat call with a title that is still open
        /// shows and repositions the same window.
        /// </summary>
        public Win_PanelParam CreateWin_PanelParam_Left(string title, bool Btn_IsHidden = false)
        {
            if (!AllPop.TryGetValue(title, out Win_PanelParam win_Panel))
            {
                win_Panel = new Win_PanelParam(title, Btn_IsHidden);
                win_Panel.Closed += (a, b) =>
                {
                    // Removing the entry on close makes the next call with this title create a
                    // fresh panel.
                    AllPop.Remove(title);

                };
                win_Panel.Owner = this;
                AllPop.Add(title, win_Panel);
            }
            win_Panel.ThisShow();
            var locleft = Left;
            var loctop = Top + 280;
            // The panel sits 280 below the window top and ends 30 above its bottom; with Top 0 and
            // ActualHeight 1000 it gets Top 280 and Height 690.
            var height = ActualHeight - 280 - 30;
            int w = 220;
            if (App._MainStyle.Loc_Type == ChildForm.LocalType.左)
            {
                // For the 左 layout the 220-wide panel is aligned 5 in from the window's right edge
                // instead of its left edge.
                locleft = Left + Width - w - 5;
            }
            win_Panel.Left = locleft;
            win_Panel.Top = loctop;
            win_Panel.Height = height;
            win_Panel.Width = w;
            return win_Panel;
        }
        #endregion

        #endregion

        #region Event Functions

        private void opt_fittingInput_Click(object sender, Win.RoutedEventArgs e)
        {
            // Both fitting dialogs stop when CheckLock fails and, unlike the board, brand and
            // material handlers, leave floating popups open.
            if (!CheckLock()) return;
            // The dialog is modal and owned by the main window, so the handler returns only after
            // it closes.
            new MainMenuInfo.ZestPartInfo.FittingsManag(MainMenuInfo.ZestPartInfo.FittingType.YiGuiPeiJian)
            {
                Owner = this
            }.ShowDialog();
        }
        private void opt_ChuGuifittingInput_Click_1(object sender, Win.RoutedEventArgs e)
        {
            if (!CheckLock()) return;
            new MainMenuInfo.ZestPartInfo.FittingsManag(MainMenuInfo.ZestPartInfo.FittingType.ChuGuiPeiJian)
            {
                Owner = this
            }.ShowDialog();
        }
        private void opt_BanCai_Click(object sender, Win.RoutedEventArgs e)
        {
            HiddenAllPop();
            if (!CheckLock()) return;
            // TablePageMessage serves board, brand and material management, and the FittingType
            // value passed in picks which one.
            new MainMenuInfo.ZestPartInfo.TablePageMessage(MainMenuInfo.ZestPartInfo.FittingType.BanCaiGuanLi)
            {
                Owner = this
            }.ShowDialog();
        }

        private void opt_PinPai_Click(object sender, Win.RoutedEventArgs e)
        {
            HiddenAllPop();
            if (!CheckLock()) return;
            new MainMenuInfo.ZestPartInfo.TablePageMessage(MainMenuInfo.ZestPartInfo.FittingType.PinPaiGuanLi)
            {
                Owner = this
            }.ShowDialog();
        }

        private void opt_CaiZhi_Click(object sender, Win.RoutedEventArgs e)
        {
            HiddenAllPop();
            if (!CheckLock()) return;
            new MainMenuInfo.ZestPartInfo.TablePageMessage(MainMenuInfo.ZestPartInfo.FittingType.CaiZhiGuanLi)
            {
                Owner = this
            }.ShowDialog();
        }

       

        private void opt_ImportShengChan_Now_Click(object sender, Win.RoutedEventArgs e)
        {
        }

        #endregion
    }

}
