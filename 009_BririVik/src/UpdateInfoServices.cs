/*
 * Fetches update notes and notice pictures from the news API at
 * GetServerData_Config.UpdateNews_Url, posting form fields that include the caller's sign value.
 * Both methods return an empty result object, not null, when the POST yields an empty or null
 * body, and otherwise deserialize the body directly.
 */
using Cynenor_Common.Helper;
using LorriVo;
using LorriVo.OnlineDecor;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;

namespace BririVik
{
    /// <summary>
    /// 获取更新信息的类
    /// </summary>
    public class UpdateInfoServices
    {
        /// <summary>
        /// 获取更新的数据
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <param name="sign"></param>
        /// <returns></returns>
        public static ResultClass<List<UpdateInfoClass>> GetSignDataList(string PageIndex, string sign)
        {
            // Asks for one page of 20 entries sorted by Version, newest first; PageIndex is passed
            // through as text.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("PageIndex", PageIndex);
            dic.Add("PageRows", "20");
            dic.Add("SortField", "Version");
            dic.Add("SortType", "desc");
            dic.Add("sign", sign);
            string results = WebHelper.HttpPost(GetServerData_Config.UpdateNews_Url + "Cx3d_News/C_Update/GetSignDataList", dic);
            if (results == "" || results == null)
            {
                return new ResultClass<List<UpdateInfoClass>>();
            }
            // A body that is not valid JSON for this type throws from DeserializeObject, and the
            // exception reaches the caller.
            ResultClass<List<UpdateInfoClass>> oResult = JsonConvert.DeserializeObject<ResultClass<List<UpdateInfoClass>>>(results);

            return oResult;
        }

        /// <summary>
        /// 获取公告图片
        /// </summary>
        /// <param name="sign"></param>
        /// <returns></returns>
        public static UpdatePic GetTitleSignDataList( string sign)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("sign", sign);
            // Only sign is posted; there is no paging for pictures.
            string results = WebHelper.HttpPost(GetServerData_Config.UpdateNews_Url + "Cx3d_News/C_Title/GetSignDataList", dic);
            if (results == "" || results == null)
            {
                return new UpdatePic();
            }
            UpdatePic oResult = JsonConvert.DeserializeObject<UpdatePic>(results);
            return oResult;
        }
    }
}
