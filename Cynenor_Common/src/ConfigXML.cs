/*
 * Reads and writes key/value settings stored as add elements with key and value attributes, and
 * reads or sets attributes on any node chosen by XPath. ReadConfigXMLData and Common_ConfigHelper
 * both go through ReadKeyValue. ReadKeyValue loads the file again on every call and searches it
 * with FindKey, so nothing is cached and an edit on disk is seen on the next read.
 * WriteConfigXMLData uses the same FindKey lookup to either update an entry or append one, then
 * saves the whole document. Missing files and missing keys read as "", while malformed XML throws
 * from Load.
 */
using System;
using System.IO;
using System.Xml;

namespace Cynenor_Common
{
    /// <summary>
    /// 读写配置 xml（Config\config.xml：&lt;configuration&gt;&lt;appSettings&gt;&lt;add key value/&gt;）及任意 xml 的节点属性
    /// </summary>
    public class ConfigXML
    {
        /// <summary>
        /// This field is public and static, so changing it redirects both reads and writes of the
        /// main settings for the whole process.
        /// </summary>
        public static string ConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "config.xml");

        /// <summary>
        /// 读取配置项，没有时返回 ""
        /// </summary>
        public static string ReadConfigXMLData(string key)
        {
            return ReadKeyValue(ConfigPath, key);
        }

        internal static string ReadKeyValue(string file, string key)
        {
            if (!File.Exists(file))
            {
                return "";
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlElement node = FindKey(doc, key);
            // GetAttribute returns "" when the element has no value attribute, so a key with no
            // value reads the same as a missing key.
            return node == null ? "" : node.GetAttribute("value");
        }

        private static XmlElement FindKey(XmlDocument doc, string key)
        {
            // This matches add elements at any depth, not only under appSettings. The first one in
            // document order whose key equals key wins, so later duplicates are ignored by both
            // reads and writes. The comparison is ordinal and case-sensitive.
            foreach (XmlNode node in doc.GetElementsByTagName("add"))
            {
                XmlElement e = node as XmlElement;
                if (e != null && e.GetAttribute("key") == key)
                {
                    return e;
                }
            }
            return null;
        }

        /// <summary>
        /// 读取 xml 字符串中 xpath 节点的属性值，没有时返回 ""
        /// </summary>
        public static string ReadXML_Attributes(string xmldata, string xpath, string key)
        {
            if (string.IsNullOrWhiteSpace(xmldata))
            {
                return "";
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmldata);
            // Only empty or whitespace input becomes "". Malformed xmldata or an invalid xpath
            // throws.
            XmlElement node = doc.SelectSingleNode(xpath) as XmlElement;
            if (node == null || !node.HasAttribute(key))
            {
                return "";
            }
            return node.GetAttribute(key);
        }

        /// <summary>
        /// 设置 xml 文件中 xpath 节点的属性值并保存
        /// </summary>
        public static bool SetXML_Attributes(string file, string xpath, string key, string value)
        {
            XmlDocument doc = new XmlDocument();
            // A missing or malformed file throws here. A false result only means the xpath matched
            // no element, or matched a node that is not an element.
            doc.Load(file);
            XmlElement node = doc.SelectSingleNode(xpath) as XmlElement;
            if (node == null)
            {
                return false;
            }
            node.SetAttribute(key, value);
            doc.Save(file);
            return true;
        }

        // 006 quarovia's main window: function switches it keeps in config.xml.
        /// <summary>
        /// 写配置项（config.xml 的 add key/value）：有这一项时改值，没有时加一项；文件不存在时新建
        /// </summary>
        public static void WriteConfigXMLData(string key, string value)
        {
            XmlDocument doc = new XmlDocument();
            if (File.Exists(ConfigPath))
            {
                doc.Load(ConfigPath);
            }
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
                // A new file starts with only the root element, so the first add element goes
                // directly under configuration. ReadKeyValue still finds it because FindKey
                // searches the whole document.
                doc.AppendChild(doc.CreateElement("configuration"));
            }
            XmlElement node = FindKey(doc, key);
            if (node == null)
            {
                node = doc.CreateElement("add");
                node.SetAttribute("key", key);
                // New entries are always appended under the document root, wherever the existing
                // add elements live.
                doc.DocumentElement.AppendChild(node);
            }
            node.SetAttribute("value", value);
            doc.Save(ConfigPath);
        }
    }

    /// <summary>
    /// 按配置种类读取接口地址等配置
    /// </summary>
    public class Common_ConfigHelper
    {
        public static string Read_ConfigXML_Data(string key, ConfigType type)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config",
                type == ConfigType.CloudConfigXml ? "CloudConfig.xml" : "Cynenor_BaseConfig.xml");
            return ConfigXML.ReadKeyValue(file, key);
        }
    }
}
