using BRIRIVIK.Helper;
using System;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Controls;

namespace quarovia.MainMenuInfo
{
    /// <summary>
    /// 样板房/模板库网页窗口: WPF's own WebBrowser (MyIE) shows the library page (the last page when the window was marked,
    /// else the decoration site) with the room's parameters. A template dragged from the page onto the 3D view comes back
    /// through DropDownUrl: it is downloaded to temp\template and the window closes with IsDialogResult set; the main
    /// window then opens it (TempType 0: a .cfd scheme, 1: an .xml design).
    /// </summary>
    public class ShowWebUrl : Window
    {
        public WebBrowser MyIE = new WebBrowser();
        /// <summary>套用模板（只在三维可选）</summary>
        public CheckBox checkTaoYang = new CheckBox() { Content = "套用样板", Margin = new Thickness(4) };

        /// <summary>打开时的场景是二维</summary>
        public bool OptIs2D;
        /// <summary>关闭时记住类型和最后的网址，下次从那里打开</summary>
        public bool IsMark;
        /// <summary>打开时的网页类型和网址（主窗口记住的）</summary>
        public int MyType = 1;
        public string LastURL = "";
        /// <summary>网页参数（Client、sf、RoomType、RoomArea、SceneType）</summary>
        public string UrlParam = "";
        /// <summary>关闭时的网页类型（IsMark 时主窗口记住）</summary>
        public int WebTypeId = 1;

        /// <summary>选了模板：模板文件、类型（0 cfd，1 xml）、是否套用、是否显示二维面板</summary>
        public bool IsDialogResult;
        public string CfdPathUrl = "";
        public int TempType;
        public bool IsCheck;
        public bool visPanel2d = true;

        public ShowWebUrl()
        {
            Title = "样板房";
            Width = 1000;
            Height = 700;
            DockPanel dock = new DockPanel();
            DockPanel.SetDock(checkTaoYang, Dock.Top);
            dock.Children.Add(checkTaoYang);
            dock.Children.Add(MyIE);
            Content = dock;
            MyIE.Navigated += (s, e) => { if (e.Uri != null) LastURL = e.Uri.GetLeftPart(UriPartial.Path); };
            IsVisibleChanged += (s, e) => { if (IsVisible) Open(); };
        }

        private void Open()
        {
            IsDialogResult = false;
            WebTypeId = MyType;
            string baseUrl = string.IsNullOrEmpty(LastURL) ? WebSetting.DecorationWeb : LastURL;
            Uri uri;
            if (Uri.TryCreate(baseUrl + "?" + UrlParam, UriKind.Absolute, out uri))
            {
                MyIE.Source = uri;
            }
        }

        /// <summary>
        /// A template link dropped from the page: downloaded into temp\template, then the window closes with the result.
        /// </summary>
        public void DropDownUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
                return;
            string dir = Path.Combine(WebSetting.exePath, "temp", "template");
            Directory.CreateDirectory(dir);
            string name = Path.GetFileName(new Uri(url, UriKind.RelativeOrAbsolute).IsAbsoluteUri ? new Uri(url).LocalPath : url);
            string local = Path.Combine(dir, name);
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, local);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("模板下载失败：" + ex.Message);
                return;
            }
            CfdPathUrl = local;
            TempType = Path.GetExtension(local).Equals(".xml", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
            IsCheck = checkTaoYang.IsChecked == true;
            visPanel2d = OptIs2D;
            IsDialogResult = true;
            Close();
        }
    }
}
