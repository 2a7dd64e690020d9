/*
 * Builds a borderless, topmost modal box entirely in code. It shows a bold heading taken from the
 * BoxType, the message (red for Error), and OK, plus Cancel for Ask. Callers read ShowDialog's
 * result.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace quarovia.Popup
{
    /// <summary>
    /// 消息框类型
    /// </summary>
    public enum BoxType
    {
        Error,
        Info,
        Warrning,
        Ask
    }

    /// <summary>
    /// 程序的消息框：提示文字与“确定”（Ask 另有“取消”）；确定时 DialogResult 为 true
    /// </summary>
    public class CXMessageBox : Window
    {
        public CXMessageBox(BoxType type, string message)
        {
            Width = 360;
            SizeToContent = SizeToContent.Height;
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Topmost = true;
            // Info, and any value not listed here, gets the heading "提示".
            Title = type == BoxType.Error ? "错误" : type == BoxType.Warrning ? "警告" : type == BoxType.Ask ? "询问" : "提示";
            // With no title bar, pressing anywhere on the window and dragging moves it.
            MouseLeftButtonDown += (s, e) => DragMove();

            StackPanel panel = new StackPanel() { Margin = new Thickness(16) };
            panel.Children.Add(new TextBlock() { Text = Title, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 0, 0, 8) });
            panel.Children.Add(new TextBlock()
            {
                Text = message,
                TextWrapping = TextWrapping.Wrap,
                Foreground = type == BoxType.Error ? Brushes.Red : Brushes.Black,
                Margin = new Thickness(0, 0, 0, 12)
            });
            StackPanel buttons = new StackPanel() { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            // IsDefault lets Enter act as OK.
            Button ok = new Button() { Content = "确定", Width = 70, Margin = new Thickness(4), IsDefault = true };
            // Setting DialogResult on a window opened with ShowDialog also closes it.
            ok.Click += (s, e) => DialogResult = true;
            buttons.Children.Add(ok);
            if (type == BoxType.Ask)
            {
                // IsCancel makes this button, and the Esc key, close the box with a false result
                // without needing a click handler.
                Button cancel = new Button() { Content = "取消", Width = 70, Margin = new Thickness(4), IsCancel = true };
                buttons.Children.Add(cancel);
            }
            panel.Children.Add(buttons);
            Content = panel;
        }
    }
}
