using System;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace report.Helper
{
    /// <summary>
    /// 检查与服务器的通信状态
    /// </summary>
    public class NetCheckHelper
    {
        /// <summary>
        /// 连接等待时间（毫秒）
        /// </summary>
        public static int TimeOut = 3000;

        /// <summary>
        /// Tries a TCP connection to the configured report server (AppSetting.ReportDataServerAddress).
        /// 1: reachable; 0: no connection (refused, unknown host, no network); 2: no answer within TimeOut (unstable).
        /// </summary>
        public static int CheckServeStatus()
        {
            Uri uri = new Uri(AppSetting.ReportDataServerAddress);
            using (TcpClient client = new TcpClient())
            {
                try
                {
                    Task connect = client.ConnectAsync(uri.Host, uri.Port);
                    if (!connect.Wait(TimeOut))
                        return 2;
                    return client.Connected ? 1 : 0;
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(typeof(NetCheckHelper), "服务器连接失败！" + ex.Message);
                    return 0;
                }
            }
        }
    }
}
