/*
 * Static helpers move XML attribute data into and out of string dictionaries and typed values.
 * New_GetOtherData collects an element's attributes except those in a comma-separated exclude
 * list. New_GetOtherDatas files that dictionary under a name in an outer dictionary, and
 * New_SetOtherData writes such a named dictionary back onto an element as attributes. The typed
 * readers convert attribute values or inner text with Convert.ChangeType into a ref argument,
 * leaving it unchanged when there is nothing to read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace CXML_XMLHelper
{
    /// <summary>
    /// Each alias shares its member's value: OldSH equals CXF旧文件 (0), OldSvj equals 三维家文件 (1), and
    /// CADFile equals 自动识别户型 (2).
    /// </summary>
    public enum Old_DataSours_TP { CXF旧文件, 三维家文件, 自动识别户型, OldSH = CXF旧文件, OldSvj = 三维家文件, CADFile = 自动识别户型 }
    /// <summary>
    /// Values are Normal_Wall 1, Arc_Wall 2, Alone_Wall 3; WALL is 1, alone is 3, and createRect
    /// follows alone, so it is 4.
    /// </summary>
    public enum WallType { Normal_Wall = 1, Arc_Wall, Alone_Wall, WALL = Normal_Wall, alone = Alone_Wall, createRect }
    /// <summary>
    /// XML帮助类
    /// </summary>
    public class XMLHelper
    {
        #region
        /// <summary>
        /// 新版——获取性能匹配库中除相应字符串的数据组
        /// </summary>
        /// <param name="element">XmlElement</param>
        /// <param name="excludeString">相应字符串除外</param>
        /// <returns></returns>
        public static Dictionary<string, string> New_GetOtherData(XmlElement element, string excludeString)
        {
            // Split does not trim, so "a, b" yields " b" as the second name, and an attribute
            // named b is not excluded.
            List<string> excludes = excludeString.Split(',').ToList<string>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (XmlAttribute att in element.Attributes)
            {
                string attName = att.Name;
                // The exclude match is exact and case-sensitive.
                if (!excludes.Contains(attName) && !dic.Keys.Contains(attName))
                {
                    dic.Add(attName, att.Value);
                }
            }
            return dic;
        }

        public static string Get_SplicString<T>(string[] all, string name, char spc,ref T data)
        {
            string ret = "";
            // Contains is a substring test, so name "W" also matches an entry "MaxW:5"; the first
            // matching entry in array order wins.
            string retStr = all.Where(x => x.Contains(name)).FirstOrDefault();
            if (retStr != null)
            {
                // The part after the first separator is taken, so entry "H:20" with spc ':' gives
                // "20". An entry without spc has no second part, and indexing [1] throws.
                ret = retStr.Split(spc)[1];
                if (!string.IsNullOrWhiteSpace(ret))
                {
                    // The conversion targets the runtime type of the current data, so data must be
                    // non-null. A blank part leaves data unchanged, though the raw string is still
                    // returned.
                    data = (T)Convert.ChangeType(ret, data.GetType());
                }
            }

            return ret;
        }

        /// <summary>
        /// 新版——根据键获取数据组中的值
        /// </summary>
        /// <param name="dic">数据组</param>
        /// <param name="keys">键</param>
        /// <returns></returns>
        public static string New_GetDictionaryData(Dictionary<string, string> dic, string keys)
        {
            string data = "";
            // A missing key yields "", so callers cannot tell a missing value from an empty one.
            if (dic.Keys.Contains(keys))
            {
                data = dic[keys];
            }
            return data;
        }

        /// <summary>
        /// 新版——多维数组字典
        /// </summary>
        /// <param name="alldic">包含了多个字典的字典</param>
        /// <param name="name">传进来的key</param>
        /// <param name="dic">当前数据组</param>
        /// <returns></returns>
        public static Dictionary<string, Dictionary<string, string>> New_GetOtherDatas(Dictionary<string, Dictionary<string, string>> alldic, string name, Dictionary<string, string> dic)
        {
            // An empty dictionary is never stored, so an existing entry under name is kept rather
            // than cleared.
            if (dic.Count > 0)
            {
                if (alldic.Keys.Contains(name))
                {
                    // The last non-empty dictionary stored under a name wins; the same alldic
                    // instance is modified and then returned.
                    alldic[name] = dic;
                }
                else
                {
                    alldic.Add(name, dic);
                }
            }
            return alldic;
        }

        /// <summary>
        /// 新版——获得XmlElement的Attract
        /// </summary>
        /// <typeparam name="T">数据泛型</typeparam>
        /// <param name="element">XmlElement</param>
        /// <param name="needGetName">属性的名字</param>
        /// <param name="dt">data</param>
        /// <returns></returns>
        public static T New_GetXmlAttract<T>(XmlElement element, string needGetName, ref T dt)
        {
            if (element != null)
            {
                XmlAttribute att = element.Attributes[needGetName];
                // A missing, empty or whitespace-only value keeps dt at its prior value, so the
                // caller's initial value acts as the default.
                if (att != null && !string.IsNullOrWhiteSpace(att.Value))
                {
                    // If conversion fails, for example "abc" to int, ChangeType throws and dt
                    // keeps its prior value.
                    dt = (T)Convert.ChangeType(att.Value, typeof(T));
                }
            }
            return dt;
        }

        /// <summary>
        /// 新版——获得XmlElement的InnerText
        /// </summary>
        /// <typeparam name="T">数据泛型</typeparam>
        /// <param name="element">XmlElement</param>
        /// <param name="needGetName">未使用</param>
        /// <param name="dt">data</param>
        /// <returns></returns>
        public static T New_GetXmlInnerText<T>(XmlElement element, string needGetName, ref T dt)
        {
            if (element != null)
            {
                string retStr = element.InnerText;
                // Blank text is not skipped here: for string T it becomes "", while for numeric T
                // an empty text makes Convert.ChangeType throw.
                if (retStr != null)
                {
                    dt = (T)Convert.ChangeType(retStr, typeof(T));
                }
            }
            return dt;
        }

        /// <summary>
        /// 新版——设置名字和数据组
        /// </summary>
        /// <param name="element"></param>
        /// <param name="needAddName"></param>
        /// <param name="dic"></param>
        public static void New_SetOtherData(XmlElement element, string needAddName, Dictionary<string, Dictionary<string, string>> dic)
        {
            // An absent name does nothing; otherwise each pair becomes an attribute, replacing any
            // attribute of the same name, which restores what New_GetOtherData collected.
            if (dic.Keys.Contains(needAddName))
            {
                Dictionary<string, string> ds = dic[needAddName];
                foreach (KeyValuePair<string, string> item in ds)
                {
                    element.SetAttribute(item.Key, item.Value);
                }
            }
        }

        public static void New_SetAttrucute<T>(XmlElement element, string keys,T value)
        {
            // The value is written through ToString, so numbers are formatted with the current
            // culture.
            element.SetAttribute(keys, value.ToString());
        }
        #endregion

     
    }
}
