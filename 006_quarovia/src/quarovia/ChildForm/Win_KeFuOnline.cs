using BRIRIVIK.Helper;
using quarovia.ChildForm;
using System;
using System.Windows;
using System.Windows.Controls;

namespace quarovia.ChildForm
{
    /// <summary>
    /// 在线客服: the customer-service page (the decoration site's kefu page) in WPF's own WebBrowser, shown and hidden
    /// from the main window's helper button.
    /// </summary>
    public class Win_KeFuOnline : ChildWindowBase
    {
        private readonly WebBrowser browser = new WebBrowser();

        public bool IsShow { get; private set; }

        public Win_KeFuOnline()
        {
            Width = 360;
            Height = 480;
            Content = browser;
        }

        public void ThisShow()
        {
            Uri uri;
            if (browser.Source == null && Uri.TryCreate(WebSetting.DecorationWeb + "kefu", UriKind.Absolute, out uri))
                browser.Source = uri;
            Show();
            IsShow = true;
        }

        public void ThisHidden()
        {
            Hide();
            IsShow = false;
        }
    }
}
