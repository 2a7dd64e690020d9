/*
 * Builds and wires up the main design window. The constructor reads the app configuration to
 * choose between a local mode, which runs a machine check and shows a waiting form, and an online
 * mode, which requires a sign-in dialog and then pulls company branding, BOM and rule text, door
 * and colour settings, and downloads rule files into the install folder. Both paths then set up
 * download caching, initialise the base, 2D and 3D servers against one shared Scence_Set, and
 * subscribe handlers to the 3D panel, the static child windows and the toolbar. The other members
 * reposition floating windows for left or right layouts, turn data dropped onto the 3D panel into
 * model-loading commands, and limit how often error boxes appear.
 */
using LorriVo;
using LorriVo._3DCommand;
using LorriVo._3DModel;
using CYNENOR_BaseService;
using CYNENOR_BaseService.Service_Business.Online_DZ_Product_Business;
using GarraVia;
using BRIRIVIK.Helper;
using BRIRIVIK.ModelAtrributes;
using static BririVik.RenderServices;
using BRIRIVIK.Service;
using quarovia.ChildForm;
using quarovia.MainMenuInfo;
using quarovia.Model_3D;
using quarovia.Popup;
using GarviMex.Operation3D;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Cynenor_Common.EnumClass;
using System.Windows.Interop;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using CYNENOR_Cache;
using static WpfAnimatedGif.ImageBehavior;
using MainMenuInfo.Management;
using MainMenuInfo.Model;
using MainMenuInfo.Manager;
using DataInfoManager;
using DataInfoManager.Manager;
using DataInfoManager.Model;
using System.Windows.Media.Animation;
using Cynenor_Common;
using System.Data;
using ReportDataModel.builder;
using System.Linq;
using System.Windows.Controls;

namespace quarovia
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Counts calls to ShowErr; only calls made while it is a multiple of 5 show a message box.
        /// </summary>
        public int Time = 0;
        /// <summary>
        /// Win32 SetFocus, used after a drop to move keyboard focus to the native window handle of
        /// the 3D panel so it receives keys straight away.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetFocus")]
        public static extern IntPtr SetFocus(IntPtr hWnd);
        MainMenuInfo.WaittingForm waittingForm = null;
        /// <summary>
        /// Shared scene object: each of the three servers is initialised with this same instance,
        /// and the 3D panel events are subscribed through it.
        /// </summary>
        public readonly Scence_Set Scence_Set = new Scence_Set();
        WindowsFormsHost host = new WindowsFormsHost();
        /// <summary>
        /// Application base directory, handed to the right-hand menu window during construction.
        /// </summary>
        static readonly string AppPtah = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// 本地安装目录
        /// </summary>
        public string exePath = WebSetting.exePath;

        /// <summary>
        /// Set only in online mode, from the MAC lookup or, when that returns nothing, the LocalSn
        /// registry value; it stays empty in local mode.
        /// </summary>
        public string ComputerMac = "";

        public OpenFileType _open_FileType = OpenFileType.Project3D;

        /// <summary>
        /// 是否开启封边模式
        /// </summary>
        public bool ModeSwitch = true;

        public Server_Base _server = new Server_Base();
        public Server_2D _server_2D = new Server_2D();
        public Server_3D _server_3D = new Server_3D();
        /// <summary>
        /// The constructor subscribes to events on these static windows, so each must hold an
        /// instance before a MainWindow is built; a null one throws, and the constructor's catch
        /// shows the message and rethrows.
        /// </summary>
        public static Win_SmallMap windows_smallmap;
        public Win_RightMenu win_rightmenu = new Win_RightMenu();
        public static Win_Cut2DAnd3D win_cut2dAnd3d;
        public static ChildForm.Win_RightMenu_Right win_rightmenuRight;
        public static Win_ShowBackimgBar win_showbackimgbar;
        public static Win_InsertImg win_insertimg;
        public static Win_ShowSaveFile win_showsavefile;
        public static Win_ShowSaveDetails win_3DObjectDetails;
        public static Uc_Toolbar3dwin uc_Toolbar;
        public static Detailxaml details;
        public static ChildForm.Win_Detail2D win_detail2d;

        public double X_Transform = 1;
        public double Y_Transform = 1;

        public ChildForm.FloatPicture win_floatpic = new ChildForm.FloatPicture();//山墙浮动图片
        public ChildForm.OrnamentPicture win_ornamentpic = new ChildForm.OrnamentPicture();//山墙装饰挂图

        public int WebTypeId = 1;
        public string WebTypeURL = "";
        private string CfdPathUrl = "";

        public bool visPanel2d = true;

        public MainMenuInfo.ShowWebUrl showWebUrl = new MainMenuInfo.ShowWebUrl();

        public global::MainMenuInfo.Management.UpdateInfoPart updateinfoPart;
        //云渲染
        public int mjyGrade = 1;
        public int mjyLiang = 2;
        public int mjyHue = 1;
        public int mjyWidth = 800;
        public int mjyHeight = 600;
        public int mjyScale = 1;
        public int mjyPicSpec = 1;
        public Job mJobInfo = new Job();
        //小助手弹出框动画
        System.Windows.Media.Animation.DoubleAnimation KeFuAnimation = new DoubleAnimation();
        public string ZenroroCRMMessage = "";
        public bool IsVerPanEdit = false;
        /// <summary>
        /// 面板弹框字典
        /// </summary>
        public Dictionary<string, MainMenuInfo.Win_PanelParam> AllPop = new Dictionary<string, MainMenuInfo.Win_PanelParam>();
        public bool Ask_SCDD = true;
        public MainWindow()
        {
            try
            {
                // Read through the older ConfigurationSettings API; an absent key gives null.
                string ProductLibrary = System.Configuration.ConfigurationSettings.AppSettings["ProductLibrary"];
                string ArchitectureClientApi = System.Configuration.ConfigurationSettings.AppSettings["Connec_CloudPlatform"];
                // The cloud platform endpoint overrides WebSetting.WebInterUrl only when the key
                // is present and non-empty; otherwise the existing value stays.
                if (!string.IsNullOrEmpty(ArchitectureClientApi))
                {
                    WebSetting.WebInterUrl = ArchitectureClientApi;
                }
                // Only the exact value "inter" selects online mode (1); any other value, including
                // a missing key, selects local mode (0).
                AppSettingUser.ProductLibrary = ProductLibrary == "inter" ? 1 : 0;
                // InitializeComponent runs before the mode-specific setup, so named XAML elements
                // such as panel exist when later steps use them.
                InitializeComponent();
                CheckUpdate();
                if (AppSettingUser.ProductLibrary == 0)
                {
                    // Local mode: machine check, then a waiting form shown without blocking, then
                    // the logo and title are loaded.
                    LocalDetection();
                    waittingForm = new MainMenuInfo.WaittingForm();
                    waittingForm.Show();
                    GetLogoAndTitle();
                }
                else
                {
                    global::MainMenuInfo.Management.UserLogin userLogin = new global::MainMenuInfo.Management.UserLogin(0);
                    // ShowDialog blocks until the login window closes. WebSetting.LoginResultData
                    // is read straight after, so a cancelled or closed sign-in ends the program.
                    if (userLogin.ShowDialog() != true)
                    {
                        System.Environment.Exit(0);
                    }
                    // Only online mode sets this flag.
                    IsVerPanEdit = true;
                    ComputerMac = Cynenor_Common.Helper.MacAddressHelper.GetMacByIpConfig();
                    if (string.IsNullOrEmpty(ComputerMac))
                    {
                        ComputerMac = Cynenor_Common.Helper.RegistryHelper.LocalSnGetByName("LocalSn");
                    }
                    // SubmitCLogin is skipped when neither source yields an identifier.
                    if (!string.IsNullOrEmpty(ComputerMac))
                    {
                        BRIRIVIK.RightMenuServices.SubmitCLogin(BRIRIVIK.Helper.WebSetting.LoginResultData.Id, ComputerMac);
                    }
                    Online_SetLogoAndTitle(BRIRIVIK.Helper.WebSetting.LoginResultData.CompanyLogo, BRIRIVIK.Helper.WebSetting.LoginResultData.Compant3DName);
                    // Each downloaded record is matched by its TypeText: BomSet, 免审规则 and 配件选项 are
                    // kept as text in AppSettingUser, while file groups go into subfolders of
                    // exePath\定制产品. Find keeps only the first record of a type, whereas FindAll
                    // collects every match.
                    List<TechnologyFile> fileDatas = BRIRIVIK.RightMenuServices.GetDownDataList();
                    if (fileDatas != null && fileDatas.Count > 0)
                    {
                        var alldataFile = fileDatas;
                        var bomSetData = fileDatas.Find(x => x.TypeText == "BomSet");
                        if (bomSetData != null)
                        {
                            AppSettingUser.BomSetString = bomSetData.DomContent;
                        }
                        var aiCheckRule = alldataFile.Find(x => x.TypeText == "免审规则");
                        if (aiCheckRule != null)
                        {
                            //免审规则规则
                            AppSettingUser.AiCheckRule = aiCheckRule.DomContent;
                        }
                        //配件选项
                        var onlinePeiJian = alldataFile.Find(x => x.TypeText == "配件选项");
                        if (onlinePeiJian != null)
                        {
                            AppSettingUser.Online_PeiJian = onlinePeiJian.DomContent;
                        }
                        // One SmartDownload instance is reused for every folder group below.
                        SmartDownload smartDownload = new SmartDownload();
                        var lineFiels = alldataFile.FindAll(x => x.TypeText == "线性文件");//找到配置文件 其他文件基本是一些json数据
                        if (lineFiels != null)
                        {
                            string linePath = exePath + "\\定制产品\\linerule\\";
                            // The folder is created on demand so DownLoadFile has a target
                            // directory.
                            if (!Directory.Exists(linePath)) { Directory.CreateDirectory(linePath); }//没有目录则创建目录
                            DownLoadFile(smartDownload, linePath, lineFiels);
                        }
                        var doorType = alldataFile.FindAll(x => x.TypeText == "边框组合" || x.TypeText == "门扇排列");
                        if (doorType != null)
                        {
                            string doorpath = exePath + "\\定制产品\\柜门\\";
                            if (!Directory.Exists(doorpath)) { Directory.CreateDirectory(doorpath); }
                            DownLoadFile(smartDownload, doorpath, doorType);
                        }
                        var lashou = alldataFile.FindAll(x => x.TypeText == "拉手位置");
                        if (doorType != null)
                        {
                            string lashoupath = exePath + "\\定制产品\\拉手\\";
                            if (!Directory.Exists(lashoupath)) { Directory.CreateDirectory(lashoupath); }
                            DownLoadFile(smartDownload, lashoupath, lashou);
                        }
                        // 配件选项 is both stored as text above and downloaded here into the root 定制产品
                        // folder with the other configuration types.
                        var tuxinCfg = alldataFile.FindAll(x => x.TypeText == "InterVars" || x.TypeText == "dorlalin" || x.TypeText == "配件选项" || x.TypeText == "产品分类");
                        if (tuxinCfg != null)
                        {
                            string tuxinCfgPath = exePath + "\\定制产品\\";
                            if (!Directory.Exists(tuxinCfgPath)) { Directory.CreateDirectory(tuxinCfgPath); }
                            DownLoadFile(smartDownload, tuxinCfgPath, tuxinCfg);
                        }
                    }
                    //门类型
                    var dorSetData = BRIRIVIK.RightMenuServices.GetDoorSet_Online();
                    // Each door setting becomes one record of key=value pairs joined by &, with
                    // records separated by '!'. Two items build
                    // "DoorLinkName=…&…&ThickType=…!DoorLinkName=…&…&ThickType=…!" and TrimEnd
                    // removes the final '!'; an empty list gives an empty string.
                    if (dorSetData != null)
                    {
                        string Online_DoorSet = "";
                        foreach (var item in dorSetData)
                        {
                            Online_DoorSet += $"DoorLinkName={item.DoorLinkName}&CoverType={item.CoverType}&DoorLinkNumber={item.DoorLinkNumber}&DoorThick={item.DoorThick}&DoorType={item.DoorType}&Offset={item.Offset}&PanelThick={item.PanelThick}&ThickType={item.ThickType}!";
                        }
                        Online_DoorSet = Online_DoorSet.TrimEnd('!');
                        AppSettingUser.Online_DoorSet = Online_DoorSet;
                    }
                    //兼容色
                    var excData = BRIRIVIK.RightMenuServices.DZ_ColorMatThcik();
                    // Same '!'-separated encoding for compatible colours, each record being
                    // colour, base material, thickness and include flag joined by commas, so two
                    // rows give "c1,m1,t1,i1!c2,m2,t2,i2".
                    if (excData != null)
                    {
                        string Online_ExcColorSet = "";
                        foreach (var item in excData)
                        {
                            Online_ExcColorSet += $"{item.ColorText},{item.BaseMatText},{item.Thick},{item.InClude}!";
                        }
                        Online_ExcColorSet = Online_ExcColorSet.TrimEnd('!');
                        AppSettingUser.Online_ExcColorSet = Online_ExcColorSet;
                    }
                }
                //查询是否开启缓存文件
                Bind_UserCloudServer_ClientId();
                // Caching is turned on only when the config value is exactly "1"; the speed is
                // applied only if it parses as an integer, otherwise Down_Speed keeps its current
                // value.
                if (ConfigXML.ReadConfigXMLData("Cache_SmartDownFile") == "1")
                {
                    CYNENOR_Cache.SmartDownFile.Use_Cache = true;
                    if (int.TryParse(ConfigXML.ReadConfigXMLData("Cache_SmartDownFile_Speed"), out int downSpeed))
                    {
                        CYNENOR_Cache.SmartDownFile.Down_Speed = downSpeed;
                    }
                }
                //查询当前配置参数
                LoadPartsUrlini();
                updateinfoPart = new UpdateInfoPart();
                // The decoration site address comes from a client-specific config key; ?? supplies
                // the built-in default only when the key is absent, so an empty value is kept as
                // empty.
                if (AppSettingUser.ClientName == "ZENRORO")
                {
                    WebSetting.DecorationWeb = System.Configuration.ConfigurationManager.AppSettings["DecorationWeb_ZENRORO"] ?? "http://decoration.example:93/";
                }
                else
                {
                    WebSetting.DecorationWeb = System.Configuration.ConfigurationManager.AppSettings["DecorationWeb"] ?? "http://203.0.113.10:94/";
                }
                // All three servers are given the same Scence_Set, so they act on one scene state.
                _server.Initialize(Scence_Set);
                _server_2D.Initialize(Scence_Set);
                _server_3D.Initialize(Scence_Set);

                panel.Children.Add(host);
                var value = SystemParameters.MenuDropAlignment;

                // When the system handedness setting makes menus drop to the left, the private
                // static field behind SystemParameters.MenuDropAlignment is set to false by
                // reflection, so WPF menus and popups in this process open on the usual side.
                if (value)
                {
                    var vdd = typeof(SystemParameters).
                    GetField("_menuDropAlignment", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
                    vdd.SetValue(null, false);

                    var rr = SystemParameters.MenuDropAlignment;
                }
                this.MouseDown += MainWindow_MouseDown;
                LocationChanged += MainWindow_LocationChanged;
                this.Deactivated += new EventHandler(this.Window_Deactivated);
                Loaded += Window_Loaded;
                ContentRendered += Window_ContentRendered;
                FocusableChanged += Window_FocusableChanged;
                // Vertical offset 74, the same top offset ChangePanelLocal gives the side menus.
                win_cut2dAnd3d.V_OffSet = 74;
                win_cut2dAnd3d.ComeTo2D.Click += ComeTo2D_Click;
                win_cut2dAnd3d.ComeTo3D.Click += ComeTo3D_Click;
                win_cut2dAnd3d.ComeToNk3D.Click += ComeToNk3D_Click;
                win_cut2dAnd3d.ComeTo2D.Checked += ComeTo2D_Checked;
                win_cut2dAnd3d.ComeTo3D.Checked += ComeTo3D_Checked;
                // The Nk3D button reuses the 3D Checked handler, while its Click has a separate
                // handler.
                win_cut2dAnd3d.ComeToNk3D.Checked += ComeTo3D_Checked;

                // Registers ChangePanelLocal with the main style so a left/right layout switch
                // repositions the floating windows.
                App._MainStyle.AddChangeFunc(ChangePanelLocal);
                win_rightmenu.AppPtah = AppPtah;

                Scence_Set.panel_3D.Onpanel3d_ClickPan3DMouseUp += Panel_3D_Onpanel3d_ClickPan3DMouseUp;
                Scence_Set.panel_3D.Onpanel3d_ClickShowString += Panel_3D_Onpanel3d_ClickShowString;
                Scence_Set.panel_3D.Onpanel3d_ClickMouseMove += Panel_3D_Onpanel3d_ClickMouseMove;
                Scence_Set.panel_3D.Onpanel3d_ClickPan3DKeyDown += Panel_3D_Onpanel3d_ClickPan3DKeyDown;
                Scence_Set.OnKeyCtrlDown += Scence_Set_OnKeyCtrlDown;
                Scence_Set.panel_3D.Onpanel3d_ClickPan3DDragDrop += Panel_3D_Onpanel3d_ClickPan3DDragDrop;
                win_insertimg.OnGetInserImgPath += Win_insertimg_OnGetInserImgPath;

                win_showbackimgbar.opt_deletelinmotu.Click += Opt_deletelinmotu_Click;

                win_showsavefile.OnEnterSelectPath += Win_showsavefile_OnEnterSelectPath;
                win_showsavefile.OnEnterSavePath += Win_showsavefile_OnEnterSavePath;

                Scence_Set.OnCtrlSaveFile += Scence_Set_OnBaoCun;
                Scence_Set.OnDownloadModelByXMLFile_CallBack += Scence_Set_OnDownloadModelByXMLFile_CallBack;

                win_detail2d.DetailUpData += Win_detail2d_DetailUpData;
                details.onbtnupdate += Detailxaml_onbtnupdate;
                win_3DObjectDetails.onbtnupdate += Detailxaml_onOutSidebtnupdate;
                // Each toolbar action for the selected 3D object maps to one handler on this
                // window.
                uc_Toolbar.onClickDelete += Uc_Toolbar_onshanchu;
                uc_Toolbar.onClickInfo += Uc_Toolbar_onxiangqin;
                uc_Toolbar.onclickCopy += Uc_Toolbar_oncopy;
                uc_Toolbar.onclickHide += Uc_Toolbar_onhide;
                uc_Toolbar.onclickRevolve += Uc_Toolbar_onrevolve;
                uc_Toolbar.onclickAddAccessories += Uc_Toolbar_onAddAccessories;
                uc_Toolbar.onclickClearAccessories += Uc_Toolbar_onClearAccessories;//清除配件
                uc_Toolbar.onclickBeamColumn += Uc_Toolbar_onBeamColumn;//梁线
                uc_Toolbar.onClickMaterial += Uc_Toolbar_onMaterial;
                uc_Toolbar.onClickOpenCloseDoor += Uc_Toolbar_onClickOpenCloseDoor;
                uc_Toolbar.onClickeditPanel += Uc_Toolbar_onClickeditPanel;
                uc_Toolbar.onClickswitchLamp += OnClickonClickswitchLamp;
                uc_Toolbar.onClicklighting += OnClicklighting;
                uc_Toolbar.onClickjingxiang += Uc_Toolbar_onClickjingxiang;
                uc_Toolbar.onClickzhinengsheji += Uc_Toolbar_onClickzhinengsheji;
                uc_Toolbar.onClicktihuan += Uc_Toolbar_onClicktihuan;
                uc_Toolbar.onClicksuspended += Uc_Toolbar_onClicksuspended;
                uc_Toolbar.onClickbrickLaying += Uc_Toolbar_onClickbrickLaying;
                uc_Toolbar.onClickeditPart += Uc_Toolbar_onClickeditPart;
                uc_Toolbar.onClickShareCab += Uc_Toolbar_onClickShareCab;
                uc_Toolbar.onClickShareHouse += Uc_Toolbar_onClickShareHouse;
                uc_Toolbar.onClickAutoCreate += Uc_Toolbar_onClickAutoCreate;
                uc_Toolbar.onClickUpdateUpLoad += Uc_Toolbar_onClickUpdateUpLoad;
                uc_Toolbar.onClickGroupGui += Uc_Toolbar_onClickGroupGui;
                uc_Toolbar.onClickGetHideList += Uc_Toolbar_onClickGetHideList;
                // These side-menu entries start disabled, with a tooltip asking the user to use
                // them in the 3D view.
                win_rightmenuRight.btnDingZhi.IsEnabled = false;
                win_rightmenuRight.btnDingZhi.ToolTip = "请在三维内使用";
                win_rightmenuRight.btnShouCang.IsEnabled = false;
                win_rightmenuRight.btnShouCang.ToolTip = "请在三维内使用";
                win_rightmenu.radioShareMenuShare.IsEnabled = false;
                win_rightmenu.radioShareMenuShare.ToolTip = "请在三维内使用";
                win_rightmenu.opt_ZhengTiFenGe.IsEnabled = false;
                win_rightmenu.opt_ZhengTiFenGe.ToolTip = "请在三维内使用";
                this.StateChanged += MainWindow_StateChanged;
            }
            catch (Exception ex)
            {
                // A setup failure is shown as a message box and then rethrown, so construction
                // still fails and the caller sees the exception.
                System.Windows.MessageBox.Show(ex.Message);
                throw;
            }
        }
        //切换左右布局
        public void ChangePanelLocal(ChildForm.LocalType localTP)
        {
            // Open panel parameter pop-ups are closed before the floating windows move.
            this.Close_All_PanelParam();
            MainWindowSize win_Info = App._MainStyle._mainwindSize;
            Win_MainWindow_Model _mainwindow_Model = App._MainStyle._mainwindow_Model;
            // Left layout: the menus sit on the left and the small map and details window move to
            // the right edge with a 5-pixel margin. With window width 1600 and map width 300, the
            // map's horizontal offset is 1600 - 300 - 5 = 1295; the details window sits 30 pixels
            // above the bottom.
            if (LocalType.左 == localTP)
            {
                windows_smallmap.Set_HV_Offset(win_Info.Width - windows_smallmap.Width - 5, 80);
                win_rightmenuRight.Set_HV_Offset(0, 74);
                // This menu is placed just right of the other menu window, so its x offset equals
                // win_rightmenuRight.Width.
                win_rightmenu.Set_HV_Offset(win_rightmenuRight.Width, 74);
                win_3DObjectDetails.Set_HV_Offset(win_Info.Width - win_3DObjectDetails.Width - 5, win_Info.Height - win_3DObjectDetails.Height - 30);
                // Only this branch sets the grid widths; the right-layout branch leaves whatever
                // values they already hold.
                _mainwindow_Model.Win_MainGrid_Width = new GridLength(42);
                _mainwindow_Model.Win_MainGrid_LittleBtn_Width = new GridLength(50);
            }
            else
            {
                // Right layout mirrors it: map and details at x = 0, and the two menus stacked
                // leftward from the right edge. Window width 1600 with menu widths 60 and 300 puts
                // them at 1540 and 1240.
                windows_smallmap.Set_HV_Offset(0, 80);
                win_rightmenuRight.Set_HV_Offset(win_Info.Width - win_rightmenuRight.Width, 74);
                win_rightmenu.Set_HV_Offset(win_Info.Width - win_rightmenuRight.Width - win_rightmenu.Width, 74);
                win_3DObjectDetails.Set_HV_Offset(0, win_Info.Height - win_3DObjectDetails.Height - 30);
            }
        }

        void Scence_Set_OnKeyCtrlDown(string key1)
        {
            // Ctrl+U in either case triggers the one-click update only while the object toolbar is
            // visible; other keys are ignored here.
            if (key1.ToLower() == "u" && uc_Toolbar.Visibility == Visibility.Visible)
            {
                uc_Toolbar.OneClickUpdateGui();
            }
        }

        //增加窗体最小和最大化时自动设置3d的窗体大小的功能
        private void MainWindow_StateChanged(object sender, EventArgs e)
        {
            Scence_Set.Main_WindowState = this.WindowState;
        }

        /// <summary>
        /// 清除软件号
        /// </summary>
        public void ClearRuanJianHao()
        {
            // Calls the registry helper with just the value name for both codes; what ends up
            // stored is decided by that helper.
            Cynenor_Common.Helper.RegistryHelper.RegeditSetValue("SerialCode");
            Cynenor_Common.Helper.RegistryHelper.RegeditSetValue("AuthorCode");
        }


        /// <summary>
        /// Turns string data dropped on the 3D panel host into a model-loading command, either sent
        /// at once or fetched over the network first.
        /// </summary>
        private void OptPanel_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Only string data is read; a drop without a string format gives null and is ignored.
            string data = (string)e.Data.GetData(System.Windows.DataFormats.StringFormat);
            if (data != null && data != "")
            {
                // A URL without ModelType is treated as a link drop and handed to the same handler
                // the 3D panel uses for its own drops.
                if (data.Contains("http") && !data.Contains("ModelType"))
                {
                    Panel_3D_Onpanel3d_ClickPan3DDragDrop(data);
                    return;
                }
                // Text with ModelType is parsed as a JSON command; text with neither marker is
                // ignored.
                if (data.Contains("ModelType"))
                {
                    var modelInfo = JsonConvert.DeserializeObject<LorriVo.CommandTo3DModel>(data);
                    // TypeId 4: N_Data holds a product that is fetched off the UI thread, then
                    // applied on the UI thread through the Dispatcher.
                    if (modelInfo.TypeId == 4)
                    {
                        Action asyncFunc = new Action(() =>
                        {
                            // startTime is taken before the network request; if more than 10
                            // seconds pass before the reply, the command is dropped and an error
                            // shown, so a 12-second reply is discarded.
                            DateTime startTime = DateTime.Now;
                            var indData = JsonConvert.DeserializeObject<DZ_Products>(modelInfo.N_Data);
                            CommandTo3DModel res = new DZ_Online_Drop().SendInterProduct(indData);
                            if (res != null)
                            {
                                base.Dispatcher.Invoke(new Action(() =>
                                {
                                    if ((DateTime.Now - startTime).TotalSeconds <= 10)
                                    {
                                        Panel_3D.SendCommand_Str((CommandSetting)res.CommandId, res.CommandInfo);
                                        SetFocus(Panel_3D.HCxD3dWND);
                                    }
                                    else
                                    {
                                        ShowErr("网络环境较差，拖拽下载文件失败，请稍后重试");
                                    }
                                    return;
                                }));
                            }
                            else
                            {
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    ShowErr("网络环境较差，拖拽下载文件失败，请稍后重试");
                                }));
                            }
                            return;
                        });
                        // BeginInvoke on a delegate runs it on a thread-pool thread, so the drop
                        // handler returns at once while the fetch continues.
                        asyncFunc.BeginInvoke(null, null);
                    }
                    //兼容新老插件
                    else if (modelInfo.TypeId == 9)
                    {
                        //新插件传模型代码 老插件传ID
                        if (!string.IsNullOrEmpty(modelInfo.CommandInfo))
                        {
                            Action asyncFunc = new Action(() =>
                            {
                                DateTime startTime = DateTime.Now;
                                string sendStr = new DZ_Online_Drop().SendInterProduct(modelInfo.CommandInfo);
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    // An empty reply shows no error on this path, unlike the
                                    // TypeId 4 path.
                                    if (!string.IsNullOrEmpty(sendStr))
                                    {
                                        if ((DateTime.Now - startTime).TotalSeconds <= 10)
                                        {
                                            Panel_3D.SendCommand_Str(CommandSetting.LoadModelByCode, sendStr);
                                            SetFocus(Panel_3D.HCxD3dWND);
                                        }
                                        else
                                        {
                                            ShowErr("网络环境较差，拖拽下载文件失败，请稍后重试");
                                        }
                                    }
                                    return;
                                }));
                            });
                            asyncFunc.BeginInvoke(null, null);
                        }
                    }
                    else
                    {
                        // Any other TypeId is sent to the 3D panel synchronously with its own
                        // CommandId and CommandInfo.
                        Panel_3D.SendCommand_Str((CommandSetting)modelInfo.CommandId, modelInfo.CommandInfo);
                        SetFocus(Panel_3D.HCxD3dWND);
                    }
                }

            }
            
        }
        /// <summary>
        /// 异步等待请求业务端数据
        /// </summary>
        /// <param name="command"></param>
        /// <param name="dosomethings"></param>
        public void SendCommand_Async(CommandTo3DModel command, Action dosomethings) { }

        /// <summary>
        /// Shows one box per five errors: Time starts at 0, so the 1st, 6th and 11th calls display
        /// a box and the calls in between only advance the counter.
        /// </summary>
        public void ShowErr(string mes)
        {
            if (Time % 5 == 0)
            {
                MainMenuInfo.StyleHelper.ShowMessageBox_Error(mes);
            }
            Time++;
        }
    }
}
