using System.Windows;
using System.Windows.Controls;

namespace quarovia.ChildForm
{
    /// <summary>
    /// The button strip beside the product-library panel (户型, 定制, 软装, 收藏): a button opens the panel at its part.
    /// Built with the main window and the panel (it calls both).
    /// </summary>
    public class Win_RightMenu_Right : ChildWindowBase
    {
        public Button btnHuXing = new Button() { Name = "btnHuXing", Content = "户型", Margin = new Thickness(2) };
        public Button btnDingZhi = new Button() { Name = "btnDingZhi", Content = "定制", Margin = new Thickness(2) };
        public Button btnRuanZhuang = new Button() { Name = "btnRuanZhuangm", Content = "软装", Margin = new Thickness(2) };
        public Button btnShouCang = new Button() { Name = "btnShouCang", Content = "收藏", Margin = new Thickness(2) };

        private MainWindow mainWindow;
        private Win_RightMenu rightMenu;

        public Win_RightMenu_Right()
        {
            Width = 50;
            SizeToContent = SizeToContent.Height;
            StackPanel panel = new StackPanel();
            foreach (Button button in new[] { btnHuXing, btnDingZhi, btnRuanZhuang, btnShouCang })
            {
                button.Click += (s, e) => OpenPanel(((Button)s).Name);
                panel.Children.Add(button);
            }
            Content = panel;
        }

        /// <summary>主窗口和右侧产品库面板</summary>
        public void SetMainAndRight(MainWindow main, Win_RightMenu right)
        {
            mainWindow = main;
            rightMenu = right;
        }

        private void OpenPanel(string name)
        {
            if (rightMenu == null)
                return;
            mainWindow?.HiddenAllPop();
            rightMenu.New_Set_RightShowFunction(name);
            if (!rightMenu.IsVisible)
                rightMenu.Show();
        }

        /// <summary>
        /// 2D or 3D was switched to: the button of that mode (btnName) is the current one; when the switch came from the
        /// 2D/3D bar (isCutFunction), the panel opens at it.
        /// </summary>
        public void SetShowFunction(bool is2D, string btnName, bool isCutFunction)
        {
            btnHuXing.FontWeight = is2D ? FontWeights.Bold : FontWeights.Normal;
            btnDingZhi.FontWeight = is2D ? FontWeights.Normal : FontWeights.Bold;
            if (isCutFunction)
                OpenPanel(btnName);
        }
    }
}
