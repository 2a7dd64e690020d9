using System.IO;

namespace report.Helper
{
    /// <summary>
    /// 文件占用状态
    /// </summary>
    public class FileStatus
    {
        /// <summary>
        /// True when the file exists and another program holds it open (it cannot be opened exclusively).
        /// </summary>
        public static bool FileIsUsed(string fileName)
        {
            if (!File.Exists(fileName))
                return false;
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }
    }
}
