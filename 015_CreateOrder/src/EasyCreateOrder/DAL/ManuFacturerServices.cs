/*
 * Looks up single values in U_ManuFacturer: the LoginName or Name for an id, and the id for a
 * LoginName. Each method escapes its argument into a quoted WHERE value, opens an
 * OperationContextScope carrying username and pwd headers from AppSetting, and returns the
 * service's scalar result as object, or null when anything throws. CustomerServices.Insert uses
 * SelectLoginNameById to prefix new customer codes, calling ToString on the result.
 */
using BrateLin.Helper;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace EasyCreateOrder.DAL
{
    public class ManuFacturerServices
    {
        /// <summary>
        /// 根据制造商ID查询明码
        /// </summary>
        /// <param name="id"></param>
        public static object SelectLoginNameById(String id)
        {
            try
            {
                // A null result makes CustomerServices.Insert return an empty string after its row
                // is already inserted.
                String SQLStr = "SELECT [LoginName] FROM [dbo].[U_ManuFacturer] WHERE ID = '" + SqlText.Escape(id) + "'";

                BrateLin.Cynenor_Data.Cynenor_DataClient _Client = new BrateLin.Cynenor_Data.Cynenor_DataClient();
                // The headers go only with calls made on this channel while the scope is open.
                using (new OperationContextScope(_Client.InnerChannel))
                {
                    MessageHeader messageHeader = MessageHeader.CreateHeader("username", AppSetting.WcfUrl, AppSetting.WcfUserName);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader);

                    //pwd
                    MessageHeader messageHeader1 = MessageHeader.CreateHeader("pwd", AppSetting.WcfUrl, AppSetting.WcfPwd);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader1);

                    return _Client.GetDataSetScalar(SQLStr);
                }
            }
            catch (Exception)
            {
                // Null covers both an unreachable service and any other exception.
                return null;
            }
        }
        /// <summary>
        /// 根据制造商ID查询名称
        /// </summary>
        /// <param name="id"></param>
        public static object SelectNameById(String id)
        {
            try
            {
                // Same lookup as SelectLoginNameById, but returns the Name column.
                String SQLStr = "SELECT [Name] FROM [dbo].[U_ManuFacturer] WHERE ID = '" + SqlText.Escape(id) + "'";

                BrateLin.Cynenor_Data.Cynenor_DataClient _Client = new BrateLin.Cynenor_Data.Cynenor_DataClient();
                using (new OperationContextScope(_Client.InnerChannel))
                {
                    MessageHeader messageHeader = MessageHeader.CreateHeader("username", AppSetting.WcfUrl, AppSetting.WcfUserName);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader);

                    //pwd
                    MessageHeader messageHeader1 = MessageHeader.CreateHeader("pwd", AppSetting.WcfUrl, AppSetting.WcfPwd);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader1);

                    return _Client.GetDataSetScalar(SQLStr);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 根据明码查询制造商ID
        /// </summary>
        /// <param name="LoginName"></param>
        public static object SelectIdByLoginName(String LoginName)
        {
            try
            {
                // The query has no ORDER BY, so if several rows share the LoginName, this SQL does
                // not fix which ID the scalar call returns.
                String SQLStr = "SELECT [ID] FROM [dbo].[U_ManuFacturer] WHERE LoginName = '" + SqlText.Escape(LoginName) + "'";

                BrateLin.Cynenor_Data.Cynenor_DataClient _Client = new BrateLin.Cynenor_Data.Cynenor_DataClient();
                using (new OperationContextScope(_Client.InnerChannel))
                {
                    MessageHeader messageHeader = MessageHeader.CreateHeader("username", AppSetting.WcfUrl, AppSetting.WcfUserName);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader);

                    //pwd
                    MessageHeader messageHeader1 = MessageHeader.CreateHeader("pwd", AppSetting.WcfUrl, AppSetting.WcfPwd);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader1);

                    return _Client.GetDataSetScalar(SQLStr);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

}
