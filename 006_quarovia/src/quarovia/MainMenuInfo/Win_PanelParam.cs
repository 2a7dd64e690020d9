using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;

namespace quarovia.MainMenuInfo
{
    /// <summary>
    /// 参数面板: a floating window titled after the function (全局设置, 部件编辑, 组件编辑 ...) whose body is a WinForms panel;
    /// the 3D view docks that function's panel into it by the panel's window handle (GetIntptr). Btn_IsHidden: the close
    /// button only hides the window, which keeps its handle for the next opening.
    /// </summary>
    public class Win_PanelParam : Window
    {
        private readonly System.Windows.Forms.Panel hostPanel = new System.Windows.Forms.Panel();
        private readonly bool btnIsHidden;

        /// <summary>面板是否在显示</summary>
        public bool ShowState { get; private set; }

        public Win_PanelParam(string title, bool Btn_IsHidden)
        {
            Title = title;
            btnIsHidden = Btn_IsHidden;
            Width = 300;
            Height = 600;
            ShowInTaskbar = false;
            ResizeMode = ResizeMode.NoResize;
            WindowsFormsHost host = new WindowsFormsHost() { Child = hostPanel };
            Content = host;
            Closing += (s, e) =>
            {
                if (btnIsHidden)
                {
                    e.Cancel = true;
                    ThisHidden();
                }
            };
        }

        /// <summary>3D 视图嵌入面板用的窗口句柄</summary>
        public IntPtr GetIntptr()
        {
            return hostPanel.Handle;
        }

        public void ThisShow()
        {
            Show();
            ShowState = true;
        }

        public void ThisHidden()
        {
            Hide();
            ShowState = false;
        }
    }
}
