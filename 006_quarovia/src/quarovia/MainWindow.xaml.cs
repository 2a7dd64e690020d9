/*
 * Controls which features of the main window appear for each client and user, and checks the local
 * software licence at startup. SetShowFunction first puts a fixed set of toolbar buttons and
 * right-hand menu entries back to defaults, then opens them by client name. For the YIGUI client
 * with isInter 1, it passes the server's permission list to Online_SetFunc, which sets
 * AppSettingUser.PowerType and shows or hides controls one permission at a time through
 * Set_ShowHiddenFunc. LocalDetection runs only when AppSettingUser.ProductLibrary is 0. It
 * verifies the stored serial code, then continues, warns, starts update.exe or ends the process
 * according to AppSettingUser.RetCode, and after a "0" result logs in automatically and stores the
 * result in WebSetting.LoginResultData.
 */
using Appoint;
using AppointCx;
using AvalonTool.Main;
using AvalonTool.ViewModel;
using Calculate;
using CefSharp;
using CefSharp.Wpf;
using quarovia.TemporaryAssociatedItem.Model;
using quarovia.Utility;
using CYNENOR_BaseService;
using BRIRIVIK;
using BRIRIVIK.BIZLogic;
using BRIRIVIK.Helper;
using BRIRIVIK.Management;
using BRIRIVIK.Structs;
using BRIRIVIK.Web;
using Cynenor_Common;
using Cynenor_Common.Helper;
using LorriVo;
using LorriVo._3DModel;
using quarovia.ComposeMaterial;
using quarovia.Cpga;
using quarovia.Demo;
using quarovia.MainMenuInfo;
using quarovia.MainMenuInfo.ApartmentInfo;
using quarovia.Popup;
using quarovia.prevent;
using quarovia.PELNERIXIntegration;
using Jiang.AlgorithmAnalyzeOfChamber;
using Jiang.CustomizationAnalysis;
using log4net;
using log4net.Layout;
using MainMenuInfo.TempMonitor;
using MIS;
using Newtonsoft.Json;
using ScenseForUnity;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using Unity3d_zxz;
using UnityWin10API;
using WindowsAPICodePack.Dialogs;
// using EWarpDemo = WarpDemo; // imports a type that no code here uses and no part holds
using Image = System.Drawing.Image;
// using Outline = AppointCx.Outline; // imports a type that no code here uses and no part holds
// using WeiYuChuGui = quarovia.Cpga.WeiYuChuGui; // imports a type that no code here uses and no part holds
// using CypCx = Appoint.CypCx; // imports a type that no code here uses and no part holds
using System.Windows.Forms;
using MainMenuInfo.Management;
using MainMenuInfo.PriceManager;

namespace quarovia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region ---一些变量---
        #region ---系统变量---
        public List<TechnologyFile> App_TechnologyFile;
        //启动时间
        // public int Time = 0;  // repeat of the field in MainWindow.Constructor.xaml.cs; built once there
        //等待框
        // MainMenuInfo.WaittingForm waittingForm;  // repeat of the field in MainWindow.Constructor.xaml.cs; built once there
        #endregion
        #endregion

        internal void SharHuXing()
        {
            // Setting Owner keeps the dialog above this window, and ShowDialog blocks the caller
            // until the dialog closes.
            new Apartment_Shar() { Owner = this}.ShowDialog();
        }

        #region    ---功能模块---
        public MainMenuInfo.Win_PanelParam win_3Dpanel;
        //模块更新
        // public global::MainMenuInfo.Management.UpdateInfoPart updateinfoPart;  // repeat of the field in MainWindow.Constructor.xaml.cs; built once there
        //检测当前状态
        // public bool IsVerPanEdit;  // repeat of the field in MainWindow.Constructor.xaml.cs; built once there
        //旋转状态判断
        int ObjRot = 0;
        public int mjyPicType; // 工艺图类型
        public bool mjyView; // 算量类型

        public bool mjyIsCheckAll;
         public bool mjyIsCheckRender;
        public bool mjyIsCheckCamera;
        //高级渲染面板是否打开  --- 默认关闭
        public bool IsOpenRenderSetting = false;
        //渲染设置界面
        public MainMenuInfo.RenderSetting zenroroRenderSetting;
        private MainMenuInfo.RenderSettingCynenor settingCx;
        public bool ReLoadModel = false;//修改图片比例后是否刷新
        #endregion

        public bool IsOpenOrder = false;
        public bool KeFuAnimation_State = false;

        public bool IsVerManger = false;
        public bool IsVerManagement = false;
        public bool IsVerManageProduct = false;
        public MainMenuInfo.Win_PanelParam win_Panel_QuanJuSet;
        public MainMenuInfo.Win_PanelParam win_Panel_BuJianBianJi;
        public bool BuJianIsShow;
        public MainMenuInfo.Win_PanelParam win_Panel_ZuJianBianJi;
        public bool ZuJianIsShow;
        // [DllImport("user32.dll", EntryPoint = "SetFocus")]  // repeat of the field in MainWindow.Constructor.xaml.cs; built once there
        // public extern static IntPtr SetFocus(IntPtr hWnd);  // repeat of the field in MainWindow.Constructor.xaml.cs; built once there

        // public string exePath;  // repeat of the field in MainWindow.Constructor.xaml.cs; built once there
        /// <summary>
        /// The right-hand menu is created with the window, so SetShowFunction can change its
        /// buttons before the menu is ever shown.
        /// </summary>
        // public Win_RightMenu win_rightmenu = new Win_RightMenu();  // repeat of the field in MainWindow.Constructor.xaml.cs; built once there
        /// <summary>
        /// Every optional control is first put back to a default state and then opened per client,
        /// so a repeat call with another ClientName leaves no visibility from the earlier call. The
        /// branches must stay after this reset block, and the two config flags at the end override
        /// whatever a branch set for opt_import3WJfile and set_skin.
        /// </summary>
        public void SetShowFunction(int isInter, string ClientName)
        {
            //临时，隐藏在线客服
            
            imgzaixiankefu.Visibility = Visibility.Hidden;

            btnCADPic.Visibility = Visibility.Collapsed;
            btnNewInfo.Visibility = Visibility.Collapsed;
            btnOrderCrm.Visibility = Visibility.Collapsed;
            btnMaterialList.Visibility = Visibility.Collapsed;
            btnFreeTrial.Visibility = Visibility.Collapsed;
            // btnChangeLogo and btnSelectOrder default to Visible, while the other controls in
            // this block default to Collapsed; only the online YIGUI branch below collapses the
            // logo button again.
            btnChangeLogo.Visibility = Visibility.Visible;
            Opt_1988Manage.Visibility = Visibility.Collapsed;
            Opt_BiaoZhun.Visibility = Visibility.Collapsed;
            opt_ImportShengChan.Visibility = Visibility.Collapsed;
            btn_baojiahoutai.Visibility = Visibility.Collapsed;
            btnManageProduct.Visibility = Visibility.Collapsed;
            win_rightmenu.radioPartsBaseMenuLocal.Visibility = Visibility.Collapsed;
            opt_fittingInput.Visibility = Visibility.Collapsed;
            opt_ChuGuifittingInput.Visibility = Visibility.Collapsed;
            opt_GonChengChuGui.Visibility = Visibility.Collapsed;
            opt_GongChengWeiYu.Visibility = Visibility.Collapsed;
            AIfenGe.Visibility = Visibility.Collapsed;
            opt_AIAutoCutNext.Visibility = Visibility.Collapsed;
            opt_AICheckOrder.Visibility = Visibility.Collapsed;
            opt_BanCai.Visibility = Visibility.Collapsed;
            opt_CaiZhi.Visibility = Visibility.Collapsed;
            opt_BatchUpload.Visibility = Visibility.Collapsed;
            btnSelectOrder.Visibility = Visibility.Visible;
            opt_import3WJfile.Visibility = Visibility.Collapsed;
            win_rightmenu.opt_ZhengTiFenGe.Visibility = Visibility.Collapsed;
            win_rightmenu.radioChuangLian.Visibility = Visibility.Collapsed;
            win_rightmenu.radioEChuGui.Visibility = Visibility.Collapsed;

            // ClientName is compared exactly and case-sensitively, unlike the registry name below,
            // which is upper-cased first. For example, "zenroro" matches none of these branches
            // and falls through to the final else.
            if (ClientName == "ZENRORO")
            {
                btnCADPic.Visibility = Visibility.Visible;
                btnManageProduct.Visibility = Visibility.Visible;
                Opt_1988Manage.Visibility = Visibility.Visible;
                Opt_BiaoZhun.Visibility = Visibility.Visible;
                AIfenGe.Visibility = Visibility.Visible;
                opt_AIAutoCutNext.Visibility = Visibility.Visible;
                opt_AICheckOrder.Visibility = Visibility.Visible;
                opt_fittingInput.Visibility = Visibility.Visible;
                opt_ChuGuifittingInput.Visibility = Visibility.Visible;
                opt_GonChengChuGui.Visibility = Visibility.Visible;
                opt_GongChengWeiYu.Visibility = Visibility.Visible;
                opt_BanCai.Visibility = Visibility.Visible;
                opt_CaiZhi.Visibility = Visibility.Visible;
                win_rightmenu.radioChuangLian.Visibility = Visibility.Visible;
                win_rightmenu.radioEChuGui.Visibility = Visibility.Visible;
                opt_XianYouXiaDan_Name.Text = "当前cxb文件";
                opt_ImportCXB_Name.Text = "导出cxb文件";
                // The registry client name is upper-cased and tested with Contains, so a stored
                // value of "holikezz_a" still takes the HOLIKEZZ branch. Only the first matching
                // substring branch runs.
                string cName = AppSettingUser.GetRegistry_ClientName().ToUpper();
                if (cName.Contains("HOLIKEZZ"))
                {
                    //隐藏19888设计功能
                    win_rightmenu.radio19888.Visibility = Visibility.Collapsed;
                    win_rightmenu.radio198881.Visibility = Visibility.Collapsed;
                    Opt_1988Manage.Visibility = Visibility.Collapsed;
                }
                else if (cName.Contains("HOLIKEJZ"))
                {
                    //家装定制隐藏19888设计功能
                    win_rightmenu.radio19888.Visibility = Visibility.Collapsed;
                    win_rightmenu.radio198881.Visibility = Visibility.Collapsed;
                    Opt_1988Manage.Visibility = Visibility.Collapsed;
                }
                else if (cName.Contains("RALVAVIO"))
                {
                    //隐藏19888设计功能
                    win_rightmenu.radio19888.Visibility = Visibility.Collapsed;
                    win_rightmenu.radio198881.Visibility = Visibility.Collapsed;
                    Opt_1988Manage.Visibility = Visibility.Collapsed;
                }
                else if (cName.Contains("HOLIKEZHU"))
                {
                    //隐藏19888、标块和窗帘设计功能
                    win_rightmenu.radio19888.Visibility = Visibility.Collapsed;
                    win_rightmenu.radio198881.Visibility = Visibility.Collapsed;

                    win_rightmenu.radioBiaoKuai.Visibility = Visibility.Collapsed;
                    win_rightmenu.radioBiaoKuai1.Visibility = Visibility.Collapsed;
                    win_rightmenu.radioChuangLian.Visibility = Visibility.Collapsed;
                    win_rightmenu.radioChuangLian1.Visibility = Visibility.Collapsed;
                    Opt_1988Manage.Visibility = Visibility.Collapsed;
                }
            }
            else if (ClientName == "PELNERIX")
            {
                btnManageProduct.Visibility = Visibility.Visible;
                btnSelectPrice.Visibility = Visibility.Visible;
                win_rightmenu.radioPartsBaseMenuLocal.Visibility = Visibility.Visible;
                opt_fittingInput.Visibility = Visibility.Visible;
                opt_ChuGuifittingInput.Visibility = Visibility.Visible;
                opt_BanCai.Visibility = Visibility.Visible;
                opt_CaiZhi.Visibility = Visibility.Visible;
            }
            else if (ClientName == "YIGUI") {
                imgzaixiankefu.Visibility = Visibility.Visible;
                btnNewInfo.Visibility = Visibility.Visible;
                btnOrderCrm.Visibility = Visibility.Visible;
                btnMaterialList.Visibility = Visibility.Visible;
                // isInter 1 selects the online layout. Here feature visibility comes from the
                // server's permission list instead of the fixed list in the else branch.
                if (isInter == 1)
                {
                    fenge_last.Visibility = Visibility.Collapsed;
                    btnSetVeriy.Visibility = Visibility.Collapsed;
                    btnFreeTrial.Visibility = Visibility.Visible;
                    btnChangeLogo.Visibility = Visibility.Collapsed;
                    win_rightmenu.opt_ZhengTiFenGe.Visibility = Visibility.Visible;
                    // Online_SetFunc runs after every other visibility assignment in this branch.
                    // The permissions it finds therefore have the final say for opt_BatchUpload,
                    // opt_jxsReport and the YiGui, ChuGui, MuMen and ChuangLian menu pairs.
                    List<Online_UserPermission> func = RightMenuServices.GetUserPermission();
                    Online_SetFunc(func);
                }
                else
                {
                    opt_ImportShengChan.Visibility = Visibility.Visible;
                    btnManageProduct.Visibility = Visibility.Visible;
                    opt_fittingInput.Visibility = Visibility.Visible;
                    opt_ChuGuifittingInput.Visibility = Visibility.Visible;
                    opt_BanCai.Visibility = Visibility.Visible;
                    opt_CaiZhi.Visibility = Visibility.Visible;
                }
            }
            else
            {
                // This default layout is used for every other ClientName, including an empty
                // string.
                opt_ChuGuifittingInput.Visibility = Visibility.Visible;
                opt_fittingInput.Visibility = Visibility.Visible;
                opt_BanCai.Visibility = Visibility.Visible;
                opt_CaiZhi.Visibility = Visibility.Visible;
                btnNewInfo.Visibility = Visibility.Visible;
                btnManageProduct.Visibility = Visibility.Visible;
                btnOrderCrm.Visibility = Visibility.Visible;
                btnMaterialList.Visibility = Visibility.Visible;
                opt_ImportShengChan.Visibility = Visibility.Visible;
                btn_baojiahoutai.Visibility = Visibility.Visible;
            }
            //隐藏导入3WJ
            if (ConfigXML.ReadConfigXMLData("Func_Import3WJFile") == "1")
            {
                opt_import3WJfile.Visibility = Visibility.Visible;
            }
            else
            {
                opt_import3WJfile.Visibility = Visibility.Collapsed;
            }
            if(ConfigXML.ReadConfigXMLData("Show_SetSkinFunc") == "1")
            {
                set_skin.Visibility = Visibility.Visible;
            }
            else
            {
                set_skin.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// The online permission list is applied in a fixed order. Each entry is looked up by its
        /// name and code together, and the matching controls are shown or collapsed.
        /// </summary>
        public void Online_SetFunc(List<Online_UserPermission> func) {
            // PowerType is reset to 0 before the null check, so a null list or a list with no
            // matching role leaves the user at level 0.
            AppSettingUser.PowerType = 0;
            if (func == null) { return; }
            // This call passes no controls and is used only to test whether the permission is
            // present. The order of the two role checks matters: a user holding both 201001 and
            // 205002 ends with PowerType 2, because the later check overwrites the earlier one.
            if (Set_ShowHiddenFunc("审单人员", "201001", func))
            {
                AppSettingUser.PowerType = 1;
            }
            if (Set_ShowHiddenFunc("产品制作人员", "205002", func, opt_BatchUpload))
            {
                AppSettingUser.PowerType = 2;
            }
            // Each menu feature has two radio entries, a plain one and a "1" variant. Both are
            // opened or collapsed together so they never disagree.
            Set_ShowHiddenFunc("衣柜", "101001", func, win_rightmenu.radioYiGui, win_rightmenu.radioYiGui1);
            Set_ShowHiddenFunc("橱柜", "101002", func, win_rightmenu.radioChuGui, win_rightmenu.radioChuGui1);
            Set_ShowHiddenFunc("木门", "101003", func, win_rightmenu.radioMuMen, win_rightmenu.radioMuMen1);
            Set_ShowHiddenFunc("窗帘", "101004", func, win_rightmenu.radioChuangLian, win_rightmenu.radioChuangLian1);
            Set_ShowHiddenFunc("经销商报价", "105001", func, opt_jxsReport);
        }

        /// <summary>
        /// Returns true when the list holds an entry whose Code and Name both match. It sets both
        /// optional controls to Visible on a match and to Collapsed otherwise, and passes them to
        /// StyleHelper.SetShowHidden exactly as given.
        /// </summary>
        public bool Set_ShowHiddenFunc(string name, string code, List<Online_UserPermission> all, ContentControl btn1 = null, ContentControl btn2 = null)
        {
            bool isFind = false;
            // List.Find returns the first matching element, or null when none matches, so a
            // duplicate permission entry has no further effect. The list itself must not be null;
            // Online_SetFunc checks this before calling.
            Online_UserPermission power = all.Find(x => { return x.Code == code && x.Name == name; });
            if (power != null)
            {
                StyleHelper.SetShowHidden(btn1, Visibility.Visible);
                StyleHelper.SetShowHidden(btn2, Visibility.Visible);
                isFind = true;
            }
            else
            {
                StyleHelper.SetShowHidden(btn1, Visibility.Collapsed);
                StyleHelper.SetShowHidden(btn2, Visibility.Collapsed);
                isFind = false;
            }
            return isFind;
        }
        public void LocalDetection()
        {
            // The licence check and automatic login happen only when ProductLibrary is 0. For any
            // other value the method returns without doing anything.
            if(AppSettingUser.ProductLibrary == 0)
            {
                try
                {
                    // A non-empty serial code leads to online verification. An empty one leads to
                    // the updater branch at the end, and if update.exe is not found there, the
                    // method returns and the window continues.
                    if (RegistryHelper.RegistryGetSerialCode() != "")
                    {
                        //进行软件验证
                        RegistryHelper.VerifyTheUser();
                        // The switch reads AppSettingUser.RetCode right after the verification
                        // call. "0" continues, "1" ends the process, "2" and "3" clear the stored
                        // codes and end the process, "-1" shows an error but lets the window
                        // continue, and any other code ends the process.
                        switch (AppSettingUser.RetCode)
                        {
                            case "0":
                                RegistryHelper.GetFilterType();
                                break;
                            case "1":
                                CXMessageBox cXMessageBox = new CXMessageBox(BoxType.Error, "软件号或验证码错误");
                                cXMessageBox.ShowDialog();
                                // Environment.Exit ends the process here, so the break after it is
                                // never reached.
                                System.Environment.Exit(0);
                                break;
                            case "2":
                                CXMessageBox cXMessageBox1 = new CXMessageBox(BoxType.Error, "软件号已停用");
                                cXMessageBox1.ShowDialog();
                                //清空软件号和授权码重新登录
                                RegistryHelper.RegeditSetValue("SerialCode");
                                RegistryHelper.RegeditSetValue("AuthorCode");
                                CXMessageBox cXMessageBox11 = new CXMessageBox(BoxType.Ask, "是否有新的软件号?");
                                bool? r = cXMessageBox11.ShowDialog();
                                // The updater is started only when the user confirms. The process
                                // ends on the next statement whichever answer was given.
                                if (r == true)
                                {
                                    string path_ = exePath + "\\update.exe";
                                    Process p_ = new Process();
                                    p_.StartInfo.FileName = path_;
                                    p_.StartInfo.Arguments = @"/nocheck";
                                    p_.StartInfo.UseShellExecute = true;
                                    p_.Start();
                                }
                                System.Environment.Exit(0);
                                break;
                            case "3":
                                CXMessageBox cXMessageBox2 = new CXMessageBox(BoxType.Error, "软件号已在另一台计算机注册,即将清空软件号和授权码，请重新登录");
                                cXMessageBox2.ShowDialog();
                                //清空软件号和授权码重新登录
                                RegistryHelper.RegeditSetValue("SerialCode");
                                RegistryHelper.RegeditSetValue("AuthorCode");

                                // Unlike the empty-serial branch, this code starts update.exe
                                // without checking that the file exists. If the file is missing,
                                // Start throws and the catch below shows the error and ends the
                                // process.
                                string path = exePath + "\\update.exe";
                                Process p = new Process();
                                p.StartInfo.FileName = path;
                                p.StartInfo.Arguments = @"/nocheck";
                                p.StartInfo.UseShellExecute = true;
                                p.Start();
                                System.Environment.Exit(0);
                                break;
                            case "-1":
                                StyleHelper.ShowMessageBox_Error("账号不存在");
                                break;
                            default:
                                CXMessageBox cXMessageBox3 = new CXMessageBox(BoxType.Error, "软件认证失败");
                                cXMessageBox3.ShowDialog();
                                System.Environment.Exit(0);
                                break;
                        }
                        int verCode = 0;
                        // If the UPDATE value is missing or not a number, TryParse leaves verCode
                        // at 0, which is below any positive MinVersion. For example, UPDATE "37"
                        // with MinVersion 40 shows the warning. This check only warns; startup
                        // goes on.
                        _ = int.TryParse(RegistryHelper.RegistryGetByName("UPDATE"), out verCode);
                        if (verCode < AppSettingUser.MinVersion)
                        {
                            StyleHelper.ShowMessageBox_Error("为确保您得到最完善的设计体验，请安装最新版本。");
                        }

                        // Automatic login runs only for RetCode "0". A "-1" result also reaches
                        // this point but skips the login.
                        if (AppSettingUser.RetCode == "0")
                        {
                            ResultClass<object> rc_Model = RightMenuServices.AuToLogIn(Server_Base.Get_Sign_CloudWeb(), AppSettingUser.SerialCode, AppSettingUser.AuthorCode);

                            // If the login call returns null or has no Data,
                            // WebSetting.LoginResultData keeps whatever value it had before.
                            if (rc_Model != null && rc_Model.Data != null)
                            {
                                // The Data object is turned back into text with ToString and
                                // parsed as JSON into LoginData. If the text does not parse, the
                                // exception is handled by the catch below, which closes the
                                // application.
                                WebSetting.LoginResultData = JsonConvert.DeserializeObject<LoginData>(rc_Model.Data.ToString());
                            }
                        }
                    }
                    else
                    {
                        string path = exePath + "\\update.exe";
                        if (File.Exists(path))
                        {
                            Process p = new Process();
                            p.StartInfo.FileName = path;
                            p.StartInfo.Arguments = @"/nocheck";
                            p.StartInfo.UseShellExecute = true;
                            p.Start();
                            System.Environment.Exit(0);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Any exception from verification, login, parsing or starting the updater is
                    // shown and then ends the process. The call is fully qualified because both
                    // the WPF and Windows Forms namespaces are imported, and both define a
                    // MessageBox type.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    System.Environment.Exit(0);
                }
            }
        }
    }
}
