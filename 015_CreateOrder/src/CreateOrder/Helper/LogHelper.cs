/*
 * Both overloads log at log4net's Error level through a logger named for the given type, one
 * attaching the exception and one with a plain message.
 */
using System;
using System.Runtime.CompilerServices;
using BrateLin.Helper;

namespace CreateOrder.Helper
{
    public class LogHelper
    {
        public static void WriteLog(Type t, Exception e)
        {
            //log4net日志记录
            log4net.ILog logger = log4net.LogManager.GetLogger(t);
            logger.Error("Error", e);
        }
        
        public static void WriteLog(Type t, string msg)
        {
            //log4net日志记录
            log4net.ILog logger = log4net.LogManager.GetLogger(t);
            logger.Error(msg);
        }
    }
}
