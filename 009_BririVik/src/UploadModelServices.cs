/*
 * Calls the parts-base web API at WebSetting.DecorationWeb through WebHelper, sending form fields
 * or a query string, and deserializes each reply with Json.NET. Every reply is unwrapped the same
 * way: all backslashes are removed, then the first and last characters are dropped, which turns a
 * quoted, escaped JSON string into raw JSON. For example, the reply "{\"Id\":1}", outer quotes
 * included, becomes {"Id":1}. A reply shorter than two characters makes Substring throw, and any
 * backslash that belongs to the data itself is lost as well.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Cynenor_Common.Helper;
using LorriVo;
using BRIRIVIK;
using BRIRIVIK.Helper;
using Cynenor_Common;

namespace BririVik
{
    public class UploadModelServices
    {
        /// <summary>
        /// Requests one page of 24 items with fixed ordering fields; sf and id come from the
        /// caller, and the page index and ptype are sent as decimal strings.
        /// </summary>
        public static ModelProductList GetDataList(int UploadPageIndex, string sf, string id, int ptype)
        {
            #region[  修改]   
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("PageIndex", UploadPageIndex.ToString());
            dic.Add("PageRows", "24");
            dic.Add("OrderBy", "2");
            dic.Add("IsAsc", "1");
            dic.Add("sf", sf);
            dic.Add("tId", id);
            dic.Add("ptype", ptype.ToString());
            string a = WebHelper.HttpPost(WebSetting.DecorationWeb + "/api/PartsBase/PostSelfProducts", dic);
            a = a.Replace("\\", "");
            // This drops the outer quote characters left after the backslashes are removed; it
            // assumes they are there.
            a = a.Substring(1, a.Length - 2);
            #endregion

            return JsonConvert.DeserializeObject<ModelProductList>(a);
        }

        /// <summary>
        /// 删除自己上传的模型文件
        /// </summary>
        /// <param name="sf"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static ResultClass<string> Delete(string sf, string id)
        {
            #region[  修改]   
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("sf", sf);
            dic.Add("id", id);
            // Here sf comes from the caller, while the type-editing methods below always send
            // AppSettingUser.SerialCode.
            string a = WebHelper.HttpPost(WebSetting.DecorationWeb + "/api/PartsBase/PostDelProduct", dic);
            a = a.Replace("\\", "");
            a = a.Substring(1, a.Length - 2);
            #endregion
            return JsonConvert.DeserializeObject<ResultClass<string>>(a);
        }

        /// <summary>
        /// 获取网络正式部署的前端
        /// </summary>
        /// <param name="type"></param>不用，之前可能是获取模板，现在不做改变
        /// <returns></returns>
        public static List<ModelUrl> GetModelUrl(int type = 1)
        {
            var url = WebSetting.DecorationWeb + "/api/PartsBase/ModelUrl";
            // The client value is concatenated into the query string as is, without URL encoding.
            var client = RightMenuServices.GetClient(0);
            string a = WebHelper.HttpGet(url + "?Client=" + client);
            a = a.Replace("\\", "");
            a = a.Substring(1, a.Length - 2);
            return JsonConvert.DeserializeObject<List<ModelUrl>>(a);
        }

    
        /// <summary>
        /// 修改自己上传模型文件分类
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="PId"></param>
        /// <param name="flag"></param>
        /// <param name="Name"></param>
        /// <returns></returns>
        public static ResultClass<string> EditUserPartsType(string Id,string PId,string flag,string Name)
        {
            #region[  修改]   
            // The identity comes from AppSettingUser.SerialCode, not from a parameter, so the
            // change applies to the current user's serial code.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("sf", AppSettingUser.SerialCode);
            dic.Add("Id", Id);
            dic.Add("PId", PId);
            dic.Add("flag", flag);
            dic.Add("Name", Name);
            string a = WebHelper.HttpPost(WebSetting.DecorationWeb + "/api/PartsBase/EditUserPartsType", dic);
            a = a.Replace("\\", "");
            a = a.Substring(1, a.Length - 2);
            #endregion
            return JsonConvert.DeserializeObject<ResultClass<string>>(a);
        }

        /// <summary>
        /// 获取自己上传模型文件分类
        /// </summary>
        /// <returns></returns>
        public static List<tbl_producttype> GetUserPartsType()
        {
            #region[  修改]   
            
            // This sends the same serial code as EditUserPartsType, here in the query string.
            string a = WebHelper.HttpGet(WebSetting.DecorationWeb + "/api/PartsBase/UserPartsType?sf=" + AppSettingUser.SerialCode);
            a = a.Replace("\\", "");
            a = a.Substring(1, a.Length - 2);
            #endregion
            return JsonConvert.DeserializeObject<List<tbl_producttype>>(a);
        }

        /// <summary>
        /// 删除自己上传模型文件分类
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static ResultClass<string> DelUserPartsType(string Id)
        {
            #region[  修改]   
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Only the serial code and Id are sent; the reply's ResultClass carries the outcome,
            // and nothing is checked here.
            dic.Add("sf", AppSettingUser.SerialCode);
            dic.Add("Id", Id);
            string a = WebHelper.HttpPost(WebSetting.DecorationWeb + "/api/PartsBase/DelUserPartsType", dic);
            a = a.Replace("\\", "");
            a = a.Substring(1, a.Length - 2);
            #endregion
            return JsonConvert.DeserializeObject<ResultClass<string>>(a);
        }


        /// <summary>
        /// 获取材质库
        /// </summary>
        /// <returns></returns>
        public static List<MatClass> GetMat()
        {
            #region[  修改]   
            // The client name is lowercased before it is sent, the same as in GetStyle.
            var client = AppSettingUser.GetProductShar_ClientName();
            string a = WebHelper.HttpGet(WebSetting.DecorationWeb + "/api/PartsBase/Mat?client=" + client.ToLower());
            a = a.Replace("\\", "");
            a = a.Substring(1, a.Length - 2);
            #endregion
            return JsonConvert.DeserializeObject<List<MatClass>>(a);
        }


        /// <summary>
        /// 获取风格库
        /// </summary>
        /// <returns></returns>
        public static List<StyleClass> GetStyle()
        {
            #region[  修改]   
            var client = AppSettingUser.GetProductShar_ClientName();
            string a = WebHelper.HttpGet(WebSetting.DecorationWeb + "/api/PartsBase/style?client=" + client.ToLower());
            a = a.Replace("\\", "");
            a = a.Substring(1, a.Length - 2);
            #endregion
            // The reply is deserialized straight into the list; a JSON null gives null rather than
            // an empty list.
            return JsonConvert.DeserializeObject<List<StyleClass>>(a);
        }
    }
}
