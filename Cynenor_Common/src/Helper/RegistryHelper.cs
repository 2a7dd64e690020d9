/*
 * Keeps licence data under a current-user registry key and checks it against a verification
 * server. VerifyTheUser reads the stored serial and author code, posts them with the machine id
 * through PostVerify, and copies fields from the reply into AppSettingUser. It also stores the
 * FilterType field in lastFilterType, which GetFilterType later splits into
 * AppSettingUser.filterList, so GetFilterType has to run after VerifyTheUser to see that reply.
 * VerifyAuthorCode sends the same post but only reports whether RetCode is "0". Replies are
 * "a=1&b=2" text inside a body element.
 */
using Microsoft.Win32;

namespace Cynenor_Common.Helper
{
    /// <summary>
    /// 注册表中的软件注册信息（HKEY_CURRENT_USER\Software\Cynenor）
    /// </summary>
    public class RegistryHelper
    {
        /// <summary>
        /// The path is relative to HKEY_CURRENT_USER. It is public and static, so changing it moves
        /// every read and write in this class.
        /// </summary>
        public static string RegistryKeyPath = "Software\\Cynenor";

        /// <summary>
        /// 读取注册的序列号，没有时返回 ""
        /// </summary>
        public static string RegistryGetSerialCode()
        {
            // OpenSubKey returns null when the key does not exist; the using statement accepts
            // null, and the next line handles it.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKeyPath))
            {
                object value = key == null ? null : key.GetValue("SerialCode");
                // A value of any registry type is turned into text with ToString.
                return value == null ? "" : value.ToString();
            }
        }

        /// <summary>
        /// 读取注册信息中名为 name 的值，没有时返回 ""
        /// </summary>
        public static string RegistryGetByName(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKeyPath))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? "" : value.ToString();
            }
        }

        // 006 quarovia's main window: the licence check at start-up, and clearing the stored codes.
        /// <summary>上次验证时服务器返回的隐藏产品类型（GetFilterType 读取）</summary>
        private static string lastFilterType = "";

        /// <summary>
        /// 注册信息中名为 name 的本机值（如 LocalSn：本机的唯一标识），没有时返回 ""
        /// </summary>
        public static string LocalSnGetByName(string name)
        {
            return RegistryGetByName(name);
        }

        /// <summary>
        /// 清空注册信息中名为 name 的值（如重新登录前清空 SerialCode、AuthorCode）
        /// </summary>
        public static void RegeditSetValue(string name)
        {
            // CreateSubKey opens the key or creates it, so clearing works even on a machine with
            // no stored data. The value is set to "" rather than deleted, and it reads back the
            // same as a missing value.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryKeyPath))
            {
                key.SetValue(name, "");
            }
        }

        /// <summary>
        /// 软件验证：把注册的软件号、授权码和本机标识交给验证服务器（Cynenor_BaseConfig 的 LogIn-Cynenor，
        /// ZENRORO 为 LogIn-Sybetix），按它的回答设置 AppSettingUser.RetCode、PowerType、MinVersion 和定制模块权限。
        /// 服务器不能访问或回答不可读时 RetCode 为空（认证失败），PowerType 为 0。
        /// </summary>
        public static void VerifyTheUser()
        {
            // These are reset first so that an early return, from an unreachable server or a reply
            // with no body, leaves a failed state. MinVersion, the module fields and
            // lastFilterType keep their earlier values in that case.
            AppSettingUser.RetCode = "";
            AppSettingUser.PowerType = 0;
            string sn = RegistryGetSerialCode();
            string authorCode = RegistryGetByName("AuthorCode");
            AppSettingUser.SerialCode = sn;
            AppSettingUser.AuthorCode = authorCode;
            string body = PostVerify(sn, authorCode);
            if (body == null)
                return;
            AppSettingUser.RetCode = GetLineHelper.GetLineVar(body, "RetCode");
            int value;
            // A missing or non-integer PowerType or MinVersion becomes 0.
            AppSettingUser.PowerType = GetLineHelper.GetLineVar(body, "PowerType", out value) ? value : 0;
            AppSettingUser.MinVersion = GetLineHelper.GetLineVar(body, "MinVersion", out value) ? value : 0;
            AppSettingUser.CupBoard = GetLineHelper.GetLineVar(body, "CupBoard");
            AppSettingUser.WdoorType = GetLineHelper.GetLineVar(body, "WdoorType");
            AppSettingUser.BathType = GetLineHelper.GetLineVar(body, "BathType");
            AppSettingUser.EnginType = GetLineHelper.GetLineVar(body, "EnginType");
            lastFilterType = GetLineHelper.GetLineVar(body, "FilterType");
        }

        /// <summary>
        /// 管理验证（LoginVerify）：输入的授权码与注册的软件号交给验证服务器，回答 RetCode 为 0 时通过；不改变 AppSettingUser
        /// </summary>
        public static bool VerifyAuthorCode(string authorCode)
        {
            string body = PostVerify(RegistryGetSerialCode(), authorCode);
            return body != null && GetLineHelper.GetLineVar(body, "RetCode") == "0";
        }

        /// <summary>
        /// 把软件号、授权码和本机标识交给验证服务器，返回回答 &lt;body&gt; 中的文字；服务器不能访问或回答不可读时为 null
        /// </summary>
        private static string PostVerify(string sn, string authorCode)
        {
            // The endpoint is read from Cynenor_BaseConfig.xml, and one client name selects the
            // other key. A missing key gives url "", which makes WebRequest.Create throw; the
            // catch below turns that into null.
            string url = Common_ConfigHelper.Read_ConfigXML_Data(AppSettingUser.ClientName == "ZENRORO" ? "LogIn-Sybetix" : "LogIn-Cynenor", ConfigType.Cynenor_BaseConfig);
            try
            {
                var parameters = new System.Collections.Generic.Dictionary<string, string> { { "SerialCode", sn }, { "AuthorCode", authorCode }, { "LocalSn", LocalSnGetByName("LocalSn") } };
                string response = WebHelper.HttpPost(url, parameters);
                // Example: for the reply "<html><body> RetCode=0&PowerType=3 </body></html>",
                // beginpos points at "<body>", adding 6 skips those six characters, and the
                // trimmed result is "RetCode=0&PowerType=3".
                int beginpos = response.IndexOf("<body>");
                int endpos = response.IndexOf("</body>");
                if (beginpos < 0 || endpos < beginpos)
                    return null;
                return response.Substring(beginpos + 6, endpos - (beginpos + 6)).Trim();
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 验证通过后读取隐藏的定制产品类型：服务器回答的 FilterType，记录以 "!" 分隔，每条为 "大类,一级类型名,子类型文件夹"
        /// </summary>
        public static void GetFilterType()
        {
            // A new list replaces the old one on each call, so calling twice does not duplicate
            // entries.
            AppSettingUser.filterList = new System.Collections.Generic.List<ProductFilter>();
            // Example: "A,Doors,Slide!B,Bath" gives (A, Doors, Slide) and (B, Bath, ""). Empty
            // records from "!!" are dropped, and missing fields become "".
            foreach (string record in lastFilterType.Split(new[] { '!' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = record.Split(',');
                AppSettingUser.filterList.Add(new ProductFilter()
                {
                    BigClass = fields[0],
                    MainTypeName = fields.Length > 1 ? fields[1] : "",
                    GuiTypePath = fields.Length > 2 ? fields[2] : ""
                });
            }
        }
    }
}
