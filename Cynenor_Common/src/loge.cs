using System;
using System.IO;

namespace Cynenor_Common
{
    /// <summary>
    /// 日志：追加写入 log\yyyy-MM-dd.txt
    /// </summary>
    public class loge
    {
        private static readonly object locker = new object();

        public static void WriteLogs(string title, string content)
        {
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
                lock (locker)
                {
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".txt"),
                        DateTime.Now.ToString("HH:mm:ss") + " " + title + "：" + content + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
