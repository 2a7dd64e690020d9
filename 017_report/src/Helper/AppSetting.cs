using System.Collections.Generic;
using System.Configuration;

namespace report.Helper
{
    /// <summary>
    /// 程序参数与配置：the start arguments (token sign [type price]) and the App.config settings.
    /// </summary>
    public class AppSetting
    {
        /// <summary>
        /// 登录令牌，sent as the bearer token of the quote request
        /// </summary>
        public static string Token { get; set; }
        /// <summary>
        /// 标识
        /// </summary>
        public static string Sign { get; set; }
        /// <summary>
        /// 报表类型（1 工厂报价，2 经销商报价）
        /// </summary>
        public static string Type { get; set; }
        /// <summary>
        /// 报价系数
        /// </summary>
        public static string Price { get; set; }

        // Used when App.config has no value for the key.
        private static readonly Dictionary<string, string> Defaults = new Dictionary<string, string>
        {
            { "ReportDataFile", "\\tempxml\\allgroup.xml" },
            { "QuoteServiceHost", "https://api.quote-service.example" },
            { "ReportDataServerAddress", "http://127.0.0.1:8734/ReportDataServer.asmx" },
        };

        /// <summary>
        /// 报价服务地址
        /// </summary>
        public static string QuoteServiceHost { get; set; } = GetConfig("QuoteServiceHost");

        /// <summary>
        /// 报表服务地址 (ReportDataServer SOAP endpoint)
        /// </summary>
        public static string ReportDataServerAddress { get; set; } = GetConfig("ReportDataServerAddress");

        /// <summary>
        /// 读取App.config中appSettings的值
        /// </summary>
        public static string GetConfig(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            if (value == null)
                Defaults.TryGetValue(key, out value);
            return value;
        }
    }
}
