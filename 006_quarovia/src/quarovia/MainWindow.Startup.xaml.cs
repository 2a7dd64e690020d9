/*
 * Sets up the main window and handles several of its actions. Window_Loaded picks the run mode
 * from an ini file, gives the floating child windows their owner and main-window links,
 * initializes the 3D scene hosts and subscribes to scene, parameter and 2D-server events.
 * Window_ContentRendered then places and shows those windows from the rendered sizes, restores
 * option toggles from the config XML and opens a file given on the command line through
 * CommandStart. The other methods handle toolbar commands, an export-and-upload, a web window
 * whose close event opens or applies a downloaded scheme, automatic accessory creation, a memory
 * watcher and copying files from an update folder. Background work runs through Action.BeginInvoke
 * or a dedicated STA thread, and dialogs raised from it go through the Dispatcher.
 */
using CYNENOR_BaseService;
using CYNENOR_Cache;
using CYNENOR_Cache.BaseData;
using GarraVia;
using BRIRIVIK.Helper;
using GarviMex.Decorate;
using GarviMex.Decorate.WallFloortext;
using GarviMex.Measure;
using GarviMex.Operation2D;
using GarviMex.Operation3D;
using GarviMex.Shape;
using GarviMex.Texture;
using quarovia.ChildForm;
using quarovia.MainMenuInfo;
using quarovia.Popup;
using quarovia.SubMenu;
using quarovia.SubMenu.CutPicture;
using Cynenor_Common;
using Cynenor_Common.EnumClass;
using Cynenor_Common.Helper;
using BririVik;
using LorriVo;
using LorriVo._2DModel;
using LorriVo.BaseData.EnumData;
using LorriVo.Helper;
using LorriVo.RightMenuModel;
using Edit_Widget;
using Edit_Widget.TextBoxEilt;
using ICSharpCode.SharpZipLib.Zip;
using MainMenuInfo.Management;
using ScenseBase;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Security;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using Win32Api;
using WPF3D.ViewModel.TransferFrame;
using static System.Windows.Forms.Cursor;
using DragEventArgs = System.Windows.Forms.DragEventArgs;
using RadioButton = System.Windows.Controls.RadioButton;
using TextBox = System.Windows.Controls.TextBox;

namespace quarovia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs before ContentRendered, so the Owner and mainWindow links set here are in place
        /// before those windows are shown there.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                #region // 模式设置。
                // The ini is read with the system default encoding, and the section name is the
                // text between the last '[' and the last ']'. For a final header "[X]" this gives
                // Substring(num + 1, 1), which is "X". A file with no brackets gives Substring(0,
                // -1), which throws and ends in the catch below.
                string txt = System.IO.File.ReadAllText(BRIRIVIK.Helper.WebSetting.exePath + "\\quarovia.ini", System.Text.Encoding.Default);
                int num = txt.LastIndexOf("[");
                int num1 = txt.LastIndexOf("]");
                string MODE = txt.Substring(num + 1, num1 - num - 1);
                string NowMode = IniHelper.ReadIniData(BRIRIVIK.Helper.WebSetting.exePath + "\\quarovia.ini", MODE, "DefaultMode", "");
                Mode.Text = NowMode;

                // The effect-image marker is tested first, so a value containing both markers
                // selects effect mode. ModeSwitch true means effect mode, and the button shows the
                // other mode as its switch target.
                if (NowMode.Contains("效果"))
                {
                    btnQiehuanmoshi.Text = "下单模式";
                    textqiehuanmoshi.Text = "效果图模式";
                    ModeSwitch = true;
                }
                else if (NowMode.Contains("下单"))
                {
                    btnQiehuanmoshi.Text = "效果图模式";
                    textqiehuanmoshi.Text = "下单模式";
                    ModeSwitch = false;
                }
                else
                {
                    // A missing or unrecognized value is written back as the default effect mode,
                    // so the next start reads a known value, and the UI falls into effect mode
                    // now.
                    IniHelper.WritePrivateProfileString(MODE, "DefaultMode", "默认效果模式", BRIRIVIK.Helper.WebSetting.exePath + "\\quarovia.ini");

                    btnQiehuanmoshi.Text = "下单模式";
                    textqiehuanmoshi.Text = "效果图模式";
                    ModeSwitch = true;
                    Mode.Text = "默认效果模式";

                }
                #endregion

                // Owner keeps each child window above the main window and minimized with it; the
                // mainWindow fields give those windows a route back to this instance.
                windows_smallmap.Owner = this;
                windows_smallmap.mainWindow = this;
                win_cut2dAnd3d.Owner = this;
                win_rightmenu.Owner = this;
                win_rightmenu.mainWindow = this;
                win_rightmenuRight.Owner = this;
                // The right-hand menu gets both this window and the left right-menu, so it can
                // work with both.
                win_rightmenuRight.SetMainAndRight(this, win_rightmenu);
                win_floatpic.Owner = this;
                win_ornamentpic.Owner = this;
                win_draw2d.Owner = this;
                win_draw2d.mainWindow = this;
                win_title.Owner = this;
                win_showbackimgbar.Owner = this;
                win_kefuonline.Owner = this;
                win_insertimg.Owner = this;
                win_progress_LoadModel.Owner = this;
                win_progress_Load3D.Owner = this;
                win_showsavefile.Owner = this;
                win_selectpoint2D.Owner = this;
                win_kuangxuantoolbar.Owner = this;
                win_toolbar2d.Owner = this;
                win_detail2d.Owner = this;
                win_detail2d.APP_Path = AppPtah;
                win_showsavefile.exePath = exePath;
                // Saved files are looked up under a "cxf" folder inside the program folder.
                win_showsavefile.BasePath = exePath + "\\cxf";
                win_3DObjectDetails.Owner = this;
                win_3DObjectDetails.mainWindow = this;
                uc_Toolbar.Owner = this;
                details.Owner = this;
                // The scene has to be initialized before the lines below, because they reach into
                // Scence_Set.panel_3D and Scence_Set.m_sence to attach handlers.
                Scence_Set.Initialize(host, windows_smallmap.Small_Map_Host);//初始化
                // Drag-and-drop onto the 3D panel's operation surface is routed to
                // OptPanel_DragDrop.
                Scence_Set.panel_3D.optPanel.DragDrop += new System.Windows.Forms.DragEventHandler(OptPanel_DragDrop);//拖放3D

                // The first/next/end progress events feed the model-load and 3D-load progress
                // windows.
                Scence_Set.OnProgressBar_LoadModelFirst += new Scence_Set.ProgressBar_First(Scence_Set_OnProgressBar_LoadModel_First);
                Scence_Set.OnProgressBarLoadModel_Next += new Scence_Set.ProgressBar_Next(Scence_Set_OnProgressBar_LodaModel_Next);
                Scence_Set.panel_3D.OnProgressBar_Load3D_First += new Panel_3D.ProgressBar_Load3D(Scence_Set_OnProgressBar_Load3DFirst);
                Scence_Set.panel_3D.OnProgressBar_Load3D_Next += new Panel_3D.ProgressBar_Load3D(Panel_3D_OnProgressBar_Load3D_Next);
                Scence_Set.panel_3D.OnProgressBar_Load3D_End += new Panel_3D.ProgressBar_Load3D(Panel_3D_OnProgressBar_Load3D_End);
                // The scene parameter events (wall drawing, house area, wall height and thickness,
                // wall snapping, drawing type, file name) are attached before
                // New_GetParameters(true) is called.
                Scence_Set.m_sence.N_Paramets.OnIsDrawWall += new Parameter.SetIsDrawWall(N_Paramets_OnIsDrawWall);
                Scence_Set.m_sence.N_Paramets.OnSetHouseArea += new Parameter.SetHouseArea(N_Paramets_OnSetHouseArea);
                Scence_Set.m_sence.N_Paramets.OnSetWallHeight += new Parameter.SetWallHeight(N_Paramets_OnSetWallHeight);
                Scence_Set.m_sence.N_Paramets.OnSetCatchWall += new Parameter.SetCatchWall(N_Paramets_OnSetCatchWall);
                Scence_Set.m_sence.N_Paramets.OnWallThickness += new Parameter.SetWallThickness(N_Paramets_OnWallThickness);
                Scence_Set.m_sence.N_Paramets.OnSetDrawTP += new Parameter.SetDrawTP(N_Paramets_OnSetDrawTP);
                Scence_Set.m_sence.N_Paramets.OnSetFileName += new Parameter.SetFileName(N_Paramets_OnSetFileName);
                Scence_Set.m_sence.New_GetParameters(true);
                //2D工具

                win_selectpoint2D.SetPointType(_server_2D.GetPointType());

                // 2D server events show the point window, the box-selection toolbar and the
                // toolbar for the selected 2D object type.
                _server_2D.OnShowUpPoint += new Server_2D.ShowUpPoint(_server_2D_OnShowUpPoint);
                //框选的框
                _server_2D.OnShowKuangXuanOpt += new Server_2D.ShowToolBarOpt(_server_2D_OnShowKuangXuanOpt);
                //显示2D操作窗口  kuangXuanType ,2d对象类型
                _server_2D.OnShow2DToolBarOpt += new Server_2D.Show2DToolBarOpt(_server_2D_OnShow2DToolBarOpt);

                // The title window needs the path before it loads its title data.
                win_title.SetPath(exePath);
                win_title.GetTitledate();
                SetShowFunction(AppSettingUser.ProductLibrary, AppSettingUser.ClientName);

                // The waiting form is closed here only when ProductLibrary is 0; otherwise this
                // method leaves it as it is.
                if(AppSettingUser.ProductLibrary==0 && waittingForm != null)
                {
                    waittingForm.Close();
                    waittingForm = null;
                }
            
                // The memory watcher is started only when ComputerRunModel is 32.
                if (AppSettingUser.ComputerRunModel == 32)
                {
                    GetMomoUseState();
                }
            }
            catch (Exception ex)
            {
                // The error is shown and then rethrown, so a startup failure is not swallowed.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                throw;
            }
        }
        /// <summary>
        /// Asks the render service for the user's cloud client id on a thread-pool thread and
        /// discards the returned message; the caller does not wait.
        /// </summary>
        public void Bind_UserCloudServer_ClientId()
        {
            Action action = () =>
            {
                string mes;
                RenderServices.GetUserCloudServer_ClientId(out mes);
            };
            action.BeginInvoke(null, null);
        }
        /// <summary>
        /// Starts a background loop that samples this process's private working set every 10
        /// seconds and warns when it reaches 2600 MB.
        /// </summary>
        public void GetMomoUseState()
        {
            

            Action action = () =>
            {
                int na = 0;
                // The loop has no exit condition, so it keeps sampling for as long as the process
                // runs.
                while (true)
                {
                    double mm = 0;

                    

                    string processName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
                    using (var total = new System.Diagnostics.PerformanceCounter("Process", "Working Set - Private", processName))
                    {
                        // The counter value is in bytes, and dividing twice by 1024 gives MB. For
                        // example, 2,800,000,000 bytes is about 2670 MB, which passes the 2600
                        // check.
                        mm = total.NextValue() / 1024 / 1024;
                    }
                    if (mm >= 2600)
                    {
                        // na counts only over-limit samples, so the warning appears on the 1st,
                        // 11th, 21st and later over-limit samples. With memory staying high, that
                        // is about once every 100 seconds.
                        if (na % 10 == 0)
                        {
                            // Invoke blocks this thread until the modal dialog closes, so no new
                            // samples are taken while the warning is open.
                            this.Dispatcher.Invoke(new Action(()=> {
                                string str = "系统检测到您当前场景已大于2.6G，强烈建议切换到单房间模式，或者隐藏饰品！";
                                CXMessageBox msg = new CXMessageBox(BoxType.Error, str);
                                msg.Owner = this;
                                msg.ShowDialog();
                            }));
                        }
                        na++;
                    }
                    Thread.Sleep(10000);
                }
            };
            action.BeginInvoke(null, null);
        }
        //下载xianxin材质
        public void DownLoadFile(SmartDownload smart, string direct, List<TechnologyFile> xianxin)
        {
            // A null list adds nothing. Each target is direct + Name + the source's extension, so
            // direct must already end with a separator. For example, "C:\m\" with Name "a" and a
            // FilePath ending ".png" gives "C:\m\a.png". Each file is queued with its MD5 code.
            if (xianxin != null)
            {
                foreach (TechnologyFile file in xianxin)
                {
                    string path = direct + file.Name;
                    string extension = System.IO.Path.GetExtension(file.FilePath);
                    path += extension;
                    smart.AddFiles_TestMd5(file.FilePath, path, null, null, null, file.MD5Code);
                }
               
            }
        }
        /// <summary>
        /// Runs after the first render, when ActualWidth and ActualHeight are real, which the
        /// placement below depends on.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            try
            {
                #region // 窗口
                windows_smallmap.Show();
                win_cut2dAnd3d.Show();
                // The M11 and M22 scale factors convert WPF units to device pixels, for example
                // 1.5 at 144 DPI. They stay unchanged when no presentation source exists.
                PresentationSource ps = PresentationSource.FromVisual(this);
                if (ps != null)
                {
                    X_Transform = ps.CompositionTarget.TransformToDevice.M11;
                    Y_Transform = ps.CompositionTarget.TransformToDevice.M22;
                }

                win_rightmenu.SetParentHeight(panel.ActualWidth, panel.ActualHeight);
                win_rightmenu.Show();
                win_rightmenuRight.Height = panel.ActualHeight;
                win_rightmenuRight.Show();

                // The draw window sits 310 units plus its own width in from the right edge. For
                // example, a 1920-wide window and a 300-wide draw window give 1920 - 300 - 310 =
                // 1310.
                win_draw2d.H_OffSet = this.ActualWidth - win_draw2d.Width - 310;
                win_draw2d.V_OffSet = 80;
                win_draw2d.SetLoction(Left, Top);
                win_title.SetLoction(Left, Top);

                // For example, 1920 / 2 - 200 - 150 = 610 for a 200-wide bar.
                win_showbackimgbar.H_OffSet = ((this.ActualWidth / 2) - win_showbackimgbar.Width) - 150;
                win_showbackimgbar.V_OffSet = 80;
                win_showbackimgbar.SetLoction(Left, Top);

                // Both progress windows use the draw window's width in their offset, so they line
                // up with it.
                win_progress_LoadModel.H_OffSet = this.ActualWidth - win_draw2d.Width - 310;
                win_progress_LoadModel.V_OffSet = 80;
                win_progress_LoadModel.SetLoction(Left, Top);

                win_progress_Load3D.H_OffSet = this.ActualWidth - win_draw2d.Width - 310;
                win_progress_Load3D.V_OffSet = 80;
                win_progress_Load3D.SetLoction(Left, Top);

                #endregion

                // Finishes scene setup after the windows above have been shown.
                Scence_Set.Initializeed();
                if (updateinfoPart != null)
                {
                    updateinfoPart.Owner = this;
                    updateinfoPart.Show();
                }

                // Walk view is checked for "0", while the other options below are checked for "1".
                // The AI auto-next option compares against "true" case-insensitively.
                obj_liulanfangshi.IsChecked = ConfigXML.ReadConfigXMLData("FuncID_WalkViewState") == "0";
                obj_MemoState.IsChecked = ConfigXML.ReadConfigXMLData("FuncID_MemoState") == "1";
                checkBuHuo.IsChecked = ConfigXML.ReadConfigXMLData("FuncID_SetSnapState") == "1";
                checkMiaoBian.IsChecked = ConfigXML.ReadConfigXMLData("FuncID_WireState") == "1";
                opt_FileCodeWarn.IsChecked = ConfigXML.ReadConfigXMLData("FuncID_FileCodeWarn") == "1";
                opt_AIAutoCutNext.IsChecked = ConfigXML.ReadConfigXMLData("AiCheck_AuToNext").ToLower() == "true";

                    // Only style type 0 maps to 0; every other style maps to 1.
                    Panel_3D.App_Style = App._MainStyle.style_type == 0 ? 0 : 1;

                    // Element 0 of GetCommandLineArgs is the program itself, so a length above 1
                    // means a file argument was passed.
                    string[] pargs = Environment.GetCommandLineArgs();

                if (pargs.Length > 1)
                {
                    CommandStart(pargs.ToList());
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                throw;
            }
        }
        /// <summary>
        /// Closes the update info window, then opens the file in pargs[1], so the list must hold
        /// the program path at index 0. The extension is compared in lower case; extensions other
        /// than .cxf and .cx3d are ignored.
        /// </summary>
        public void CommandStart(List<string> pargs)
        {
            if (updateinfoPart != null)
            {
                updateinfoPart.Close();
            }
            string file_path = pargs[1];
            string extension = System.IO.Path.GetExtension(file_path);

            if (extension.ToLower() == ".cxf")
            {
                // A config value of "1" opens the .cxf file in 2D; any other value opens it in 3D.
                string state = ConfigXML.ReadConfigXMLData("ImportElement_Dsg");
                bool is2d = false;
                if (state == "1")
                {
                    is2d = true;
                }
                OpenCXFFile(file_path, is2d);
            }
            else if (extension.ToLower() == ".cx3d")
            {
                OpenCX3DFile(file_path);
            }
        }

        /// <summary>
        /// Hides the toolbar, asks the 3D engine for its hidden-object data and shows it in a modal
        /// dialog.
        /// </summary>
        private void Uc_Toolbar_onClickGetHideList()
        {
            uc_Toolbar.Hide();
            GetHideList hid = new GetHideList(Scence_Set.panel_3D.Send3DCommand(EnumClass.CommandSetting.GETHIDELIST));
            hid.ShowDialog();
        }

        private void Uc_Toolbar_onClickGroupGui()
        {
            uc_Toolbar.Hide();
            Panel_3D.SendCommand_Str(EnumClass.CommandSetting.UpDateByBase64Png, "ZGroup");
        }

        /// <summary>
        /// Exports the current element into a temp folder, archives it and uploads it on a
        /// background thread. The db instance carries the data, the settings text, the archive path
        /// and the progress window to that thread.
        /// </summary>
        private void Uc_Toolbar_onClickUpdateUpLoad(string data)
        {
            db _db = new db();
            _db.data = data;
             string tempDir = exePath+ "tempDir";
            // An existing temp folder is cleared and a missing one is created, so the export
            // starts from that folder.
            if (System.IO.Directory.Exists(tempDir))
            {
                 WPF3D.Helper.FileHelper.DeleteDir(tempDir, false);
            }else{
                Directory.CreateDirectory(tempDir);
            }

            Panel_3D.SendCommand_Str(EnumClass.CommandSetting.ExPortElementToUrl, tempDir);
            // The export is treated as having produced nothing when tempDir.set is absent, and the
            // method returns without a message.
            if (!System.IO.File.Exists(tempDir + "\\tempDir.set"))
            {
                return;
            }

            _db.str= System.IO.File.ReadAllText(tempDir + "\\tempDir.set");


            // One client name gets a .zip archive at level 8; every other client gets a .rar. Any
            // old archive is deleted first, so the existence check below reflects only this run.
            _db.savePath = exePath + "\\tempUploadZip.rar";
            if (AppSettingUser.ClientName == "ZENRORO")
            {
                _db.savePath = exePath + "\\tempUploadZip.zip";
            }
            
            if (System.IO.File.Exists(_db.savePath))
            {
                System.IO.File.Delete(_db.savePath);
            }

            if (AppSettingUser.ClientName == "ZENRORO")
            {
                ZipHelper.ZipFiles(tempDir, _db.savePath,8);
            }
            else
            {
                RarHelper.CompressRar_Direct(tempDir, _db.savePath);
            }

            if (System.IO.File.Exists(_db.savePath))
            {
                _db.boxupload = new WinProgressBar();
                _db.boxupload.Show();
                // The upload runs on a background STA thread, which does not keep the process
                // alive. The progress window is shown before the thread starts.
                Thread th = new Thread(_db.wl);
                th.SetApartmentState(ApartmentState.STA);
                th.IsBackground = true;
                th.Start();
            }
        }

        private void GetLogoAndTitle()
        {
            // Column 1 of the first row is the title and column 2 holds the logo image bytes. An
            // empty table produces an error that names the expected table.
            DataTable dt = ChangeLogoServicers.SelectLogo();
            if (dt.Rows.Count > 0)
            {
                Title = dt.Rows[0][1].ToString();

                byte[] picData = dt.Rows[0][2] as byte[];
                Stream ms = new MemoryStream(picData);
                imgLogo.Source = WPF3D.Helper.FileHelper.ByteArrayToBitmapImage(picData);
            }
            else
            {
                StyleHelper.ShowMessageBox_Error("PRODUCT.cdb 缺少表 TablePicLogo");
            }
        }

        /// <summary>
        /// A null or empty argument leaves the current logo or title unchanged.
        /// </summary>
        public void Online_SetLogoAndTitle(string path, string title)
        {
            if (!string.IsNullOrEmpty(path))
            {
                StyleHelper.Bind_Image_URI(imgLogo, path);
            }
            if (!string.IsNullOrEmpty(title))
            {
                Title = title;
            }
        }

        private void Panel_3D_Onpanel3d_ClickPan3DDragDrop(string url)
        {
            // A URL dropped on the 3D panel is forwarded only while the web window is visible.
            if (showWebUrl.IsVisible)
            {
                showWebUrl.DropDownUrl(url);
            }
        }

        public void ShowWebUrl(int type, bool autoSheJi, bool IsMark)
        {

            // Refused while Scence_Set reports its download state, with a message to open a scene
            // first.
            if (Scence_Set.GetDownLoadState())
            {
                StyleHelper.ShowMessageBox_Error("打开场景才可进行此操作");
                return;
            }

            #region MyRegion
            // Only type 0 is handled here; other values do nothing.
            if (type == 0)
            {
                // Room name and area are read as named values from the text the 3D engine returns.
                string roomdate = Scence_Set.panel_3D.Send3DCommand(EnumClass.CommandSetting.GETROOMDATA);

                string tepurl = IniHelper.ReadIniData(BRIRIVIK.Helper.WebSetting.exePath + "\\webbase.ini", "WebBase", "TempleUrl", "");
                string roomType = Cynenor_Common.Helper.GetLineHelper.GetLineVar(roomdate, "RoomName");
                string roomArea = Cynenor_Common.Helper.GetLineHelper.GetLineVar(roomdate, "RoomArea");
                string sn = AppSettingUser.SerialCode;
                string client = AppSettingUser.ClientName;
                string clientName = string.Empty;
                // The web client id is chosen from the client name. For one client, the registry
                // client name is tested against several substrings in order, and the first match
                // wins; unmatched names fall back to a default id.
                if (client == "ZENRORO")
                {
                    string zenroRoName = AppSettingUser.GetRegistry_ClientName();
                    if (zenroRoName.Contains("HOLIKEZZ"))
                    {
                        clientName = "holikezz";
                    }
                    else if (zenroRoName.Contains("HOLIKEJZ"))
                    {
                        clientName = "holikedp";
                    }else if (zenroRoName.Contains("RALVAVIO2021"))
                    {
                        clientName = "ralvavio";
                   }
                   else if (zenroRoName.Contains("HOLIKEZHU"))
                    {
                        clientName = "holikezhu";

                    }
                    else
                    {
                        clientName = "zenroro";
                    }

                }else if (client == "PELNERIX")
                {
                    clientName = "pelnerix";

                }else
                {
                    clientName = "yigui";
                }
                // At most one web window is visible at a time; a new instance is built only when
                // the current one is not showing.
                if (!showWebUrl.IsVisible)
                {
                    showWebUrl = new quarovia.MainMenuInfo.ShowWebUrl();
                    showWebUrl.Owner = this;
                    MainWindow m = this;
                    bool is2d = m.Scence_Set.OptIs2D;
                    // The query carries the client id, serial code, room type and room area.
                    string url = "Client=" + clientName + "&sf=" + sn + "&RoomType=" + roomType + "&RoomArea=" + roomArea;
                    if (is2d)
                    {
                        url += "&SceneType=2d";
                        WebTypeId = 1;
                    }
                    else
                    {
                        url += "&SceneType=3d";
                    }

                    if (is2d)
                    {
                        url += "&SceneType=2d";
                        WebTypeId = 1;
                    }
                    else
                    {
                        url += "&SceneType=3d";
                    }

                    showWebUrl.OptIs2D = m.Scence_Set.OptIs2D;
                    showWebUrl.IsMark = IsMark;
                    // The last remembered type id and URL are passed in, so a marked window
                    // reopens where it left off. Web_Closed1 updates them.
                    showWebUrl.MyType = WebTypeId;
                    showWebUrl.LastURL = WebTypeURL;
                    showWebUrl.UrlParam = url;
                    // The template option is disabled in 2D.
                    showWebUrl.checkTaoYang.IsEnabled = !is2d;
                    showWebUrl.checkTaoYang.IsChecked = autoSheJi;
                    showWebUrl.Owner = this;
                    showWebUrl.Closed += Web_Closed1;
                    showWebUrl.Show();
                    m.Focus();
                }
             }
            #endregion
        }
        /// <summary>
        /// Handles the closing web window: it remembers the position when marked, disposes the
        /// browser and applies the downloaded scheme only when the window reports a dialog result.
        /// </summary>
        private void Web_Closed1(object sender, EventArgs e)
        {
            MainWindow m = this;
            quarovia.MainMenuInfo.ShowWebUrl web = sender as quarovia.MainMenuInfo.ShowWebUrl;
            if (web.IsMark)
            {
                WebTypeId = web.WebTypeId;
                WebTypeURL = web.LastURL;
            }

            web.MyIE.Dispose();
            web.Close();
            if (web.IsDialogResult)
            {
                // TempType 0 is a scheme file. More than one "file=地面" (ground) entry means
                // several rooms, and applying a template to a multi-room scheme is refused.
                if (web.TempType == 0)
                {
                    visPanel2d = web.visPanel2d;
                    string content = readFileStr(web.CfdPathUrl);
                    int TPMatches = Regex.Matches(content, "file=地面").Count;
                    if (TPMatches > 1 && web.IsCheck)
                    {
                        CXMessageBox msg = new CXMessageBox(BoxType.Warrning, "检测到下载方案为多房间场景，多房间不可以套样");
                        msg.ShowDialog();
                        return;
                    }
                    // Only the text after the first "|||" is sent; without a separator the whole
                    // content is used. For example, "abc|||def" gives idx 3 and Remove(0, 6),
                    // which leaves "def".
                    int idx = content.IndexOf("|||");
                    string fnContent = idx > -1 ? content.Remove(0, idx + 3) : content;
                    string strSend = "AppMethod=" + 0 + "&cx3dfilepath=" + web.CfdPathUrl + "!" + fnContent;
                    // In template mode the content is streamed to the 3D engine as
                    // "AppMethod=0&cx3dfilepath=<path>!<content>", after pending UI messages are
                    // processed. Otherwise the scene is replaced.
                    if (web.IsCheck)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        Panel_3D.SendCommand_Str(EnumClass.CommandSetting.OPENFILEBYSTREAM, strSend);
                    }
                    else
                    {
                        // A confirmation is asked only when the scene already has walls or ground,
                        // since opening clears it.
                        if (m.Scence_Set.m_sence.New_TestHaveWallOrGround())
                        {
                            CXMessageBox msg = new CXMessageBox(BoxType.Ask, "即将清空当前场景，是否继续？");
                            msg.ShowDialog();
                            if (msg.DialogResult == false)
                            { return; }
                        }
                        int num = m._server.OpenCFDF_From_String(content, web.CfdPathUrl);
                        m.SetStyleIs2DOr3D(false, false);
                        // A result of 0 from OpenCFDF_From_String hides the 2D panel.
                        if (num == 0)
                        {
                            m.visPanel2d = false;
                        }

                    }
                }
                else if (web.TempType == 1)
                {
                    // TempType 1 is an XML model list. In template mode the path is kept in
                    // CfdPathUrl so the download callback can apply pattern mapping once the
                    // models are fetched.
                    if (web.IsCheck)
                    {
                        CfdPathUrl = web.CfdPathUrl;
                        XmlDocument xml = new System.Xml.XmlDocument();
                        xml.Load(web.CfdPathUrl);
                        System.Xml.XmlElement rootElem = xml.DocumentElement;

                        m.Scence_Set.DownloadModelByXMLFile(rootElem);

                    }
                    else
                    {
                       
                        // BeginInvoke defers the "open now?" question until the close handling has
                        // finished.
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                          

                            if (StyleHelper.ShowMessageBox_Ask("是否立即打开"))
                            {
                                bool res = m.Scence_Set.New_OpenFile(web.CfdPathUrl, true);
                                m.SetStyleIs2DOr3D(res, true);
                            } 
                            
                           
                        }));

                    }
                }

            }
        }

        /// <summary>
        /// Runs after the XML model download; an empty CfdPathUrl means there is no pending
        /// template to map.
        /// </summary>
        private void Scence_Set_OnDownloadModelByXMLFile_CallBack()
        {
            if (CfdPathUrl != "")
            {
                Panel_3D.SendCommand_Str(EnumClass.CommandSetting.PATTERNMAPPING, CfdPathUrl);
            }
        }

        #region 窗口事件

        /// <summary>
        /// Entering 2D calls HideShowModeButton with false and entering 3D calls it with true.
        /// </summary>
        private void ComeTo2D_Checked(object sender, RoutedEventArgs e)
        {
            HideShowModeButton(false);

        }

        private void ComeTo3D_Checked(object sender, RoutedEventArgs e)
        {
            HideShowModeButton(true);
        }

        /// <summary>
        /// Fetches the current details from the 2D server and shows them in the detail window.
        /// </summary>
        public void ShowWin_Detail2D(bool show)
        {
            win_detail2d.ShowThis(true, this._server_2D.GetDetailsData());
        }

        /// <summary>
        /// Edits made in the detail window are written back to the 2D server.
        /// </summary>
        private void Win_detail2d_DetailUpData(DetailsModel model)
        {
            _server_2D.UpDetailsData(model);
        }
        #endregion

        private void Panel_3D_Onpanel3d_ClickPan3DKeyDown()
        {
            HiddenElementHost();
        }

        /// <summary>
        /// Does nothing in 2D. notetype 0, 2 and 3 send "2", 1 sends "1", and 4 sends "0" and marks
        /// the result as a room template. Other values leave the result empty, which ShowAutoCreate
        /// reports as an error.
        /// </summary>
        private void Uc_Toolbar_onClickAutoCreate(int notetype)
        {
            if (this.TestIs2D()) return;
            string strResult="";
            bool showroomTP = false;
            if (notetype == 0)
            {
                strResult = Scence_Set.panel_3D.Send3DCommandWithParms(EnumClass.CommandSetting.AUTOCREATE, "2");
            }
            else if (notetype == 1)
            {
                strResult = Scence_Set.panel_3D.Send3DCommandWithParms(EnumClass.CommandSetting.AUTOCREATE, "1");
            }
            else if (notetype == 3 || notetype == 2)
            {
               
                strResult = Scence_Set.panel_3D.Send3DCommandWithParms(EnumClass.CommandSetting.AUTOCREATE, "2");

                
            }
            else if (notetype == 4)
            {
                //节点返回
                strResult = Scence_Set.panel_3D.Send3DCommandWithParms(EnumClass.CommandSetting.AUTOCREATE, "0");
                showroomTP = true;
            }
            ShowAutoCreate(strResult, showroomTP);
        }
        /// <param name="strResult">饰品的信息</param>
        /// <param name="showroomTP">是不是没有搭配</param>
        private void ShowAutoCreate(string strResult,bool showroomTP=false)
        {

            // An empty engine reply means no accessories were returned; an error is shown instead
            // of the dialog.
            if (strResult == "")
            {
                CXMessageBox msgError = new CXMessageBox(BoxType.Error, "未获取到饰品");
                msgError.ShowDialog();
                return;
            }
            AutoCreate autocreate = new AutoCreate(strResult, showroomTP);
            autocreate.Owner = this;
            autocreate.ShowDialog();
        }

        private string StrSendTempAuto { get; set; }
        /// <summary>
        /// Runs automatic creation with notetype 4, the room-template case.
        /// </summary>
        private void Button_Click_24(object sender, RoutedEventArgs e)
        {
            Uc_Toolbar_onClickAutoCreate(4);
        }

        //套样


        private void Button_Click_27(object sender, RoutedEventArgs e)
        {
            // Runs automatic creation with notetype 2, which sends "2" to the engine like notetype
            // 0.
            Uc_Toolbar_onClickAutoCreate(2);
        }


        /// <summary>
        /// Ends any process named "update" (any case), waiting 2 seconds after each, then moves the
        /// top-level files of the program's update folder into the program folder, overwriting
        /// existing files.
        /// </summary>
        private void CheckUpdate()
        {
            foreach (Process pUpdate in Process.GetProcesses())
            {
                if ("update" == pUpdate.ProcessName.ToLower())
                {
                    pUpdate.Kill();
                    Thread.Sleep(2000);
                }
            }
            string update = this.exePath + "update";
            if (Directory.Exists(update))
            {
                // The first failing copy or delete ends the loop and is shown as a message; files
                // already moved stay moved.
                try
                {
                    DirectoryInfo upPathModel = new DirectoryInfo(update);
                    foreach (FileInfo item in upPathModel.GetFiles())
                    {
                        string updatepath = this.exePath+ item.Name;

                        File.Copy(item.FullName, updatepath, true);

                        if (File.Exists(item.FullName))
                        {
                            File.Delete(item.FullName);
                        }
                       
                    }
                    

                }
                catch (Exception ex)
                {
                    StyleHelper.ShowMessageBox_Error(ex.Message);
                   
                }
            }
           

           
        }
    }
}
