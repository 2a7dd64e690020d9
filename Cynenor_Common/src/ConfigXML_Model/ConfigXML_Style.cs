/*
 * Reads typed values from attributes in the UI style file, using the two enums to name the element
 * and the attribute. Each call reloads the file, and the enum member names are used literally as
 * the XML names.
 */
using System;
using System.IO;
using System.Xml;

namespace Cynenor_Common.ConfigXML_Model
{
    /// <summary>界面样式配置中的节点（Config\ConfigXML_Style.xml 的元素名）</summary>
    public enum ConfigXML_Style_node
    {
        style_model_btn
    }

    /// <summary>界面样式配置节点上的属性</summary>
    public enum ConfigXML_Style_Item
    {
        fontsize
    }

    /// <summary>
    /// 界面样式配置（程序目录 Config\ConfigXML_Style.xml，如 &lt;style_model_btn fontsize="12"/&gt;）
    /// </summary>
    public class ConfigXML_Style
    {
        public static string StylePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "ConfigXML_Style.xml");

        /// <summary>
        /// 读节点 node 的属性 item，能转换为 T 时写入 value 并返回 true；没有文件、节点或属性时 value 不变
        /// </summary>
        public static bool Read_ConfigXML_Style_Attributes<T>(ConfigXML_Style_node node, ConfigXML_Style_Item item, ref T value)
        {
            if (!File.Exists(StylePath))
                return false;
            XmlDocument doc = new XmlDocument();
            doc.Load(StylePath);
            // "//" + node finds the first element with that name anywhere in the file; for
            // example, style_model_btn becomes //style_model_btn.
            XmlElement element = doc.SelectSingleNode("//" + node) as XmlElement;
            if (element == null || !element.HasAttribute(item.ToString()))
                return false;
            try
            {
                // The invariant culture makes "12.5" parse as 12.5 for a double T on any machine
                // locale. A value that cannot be converted, such as "abc" for int, lands in the
                // catch, and value keeps its previous content.
                value = (T)Convert.ChangeType(element.GetAttribute(item.ToString()), typeof(T), System.Globalization.CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
