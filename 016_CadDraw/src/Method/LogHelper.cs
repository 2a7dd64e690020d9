/*
 * Logs errors through log4net under the logger for the given type, either as an exception with its
 * stack trace or as plain text.
 */
using System;
using log4net;

namespace CadDraw.Method
{
    public class LogHelper
    {
        public static void WriteLog(Type t, Exception e)
        {
            ILog log = LogManager.GetLogger(t);
            log.Error("Error", e);
        }
        public static void WriteLog(Type t, string msg)
        {
            ILog log = LogManager.GetLogger(t);
            log.Error(msg);
        }
    }
}
