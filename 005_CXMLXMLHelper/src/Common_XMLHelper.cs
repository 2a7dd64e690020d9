/*
 * Wraps one XmlDocument, loaded from a file path or from a string, and runs lookups over it: by
 * tag name across all descendants, by name among direct children only, by attribute value, and a
 * recursive walk that gathers distinct attribute values. Instance methods read the shared
 * _document, which must be loaded by the path constructor or LoadXMLStr before any query runs. The
 * static helpers work on whatever node is passed in. Attribute reads return a caller default or a
 * success flag instead of throwing when the attribute is missing. XMLConvertToString turns a
 * document back into indented text, and an extension class adds a ref form of the float reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;

namespace CXML_XMLHelper
{
    /// <summary>
    /// XML操作通用类
    /// </summary>
    public class Common_XMLHelper
    {
        /// <summary>
        /// XML文档
        /// </summary>
        public XmlDocument _document { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Common_XMLHelper()
        {
            // The parameterless constructor leaves the document empty, so DocumentElement stays
            // null until LoadXMLStr is called; the query methods need that call first.
            _document = new XmlDocument();
        }

        #region 载入XML

        /// <summary>
        /// 将XML字符串加压成文档
        /// </summary>
        /// <param name="xmlStr">XML字符串</param>
        public void LoadXMLStr(string xmlStr) 
        {
            // LoadXml replaces any content already in _document, so the same helper can be
            // reloaded with a new string.
            _document.LoadXml(xmlStr);
        }

        #endregion

        /// <summary>
        /// 构造函数:加载XML文档
        /// </summary>
        /// <param name="xmlPath">XML路径</param>
        public Common_XMLHelper(string xmlPath) 
        {
            _document = new XmlDocument();
            // The file is read and parsed at construction, so a missing file or malformed XML
            // fails here rather than at the first query.
            _document.Load(xmlPath);
        }

        #region 获取所有有对应键的值的集合
        /// <summary>
        /// 获取所有有对应键的值的集合
        /// </summary>
        /// <param name="key">对应键</param>
        /// <returns></returns>
        public List<string> Select_All_DT_ByAttribute(string key)
        {
            List<string> retDTList = new List<string>();
            XmlNode rootNode = _document.DocumentElement;
            // The walk starts at the root's children, so an attribute on the root element itself
            // is never collected.
            Select_All_DT_ByAttribute(rootNode.ChildNodes, key, retDTList);
            return retDTList;
        }

        /// <summary>
        /// 获取所有子节点
        /// </summary>
        /// <param name="key">节点名称</param>
        /// <returns>返回的节点集合</returns>
        public XmlNodeList Select_All_XmlNode_ByName(string key)
        {
            // GetElementsByTagName matches elements of that name at any depth, in document order,
            // not only direct children of the root.
            return _document.GetElementsByTagName(key);
        }

        /// <summary>
        /// 获取第一个子节点的内文
        /// </summary>
        /// <param name="key">节点名称</param>
        /// <returns>如果有返回节点值，没有返回空</returns>
        public string Select_First_XmlNodeText_ByName(string key)
        {
            string retStr = "";
            XmlNodeList xnl = Select_All_XmlNode_ByName(key);
            // When nothing matches, the result stays "". InnerText joins all nested text, so
            // <a>x<b>y</b></a> gives "xy".
            if (xnl.Count > 0)
            {
                retStr = xnl[0].InnerText;
            }
            return retStr;
        }

        /// <summary>
        /// 节点下的节点集合
        /// </summary>
        /// <param name="node">节点对象</param>
        /// <param name="key">子节点名称</param>
        /// <returns></returns>
        public XmlNodeList Select_Element_XmlNode_ByName(XmlNode node,string key)
        {
            // The node must be an element for the cast to succeed; all of its descendants are
            // searched, unlike the direct-children method below.
            return ((XmlElement)node).GetElementsByTagName(key);
        }

        public static List<XmlNode> Select_Element_ChildXmlNode_ByName(XmlNode node, string key)
        {
            List<XmlNode> retNodeList = new List<XmlNode>();
            XmlElement element = (XmlElement)node;
            // OfType keeps only element children, dropping text and comment nodes, and deeper
            // descendants are never reached.
            XmlElement[] elons = element.ChildNodes.OfType<XmlElement>().ToArray();
            foreach (XmlElement ele in elons)
            {
                // The comparison is exact and case-sensitive on the qualified name, including any
                // prefix.
                if (ele.Name == key)
                {
                    retNodeList.Add(ele);
                }
            }
            return retNodeList;
        }

        /// <summary>
        /// 返回第一个符合的节点对象
        /// </summary>
        /// <param name="node">节点对象</param>
        /// <param name="key">子节点的名称</param>
        /// <returns></returns>
        public static XmlNode Select_Sign_Element_XmlNode_ByName(XmlNode node, string key)
        {
            XmlNode retNode = null;
            // The search runs at any depth, so the first match in document order may be a
            // grandchild rather than a direct child.
            XmlNodeList nodes = ((XmlElement)node).GetElementsByTagName(key);
            if (nodes.Count > 0)
            {
                retNode = nodes[0];
            }
            return retNode;
        }

        /// <summary>
        /// 根据节点属性的KEY获取值
        /// </summary>
        /// <param name="node">节点对象</param>
        /// <param name="key">属性的KEY</param>
        /// <returns>返回键值对中的值,如果没有返回""</returns>
        public static string Select_XMLNode_Value_ByAttribute(XmlNode node,string key,string def="")
        {            
            if (node != null)
            {
                // When node is null or the attribute is absent, def comes back unchanged; an
                // attribute that is present but empty returns "" rather than def.
                XmlAttribute attr = node.Attributes[key];
                if (attr != null)
                {
                    def = attr.Value;
                }                
            }
            return def;
        }

        /// <summary>
        /// 根据节点属性的KEY获取float值
        /// </summary>
        /// <param name="node">节点对象</param>
        /// <param name="key">属性的KEY</param>
        /// <returns>返回是否转换成功</returns>
        public bool Select_XMLNode_Value_ByAttribute_ToFloat(XmlNode node, string key, out float def)
        {
            // def is set before any check so the out parameter has a value on every path,
            // including failure.
            def = 0;
            bool ret = false;
            if (node != null)
            {
                XmlAttribute attr = node.Attributes[key];
                if (attr != null)
                {
                    try
                    {
                        // Convert.ToSingle parses with the current culture. If it throws, def
                        // keeps the 0 set above and failure shows only through the false return.
                        def = Convert.ToSingle(attr.Value);
                        ret = true;
                    }
                    catch (Exception ex)
                    {
                        ret = false;
                    }
                }
            }
            return ret;
        }


        /// <summary>
        /// 通过XML节点的属性KEY获取属性与给定值相等的XML节点
        /// </summary>
        /// <param name="nodes">节点集合</param>
        /// <param name="key">属性的KEY</param>
        /// <param name="value">属性的值</param>
        /// <returns>符合条件的XML节点</returns>
        public XmlNode Select_XMLNode_ByAttribute(XmlNodeList nodes,string key,string value)
        {
            XmlNode retNode = null;
            foreach (XmlNode item in nodes)
            {
                // A missing attribute reads as "", so when value is "" the first node lacking the
                // attribute counts as a match.
                string retDT = Select_XMLNode_Value_ByAttribute(item, key, "");
                if (retDT == value)
                {
                    retNode = item;
                    // The loop stops at the first match; with no match the result is null.
                    break;
                }
            }
            return retNode;
        }

        /// <summary>
        /// 根据节点名获取子节点
        /// </summary>
        /// <param name="node">节点对象</param>
        /// <param name="key">子节点的名称</param>
        /// <returns></returns>
        public XmlNode Select_XMLSignNode_ByName(XmlNode node, string key)
        {
            // SelectSingleNode treats key as an XPath expression relative to node: a plain name
            // returns the first direct child element with that name, while "a/b" or "//b" reach
            // further.
            XmlNode signNode = node.SelectSingleNode(key);
            return signNode;
        }

        /// <summary>
        /// 递归获取含有对应KEY的属性的属性值
        /// </summary>
        /// <param name="nodes">节点集合</param>
        /// <param name="key">需要的KEY</param>
        /// <param name="retDT">返回的值的List</param>
        public static void Select_All_DT_ByAttribute(XmlNodeList nodes, string key, List<string> retDT)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode item = nodes[i];
                // Attributes is null for nodes such as text, so only attribute-bearing nodes are
                // checked, but the child walk below runs for every node.
                if (item.Attributes != null)
                {
                    XmlAttribute keyAtt = item.Attributes[key];
                    if (keyAtt != null)
                    {

                        // Find returns null when no equal string is present, so each value is
                        // added once: elements with id "1", "2", "1" yield ["1","2"], in order of
                        // first appearance.
                        if (retDT.Find(x => x == keyAtt.Value) == null)
                        {
                            retDT.Add(keyAtt.Value);
                        }
                    }
                }

                // Recursion is depth-first, so a parent's value is recorded before any of its
                // descendants' values.
                if (item.HasChildNodes)
                {
                    Select_All_DT_ByAttribute(item.ChildNodes, key, retDT);
                }
            }
        }
        #endregion
        #region 计算

        /// <summary>
        /// XmlDocument对象转换为字符串,格式化
        /// </summary>
        /// <param name="xmlDoc">XmlDocument对象</param>
        /// <returns></returns>
        public static string XMLConvertToString(XmlDocument xmlDoc)
        {
            string retStr = "";
            using (MemoryStream memStream = new MemoryStream())
            {
                // A null encoding makes XmlTextWriter write UTF-8, which matches the reader below.
                XmlTextWriter textWriter = new XmlTextWriter(memStream, null);
                textWriter.Formatting = Formatting.Indented;
                xmlDoc.Save(textWriter);
                using (StreamReader xReader = new StreamReader(memStream, Encoding.UTF8))
                {
                    // Save leaves the stream position at the end; without rewinding to 0,
                    // ReadToEnd would return an empty string.
                    memStream.Position = 0;
                    retStr = xReader.ReadToEnd();                    
                }
            }
            return retStr;
        }
    
    }
    #endregion

    /// <summary>
    /// ref form of Select_XMLNode_Value_ByAttribute_ToFloat, as ScenseBase calls it: the caller's value
    /// stays as its default when the attribute is missing or does not convert. (A method can't overload
    /// on ref vs out, so this is an extension; the out form above is unchanged.)
    /// </summary>
    public static class Common_XMLHelper_Ref
    {
        public static bool Select_XMLNode_Value_ByAttribute_ToFloat(this Common_XMLHelper helper, XmlNode node, string key, ref float def)
        {
            float value;
            // The out form always zeroes its argument, so a local receives it and def is
            // overwritten only on success.
            bool ret = helper.Select_XMLNode_Value_ByAttribute_ToFloat(node, key, out value);
            if (ret) def = value;
            return ret;
        }
    }
}
