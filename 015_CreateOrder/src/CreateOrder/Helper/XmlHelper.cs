/*
 * Static wrappers over System.Xml for reading, setting and deleting attributes and nodes, and for
 * loading a document from disk. Most methods catch their own exceptions, log message and stack
 * trace through LogHelper, and return null or leave the input unchanged, so callers see a failure
 * only as a null or a missing change. CreateAttributeValue picks between CreateAttribute and
 * ModifyAttribute. The three-argument ReadAttribute is the one method that rethrows after logging.
 */
using System;
using System.Xml;
 

namespace CreateOrder.Helper
{
    public class XmlHelper
    {
        #region XML属性赋值
        /// <summary>
        /// XML属性赋值，新建属性
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attributeName"></param>
        /// <param name="value"></param>
        public static void CreateAttributeValue(XmlNode node, string attributeName, string value)
        {
            // An existing attribute is changed in place and an absent one is created, so two calls
            // with the same name leave one attribute holding the latest value.
            XmlNode nodeName = node.Attributes.GetNamedItem(attributeName);
            if (nodeName == null)
            {
                CreateAttribute(node, attributeName, value);
            }
            else
            {
                ModifyAttribute(node, attributeName, value);
            }
        }

        public static XmlAttribute CreateAttribute(XmlNode node, string attributeName, string value)
        {
            try
            {
                // The attribute must come from the node's owner document; for a node that is
                // itself an XmlDocument, OwnerDocument is null, the call throws, and null is
                // returned after logging.
                XmlDocument doc = node.OwnerDocument;
                XmlAttribute attribute = null;

                attribute = doc.CreateAttribute(attributeName);
                attribute.Value = value;
                // SetNamedItem replaces any attribute already carrying this name.
                node.Attributes.SetNamedItem(attribute);
                return attribute;

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(XmlHelper), ex.Message + "\n" + ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 修改属性
        /// </summary>
        /// <param name="node">要修改属性的节点</param>
        /// <param name="attributeName">属性name</param>
        public static void ModifyAttribute(XmlNode node, string attributeName, string value)
        {
            try
            {
                // If the attribute is absent, GetNamedItem returns null, and the resulting
                // NullReferenceException is logged rather than thrown.
                node.Attributes.GetNamedItem(attributeName).Value = value;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(XmlHelper), ex.Message + "\n" + ex.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// 删除指定属性的节点
        /// </summary>
        /// <param name="node">父节点</param>
        /// <param name="attrName">属性名</param>
        /// <param name="attrValue">属性值</param>
        public static void DeleteObjectNode(XmlNode node, string attrName, string attrValue)
        {
            try
            {
                // For attrName "id" and attrValue "7" the expression is Object[@id='7'], which
                // matches only direct children of node named Object.
                string strXPath = "Object[@" + attrName + "='" + attrValue + "']";
                XmlNodeList nodes = node.SelectNodes(strXPath);
                foreach (XmlNode oNode in nodes)
                {
                    node.RemoveChild(oNode);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(XmlHelper), ex.Message + "\n" + ex.StackTrace);
            }
        }

        public static string ReadAttribute(XmlNode node, string attrName)
        {
            try
            {
                // A missing attribute or null node is logged and gives null. A call with two
                // arguments binds to this overload rather than the one with a default value below,
                // because C# prefers the candidate with no omitted optional parameters.
                return node.Attributes.GetNamedItem(attrName).Value;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(XmlHelper), ex.Message + "\n" + ex.StackTrace);
                return null;
            }
        }

        public static XmlDocument LoadXmlFile(string path)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                // A missing file is not treated as an error: the empty XmlDocument, with no
                // DocumentElement, is returned.
                if (System.IO.File.Exists(path))
                {
                    doc.Load(path);
                }
                return doc;
            }
            catch (Exception ex)
            {
                // Load errors are logged, and the same document object is still returned rather
                // than null.
                LogHelper.WriteLog(typeof(XmlHelper), ex.Message + "\n" + ex.StackTrace);
                return doc;
            }
        }


        public static string ReadAttribute(XmlNode node, string attrName, string defaultvalue = "")
        {
            try
            {
                // A null node, an absent attribute and an empty value all yield defaultvalue; e.g.
                // count="" with defaultvalue "0" returns "0".
                if (node == null) return defaultvalue;
                XmlNode nodeName = node.Attributes.GetNamedItem(attrName);
                if (nodeName != null)
                {
                    string attrvalue = node.Attributes.GetNamedItem(attrName).Value;
                    if (attrvalue == "") return defaultvalue;
                    return attrvalue;
                }
                else
                {
                    return defaultvalue;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(XmlHelper), "读取指定节点的指定属性异常！" + ex.ToString());
                // This overload logs and then rethrows, unlike the others in the class.
                throw ex;
            }
        }
    }
}
