/*
 * Shows one client's update notes, a title, one or two advertisement images and up to four news
 * menu entries in a WPF window. The constructor works out the client name and loads a logo image
 * for it. It then calls LoadData, which first appends page one of the update notes and then fills
 * the title, images and menus from a second service call. Button and image click handlers open the
 * link stored in the clicked control's Tag. Each click on the load-more button raises pageIndex
 * and appends that page's notes under the earlier ones.
 */
using Cynenor_Common;
using BririVik;
using LorriVo;
using LorriVo.OnlineDecor;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MainMenuInfo.Management
{
    /// <summary>
    /// UpdateInfoPart.xaml 的交互逻辑
    /// </summary>
    public partial class UpdateInfoPart : Window
    {
        //客户名称
        public string clientName = "";

        /// <summary>
        /// Starts at 1 and only ever grows; it is sent as a string to the notes service, so each
        /// call fetches the next page.
        /// </summary>
        public int pageIndex = 1;
        public UpdateInfoPart()
        {
            InitializeComponent();
            // clientName must be settled before LoadData runs, because the logo URL and both
            // service calls use it.
            clientName = AppSettingUser.ClientName_Original;
            #region 图片路径
            // For this setting value the registry name chooses the client by substring, tested in
            // order; the first match wins, and no match falls back to "2.0".
            if (clientName == "ZENRORO")
            {
                /*注册表客户名根据三款产品进行配置*/
                string _clientName = AppSettingUser.GetRegistry_ClientName().ToUpper();
                if (_clientName.Contains("HOLIKEZZ"))
                {
                    clientName = "HOLIKEZZ";
                }
                else if (_clientName.Contains("HOLIKEJZ"))
                {
                    clientName = "HOLIKEJZ";
                }
                else if (_clientName.Contains("HOLIKEZHU"))
                {
                    clientName = "HOLIKEZHU";
                }
                else if (_clientName.Contains("RALVAVIO"))
                {
                    clientName = "RALVAVIO";
                }
                else
                {
                    clientName = "2.0";
                }
            }
            if (clientName == "ZZTHFQ")
            {
                clientName = "PELNERIX";
            }
            // The logo address is the resolved client name with ".png" appended.
            ImageSource imgsource = new BitmapImage(new Uri("https://logos.example/web/img/"+ clientName + ".png", UriKind.RelativeOrAbsolute));
            imgLogo.Source = imgsource;
            #endregion
            LoadData();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        //获取标题，大小图片及文章列表
        public void LoadData()
        {
            //初始化更新日志,添加新闻资讯
            InitUpdateInfo();
            // InitUpdateInfo has already run, so the notes are shown even if this method returns
            // early below.
            UpdatePic model = UpdateInfoServices.GetTitleSignDataList(clientName);
            // If any of the three parts is missing, the title, images and menus stay in their XAML
            // defaults.
            if (model.AdvertisementList == null || model.titleModel == null || model.NewsStartedList == null)
            {
                return;
            }
            textTitile.Text = model.titleModel.Name;
            // Only counts of exactly 1 or 2 show images; 0 or 3 and more leave both image panels
            // unchanged.
            if (model.AdvertisementList.Count == 1)
            {
                panelPicOne.Visibility = System.Windows.Visibility.Visible;
                ImageSource imgsource = new BitmapImage(new Uri(model.AdvertisementList[0].ImgPath, UriKind.RelativeOrAbsolute));
                panelPicOne.Source = imgsource;
                panelPicOne.Tag = model.AdvertisementList[0].TargetUrl;

            }
            else if (model.AdvertisementList.Count == 2)
            {
                panelPicTwo.Visibility = System.Windows.Visibility.Visible;
                ImageSource imgsource = new BitmapImage(new Uri(model.AdvertisementList[0].ImgPath, UriKind.RelativeOrAbsolute));
                imgPicTwo1.Source = imgsource;
                imgPicTwo1.Tag = model.AdvertisementList[0].TargetUrl;

                ImageSource imgsource2 = new BitmapImage(new Uri(model.AdvertisementList[1].ImgPath, UriKind.RelativeOrAbsolute));
                imgPicTwo2.Source = imgsource2;
                imgPicTwo2.Tag = model.AdvertisementList[1].TargetUrl;
            }
            // Entries fill the four fixed slots in list order; entries past the fourth are
            // ignored, and unused slots stay hidden.
            if (model.NewsStartedList.Count >= 1)
            {
                InitMenu(btnMenu1, panelMenu1, model.NewsStartedList[0], borderRed1);
            }
            if (model.NewsStartedList.Count >= 2)
            {
                InitMenu(btnMenu2, panelMenu2, model.NewsStartedList[1], borderRed2);
            }
            if (model.NewsStartedList.Count >= 3)
            {
                InitMenu(btnMenu3, panelMenu3, model.NewsStartedList[2], borderRed3);
            }
            if (model.NewsStartedList.Count >= 4)
            {
                InitMenu(btnMenu4, panelMenu4, model.NewsStartedList[3], borderRed4);
            }

        }
        //初始化菜单
        private void InitMenu(System.Windows.Controls.Button btnMenu, System.Windows.Controls.StackPanel panelMenu, NewsStarted newsStarted, System.Windows.Controls.Border border)
        {
            btnMenu.Tag = newsStarted.Url;
            btnMenu.Content = newsStarted.Name;
            panelMenu.Visibility = System.Windows.Visibility.Visible;
            // The "new" marker is shown when the entry's date plus seven days is later than now.
            // For example, a date three days ago plus 7 lies four days ahead, so the marker shows;
            // a date ten days ago does not. For ".html" links the date comes from the server's
            // Last-Modified header, fetched off the UI thread so the window is not blocked.
            if (newsStarted.Url.Contains(".html"))
            {
                Action action = new Action(() =>
                {
                    DateTime upDateTime = this.GetInfo(newsStarted.Url);
                    DateTime dt = upDateTime.AddDays(7);
                    if (dt.CompareTo(DateTime.Now) == 1)
                    {
                        // The border belongs to the UI thread, so the background work must marshal
                        // the change through the Dispatcher.
                        this.Dispatcher.Invoke(new Action(() => { border.Visibility = System.Windows.Visibility.Visible; }));
                    }
                });
                action.BeginInvoke(null, null);
            }
            else if (newsStarted.UpdateTime != "")
            {
                // Entries with an empty UpdateTime get no marker. DateTime.Parse reads the text
                // with the current culture and throws if it cannot parse it.
                DateTime dt = DateTime.Parse(newsStarted.UpdateTime).AddDays(7);
                if (dt.CompareTo(DateTime.Now) == 1)
                {
                    this.Dispatcher.Invoke(new Action(() => { border.Visibility = System.Windows.Visibility.Visible; }));
                }
            }
        }
        //继续刷新新闻资讯
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The counter is raised before the fetch, so the first click loads page 2.
            pageIndex++;
            InitUpdateInfo();
        }
        /// <summary>
        /// 添加新闻列表
        /// </summary>
        public void InitUpdateInfo()
        {
            // A null Data list adds nothing and leaves the earlier notes in place.
            var data = UpdateInfoServices.GetSignDataList(pageIndex.ToString(), clientName);
            if (data.Data != null)
            {
                foreach (UpdateInfoClass item in data.Data)
                {
                    System.Windows.Controls.TextBlock textBlock = new System.Windows.Controls.TextBlock();
                    textBlock.Margin = new System.Windows.Thickness(10, 0, 10, 0);
                    textBlock.TextWrapping = System.Windows.TextWrapping.Wrap;
                    textBlock.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#606060"));
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    textBlock.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#fff"));
                    textBlock.FontSize = 14;
                    textBlock.Text = item.Name;
                    System.Windows.Controls.TextBlock.SetLineHeight(textBlock, 35);
                    // Notes are only appended and never cleared, so the panel keeps every page
                    // loaded so far.
                    panelUpdateMessage.Children.Add(textBlock);
                }
            }
        }

        private void btnMenu1_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Button button = (System.Windows.Controls.Button)sender;
            if (button.Tag != null)
            {
                // Trim removes surrounding whitespace from the stored URL, which would otherwise
                // change how it parses as a URI.
                OpenLink(button.Tag.ToString().Trim());
            }
        }

        //仅以浏览器打开 http/https 链接
        private static void OpenLink(string url)
        {
            Uri uri;
            // Only absolute http or https addresses reach the browser; relative paths and other
            // schemes are dropped without any message.
            if (Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
        }

        private void panelPicOne_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Controls.Image img = (System.Windows.Controls.Image)sender;
            if (img.Tag != null)
            {
                // Unlike the menu handler, the Tag is passed untrimmed.
                OpenLink(img.Tag.ToString());
            }
        }

        /// <summary>
        /// 获取URL的详细信息
        /// </summary>
        /// <param name="URL">将要获取信息的URL</param>
        private DateTime GetInfo(string URL)
        {
            // Takes the text after the last dot and after the last slash; for "a/b/news.html"
            // these are "html" and "news.html".
            string htmlType = URL.Substring(URL.LastIndexOf(".") + 1, URL.Length - URL.LastIndexOf(".") - 1);
            string text = "类型：" + htmlType.ToUpper();
            string htmlName = URL.Substring(URL.LastIndexOf("/") + 1, URL.Length - URL.LastIndexOf("/") - 1);
            string text2 = text + "|名称：" + htmlName;
            // Only https addresses are requested. Any other URL returns DateTime.Now, and now plus
            // seven days is always later than now, so the marker shows.
            if (URL.ToLower().StartsWith("https://"))
            {
                System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(URL);
                httpWebRequest.MaximumAutomaticRedirections = 4;
                httpWebRequest.MaximumResponseHeadersLength = 4;
                httpWebRequest.Credentials = System.Net.CredentialCache.DefaultCredentials;
                System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
                long length = httpWebResponse.ContentLength;
                httpWebResponse.Close();
                // LastModified is read from the response headers, so the value is returned even
                // though the response is already closed.
                return httpWebResponse.LastModified;
            }
            return DateTime.Now;
        }

        //移动窗口
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, which is why it runs from
            // MouseLeftButtonDown.
            this.DragMove();
        }
    }
}
