using System;
using System.Collections.Generic;
using LorriVo;

namespace quarovia.ChildForm
{
    /// <summary>
    /// 面板停靠的一侧
    /// </summary>
    public enum LocalType
    {
        左,
        右
    }

    /// <summary>
    /// 各子窗口共用的界面数据（绑定用）
    /// </summary>
    public class Win_Common_Model : BaseModel
    {
        private double allSmall_LittleBtn_Ang;
        /// <summary>收起/展开小按钮上箭头的角度</summary>
        public double AllSmall_LittleBtn_Ang
        {
            get { return allSmall_LittleBtn_Ang; }
            set { allSmall_LittleBtn_Ang = value; OnPropertyChanged("AllSmall_LittleBtn_Ang"); }
        }
    }

    /// <summary>
    /// 程序的界面样式（App._MainStyle）：面板停靠在哪一侧，及各窗口共用的绑定数据。停靠侧改变时通知登记的窗口。
    /// </summary>
    public class MainStyle
    {
        public Win_Common_Model _win_common_model = new Win_Common_Model();

        private List<Action<LocalType>> changeFuncs = new List<Action<LocalType>>();

        private LocalType loc_Type = LocalType.左;
        /// <summary>面板停靠侧；改变时依次调用 AddChangeFunc 登记的方法</summary>
        public LocalType Loc_Type
        {
            get { return loc_Type; }
            set
            {
                loc_Type = value;
                foreach (Action<LocalType> func in changeFuncs)
                {
                    func(value);
                }
            }
        }

        /// <summary>登记停靠侧改变时要调用的方法</summary>
        public void AddChangeFunc(Action<LocalType> func)
        {
            changeFuncs.Add(func);
        }

        // 006 quarovia's main window and product-library panel
        /// <summary>颜色风格</summary>
        public StyleType style_type = StyleType.黑色;
        /// <summary>主窗口的位置和大小（主窗口改变大小时更新）</summary>
        public MainWindowSize _mainwindSize = new MainWindowSize(0, 0, 1280, 768);
        /// <summary>主窗口布局的绑定数据</summary>
        public Win_MainWindow_Model _mainwindow_Model = new Win_MainWindow_Model();
    }
}
