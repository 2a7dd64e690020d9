/*
 * Wraps single calls to the report data SOAP service, creating a fresh client for each call. Each
 * method closes the client after a successful call and aborts it when anything throws. Instead of
 * rethrowing, it then returns a fixed fallback, and only the document call logs the error.
 */
using CreateOrder.Helper;
using BrateLin.ReportDataServer;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CreateOrder.OrderReportPart
{
    public class WebResponseHelper
    {
        /// <summary>
        /// Returns the service reply, or "" on failure, which OrderReport treats as a failed
        /// request.
        /// </summary>
        public static string ProcessingAllDocument(string UserId, string SerialCode, string fileName,string xmlText)
        {
            ReportDataServerSoapClient serverClient = null;
            try
            {
                serverClient = new BrateLin.ReportDataServer.ReportDataServerSoapClient();
                string errorMsg = serverClient.ProcessingAllDocument(UserId, SerialCode, fileName, xmlText);
                serverClient.Close();
                return errorMsg;
            }
            catch (Exception e)
            {
                // Abort rather than Close, since closing a faulted channel can itself throw.
                if (serverClient != null)
                    serverClient.Abort();
                LogHelper.WriteLog(typeof(WebResponseHelper), e.Message + "\n" + e.StackTrace + "\n" + e.Source+"\n"+e.ToString());
            }
            return "";
        }

        /// <summary>
        /// Returns the login reply unchanged, or "0" when the call fails.
        /// </summary>
        public static string validationLogionDistributorUser(string userName, string passWord)
        {
            ReportDataServerSoapClient serverClient = null;
            try
            {
                serverClient = new BrateLin.ReportDataServer.ReportDataServerSoapClient();
                string retVal = serverClient.UserLogin(userName, passWord);
                serverClient.Close();
                return retVal;
            }
            catch (Exception e)
            {
                if (serverClient != null)
                    serverClient.Abort();
            }
            return "0";
        }

        /// <summary>
        /// Returns the user's state reply, or "" when the call fails.
        /// </summary>
        public static string getLogionDistributorUserState(string userName)
        {
            ReportDataServerSoapClient serverClient = null;
            try
            {
                serverClient = new BrateLin.ReportDataServer.ReportDataServerSoapClient();
                string retVal = serverClient.UserState(userName);
                serverClient.Close();
                return retVal;
            }
            catch (Exception e)
            {
                if (serverClient != null)
                    serverClient.Abort();
            }
            return "";
        }

        /// <summary>
        /// Any reply other than "0" counts as valid; a failed call returns false.
        /// </summary>
        public static bool validateLogionDistributorUserDate(string userName,string date)
        {
            ReportDataServerSoapClient serverClient = null;
            try
            {
                serverClient = new BrateLin.ReportDataServer.ReportDataServerSoapClient();
                string retVal = serverClient.UserDate(userName,date);
                serverClient.Close();
                if (retVal != "0")
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                if (serverClient != null)
                    serverClient.Abort();
            }
            return false;
        }

        public static string GetDisSoftwaveToDisId(string serialCode)
        {
            ReportDataServerSoapClient serverClient = null;
            try
            {
                serverClient = new ReportDataServerSoapClient();
                string disId =serverClient.GetDisSoftwaveToDisId(serialCode);
                // A null or empty id is retried once on the same client, and a second empty reply
                // is returned as it is.
                if (string.IsNullOrEmpty(disId))
                {
                    disId= serverClient.GetDisSoftwaveToDisId(serialCode);
                }
                serverClient.Close();
                return disId;
            }
            catch (Exception e)
            {
                if (serverClient != null)
                    serverClient.Abort();
            }
            return "";
        }

        public static ArrayList GetDisStaffInfoName(string disName,string staffType)
        {
            ArrayList array=new ArrayList();
            ReportDataServerSoapClient serverClient = null;
            try {
                serverClient = new ReportDataServerSoapClient();
                string staffInfoName = serverClient.GetDisStaffInfoName(disName, staffType);
                serverClient.Close();
                // Names arrive joined by '|'. For example, "x||y|" gives x and y, because empty
                // entries are dropped. A failure returns an empty list.
                string[] names =staffInfoName.Split(new char[1] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                array.AddRange(names);
                return array;
            }
            catch (Exception e)
            {
                if (serverClient != null)
                    serverClient.Abort();
            }
            return array;
        }
    }
}
