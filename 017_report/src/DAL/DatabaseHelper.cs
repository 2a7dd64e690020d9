/*
 * Wraps calls to the report data service and two local conversions used by the report code. Each
 * service method builds a new ReportDataServerSoapClient, makes its calls, closes the client and
 * returns the reply. On any exception it aborts the client if one was created, logs the message
 * and stack trace through LogHelper, and returns a fallback value instead of throwing. No client
 * or other state is kept between calls, so the methods can be called in any order. orderSpecSize
 * and TranslateDate make no service calls: one reorders three sizes and the other parses a compact
 * date string.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlClient;
using report.ReportDataServer;
using DataModel.DataModel;
using report.DataModel;
using report.Helper;
using SpecDataModel = report.DataModel.SpecDataModel;

namespace report.DAL
{
    /// <summary>
    /// Has only static members and is abstract, so its methods are called on the type and never on
    /// an instance.
    /// </summary>
    abstract class DatabaseHelper
    {

        /// <summary>
        /// 验证登录经销商的用户名和密码是否匹配
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="passWord"></param>
        /// <returns></returns>
        public static string validationLogionDistributorUser(string userName, string passWord)
        {
            // Declared outside the try so the catch can Abort a client created before the failure;
            // it stays null if the constructor itself throws.
            ReportDataServerSoapClient client = null;
            try
            {
                client = new ReportDataServerSoapClient();
                var tempData = client.UserLogin(userName, passWord);
                client.Close();
                return tempData;

            }
            catch (Exception ex)
            {
                if (client != null) client.Abort();
                LogHelper.WriteLog(typeof(DatabaseHelper), ex.Message + "\n" + ex.StackTrace);
                // Any failure returns "0". If only Close fails, the reply already received is
                // dropped and "0" is returned as well.
                return "0";
            }
        }

        /// <summary>
        /// 返回用户的状态:待审批、可用、已过期
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public static string getLogionDistributorUserState(string userName)
        {
            ReportDataServerSoapClient client = null;
            try
            {
                client = new ReportDataServerSoapClient();
                var tempState = client.UserState(userName);
                client.Close();
                return tempState;
            }
            catch (Exception ex)
            {
                if (client != null) client.Abort();
                LogHelper.WriteLog(typeof(DatabaseHelper), ex.Message + "\n" + ex.StackTrace);
                // Any failure, including one in Close after a reply arrived, returns an empty
                // string.
                return "";
            }
        }

        /// <summary>
        /// 验证当天的时间是否在用户的服务期限内
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool validateLogionDistributorUserDate(string userName, string date)
        {
            ReportDataServerSoapClient client = null;
            try
            {
                client = new ReportDataServerSoapClient();
                var tempDate = client.UserDate(userName, date);
                client.Close();
                // Only a reply of exactly "0" counts as outside the term; any other reply counts
                // as inside, and failures give false.
                if (tempDate != "0")
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                if (client != null) client.Abort();
                LogHelper.WriteLog(typeof(DatabaseHelper), ex.Message + "\n" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// 根据软件序列号查询出这个序列号对应的经销商名称
        /// </summary>
        /// <param name="serialCode"></param>
        /// <returns></returns>
        public static string GetDisSoftwaveToDisId(string serialCode)
        {
            ReportDataServerSoapClient client = null;
            try
            {
                client = new ReportDataServerSoapClient();
                var tempId = client.GetDisSoftwaveToDisId(serialCode);
                // If the first reply is null or empty, the same call is made once more on the same
                // client, and that second reply is returned whatever it is.
                if (string.IsNullOrEmpty(tempId))
                {
                    tempId = client.GetDisSoftwaveToDisId(serialCode);
                }
                client.Close();
                return tempId;
            }
            catch (Exception ex)
            {
                if (client != null) client.Abort();
                LogHelper.WriteLog(typeof(DatabaseHelper), ex.Message + "\n" + ex.StackTrace);
                return "";
            }
        }

        /// <summary>
        /// 根据软件序列号获取经销商的详细信息
        /// </summary>
        /// <param name="serialCode"></param>
        /// <returns></returns>
        public static DistributorInfo GetDistributorInfo(string serialCode)
        {
            // Created before the call, so a failure in the constructor or the service call returns
            // this empty instance rather than null; if only Close fails, info already holds the
            // reply and that is returned.
            DistributorInfo info = new DistributorInfo();
            ReportDataServerSoapClient client = null;
            try
            {
                client = new ReportDataServerSoapClient();

                info = client.GetDistributorInfo(serialCode);

                client.Close();

                return info;
            }
            catch (Exception ex)
            {
                if (client != null) client.Abort();
                LogHelper.WriteLog(typeof(DatabaseHelper), ex.Message + "\n" + ex.StackTrace);
                return info;
            }

        }

        /// <summary>
        /// 获取经销商下的设计师等全部名称
        /// </summary>
        /// <param name="disName"></param>
        /// <param name="staffType"></param>
        /// <returns></returns>
        public static ArrayList GetDisStaffInfoName(string disName, string staffType)
        {
            ArrayList arrList = new ArrayList();
            ReportDataServerSoapClient client = null;
            try
            {
                client = new ReportDataServerSoapClient();
                var temp = client.GetDisStaffInfoName(disName, staffType);
                client.Close();
                // The reply is one '|'-separated string and empty pieces are dropped, so "a||b|"
                // gives two entries, a and b. A null reply makes Split throw, and the catch
                // returns the still-empty list.
                string[] disStaff = temp.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                arrList.AddRange(disStaff);
                return arrList;
            }
            catch (Exception ex)
            {
                if (client != null) client.Abort();
                LogHelper.WriteLog(typeof(DatabaseHelper), ex.Message + "\n" + ex.StackTrace);
                return arrList;
            }
        }

        /// <summary>
        /// 计算整个橱柜的报价
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="SerialCode"></param>
        /// <param name="fileName"></param>
        /// <param name="xmlText"></param>
        /// <returns></returns>
        public static string calWholeWardrobeOffer(string userName, string SerialCode, string fileName, string xmlText)
        {
            ReportDataServerSoapClient client = null;
            try
            {
                client = new ReportDataServerSoapClient();
                // The whole XML text goes to the service in one call, and its reply string is
                // returned unchanged.
                string strProductsOffers = client.ProcessingAllDocument(userName, SerialCode, fileName, xmlText);
                client.Close();
                return strProductsOffers;
            }
            catch (Exception ex)
            {
                if (client != null) client.Abort();
                // This log also records the exception source and its full ToString text.
                LogHelper.WriteLog(typeof(DatabaseHelper), ex.Message + "\n" + ex.StackTrace + "\n" + ex.Source + "\n" + ex.ToString());
            }
            // Reached only after the catch has run, so any failure returns an empty string.
            return "";
        }

        /// <summary>
        /// 根据柜体的长宽高排序，最后返回的值分别以长、高、进深来排序
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        public static SpecDataModel orderSpecSize(string width, string height, string depth)
        {
            // Convert.ToSingle parses with the current culture. A null string gives 0, and
            // non-numeric text throws FormatException, which is not caught here.
            float nWidth = Convert.ToSingle(width);
            float nHeight = Convert.ToSingle(height);
            float nDepth = Convert.ToSingle(depth);
            List<float> testList = new List<float>();
            testList.Add(nWidth);
            testList.Add(nHeight);
            testList.Add(nDepth);
            // Sorts ascending, then passes the largest, middle and smallest values as width,
            // height and depth. For "600", "2000" and "350" the list becomes 350, 600, 2000, so
            // the result has Width 2000, Height 600 and Depth 350.
            testList.Sort();
            SpecDataModel sdm = new SpecDataModel(testList[2], testList[1], testList[0]);
            return sdm;
        }

        /// <summary>
        /// 将日的数据类型为'yyyymmdd' 转换为'yyyy-mm-dd'
        /// </summary>
        public static DateTime TranslateDate(string date)
        {
            try
            {
                // Characters 0-3 are the year, 4-5 the month and 6-7 the day; anything after the
                // eighth character is ignored.
                string year = date.Substring(0, 4);
                string month = date.Substring(4, 2);
                string day = date.Substring(6, 2);
                int int_year = int.Parse(year);
                int int_month = int.Parse(month);
                int int_day = int.Parse(day);

                // The result is a DateTime, not a formatted string. A month of 13, or a day past
                // the end of its month, throws here.
                DateTime tempDate = new DateTime(int_year, int_month, int_day);
                return tempDate;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(DatabaseHelper), ex.Message + "\n" + ex.StackTrace);
                // Any failure, including a null string or one shorter than eight characters, is
                // logged and returns default(DateTime), its minimum value.
                return new DateTime();
            }
        }
    }
}
