/*
 * Extracts any archive format that SharpCompress detects from the file's contents, creating
 * targetDir first.
 */
using SharpCompress.Archives;
using SharpCompress.Common;
using SharpCompress.Readers;
using System.IO;

namespace Cynenor_Common.Helper
{
    /// <summary>
    /// 解压 rar/zip（.cxp 等）压缩包到目录
    /// </summary>
    public class UnrarHelper
    {
        public static void UnZipFile(string zipFile, string targetDir, string password)
        {
            Directory.CreateDirectory(targetDir);
            using (IArchive archive = ArchiveFactory.Open(zipFile, new ReaderOptions { Password = password }))
            {
                foreach (IArchiveEntry entry in archive.Entries)
                {
                    if (!entry.IsDirectory)
                    {
                        // Directory entries are skipped because ExtractFullPath recreates folders
                        // from the file paths. Overwrite replaces existing files with the same
                        // name.
                        entry.WriteToDirectory(targetDir, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
                    }
                }
            }
        }
    }
}
