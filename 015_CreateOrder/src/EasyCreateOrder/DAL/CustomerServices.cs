/*
 * Reads and writes customer rows in U_CrmCustomer, and order summaries from O_Orders, by sending
 * SQL text to a remote data service. Every method builds its SQL with each string value passed
 * through SqlText.Escape inside single quotes, opens an OperationContextScope on a new client's
 * channel, attaches username and pwd headers from AppSetting, then calls GetDataTable,
 * GetDataSetScalar or GetDataCount. Each method catches every exception and returns null, an empty
 * string or 0 instead, so a 0 from a count may mean either no rows or a failed call. Insert also
 * calls ManuFacturerServices to build the customer code.
 */
using EasyCreateOrder.Models;
using BrateLin.Helper;
using System;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace EasyCreateOrder.DAL
{
    public class CustomerServices
    {
        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="dealerShopId"></param>
        public static DataTable SelectAll(string dealerShopId)
        {
            try
            {
                // Columns come back under display aliases, with a null Code shown as an empty
                // string, newest id first.
                String SQLStr = "SELECT [Name] 名称,ISNULL(Code,'') 编号,[ID] FROM [dbo].[U_CrmCustomer] WHERE [DealerShopId] =  '" + SqlText.Escape(dealerShopId) + "' order by id desc";

                BrateLin.Cynenor_Data.Cynenor_DataClient _Client = new BrateLin.Cynenor_Data.Cynenor_DataClient();
                // The headers reach only calls made on this channel while the scope is open, so
                // the query must run inside the using block.
                using (new OperationContextScope(_Client.InnerChannel))
                {
                    MessageHeader messageHeader = MessageHeader.CreateHeader("username", AppSetting.WcfUrl, AppSetting.WcfUserName);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader);

                    //pwd
                    MessageHeader messageHeader1 = MessageHeader.CreateHeader("pwd", AppSetting.WcfUrl, AppSetting.WcfPwd);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader1);

                    return _Client.GetDataTable(SQLStr);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 查询客户信息
        /// </summary>
        /// <param name="Id"></param>
        public static DataTable SelectById(string Id)
        {
            try
            {
                // Id is compared as quoted text; the columns keep their own names, unlike the
                // aliases used by SelectAll.
                String SQLStr = "SELECT [Name],[Phone],[Address],Code,[ID] FROM [dbo].[U_CrmCustomer] WHERE Id = '" + SqlText.Escape(Id) + "'";

                // A fresh client is created for each call in this class rather than shared between
                // methods.
                BrateLin.Cynenor_Data.Cynenor_DataClient _Client = new BrateLin.Cynenor_Data.Cynenor_DataClient();
                using (new OperationContextScope(_Client.InnerChannel))
                {
                    MessageHeader messageHeader = MessageHeader.CreateHeader("username", AppSetting.WcfUrl, AppSetting.WcfUserName);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader);

                    //pwd
                    MessageHeader messageHeader1 = MessageHeader.CreateHeader("pwd", AppSetting.WcfUrl, AppSetting.WcfPwd);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader1);

                    return _Client.GetDataTable(SQLStr);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 储存客户信息
        /// </summary>
        public static String Insert(String dealerID, String dealerShopId, String code, String name, String phone, String address, String memo, String password)
        {
            try
            {
                // The batch inserts with Status 1 and the unquoted AppSetting.MId as
                // ManuFacturerId, then selects @@IDENTITY so the new row's id comes back in the
                // same call.
                String SQLStr = String.Format(@"INSERT INTO [dbo].[U_CrmCustomer] ([DealerID],[Name],[Phone],[Address],[DealerShopId],[Remark],ManuFacturerId,Status,[Password])
                VALUES('{0}'{1},'{2}','{3}','{4}','{5}','{6}',{7},1,'{8}') select @@IDENTITY as Id",
                 SqlText.Escape(dealerID), "", SqlText.Escape(name), SqlText.Escape(phone), SqlText.Escape(address), SqlText.Escape(dealerShopId), SqlText.Escape(memo), AppSetting.MId, SqlText.Escape(password));

                BrateLin.Cynenor_Data.Cynenor_DataClient _Client = new BrateLin.Cynenor_Data.Cynenor_DataClient();
                using (new OperationContextScope(_Client.InnerChannel))
                {
                    MessageHeader messageHeader = MessageHeader.CreateHeader("username", AppSetting.WcfUrl, AppSetting.WcfUserName);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader);

                    //pwd
                    MessageHeader messageHeader1 = MessageHeader.CreateHeader("pwd", AppSetting.WcfUrl, AppSetting.WcfPwd);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader1);

                    DataTable dt = _Client.GetDataTable(SQLStr);
                    String Id = "";
                    // The last row read wins; with no rows Id stays an empty string.
                    foreach (DataRow dr in dt.Rows)
                    {
                        Id = dr["Id"].ToString();
                    }
                    //生成明码
                    var MCode = ManuFacturerServices.SelectLoginNameById(AppSetting.MId).ToString();

                    //更新客户编号
                    var QuerySTr = "update [U_CrmCustomer] set code = '" + SqlText.Escape(MCode) + "'+convert(nvarchar,id) where id = '" + SqlText.Escape(Id) + "'";
                    // The count returned by the update is not checked, so the id is returned
                    // whatever it is.
                    _Client.GetDataCount(QuerySTr);
                    return Id;
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="code"></param>
        public static object SelectByCode(String code)
        {
            try
            {
                // Returns the service's scalar result for the matching code, or null when anything
                // throws.
                String SQLStr = "SELECT [ID] FROM [dbo].[U_CrmCustomer] WHERE Code = '" + SqlText.Escape(code) + "'";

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
        /// 查询客户总数
        /// </summary>
        /// <param name="ManuFacturerId"></param>
        public static int SelectAllCount(string ManuFacturerId)
        {
            try
            {
                // Counts customers whose ManuFacturerId equals the argument, compared as quoted
                // text.
                String SQLStr = "SELECT count([ID]) FROM [dbo].[U_CrmCustomer] WHERE [ManuFacturerId] =  '" + SqlText.Escape(ManuFacturerId) + "'";

                BrateLin.Cynenor_Data.Cynenor_DataClient _Client = new BrateLin.Cynenor_Data.Cynenor_DataClient();
                using (new OperationContextScope(_Client.InnerChannel))
                {
                    MessageHeader messageHeader = MessageHeader.CreateHeader("username", AppSetting.WcfUrl, AppSetting.WcfUserName);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader);

                    //pwd
                    MessageHeader messageHeader1 = MessageHeader.CreateHeader("pwd", AppSetting.WcfUrl, AppSetting.WcfPwd);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader1);

                    // The scalar is turned to text and parsed: a count of 12 gives 12; a null
                    // scalar or non-numeric text throws and the method returns 0.
                    return int.Parse(_Client.GetDataSetScalar(SQLStr).ToString());
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }


        /// <summary>
        /// 修改客户状态
        /// </summary>
        /// <param name="Id"></param>
        public static int UpdateCustomer(String Id)
        {
            try
            {
                // Status 7 is written as a number while the id is compared as quoted text; the
                // return is the service's count result, or 0 on exception.
                String SQLStr = "UPDATE [dbo].[U_CrmCustomer] SET [Status] = 7 WHERE ID = '" + SqlText.Escape(Id) + "'";

                BrateLin.Cynenor_Data.Cynenor_DataClient _Client = new BrateLin.Cynenor_Data.Cynenor_DataClient();
                using (new OperationContextScope(_Client.InnerChannel))
                {
                    MessageHeader messageHeader = MessageHeader.CreateHeader("username", AppSetting.WcfUrl, AppSetting.WcfUserName);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader);

                    //pwd
                    MessageHeader messageHeader1 = MessageHeader.CreateHeader("pwd", AppSetting.WcfUrl, AppSetting.WcfPwd);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader1);

                    return _Client.GetDataCount(SQLStr);
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// 获取客户总单
        /// </summary>
        /// <param name="CustomId"></param>
        public static DataTable SelectByCustomId(String CustomId)
        {
            try
            {
                // The second column is the third dash-separated part of OrderNo: for X1-Y2-Z3-04
                // the first dash is at 3 and the second at 6, RIGHT keeps Z3-04, and SUBSTRING
                // takes the 2 characters before its dash, giving Z3. When no dash follows that
                // part the length argument becomes -1. Each row also counts every O_Orders row
                // with the same ContractNo, and DISTINCT drops repeated rows.
                String SQLStr = " SELECT DISTINCT ContractNo 合同号,\r\n                SUBSTRING(right(OrderNo, LEN(OrderNo) - CHARINDEX('-', OrderNo, CHARINDEX('-', OrderNo) + 1)), 1, CHARINDEX('-', right(OrderNo, LEN(OrderNo) - CHARINDEX('-', OrderNo, CHARINDEX('-', OrderNo) + 1))) - 1) 总单号,\r\n                    (SELECT COUNT(Id) FROM dbo.O_Orders where ContractNo = ob.ContractNo) 合同已有数量\r\n                FROM dbo.O_Orders ob where ob.CustomId =  '" + SqlText.Escape(CustomId) + "'";

                BrateLin.Cynenor_Data.Cynenor_DataClient _Client = new BrateLin.Cynenor_Data.Cynenor_DataClient();
                using (new OperationContextScope(_Client.InnerChannel))
                {
                    MessageHeader messageHeader = MessageHeader.CreateHeader("username", AppSetting.WcfUrl, AppSetting.WcfUserName);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader);

                    //pwd
                    MessageHeader messageHeader1 = MessageHeader.CreateHeader("pwd", AppSetting.WcfUrl, AppSetting.WcfPwd);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader1);

                    return _Client.GetDataTable(SQLStr);
                }
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// 根据合同号获取总单信息
        /// </summary>
        /// <param name="ContractNo"></param>
        public static DataTable SelectByContractNo(string ContractNo)
        {
            try
            {
                // The first column takes the 2 characters after the first dash that follows the
                // second dash: for X1-Y2-Z3-04 RIGHT keeps Z3-04, its dash is at 3, so SUBSTRING
                // starts at 4 and returns 04.
                String SQLStr = " SELECT DISTINCT  \r\n                SUBSTRING(right(OrderNo,LEN(OrderNo) - CHARINDEX('-',OrderNo,CHARINDEX('-' , OrderNo)+1)),CHARINDEX('-' , right(OrderNo,LEN(OrderNo) - CHARINDEX('-',OrderNo,CHARINDEX('-' , OrderNo)+1)))+1 , 2) 子单号  ,\r\n                OrderNo 订单号,Id 系统单号,CustomName 客户名,CreatedDateTime  创建时间\r\n                FROM dbo.O_Orders where ContractNo = '" + SqlText.Escape(ContractNo) + "' ";

                BrateLin.Cynenor_Data.Cynenor_DataClient _Client = new BrateLin.Cynenor_Data.Cynenor_DataClient();
                using (new OperationContextScope(_Client.InnerChannel))
                {
                    MessageHeader messageHeader = MessageHeader.CreateHeader("username", AppSetting.WcfUrl, AppSetting.WcfUserName);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader);

                    //pwd
                    MessageHeader messageHeader1 = MessageHeader.CreateHeader("pwd", AppSetting.WcfUrl, AppSetting.WcfPwd);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader1);

                    return _Client.GetDataTable(SQLStr);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

}
