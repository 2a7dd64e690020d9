/*
 * Handles main-window work tied to the 3D panel. It keeps companion windows lined up with the main
 * window, shows menu entries for the current client, reads part-library URLs from webbase.ini, and
 * starts the rendering, report and order tools. Most actions send a command to GarraVia.Panel_3D,
 * which is expected to write a file (unit or group XML, allgroup.xml, bom.xml). The code then
 * checks that the file exists before changing it and starting an external program through
 * ShellExecute. Report and order actions first switch the panel to order mode when ModeSwitch is
 * set, and AppSettingUser.ProductLibrary picks the path: value 1 adds login token data to URLs and
 * arguments. The two render settings windows are created on first use and kept in
 * zenroroRenderSetting or settingCx; Setting_Closing clears the first so the next ShowXuanRan
 * builds a new one.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Cynenor_Common;
using quarovia.AttributeSetting;
using quarovia.AttributeSetting.WindowModel;
using quarovia.Helper;
using quarovia.Model;
using Edit_Widget.UI;
using ZdfFlatUI;
using quarovia.Popup;
using Cynenor_Common.Helper;
using BririVik;
using Cynenor_Common.EnumClass;

using MainMenuInfo;
using quarovia.MainMenuInfo;
using System.Xml;
using GarraVia;
using BRIRIVIK.Helper;
using System.Windows.Controls.Primitives;
using quarovia.Set;
using System.Xml.Serialization;
using quarovia.Model.Coordinates;
using quarovia.Macro;
using quarovia.Main.Special;
using System.Net.Http;
using quarovia.MainMenuInfo.Management_Window;
using System.Runtime.CompilerServices;
using Cynenor_Edit_Item.ProductType.Models;
using BRIRIVIK.WebService;
using System.IO.MemoryMappedFiles;

namespace quarovia
{
    public delegate void ChangeStartPage();
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        ///移动窗口
        /// </summary>
        private void MainWindow_LocationChanged(object sender, EventArgs e)
        {
            // Each companion window gets the main window's new Left and Top so it can place itself
            // again. After all of them have moved, any open popups are closed through
            // HiddenAllPop.
            windows_smallmap.SetLoction(Left, Top);
            win_rightmenu.SetLoction(Left, Top);
            win_rightmenuRight.SetLoction(Left, Top);
            win_3DObjectDetails.SetLoction(Left, Top);
            win_cut2dAnd3d.SetLoction(Left, Top);
            win_draw2d.SetLoction(Left, Top);
            win_title.SetLoction(Left, Top);
            win_showbackimgbar.SetLoction(Left, Top);
            win_progress_LoadModel.SetLoction(Left, Top);
            win_progress_Load3D.SetLoction(Left, Top);
            win_kefuonline.SetLoction(Left, Top);
            win_selectpoint2D.SetLoction(Left, Top);
            win_kuangxuantoolbar.SetLoction(Left, Top);
            win_toolbar2d.SetLoction(Left, Top);
            HiddenAllPop();
            
        }
        /// <summary>
        /// Sets a baseline for the toolbar and right-menu entries, opens the entries for
        /// AppSettingUser.ClientName, then copies the part-library URLs from the WebPartsBase
        /// section of webbase.ini into WebSetting. The baseline comes first because the switch
        /// below only turns entries on or changes captions, so on a repeated call an entry shown
        /// earlier would otherwise stay visible.
        /// </summary>
        public void LoadPartsUrlini()
        {
            MenFengSet.Visibility = Visibility.Collapsed;
            opt_PinPai.Visibility = Visibility.Collapsed;
            btnEditManagerProduct.Visibility = Visibility.Collapsed;
            btnEditManagerMan.Visibility = Visibility.Collapsed;
            opt_ImportShengChan.Visibility = Visibility.Collapsed;
            btn_baojiahoutai.Visibility = Visibility.Collapsed;
            opt_HouTaiManage.Visibility = Visibility.Visible;
            btnLinghtSet.Visibility = Visibility.Visible;
            btnEditSet.Visibility = Visibility.Visible;
            
            // Only the WeiYu, MenChuang and EChuGui radio pairs are collapsed here; the other
            // right-menu entries keep the visibility they already have before the switch.
            win_rightmenu.radioWeiYu.Visibility = Visibility.Collapsed;
            win_rightmenu.radioWeiYu1.Visibility = Visibility.Collapsed;
            win_rightmenu.radioMenChuang1.Visibility = Visibility.Collapsed;
            win_rightmenu.radioMenChuang.Visibility = Visibility.Collapsed;
            win_rightmenu.radioEChuGui.Visibility = Visibility.Collapsed;
            win_rightmenu.radioEChuGui1.Visibility = Visibility.Collapsed;
            btnOrderCrm.Visibility = Visibility.Collapsed;
            var clientname = Cynenor_Common.AppSettingUser.ClientName;
            // Client names not listed here fall through to default. That shows only the wardrobe
            // and cabinet entries, plus the door-and-window pair for CALRIMEX and SYSANOR.
            switch (clientname)
            {
                case "ZENRORO":
                    opt_PinPai.Visibility = Visibility.Visible;
                    //当前企业定制家具的客户
                    win_rightmenu.radioYiGui.Visibility = Visibility.Visible;
                    win_rightmenu.radioChuGui.Visibility = Visibility.Visible;
                    win_rightmenu.radioMuMen.Visibility = Visibility.Visible;
                    win_rightmenu.radioMenChuang.Visibility = Visibility.Visible;
                    win_rightmenu.radioMenChuang1.Visibility = Visibility.Visible;
                    win_rightmenu.radioBiaoKuai.Visibility = Visibility.Visible;
                    win_rightmenu.radio19888.Visibility = Visibility.Visible;

                    win_rightmenu.radioYiGui1.Visibility = Visibility.Visible;
                    win_rightmenu.radioChuGui1.Visibility = Visibility.Visible;
                    win_rightmenu.radioMuMen1.Visibility = Visibility.Visible;
                    win_rightmenu.radioMenChuang1.Visibility = Visibility.Visible;
                    win_rightmenu.radioChuangLian1.Visibility = Visibility.Visible;
                    win_rightmenu.radioEChuGui1.Visibility = Visibility.Visible;
                    win_rightmenu.radioBiaoKuai1.Visibility = Visibility.Visible;
                    win_rightmenu.radio198881.Visibility = Visibility.Visible;
                    win_rightmenu.radioWeiYu.Visibility = Visibility.Visible;
                    win_rightmenu.radioWeiYu1.Visibility = Visibility.Visible;
                    break;
                case "PELNERIX":
                    btnEditManagerProduct.Visibility = Visibility.Visible;
                    btnEditManagerMan.Visibility = Visibility.Visible;
                    opt_PinPai.Visibility = Visibility.Visible;
                    win_rightmenu.radioYiGui.Visibility = Visibility.Visible;
                    win_rightmenu.radioChuGui.Visibility = Visibility.Visible;
                    // Only the caption of the first-row cabinet entry changes here; the second-row
                    // caption keeps its text in this branch.
                    win_rightmenu.runChuGui.Text = "厨卫";
                    win_rightmenu.radioMuMen.Visibility = Visibility.Visible;
                    break;
                case "YIGUI":
                    win_rightmenu.radioYiGui.Visibility = Visibility.Visible;
                    win_rightmenu.radioChuGui.Visibility = Visibility.Visible;
                    win_rightmenu.runChuGui.Text = "厨卫";
                    win_rightmenu.radioMuMen.Visibility = Visibility.Visible;
                    win_rightmenu.radioChuangLian.Visibility = Visibility.Visible;

                    win_rightmenu.radioYiGui1.Visibility = Visibility.Visible;
                    win_rightmenu.radioChuGui1.Visibility = Visibility.Visible;
                    win_rightmenu.runChuGui1.Text = "厨卫";
                    win_rightmenu.radioMuMen1.Visibility = Visibility.Visible;
                    win_rightmenu.radioChuangLian1.Visibility = Visibility.Visible;
                    // With ProductLibrary 0 the production-import and quotation back-office
                    // buttons appear; with any other value the block entry appears instead,
                    // renamed to 模块.
                    if (AppSettingUser.ProductLibrary == 0)
                    {
                        opt_ImportShengChan.Visibility = Visibility.Visible;
                        btn_baojiahoutai.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        win_rightmenu.radioBiaoKuai_Name.Text = "模块";
                        win_rightmenu.radioBiaoKuai.Visibility = Visibility.Visible;
                    }

                    break;
                default:
                    win_rightmenu.radioYiGui.Visibility = Visibility.Visible;
                    win_rightmenu.radioChuGui.Visibility = Visibility.Visible;
                    win_rightmenu.radioYiGui1.Visibility = Visibility.Visible;
                    win_rightmenu.radioChuGui1.Visibility = Visibility.Visible;
                    // Both listed names get the door-and-window pair through one helper call that
                    // sets the two radio buttons to the same visibility.
                    if (clientname == "CALRIMEX"||clientname=="SYSANOR")
                    {
                        StyleHelper.SetShowHidden(win_rightmenu.radioMenChuang, win_rightmenu.radioMenChuang1, Visibility.Visible);
                    }
                    break;
            }
            // The ini file is looked up next to the executable through WebSetting.exePath, not the
            // current directory.
            var path = WebSetting.exePath + "\\webbase.ini";
            string section = "WebPartsBase";
            // Only the three recognised keys are copied; any other key in the section is ignored,
            // and a key that is absent leaves its WebSetting value as it was.
            foreach (var key in IniHelper.ReadKeys(section, path))
            {
                var value = IniHelper.ReadIniData(path, section, key);
                switch (key)
                {
                    case "UrlPartsBaseType":
                        WebSetting.UrlPartsBaseType = value;
                        break;
                    case "UrlPartsBaseDownLoad":
                        WebSetting.UrlPartsBaseDownLoad = value;
                        break;
                    case "UrlPartsBase":
                        WebSetting.UrlPartsBase = value;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Exports the selected unit through the panel into cloud3d\tempxml, zips that folder to
        /// cloud3d\cloud.zip and computes the zip's MD5. It then calls UpLoadUnitUpdate on the
        /// cloud design web service and opens the returned string as a browser URL.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            CheckIsLoad();
            // Both paths here are built from the process current directory, which the report and
            // order actions elsewhere in this class change, so the folder used depends on which
            // action ran last.
            var tempPath = System.IO.Directory.GetCurrentDirectory() + @"\cloud3d\tempxml";
            if (!System.IO.Directory.Exists(tempPath))
            {
                System.IO.Directory.CreateDirectory(tempPath);
            }
            var DownUnitPath = tempPath + @"\unit.xml";
            var DownGroupPath = tempPath + @"\group.xml";
            WPF3D.Helper.FileHelper.DeleteDir(tempPath, false);
            // The command names only unit.xml, but the checks below accept either unit.xml or
            // group.xml appearing afterwards; when group.xml exists the upload is treated as a
            // group even if unit.xml is there too.
            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.GetSelUnit,DownUnitPath);
            if (!File.Exists(DownUnitPath) && !File.Exists(DownGroupPath))
            {
                CXMessageBox c = new CXMessageBox(BoxType.Warrning, "文件没有找到");
                c.ShowDialog();
                return;
            }
            string type = "unit";
            if (File.Exists(DownGroupPath))
            {
                type = "group";
            }
            var zipname = Directory.GetCurrentDirectory() + @"\cloud3d\cloud.zip";
            ZipHelper.ZipFiles(tempPath, zipname,8);
            // Success of the zip step is judged only by whether cloud.zip exists afterwards.
            if (!File.Exists(zipname))
            {
                CXMessageBox c = new CXMessageBox(BoxType.Warrning, "文件压缩失败");
                c.ShowDialog();
                return;
            }
            // The Web3DCloudDesignUrl app setting takes precedence; the built-in address is used
            // only when that key is absent and the lookup returns null.
            var netuetname = System.Configuration.ConfigurationManager.AppSettings["Web3DCloudDesignUrl"] ?? @"http://203.0.113.10/webserver/Web3DCloudDesign.asmx";
            // The whole zip is read into one byte array, which becomes the first argument of the
            // service call.
            FileStream fs = new FileStream(zipname, FileMode.Open);
            byte[] bytes = new byte[fs.Length];
            fs.Read(bytes, 0, bytes.Length);
            int lenght = (int)fs.Length;
            fs.Dispose();
            fs.Close();

            // The MD5 of the zip goes with the bytes as the third argument, after the serial code.
            string md5 = WPF3D.Helper.FileHelper.GetMD5HashFromFile(zipname);
            CloudDesign.Web3DCloudDesignSoapClient client = new CloudDesign.Web3DCloudDesignSoapClient();
            var SerialCode = AppSettingUser.SerialCode;
            RenderServices.GetPanoServer(AppSettingUser.SerialCode);

            switch (type)
            {
                case "unit":
                    // The unit and group calls differ only in their last three arguments: the
                    // label text changes, and the fifth and seventh arguments are empty for a
                    // group. The result only opens a browser when it parses as an absolute http or
                    // https URI; any other text is shown after 上传失败.
                    var url = WebHelper.AssemblyGetUrl(netuetname, "UpLoadUnitUpdate", new object[] { bytes, SerialCode, md5 ,1, "555" ,"测试单元柜","55"}).ToString();
                    if (Uri.TryCreate(url, UriKind.Absolute, out Uri unitUri) && (unitUri.Scheme == Uri.UriSchemeHttp || unitUri.Scheme == Uri.UriSchemeHttps))
                    {
                        if (AppSettingUser.ProductLibrary == 1)
                        {
                            // With ProductLibrary 1 the login token is added as one more query
                            // parameter; for example a result ending in ?id=5 becomes ?id=5&Token=
                            // followed by the token.
                            url = url + "&Token=" + WebSetting.LoginResultData.Token;
                        }
                        Process.Start(url);
                    }
                    else
                    {
                        CXMessageBox c = new CXMessageBox(BoxType.Warrning, "上传失败" + url);
                        c.ShowDialog();
                    }
                    break;
                case "group":
                    var url_group = WebHelper.AssemblyGetUrl(netuetname, "UpLoadUnitUpdate", new object[] { bytes, SerialCode, md5, 1, "","测试组合柜",""}).ToString();
                    if (Uri.TryCreate(url_group, UriKind.Absolute, out Uri groupUri) && (groupUri.Scheme == Uri.UriSchemeHttp || groupUri.Scheme == Uri.UriSchemeHttps))
                    {
                        if (AppSettingUser.ProductLibrary == 1)
                        {
                            url_group = url_group + "&Token=" + WebSetting.LoginResultData.Token;
                        }
                        Process.Start(url_group);
                    }
                    else
                    {
                        CXMessageBox c = new CXMessageBox(BoxType.Warrning, "上传失败" + url_group);
                        c.ShowDialog();
                    }
                     break;
                default:
                    break;
            }
            client.Close();
        }
        private void Button_Click_12(object sender, RoutedEventArgs e)
        {
            pop_topMenuRender.IsOpen = false;
            // Render submission is refused while the scene is in 2D; the popup has already closed,
            // so the user sees only the message.
            if (Scence_Set.OptIs2D) { ZMessageBox.Show("二维不允许提交"); return; }
            win_rightmenu.ShowLeftMenu();
            // If the ZENRORO settings window is already visible, the call stops here so its
            // fields are not overwritten by a fresh camera read.
            if (zenroroRenderSetting != null && zenroroRenderSetting.Visibility == Visibility.Visible) { return; }
            N_SetTitle("渲染设置");
            ShowXuanRan();
        }
        public void ShowXuanRan()
        {
            // Builds the default render file name from the scheme name plus a dash. For example,
            // House1.cx3d gives "House1-", and the unsaved default 新建方案 gives "未命名-".
            var fileName = Path.GetFileNameWithoutExtension(Obj_HouseName.Text);
            var filejsName = fileName == "新建方案" ? "未命名" : fileName;
            filejsName += "-";
            StringBuilder sb = new StringBuilder(100);
            // The panel writes its camera data into sb. The reply is read as key/value text only
            // when it contains at least one '&'; otherwise the whole reply is appended to the file
            // name unchanged.
            GarraVia.Panel_3D.SendCommand_Ref(EnumClass.CommandSetting.GetCamPos, sb);
            // These defaults stay in use when the reply is empty or a key cannot be read as an
            // integer: light type "1", camera height 1200, clip distance 800 and field of view 90.
            var lighttype = "1";
            int zpos = 1200;
            int clip = 800;
            int jiaodu = 90;
            if (!string.IsNullOrEmpty(sb.ToString()))
            {
                var str = sb.ToString();
                if (str.Split('&').Length > 1)
                {
                    lighttype = GetLineHelper.GetLineVar(str, "LightType");
                    if (GetLineHelper.GetLineVar(str, "CamZpos", out int outzpos))
                    {
                        zpos = outzpos;
                    }
                    if (GetLineHelper.GetLineVar(str, "CamClip", out int out_Clip))
                    {
                        clip = out_Clip;
                    }
                    if (GetLineHelper.GetLineVar(str, "CamFov", out int out_Fov))
                    {
                        jiaodu = out_Fov;
                    }
                    // str is replaced by the RoomType value, so only the room type goes into the
                    // name; a RoomType of 客厅 would give "House1-客厅".
                    str = GetLineHelper.GetLineVar(str, "RoomType");
                }
                filejsName += str;
            }
            // Only ZENRORO uses RenderSetting; every other client gets RenderSettingCynenor. Both
            // receive the same light type, file name and camera values.
            if (AppSettingUser.ClientName == "ZENRORO")
            {
                // Handlers are attached only when a new instance is made. Because Setting_Closing
                // sets the field to null, a closed window is never reused, and the next call
                // builds a new one with fresh subscriptions.
                if (zenroroRenderSetting == null)
                {
                    zenroroRenderSetting = new RenderSetting(this);
                    zenroroRenderSetting.Owner = this;
                    zenroroRenderSetting.OnThisClose += new RenderSetting.ThisClose(Setting_OnThisClose);
                    zenroroRenderSetting.Closing += new System.ComponentModel.CancelEventHandler(Setting_Closing);
                    zenroroRenderSetting.OnShowErrMessage += new RenderSetting.ShowErrMessage(ZenroroRenderSetting_OnShowErrMessage);
                }
                zenroroRenderSetting.LightType = Convert.ToDouble(lighttype);
                zenroroRenderSetting.fileName = filejsName;
                zenroroRenderSetting.ShowHiddenThis(true);
                // Camera height, clip distance and field of view are passed in that order after
                // the window is shown.
                zenroroRenderSetting.SetXJData(zpos,clip,jiaodu);
            }
            else
            {
                // settingCx has no Closing handler, so once created it is reused on later calls
                // with its fields overwritten each time.
                if (settingCx == null)
                {
                    settingCx = new RenderSettingCynenor(this);
                    settingCx.OnShowErrMessage += new RenderSettingCynenor.ShowErrMessage(ZenroroRenderSetting_OnShowErrMessage);
                    settingCx.OnThisClose += new RenderSettingCynenor.ThisClose(Setting_OnThisClose);
                    settingCx.Owner = this;
                }
                settingCx.LightType = Convert.ToDouble(lighttype);
                settingCx.fileName = filejsName;
                // The outer-wall option copies the main window's checkqiangmian box each time the
                // window is shown, so changes made inside the settings window do not stick between
                // openings.
                settingCx.checkOutWall.IsChecked = checkqiangmian.IsChecked;
                
                settingCx.ShowHiddenThis(true);
                settingCx.SetXJData(zpos, clip, jiaodu);
            }
        }

        private void ZenroroRenderSetting_OnShowErrMessage(string err)
        {
            // Dispatcher.Invoke runs the message box on the window's thread whichever thread
            // raised the event, and it blocks the caller until the delegate finishes.
            this.Dispatcher.Invoke(new Action(() => 
            {
                ZMessageBox.Show(err, EnumPromptType.Error);
            }));
        }

        //本地错误显示
        private void ShowErrMessage(string err)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                StyleHelper.ShowMessageBox_Error(err);
            }));
        }
        /// <summary>
        /// Runs when a settings window confirms a render. It stores the job in mJobInfo, moves the
        /// load progress bar to 20 with the upload text, and hands commanddata to the panel with
        /// the CloudRun command.
        /// </summary>
        private void Setting_OnThisClose(string commanddata, RenderServices.Job jb)
        {
            mJobInfo = jb;
            Panel_3D_OnProgressBar_Load3D_Next(20, "上传渲染文件中");
            GarraVia.Panel_3D.SendCopydata((int)EnumClass.CommandSetting.CloudRun, commanddata);
        }
        private void Setting_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clearing the field is what makes ShowXuanRan build a fresh ZENRORO window next time
            // and what lets Button_Click_12 get past its visibility check.
            zenroroRenderSetting = null;
            IsOpenRenderSetting = false;
        }


        /// <summary>
        /// 云渲染查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_13(object sender, RoutedEventArgs e)
        {
            pop_topMenuRender.IsOpen = false;
            YunXuanRanChaXun();
        }
        public void YunXuanRanChaXun()
        {
            // The query tool is skipped only when more than one Pano3D process is already running;
            // with exactly one running, another is started.
            if (Process.GetProcessesByName("Pano3D").Length > 1)
                return;
            // Client id order of precedence: CloudServer_ClientId when it is non-empty, otherwise
            // SerialCode under ProductLibrary 1, otherwise the serial code read from the registry.
            var clientid = "";
            if (AppSettingUser.ProductLibrary == 1)
            {
                clientid = AppSettingUser.SerialCode;
            }
            else
            {

                clientid = RegistryHelper.RegistryGetSerialCode();
            }
            if (!String.IsNullOrEmpty(AppSettingUser.CloudServer_ClientId))
            {
                clientid = AppSettingUser.CloudServer_ClientId;
            }
            var groupID = String.Empty;
            var clientname = AppSettingUser.ClientName;
            // Each named branch gives the same text as ToLower on the client name. For example,
            // "ZENRORO" gives "zenroro".
            if (clientname == "YIGUI")
            {
                groupID = "yigui";
            }
            else if (clientname == "ZENRORO")
            {
                groupID = "zenroro";
            }
            else if (clientname == "PELNERIX")
            {
                groupID = "pelnerix";
            }
            else if (clientname == "LANDALIA")
            {
                groupID = "landalia";
            }
            else if (clientname == "VELRALIA")
            {
                groupID = "velralia";
            }
            else
            {
                // Any other client name is lower-cased, so "ABC" becomes "abc"; a null ClientName
                // would throw here.
                groupID = clientname.ToLower();
            }
            var PanoUrl = WebSetting.exePath + "\\cloud\\Panorama\\Pano3D.exe";
            if (File.Exists(PanoUrl))
            {
                // Arguments take the form SerialCode=<id>&GroupID=<group>, for example
                // SerialCode=A1&GroupID=yigui, and the program runs with the Panorama folder as
                // its working directory.
                ProcessStartInfo startInfo = new ProcessStartInfo()
                {
                    FileName = PanoUrl,
                    Arguments = "SerialCode=" + clientid + "&GroupID=" + groupID,
                    UseShellExecute = true,
                    WorkingDirectory = WebSetting.exePath + "\\cloud\\Panorama"
                };
                Process process = new Process() { StartInfo = startInfo };
                process.Start();
            }
            else
            {
                this.Dispatcher.Invoke(new Action(delegate { StyleHelper.ShowMessageBox_Error("未找到云渲染查询程序路径" + PanoUrl); }));
            }
        }
        /// <summary>
        /// 报价报表工厂
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // Type 1 marks the factory quotation report; it reaches the report program only in the
            // galdevel2020 branch of Import_Report.
            Import_Report(1);
        }

        private void opt_jxsReport_Click(object sender, RoutedEventArgs e)
        {
            // Type 2 marks the dealer report and follows the same route as type 1.
            Import_Report(2);
        }

        /// <summary>
        /// Generates the full BOM into tempxml\allgroup.xml and launches the report program. type
        /// is 1 from the factory quotation button and 2 from opt_jxsReport. It is passed on only in
        /// the galdevel2020 branch.
        /// </summary>
        public void Import_Report(int type)
        {
            // When ModeSwitch is set, the user is told, the label changes, the panel is switched
            // to order mode with SetCXUseMode "1", and the flag is cleared before the BOM is
            // built.
            if (ModeSwitch)
            {
                CXMessageBox c = new CXMessageBox(BoxType.Warrning, "已为您切换到下单模式，请继续");
                c.ShowDialog();
                textqiehuanmoshi.Text = "下单模式";
                GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.SetCXUseMode, "1");
                ModeSwitch = false;
            }
            if (!ModeSwitch)
            {
                var xmlpath = WebSetting.exePath + "\\tempxml\\allgroup.xml";
                // The old allgroup.xml is deleted first so that the existence check after
                // CreateBOM reflects only this run; a file left from an earlier run would
                // otherwise start the report with stale data.
                if (File.Exists(xmlpath)) { File.Delete(xmlpath); }
                if (!Directory.Exists(WebSetting.exePath + "\\tempxml\\")) { Directory.CreateDirectory(WebSetting.exePath + "\\tempxml\\"); }
                // The command asks for the whole scene with ShowLink=0 and an empty SalesName.
                GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.CreateBOM, "XmlFile=" + xmlpath+"&ShowLink=0"+"&SalesName=");
                if (File.Exists(xmlpath))
                {
                    MainMenuInfo.StyleHelper.XML_UpBomXMLData(xmlpath);
                    string exeUrl = WebSetting.exePath + "\\report.exe";
                    // SetCurrentDirectory changes the current directory for the whole process,
                    // which also moves the folders that Button_Click builds from the current
                    // directory.
                    Directory.SetCurrentDirectory(WebSetting.exePath);//设置当前目录
                    if (AppSettingUser.ProductLibrary == 1)
                    {
                        if (WebSetting.LoginResultData.Sign == "galdevel2020")
                        {
                            // The quotation coefficient comes from the program's ini data; an
                            // empty or missing value falls back to "1".
                            var price = MainMenuInfo.StyleHelper.ReadData_QuaroviaIni("QuotationCoefficient");
                            if (string.IsNullOrEmpty(price))
                            {
                                price = "1";
                            }
                            exeUrl = WebSetting.exePath +"\\report\\report.exe";
                            // The arguments are space-separated in a fixed order: token, sign,
                            // type, coefficient. For example: "abc galdevel2020 2 1".
                            var strParam_report = WebSetting.LoginResultData.Token + " "+ WebSetting.LoginResultData.Sign + " " + type.ToString()+" "+price;
                            // This branch runs report.exe from the report subfolder and returns at
                            // once; every other case runs report.exe from the install folder with
                            // no arguments.
                            ShellExecute(exeUrl, strParam_report, exePath + "report");
                            return;
                        }
                        else
                        {
                            ShellExecute(exeUrl, "", exePath);
                        }
                    }
                    else
                    {
                        ShellExecute(exeUrl, "", exePath);
                    }
                }
            }
        }

        private void Button_Click_50(object sender, RoutedEventArgs e)
        {
            CreateDingDan("选择下单");
        }

        /// <summary>
        /// Works like Import_Report, but the BOM covers only the selection (OnlySel=1). The
        /// galdevel2020 report gets token and sign without type or coefficient.
        /// </summary>
        private void Button_Click_51(object sender, RoutedEventArgs e)
        {
            if (ModeSwitch)
            {
                CXMessageBox c = new CXMessageBox(BoxType.Warrning, "已为您切换到下单模式，请继续");
                c.ShowDialog();
                textqiehuanmoshi.Text = "下单模式";
                GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.SetCXUseMode, "1");
                ModeSwitch = false;
            }
            var xmlpath = WebSetting.exePath + "\\tempxml\\allgroup.xml";
            if (File.Exists(xmlpath)) { File.Delete(xmlpath); }
            if (!Directory.Exists(WebSetting.exePath + "\\tempxml\\")) { Directory.CreateDirectory(WebSetting.exePath + "\\tempxml\\"); }
            // OnlySel=1 limits the BOM to the current selection. The path and the other parameters
            // match Import_Report, so both write over the same allgroup.xml.
            GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.CreateBOM, "XmlFile=" + xmlpath + "&ShowLink=0" + "&SalesName=" + "&OnlySel=1");
            if (File.Exists(xmlpath))
            {
                MainMenuInfo.StyleHelper.XML_UpBomXMLData(xmlpath);
                Directory.SetCurrentDirectory(WebSetting.exePath);//设置当前目录
                string exeUrl = WebSetting.exePath + "\\report.exe";
                Directory.SetCurrentDirectory(WebSetting.exePath);//设置当前目录
                if (AppSettingUser.ProductLibrary == 1)
                {
                    if (WebSetting.LoginResultData.Sign == "galdevel2020")
                    {
                        exeUrl = WebSetting.exePath + "\\report\\report.exe";
                        var strParam_report = WebSetting.LoginResultData.Token + " " + WebSetting.LoginResultData.Sign;
                        // Only token and sign are passed here, so the report program receives two
                        // arguments instead of four.
                        ShellExecute(exeUrl, strParam_report, WebSetting.exePath + "\\report");
                        return;
                    }
                    else
                    {
                        ShellExecute(exeUrl, "", exePath);
                    }
                }
                else
                {
                    ShellExecute(exeUrl, "", exePath);
                }
            }

        }
        /// <summary>
        /// Starts the program through the shell when the file exists, and shows a warning naming
        /// the path when it does not. The started process is not awaited. Inside this method
        /// exePath is the parameter, not the window's exePath member that callers pass in.
        /// </summary>
        public void ShellExecute(string exePath, string strParam, string strWorkingDirectory)
        {
            if (File.Exists(exePath))
            {
                ProcessStartInfo startInfo = new ProcessStartInfo()
                {
                    FileName = exePath,
                    Arguments = strParam,
                    UseShellExecute = true,
                    WorkingDirectory = strWorkingDirectory
                };
                Process process = new Process() { StartInfo = startInfo };
                process.Start();
            }
            else
            {
                CXMessageBox c = new CXMessageBox(BoxType.Warrning, "未找到" + exePath);
                c.ShowDialog();
            }
        }
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            CreateDingDan("生成订单");
        }
        /// <summary>
        /// 判断是是的是2d
        /// </summary>
        /// <returns>
        /// true 是在2d中
        /// </returns>
        public bool TestIs2D()
        {
            // Popups are hidden before the 2D check, so they close even when the feature is then
            // refused.
            HiddenAllPop();
            if (Scence_Set.OptIs2D)
            {
                ZMessageBox.Show("请到三维使用此功能");//二维不允许使用
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does the same mode switch as the blocks in Import_Report and Button_Click_51, but
        /// reports it with an information box instead of a modal warning.
        /// </summary>
        public void CutToXiaDanModel()
        {
            if (ModeSwitch)
            {
                StyleHelper.ShowMessageBox_Info("已为您切换到下单模式，请继续");
                textqiehuanmoshi.Text = "下单模式";
                GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.SetCXUseMode, "1");
                ModeSwitch = false;
            }
        }

        /// <summary>
        /// Returns the login CompanyType, or UserType when the login sign is yigui. CreateDingDan
        /// treats a result of 1 or less as a company that orders online through the CreateOrder
        /// dialog.
        /// </summary>
        public int Online_NeedTestCompy()
        {
            int CompanyType = Convert.ToInt32(WebSetting.LoginResultData.CompanyType);
            if (WebSetting.LoginResultData.Sign == "yigui")
            {
                CompanyType = Convert.ToInt32(WebSetting.LoginResultData.UserType);
            }
            return CompanyType;
        }

        /// <summary>
        /// 报价独立的生成订单
        /// </summary>
        public void CreateDingDan(string type)
        {
            HiddenAllPop();
            if (TestIs2D())
                return;
            // With ProductLibrary 0 the ordering version is checked through _server first, and a
            // failed check stops the order with the returned message.
            if (AppSettingUser.ProductLibrary == 0)
            {
                if (!_server.Check_XiaDanVersion(out string message))
                {
                    StyleHelper.ShowMessageBox_Error(message);
                    return;
                }
            }
            // Online path: ProductLibrary 1 with a company type of 1 or less opens the CreateOrder
            // dialog, and a PowerType of 0 or less is refused first. Every other case builds the
            // order locally; for example, company type 2 under library 1 takes the local branch.
            if (AppSettingUser.ProductLibrary == 1 && Online_NeedTestCompy() <= 1)
            {
                if (AppSettingUser.PowerType <= 0)
                {
                    StyleHelper.ShowMessageBox_Error("普通设计师，无此权限");
                    return;
                }

                CreateDingDan_Online(type);
            }
            else
            {
                // The local branch forces order mode before any order command reaches the panel.
                CutToXiaDanModel();
                var ordpath = WebSetting.exePath + "\\cnc\\crm\\bom.xml";
                string orderPath = WebSetting.exePath + "\\cnc\\crm\\";
                // The crm folder is created when missing and then handed to DeleteDir before the
                // panel writes the new order.
                Directory.CreateDirectory(orderPath);
                WPF3D.Helper.FileHelper.DeleteDir(orderPath, true);
                // Only the three XmlFile commands name ordpath. 生成订单 sends an empty string, 单房间下单
                // sends only CurRoomOnly=1, and an unknown type sends nothing and goes straight to
                // the file check.
                switch (type)
                {
                    case "生成订单":
                        GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.CreateOrder, "");
                        break;
                    case "现有数据下单":
                        var strcmd = "XmlFile=" + ordpath ;
                        strcmd += "&SaveCx3d=1";//保存文件
                        strcmd += "&ResetLink=0";//没有任何改动的货值下单
                        GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.CreateOrder, strcmd);
                        break;
                    case "单房间下单":
                        GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.CreateOrder, "CurRoomOnly=1");
                        break;
                    case "选择下单":
                        GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.CreateOrder, "XmlFile=" + ordpath+"&SaveCx3d=1"+"&OnlySel=1");
                        break;
                    case "现有数据选择下单":
                        var strcmdxz = "XmlFile=" + ordpath + "&SaveCx3d=1" + "&OnlySel=1" + "&ResetLink=0";
                        GarraVia.Panel_3D.SendCommand_Str(EnumClass.CommandSetting.CreateOrder, strcmdxz);
                        break;
                    default:
                        break;
                }
                // design.xml is written into the same crm folder before the order program starts.
                if (File.Exists(ordpath))
                {
                    SaveDesignXML();
                    XmlDocument doc = new XmlDocument();
                    doc.Load(ordpath);
                    // The root must be a SceneBOM element; if bom.xml has another root,
                    // SelectSingleNode returns null and the SetAttribute calls fail.
                    XmlElement root = (XmlElement)doc.SelectSingleNode("SceneBOM");
                    // Install details read from the registry are stamped as attributes on the
                    // SceneBOM root. ZENRORO also gets a fixed ClientName.
                    root.SetAttribute("UpdateNumber", RegistryHelper.RegistryGetByName("PUPDATE"));
                    root.SetAttribute("SaleShop", RegistryHelper.RegistryGetByName("strSaleShop"));
                    root.SetAttribute("InstallVersion", RegistryHelper.RegistryGetByName("UPDATE"));
                    if (AppSettingUser.ClientName == "ZENRORO")
                    {
                        root.SetAttribute("ClientName", "zenroro2020");
                    }
                    // The stamped document is saved over bom.xml before it is post-processed and
                    // handed to the order program.
                    doc.Save(ordpath);
                    MainMenuInfo.StyleHelper.XML_UpBomXMLData(ordpath);
                    string exeUrl = WebSetting.exePath + "\\CNC\\order.exe";
                    // The current directory moves to the CNC folder, and it stays there for later
                    // actions that use relative or current-directory paths.
                    Directory.SetCurrentDirectory(WebSetting.exePath + "\\CNC");//设置当前目录
                    if (AppSettingUser.ProductLibrary == 1)
                    {
                        // The online parameters are built as primaryKey, userKey and token joined
                        // by '&'; for example primaryKey=F1&userKey=U2&token=T3.
                        var strapram = "primaryKey=" + WebSetting.LoginResultData.CloudFacId
                                + "&userKey=" + WebSetting.LoginResultData.Id
                                + "&token=" + WebSetting.LoginResultData.Token;
                        // galdevel2020 runs order.exe from the CNC\order subfolder and returns;
                        // other online signs run CNC\order.exe with the same parameters.
                        if(WebSetting.LoginResultData.Sign== "galdevel2020")
                        {
                            exeUrl = WebSetting.exePath + "\\CNC\\order\\order.exe";
                            ShellExecute(exeUrl, strapram, WebSetting.exePath + "\\CNC\\order");
                            return;
                        }
                        else
                        {
                            ShellExecute(exeUrl, strapram, WebSetting.exePath + "\\CNC");
                        }
                    }
                    else
                    {
                        // Offline ordering starts CNC\order.exe with no arguments.
                        ShellExecute(exeUrl, "", WebSetting.exePath + "\\CNC");
                    }
                }
                else
                {
                    StyleHelper.ShowMessageBox_Error("生产数据文件生成失败");
                }

            }
        }

        /// <summary>
        /// Opens the modal CreateOrder dialog with the caption and create type that match tp; an
        /// unrecognised tp leaves both at the dialog's own defaults.
        /// </summary>
        public void CreateDingDan_Online(string tp)
        {
            var c = new global::MainMenuInfo.Management.CreateOrder(global::MainMenuInfo.Management.OpenType.ShenChenDingDan, null);
            c.Owner = this;
            if (tp == "生成订单")
            {
                c.obj_tp.Text = "生成订单";
                c.createTP = global::MainMenuInfo.Management.CreateType.ShengChenDinDan;
            }
            else if (tp == "现有数据下单")
            {
                c.obj_tp.Text = "现有数据下单";
                c.createTP = global::MainMenuInfo.Management.CreateType.XianYouShuJu;
            }
            else if (tp == "单房间下单")
            {

                c.obj_tp.Text = "单房间下单";
                c.createTP = global::MainMenuInfo.Management.CreateType.DanFangJian;
            }
            else if (tp == "选择下单")
            {

                c.obj_tp.Text = "选择下单";
                c.createTP = global::MainMenuInfo.Management.CreateType.XuanZeXiaDan;
            }
            else if (tp == "现有数据选择下单")
            {

                c.obj_tp.Text = "现有数据选择下单";
                c.createTP = global::MainMenuInfo.Management.CreateType.XianYouXuanZeXiaDan;
            }
            c.ShowDialog();
        }
        /// <summary>
        /// Writes a minimal design.xml whose Manufacturer is the last segment of the registered
        /// software path. For example, "D:\Soft\Cynenor" gives "Cynenor", and a path ending in a
        /// backslash gives an empty name. An existing file is left untouched.
        /// </summary>
        public void SaveDesignXML()
        {
            // The path joins exePath and CNC//crm//design.xml directly; Windows accepts the
            // forward slashes as separators.
            string designXmlPath = exePath + "CNC//crm//design.xml";
            if (!File.Exists(designXmlPath))
            {
                // Only the last backslash-separated segment of the registered software path is
                // used as the Manufacturer name.
                string[] arrName = AppSettingUser.Get_RegistrySoftPath().Split('\\');
                string lastName = arrName[arrName.Length - 1];
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("Config");
                root.SetAttribute("Manufacturer", lastName);
                doc.AppendChild(root);
                // The file is saved only when it did not exist, so a Manufacturer written earlier
                // is never replaced.
                doc.Save(designXmlPath);
            }
        }
    }
}
