/*
 * Parses INI files by hand: every read scans the whole file through ReadSection, which collects
 * the key/value pairs of one section in file order. The public readers then filter that list.
 * Writing goes through the Windows WritePrivateProfileString call instead, so reads and writes use
 * different code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Cynenor_Common.Helper
{
    /// <summary>
    /// INI 文件读取（[节] 键=值；; 开头为注释）
    /// </summary>
    public class IniHelper
    {
        /// <summary>
        /// 读取节中所有键名（按文件顺序），文件或节不存在时返回空表
        /// </summary>
        public static List<string> ReadKeys(string section, string iniFilePath)
        {
            List<string> keys = new List<string>();
            // A section header that appears twice contributes keys from both blocks, so duplicate
            // key names can appear in the list.
            foreach (KeyValuePair<string, string> item in ReadSection(iniFilePath, section))
            {
                keys.Add(item.Key);
            }
            return keys;
        }

        /// <summary>
        /// 读取键值，没有时返回 noText
        /// </summary>
        public static string ReadIniData(string iniFilePath, string section, string key, string noText)
        {
            foreach (KeyValuePair<string, string> item in ReadSection(iniFilePath, section))
            {
                // Key matching ignores case and the first pair wins. For example, with "Size=1"
                // followed by "size=2" in the section, key "SIZE" returns "1".
                if (string.Equals(item.Key, key, StringComparison.OrdinalIgnoreCase))
                {
                    return item.Value;
                }
            }
            return noText;
        }

        private static List<KeyValuePair<string, string>> ReadSection(string iniFilePath, string section)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            if (!File.Exists(iniFilePath))
            {
                return list;
            }
            bool inSection = false;
            // Lines are decoded with Encoding.Default rather than a fixed encoding, so the file's
            // text has to be stored in that encoding.
            foreach (string raw in File.ReadAllLines(iniFilePath, Encoding.Default))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // Section names are trimmed and compared ignoring case. Any later header turns
                    // inSection off unless it names the same section.
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int index = line.IndexOf('=');
                // index > 0 skips lines with no '=' and lines that start with '='. Only the first
                // '=' splits the line, so "a=b=c" gives key "a" and value "b=c".
                if (inSection && index > 0)
                {
                    list.Add(new KeyValuePair<string, string>(line.Substring(0, index).Trim(), line.Substring(index + 1).Trim()));
                }
            }
            return list;
        }

        // 006 quarovia's main window
        /// <summary>写 ini 文件的一项（Windows API）</summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>读 ini 文件的一项，没有时返回 ""</summary>
        public static string ReadIniData(string iniFilePath, string section, string key)
        {
            return ReadIniData(iniFilePath, section, key, "");
        }
    }
}
