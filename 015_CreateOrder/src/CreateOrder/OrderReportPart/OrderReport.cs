/*
 * Turns crm/bom.xml into report rows by preparing it locally, sending it to the report service and
 * parsing the reply. ExecDataProcessing patches the file and snapshots it as bom.cxb. It then
 * builds an enriched copy through BomXmlDAL, submits that copy's XML through WebResponseHelper,
 * stores the reply as bom.cxml and converts it to ReportDataModel rows. Any failure yields an
 * empty list, either after a message box or after logging.
 */
using CreateOrder;
using CreateOrder.Helper;
using DataModel.DocumentStructModel;
using ExcelTemplateDLL;
using ExcelTemplateDLL.Model;
using BrateLin.Helper;
using Newtonsoft.Json.Linq;
using order.DAL;
using order.DataModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows;
using System.Xml;

namespace CreateOrder.OrderReportPart
{
    public class OrderReport
    {
        public List<ReportDataModel> ExecDataProcessing()
        {
            try
            {
                string path = AppSetting.CurrentDirectory + "\\crm\\bom.xml";
                if (!File.Exists(path))
                {
                    System.Windows.Forms.MessageBox.Show("请检查数据文件是否存在！");
                    return new List<ReportDataModel>();
                }
                // Must run before the copy and the reload below, since both read the file this
                // call rewrites.
                BomXmlDAL.InitBomCxbData(path);
                     string cxbpath = AppSetting.CurrentDirectory + "\\crm\\bom.cxb";
                // File.Copy without overwrite throws when the target exists, so an old bom.cxb is
                // deleted first.
                if (File.Exists(cxbpath))
                {
                    File.Delete(cxbpath);
                    File.Copy(path, cxbpath);
                }
                else
                {
                    File.Copy(path, cxbpath);
                }
                 
                // A null result makes the following calls throw; that lands in the catch below,
                // which returns an empty list.
                XmlDocument  bomXmlDoc=BomXmlDAL.InitObjectPriceType();
                //初始化bom.cxml参数
                BomXmlDAL.ReadBomSet(bomXmlDoc);
                string cxmlPath = AppSetting.CurrentDirectory + "\\crm\\bom.cxml";
                // Deleted before the request, so a failed request leaves no stale bom.cxml behind.
                if (File.Exists(cxmlPath))
                {
                    File.Delete(cxmlPath);
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(path);
                string hostUrl = "https://api.example";
                string url = hostUrl+ "/Cx3d_CloudReport/P_ProductPrice/CalculateBomData";
                Dictionary<string,string> dicDatas=new Dictionary<string,string>();
                dicDatas.Add("bomxml",xmlDoc.InnerXml);
                string data = Newtonsoft.Json.JsonConvert.SerializeObject(dicDatas);
                // Only the enriched bomXmlDoc is sent; the reply is both written to bom.cxml and
                // deserialized.
                string responseXml= WebResponseHelper.ProcessingAllDocument("231", "YOUR_SERIAL_CODE", "bom.xml", bomXmlDoc.InnerXml);

                // Null and empty both mean failure; empty is what WebResponseHelper returns when
                // the call throws.
                if (responseXml==null|| responseXml=="")
                {
                    System.Windows.Forms.MessageBox.Show("cxml数据请求失败！\n请检查你的网速是否正常！");
                    return new List<ReportDataModel>();
                }

                StreamWriter sr = new StreamWriter(cxmlPath, false);
                sr.Write(responseXml);
                sr.Close();

                SceneBOM sceneBOM= LocalCacheFactoy.FromDocument<SceneBOM>(responseXml);

                List<ReportDataModel> proDataList = new List<ReportDataModel>();
                // Fills proDataList in place from the parsed scene.
                CloudExcelTemplateApi.DealWidthSceneBOMProducts(sceneBOM, proDataList);

                //数据值验证
                List<ReportExceptionModel> exceptionlst = ValidateProduct.GetValidateTextNew(proDataList);
                return proDataList;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(OrderReport), "执行数据处理过程异常！\n 请见查数据文件是否生成。"+ ex);
                return new List<ReportDataModel>();
            }
        }


        /// <summary>
        /// Posts JSON with a bearer token and returns the response body as text. On any exception
        /// the exception message is returned instead, so callers receive a string either way.
        /// </summary>
        public static string GetWebApi(string url, string JsonData, string token)
        {
            string respStr = "";
            //以json格式远程发送请求。
            try
            {    //声明一个HttpWebRequest请求
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                //声明请求类型
                request.Method = "POST";

                //设置请求格式
                request.ContentType = "application/json";
                //二进制发送
                byte[] Datastream = Encoding.UTF8.GetBytes(JsonData);
                // ContentLength 属性表示请求数据的字节大小
                request.ContentLength = Datastream.Length;

                request.Headers.Add("Authorization", "Bearer " + token); //添加到请求头中
                //声明一个请求流
                System.IO.Stream newStream = request.GetRequestStream();

                //将请求流写入请求当中
                newStream.Write(Datastream, 0, Datastream.Length);

                //开始提交请求数据
                newStream.Close();


                //声明响应对象
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                //声明响应值对象
                System.IO.Stream responseStream = response.GetResponseStream();
                //声明流读取器
                System.IO.StreamReader streamRead = new System.IO.StreamReader(responseStream);

                //将返回结果赋值给视图模型
                respStr = streamRead.ReadToEnd();

                //关闭返回值流
                responseStream.Close();
            }
            catch (Exception ex)
            {
                respStr = ex.Message;
            }
            return respStr;
        }
    }
}
