using quarovia.ChildForm;
using System.Windows;
using System.Windows.Controls;

namespace quarovia
{
    /// <summary>
    /// The details panel of the selected 3D object, kept at a corner of the main window: ShowWin fills it from the 3D
    /// view's object information; 应用 hands the boxes to the main window (onbtnupdate), which sends what changed.
    /// </summary>
    public class Win_ShowSaveDetails : ChildWindowBase
    {
        public delegate void btnupdate();
        public event btnupdate onbtnupdate;

        /// <summary>主窗口（主窗口赋值）</summary>
        public Window mainWindow;
        /// <summary>当前对象的信息</summary>
        public string Info = "";

        private readonly DetailBoxes boxes = new DetailBoxes();
        public TextBox pwidth { get { return boxes.pwidth; } }
        public TextBox pheight { get { return boxes.pheight; } }
        public TextBox pdepth { get { return boxes.pdepth; } }
        public TextBox pX { get { return boxes.pX; } }
        public TextBox pY { get { return boxes.pY; } }
        public TextBox posZ { get { return boxes.pZ; } }
        public TextBox pXZ { get { return boxes.pXZ; } }
        public TextBox pYZ { get { return boxes.pYZ; } }
        public TextBox pZZ { get { return boxes.pZZ; } }

        public Win_ShowSaveDetails()
        {
            Width = 170;
            SizeToContent = SizeToContent.Height;
            StackPanel panel = new StackPanel();
            panel.Children.Add(boxes.Build());
            Button apply = new Button() { Content = "应用", Margin = new Thickness(6) };
            apply.Click += (s, e) => onbtnupdate?.Invoke();
            panel.Children.Add(apply);
            Content = panel;
        }

        /// <summary>显示对象 info 的详情（info 为空时隐藏）</summary>
        public void ShowWin(string info)
        {
            Info = info ?? "";
            if (Info == "")
            {
                Hide();
                return;
            }
            boxes.Fill(Info);
            Show();
        }
    }
}
