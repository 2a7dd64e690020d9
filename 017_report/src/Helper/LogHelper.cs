using System;
using log4net;

// log4net reads its settings from the program's config file (App.config, section log4net).
[assembly: log4net.Config.XmlConfigurator(Watch = true)]

namespace report.Helper
{
    /// <summary>
    /// 日志记录
    /// </summary>
    public class LogHelper
    {
        public static void WriteLog(Type t, string msg)
        {
            //log4net日志记录
            ILog logger = LogManager.GetLogger(t);
            logger.Error(msg);
        }
    }
}
