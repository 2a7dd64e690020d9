/*
 * Writes zip archives with SharpCompress's ZipWriter, either one file stored under its bare name
 * or a whole directory tree with entry names relative to that directory. zipPath is created or
 * overwritten before any entry is written.
 */
using SharpCompress.Common;
using SharpCompress.Writers;
using SharpCompress.Writers.Zip;
using System;
using System.IO;

namespace Cynenor_Common.Helper
{
    /// <summary>
    /// zip 打包：单个文件，或目录下全部文件（相对目录的路径）。level 为 0-9 的压缩级别。
    /// 这个写法不给 zip 加密码，password 必须为空。
    /// </summary>
    public class ZipHelper
    {
        public static void ZipFile(string file, string zipPath)
        {
            using (Stream stream = File.Create(zipPath))
            using (var writer = new ZipWriter(stream, new ZipWriterOptions(CompressionType.Deflate)))
            {
                // The entry name drops the folder, so C:\a\b.txt is stored as "b.txt".
                writer.Write(Path.GetFileName(file), file);
            }
        }

        public static void ZipFiles(string dir, string zipPath, int level)
        {
            ZipFiles(dir, zipPath, level, "", "");
        }

        public static void ZipFiles(string dir, string zipPath, int level, string password, string comment)
        {
            if (!string.IsNullOrEmpty(password))
            {
                throw new NotSupportedException("zip passwords are not written by this helper");
            }
            // Level 0 stores files uncompressed. Other levels are clamped to the range 0–9, so 12
            // becomes 9, and -3 uses Deflate at level 0.
            var options = new ZipWriterOptions(level == 0 ? CompressionType.None : CompressionType.Deflate)
            {
                ArchiveComment = comment ?? "",
                DeflateCompressionLevel = (SharpCompress.Compressors.Deflate.CompressionLevel)Math.Max(0, Math.Min(9, level))
            };
            // Trailing separators are trimmed so that Substring(fullDir.Length + 1) below cuts
            // exactly after the separator. For example, dir "C:\data\" gives the entry "sub/x.txt"
            // for C:\data\sub\x.txt.
            string fullDir = Path.GetFullPath(dir).TrimEnd('\\', '/');
            using (Stream stream = File.Create(zipPath))
            using (var writer = new ZipWriter(stream, options))
            {
                foreach (string file in Directory.GetFiles(fullDir, "*", SearchOption.AllDirectories))
                {
                    // File.Create has already made zipPath, so if it lies inside dir, GetFiles
                    // lists it and it has to be skipped here.
                    if (Path.GetFullPath(file) == Path.GetFullPath(zipPath))
                        continue;
                    writer.Write(file.Substring(fullDir.Length + 1).Replace('\\', '/'), file);
                }
            }
        }
    }
}
