/*
 * Loads a dealer user joined with its dealer into a User model, either by user id or by dealer
 * number, login name and password limited to AppSetting.MId. Both overloads send the SQL through
 * the data service client with username and pwd headers, read the returned table, and copy its
 * columns into a new User. A User is returned even when no row matches, with every property left
 * null; null is returned only when an exception is thrown.
 */
using EasyCreateOrder.Models;
using BrateLin.Helper;
using System;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace EasyCreateOrder.DAL
{
    public class DealerServices
    {
        /// <summary>
        ///查询经销商信息
        /// </summary>
        /// <param name="UserId">用户ID</param>
        public static User SelectDealerNo(String UserId)
        {
            try
            {
                // The inner join links U_DealerUser.Dealerid to D_Dealer.Id, so a user without a
                // matching dealer row yields no row.
                String SQLStr = String.Format(@"SELECT D_Dealer.Id,U_DealerUser.Id UserId, U_DealerUser.LoginName,Password,UserName,D_Dealer.ManuFacturerId,
                U_DealerUser.Phone FROM dbo.U_DealerUser 
                INNER JOIN dbo.D_Dealer ON dbo.U_DealerUser.Dealerid = dbo.D_Dealer.Id 
                WHERE U_DealerUser.Id = '{0}' ", SqlText.Escape(UserId));

                BrateLin.Cynenor_Data.Cynenor_DataClient _Client = new BrateLin.Cynenor_Data.Cynenor_DataClient();
                using (new OperationContextScope(_Client.InnerChannel))
                {
                    MessageHeader messageHeader = MessageHeader.CreateHeader("username", AppSetting.WcfUrl, AppSetting.WcfUserName);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader);

                    //pwd
                    MessageHeader messageHeader1 = MessageHeader.CreateHeader("pwd", AppSetting.WcfUrl, AppSetting.WcfPwd);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader1);


                    DataTable dt = _Client.GetDataTable(SQLStr);

                    // Column Id fills DealerId, column UserId fills Id, and ManuFacturerId fills
                    // MId.
                    User Models = new User();
                    // Each row overwrites the same User, so with several rows the last one wins;
                    // with none, all properties stay null.
                    foreach (DataRow dr in dt.Rows)
                    {
                        // A database NULL arrives as DBNull, whose ToString gives an empty string,
                        // so NULL columns become empty strings; a missing column throws and the
                        // method returns null.
                        Models.DealerId = dr["Id"] == null ? "" : dr["Id"].ToString();
                        Models.Id = dr["UserId"] == null ? "" : dr["UserId"].ToString();
                        Models.LoginName = dr["LoginName"] == null ? "" : dr["LoginName"].ToString();
                        Models.Password = dr["Password"] == null ? "" : dr["Password"].ToString();
                        Models.UserName = dr["UserName"] == null ? "" : dr["UserName"].ToString();
                        Models.MId = dr["ManuFacturerId"] == null ? "" : dr["ManuFacturerId"].ToString();
                        Models.Phone = dr["Phone"] == null ? "" : dr["Phone"].ToString();
                    }
                    return Models;
                }



            }
            catch (Exception)
            {
                // Null here means the call or the column mapping threw, not that no user matched.
                return null;
            }
        }

        /// <summary>
        ///查询经销商信息
        /// </summary>
        /// <param name="dealerNo">经销商编号</param>
        /// <param name="LoginName">登录名</param>
        /// <param name="Password">密码</param>
        public static User SelectDealerNo(String dealerNo, String LoginName, String Password)
        {
            try
            {
                // All three strings must match and the dealer must belong to AppSetting.MId,
                // inserted unquoted; a wrong login returns a User whose properties are all null,
                // so callers must check a field such as Id rather than the reference.
                String SQLStr = String.Format(@"SELECT D_Dealer.Id,U_DealerUser.Id UserId, U_DealerUser.LoginName,Password,UserName,D_Dealer.ManuFacturerId,U_DealerUser.Phone FROM dbo.U_DealerUser INNER JOIN dbo.D_Dealer ON dbo.U_DealerUser.Dealerid = dbo.D_Dealer.Id WHERE D_Dealer.DealerNo = '{0}' AND U_DealerUser.LoginName = '{1}' AND [Password] = '{2}' and D_Dealer.ManuFacturerId = {3}", SqlText.Escape(dealerNo), SqlText.Escape(LoginName), SqlText.Escape(Password), AppSetting.MId);

                BrateLin.Cynenor_Data.Cynenor_DataClient _Client = new BrateLin.Cynenor_Data.Cynenor_DataClient();
                using (new OperationContextScope(_Client.InnerChannel))
                {
                    MessageHeader messageHeader = MessageHeader.CreateHeader("username", AppSetting.WcfUrl, AppSetting.WcfUserName);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader);

                    //pwd
                    MessageHeader messageHeader1 = MessageHeader.CreateHeader("pwd", AppSetting.WcfUrl, AppSetting.WcfPwd);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader1);


                    DataTable dt = _Client.GetDataTable(SQLStr);

                    User Models = new User();
                    foreach (DataRow dr in dt.Rows)
                    {
                        Models.DealerId = dr["Id"] == null ? "" : dr["Id"].ToString();
                        Models.Id = dr["UserId"] == null ? "" : dr["UserId"].ToString();
                        Models.LoginName = dr["LoginName"] == null ? "" : dr["LoginName"].ToString();
                        Models.Password = dr["Password"] == null ? "" : dr["Password"].ToString();
                        Models.UserName = dr["UserName"] == null ? "" : dr["UserName"].ToString();
                        Models.MId = dr["ManuFacturerId"] == null ? "" : dr["ManuFacturerId"].ToString();
                        Models.Phone = dr["Phone"] == null ? "" : dr["Phone"].ToString();
                    }
                    return Models;
                }



            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
