/*
 * Holds service endpoints read once from appSettings when the type is first used, each falling
 * back to a built-in default when its key is absent.
 */
using System.Configuration;

namespace BririVik
{
    public class GetServerData_Config
    {
        /// <summary>
        /// Only a missing key yields null and falls back to the default; a key present with an
        /// empty value is kept as an empty string.
        /// </summary>
        public static string CYNENOR_UpModel_Url = ConfigurationManager.AppSettings["CYNENOR_UpModel_Url"] ?? "http://203.0.113.41:94/Remote/PartsProduct.asmx";

        /// <summary>更新日志/公告接口地址（app.config UpdateNewsWebApiUrl），以 / 结尾</summary>
        public static string UpdateNews_Url = ConfigurationManager.AppSettings["UpdateNewsWebApiUrl"] ?? "https://api.render-vendor.example/";

        /// <summary>全景图租户注册服务（app.config PanoServerUrl）</summary>
        public static string Pano_Url = ConfigurationManager.AppSettings["PanoServerUrl"] ?? "http://www.render-vendor.example/pbg/AutoRegister/GetPanoramasitt.asmx";
    }
}
