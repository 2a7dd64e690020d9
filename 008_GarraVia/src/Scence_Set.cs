/*
 * Connects a host window to one shared 2D/3D scene. Initialize wires a Scene, a 2D panel and a 3D
 * panel into two WindowsFormsHost controls and subscribes to their size, key and download-path
 * events. Initializeed must follow to create the scene objects and, if enabled, start the
 * auto-save thread. OptIs2D and whichever panel is the main host's Child together track the
 * current view, and the open, new-project and switch methods keep them in step. The open and
 * XML-download methods clear loadDatas, let the scene parse, and then check whether
 * OnGetDownFilePath queued missing files; DownLoadFiles fetches those on worker threads, and
 * DownLoadCalBack counts completions before it shows the content.
 */
using Cynenor_Common;
using ScenseBase;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Cynenor_Common.EnumClass;
using System.Xml;
// using Cynenor_Common.Extern;  (no type of it is used)
// using WPF3D.View.DrawView;  (no type of it is used)
// using LorriVo._2DModel;  (no type of it is used)
using System.Text.RegularExpressions;
using WPF3D.Helper;
using LorriVo;
using Cynenor_Common.Helper;
// using Cynenor_Control;  (no type of it is used)

namespace GarraVia
{
    /// <summary>
    /// 模拟2D 3D 相同效果
    /// 将2D 3D中创建对象都放在此处统一处理
    /// </summary>
    public class Scence_Set
    {
        /// <summary>
        /// The scene is shared with both panels and with Extern_SetMainFrom. Most methods here hand
        /// drawing, XML and file-name state to it.
        /// </summary>
        public Scene m_sence = new Scene();//创建3D场景  入口
        /// <summary>
        /// The small-map panel. SmallPanel2D_SizeChanged pushes its size changes to the scene.
        /// </summary>
        public Panel SmallPanel2D = new Panel { Width = 250, Height = 250 };
        /// <summary>
        /// panel2D and panel3D take turns as windowsFormsHost.Child. Each time panel3D is shown, it
        /// is first given panel2D's width and height.
        /// </summary>
        public Panel panel2D = new Panel();//创建2D panel容器 
        Panel panel3D = new Panel();//创建3D panel容器 
        public Panel_2D panel_2D = new Panel_2D();//模拟2D测试 
        public Panel_3D panel_3D = new Panel_3D();//模拟3D测试
        /// <summary>
        /// True while the 2D view is active. The save, mouse-forwarding and key-command methods
        /// branch on it, and the code sets it together with windowsFormsHost.Child.
        /// </summary>
        public bool OptIs2D = true;          //创建判断 2D 3D 变量 
        /// <summary>
        /// Queue of referenced files that are not yet on disk. N_Paramets_OnGetDownFilePath fills
        /// it and keeps one entry per WebPath. It is cleared before each file open or XML download
        /// and again once every queued download has finished.
        /// </summary>
        private List<DownLoadData> loadDatas = new List<DownLoadData>();
        /// <summary>
        /// The application base directory. The webproduct and webbase folders, with webbase's files
        /// and compose subfolders, are built under it.
        /// </summary>
        public static string exePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        //控件开始初始化
        public System.Windows.Forms.Integration.WindowsFormsHost windowsFormsHost;
        /// <summary>
        /// Initialize sets this host's child to SmallPanel2D.
        /// </summary>
        public System.Windows.Forms.Integration.WindowsFormsHost SamllMapHost;
        /// <summary>
        /// Opening a file reads these from the CloudDT and SCDD_DT attributes. A 2D save writes
        /// them back when they are not blank, and Clear_RememberDT resets them.
        /// </summary>
        public string Clode_SaveString;
        public string SCDD_SaveString;
        //调用者先初始化 WindowsFormsHost  然后transfer  Initialize()
        //模拟客户端 把WindowsFormsHost ，SamllMapHost 两者放到容器里  2D panel3D 都放到WindowsFormsHost 
        public void Initialize(System.Windows.Forms.Integration.WindowsFormsHost host, System.Windows.Forms.Integration.WindowsFormsHost small)
        {
            // Expects both hosts to be constructed by the caller. The panels are initialized and
            // handlers attached before the hosts receive their children, so any resize caused by
            // that placement already reaches the scene.
            try
            {
                windowsFormsHost = host;
                SamllMapHost = small;
                panel_2D.Initialize2D(panel2D, m_sence, SmallPanel2D, panel_3D);
                panel_3D.Initialize3D(panel3D, m_sence);
                // Gives the 3D panel a back-reference to this instance.
                panel_3D.scence_Set = this;
                // Small-map selections raised by the 2D panel are passed on to the 3D side through
                // Panel_2D_OnSmallMap.
                panel_2D.OnSmallMap += Panel_2D_OnSmallMap;
                //设置pnael2D 开始绘制点用
                m_sence.Extern_SetMainFrom(panel2D, SmallPanel2D, Application.StartupPath);
                //2d panel大小改变事件
                panel2D.SizeChanged += Panel2D_SizeChanged;
                SmallPanel2D.SizeChanged += SmallPanel2D_SizeChanged;
                // Always starts in the 2D view: the flag is true and panel2D becomes the main
                // host's child.
                OptIs2D = true;
                windowsFormsHost.Child = panel2D;
                SamllMapHost.Child = this.SmallPanel2D;
                //主面板的键盘PreviewKeyDown 向子面板发送
                panel2D.PreviewKeyDown += Panel2D_PreviewKeyDown;
                // Both panels share one key handler, so Ctrl+S and the other Ctrl shortcuts work
                // in whichever view is shown.
                panel3D.PreviewKeyDown += Panel2D_PreviewKeyDown;
                // This subscription is the only place in this class where loadDatas receives
                // entries.
                m_sence.N_Paramets.OnGetDownFilePath += N_Paramets_OnGetDownFilePath;
            }
            catch (Exception)
            {
                // Rethrows unchanged, so a failed initialization still reaches the caller.
                throw;
            }
        }
        /// <summary>
        /// Raised on Ctrl+S when the scene has no open file path, so the host can ask where to
        /// save.
        /// </summary>
        public event BaoCun OnCtrlSaveFile;
        /// <summary>
        /// Receives the Keys.ToString() name of every Ctrl key combination, for example "S" for
        /// Ctrl+S.
        /// </summary>
        public event KeyCtrlDown OnKeyCtrlDown;
        public delegate void BaoCun();
        public delegate void DownloadModelByXMLFile_CallBack();
        public delegate void KeyCtrlDown(string key1);
        /// <summary>
        /// The first-stage events receive the total number of queued downloads and a title.
        /// OnProgressBarLoadModel_Next receives 1 each time a download finishes.
        /// </summary>
        public event ProgressBar_First OnProgressBar_LoadModelFirst;
        public event ProgressBar_First OnProgressBar_Load3DFirst;
        public event ProgressBar_Next OnProgressBarLoadModel_Next;
        /// <summary>
        /// Raised when DownloadModelByXMLFile has nothing to fetch, or after its last download
        /// completes.
        /// </summary>
        public event DownloadModelByXMLFile_CallBack OnDownloadModelByXMLFile_CallBack;
        public delegate void ProgressBar_First(int count,string BiaoTi);
        public delegate void ProgressBar_Next(int count);

        /// <summary>
        /// Queues a download only when webpath looks like a URL, no entry with the same WebPath is
        /// queued yet, and the target local file is missing. The type string picks the folder and
        /// FileType: "normal" goes to webbase\files, "guiti" to webbase\compose, "guiti_moxing" to
        /// webproduct, and "guiti_TieTu" to a .jpg named after pid3d. Any other type, and any
        /// non-URL path, is ignored.
        /// </summary>
        private void N_Paramets_OnGetDownFilePath(string name,string webpath,string pid3d,string type)
        {
            // Matches an http, https or ftp scheme followed by a dotted host name or four
            // dot-separated digit groups, with an optional port and path. The match is not
            // anchored, so a URL found anywhere in the string counts.
            string isnet = "((http|ftp|https)://)(([a-zA-Z0-9\\._-]+\\.[a-zA-Z]{2,6})|([0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}))(:[0-9]{1,4})*(/[a-zA-Z0-9\\&%_\\./-~-]*)?";
            if (Regex.IsMatch(webpath, isnet))
            {
                string webproductpath = exePath + "\\webproduct\\";
                string filepath = exePath + "\\webbase\\files\\";
                string webbaseconlpath = exePath + "\\webbase\\compose\\";
                string webpatha = exePath + "\\webbase\\";
                // Deduplicates by URL only: a second report of the same URL queues nothing, even
                // with a different type.
                if (loadDatas.Where(x => x.WebPath == webpath).FirstOrDefault() == null)
                {
                    if (type == "normal")
                    {
                        // For example, a webpath ending in "/m/chair.cxp" gives
                        // webbase\files\chair.cxp under exePath.
                        string filename = Path.GetFileName(webpath);
                        string locpath = filepath + filename;
                        if (!File.Exists(locpath))
                        {
                            // Only this kind keeps Name and Pid3D, because DownloadFile later
                            // renames extracted model files after Pid3D.
                            loadDatas.Add(new DownLoadData() { Name = name, Pid3D = pid3d, LocPath = locpath, WebPath = webpath, fileTP = FileType.model_File });
                            return;
                        }
                    }

                    if (type == "guiti")
                    {
                        string filename = Path.GetFileName(webpath);
                        string locpath = webbaseconlpath + filename;
                        if (!File.Exists(locpath))
                        {
                            loadDatas.Add(new DownLoadData() { WebPath = webpath, LocPath = locpath, fileTP = FileType.ComposeGroup_File });
                            return;
                        }
                    }
                    if (type == "guiti_moxing")
                    {
                         string filename = Path.GetFileName(webpath);
                         string locpath = webproductpath + filename;
                         if (!File.Exists(locpath))
                         {
                             loadDatas.Add(new DownLoadData() { WebPath = webpath, LocPath = locpath, fileTP = FileType.model_Online_File });
                             return;
                         }
                    }
                    // Textures are named after pid3d rather than the URL's file name. ToFileName
                    // keeps the text after the last separator, so "a/b:C12" becomes
                    // webbase\C12.jpg. A blank pid3d queues nothing.
                    if (type == "guiti_TieTu")
                    {
                        if (!string.IsNullOrWhiteSpace(pid3d))
                        {
                            string locpath = webpatha + ToFileName(pid3d) + ".jpg";
                            if (!File.Exists(locpath))
                            {
                                loadDatas.Add(new DownLoadData() { WebPath = webpath, LocPath = locpath, fileTP = FileType.ComposeGroup_TieTu_File });
                            }
                        }
                      
                    }
                }

            }
        }

        /// <summary>
        /// With no open path, Ctrl+S leaves saving to the OnCtrlSaveFile subscriber. Otherwise it
        /// overwrites New_OpenFilePath through New_SaveFile(string, false) and confirms only when
        /// that returns true.
        /// </summary>
        private void Panel2D_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Control == true && e.KeyCode == Keys.S)
            {
                if (string.IsNullOrWhiteSpace(m_sence.New_OpenFilePath))
                {
                    if (OnCtrlSaveFile != null)
                    {
                        OnCtrlSaveFile();
                    }
                }
                else
                {
                    if (this.New_SaveFile(m_sence.New_OpenFilePath, false) == true)
                    {
                        MessageBox.Show("保存成功");
                    }
                }
            }
            
            // Kept separate from the Ctrl+S branch so OnKeyCtrlDown also fires for Ctrl+S.
            if(e.Control)
            {
                if (OnKeyCtrlDown != null)
                {
                    OnKeyCtrlDown(e.KeyCode.ToString());
                }
                
            }
        }

        private void Panel_2D_OnSmallMap(ref string str, string optType)
        {

            // An empty selection string is not forwarded to the 3D side.
            if (str != "")
            {

                Panel_3D.Send_FloorId(str, optType);
            }
        }

        private void SmallPanel2D_SizeChanged(object sender, EventArgs e)
        {
            int width = SmallPanel2D.Width;
            int height = SmallPanel2D.Height;
            // Keeps the scene's small-map size equal to the small panel's current client size.
            m_sence.New_SetSmallMapSize(width, height);
        }

        /// <summary>
        /// Second setup step, called after Initialize. It creates the scene objects and, when
        /// N_AutoSave is on, starts AutoSaveFile.
        /// </summary>
        public void Initializeed()
        {
            //1.	触发创建类   召唤所有          
            m_sence.New_CreateObject();
            if (m_sence.N_Paramets.N_AutoSave)
            {
                AutoSave = new System.Threading.Thread(AutoSaveFile);
                // A background thread, so the auto-save loop does not keep the process alive after
                // the window closes.
                AutoSave.IsBackground = true;
                AutoSave.Start();
            }
        }

        //1.	窗体大小改变     2D往  3D 传值 
        private void Panel2D_SizeChanged(object sender, EventArgs e)
        {
            // Every resize of the main panel is passed to the scene as width and height.
            m_sence.resize(panel2D.Width, panel2D.Height);
        }
        /// <summary>
        /// 鼠标在2D菜单中触发事件 
        /// 只在2D界面触发
        /// </summary>
        /// <param name="command2d"></param>
        public void Send_2D_Command(Command2D command2d)
        {
            // 2D commands are dropped silently while the 3D view is active. The drag and mouse
            // methods below follow the same rule.
            if (OptIs2D)
            {
                try
                {
                    //2.	测试2D基础操作
                    panel_2D.SendCommand(command2d);

                }
                catch (Exception)
                {

                    throw;
                }

            }
        }
        /// <summary>
        /// Forwards a drag-drop mouse-down with its point to the 2D panel.
        /// </summary>
        public void Send2D_Drop_MouseDownCommand(Drop_Command command2d, System.Drawing.Point p)
        {
            if (OptIs2D)
            {
                //2.	测试2D基础操作
                panel_2D.Send2D_Drop_MouseDownCommand(command2d, p);
            }
        }
        /// <summary>
        ///  2D鼠标移动时操作
        /// </summary>
        /// <param name="e"></param>
        public void Send2D_Drop_MouseMoveCommand(System.Drawing.Point e)
        {
            // Forwards the mouse-move point of a drag to the 2D panel.
            if (OptIs2D)
            {
                panel_2D.Send2D_Drop_MouseMoveCommand(e);
            }
        }
        /// <summary>
        /// 2D鼠标抬起 操作
        /// </summary>
        /// <param name="e"></param>
        public void Send2D_Drop_MouseMoUpCommand(System.Drawing.Point e)
        {
            // Forwards the mouse-up point that ends a drag to the 2D panel.
            if (OptIs2D)
            {
                //2.	测试2D基础操作
                panel_2D.Send2D_Drop_MouseMoUpCommand(e);
            }
        }

        /// <param name="islincun">是否为另存 如果为另存 则重新拷贝模型 保存新模型数据</param>
        /// <returns></returns>
        public bool New_SaveFile(bool saveall = false, bool islincun = false)
        {
            // Chooses a path, then saves. It asks through New_GetSavePath when no file is open, or
            // for save-as or saveall; otherwise it reuses New_OpenFilePath. An empty path means
            // the user cancelled, and the method returns false. The wall-or-ground check comes
            // first, so an empty plan never opens a dialog.
            if (!m_sence.New_TestHaveWallOrGround())
            {
                MessageBox.Show("户型无内容，保存失败");
                return false;
            }
            string filename = "";

            if (m_sence.New_OpenFilePath == "" || islincun || saveall)
            {
                filename = panel_2D.New_GetSavePath();
            }
            else
            {
                filename = m_sence.New_OpenFilePath;
            }

            if (filename != "")
            {
                // A path without an extension gets ".cxf", so "plans\house" becomes
                // "plans\house.cxf".
                if (string.IsNullOrWhiteSpace(Path.GetExtension(filename)))
                {
                    filename = filename + ".cxf";
                }

                // In saveall mode, the save is a command string sent to the 3D side, and true is
                // returned without waiting for any result.
                if (saveall)
                {
                    Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.保存2D数据到文件, filename);
                }
                else
                {
                    if (!New_SaveFile(filename, islincun))
                    {
                        return false;
                    }
                }
                //保存成功后 需要重新下载数据 
                panel_3D.IsOpen3D = false;

                return true;
            }

            return false;

        }

        /// <summary>
        /// Saves to savepath with its extension forced to .cxf, so "plans\house.xml" becomes
        /// "plans\house.cxf". On success it records the file name and New_OpenFilePath on the
        /// scene, so later Ctrl+S saves overwrite this file. Success or failure messages appear
        /// only for save-as.
        /// </summary>
        public bool New_SaveFile(string savepath, bool isLingCun = false)
        {
            if (!m_sence.New_TestHaveWallOrGround())
            {
                MessageBox.Show("户型无内容，保存失败");
                return false;
            }
            string filename = savepath;

            if (filename != "")
            {
                string FilePath = Path.GetDirectoryName(savepath);
                string Filename = Path.GetFileNameWithoutExtension(savepath);
                string Newsavepath = FilePath + "\\" + Filename + ".cxf";

                // The scene's file name and path are updated only after SaveFile_OnlyFile reports
                // success, so a failed save keeps the previous target.
                if (SaveFile_OnlyFile(Newsavepath))
                {
                    m_sence.N_OpenFileName = Path.GetFileNameWithoutExtension(Newsavepath);
                    m_sence.SetFileName(Newsavepath);
                    m_sence.New_OpenFilePath = Newsavepath;
                    if (isLingCun)
                    {
                        MessageBox.Show("另存成功");
                    }
                    return true;
                }
                else
                {
                    if (isLingCun)
                    {
                        MessageBox.Show("另存失败");
                    }
                    return false;
                }
            }

            return false;
        }
        /// <summary>
        /// 保存2D  d3D文件
        /// </summary>
        /// <returns></returns>
        public bool SaveFile_OnlyFile(string saveFileName)
        {
            // Writes the current view to saveFileName. Any exception, or an empty name, gives
            // false.
            bool issucceed = false;
            if (saveFileName != "")
            {
                try
                {
                    if (OptIs2D)
                    {

                        // In the 2D view, the design mode is set to 0 before the panel writes the
                        // file.
                        m_sence.N_DesignMode = 0;
                        panel_2D.New_SaveFile(saveFileName);
                        // Must follow the panel's save because it edits the XML file just written.
                        // Encoding runs last because it rewrites that same file in place.
                        Write_RememberDT_To_CXF(saveFileName);
                        // Encoding happens only when the SaveEncryption config value contains
                        // "true", in any letter case, and the client name equals one specific
                        // value.
                        if (Cynenor_Common.ConfigXML.ReadConfigXMLData("SaveEncryption").ToLower().Contains("true") &&
                            AppSettingUser.ClientName == "PELNERIX")
                        {
                            panel_2D.N_SaveFile_EnCode_ByFilePath(saveFileName, saveFileName);
                        }
                    }
                    else
                    {
                        panel_3D.SaveFile(saveFileName);
                    }
                    issucceed = true;
                }
                catch (Exception)
                {
                }

            }


            return issucceed;
        }

        /// <summary>
        /// 打开2D  和D3D文件 
        /// </summary>
        /// <returns></returns>
        public bool New_OpenFile_ShowTitle(ref bool opis2D, bool showSave = true)
        {
            // The non-short-circuit & still runs the wall check when showSave is false. Yes saves
            // through New_SaveFile(), which may show a dialog, and stops if that save fails. No
            // continues, and Cancel stops. opis2D then receives the view chosen by the opened
            // file.
            if (m_sence.New_TestHaveWallOrGround() & showSave)
            {

                DialogResult dr = MessageBox.Show(null, "是否保存当前解决方案？",
                     "提示", MessageBoxButtons.YesNoCancel);
                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    if (!New_SaveFile())
                    {
                        return false;
                    }

                }
                else if (dr == System.Windows.Forms.DialogResult.Cancel)
                {
                    return false;
                }
            }
            // An empty path from the open dialog is treated as cancel.
            string filename = panel_2D.New_GetOpenPath();
            if (filename == "")
            {
                return false;
            }
            New_OpenFile(filename);
            opis2D = OptIs2D;
            return true;
        }


        public void DownloadModelByXMLFile(XmlElement xmlelement)
        {
            // The queue is cleared before the scene processes the element, so the count check
            // afterwards sees only files reported for this element.
            loadDatas.Clear();
            m_sence.DownloadModelByXMLFile(xmlelement);
            if (loadDatas.Count > 0)
            {
                if (OnProgressBar_LoadModelFirst != null)
                {
                    OnProgressBar_LoadModelFirst(loadDatas.Count, "模型下载进度");
                }
                // The empty xml string tells DownLoadCalBack to raise
                // OnDownloadModelByXMLFile_CallBack at the end instead of showing file content.
                DownLoadFiles("");
            }
            else
            {
                if (OnDownloadModelByXMLFile_CallBack != null)
                {
                    OnDownloadModelByXMLFile_CallBack();
                }
            }
        }

        /// <summary>
        /// Shows the 3D panel at the main panel's size, runs FirstOpen3D and marks the 3D view
        /// active. The return value is false in every case.
        /// </summary>
        public bool New_Open3D()
        {
            //3D 初始化场景 
            panel3D.Width = panel2D.Width;
            panel3D.Height = panel2D.Height;
            windowsFormsHost.Child = panel3D;
            panel_3D.FirstOpen3D();
            OptIs2D = false;
            return false;
        }
        /// <summary>
        /// 供小平台调用 打开户型信息 3D时 需要用
        /// </summary>
        /// <param name="isshowdialog">是否弹出保存窗口</param>
        /// <returns>0 需要保存   </returns>
        ///     is2D  1不需要保存 2取消操作  3没有户型
        ///     
        public int New_OpenFile(bool isshowdialog)
        {
            // Only asks the question, and neither saves nor opens. Yes gives 0, No gives 1, and
            // Cancel or closing the dialog gives 2. A plan with no walls or ground gives 3 without
            // asking.
            if (m_sence.New_TestHaveWallOrGround())//有墙体
            {
                DialogResult dr = MessageBox.Show(null, "是否保存当前解决方案？",
                    "提示", MessageBoxButtons.YesNoCancel);
                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    return 0;

                }
                else if (dr == System.Windows.Forms.DialogResult.Cancel)
                {
                    return 2;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return 3;
            }
        }
        /// <summary>
        /// 打开2D 和 3D 文件  
        /// path == "" 弹出打开文件 窗口 
        /// /downModel false 不需要下载模型
        /// /downModel true 默认下载模型
        /// </summary>
        /// <returns></returns>
        public bool New_OpenFile(string path, bool downModel = true)
        {
            // Returns the view that is active afterwards. An empty path changes nothing and
            // returns the current flag.
            if (path == "")
            {
                return OptIs2D;
            }

            // Resets the operable and download state and empties the queue before parsing, so
            // loadDatas holds only this file's resources.
            SetCanOption();
            loadDatas.Clear();
            string xmlstring = "";
            bool is2D = true;
            // The 2D panel parses the file, fills xmlstring, and sets is2D to tell whether the
            // file holds 2D or 3D data. A false result shows an error message instead.
            if (panel_2D.New_OpenFile(path, ref xmlstring, ref is2D))
            {
                Clode_SaveString = Read_RememberDT_By_CXF(xmlstring, "CloudDT");
                SCDD_SaveString = Read_RememberDT_By_CXF(xmlstring, "SCDD_DT");
                m_sence.N_ClearSmallMapBackColor();
                m_sence.Draw_SmallMap();
                m_sence.SetFileName(path);
                m_sence.N_OpenFileName = Path.GetFileNameWithoutExtension(path);
                m_sence.New_OpenFilePath = path;
                // There are four cases, by current view and file kind. Staying in 2D needs nothing
                // more. Going from 2D to a 3D file sizes and shows panel3D, runs FirstOpen3D, then
                // clears the scene and sets the path. Going from 3D to a 2D file swaps panel2D
                // back in. Staying in 3D reuses the shown 3D panel, clearing it and setting the
                // path.
                if (OptIs2D)//SmallPanel2D
                {
                    if (is2D)//SmallPanel2D
                    {
                        OptIs2D = true;
                    }
                    else
                    {
                        OptIs2D = false;
                        //3D 初始化场景 
                        panel3D.Width = panel2D.Width;
                        panel3D.Height = panel2D.Height;
                        windowsFormsHost.Child = panel3D;
                        panel_3D.FirstOpen3D();
                        panel_3D.ClearScene("");
                        panel_3D.SetCxfPath("");
                        panel_3D.SetCxfPath(path);
                    }

                }
                else
                {
                    if (is2D)//2d数据传3d
                    {
                        OptIs2D = true;
                        windowsFormsHost.Child = panel2D;
                    }
                    else
                    {
                        OptIs2D = false;
                        panel_3D.ClearScene("");
                        panel_3D.SetCxfPath("");
                        panel_3D.SetCxfPath(path);
                    }

                }
                // With nothing queued, or downloads turned off, the content is shown at once.
                // Otherwise the downloading flag makes GetDownLoadState report busy, and the
                // content is shown by DownLoadCalBack after the last download.
                if (loadDatas.Count == 0 || downModel == false)
                {
                    //不需要下载模型
                    SetDownLoadState(false);
                    //打开 下载好的模型文件 位置信息
                    OpenFile_ShowContext(OptIs2D, xmlstring);
                }
                else
                {
                    SetDownLoadState(true);
                    if (OnProgressBar_LoadModelFirst != null)
                    {
                        OnProgressBar_LoadModelFirst(loadDatas.Count, "模型下载进度");
                    }
                    DownLoadFiles(xmlstring);
                    // Draws the scene right away with whatever is already local, while downloads
                    // run in the background.
                    m_sence.draw();
                }


            }
            else
            {
                // The error text differs for one specific client name.
                if (AppSettingUser.ClientName == "PELNERIX")
                {
                    MessageBox.Show("不同厂商之间文件不支持互相打开");
                }
                else
                {
                    MessageBox.Show("打开文件有错误，请检查文件内容");
                }
            }
            return OptIs2D;
        }

        /// <summary>
        /// A plain save. It does not write the remembered attributes, encrypt, or update the
        /// scene's file name, and it catches no exceptions. In 3D it sends a save command rather
        /// than calling panel_3D.SaveFile.
        /// </summary>
        public bool SaveFile(string savepath)
        {
            if (!m_sence.New_TestHaveWallOrGround())
            {
                MessageBox.Show("户型无内容，保存失败");
                return false;
            }
            string filename = savepath;

            if (filename != "")
            {
                // "house" becomes "house.cxf". An existing extension is kept as it is.
                if (string.IsNullOrWhiteSpace(Path.GetExtension(filename)))
                {
                    filename = filename + ".cxf";
                }

                if (OptIs2D)
                {
                    m_sence.N_DesignMode = 0;
                    panel_2D.New_SaveFile(filename);
                }
                else
                {
                    Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.保存文件, filename);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// True from the start of a file's downloads until DownLoadCalBack sees the last one
        /// finish.
        /// </summary>
        private bool IsDownLoadDates = false;

        public bool SetDownLoadState(bool isdown)
        {
            IsDownLoadDates = isdown;
            return IsDownLoadDates;
        }
        /// <summary>
        /// true 不可操作
        /// </summary>
        /// <returns></returns>
        public bool GetDownLoadState()
        {
            // Reports busy when the 3D panel says it cannot be operated, or while downloads are
            // pending. AutoSaveFile skips saving when this is true.
            bool iscanout = false;
            if (!panel_3D.IsCanOption)
            {
                iscanout = true;
            }
            else
            {
                if (IsDownLoadDates)
                {
                    iscanout = true;
                }
            }


            return iscanout;
        }

        /// <summary>
        /// Called before opening a file or starting a new project, so stale busy state from earlier
        /// work does not block the UI or auto-save.
        /// </summary>
        public void SetCanOption()
        {
            panel_3D.SetIsCanOption(true);
            IsDownLoadDates = false;
        }
        public void DownLoadFiles(string xmlstring)
        {
            try
            {
                // Creates every target folder up front, since FileStream and the extraction steps
                // write into them. CreateDirectory does nothing for folders that already exist.
                Directory.CreateDirectory(exePath + "\\webproduct");
                string webbasepath = exePath + "\\webbase";
                Directory.CreateDirectory(webbasepath);
                Directory.CreateDirectory(webbasepath + "\\files");
                Directory.CreateDirectory(webbasepath + "\\compose");
                // The counters must be set before any worker starts, because each completion
                // compares CurrentCount with SumDownCount.
                CurrentCount = 0;
                SumDownCount = loadDatas.Count;
                // Processes pending UI messages, such as the progress bar shown just before,
                // before the workers start.
                Application.DoEvents();
                for (int i = 0; i < loadDatas.Count; i++)
                {
                    // Values are copied into locals on each pass, so every lambda captures its own
                    // entry instead of the shared loop variable i.
                    string WebPath = loadDatas[i].WebPath;
                    string LocPath = loadDatas[i].LocPath;
                    string Pid3D = loadDatas[i].Pid3D;
                    FileType fileType = loadDatas[i].fileTP;
                    Thread thread = new Thread(() =>
                    {
                        // Each thread only starts DownloadFile asynchronously on the thread pool.
                        // DownLoadCalBack runs when that call ends, whether it finished or failed,
                        // because DownloadFile handles its own exceptions.
                        new Action<string, string, string, FileType>(DownloadFile).BeginInvoke(WebPath, LocPath,
                         Pid3D, fileType,
                         x => { DownLoadCalBack(xmlstring); }, null);
                    });
                    thread.Priority = ThreadPriority.Highest;
                    thread.Start();
                }

            }
            catch (Exception)
            {

                throw;
            }

        }
        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="URL"></param>
        /// <param name="strLocalFilePath"></param>

        public void DownloadFile(string URL, string strLocalFilePath, string pname, FileType tp)
        {
            // Downloads only when the local file is missing, streaming the response in 1 KB
            // chunks, then post-processes by FileType. It calls itself for each member of a group
            // file. On any exception the partial local file is deleted and the error goes no
            // further.
            try
            {
                if (!File.Exists(strLocalFilePath))
                {
                    System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(URL);

                    // The timeout is 600000 ms, which is 10 minutes.
                    request.Timeout = 600000;
                    System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                    long totalLength = response.ContentLength;

                    using (Stream networkStream = response.GetResponseStream())
                    using (Stream fileStream = new FileStream(strLocalFilePath, FileMode.Create))
                    {
                        long totalDownloadedByte = 0;
                        byte[] by = new byte[1024];
                        int osize = networkStream.Read(by, 0, by.Length);
                        while (osize > 0)
                        {
                            totalDownloadedByte = osize + totalDownloadedByte;
                            Application.DoEvents();

                            fileStream.Write(by, 0, osize);
                            osize = networkStream.Read(by, 0, by.Length);
                            float percent = (float)totalDownloadedByte / (float)totalLength;
                        }
                    }
                    // The URL's file name without its extension names the extraction folder, so
                    // ".../chair.cxp" gives "chair".
                    string filename = Path.GetFileNameWithoutExtension(URL);
                    // Compose archives are detected by ".cxp" or ".rar" anywhere in the local
                    // path. They are extracted to webbase\compose\<name>\ only if that folder does
                    // not exist yet.
                    if (tp == FileType.ComposeGroup_File)
                    {
                        if (strLocalFilePath.Contains(".cxp") || strLocalFilePath.Contains(".rar"))
                        {
                            string filenamepath = exePath + "\\webbase\\compose\\" + filename + "\\";
                            if (!Directory.Exists(filenamepath))
                            {
                                Cynenor_Common.Helper.UnrarHelper.UnZipFile(strLocalFilePath, filenamepath, "<archive-password>");
                            }
                        }
                    }
                    else if (tp == FileType.model_Online_File)
                    {
                        if (strLocalFilePath.Contains(".cxp") || strLocalFilePath.Contains(".rar"))
                        {
                            string filenamepath = exePath + "\\webproduct\\" + filename + "\\";
                            if (!Directory.Exists(filenamepath))
                            {
                                Cynenor_Common.Helper.UnrarHelper.UnZipFile(strLocalFilePath, filenamepath, "<archive-password>");
                            }
                        }
                    }
                    else if (tp == FileType.model_File)
                    {
                        // For plain models, pname is cut to its last path segment. A .cxp is
                        // extracted into webbase\<name>\, its model files are renamed after pname,
                        // and they are copied into webbase\files.
                        pname = ToFileName(pname);
                        string filenamepath = exePath + "\\webbase\\" + filename + "\\";
                        if (strLocalFilePath.Contains(".cxp"))
                        {
                            Cynenor_Common.Helper.UnrarHelper.UnZipFile(strLocalFilePath, filenamepath, "<archive-password>");
                            //重命名 
                            UpdateFilesName(filenamepath, pname);
                            //文件拷贝到files
                            CopyFiles(filenamepath, exePath + "\\webbase\\files\\");
                            //拷贝.grp
                            string[] files = Directory.GetFiles(filenamepath);
                            // A group file inside the archive lists member objects. Each member is
                            // downloaded into webbase, and the group file is then copied into
                            // files under the first member's model-file name.
                            if (files.Any(m => m.Contains(".grp")))
                            {
                                string path = files.First(m => m.Contains(".grp"));
                                LorriVo.group C_G = Cynenor_Common.Helper.LocalCacheFactoy.FromFile<group>(path);
                                if (C_G != null && C_G.oobjectList != null && C_G.oobjectList.Count > 0)
                                {
                                    foreach (LorriVo.oobject item in C_G.oobjectList)
                                    {
                                        string fileName = Path.GetFileName(item.urlpath);
                                        string FileNameWithoutExtension = Path.GetFileNameWithoutExtension(item.modelfile);
                                        string Path_Str = exePath + "\\webbase\\" + fileName;
                                        // The recursive call uses model_File again, so each member
                                        // goes through the same extract, rename and copy steps.
                                        // Members already on disk are skipped by the File.Exists
                                        // check.
                                        DownloadFile(item.urlpath, Path_Str, FileNameWithoutExtension, tp);
                                    }
                                    string name = Path.GetFileNameWithoutExtension(C_G.oobjectList[0].modelfile);
                                    string newpath = exePath + "\\webbase\\files\\" + name + ".grp";
                                    File.Copy(path, newpath, true);
                                }

                            }

                        }

                        // The extraction folder is removed once its files have been copied into
                        // webbase\files.
                        FileHelper.DeleteDir(filenamepath, true);
                        // A downloaded .jpg is moved into files and renamed after pname, so pname
                        // "C12" gives webbase\files\C12.jpg.
                        if (strLocalFilePath.Contains(".jpg"))
                        {
                            File.Move(strLocalFilePath, exePath + "\\webbase\\files\\" + pname + ".jpg");
                        }
                        // A group file downloaded on its own is handled like one found inside an
                        // archive.
                        if (strLocalFilePath.Contains(".grp"))
                        {
                            LorriVo.group C_G = Cynenor_Common.Helper.LocalCacheFactoy.FromFile<group>(strLocalFilePath);
                            if (C_G != null && C_G.oobjectList != null && C_G.oobjectList.Count > 0)
                            {
                                foreach (LorriVo.oobject item in C_G.oobjectList)
                                {
                                    string fileName = Path.GetFileName(item.urlpath);
                                    string FileNameWithoutExtension = Path.GetFileNameWithoutExtension(item.modelfile);
                                    string Path_Str = exePath + "\\webbase\\" + fileName;
                                    DownloadFile(item.urlpath, Path_Str, FileNameWithoutExtension, tp);
                                }
                                {
                                    string name = Path.GetFileNameWithoutExtension(C_G.oobjectList[0].modelfile);
                                    {
                                        string newpath = exePath + "\\webbase\\files\\" + name + ".grp";
                                        File.Copy(strLocalFilePath, newpath, true);
                                    }
                                }
                            }

                        }
                    }
                }

            }
            catch (Exception)
            {
                // Deleting the partial file matters because the File.Exists gate above would
                // otherwise skip a truncated file on the next attempt. The inner catch keeps
                // delete errors from escaping.
                try
                {
                    if (File.Exists(strLocalFilePath))
                    {
                        File.Delete(strLocalFilePath);
                    }
                }
                catch (Exception)
                {
                }
            }

        }

        public void NewDownLoadData()
        {

        }

        /// <summary>
        /// Returns the text after the last '\', '/' or ':'. For example, "a/b\c" gives "c" and
        /// "abc" stays "abc". Null or empty input comes back unchanged, and a trailing separator
        /// gives "".
        /// </summary>
        private static string ToFileName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }
            int index = name.LastIndexOfAny(new[] { '\\', '/', ':' });
            return index < 0 ? name : name.Substring(index + 1);
        }

        /// <summary>
        /// Renames each file in the folder whose name contains .c3d, .sect, .cxm, .png or .grp to
        /// number plus its real extension, so "x1.c3d" with "C12" becomes "C12.c3d". If the target
        /// already exists, that file is left as it is, so only one file per extension takes the new
        /// name. Errors are rethrown.
        /// </summary>
        public static void UpdateFilesName(string path, string number)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                FileInfo[] fil = dir.GetFiles();
                foreach (FileInfo f in fil)
                {
                    if (f.Name.Contains(".c3d") || f.Name.Contains(".sect") ||
                        f.Name.Contains(".cxm") || f.Name.Contains(".png") || f.Name.Contains(".grp"))
                    {
                        string ds = Path.GetExtension(f.Name);
                        string newfilename = path + "\\" + number + ds;
                        if (!File.Exists(newfilename))
                        {
                            f.MoveTo(newfilename);
                        }

                    }
                }               

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// 拷贝文件
        /// </summary>
        /// <param name="SourcePath"></param>
        /// <param name="CopyPath"></param>
        public static void CopyFiles(string SourcePath, string CopyPath)
        {
            // Copies only the top-level files of SourcePath, overwriting files of the same name.
            // Subfolders are not copied.
            try
            {
                if (!Directory.Exists(CopyPath))
                {
                    DirectoryInfo di = new DirectoryInfo(CopyPath);
                }
                Directory.CreateDirectory(CopyPath);
                DirectoryInfo dir = new DirectoryInfo(SourcePath);
                FileInfo[] fil = dir.GetFiles();

                foreach (FileInfo f in fil)
                {
                    string fpath = @"\" + f.Name;
                    File.Copy(SourcePath + fpath, CopyPath + fpath, true);//true代表可以覆盖同名文件
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        /// <summary>
        /// Reset by DownLoadFiles and incremented once per finished download by DownLoadCalBack.
        /// </summary>
        private int CurrentCount = 0;
        private int SumDownCount = 0;

        /// <summary>
        /// Runs on a thread-pool thread once per finished download. Interlocked.Increment gives
        /// each call a distinct count, so only the call that reaches SumDownCount runs the final
        /// block. For example, with 3 queued files, only the third callback sees 3 &gt;= 3.
        /// </summary>
        public void DownLoadCalBack(string CurXmlString)
        {
            if (OnProgressBarLoadModel_Next != null)
            {
                OnProgressBarLoadModel_Next(1);
            }
            int doneCount = Interlocked.Increment(ref CurrentCount);
            if (doneCount >= SumDownCount && CurXmlString != null)
            {
                //所有下载完毕之后执行函数
                SetDownLoadState(false);
                loadDatas.Clear();

                // A non-blank string means a file open is waiting: images are reloaded and the
                // content is shown. A blank string comes from DownloadModelByXMLFile and raises
                // its callback instead.
                if (!string.IsNullOrWhiteSpace(CurXmlString))
                {
                    m_sence.New_ReLoadAllImg();
                    OpenFile_ShowContext(OptIs2D, CurXmlString);
                }
                else
                {
                    if (OnDownloadModelByXMLFile_CallBack != null)
                    {
                        OnDownloadModelByXMLFile_CallBack();
                    }
                }
            }
        }

        /// <summary>
        /// In 2D the scene already holds the parsed data and only redraws. In 3D the XML text goes
        /// to the 3D panel. A full garbage collection follows in both cases.
        /// </summary>
        public void OpenFile_ShowContext(bool is2dor3d, string datastring)
        {
            #region 2d数据传3d 绘制2d数据
            if (is2dor3d)
            {
                m_sence.draw();
            }
            else
            {
                panel_3D.Open3D(datastring);
            }
            GC.Collect();
            #endregion
        }
        /// <summary>
        /// Only asks before closing, and leaves saving to the caller. Yes gives 0; No, or a plan
        /// with no walls or ground, gives 1; Cancel or closing the dialog gives 2.
        /// </summary>
        public int CloseSaveFile()
        {
            if (m_sence.New_TestHaveWallOrGround())//有墙体
            {
                DialogResult dr = MessageBox.Show(null, "关闭前，是否保存当前解决方案？",
                    "提示", MessageBoxButtons.YesNoCancel);
                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    return 0;
                }
                else if (dr == System.Windows.Forms.DialogResult.No)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// 2D 3D  提供新建工程的函数
        /// </summary>
        /// <returns>
        ///  0 不保存
        ///  1 保存成功
        ///  2 保存失败
        ///  3 取消
        /// </returns>
        public int CreateProgect()
        {
            // Yes saves through New_SaveFile(false), which may ask for a path. Cancel or a failed
            // save leaves the scene untouched. Otherwise the scene is reset and the view returns
            // to 2D.
            int returnInt = 0;
            if (m_sence.New_TestHaveWallOrGround())//有墙体
            {
                DialogResult dr = MessageBox.Show(null, "是否保存当前解决方案？",
                    "提示", MessageBoxButtons.YesNoCancel);
                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    if (New_SaveFile(false))
                    {
                        returnInt = 1;
                    }
                    else
                    {
                        returnInt = 2;
                    }

                }
                else if (dr == System.Windows.Forms.DialogResult.Cancel)
                {
                    returnInt = 3;
                }
                else
                {
                    returnInt = 0;
                }
            }
            // Codes 0 and 1 both go on to reset the scene. Codes 2 and 3 keep the current plan.
            if (returnInt != 2 && returnInt != 3)
            {
                m_sence.New_CreateObject();
                //判断如果是2D则 绘制2D 否则 3D清空 然后2D绘制 
                if (!OptIs2D)
                {
                    panel_3D.ClearScene("");
                    // The 3D scene is cleared before switching, so the 3D panel holds no old plan
                    // while hidden.
                    Goto2D();
                }
                else
                {
                    m_sence.draw();
                }
            }
            //新建工程 需要重新下载数据 
            panel_3D.IsOpen3D = false;
            return returnInt;
        }

        public bool CreateProgect(bool isnew)
        {
            // Starts a new project without any prompt. It also clears the busy state and the
            // remembered cloud and SCDD strings.
            SetCanOption();
            m_sence.New_CreateObject();
            if (!OptIs2D)
            {
                panel_3D.ClearScene("");
                Goto2D();
            }
            else
            {
                m_sence.draw();
            }
            //新建工程 需要重新下载数据 
            panel_3D.IsOpen3D = false;
            Clear_RememberDT();
            return true;
        }

        /// <summary>
        /// 获得当前设计模式
        /// </summary>
        /// <returns>1 3D模式  0 2D模式</returns>
        public int getDesignMode()
        {
            // Judged by which panel the host shows, not by OptIs2D. The two only differ after
            // OpenOldCfdFile, which shows panel3D without changing the flag.
            if (windowsFormsHost.Child == panel3D)
            {
                return 1;
            }
            else
            {
                return 0;

            }
        }
        #region 3D界面提供转换到2D的方法==》直接使用2D 停mian部分
        public void Goto2D()
        {
            // Only swaps the child and the flag. The callers draw or clear the scene themselves.
            windowsFormsHost.Child = panel2D;
            OptIs2D = true;
        }
        #endregion

        #region 显示参数
        /// <summary>
        /// 显示参数界面
        /// </summary>
        [Obsolete("bushiyong", true)]
        public void Show_SetParameters()
        {
        }

        /// <summary>
        /// Copies the settings into the scene parameters, then starts or stops the auto-save thread
        /// to match. The scene then applies the settings through Set_Parameters(true, true).
        /// </summary>
        public void Set_Parameters(ParametersModel parameters)
        {
            m_sence.N_Paramets.N_WallThickness = parameters.N_WallThickness;
            m_sence.N_Paramets.N_WallHeight = parameters.N_WallHeight;
            m_sence.N_Paramets.N_DrawTP = parameters.N_DrawTP;
            m_sence.N_Paramets.N_HouseName = parameters.N_HouseName;
            m_sence.N_Paramets.N_AutoSave = parameters.N_AutoSave;
            // The auto-save interval is at least one minute, so 0 or a negative value becomes 1.
            m_sence.N_Paramets.N_AutoSaveTime = parameters.N_AutoSaveTime < 1 ? 1 : parameters.N_AutoSaveTime;
            m_sence.N_Paramets.N_SkbHeight = parameters.N_SkbHeight;        
            if (parameters.N_AutoSave)
            {
                // A new thread starts only when none is stored, so repeated calls do not start a
                // second loop.
                if (AutoSave == null)
                {
                    AutoSave = new System.Threading.Thread(AutoSaveFile);
                    AutoSave.IsBackground = true;
                    AutoSave.Start();
                }
            }
            else
            {
                if (AutoSave != null)
                {
                    AutoSave.Abort();
                    AutoSave.DisableComObjectEagerCleanup();
                    AutoSave = null;
                }
            }
            m_sence.Set_Parameters(true, true);
        }

        public ParametersModel Get_Parameters()
        {
            // Returns a fresh copy, so changing the result does not affect the scene until it is
            // passed back to Set_Parameters.
            return new ParametersModel()
            {
                N_WallThickness = m_sence.N_Paramets.N_WallThickness,
                N_WallHeight = m_sence.N_Paramets.N_WallHeight,
                N_DrawTP = m_sence.N_Paramets.N_DrawTP,
                N_HouseName = m_sence.N_Paramets.N_HouseName,
                N_AutoSaveTime = m_sence.N_Paramets.N_AutoSaveTime,
                N_AutoSave = m_sence.N_Paramets.N_AutoSave,
                N_SkbHeight = m_sence.N_Paramets.N_SkbHeight
            };
        }

        /// <summary>
        /// 2d 3d 初始化赋初值时 需要调用此方法
        /// </summary>
        /// <param name="isnew">
        /// true 触屏幕产品
        /// false 为PC 版本
        /// </param>
        public void SetBorwType(bool isnew)
        {
            // Passes the touch-screen or PC choice straight to the scene.
            m_sence.New_SetBrowseType(isnew);
        }
        #endregion

        /// <summary>
        /// 重新下载物品贴图 绘制2D
        /// </summary>
        public void ReLoadData()
        {
            // Reloading happens only in the 3D view. In 2D the call does nothing.
            if (!OptIs2D)
            {
                panel_3D.ReLoadData();
            }
        }

        /// <summary>
        /// 切2D 3D 的标记为  
        /// 0 2D
        /// 1 3D
        /// </summary>
        public bool Cut2DAnd3D(bool is2dor3d)
        {
            // true asks for 2D and false for 3D. Nothing changes if the requested view is already
            // active, or while panel_3D.IsOpen3D is set.
            if (is2dor3d == OptIs2D)
            {
                return OptIs2D;
            }
            if (panel_3D.IsOpen3D)
            {
                return OptIs2D;
            }
            if (is2dor3d)
            {
                //3D转为2d 重新绑定windowsFormsHost 
                m_sence.N_ClearSmallMapBackColor();
                windowsFormsHost.Child = panel2D;


                // Moves the plan from the 3D panel back into the scene. If the 3D side returns
                // empty XML, panel2D is shown with the scene's existing content.
                string xmlstring = panel_3D.GetCxfData();
                if (xmlstring != "")
                {
                    panel_3D.ClearScene("0");
                    GC.Collect();
                    m_sence.New_LoadXMLString(xmlstring);
                    m_sence.draw();
                }
            }
            else
            {
                #region 2D 转为3D   显示3d
                //  判断是否有墙体 
                if (!m_sence.New_TestHaveWallOrGround())
                {
                    //没有墙体时 不可转3D 友好提示 
                    MessageBox.Show("户型无内容，请绘制房间后转换");
                    return OptIs2D;
                }
                ////3D 初始化场景 
                panel3D.Width = panel2D.Width;
                panel3D.Height = panel2D.Height;
                windowsFormsHost.Child = panel3D;
                panel_3D.FirstOpen3D();

                string xmlstring = m_sence.New_GetXMLString(false);
                //相机操作
                xmlstring = SetXMLData(xmlstring, "0");
                panel_3D.Open3D(xmlstring);
                Panel_3D.SendCommand_Str(CommandSetting.刷新上面板, "");
                GC.Collect();
                #endregion
            }

            // Set last, so every early return leaves the previous view flag in place.
            OptIs2D = is2dor3d;
            return is2dor3d;
        }
        /// <summary>
        /// 设置xml的数据 
        /// 目前 设置 旋转视角 F之类的 
        /// </summary>
        public string SetXMLData(string data, string value)
        {
            // Loads the XML text and sets DesignMode on the first "objects" element found
            // anywhere. If that attribute is missing, nothing is added. Malformed XML makes
            // LoadXml throw XmlException.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(data);
            XmlNodeList xmlnodelist = xmlDoc.GetElementsByTagName("objects");
            if (xmlnodelist.Count > 0)
            {
                XmlAttribute xmlatt = xmlnodelist[0].Attributes["DesignMode"];
                if (xmlatt != null)
                {
                    xmlatt.Value = value;
                }
            }
            return xmlDoc.InnerXml;
        }
        /// <summary>
        /// 打开旧版本CFD 文件 
        /// </summary>
        public void OpenOldCfdFile()
        {
            //3D 初始化场景 
            panel3D.Width = panel2D.Width;
            panel3D.Height = panel2D.Height;
            windowsFormsHost.Child = panel3D;
            panel_3D.FirstOpen3D();
        }
        /// <summary>
        /// 读取旧版CFD文件信息 并绘制 
        /// </summary>
        /// <param name="data"></param>
        public void ReadOldCFD(string data)
        {
            // The scene parses the old-format string and then redraws.
            m_sence.New_ReadOld_String(data);
            m_sence.draw();
        }

        /// <summary>
        /// 读取3VJ文件信息 并绘制 
        /// </summary>
        /// <param name="path"></param>
        public void ReadOtherData_3VJ(string path)
        {
            // The scene reads the file at path and then redraws.
            m_sence.New_Read_3VJFile(path);
            m_sence.draw();
        }

        /// <summary>
        /// Null when no auto-save loop is running. Set_Parameters uses it to start or abort the
        /// loop.
        /// </summary>
        Thread AutoSave;


        /// <summary>
        /// Set by the host window. Auto-save does nothing while the window is minimized.
        /// </summary>
        public System.Windows.WindowState Main_WindowState;
        /// <summary>
        /// Each pass sleeps N_AutoSaveTime minutes, so 5 gives 300000 ms. The loop ends when
        /// N_AutoSave is false at the check after a sleep, or when the thread is aborted.
        /// </summary>
        public void AutoSaveFile()
        {
            string path = m_sence.getAppPath() + "\\autobackup";
            Directory.CreateDirectory(path);
            while (m_sence.N_Paramets.N_AutoSave)
            {
                Thread.Sleep(m_sence.N_Paramets.N_AutoSaveTime * 1000 * 60);
                if (Main_WindowState != System.Windows.WindowState.Minimized)
                {
                    try
                    {
                        // Nothing is saved while the 3D panel is not operable or downloads are
                        // pending, so a half-loaded plan is never backed up.
                        if (!GetDownLoadState())
                        {
                            GC.Collect();
                            //得到文件名字
                            string Newpath = path + "\\自动备份_" +
                                DateTime.Now.ToString("yyyy年MM月dd日HH时mm分ss秒") + ".cxf";
                            if (OptIs2D)
                            {
                                // A 2D backup is written only when the plan has walls or ground.
                                if (m_sence.New_TestHaveWallOrGround())
                                {
                                    m_sence.New_AutoSave2DXML(Newpath);
                                }
                            }
                            else
                            {
                                //父窗体句柄
                                if (Panel_3D.HCxD3dWND != IntPtr.Zero)
                                {
                                    //消息字符串 3D界面自动保存消息类型
                                    string messStr = "CommandId=" +
                                        ((int)CommandSetting.自动保存到文件).ToString() + "&CommandData=" + Newpath;
                                    Panel_3D.SendCopyData(((IntPtr)Panel_3D.HCxD3dWND).ToInt64().ToString(), messStr);
                                }
                            }
                        }

                        //删减文件
                        DirectoryInfo Folder = new DirectoryInfo(path);
                      // Pruning runs on every pass, even when nothing was saved.
                      FileInfo[] files = Folder.GetFiles("自动备份*.cxf");
                        // Once 300 or more backups exist, the first 50 in GetFiles order are
                        // deleted, each with its matching .jpg.
                        if (files.Length >= 300)
                        {
                            for (int i = 0; i < 50;i++)
                            {
                                string filename = files[i].FullName;
                                string file2 = Path.GetDirectoryName(filename) + "\\"
                                    + Path.GetFileNameWithoutExtension(filename) + ".jpg";
                                // File.Delete does not throw for a missing file, so a backup
                                // without a .jpg does not stop the loop.
                                File.Delete(filename);
                                File.Delete(file2);
                            }
                           
                        }
                    }
                    catch (Exception)
                    {
                    }
                }



            }
        }

        /// <summary>
        /// 获得户型数据
        /// </summary>
        /// <returns></returns>
        public string GetHouseXMLMessage()
        {
            string value = "";
            // Reads the plan from whichever side holds it: the scene in 2D, or the 3D panel in 3D.
            if (OptIs2D)
            {
                value = m_sence.New_GetXMLString(false);
            }
            else
            {
                value = panel_3D.GetCxfData();

            }
            return value;
        }
        /// <summary>
        ///  显示隐藏相当于特殊对象处理
        /// </summary>
        /// <param name="objName"></param>
        /// <param name="showAll"></param>
        public void Show_HiddenObject(string objName, bool showAll)
        {
            // Passes the object name and show flag to the scene's show-all method.
            m_sence.New_ShowAllObject(objName, showAll);
        }

        public void New_ShowHiddenAllObject(string objName, bool isshow)
        {
            // Passes the object name and show flag to the scene's show/hide method.
            m_sence.New_ShowHiddenAllObject(objName, isshow);
        }

        #region 写入信息到tip文件中
        /// <summary>
        /// Sets attributes on /dxdeco/objects in the saved file, but only for strings that are not
        /// blank, so cleared values leave no attribute.
        /// </summary>
        public void Write_RememberDT_To_CXF(string fileName)
        {        
            if (!string.IsNullOrWhiteSpace(Clode_SaveString))
            {
                ConfigXML.SetXML_Attributes(fileName, "/dxdeco/objects", "CloudDT", Clode_SaveString);
            }
            if (!string.IsNullOrWhiteSpace(SCDD_SaveString))
            {
                ConfigXML.SetXML_Attributes(fileName, "/dxdeco/objects", "SCDD_DT", SCDD_SaveString);
            }
        }

        public string Read_RememberDT_By_CXF(string xmldata, string key)
        {
            // Reads the attribute named by key from /dxdeco/objects in the given XML text.
            // New_OpenFile stores the results in the two remembered fields.
            return ConfigXML.ReadXML_Attributes(xmldata, "/dxdeco/objects", key);
        }

        public void Clear_RememberDT()
        {
            // Called by CreateProgect(bool), so a new project does not carry the previous file's
            // cloud or SCDD data into its first save.
            SCDD_SaveString = null;
            Clode_SaveString = null;
        }
        #endregion
    }
}
