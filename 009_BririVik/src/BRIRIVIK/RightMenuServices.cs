/*
 * Wraps the web calls behind the product library, sign-in and start-up downloads. Each public
 * method builds a form with Form, posts it through Post or PostList, and returns the deserialized
 * answer. GetClient picks the client name sent. Several calls also send the signed-in user's Id or
 * Token from WebSetting.LoginResultData; both are "" in a new LoginResultModel.
 */
using Cynenor_Common;
using Cynenor_Common.Helper;
using BRIRIVIK.Helper;
using LorriVo;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BRIRIVIK
{
    /// <summary>
    /// 右侧产品库使用的网络接口
    /// </summary>
    public class RightMenuServices
    {
        /// <summary>
        /// 请求接口时使用的客户名：0 为当前客户名，其它为产品共享客户名
        /// </summary>
        public static string GetClient(int type)
        {
            // Any type other than 0, such as 1 or -1, selects the shared client name.
            return type == 0 ? AppSettingUser.ClientName : AppSettingUser.GetProductShar_ClientName();
        }

        // 006 quarovia's main window and product-library panel: the web calls behind the panel, the sign-in and the files
        // downloaded at start-up. Each posts its form to the decoration site (WebSetting) and reads the JSON answer; a
        // failed request answers null (an empty list where the callers loop over the answer).

        private static T Post<T>(string url, Dictionary<string, string> form) where T : class
        {
            try
            {
                string json = WebHelper.HttpPost(url, form);
                // An empty body returns null without deserializing; a JSON "null" body also gives
                // null.
                return string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static List<T> PostList<T>(string url, Dictionary<string, string> form)
        {
            // Methods that call PostList never return null. Those that call Post<List<T>> directly
            // (GetUserPermission, GetDownDataList, GetDoorSet_Online, DZ_ColorMatThcik) can.
            return Post<List<T>>(url, form) ?? new List<T>();
        }

        private static Dictionary<string, string> Form(params string[] keyValues)
        {
            var form = new Dictionary<string, string>();
            // Reads pairs two at a time. An odd trailing key is dropped, so Form("a","1","b")
            // gives {a:"1"}. A null value becomes "", and a repeated key keeps its last value.
            for (int i = 0; i + 1 < keyValues.Length; i += 2)
                form[keyValues[i]] = keyValues[i + 1] ?? "";
            return form;
        }

        /// <summary>云端自动登录（软件号和授权码）：Data 为用户信息 JSON</summary>
        public static ResultClass<object> AuToLogIn(string sign, string serialCode, string authorCode)
        {
            // Posts to DecorationWeb; the later calls use WebInterUrl, which starts with the same
            // value.
            return Post<ResultClass<object>>(WebSetting.DecorationWeb + "api/user/autologin", Form("sign", sign, "sf", serialCode, "authorcode", authorCode, "client", GetClient(0)));
        }

        /// <summary>在线登录后登记本机网卡地址</summary>
        public static ResultClass<object> SubmitCLogin(string userId, string mac)
        {
            return Post<ResultClass<object>>(WebSetting.WebInterUrl + "api/user/submitclogin", Form("userid", userId, "mac", mac));
        }

        /// <summary>检查登录用户的网卡地址是否与登记的一致</summary>
        public static ResultClass<object> CheckMacAddr(string userId, string mac)
        {
            return Post<ResultClass<object>>(WebSetting.WebInterUrl + "api/user/checkmac", Form("userid", userId, "mac", mac));
        }

        /// <summary>在线用户的功能权限</summary>
        public static List<Online_UserPermission> GetUserPermission()
        {
            // Sends the user's Id and Token as they are at call time.
            return Post<List<Online_UserPermission>>(WebSetting.WebInterUrl + "api/user/permission", Form("userid", WebSetting.LoginResultData.Id, "token", WebSetting.LoginResultData.Token));
        }

        /// <summary>启动时要下载的工艺文件</summary>
        public static List<TechnologyFile> GetDownDataList()
        {
            return Post<List<TechnologyFile>>(WebSetting.WebInterUrl + "api/dz/technologyfiles", Form("client", GetClient(0), "token", WebSetting.LoginResultData.Token));
        }

        /// <summary>在线门型设置</summary>
        public static List<DZ_DoorSet> GetDoorSet_Online()
        {
            return Post<List<DZ_DoorSet>>(WebSetting.WebInterUrl + "api/dz/doorset", Form("client", GetClient(0), "token", WebSetting.LoginResultData.Token));
        }

        /// <summary>兼容色（颜色、基材、厚度）</summary>
        public static List<DZ_ColorMatThick> DZ_ColorMatThcik()
        {
            return Post<List<DZ_ColorMatThick>>(WebSetting.WebInterUrl + "api/dz/colormatthick", Form("client", GetClient(0), "token", WebSetting.LoginResultData.Token));
        }

        /// <summary>在线定制产品的类型树（大类为 bigClass）</summary>
        public static CodeResult<List<DZ_ProductType>> GetTreeDataList(string bigClass)
        {
            return Post<CodeResult<List<DZ_ProductType>>>(WebSetting.WebInterUrl + "api/dz/producttypes", Form("bigclass", bigClass, "client", GetClient(0), "token", WebSetting.LoginResultData.Token));
        }

        /// <summary>在线定制产品（类型 typeId 的第 pageIndex 页）</summary>
        public static CodeResult<List<DZ_Products>> GetDataList(int pageIndex, string typeId, string bigClass)
        {
            return Post<CodeResult<List<DZ_Products>>>(WebSetting.WebInterUrl + "api/dz/products", Form("pageindex", pageIndex.ToString(), "typeid", typeId, "bigclass", bigClass, "client", GetClient(0), "token", WebSetting.LoginResultData.Token));
        }

        /// <summary>定制组合的类型、某类型下的组合</summary>
        public static List<TableType> Get_DZ_ComposeType()
        {
            List<TableType> list = PostList<TableType>(WebSetting.WebInterUrl + "api/dz/composetypes", Form("client", GetClient(0)));
            // 标准模块（在线）：the panel fetches a node's modules from the web (Get_DZ_Compose) only for this soft type
            list.ForEach(t => t.softtype = LorriVo.Enums.E_SoftWareType.BiaoZhunWoWo);
            return list;
        }

        public static List<TableCompose> Get_DZ_Compose(string typeId)
        {
            return PostList<TableCompose>(WebSetting.WebInterUrl + "api/dz/composes", Form("typeid", typeId, "client", GetClient(0)));
        }

        /// <summary>收藏商品的分类</summary>
        public static List<tbl_type> GetCustomPartsTypes()
        {
            return PostList<tbl_type>(WebSetting.UrlPartsBaseType + "api/partsbase/customtypes", Form("sf", AppSettingUser.SerialCode));
        }

        /// <summary>素材库的色系、风格（type 1：公共素材库）</summary>
        public static List<PartsBaseColor> SelectPartsBaseColor(int type)
        {
            // Type 1 selects the shared client and anything else the own client.
            // SelectPartsBasePartsType passes type straight to GetClient instead, so -1 selects
            // the shared client there but the own client here.
            return PostList<PartsBaseColor>(WebSetting.UrlPartsBaseType + "api/partsbase/color", Form("client", GetClient(type == 1 ? 1 : 0)));
        }

        public static List<PartsBaseStyle> SelectPartsBaseStyle(int type)
        {
            return PostList<PartsBaseStyle>(WebSetting.UrlPartsBaseType + "api/partsbase/style", Form("client", GetClient(type == 1 ? 1 : 0)));
        }

        /// <summary>素材库分类（type 0：本公司，1：公共）</summary>
        public List<LorriVo.MotorFurnitureModel.TablePartsType> SelectPartsBasePartsType(int type)
        {
            // An instance method, unlike the static calls above, so callers need a
            // RightMenuServices object.
            return PostList<LorriVo.MotorFurnitureModel.TablePartsType>(WebSetting.UrlPartsBaseType + "api/partsbase/partstype", Form("client", GetClient(type), "sf", AppSettingUser.SerialCode));
        }

        /// <summary>素材库商品：第 pageIndex 页，分类、名称、排序（升降序、排序字段）</summary>
        public ModelProductList SelectPartsBase(string pageIndex, string typeId, string name, string serialCode, string isAsc, string orderBy)
        {
            // Defaults to no style or colour filter and type 1, which GetClient maps to the shared
            // client.
            return SelectPartsBase(pageIndex, typeId, name, serialCode, isAsc, orderBy, "", "", 1);
        }

        /// <summary>素材库商品，加风格、色系筛选；type 0 本公司素材，1 公共素材</summary>
        public ModelProductList SelectPartsBase(string pageIndex, string typeId, string name, string serialCode, string isAsc, string orderBy, string styleId, string colorId, int type)
        {
            // String arguments go through unchanged, except that null values become "" in Form.
            return Post<ModelProductList>(WebSetting.UrlPartsBase + "api/partsbase/products", Form("pageindex", pageIndex, "typeid", typeId, "name", name, "sf", serialCode, "isasc", isAsc, "orderby", orderBy, "styleid", styleId, "colorid", colorId, "client", GetClient(type)));
        }

        /// <summary>收藏的商品（分类 typeId，"-1" 为全部）</summary>
        public ModelProductList SelectPartsBaseShouCang(int pageIndex, string serialCode, string typeId)
        {
            // Only the page index is converted; the type id is passed as given.
            return Post<ModelProductList>(WebSetting.UrlPartsBase + "api/partsbase/collect", Form("pageindex", pageIndex.ToString(), "sf", serialCode, "typeid", typeId));
        }
    }
}
