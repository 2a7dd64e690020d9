using Cynenor_Common.EnumClass;
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace CYNENOR_BaseService.Service_Business.DownFile
{
    /// <summary>
    /// The 3D view asked for a product it lacks (Download): the package is fetched into the product cache in the
    /// background and the 3D view is told to load it.
    /// </summary>
    public static class Down_Online_Product
    {
        public static void Fast_DownCXP_By3DCommand(string partsNumber, string urlPath)
        {
            new Thread(() =>
            {
                string local = Path.Combine(CYNENOR_Cache.SmartDownFile.CachePath, partsNumber, Path.GetFileName(new Uri(urlPath, UriKind.RelativeOrAbsolute).IsAbsoluteUri ? new Uri(urlPath).LocalPath : urlPath));
                try
                {
                    if (!File.Exists(local))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(local));
                        using (WebClient client = new WebClient())
                        {
                            client.DownloadFile(urlPath, local);
                        }
                    }
                    GarraVia.Panel_3D.SendCommand_Str(CommandSetting.LoadModelByCode, "PartsNumber=" + partsNumber + "&FilePath=" + local);
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
        }
    }
}
