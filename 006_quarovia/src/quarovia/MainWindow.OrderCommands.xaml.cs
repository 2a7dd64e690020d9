/*
 * Menu and toolbar handlers for ordering, production data export, management windows and a few 3D
 * display switches on the main window. Most handlers follow the same pattern: close open popups,
 * pass a gate (2D/3D mode via Scence_Set.OptIs2D, the CheckCx3dKeySilent(7) dongle check, the
 * PowerType permission level, or a cached manager login), then send a string command to Panel_3D
 * or open a dialog. The export paths call CutToXiaDanModel before sending their load commands. The
 * AI order check takes zip files one at a time from a folder, importing each and deleting it.
 * Fields shared with the rest of the class include SCDD_SaveString, Ask_SCDD and
 * IsVerManageProduct.
 */
using CYNENOR_BaseService;
using GarraVia;
using quarovia.ChildForm;
using quarovia.MainMenuInfo;
using quarovia.MainMenuInfo.ZestPartInfo;
using quarovia.Popup;
using Cynenor_Common;
using Cynenor_Common.Helper;
using BRIRIVIK;
using BRIRIVIK.Helper;
using MainMenuInfo.Management;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Interop;
using ZdfFlatUI;

namespace quarovia
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 下单指令

        /// <summary>
        /// Refuses to run in 2D and requires the dongle. With ProductLibrary 0 it opens CreateOrder
        /// in DaoChuShengChanShuJu mode, seeded with the remembered order text. Any other library
        /// value opens ShenChenDingDan mode with no seed and ignores the result.
        /// </summary>
        private void opt_ImportKongWei_Click(object sender, RoutedEventArgs e)
        {HiddenAllPop();
            if (Scence_Set.OptIs2D)
            {
                ZMessageBox.Show("请到三维使用此功能");
                return;
            }
            if (Panel_3D.CheckCx3dKeySilent(7))
            {
                if(AppSettingUser.ProductLibrary==0)
                {
                    // The keep-order question is only asked when there is remembered text and
                    // Ask_SCDD is still set. Clearing Ask_SCDD afterwards means later clicks reuse
                    // the remembered text without asking again, for as long as the flag stays
                    // false.
                    if (!string.IsNullOrEmpty(Scence_Set.SCDD_SaveString) && Ask_SCDD)
                    {
                        if (!StyleHelper.ShowMessageBox_Ask("是否保留订单信息？"))
                        {
                            Scence_Set.SCDD_SaveString = "";
                        }
                        Ask_SCDD = false;
                    }

                    global::MainMenuInfo.Management.CreateOrder createOrder = new global::MainMenuInfo.Management.CreateOrder(global::MainMenuInfo.Management.OpenType.DaoChuShengChanShuJu, Scence_Set.SCDD_SaveString);
                    createOrder.Owner = this;
                    bool? result = createOrder.ShowDialog();
                    // Only a confirmed dialog overwrites the remembered text. Cancelling or
                    // closing the dialog keeps the previous value for the next open.
                    if (result == true)
                    {
                        Scence_Set.SCDD_SaveString = createOrder.GetRemberString();
                    }
                }
                else
                {
                    // In this branch nothing is remembered and the dialog result is discarded, so
                    // no state carries over between opens.
                    global::MainMenuInfo.Management.CreateOrder createOrder = new global::MainMenuInfo.Management.CreateOrder(global::MainMenuInfo.Management.OpenType.ShenChenDingDan, null);
                    createOrder.Owner = this;
                    bool? result = createOrder.ShowDialog();
                    return;
                }

            }
            else
            {
                StyleHelper.ShowMessageBox_Error("请插入加密锁");
            }
        }

        /// <summary>
        /// Starts LocalDataManage.exe from WebSetting.exePath, using that folder as the working
        /// directory, but only when the dongle check passes. The process is started and not waited
        /// on.
        /// </summary>
        private void btn_baojiahoutai_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            if (Panel_3D.CheckCx3dKeySilent(7))
            {
                // The folder and the file name are joined by plain concatenation, so
                // WebSetting.exePath must already end with a path separator.
                string exe = $"{WebSetting.exePath}LocalDataManage.exe";

                Process p = new Process();
                p.StartInfo.CreateNoWindow = true;                          //屏蔽控制台窗口
                p.StartInfo.WorkingDirectory = WebSetting.exePath;       //要调用的exe的路径
                p.StartInfo.FileName = exe;
                p.Start();
            }
            else
            {
                ZMessageBox.Show("请插入加密锁");
            }
        }
        /// <summary>
        /// Returns true when a manager login has already succeeded this session, or when the dongle
        /// is present. Only a successful LoginVerify is cached in IsVerManageProduct, so the dongle
        /// is re-checked on every call until a login succeeds. With no dongle and a ProductLibrary
        /// other than 0, it returns false without prompting.
        /// </summary>
        public bool CheckLock()
        {
            if (!IsVerManageProduct)
            {
                if (!Panel_3D.CheckCx3dKeySilent(7))
                {
                    if (AppSettingUser.ProductLibrary == 0)
                    {
                        LoginVerify loginVerify = new LoginVerify(0);
                        loginVerify.Owner = this;
                        loginVerify.ShowDialog();
                        if (loginVerify.DialogResult == true)
                        {
                            IsVerManageProduct = true;
                        }
                    }
                }
                else
                {
                    return true;
                }

            }
            return IsVerManageProduct;

        }

        /// <summary>
        /// Checks whether a named feature may run. 2D mode always fails with its own message. The
        /// dongle grants every name. Without it, the two export names need PowerType of at least 1
        /// and the two product-making names need at least 2; any other name fails. Example:
        /// PowerType 1 with "产品制作" fails the second test, so the permission error is shown and
        /// false is returned.
        /// </summary>
        public bool Check_CanUse(string checkName)
        {
            if (Scence_Set.OptIs2D)
            {
                StyleHelper.ShowMessageBox_Error("请到三维使用此功能");
                return false;
            }
            bool result = false;
            if (Panel_3D.CheckCx3dKeySilent(7))
            {
                result = true;
            }
            else
            {

                int powerType = AppSettingUser.PowerType;
                if (checkName == "导出CXB" || checkName == "导出现有数据包")
                {
                    if (powerType >= 1)
                    {
                        result = true;
                    }
                }
                if (checkName == "产品制作" || checkName == "结构五金和布孔设置")
                {
                    if (powerType >= 2)
                    {
                        result = true;
                    }
                }
            }
            if (!result)
            {
                StyleHelper.ShowMessageBox_Error("无此权限，请申请开通相关权限或插入加密锁");
            }

            return result;
        }

        /// <summary>
        /// Starts the background login-location check before opening the back-office popup; the
        /// popup itself closes on mouse leave.
        /// </summary>
        private void opt_HouTaiManage_Click(object sender, RoutedEventArgs e)
        {
            CheckIsLoad();
            pop_HouTai.IsOpen = true;
        }

        private void pop_HouTai_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            pop_HouTai.IsOpen = false;
        }

        /// <summary>
        /// The checkbox state is both sent to the 3D panel and written to config key
        /// FuncID_FileCodeWarn, so the choice survives a restart.
        /// </summary>
        private void opt_FileCodeWarn_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            if (opt_FileCodeWarn.IsChecked == true)
            {
                Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_FileCodeWarn_Show, "1");
                ConfigXML.WriteConfigXMLData("FuncID_FileCodeWarn", "1");
            }
            else
            {
                Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_FileCodeWarn_Show, "0");
                ConfigXML.WriteConfigXMLData("FuncID_FileCodeWarn", "0");
            }
        }

        /// <summary>
        /// Same on/off pattern as the file code warning, but this setting is only sent to the 3D
        /// panel and is not persisted.
        /// </summary>
        private void opt_ModLinkState_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            if (opt_ModLinkState.IsChecked == true)
            {
                Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_ShezhilqxuanzhongMOKUAI, "1");
            }
            else
            {
                Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_ShezhilqxuanzhongMOKUAI, "0");
            }
        }

        private void Button_Click_53(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The following save handlers share the "产品制作" gate, which without the dongle requires
        /// PowerType 2 or higher.
        /// </summary>
        private void opt_SaveCompose_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            if (!Check_CanUse("产品制作"))
            {
                return;
            }
            Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_SaveCompose, "");
        }

        private void opt_SaveGuiGroup_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            if (!Check_CanUse("产品制作"))
            {
                return;
            }
            Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_SaveGuiGGroup, "");
        }

        private void opt_ClearMatGroup_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            if (!Check_CanUse("产品制作"))
            {
                return;
            }
            // The "panel" argument distinguishes this clear from opt_clearmat_Click, which sends
            // the same command with an empty argument and no permission gate.
            Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_Modify_ClearMaterial, "panel");

        }

        private void opt_SaveDoorGroup_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            if (!Check_CanUse("产品制作"))
            {
                return;
            }
            Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_Save_DoorPart, "");
        }

        private void opt_SaveZCompose_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            if (!Check_CanUse("产品制作"))
            {
                return;
            }
            Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_SaveZCompose, "");
        }

        /// <summary>
        /// Sends "1" or "0" for scene-based automatic drilling; like the module link toggle, it is
        /// not saved to config.
        /// </summary>
        private void opt_CurSceneDrill_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            if (opt_CurSceneDrill.IsChecked == true)
            {
                Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_IsAutoDrill_ByScene, "1");
            }
            else
            {
                Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_IsAutoDrill_ByScene, "0");
            }
        }

        /// <summary>
        /// This handler and the next both need the "导出CXB" permission and differ only in the flag
        /// passed to ImportCXB.
        /// </summary>
        private void opt_ImportCXB_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            if (!Check_CanUse("导出CXB"))
            {
                return;
            }
            ImportCXB(false);
        }

        private void opt_XianYouXiaDan_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            if (!Check_CanUse("导出CXB"))
            {
                return;
            }
            ImportCXB(true);
        }


        /// <summary>
        /// Switches to order mode, asks for a .cxb target path, then sends Command_LoadCXB with an
        /// ampersand-separated key=value string. Example: path C:\a.cxb with ResetLink true gives
        /// "XmlFile=C:\a.cxb&amp;OnlyBom=1&amp;ShowWarn=1&amp;ResetLink=0". With false, it appends
        /// OrderCode instead of ResetLink.
        /// </summary>
        public void ImportCXB(bool ResetLink)
        {
            CutToXiaDanModel();
            SaveFileDialog saveFile = new SaveFileDialog();
            saveFile.Filter = $"|*.cxb";

            if (saveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string folderPath = saveFile.FileName;
                if (folderPath != "")
                {
                    string ConfigString = "XmlFile=" + folderPath + "&OnlyBom=1&ShowWarn=1";
                    if (ResetLink)
                    {
                        ConfigString = ConfigString + "&ResetLink=0";
                    }
                    else
                    {
                        // The order code is the current local time as year, month, day, hour,
                        // minute and second followed by four fractional-second digits, 18 digits
                        // in all.
                        string OrderCode = string.Format("{0:yyyyMMddHHmmssffff}", DateTime.Now);
                        ConfigString = ConfigString + "&OrderCode=" + OrderCode;
                    }
                    Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_LoadCXB, ConfigString);
                }
            }
        }

        /// <summary>
        /// This handler and the single-room and selection handlers below only pass a mode name to
        /// CreateDingDan; gating is left to that method.
        /// </summary>
        private void opt_xianyouxiadan_Click_1(object sender, RoutedEventArgs e)
        {
            CreateDingDan("现有数据下单");
        }

        private void opt_SignRoom_Click_1(object sender, RoutedEventArgs e)
        {
            CreateDingDan("单房间下单");
        }

        /// <summary>
        /// Exports the current design as a zip holding bom.xml and a compressed design.dsg. Inside
        /// this method exePath is the local crm folder, which hides the class member of the same
        /// name used by the AI check methods.
        /// </summary>
        private void opt_NowData_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            if (!Check_CanUse("导出现有数据包"))
            {
                return;
            }

            string exePath = AppPtah + "cnc\\crm\\";
            string bompath = exePath + "\\bom.xml";
            string dsgpath = exePath + "\\design.cxf";
            // The old outputs are deleted first, so the existence check below reflects only this
            // export. File.Delete does not throw when the file is absent.
            File.Delete(bompath);
            File.Delete(dsgpath);
            CutToXiaDanModel();
            // The files are checked straight after this command returns, so the export only
            // succeeds if the 3D panel has written both files into the crm folder by then.
            Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_LoadCXB, "&SaveCx3d=1&ResetLink=0&OnlyBom=0");

            if (File.Exists(bompath) && File.Exists(dsgpath))
            {
                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Filter = $"|*.zip";

                if (saveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string savePath = saveFile.FileName;
                    string zipFilePath = exePath + "tempDic";
                    // The temporary folder is wiped and recreated so no leftovers from a previous
                    // run end up in the archive.
                    if (Directory.Exists(zipFilePath))
                    {
                        Directory.Delete(zipFilePath, true);
                    }
                    Directory.CreateDirectory(zipFilePath);
                    string bom = zipFilePath + "//bom.xml";
                    string dsg = zipFilePath + "//design.cxf";
                    File.Copy(bompath, bom);
                    File.Copy(dsgpath, dsg);
                    // design.cxf is compressed on its own into design.dsg, and the uncompressed
                    // copy is removed, so the outer archive holds only bom.xml and design.dsg.
                    ZipHelper.ZipFile(dsg, zipFilePath + "//design.dsg");
                    File.Delete(dsg);
                    string outPath = exePath + "order.zip";
                    ZipHelper.ZipFiles(zipFilePath, outPath, 8, "", "");
                    // The archive is built as order.zip in the crm folder and copied to the chosen
                    // path, overwriting any existing file. order.zip itself stays behind and is
                    // replaced on the next export.
                    File.Copy(outPath, savePath, true);
                    Directory.Delete(zipFilePath, true);
                }
            }
            else
            {
                StyleHelper.ShowMessageBox_Error("文件生成错误，请重试！");
            }
        }

        /// <summary>
        /// Acts only for ProductLibrary 1 and error code 101: it offers to save the current plan,
        /// then ends the process whatever the answer. Every other case returns true with no effect.
        /// </summary>
        public bool SelectErrCode(int errCode)
        {
            if (AppSettingUser.ProductLibrary == 1)
            {
                if (errCode == 101)
                {
                    CXMessageBox cXMessageBox = new CXMessageBox(BoxType.Ask, "检测到您在其它地方登录,将强制退出，是否保存当前方案？");
                    cXMessageBox.Owner = this;
                    var result = cXMessageBox.ShowDialog();
                    if (result == true)
                    {
                        N_BaoCunWenJian();
                    }
                    Process.GetCurrentProcess().Kill();
                    System.Windows.Application.Current.Shutdown();
                }
            }
            return true;
        }

        /// <summary>
        /// Does nothing when ComputerMac is null or empty, or when ProductLibrary is not 1. The MAC
        /// check runs asynchronously through BeginInvoke so the UI is not blocked.
        /// </summary>
        public void CheckIsLoad()
        {
            if (string.IsNullOrEmpty(ComputerMac))
            {
                return;
            }
            if (AppSettingUser.ProductLibrary == 1)
            {
                new Action(new Action(() =>
                {
                    string ID = WebSetting.LoginResultData.Id;
                    var result = RightMenuServices.CheckMacAddr(ID, ComputerMac);
                    // The result is marshalled back with Dispatcher.Invoke because the message box
                    // must be owned by and shown on the UI thread.
                    this.Dispatcher.Invoke(new Action(() =>
                    {

                        // The forced exit happens only when the call failed and the message equals
                        // this exact mismatch text; any other failure, or a reworded message, is
                        // ignored.
                        if (result.Msg == "登陆用户mac地址和验证mac地址不一致！" && !result.Success)
                        {
                            CXMessageBox cXMessageBox = new CXMessageBox(BoxType.Ask, "检测到您在其它地方登录,将强制退出，是否保存当前方案？");
                            cXMessageBox.Owner = this;
                            var boxResult = cXMessageBox.ShowDialog();
                            if (boxResult == true)
                            {
                                N_BaoCunWenJian();
                            }
                            Process.GetCurrentProcess().Kill();
                            System.Windows.Application.Current.Shutdown();
                        }
                    }));
                })).BeginInvoke(null, null);
            }
        }

        /// <summary>
        /// The two modular management windows both require CheckLock and open non-modally with
        /// different MangerType values; the cabinet board manager below has no gate.
        /// </summary>
        private void Opt_1988Manage_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckLock())
            {
                return;
            }
            Manger_Modular manager = new Manger_Modular(MangerType.TaoCan);
            manager.Owner = this;
            manager.Show();
        }

        private void Opt_BiaoZhun_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckLock())
            {
                return;
            }
            Manger_Modular manager = new Manger_Modular(MangerType.BiaoZhunMoKuai);
            manager.Owner = this;
            manager.Show();
        }

        private void Opt_ManageGuiBoard_Click(object sender, RoutedEventArgs e)
        {
            Manage_GuiBoard manage_GuiBoard = new Manage_GuiBoard();
            manage_GuiBoard.Owner = this;
            manage_GuiBoard.Show();
        }

        /// <summary>
        /// Processes the first zip found in the AICheckOrderFiles folder. When none is present, it
        /// tells the user which folder to fill; TestHaveAiFile creates that folder if it is
        /// missing.
        /// </summary>
        private void opt_AICheckOrder_Click(object sender, RoutedEventArgs e)
        {
            string filePath = TestHaveAiFile();
            if (filePath != "")
            {
                CutToXiaDanModel();
                AiCheckOrderDisPose(filePath);
                StyleHelper.ShowMessageBox_Info("处理完毕");
            }
            else
            {
                StyleHelper.ShowMessageBox_Info("请先添加订单文件到" + exePath + "\\AICheckOrderFiles");
            }
        }

        /// <summary>
        /// Returns the first .zip found, or an empty string when there is none or the folder was
        /// only just created. Which file counts as first depends on the order Directory.GetFiles
        /// lists them, and that order is not guaranteed.
        /// </summary>
        public string TestHaveAiFile()
        {
            var result = "";
            string dicPath = exePath + "\\AICheckOrderFiles";
            if (Directory.Exists(dicPath))
            {
                string[] filesPath = Directory.GetFiles(dicPath, "*.zip");
                if (filesPath.Length != 0)
                {
                    result = filesPath[0];
                }
            }
            else
            {
                Directory.CreateDirectory(dicPath);
            }
            return result;
        }

        /// <summary>
        /// Imports one order zip and writes its BOM info to an AICheckResult subfolder beside it,
        /// using the zip's base name. Example: D:\in\A.zip produces D:\in\AICheckResult\A.xml.
        /// </summary>
        public void AiCheckOrderDisPose(string zipPath)
        {
            if (!File.Exists(zipPath))
            {
                return;
            }
            if (ImprotOrderFile(zipPath))
            {
                string wjj = Path.GetDirectoryName(zipPath) + "\\AICheckResult\\";
                if (!Directory.Exists(wjj))
                {
                    Directory.CreateDirectory(wjj);
                }
                string name = Path.GetFileNameWithoutExtension(zipPath);
                string savePath = wjj + name + ".xml";
                string argsStr = $"ResetLink=1&ShowWarn=0&XmlFile={savePath}";
                Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_Show_BomInfo, argsStr);
                // Deleting the processed zip is what lets the next TestHaveAiFile return a
                // different file. Without it, auto-next would keep reprocessing the same file.
                File.Delete(zipPath);
                // With auto-next checked, this recurses until the folder holds no zip or an import
                // fails, adding one stack frame per file. A failed import stops the chain and
                // leaves that zip in place.
                if (opt_AIAutoCutNext.IsChecked == true)
                {
                    var backPath = TestHaveAiFile();
                    if (backPath != "")
                    {
                        AiCheckOrderDisPose(backPath);
                    }
                }
            }
            else
            {
                StyleHelper.ShowMessageBox_Error($"打开{zipPath}文件失败，请检查");
            }

        }

        /// <summary>
        /// Persists the auto-next choice as the text "true" or "false" under AiCheck_AuToNext.
        /// </summary>
        private void AIAutoCutNext_Click(object sender, RoutedEventArgs e)
        {
            if (opt_AIAutoCutNext.IsChecked == true)
            {
                ConfigXML.WriteConfigXMLData("AiCheck_AuToNext", "true");
            }
            else
            {
                ConfigXML.WriteConfigXMLData("AiCheck_AuToNext", "false");
            }
        }

        private void opt_BatchUpload_Click(object sender, RoutedEventArgs e)
        {
            BatchUpload batchUpload = new BatchUpload();
            batchUpload.Owner = this;
            batchUpload.ShowDialog();
        }

        #endregion

        /// <summary>
        /// In 2D mode this silently does nothing; otherwise it asks the 3D panel to open its main
        /// window.
        /// </summary>
        private void opt_OpenC3d_Click(object sender, RoutedEventArgs e)
        {
            if (!Scence_Set.OptIs2D)
            {
                HiddenAllPop();
                Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_OpenMainWindow, "");
            }
        }

        private void opt_caizhibianji(object sender, RoutedEventArgs e)
        {
            Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_ShowMaterialManage,"");
        }


        private void opt_clearmat_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_Modify_ClearMaterial, "");
        }

        /// <summary>
        /// Without the dongle, the structural hardware and drilling setup needs PowerType 2 or
        /// higher, as checked in Check_CanUse.
        /// </summary>
        private void opt_JieGouWuJin_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            if (!Check_CanUse("结构五金和布孔设置"))
            {
                return;
            }
            Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_JieGouWuJin_ByDrill, "");
        }

        private void opt_xianyouXuanZeXiaDan_Click(object sender, RoutedEventArgs e)
        {
            CreateDingDan("现有数据选择下单");
        }

        /// <summary>
        /// Closes the part and component editing panels before opening global settings.
        /// </summary>
        private void Opt_QuanJuSet_Click(object sender, RoutedEventArgs e)
        {
            Close_win_Panel_BuJianBianJi();
            Close_win_Panel_ZuJianBianJi();
            QuanJuSheZhi();
        }

        /// <summary>
        /// In 2D mode the checkbox is reverted and nothing is sent. Note the inverted values:
        /// checked sends "0" and unchecked sends "1".
        /// </summary>
        private void checkZhengTiXuanZe_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();
            if (TestIs2D())
            {
                checkZhengTiXuanZe.IsChecked = false;
                return;
            }

            if (checkZhengTiXuanZe.IsChecked == true)
            {
                Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_SetShowSelect, "0");
            }
            else
            {
                Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.Command_SetShowSelect, "1");
            }
        }

        /// <summary>
        /// This handler and the next require CheckLock and open FittingsManag modally, differing
        /// only in the FittingType.
        /// </summary>
        private void opt_GongChengWeiYu_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckLock())
            {
                return;
            }
            FittingsManag fittingsManag = new FittingsManag(FittingType.GongChengWeiYu);
            fittingsManag.Owner = this;
            fittingsManag.ShowDialog();
        }

        private void opt_GonChengChuGui_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckLock())
            {
                return;
            }
            FittingsManag fittingsManag = new FittingsManag(FittingType.GongChengChuGui);
            fittingsManag.Owner = this;
            fittingsManag.ShowDialog();
        }

        /// <summary>
        /// Loads the chosen XML through _server.Open_3VJ_File, then calls SetStyleIs2DOr3D with
        /// both flags false to update the interface after loading.
        /// </summary>
        private void opt_import3WJfile_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllPop();

            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = $"(.xml)|*.xml";
            var result = openFileDialog.ShowDialog();
            if (result == true)
            {
                _server.Open_3VJ_File($"{openFileDialog.FileName}");
                SetStyleIs2DOr3D(false, false);
            }
        }

        private void StackPanel_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {

        }

        /// <summary>
        /// Opens the skin settings window modally, owned by the main window.
        /// </summary>
        private void set_skin_Click(object sender, RoutedEventArgs e)
        {
            Win_SetSkin win_SetSkin = new Win_SetSkin();
            win_SetSkin.Owner = this;
            win_SetSkin.ShowDialog();
        }
    }
}
