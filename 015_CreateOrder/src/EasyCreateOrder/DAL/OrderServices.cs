/*
 * Inserts one order row by building a parameterized INSERT from a fixed column list and sending it
 * through the Cynenor_Data client. Order property values are paired with the column names by
 * position, so both arrays must keep the same length and order. The call carries username and pwd
 * message headers that are added for this one operation. Any exception gives null instead of being
 * thrown.
 */
using EasyCreateOrder.Models;
using BrateLin.Helper;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace EasyCreateOrder.DAL
{
    public class OrderServices
    {
        /// <summary>
        /// 新增订单，返回新订单的ID；失败返回null
        /// </summary>
        /// <param name="order"></param>
        public static object InsertOrder(Order order)
        {
            try
            {
                String[] names = { "ContractNo", "OrderNo", "OriginalOrderNo", "IsUrgent", "OrderState", "OrderType", "PicType", "PrductNameId", "PrductTypeId",
                    "CreatedBy", "CreatedDateTime", "CustomId", "CustomName", "CustomPhone", "CustomAddress", "OrderDemo", "DealerId", "DealerShopId",
                    "Desgin", "DesginPhone", "ShipmentDatePromise", "BreakOrder", "OrderForm", "SplitBOMType", "FileName", "FilePath", "FileTime",
                    "Uploader", "IsAloneShipments", "OrderTwo", "OrderOne", "IsProjectList", "ProjectListCount" };
                // The value at position i here must belong to the column at names[i]. Adding a
                // column means adding its name and its value at the same index in both arrays.
                String[] values = { order.ContractNo, order.OrderNo, order.OriginalOrderNo, order.IsUrgent, order.OrderState, order.OrderType, order.PicType, order.PrductNameId, order.PrductTypeId,
                    order.CreatedBy, order.CreatedDateTime, order.CustomId, order.CustomName, order.CustomPhone, order.CustomAddress, order.OrderDemo, order.DealerId, order.DealerShopId,
                    order.Desgin, order.DesginPhone, order.ShipmentDatePromise, order.BreakOrder, order.OrderForm, order.SplitBOMType, order.FileName, order.FilePath, order.FileTime,
                    order.Uploader, order.IsAloneShipments, order.OrderTwo, order.OrderOne, order.IsProjectList, order.ProjectListCount };
                for (int i = 0; i < values.Length; i++)
                {
                    // the model writes "null" for a value the order does not have
                    if (values[i] == "null")
                    {
                        values[i] = null;
                    }
                }
                // For three names A, B and C, this builds INSERT INTO [dbo].[O_Orders]
                // ([A],[B],[C]) VALUES (@A,@B,@C) followed by select @@IDENTITY as Id. That select
                // returns the new row's identity as the scalar result.
                String SQLStr = "INSERT INTO [dbo].[O_Orders] ([" + String.Join("],[", names) + "]) VALUES (@" + String.Join(",@", names) + ") select @@IDENTITY as Id";

                BrateLin.Cynenor_Data.Cynenor_DataClient _Client = new BrateLin.Cynenor_Data.Cynenor_DataClient();
                // The headers added below apply only to calls made while this scope is open, so
                // the query must run inside it.
                using (new OperationContextScope(_Client.InnerChannel))
                {
                    MessageHeader messageHeader = MessageHeader.CreateHeader("username", AppSetting.WcfUrl, AppSetting.WcfUserName);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader);

                    //pwd
                    MessageHeader messageHeader1 = MessageHeader.CreateHeader("pwd", AppSetting.WcfUrl, AppSetting.WcfPwd);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader1);

                    return _Client.GetDataSetScalarByParams(SQLStr, names, values);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
