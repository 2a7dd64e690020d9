using Microsoft.Win32;
using quarovia.ChildForm;
using System.Windows;
using System.Windows.Controls;

namespace quarovia
{
    /// <summary>
    /// The window that inserts a background (tracing) image in the plan: the chosen picture's path goes to the main
    /// window through OnGetInserImgPath.
    /// </summary>
    public class Win_InsertImg : ChildWindowBase
    {
        public delegate void GetInserImgPath(string savepath);
        public event GetInserImgPath OnGetInserImgPath;

        public Win_InsertImg()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            Button choose = new Button() { Content = "导入临摹图", Margin = new Thickness(4) };
            choose.Click += (s, e) =>
            {
                OpenFileDialog dialog = new OpenFileDialog() { Filter = "图片|*.jpg;*.jpeg;*.png;*.bmp" };
                if (dialog.ShowDialog() == true)
                {
                    Hide();
                    OnGetInserImgPath?.Invoke(dialog.FileName);
                }
            };
            Content = choose;
        }
    }
}
