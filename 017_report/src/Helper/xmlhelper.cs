/*
 * Small static helpers that add, change, read and delete attributes or Object children of an
 * XmlNode. Each one catches any exception, logs it through LogHelper, and then either returns null
 * or does nothing, so callers never see an exception.
 */
using System;
using System.Xml;

namespace report.Helper
{
	public class XmlHelper
	{
        /// <summary>
        /// 添加一个属性节点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attributeName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static XmlAttribute CreateAttribute(XmlNode node, string attributeName, string value)
        {
            try
            {
                XmlDocument doc = node.OwnerDocument;
                XmlAttribute attribute = null;
                attribute = doc.CreateAttribute(attributeName);
                attribute.Value = value;
                // SetNamedItem replaces any attribute with the same name, so this both adds and
                // overwrites. A node with no owner document, such as an XmlDocument itself,
                // throws, and null is returned.
                node.Attributes.SetNamedItem(attribute);
                return attribute;

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(XmlHelper), "添加节点属性异常！" + ex);
                return null;
            }

        }
        /// <summary>
        /// 修改一个节点的指定属性
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attributeName"></param>
        /// <param name="value"></param>
        public static void ModifyAttribute(XmlNode node, string attributeName, string value)
        {
            try
            {
                // Changes only an attribute that already exists. A missing one makes GetNamedItem
                // return null, the assignment throws, and the failure is only logged.
                node.Attributes.GetNamedItem(attributeName).Value = value;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(XmlHelper), "修改节点属性异常！" + ex);
            }
        }

        /// <summary>
        /// 删除一个指定节点下指定属性值的 Object 子节点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attrName"></param>
        /// <param name="attrValue"></param>
        public static void DeleteObjectNode(XmlNode node, string attrName, string attrValue)
        {
            try
            {
                // The XPath matches only direct Object children whose attribute equals the value.
                // A value containing a single quote breaks the expression and lands in the catch.
                string expression = "Object" + "[@" + attrName + "='" + attrValue + "']";
                XmlNodeList list = node.SelectNodes(expression);
                foreach (XmlNode node2 in list)
                {
                    node.RemoveChild(node2);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(XmlHelper), "删除属性为" + attrName + "='" + attrValue + "'的Object节点中异常！" + ex);

            }
        }

		public static string ReadAttribute( XmlNode node, string attrName )
		{
			try
			{
				// A missing attribute or a null node ends in the catch and returns null.
				return node.Attributes.GetNamedItem( attrName ).Value;
			}
			catch ( Exception ex )
			{
				LogHelper.WriteLog( typeof( XmlHelper ), "读取指定节点的指定属性异常！" + ex );
				return null;
			}
		}
    }
}
