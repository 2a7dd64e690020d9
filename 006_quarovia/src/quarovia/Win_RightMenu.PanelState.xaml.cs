using BRIRIVIK;
using BRIRIVIK.Helper;
using Cynenor_Common;
using GarraVia;
using LorriVo;
using quarovia.UC_Control;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace quarovia
{
    /// <summary>
    /// Win_RightMenu: the panel's own state, which the other pieces read and write, its start, and the small helpers the
    /// other pieces call.
    /// </summary>
    public partial class Win_RightMenu : Window
    {
        #region 面板状态

        /// <summary>主窗口（主窗口创建面板后赋值）</summary>
        public MainWindow mainWindow;
        /// <summary>程序目录（主窗口赋值）</summary>
        public string AppPtah = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>当前定制大类（衣柜、橱柜、标准模块……）</summary>
        public string BigClass = "";
        /// <summary>柜体筛选（智能配饰）</summary>
        public string IsGuiTi = "";
        /// <summary>替换模式：卡片显示替换按钮</summary>
        public bool IsReplacePartsBase = false;
        /// <summary>本地定制产品当前选中的子类</summary>
        public MainType LocalNowOptionMainType;
        /// <summary>本地定制产品体系（产品体系.xml 等）</summary>
        public GuiTypeList guiTypeList;
        /// <summary>在线定制产品的类型（当前大类）</summary>
        public List<DZ_ProductType> ProductTypeInterList = new List<DZ_ProductType>();
        /// <summary>在线定制产品当前页</summary>
        public int PageIndexProductInter = 1;
        /// <summary>素材库分类（服务返回的平表，和建好的树）</summary>
        public List<PartsType> PublicPartsTypeListBegin = new List<PartsType>();
        public List<PartsType> PublicPartsTypeListAfter = new List<PartsType>();
        /// <summary>素材库当前选中的分类</summary>
        public string treeValue = "";
        /// <summary>素材库筛选：风格、色系</summary>
        public string StyleId = "";
        public string ColorId = "";
        /// <summary>素材库分页</summary>
        public int partsBasPageInt = 0;
        public int partsBasPageCount = 0;
        public int partsBasPageInt2 = 1;
        public int partsBasPageIntShouCang = 1;
        public int partsBasPagePrivateInt = 1;
        /// <summary>正在加载素材（滚动到底部时不再重复请求）</summary>
        public bool IsLoadNow = false;
        /// <summary>程序设置单选按钮时不响应选中变化</summary>
        public bool IsSelectRadioBtn = false;
        /// <summary>本地文件分批加载的序号：每次新加载加一，旧的加载链在下一次检查时停止</summary>
        public long LoadID = 0;
        /// <summary>网页的地址</summary>
        public string ServerPath = "";
        /// <summary>收藏商品批量布置的下载</summary>
        public List<DownClassShoucang> downClasses = new List<DownClassShoucang>();

        /// <summary>主窗口位置与面板相对它的偏移</summary>
        public double Parent_X = 0;
        public double Parent_Y = 0;
        public double Parent_Width = 0;
        public double Parent_Height = 0;
        public double H_OffSet = 0;
        public double V_OffSet = 0;

        /// <summary>右侧内容是否展开</summary>
        public bool RightIsShow = true;
        /// <summary>右侧内容展开/收起的动画</summary>
        public DoubleAnimation Right_DoubleAnimation = new DoubleAnimation() { Duration = new Duration(TimeSpan.FromMilliseconds(300)) };
        /// <summary>面板边上的收起/展开小按钮</summary>
        public ChildForm.Win_SmallButton _smallButton = new ChildForm.Win_SmallButton();

        /// <summary>商品大图</summary>
        private readonly System.Windows.Controls.Primitives.Popup bigImagePopup = new System.Windows.Controls.Primitives.Popup() { Placement = PlacementMode.MousePoint, AllowsTransparency = true };
        private readonly Image bigImage = new Image() { Width = 333, Height = 250 };

        #endregion

        public Win_RightMenu()
        {
            InitializeComponent();
            // The menus are set up when the panel is first shown: by then the main window has read the client settings.
            Loaded += (s, e) => LoadData();
            bigImagePopup.Child = bigImage;
            // The small button flips the right content between shown and hidden.
            _smallButton.OnClickSmallButton += () => ShowHiddenRightPanel(!RightIsShow);
        }

        #region 面板显示

        /// <summary>
        /// Shows the part of the panel the named button or radio belongs to, and slides the right content in.
        /// </summary>
        public void New_Set_RightShowFunction(string name)
        {
            // All seven parts are hidden first so only one ends up visible. A name that matches
            // none leaves them all hidden, and the content still slides in.
            panelHuXing.Visibility = Visibility.Hidden;
            panelZhiNeng.Visibility = Visibility.Hidden;
            panelDingZhi.Visibility = Visibility.Hidden;
            panelRuanZhuangm.Visibility = Visibility.Hidden;
            panelPinPai.Visibility = Visibility.Hidden;
            panelShouCang.Visibility = Visibility.Hidden;
            panelDingZhiD.Visibility = Visibility.Hidden;
            // Tests run in this order, so a name containing two keys goes to the first match.
            // "Share" opens the same part as ZhiNeng.
            if (name.Contains("DingZhi") || name.Contains("Dingzhi"))
                panelDingZhiD.Visibility = Visibility.Visible;
            else if (name.Contains("RuanZhuang"))
                panelRuanZhuangm.Visibility = Visibility.Visible;
            else if (name.Contains("ShouCang"))
                panelShouCang.Visibility = Visibility.Visible;
            else if (name.Contains("HuXing") || name.Contains("Huxing"))
                panelHuXing.Visibility = Visibility.Visible;
            else if (name.Contains("ZhiNeng") || name.Contains("Share"))
                panelZhiNeng.Visibility = Visibility.Visible;
            else if (name.Contains("PinPai"))
                panelPinPai.Visibility = Visibility.Visible;
            ShowHiddenRightPanel(true);
        }

        /// <summary>
        /// Slides the right content in (show) or out to the panel's width (hide).
        /// </summary>
        public void ShowHiddenRightPanel(bool show)
        {
            // Show and hide pass the same two values, swapped.
            if (show)
                Set_AnimationFun(this.Width, 0);
            else
                Set_AnimationFun(0, this.Width);
            Show_AnimationFun();
            // RightIsShow changes only after the animation has started, so the small button flips
            // from the new state on its next click.
            RightIsShow = show;
        }

        /// <summary>右侧内容展开时左侧菜单收起</summary>
        public void HideLeftMenu()
        {
            // The names refer to the left menu: hiding it shows the right content.
            ShowHiddenRightPanel(true);
        }

        /// <summary>左侧菜单展开：右侧内容收起</summary>
        public void ShowLeftMenu()
        {
            ShowHiddenRightPanel(false);
        }

        /// <summary>The small button stands at the panel's left edge, at its top.</summary>
        public void SetSmallButtonLocation()
        {
            // The button's right edge touches the panel's left edge. This must be called again
            // after the panel moves.
            _smallButton.Left = this.Left - _smallButton.Width;
            _smallButton.Top = this.Top;
        }

        #endregion

        /// <summary>素材库：重新加载分类 typeid 的第一页（筛选或分类改变时）</summary>
        public void LoadHardDecorate2(string typeid)
        {
            // true reloads from the first page.
            LoadHardDecorate2(typeid, true);
        }

        #region 商品大图

        private void ShowBigImage(string imagePath)
        {
            Uri uri;
            // Both absolute and relative paths are accepted. A relative one is resolved against
            // AppPtah: "img\a.jpg" gives AppPtah\img\a.jpg.
            if (string.IsNullOrEmpty(imagePath) || !Uri.TryCreate(imagePath, UriKind.RelativeOrAbsolute, out uri))
                return;
            if (!uri.IsAbsoluteUri)
                uri = new Uri(System.IO.Path.Combine(AppPtah, imagePath));
            try
            {
                bigImage.Source = new BitmapImage(uri);
                bigImagePopup.IsOpen = true;
            }
            catch (Exception)
            {
                // A picture that cannot be loaded closes the popup rather than leaving the last
                // picture showing.
                bigImagePopup.IsOpen = false;
            }
        }

        /// <summary>本地定制产品的大图（imagePath 为空时关闭）</summary>
        private void OnHardShowBigImage(string imagePath)
        {
            // Mouse-leave sends "", which lands here and closes the popup.
            if (string.IsNullOrEmpty(imagePath)) { bigImagePopup.IsOpen = false; return; }
            ShowBigImage(imagePath);
        }

        /// <summary>标准模块的大图（本地图片）</summary>
        private void Hard_OnShowBigImage(string imagePath)
        {
            OnHardShowBigImage(imagePath);
        }

        /// <summary>标准模块的大图：网络图片或本地图片</summary>
        private void Hard_OnShowBigImage_WebOrLocal(string imagePath)
        {
            // A path that is neither http nor rooted is taken as relative to the parts-base
            // download address: "pic/1.jpg" gives UrlPartsBaseDownLoad + "pic/1.jpg".
            if (!string.IsNullOrEmpty(imagePath) && !imagePath.StartsWith("http") && !System.IO.Path.IsPathRooted(imagePath))
                imagePath = WebSetting.UrlPartsBaseDownLoad + imagePath;
            OnHardShowBigImage(imagePath);
        }

        /// <summary>方案按钮：鼠标移入显示方案大图（DataContext 为图片路径）</summary>
        private void MainImage_MouseEnter(object sender, MouseEventArgs e)
        {
            var path = (sender as FrameworkElement)?.DataContext as string;
            if (string.IsNullOrEmpty(path))
                return;
            // A cached big picture is looked up by file name alone in temp\scenepic\bigpic.
            // Otherwise the picture is loaded from the parts-base address.
            string local = WebSetting.exePath + "\\temp\\scenepic\\bigpic\\" + System.IO.Path.GetFileName(path);
            ShowBigImage(System.IO.File.Exists(local) ? local : WebSetting.UrlPartsBaseDownLoad + path);
        }

        private void MainImage_MouseLeave(object sender, MouseEventArgs e)
        {
            bigImagePopup.IsOpen = false;
        }

        #endregion

        #region 收藏商品批量布置

        /// <summary>
        /// Starts the download of a checked card's model in the background and keeps it in downClasses.
        /// </summary>
        private void GetDownListdown(Uc_HardDecorate uchd)
        {
            DownClassShoucang down = new DownClassShoucang() { uc_HardDecorate = uchd };
            // success is written by the download thread and read only after Join in DownLoadFiles.
            down.DownThread = new Thread(() => { down.success = uchd.DownLoadModel(); });
            // Background threads do not keep the program alive after it closes.
            down.DownThread.IsBackground = true;
            // The download is added before it starts, so a DownLoadFiles call made right after
            // already waits for it.
            downClasses.Add(down);
            down.DownThread.Start();
        }

        /// <summary>
        /// When every started download has ended, the arrangement (records "Name=..&..!") is sent to the 3D view with the
        /// given command id; a failed download is reported and nothing is sent.
        /// </summary>
        private void DownLoadFiles(string idsString, int commandId)
        {
            // An empty arrangement sends nothing and waits for nothing.
            if (idsString == "")
                return;
            // The copy fixes which downloads are waited for: every one in downClasses at this
            // moment, including older entries still in the list. Cards added later are not waited
            // for.
            var downs = downClasses.ToList();
            new Thread(() =>
            {
                // The Joins run on their own thread so the panel stays responsive while downloads
                // finish.
                foreach (var down in downs)
                    down.DownThread.Join();
                // The message box and the send to the 3D view run back on the UI thread.
                Dispatcher.Invoke(new Action(() =>
                {
                    // One failed download blocks the whole arrangement.
                    if (downs.Any(m => !m.success))
                    {
                        MessageBox.Show("有商品下载失败，请重试");
                        return;
                    }
                    Panel_3D.SendCopydata(commandId, idsString);
                }));
            }) { IsBackground = true }.Start();
        }

        #endregion

        #region 智能配饰、我的上传

        /// <summary>
        /// 打开产品库面板里的网页（智能配饰、饰品方案）：装修网站的页面，带软件号、客户和柜体筛选 guiTi
        /// </summary>
        public void Load_Common_Frame(CYNENOR_Page.Enum_Page page, string guiTi, object param)
        {
            // Any page other than 智能配饰页面 opens the plans page.
            string path = page == CYNENOR_Page.Enum_Page.智能配饰页面 ? "decoration/smart" : "decoration/plans";
            // A null guiTi is sent as an empty GuiTi value.
            string url = WebSetting.DecorationWeb + path + "?sf=" + AppSettingUser.SerialCode + "&Client=" + AppSettingUser.ClientName + "&GuiTi=" + (guiTi ?? "");
            Uri uri;
            // An address that does not parse leaves the browser and ServerPath unchanged.
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
                return;
            uC_Browser.Height = 600;
            uC_Browser.MyIE.Source = uri;
            ServerPath = url;
        }

        /// <summary>分享的智能配饰方案：每个方案的商品按面分组列出</summary>
        public void InitSharePlan()
        {
            // The panel is cleared once. Then each plan's products are appended in plan order,
            // with one request per plan.
            panelShouCangSYHShare.Children.Clear();
            foreach (PlanInfo plan in DecorationServices.GetPlan(AppSettingUser.SerialCode))
            {
                InitModelProductList(DecorationServices.GetPlanList(AppSettingUser.SerialCode, plan.Id), panelShouCangSYHShare);
            }
        }

        /// <summary>我的上传的当前页</summary>
        private int uploadPageIndex = 1;

        /// <summary>我上传的模型（IsClear：从第一页重新列出）</summary>
        private void loadMyUpload(bool IsClear)
        {
            // Models (ptype 1) and pictures (ptype 2) share one page counter and one panel.
            LoadMyUploads(IsClear, 1);
        }

        /// <summary>我上传的图片</summary>
        private void loadMyUploadPic(bool IsClear)
        {
            LoadMyUploads(IsClear, 2);
        }

        private void LoadMyUploads(bool IsClear, int ptype)
        {
            if (IsClear)
            {
                // The counter resets and the panel empties before the request, so a failed first
                // request leaves the panel empty.
                uploadPageIndex = 1;
                panelShouCangSYH.Children.Clear();
            }
            ModelProductList list;
            try
            {
                list = BririVik.UploadModelServices.GetDataList(uploadPageIndex, AppSettingUser.SerialCode, "0", ptype);
            }
            catch (Exception)
            {
                // A failed request leaves the page index unchanged, so the next call asks for the
                // same page again.
                return;
            }
            if (list == null || list.DataList == null)
                return;
            foreach (ModelProducts item in list.DataList)
            {
                Uc_HardDecorate uchd = new Uc_HardDecorate(item, mainWindow);
                // Only the hint event is hooked for these cards.
                uchd.OnSetTitle += Hard_OnSetTitle;
                panelShouCangSYH.Children.Add(uchd);
            }
            // The page advances only after a page was listed.
            uploadPageIndex++;
        }

        #endregion
    }
}
