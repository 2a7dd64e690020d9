namespace BRIRIVIK.Helper
{
    /// <summary>
    /// 网络接口地址设置（主程序按客户名赋值）
    /// </summary>
    public class WebSetting
    {
        /// <summary>装修/模型库网站地址，以 / 结尾（程序配置 DecorationWeb，没有时为内置地址）</summary>
        public static string DecorationWeb = System.Configuration.ConfigurationManager.AppSettings["DecorationWeb"] ?? "http://203.0.113.10:94/";

        /// <summary>程序目录，以目录分隔符结尾</summary>
        public static string exePath = System.AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>在线登录的结果（登录成功后由主程序赋值）</summary>
        public static LoginResultModel LoginResultData = new LoginResultModel();
        // 006 quarovia's main window: the addresses it sets from the client config.
        /// <summary>素材库接口地址、分类接口地址和文件下载地址（以 / 结尾）</summary>
        public static string UrlPartsBase = DecorationWeb;
        public static string UrlPartsBaseType = DecorationWeb;
        public static string UrlPartsBaseDownLoad = DecorationWeb;
        /// <summary>在线定制产品接口地址</summary>
        public static string WebInterUrl = DecorationWeb;
    }
}
