/*
 * Wraps UnrarHelper.UnZipFile so that any exception becomes false, and passes an empty password as
 * null so the archive opens without one.
 */
using System;

namespace Cynenor_Common.Helper
{
    /// <summary>
    /// 解压 zip（可带密码）到目录：成功为 true，包不存在、密码不对或损坏时为 false
    /// </summary>
    public class UnZipFloClass
    {
        public static bool UnZipFile(string zipFile, string targetDir, string password)
        {
            try
            {
                UnrarHelper.UnZipFile(zipFile, targetDir, string.IsNullOrEmpty(password) ? null : password);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
