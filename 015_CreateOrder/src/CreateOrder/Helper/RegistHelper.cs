using System;
using Microsoft.Win32;
using System.Windows;

namespace CreateOrder.Helper
{
    /// <summary>
    /// Reads and writes values under HKEY_CURRENT_USER\CYNENOR\DORLALIN, the per-user settings store;
    /// IsRegeditCynenor creates that path if it is absent.
    /// </summary>
    public class RegistHelper
    {
        /// <summary>
        /// 取出注册表
        /// </summary>
        /// <param name="name">键名</param>
        /// <returns></returns>
        public static string GetRegistData(string name)
        {
            // Any failure, including a missing key path or a missing value (null ToString), is
            // reported as an empty string, so callers cannot tell "absent" from "stored as empty".
            try
            {
                string registData;
                RegistryKey HKXbase = Registry.CurrentUser;
                RegistryKey HKML = HKXbase.OpenSubKey("CYNENOR", true);
                RegistryKey dandy = HKML.OpenSubKey("DORLALIN", true);
                registData = dandy.GetValue(name).ToString();
                return registData;
            }
            catch (Exception exp)
            {
                return "";
            }
        }

        /// <summary>
        /// 写入注册表
        /// </summary>
        /// <param name="name">项名</param>
        /// <param name="tovalue">值</param>
        public static void WTRegedit(string name, string tovalue)
        {
            // Throws if CYNENOR\DORLALIN does not exist yet, so IsRegeditCynenor must run before the
            // first write.
            RegistryKey HKXbase = Registry.CurrentUser;
            RegistryKey HKML = HKXbase.OpenSubKey("CYNENOR", true);
            RegistryKey dandy = HKML.OpenSubKey("DORLALIN", true);
            dandy.SetValue(name, tovalue);
        }

        /// <summary>
        /// 删除指定项
        /// </summary>
        /// <param name="name">项名</param>
        public static void DeleteRegist(string name)
        {
            string[] aimnames;
            RegistryKey software = Registry.CurrentUser;
            // Works under CurrentUser\SOFTWARE\XXX, not under the CYNENOR key the other methods
            // use.
            RegistryKey aim = software.OpenSubKey("SOFTWARE", true);
            RegistryKey aimdir = aim.OpenSubKey("XXX", true);
            aimnames = aimdir.GetSubKeyNames();
            foreach (string aimKey in aimnames)
            {
                // Name comparison is exact and case-sensitive, while registry names themselves are
                // case-insensitive.
                if (aimKey == name)
                    aimdir.DeleteSubKeyTree(name);
            }
        }

        /// <summary>
        /// 导出CurrentUser项下是否有指定名称项
        /// </summary>
        /// <param name="name">项名</param>
        /// <returns></returns>
        public static bool IsRegeditExit(string name)
        {
            bool _exit = false;
            string[] subkeyNames;
            RegistryKey software = Registry.CurrentUser;
            // Only direct children of HKEY_CURRENT_USER are checked, not deeper keys.
            subkeyNames = software.GetSubKeyNames();      //取得该项下所有子项名称的一个数组。
            foreach (string keyName in subkeyNames)      //遍历整个数组
            {
                if (keyName == name)    //判断子项的名称
                {
                    _exit = true;
                    return _exit;
                }
            }
            return _exit;
        }


        /// <summary>
        /// 若不存在则创建CXMT及其下的IMCS项
        /// </summary>
        public static void IsRegeditCynenor()
        {
            RegistryKey software = Registry.CurrentUser;
            // Order matters: CYNENOR must exist before IsRegeditExit2 opens it, or that call
            // throws on a null key.
            if (!IsRegeditExit("CYNENOR"))
            {
                RegistryKey ds = software.CreateSubKey("CYNENOR");
            }
            if (!IsRegeditExit2("DORLALIN"))
            {
                RegistryKey dsd = software.OpenSubKey("CYNENOR", true);
                RegistryKey dsd1 = dsd.CreateSubKey("DORLALIN");
            }
        }



        /// <summary>
        /// 导出CXMT项下是否有指定名称项
        /// </summary>
        /// <param name="name">项名</param>
        /// <returns></returns>
        public static bool IsRegeditExit2(string name)
        {
            bool _exit = false;
            string[] subkeyNames;
            RegistryKey software = Registry.CurrentUser;
            // Throws if CYNENOR is missing; callers must create it first.
            RegistryKey aimdir = software.OpenSubKey("CYNENOR", true);
            subkeyNames = aimdir.GetSubKeyNames();      //取得该项下所有子项名称的一个数组。
            foreach (string keyName in subkeyNames)      //遍历整个数组
            {
                if (keyName == name)    //判断子项的名称
                {
                    _exit = true;
                    return _exit;
                }
            }
            return _exit;
        }
    }
}
