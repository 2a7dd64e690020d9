using System.Windows;
using System.Windows.Controls;

namespace quarovia.MainMenuInfo
{
    /// <summary>
    /// 等待框: the small wait window shown while the main window starts; the main window closes it when it is ready.
    /// </summary>
    public class WaittingForm : Window
    {
        public WaittingForm()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            SizeToContent = SizeToContent.WidthAndHeight;
            ShowInTaskbar = false;
            Topmost = true;
            Content = new TextBlock() { Text = "正在启动，请稍候...", Margin = new Thickness(30, 20, 30, 20) };
        }
    }
}
