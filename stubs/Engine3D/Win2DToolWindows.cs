// Stand-ins for the 3D view program's 2D plan tool windows (the wall-drawing bar, the point, box-selection and object
// toolbars of the plan view; not rebuilt here): small windows kept at an offset from the main window, showing what the
// 2D scene server reports, so the main window's code can run.
using LorriVo._2DModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace GarraVia
{
    /// <summary>A small owned window placed at an offset from the main window's corner</summary>
    public class Tool2DWindow : Window
    {
        public double Parent_X;
        public double Parent_Y;
        public double H_OffSet;
        public double V_OffSet;
        protected readonly WrapPanel panel = new WrapPanel() { MaxWidth = 360 };

        public Tool2DWindow()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            SizeToContent = SizeToContent.WidthAndHeight;
            Content = panel;
        }

        public void SetLoction(double x, double y)
        {
            Parent_X = x;
            Parent_Y = y;
            Left = x + H_OffSet;
            Top = y + V_OffSet;
        }

        public void HiddenThis()
        {
            Hide();
        }

        /// <summary>在平面坐标 (x, y) 处显示（按主窗口的缩放比例换算）</summary>
        protected void ShowAt(bool show, int x, int y, double xTransform, double yTransform)
        {
            if (!show)
            {
                Hide();
                return;
            }
            Left = Parent_X + x / (xTransform == 0 ? 1 : xTransform);
            Top = Parent_Y + y / (yTransform == 0 ? 1 : yTransform);
            Show();
        }
    }

    /// <summary>画墙工具条：墙厚、画墙基准（中轴、内墙）</summary>
    public class Win_Draw2D : Tool2DWindow
    {
        public Window mainWindow;
        public TextBox obj_qianghou = new TextBox() { Width = 50 };
        public RadioButton zhongzhou = new RadioButton() { Content = "中轴", GroupName = "Draw2DBase", IsChecked = true };
        public RadioButton neiqiang = new RadioButton() { Content = "内墙", GroupName = "Draw2DBase" };

        public Win_Draw2D()
        {
            panel.Children.Add(new TextBlock() { Text = "墙厚" });
            panel.Children.Add(obj_qianghou);
            panel.Children.Add(zhongzhou);
            panel.Children.Add(neiqiang);
        }
    }

    /// <summary>选点窗口：选中点的坐标和类型</summary>
    public class Win_SelectPoint2D : Tool2DWindow
    {
        private readonly TextBlock text = new TextBlock() { Margin = new Thickness(4) };
        private int pointType;

        public Win_SelectPoint2D()
        {
            panel.Children.Add(text);
        }

        public void SetPointType(int type)
        {
            pointType = type;
        }

        public void ShowThis(bool show, PointDetails_Model model, double xTransform, double yTransform)
        {
            if (model != null)
            {
                text.Text = "X " + model.X + "  Y " + model.Y + "  类型 " + (model.PointType != 0 ? model.PointType : pointType);
            }
            ShowAt(show, model == null ? 0 : (int)model.X, model == null ? 0 : (int)model.Y, xTransform, yTransform);
        }
    }

    /// <summary>框选工具条</summary>
    public class Win_KuangXuanToolBar : Tool2DWindow
    {
        public Win_KuangXuanToolBar()
        {
            panel.Children.Add(new TextBlock() { Text = "框选", Margin = new Thickness(4) });
        }

        public void ShowThis(bool show, int x, int y, double xTransform, double yTransform)
        {
            ShowAt(show, x, y, xTransform, yTransform);
        }
    }

    /// <summary>二维对象工具条：选中对象可用的操作</summary>
    public class Win_ToolBar2D : Tool2DWindow
    {
        public void ShowThis(bool show, int x, int y, double xTransform, double yTransform, List<ToolBar2DOpt_Enum> opts, string optName)
        {
            panel.Children.Clear();
            panel.Children.Add(new TextBlock() { Text = optName ?? "", Margin = new Thickness(4) });
            if (opts != null)
            {
                foreach (ToolBar2DOpt_Enum opt in opts)
                {
                    panel.Children.Add(new Button() { Content = opt.ToString(), Margin = new Thickness(2) });
                }
            }
            ShowAt(show, x, y, xTransform, yTransform);
        }
    }
}
