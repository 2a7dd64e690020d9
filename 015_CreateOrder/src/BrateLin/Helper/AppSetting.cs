/*
 * Process-wide static settings: session identifiers, a token and WCF connection values that any
 * caller can read or overwrite. InstallDirectory returns an assigned value if there is one,
 * otherwise the parent of the working directory captured when the class is initialised.
 */
using System;
using BrateLin.DorlalinModels;

namespace BrateLin.Helper
{
    internal class AppSetting
    {
        private static string installDirectory;
        public static string InstallDirectory
        {
            get
            {
                // A directory that was set is returned as it is.
                if (installDirectory != null) return installDirectory;
                // Drops the last separator and everything after it, so C:\App\bin gives C:\App.
                string TheName = CurrentDirectory;
                //获取当前绝对路径
                int index = TheName.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                //截取目录
                return TheName.Substring(0, index);
            }

            set
            {
                // Assigning null brings back the derived parent-of-working-directory value on the
                // next read.
                installDirectory = value;
            }
        }

        public static string MId { get; set; }
        public static string DealerUserID { get; set; }
        public static string DealerId { get; set; }
        public static string userKey { get; set; }

        public static string token = "";
        /// <summary>
        /// Read once at type initialisation, so a later change of the process working directory
        /// doesn't move InstallDirectory.
        /// </summary>
        public static string CurrentDirectory = Environment.CurrentDirectory;

        public static string WcfUserName = "service_user";
        public static string WcfPwd = "<WCF_PASSWORD>";
        public static string WcfUrl = "http://orders.example/";
    }
}
