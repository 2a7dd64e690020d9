using quarovia.ChildForm;
using System.Windows;
using System.Windows.Controls;

namespace quarovia.ChildForm
{
    /// <summary>
    /// A progress window of the main window: loading the 3D view (ShowThis, SetJinDu, HiddenThis with a percentage and
    /// a caption) and downloading the scene's models (SetAllCount, then one SetDownCount per finished model).
    /// </summary>
    public class Win_Progress : ChildWindowBase
    {
        private readonly ProgressBar bar = new ProgressBar() { Width = 300, Height = 14, Maximum = 100 };
        private readonly TextBlock caption = new TextBlock() { Margin = new Thickness(0, 0, 0, 4) };
        private int allCount;
        private int downCount;

        public Win_Progress()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            StackPanel panel = new StackPanel() { Margin = new Thickness(8) };
            panel.Children.Add(caption);
            panel.Children.Add(bar);
            Content = panel;
        }

        public void ShowThis(int count, string biaoTi)
        {
            SetJinDu(count, biaoTi);
            Show();
        }

        /// <summary>进度（0-100）和说明</summary>
        public void SetJinDu(int count, string biaoTi)
        {
            bar.Maximum = 100;
            bar.Value = count;
            caption.Text = biaoTi ?? "";
        }

        public void HiddenThis(int count, string biaoTi)
        {
            SetJinDu(count, biaoTi);
            Hide();
        }

        /// <summary>要下载的模型数；为 0 时不显示</summary>
        public void SetAllCount(int count, string biaoTi)
        {
            allCount = count;
            downCount = 0;
            bar.Maximum = count > 0 ? count : 1;
            bar.Value = 0;
            caption.Text = biaoTi ?? "";
            if (count > 0) Show(); else Hide();
        }

        /// <summary>又下载完 count 个；全部完成时隐藏</summary>
        public void SetDownCount(int count)
        {
            downCount += count;
            bar.Value = downCount;
            if (downCount >= allCount)
                Hide();
        }
    }
}
