/*
 * Small cache helpers: a file's MD5, passed through from the 3D view's file helper, and removal of
 * a stored JSON result under JsonPath.
 */
using System;
using System.IO;

namespace CYNENOR_Cache
{
    /// <summary>
    /// 缓存的工具：文件 MD5，和按名称缓存的接口结果（程序目录 cache\json\名称.json）
    /// </summary>
    public static class SmartCache
    {
        public static string JsonPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cache", "json");

        /// <summary>文件内容的 MD5（32 位小写十六进制），读取失败时返回 ""</summary>
        public static string GetMD5HashFromFile(string fileName)
        {
            return WPF3D.Helper.FileHelper.GetMD5HashFromFile(fileName);
        }

        /// <summary>删除名为 name 的缓存结果，下次从服务器重新取</summary>
        public static void Delete_CacheJsonObj(string name)
        {
            string file = Path.Combine(JsonPath, name + ".json");
            // A name with no stored file is skipped, so calling this twice does not throw.
            if (File.Exists(file))
                File.Delete(file);
        }
    }
}
