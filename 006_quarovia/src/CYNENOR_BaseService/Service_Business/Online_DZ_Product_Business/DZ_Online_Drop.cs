/*
 * Turns a product from the online custom library into something the 3D view can load. Fetch places
 * the package in the shared product cache and returns its local path, or "" on any failure. One
 * SendInterProduct overload builds a CommandTo3DModel from a product object. The other first looks
 * the product up by code on the web service, then returns the load text as a string.
 */
using BRIRIVIK.Helper;
using Cynenor_Common.EnumClass;
using Cynenor_Common.Helper;
using LorriVo;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace CYNENOR_BaseService.Service_Business.Online_DZ_Product_Business
{
    /// <summary>
    /// An online custom product dropped on the 3D view: its package is fetched into the product cache (kept when the MD5
    /// matches) and the command that loads it is returned; null or "" when the product cannot be had.
    /// </summary>
    public class DZ_Online_Drop
    {
        private static string Fetch(DZ_Products product)
        {
            // A missing product or package address gives "", the same result as a failed download.
            if (product == null || string.IsNullOrEmpty(product.FilePath))
                return "";
            // A FilePath ending in a.zip is stored as cache\a\a.zip.
            string local = Path.Combine(CYNENOR_Cache.SmartDownFile.CachePath, Path.GetFileNameWithoutExtension(product.FilePath), Path.GetFileName(product.FilePath));
            try
            {
                // An existing file is reused as is when the product carries no MD5. The comparison
                // ignores case, so an upper-case hash from the server still matches.
                if (File.Exists(local) && (string.IsNullOrEmpty(product.MD5Code) || string.Equals(WPF3D.Helper.FileHelper.GetMD5HashFromFile(local), product.MD5Code, StringComparison.OrdinalIgnoreCase)))
                    return local;
                // Otherwise the package is downloaded again over any old copy. The folder is
                // created first so the download has a place to write.
                Directory.CreateDirectory(Path.GetDirectoryName(local));
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(product.FilePath, local);
                }
                return local;
            }
            catch (Exception)
            {
                // Network and disk errors alike end here, and callers read "" as "product not
                // available".
                return "";
            }
        }

        /// <summary>产品（在线定制产品库的）：下载后返回载入命令</summary>
        public CommandTo3DModel SendInterProduct(DZ_Products product)
        {
            string local = Fetch(product);
            if (local == "")
                return null;
            return new CommandTo3DModel()
            {
                CommandId = (int)CommandSetting.LoadModelByCode,
                CommandInfo = "FilePath=" + local + "&Name=" + product.Name + "&Id=" + product.Id
            };
        }

        /// <summary>插件给的产品代码：查到产品并下载后返回载入命令的数据</summary>
        public string SendInterProduct(string code)
        {
            DZ_Products product = null;
            try
            {
                // If the lookup or the JSON fails, product stays null, Fetch returns "" and the
                // caller gets "".
                string json = WebHelper.HttpPost(WebSetting.WebInterUrl + "api/dz/productbycode", new Dictionary<string, string> { { "code", code } });
                product = JsonConvert.DeserializeObject<DZ_Products>(json);
            }
            catch (Exception)
            {
            }
            string local = Fetch(product);
            return local == "" ? "" : "FilePath=" + local + "&Code=" + code;
        }
    }
}
