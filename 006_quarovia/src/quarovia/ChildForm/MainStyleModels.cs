using LorriVo;
using System.Windows;

namespace quarovia.ChildForm
{
    /// <summary>
    /// 界面颜色风格：黑色（深色，3D 视图风格 0）或白色（浅色，风格 1）
    /// </summary>
    public enum StyleType
    {
        黑色,
        白色
    }

    /// <summary>
    /// 主窗口的位置和大小（子窗口按它摆放）
    /// </summary>
    public class MainWindowSize
    {
        public double Left;
        public double Top;
        public double Width;
        public double Height;

        public MainWindowSize(double left, double top, double width, double height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }
    }

    /// <summary>
    /// 主窗口布局的绑定数据：主栅格左侧栏宽和小按钮栏宽（面板停靠侧改变时调整）
    /// </summary>
    public class Win_MainWindow_Model : BaseModel
    {
        private GridLength win_MainGrid_Width = new GridLength(42);
        public GridLength Win_MainGrid_Width
        {
            get { return win_MainGrid_Width; }
            set { win_MainGrid_Width = value; OnPropertyChanged("Win_MainGrid_Width"); }
        }

        private GridLength win_MainGrid_LittleBtn_Width = new GridLength(50);
        public GridLength Win_MainGrid_LittleBtn_Width
        {
            get { return win_MainGrid_LittleBtn_Width; }
            set { win_MainGrid_LittleBtn_Width = value; OnPropertyChanged("Win_MainGrid_LittleBtn_Width"); }
        }
    }
}
