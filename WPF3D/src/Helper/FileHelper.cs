using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace WPF3D.Helper
{
    /// <summary>
    /// 文件与目录辅助方法
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// 删除目录下的全部文件和子目录；deleteSelf 为 true 时连目录本身一起删除
        /// </summary>
        public static void DeleteDir(string dir, bool deleteSelf)
        {
            if (!Directory.Exists(dir))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(dir))
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }
            foreach (string sub in Directory.GetDirectories(dir))
            {
                DeleteDir(sub, true);
            }
            if (deleteSelf)
            {
                Directory.Delete(dir);
            }
        }

        /// <summary>
        /// 文件内容的 MD5（32 位小写十六进制），读取失败时返回 ""
        /// </summary>
        public static string GetMD5HashFromFile(string fileName)
        {
            try
            {
                using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (MD5 md5 = MD5.Create())
                {
                    byte[] hash = md5.ComputeHash(file);
                    StringBuilder sb = new StringBuilder();
                    foreach (byte b in hash)
                    {
                        sb.Append(b.ToString("x2"));
                    }
                    return sb.ToString();
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 复制目录（含子目录）到 destDir；overwrite 为 true 时覆盖同名文件
        /// </summary>
        public static void CopyDirectory(string sourceDir, string destDir, bool overwrite)
        {
            Directory.CreateDirectory(destDir);
            foreach (string file in Directory.GetFiles(sourceDir))
            {
                File.Copy(file, Path.Combine(destDir, Path.GetFileName(file)), overwrite);
            }
            foreach (string sub in Directory.GetDirectories(sourceDir))
            {
                CopyDirectory(sub, Path.Combine(destDir, Path.GetFileName(sub)), overwrite);
            }
        }

        /// <summary>
        /// 图片字节（png/jpg...）转为 WPF 的 BitmapImage
        /// </summary>
        public static System.Windows.Media.Imaging.BitmapImage ByteArrayToBitmapImage(byte[] bytes)
        {
            System.Windows.Media.Imaging.BitmapImage image = new System.Windows.Media.Imaging.BitmapImage();
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                image.BeginInit();
                image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
            }
            image.Freeze();
            return image;
        }

        // 006 quarovia's main window
        /// <summary>清空目录下的全部文件和子目录，保留目录本身</summary>
        public static void DeleteDir(string dir)
        {
            DeleteDir(dir, false);
        }

        /// <summary>文件大小（字节），文件不存在时为 0</summary>
        public static double GetFileSize(string fileName)
        {
            return File.Exists(fileName) ? new FileInfo(fileName).Length : 0;
        }
    }
}
