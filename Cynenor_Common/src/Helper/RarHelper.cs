/*
 * Builds an archive by running an external rar command-line program and waiting for it to finish.
 * Success is judged from its exit code and from whether the output file exists afterward.
 */
using System.Diagnostics;
using System.IO;

namespace Cynenor_Common.Helper
{
    /// <summary>
    /// rar 打包：用 WinRAR 的命令行程序（程序目录下的 rar.exe，或 app.config RarExe 指定的）把目录下全部文件打进 savePath
    /// </summary>
    public class RarHelper
    {
        public static bool CompressRar_Direct(string dir, string savePath)
        {
            string exe = System.Configuration.ConfigurationManager.AppSettings["RarExe"];
            if (string.IsNullOrEmpty(exe))
                exe = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "rar.exe");
            if (!File.Exists(exe))
                return false;
            // "a" adds files, -ep1 stores paths relative to dir, -r recurses into subfolders, and
            // -y answers yes to prompts. The quotes keep paths with spaces intact.
            ProcessStartInfo info = new ProcessStartInfo(exe, "a -ep1 -r -y \"" + savePath + "\" \"" + Path.Combine(dir, "*") + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using (Process p = Process.Start(info))
            {
                p.WaitForExit();
                return p.ExitCode == 0 && File.Exists(savePath);
            }
        }
    }
}
