// Stand-in for the 3D view program's 2D/3D switch bar (Win_Cut2DAnd3D, not rebuilt here): three radio buttons
// (2D, 3D, bird's-eye 3D) the main window hooks, in a small window kept at an offset from the main window.
using System.Windows;
using System.Windows.Controls;

namespace GarraVia
{
    public class Win_Cut2DAnd3D : Window
    {
        public RadioButton ComeTo2D = new RadioButton() { Content = "2D", GroupName = "Cut2DAnd3D", Margin = new Thickness(4) };
        public RadioButton ComeTo3D = new RadioButton() { Content = "3D", GroupName = "Cut2DAnd3D", Margin = new Thickness(4) };
        public RadioButton ComeToNk3D = new RadioButton() { Content = "鸟瞰", GroupName = "Cut2DAnd3D", Margin = new Thickness(4) };
        /// <summary>相对主窗口的偏移</summary>
        public double H_OffSet = 0;
        public double V_OffSet = 0;

        public Win_Cut2DAnd3D()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            SizeToContent = SizeToContent.WidthAndHeight;
            StackPanel panel = new StackPanel() { Orientation = Orientation.Horizontal };
            panel.Children.Add(ComeTo2D);
            panel.Children.Add(ComeTo3D);
            panel.Children.Add(ComeToNk3D);
            Content = panel;
        }

        /// <summary>x, y: the main window's position</summary>
        public void SetLoction(double x, double y)
        {
            Left = x + H_OffSet;
            Top = y + V_OffSet;
        }
    }
}
