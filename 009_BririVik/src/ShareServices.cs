/*
 * Calls the cloud-share web API whose base address comes from the CloudShareWebApiUrl appSetting,
 * appending paths such as api/User/GetRegister with no separator added. Each response arrives as a
 * JSON string literal, so the code removes every backslash and then the first and last character
 * before deserializing the inner object. GetShareUser lets failures propagate, while the two
 * filter queries return null on any exception.
 */
using Cynenor_Common.Helper;
using LorriVo.OnlineDecor;
using LorriVo.ShareModel;
using Newtonsoft.Json;
// using ReportDataModel;  (no type of it is used)
using System;
using System.Configuration;
using System.Net.Http;

namespace BririVik
{
    /// <summary>
    /// 云分享接口
    /// </summary>
    public class ShareServices
    {
        /// <summary>
        /// 登陆授权(返回身份)
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public static ResultInfo GetShareUser(string args)
        {
            string url = ConfigurationManager.AppSettings["CloudShareWebApiUrl"];

            // args is expected to hold three key=value pairs joined by &, read as user, serial
            // number and company; fewer than three segments throws IndexOutOfRangeException.
            string[] strs = args.Split('&');
            // Each Substring keeps everything after the first '=': for "sn=ABC" IndexOf gives 2,
            // start is 3 and length 6-1-2 = 3, giving "ABC"; a segment with no '=' has IndexOf -1
            // and is kept whole.
            string user = strs[0].Substring(strs[0].IndexOf('=') + 1, strs[0].Length - 1 - strs[0].IndexOf('='));
            string serialnumber = strs[1].Substring(strs[1].IndexOf('=') + 1, strs[1].Length - 1 - strs[1].IndexOf('='));
            string company = strs[2].Substring(strs[2].IndexOf('=') + 1, strs[2].Length - 1 - strs[2].IndexOf('='));

            // Only company and serial number are sent, inserted into the query string without URL
            // encoding.
            string rsp = WebHelper.HttpGet(string.Format(url + "api/User/GetRegister?company={0}&sn={1}", company, serialnumber));

            ResultInfo result = null;
            // All three branches unwrap and deserialize the same way. Example: raw text
            // "{\"ID\":5}" loses its backslashes to "{"ID":5}", then its last and first quote to
            // {"ID":5}.
            if (rsp.Contains("软件号已经注册过"))
            {
                rsp = rsp.Replace("\\", "");
                // An empty response makes Substring(0, -1) throw, and nothing in this method
                // catches it.
                rsp = rsp.Substring(0, rsp.Length - 1);
                rsp = rsp.Substring(1);
                result = JsonConvert.DeserializeObject<ResultInfo>(rsp);

                var info = result.ID;
            }
            else
            {
                if (rsp.Contains("false"))
                {
                    rsp = rsp.Replace("\\", "");
                    rsp = rsp.Substring(0, rsp.Length - 1);
                    rsp = rsp.Substring(1);
                    result = JsonConvert.DeserializeObject<ResultInfo>(rsp);
                }
                else
                {
                    rsp = rsp.Replace("\\", "");
                    rsp = rsp.Substring(0, rsp.Length - 1);
                    rsp = rsp.Substring(1);
                    result = JsonConvert.DeserializeObject<ResultInfo>(rsp);
                    if (result.ID != 0)
                    {
                        var info = result.ID;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 获取橱柜筛选条件
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        public static FilterModel Gethouse(string company)
        {
            try
            {
                string url = ConfigurationManager.AppSettings["CloudShareWebApiUrl"];
                url = url + "api/Filter/Gethouse?company=" + company;

                // The call blocks on .Result; any network, body or JSON failure lands in the catch
                // and returns null.
                using (HttpClient client = new HttpClient(new HttpClientHandler()))
                {
                    HttpResponseMessage response = client.GetAsync(url).Result;
                    // A non-success status is only printed; its body is still unwrapped and
                    // parsed.
                    Console.WriteLine(response.StatusCode);
                    string apiResult = response.Content.ReadAsStringAsync().Result;
                    // Same unwrapping as GetShareUser: drop backslashes, then the surrounding
                    // quote characters.
                    apiResult = apiResult.Replace("\\", "");
                    apiResult = apiResult.Substring(0, apiResult.Length - 1);
                    apiResult = apiResult.Substring(1);

                    return JsonConvert.DeserializeObject<FilterModel>(apiResult);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 获取柜体筛选条件
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        public static FilterModel GetCabinet(string company)
        {
            try
            {
                string url = ConfigurationManager.AppSettings["CloudShareWebApiUrl"];
                // Same request and unwrapping as Gethouse, differing only in the
                // api/Filter/GetUnit path.
                url = url + "api/Filter/GetUnit?company=" + company;

                using (HttpClient client = new HttpClient(new HttpClientHandler()))
                {
                    HttpResponseMessage response = client.GetAsync(url).Result;
                    Console.WriteLine(response.StatusCode);
                    string apiResult = response.Content.ReadAsStringAsync().Result;
                    apiResult = apiResult.Replace("\\", "");
                    apiResult = apiResult.Substring(0, apiResult.Length - 1);
                    apiResult = apiResult.Substring(1);

                    return JsonConvert.DeserializeObject<FilterModel>(apiResult);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
