using report.Helper;
using report.Component;
using System;
using System.Windows;

namespace report
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public App()
        {
            // Runs in the constructor, so these checks and any message box come before the login
            // window named by StartupUri is loaded.
            Init();
        }

        // Set by Init when both start checks pass; otherwise OnStartup ends the program.
        private bool canStart;

        /// <summary>
        /// Reads the arguments the design program passes (token sign [type price]) into AppSetting,
        /// then opens the login window, or ends the program when a start check failed.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            if (e.Args.Length > 0) AppSetting.Token = e.Args[0];
            if (e.Args.Length > 1) AppSetting.Sign = e.Args[1];
            if (e.Args.Length > 2) AppSetting.Type = e.Args[2];
            if (e.Args.Length > 3) AppSetting.Price = e.Args[3];
            if (!canStart)
            {
                StartupUri = null;
                Shutdown();
                return;
            }
            base.OnStartup(e);
        }

        //获取对象  并  判断是否可以启动
        private void Init()
        {
            try
            {
                //启动防止多个窗口运行
                //执行检查
                if (Helper.OneInstance.IsFirst("report.exe"))
                {
                    //检查与服务器通信状态
                    int checkResult = NetCheckHelper.CheckServeStatus();
                    //当状态正常时才先显示窗体
                    if (checkResult == 1)
                    {
                        canStart = true;
                    }
                    else
                    {
                        // A result of 1 means the server is reachable, 0 means no network, and
                        // every other value is reported as an unstable network.
                        if (checkResult == 0)
                        {
                            CXMessageBox messageBox = new CXMessageBox(BoxType.Error,
                                                                       "无网络连接！");
                            // ShowDialog blocks until the user closes the box.
                            messageBox.ShowDialog();
                            return;
                        }
                        else
                        {
                            CXMessageBox messageBox = new CXMessageBox(BoxType.Error,
                                                                       "网络不稳定！");
                            messageBox.ShowDialog();
                            return;
                        }
                    }
                }
                else
                {
                    CXMessageBox messageBox =
                        new CXMessageBox(BoxType.Error, "程序已经启动！");
                    messageBox.ShowDialog();
                    return;
                }
            }
            catch (Exception ex)
            {
                // The exception is only written to the log, not rethrown.
                LogHelper.WriteLog(typeof(App), "程序启动的入口处异常！\n" + ex);
            }

        }
    }
}
