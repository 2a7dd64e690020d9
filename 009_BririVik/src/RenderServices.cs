/*
 * Client-side calls to the cloud rendering backend: it reads render servers from cloudrender.ini
 * beside the application, asks each server for its task count through GetCx3dFileTotal, and ranks
 * servers by the fraction of capacity still free. The static CloudRenderList caches a server list;
 * GetCloudServers replaces it, and N_GetCloudPath and GetServerName overwrite it with a sorted
 * list, so the last refresh wins. Account calls resolve the cloud user ID and store it in
 * AppSettingUser.CloudServer_ClientId, which later changes how user info is fetched. Uploading a
 * job creates it first, then sends an optional floor-plan image, then the scene file, all keyed by
 * the returned job id.
 */
using Cynenor_Common;
using Cynenor_Common.Helper;
using BririVik.WebCloudOperation;
using LorriVo;
using LorriVo._3DModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BririVik
{
    public class RenderServices
    {
        /// <summary>
        /// Application base directory; every cloudrender.ini path is built from it.
        /// </summary>
        private static readonly string AppPtah = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

        /// <summary>
        /// Shared between GetCloudServers, N_GetCloudPath and GetServerName; each of them assigns a
        /// new list rather than editing the old one.
        /// </summary>
        public static List<CloudRenderIni> CloudRenderList = new List<CloudRenderIni>();


        /// <summary>
        /// 登录验证
        /// </summary>
        /// <param name="strUserName"></param>
        /// <param name="strPassWord"></param>
        /// <returns></returns>
        public static int LoginCheck(string strUserName, string strPassWord)
        {
            return 2;
        }

        /// <summary>
        /// 不使用
        /// </summary>
        /// <param name="strUserName"></param>
        /// <param name="strClient"></param>
        /// <returns></returns>
        public static Cloud_UserModel GetCloudUserInfo(string strUserName, string strClient)
        {
            return GetCloudUserInfo_ByClientId();
        }


        public static Cloud_UserModel GetCloudUserInfo_ByClientId()
        {
            // By default the user is looked up by serial code; once GetUserCloudServer_ClientId
            // has stored a cloud client id, the lookup switches to the ByUserId action and sends
            // that id in the serial code's place.
            string Action = "GetCybeniaUsers";
            string ClientName = AppSettingUser.ClientName.ToLower();
            string SerialCode = AppSettingUser.SerialCode;

            if (!string.IsNullOrWhiteSpace(AppSettingUser.CloudServer_ClientId))
            {
                Action = "GetCybeniaUsers__ByUserId";
                SerialCode = AppSettingUser.CloudServer_ClientId;
            }


            Cloud_UserModel userInfo = new Cloud_UserModel();
            try
            {
                // Both the URL read and the request sit inside the try, so any failure returns a
                // fresh model whose only set field is ErrMessage.
                string url = Common_ConfigHelper.Read_ConfigXML_Data("Cloud-GetCybeniaUsers", ConfigType.CloudConfigXml);

                userInfo = JsonConvert.DeserializeObject<Cloud_UserModel>(WebHelper.AssemblyGetUrl(url, Action, SerialCode, ClientName).ToString());
            }
            catch (Exception ex)
            {
                userInfo.ErrMessage = ex.Message;
            }

            return userInfo;
        }

        /// <summary>
        /// 获取云渲染元数据
        /// </summary>
        /// <returns></returns>
        public static bool GetUserCloudServer_ClientId(out string ErrMess)
        {
            bool result = false;
            ErrMess = "";

            // The serial number comes from settings when ProductLibrary is 1, otherwise from the
            // registry; GetUserTuoBi chooses it the same way.
            string strSN = AppSettingUser.ProductLibrary == 1 ? AppSettingUser.SerialCode : RegistryHelper.RegistryGetSerialCode();
            string ClientName = AppSettingUser.ClientName.ToLower();

            // Read outside the try, so a failure here propagates to the caller instead of being
            // put into ErrMess.
            string url = Common_ConfigHelper.Read_ConfigXML_Data("Cloud-GetCybeniaUsers", ConfigType.CloudConfigXml);
            try
            {
                object res = WebHelper.AssemblyGetUrl(url, "GetCybeniaUsers", strSN, ClientName);
                // A null response or a null deserialized model returns false with ErrMess still
                // empty.
                if (res != null)
                {
                    Cloud_UserModel userInfo = JsonConvert.DeserializeObject<Cloud_UserModel>(res.ToString());

                    if (userInfo != null)
                    {
                        if (string.IsNullOrEmpty(userInfo.ErrMessage))
                        {
                            // Storing the id here makes later GetCloudUserInfo_ByClientId calls
                            // use the ByUserId action.
                            AppSettingUser.CloudServer_ClientId = userInfo.UserID;
                            result = true;
                        }
                        else
                            ErrMess = userInfo.ErrMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMess = "调用云渲染接口" + url + "错误，请联系管理员--错误内容" + ex.Message;
                result = false;
            }

            return result;
        }

        public static void GetCloudServers()
        {
            int i = 1;
            CloudRenderList = new List<CloudRenderIni>();
            string fileName = AppPtah + "\\cloudrender.ini";
            // Keys of the RenderServer section give the server URLs; their names and capacities
            // are matched by position, the n-th key reading Name n and count n from the ServerName
            // and MaxFileCount sections.
            List<string> keysLists = IniHelper.ReadKeys("RenderServer", fileName);

            foreach (string key in keysLists)
            {
                CloudRenderIni cloudRender = new CloudRenderIni();
                string value = IniHelper.ReadIniData(fileName, "RenderServer", key, "");
                string nameValue = IniHelper.ReadIniData(fileName, "ServerName", "Name" + i.ToString(), "");
                cloudRender.ServerName = nameValue;
                cloudRender.RenderServer = value;

                string maxValue = IniHelper.ReadIniData(fileName, "MaxFileCount", "count" + i.ToString(), "");

                // A missing count becomes 0; a non-numeric count throws from int.Parse, and this
                // first loop has no try.
                cloudRender.MaxFileCount = int.Parse(maxValue == "" ? "0" : maxValue);
                // The counter advances before the empty-value check, so a skipped entry still uses
                // up its number: with keys A (empty) and B, B reads Name2 and count2.
                i++;
                if (value != "")
                {
                    CloudRenderList.Add(cloudRender);
                }
            }
            foreach (var render in CloudRenderList)
            {
                try
                {
                    object res = WebHelper.AssemblyGetUrl(render.RenderServer + "/CloudRenderService.asmx", "GetCx3dFileTotal");

                    render.FileTotalCount = int.Parse(res.ToString());
                    // ShengCount is free capacity and CalPerce its share of the maximum: maximum
                    // 100 with 30 tasks gives 70 and 0.7.
                    render.ShengCount = render.MaxFileCount - render.FileTotalCount;
                    render.CalPerce = ((float)render.ShengCount / (float)render.MaxFileCount);
                }
                catch (Exception ex)
                {
                    // A failed query is only logged; that server keeps its default counts of 0 and
                    // stays in the list.
                    loge.WriteLogs("GetCloudServers_获取服务地址错误", ex.Message);
                }
            }
        }

        /// <summary>
        /// 云渲染【F见F】创建任务并上传文件！
        /// </summary>
        /// <param name="job"></param>
        /// <param name="filePath"></param>
        /// <param name="serverPath"></param>
        /// <param name="serverName"></param>
        /// <param name="ErrMess"></param>
        /// <returns></returns>
        public static bool N_UpLoadFiles_2(Job job, string filePath, string serverPath, string serverName, ref string ErrMess)
        {
            string jobId = "";

            #region 第一步，调用接口，创建任务，返回任务jobid
            try
            {
                // Apostrophes in the job name are replaced with the typographic ’ before it is
                // sent.
                string jobName = job.JobName.Replace("'", "’");

                //调用接口，创建任务
                string createUrl = Common_ConfigHelper.Read_ConfigXML_Data("Cloud-CreateJob", ConfigType.CloudConfigXml);

                // The arguments follow the Job field order; the job id comes back as the response
                // text.
                object res = WebHelper.AssemblyGetUrl(createUrl, "CreateJob", jobName, job.UserId, job.RenderType, job.RenderGrade, job.ImageWidth, job.ImageHeight,
                    job.LightNess, job.ClientName, job.SampleRoom, job.CostType, job.CostValue, serverName);

                if (res == null || string.IsNullOrEmpty(res.ToString()))
                {
                    ErrMess = "调用接口" + serverPath + "创建任务失败";
                    return false;
                }
                else
                {
                    jobId = res.ToString();
                }
            }
            catch (Exception ex)
            {
                ErrMess = ex.Message;
                return false;
            }
            #endregion


            #region 第二步：上传户型图（如果户型存在！）
            // Only render type 2 sends the floor plan, and only when top2d.jpg sits in the same
            // folder as the scene file; without the image this step is skipped and the upload
            // continues.
            if (job.RenderType == 2)
            {
                string picPath = System.IO.Path.GetDirectoryName(filePath) + "\\top2d.jpg";
                if (System.IO.File.Exists(picPath))
                {
                    string saveJobPictureUrl = Common_ConfigHelper.Read_ConfigXML_Data("Cloud-SaveJobPicture", ConfigType.CloudConfigXml);

                    try
                    {
                        using (System.IO.FileStream fs = new System.IO.FileStream(picPath, System.IO.FileMode.Open))
                        {
                            byte[] bytes = new byte[fs.Length];
                            fs.Read(bytes, 0, bytes.Length);

                            // The response is not checked; only an exception fails this step.
                            WebHelper.AssemblyGetUrl(saveJobPictureUrl, "SaveJobPicture", jobId, bytes);
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrMess = "调用接口" + saveJobPictureUrl + "上传户型图失败-错误信息" + ex.Message;
                        return false;
                    }
                }
            }
            #endregion

            #region 第三步：上传F见F文件
            // Opened outside the try, so a missing or unreadable scene file throws to the caller
            // rather than filling ErrMess.
            using (System.IO.FileStream fileStream = new System.IO.FileInfo(filePath).OpenRead())
            {
                // The whole file is loaded into memory and sent in one call under the job id from
                // step one.
                byte[] buffur = new byte[fileStream.Length];
                fileStream.Read(buffur, 0, Convert.ToInt32(fileStream.Length));

                string uploadUrl = serverPath + "/CloudRenderService.asmx";

                try
                {
                    object UpLoadRenderJobRes = WebHelper.AssemblyGetUrl(uploadUrl, "UpLoadRenderJob", jobId, buffur);

                    // Only the text "1" counts as success; anything else, including null, returns
                    // false with the server's reply in ErrMess.
                    if (UpLoadRenderJobRes != null && UpLoadRenderJobRes.ToString() == "1")
                        return true;
                    else
                    {
                        ErrMess = "上传云渲染文件失败-服务器返回信息：" + ((UpLoadRenderJobRes != null ? UpLoadRenderJobRes.ToString() : null));
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    ErrMess = "调用接口" + uploadUrl + "上传云渲染文件失败-错误信息" + ex.Message;
                    return false;
                }
            }
            #endregion
        }


        /// <summary>
        /// F见F
        /// 根据Cloudrender.ini读取可用云渲染服务器，返回list!
        /// </summary>
        /// <returns></returns>
        public static List<CloudRenderIni> GetCloudRenderIni()
        {
            List<CloudRenderIni> iniList = new List<CloudRenderIni>();

            string fileName = AppPtah + "\\cloudrender.ini";
            List<string> keysLists = IniHelper.ReadKeys("RenderServer", fileName);

            int i = 1;
            foreach (string key in keysLists)
            {
                string value = IniHelper.ReadIniData(fileName, "RenderServer", key, "");
                string nameValue = IniHelper.ReadIniData(fileName, "ServerName", "Name" + i.ToString(), "");
                string maxValue = IniHelper.ReadIniData(fileName, "MaxFileCount", "count" + i.ToString(), "");

                // Unlike the other readers, an entry needs both a URL and a name to be kept,
                // though the counter still advances for skipped entries.
                if (!string.IsNullOrWhiteSpace(value) && !string.IsNullOrWhiteSpace(nameValue))
                {
                    CloudRenderIni cloudRender = new CloudRenderIni();

                    cloudRender.ServerName = nameValue;
                    cloudRender.RenderServer = value;
                    cloudRender.MaxFileCount = int.Parse(maxValue == "" ? "0" : maxValue);

                    // Host part of the URL, used to group servers; a value that is not an absolute
                    // URI makes new Uri throw, and nothing here catches it.
                    cloudRender.UrlBase = new Uri(value).Host;

                    iniList.Add(cloudRender);
                }
                i++;
            }

            // Distinct hosts, so each machine is queried once even when several entries point at
            // it.
            List<string> allUrlBase = iniList.GroupBy(x => x.UrlBase).Select(x => x.Key).ToList();

            foreach (string item in allUrlBase)
            {
                try
                {
                    List<CloudRenderIni> updateServerList = iniList.FindAll(x => x.UrlBase == item);
                    if (updateServerList.Count >= 1)
                    {
                        int res = 0;
                        // The first entry of a host answers for all entries on that host: a total
                        // of 30 applied to maxima of 100 and 50 gives CalPerce 0.7 and 0.4.
                        if (int.TryParse(WebHelper.AssemblyGetUrl(updateServerList[0].RenderServer + "/CloudRenderService.asmx", "GetCx3dFileTotal").ToString(), out res))
                        {
                            foreach (var render in updateServerList)
                            {
                                render.FileTotalCount = res;
                                render.ShengCount = render.MaxFileCount - render.FileTotalCount;
                                render.CalPerce = ((float)render.ShengCount / (float)render.MaxFileCount);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // A failed host is skipped; its entries keep zero counts and the loop moves on
                    // to the next host.
                    continue;
                }
            }

            return iniList;
        }


        //最大空闲渲染器查询方法
        public static CloudRenderIni N_GetCloudPath(ref string errMess)
        {
            // Returns null when no server is configured; otherwise it caches the list sorted by
            // CalPerce, highest first, and returns the top entry.
            List<CloudRenderIni> list = N_GetCloudServers(ref errMess);

            if (list.Count <= 0)
                return null;

            CloudRenderList = list.OrderByDescending(m => m.CalPerce).ToList();
            return CloudRenderList[0];
        }


        /// <summary>
        /// F见F
        /// 获取云渲染服务器列表
        /// </summary>
        /// <returns></returns>
        public static List<CloudRenderIni> N_GetCloudServers(ref string errMess)
        {
            List<CloudRenderIni> list = new List<CloudRenderIni>();
            try
            {
                int i = 1;
                string fileName = AppPtah + "\\cloudrender.ini";
                List<string> keysLists = IniHelper.ReadKeys("RenderServer", fileName);



                // Same ini reading as GetCloudServers, but inside an outer try, so a bad count is
                // logged and the servers added before it are still returned.
                foreach (string key in keysLists)
                {
                    CloudRenderIni cloudRender = new CloudRenderIni();
                    string value = IniHelper.ReadIniData(fileName, "RenderServer", key, "");
                    string nameValue = IniHelper.ReadIniData(fileName, "ServerName", "Name" + i.ToString(), "");

                    cloudRender.ServerName = nameValue;
                    cloudRender.RenderServer = value;

                    string maxValue = IniHelper.ReadIniData(fileName, "MaxFileCount", "count" + i.ToString(), "");

                    cloudRender.MaxFileCount = int.Parse(maxValue == "" ? "0" : maxValue);
                    i++;
                    if (value != "")
                    {
                        list.Add(cloudRender);
                    }
                }
                foreach (var render in list)
                {
                    string url = render.RenderServer + "/CloudRenderService.asmx";
                    try
                    {
                        // TryParse writes straight into FileTotalCount, so unparseable text sets
                        // it to 0 while ShengCount and CalPerce keep their defaults; a null
                        // response throws on ToString and is caught below.
                        if (int.TryParse(WebHelper.AssemblyGetUrl(url, "GetCx3dFileTotal").ToString(), out render.FileTotalCount))
                        {
                            render.ShengCount = render.MaxFileCount - render.FileTotalCount;
                            render.CalPerce = ((float)render.ShengCount / (float)render.MaxFileCount);
                        }
                    }
                    catch (Exception ex)
                    {
                        // errMess is overwritten on each failure, so it ends up holding only the
                        // last server's error.
                        errMess = "获取服务器配置:" + ex.Message;
                        loge.WriteLogs("1GetCloudServers_获取服务地址错误", url + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                loge.WriteLogs("2GetCloudServers_获取服务地址错误", ex.Message);
            }


            return list;
        }





        /// <summary>
        /// Values sent by N_UpLoadFiles_2 when creating a job; FileServer, darkMult, brightMult,
        /// SunAngle and Sharpen are not among the values it passes.
        /// </summary>
        public class Job
        {
            public string JobName;
            public int UserId;
            public int RenderType;
            public int RenderGrade;
            public int ImageWidth;
            public int ImageHeight;
            public float LightNess;
            public string ClientName;
            public string SampleRoom;
            public int CostType;
            public float CostValue;
            public string FileServer;
            public double darkMult = 2;
            public double brightMult = 2.5;
            public string SunAngle = "15";
            public string Sharpen = "1";
        }

        /// <summary>
        /// One render server read from cloudrender.ini; the count fields are filled by querying the
        /// server.
        /// </summary>
        public class CloudRenderIni
        {
            public int Id { get; set; }
            /// <summary>
            /// Set only by GetCloudRenderIni.
            /// </summary>
            public string UrlBase { get; set; }
            public int MaxFileCount;
            /// <summary>
            /// MaxFileCount minus FileTotalCount.
            /// </summary>
            public int ShengCount;
            public int FileTotalCount; //新增 任务总数，用于查询对比
            /// <summary>
            /// ShengCount divided by MaxFileCount, the value servers are ranked by.
            /// </summary>
            public float CalPerce//计算小数比
            {
                get; set;
            } 
            public string ServerName = "";
            public string RenderServer = "";
        }

        /// <summary>
        /// Re-reads and re-queries all servers, caches them sorted by CalPerce, and returns the
        /// name of the one with the most free share, or an empty string when none is configured.
        /// </summary>
        public static string GetServerName()
        {
            // 获取 cloudrender.int文件中所有的云节点
            GetCloudServers();

            CloudRenderList = CloudRenderList.OrderByDescending(m => m.CalPerce).ToList();

            if (CloudRenderList.Count >= 1)
                return CloudRenderList[0].ServerName;
            else
                return "";
        }

        #region 云渲染接口
        /// <summary>
        /// 云渲染任务+订单号
        /// </summary>
        /// <param name="UserID">用户ID</param>
        /// <returns>返回订单号 &&任务号，用&分割</returns>
        public static string GetUserJobids(int UserID, int PageInt)
        {
            try
            {
                // Any exception, including creating the client, yields an empty string.
                UploadImgFile.UploadImgFileSoapClient webClient = new UploadImgFile.UploadImgFileSoapClient();
                return webClient.GetUserJobids(UserID, 17, PageInt);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 根据任务号ID获取用户任务图
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public static CRJob GetJobById(string jobID)
        {
            try
            {
                // Any failure returns a new empty CRJob instead of throwing.
                WebCloudOperationSoapClient webClient = new WebCloudOperationSoapClient();
                return webClient.GetClientJob(jobID);
            }
            catch (Exception)
            {
                return new CRJob();
            }
        }


        /// <summary>
        /// 光圈转换 
        /// </summary>
        /// <param name="RenderGrade">光圈等级</param>
        /// <param name="RenderType">渲染类型</param>
        /// <returns></returns>
        public static float GetCostValue(int RenderGrade, int RenderType)
        {
            // Forwards to GetUserTuoBi with the same arguments.
            return GetUserTuoBi(RenderGrade, RenderType);
        }

        public static float GetUserTuoBi(int RenderGrade, int RenderType)
        {
            try
            {
                string serNum = "";
                if (AppSettingUser.ProductLibrary == 1)
                {
                    serNum = AppSettingUser.SerialCode;
                }
                else
                {
                    serNum = RegistryHelper.RegistryGetSerialCode();
                }

                // Stays -1 only when the service returns null; a reply that does not parse leaves
                // 0, because float.TryParse sets its output to 0 on failure.
                float result = -1;

                string url = Common_ConfigHelper.Read_ConfigXML_Data("Cloud-GetCostValues", ConfigType.CloudConfigXml);
                object res = WebHelper.AssemblyGetUrl(url, "GetCostValues", serNum, RenderGrade, RenderType);
                if (res != null)
                {
                    float.TryParse(res.ToString(), out result);
                }

                return result;
            }
            catch (Exception)
            {
                // Any exception, including reading the URL, also gives 0.
                return 0;
            }
        }



        //全景图 租户注册
        public static void GetPanoServer(string sericecode)
        {
            string url = GetServerData_Config.Pano_Url;
            try
            {
                // The result is discarded and exceptions are swallowed; the finally block forces a
                // garbage collection either way.
                WebHelper.AssemblyGetUrl(url, "GetPanorama", sericecode, "2000", "yigui");
            }
            catch (Exception)
            {
            }
            finally
            {
                GC.Collect();
            }
        }

        #endregion
    }
}
