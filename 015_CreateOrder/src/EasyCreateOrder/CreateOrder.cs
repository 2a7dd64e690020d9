/*
 * Creates an order from a customer's name, address and phone and, when a local order file exists,
 * uploads that file against the new order. OneKeyCreateOrder fills an Order, passes it to
 * DAL.OrderServices.InsertOrder, and hands the returned id to UpFile as the order id. UpFile opens
 * its own data service client, adds username and pwd SOAP headers from AppSetting, and streams the
 * file.
 */
using System;
using System.Linq;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Net.Http;

using BrateLin.Helper;
namespace EasyCreateOrder
{
    public class CreateOrder
    {
        /// <summary>
        /// Returns a status string: a success text, a failure text when the insert yields null, or
        /// the message of any exception, including one thrown by UpFile after the order row was
        /// already inserted.
        /// </summary>
        public string OneKeyCreateOrder(string Custor, string CustomAddress, string CustorPhone, string OrderFilePath)
        {
            try
            {
                DateTime dt = DateTime.Now;
                
                // yyyyMMddHHmmssffff gives an 18-digit number down to ten-thousandths of a second,
                // so two orders made in the same tick receive the same OrderNo.
                String dts = dt.ToString("yyyyMMddHHmmssffff");

                // CreatedBy uses the same fixed creator label later passed to UpFile, and the
                // creation time is stored as text, not as a DateTime.
                EasyCreateOrder.Models.Order OrderModel = new Models.Order()
                {
                    OrderNo = dts,
                    ContractNo = "",
                    BreakOrder = "0",
                    IsUrgent = "0",
                    OrderForm = "1",
                    OrderState = "1",
                    OrderType = "1",
                    PicType = "0",
                    SplitBOMType = "0",
                    PrductNameId = "null",
                    PrductTypeId = "null",
                    CustomName = Custor,
                    CustomPhone = CustorPhone,
                    CustomAddress = CustomAddress,
                    OrderDemo = "",
                    DealerId = "null",
                    DealerShopId = "null",
                    Desgin = "",
                    DesginPhone = "",
                    CreatedBy = "3D软件客户",
                    CreatedDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                };

                Object ids = DAL.OrderServices.InsertOrder(OrderModel);
                if (ids != null)
                {
                    // File.Exists is false for an empty or missing path, so the upload is skipped
                    // and success is still reported.
                    if (File.Exists(OrderFilePath))
                    {
                        UpFile("3D软件客户", OrderFilePath, ids.ToString(),"0");
                    }
                    return "添加成功";
                }
                else
                {
                    return "添加失败";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }


        public void UpFile(string Creater, string FilePath, string OrderId, string FileType)
        {
            try
            {
                BrateLin.Cynenor_Data.Cynenor_DataClient _Client = new BrateLin.Cynenor_Data.Cynenor_DataClient();
                // Headers added to OperationContext.Current go only with calls made on this
                // client's channel while the scope is open, so the upload must stay inside this
                // block.
                using (new OperationContextScope(_Client.InnerChannel))
                {
                    MessageHeader messageHeader = MessageHeader.CreateHeader("username", AppSetting.WcfUrl, AppSetting.WcfUserName);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader);

                    //pwd
                    MessageHeader messageHeader1 = MessageHeader.CreateHeader("pwd", AppSetting.WcfUrl, AppSetting.WcfPwd);
                    OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader1);

                    if (Creater != "" || FilePath != "" || OrderId != "" || FileType != "")
                    {
                        using (Stream stream = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                        {
                            //文件名称
                            FilePath = Path.GetFileName(FilePath);
                            string message;
                            // Only the file name, not the folder, is sent with the stream and its
                            // byte length; a false result throws with the service's message, and
                            // the catch rewraps it keeping the inner exception.
                            bool brres = _Client.UpLoadFile(Creater, FilePath, stream.Length, FileType, OrderId, stream, out message);
                            if (!brres)
                            {
                                throw new Exception(message);
                            }

                        }


                    }

                    
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }


    }
}
