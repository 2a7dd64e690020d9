using System.Windows.Controls;

namespace quarovia
{
    /// <summary>
    /// The panel's web page view: WPF's own WebBrowser (MyIE) as the control's content.
    /// </summary>
    public class UC_Browser : UserControl
    {
        public WebBrowser MyIE = new WebBrowser();

        public UC_Browser()
        {
            Content = MyIE;
        }
    }
}
