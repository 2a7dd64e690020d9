/*
 * Sends HTTP requests with HttpWebRequest and reads response bodies as UTF-8. AssemblyGetUrl calls
 * a SOAP service without a generated proxy: it fetches the WSDL through HttpGet and reads the
 * target namespace and the method's parameter names from the schema. It then writes a SOAP 1.1
 * envelope, using ToSoapValue to turn each argument into text, posts it, and extracts the method's
 * Result element. Each call fetches the WSDL again, so every invocation takes two round trips.
 * Failures surface as exceptions, except in DownloadFile, which returns false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace Cynenor_Common.Helper
{
    /// <summary>
    /// HTTP 请求与按方法名调用 web 服务（asmx）
    /// </summary>
    public class WebHelper
    {
        /// <summary>
        /// GET 请求，返回响应正文
        /// </summary>
        public static string HttpGet(string url)
        {
            // Non-success status codes make GetResponse throw a WebException. The body is decoded
            // as UTF-8 whatever charset the server declares.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// POST 表单（application/x-www-form-urlencoded），返回响应正文
        /// </summary>
        public static string HttpPost(string url, Dictionary<string, string> dic)
        {
            StringBuilder sb = new StringBuilder();
            // Example: {SerialCode: "A B", AuthorCode: null} becomes
            // "SerialCode=A%20B&AuthorCode=". Null values are sent as empty strings, and pairs
            // follow the dictionary's enumeration order.
            foreach (KeyValuePair<string, string> item in dic)
            {
                if (sb.Length > 0)
                {
                    sb.Append("&");
                }
                sb.Append(Uri.EscapeDataString(item.Key)).Append("=").Append(Uri.EscapeDataString(item.Value ?? ""));
            }
            byte[] data = Encoding.UTF8.GetBytes(sb.ToString());

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength is the byte count of the UTF-8 body, not the character count, so
            // non-ASCII values are sized correctly.
            request.ContentLength = data.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 调用 web 服务 url 上名为 methodname 的方法：参数名取自服务的 WSDL，按 SOAP 1.1 发送，返回结果文本（无结果时为 null）
        /// </summary>
        public static object AssemblyGetUrl(string url, string methodname, params object[] args)
        {
            XmlDocument wsdl = new XmlDocument();
            wsdl.LoadXml(HttpGet(url + "?WSDL"));
            // The root's targetNamespace is used for the method element, every parameter element,
            // the SOAPAction header and the result lookup.
            string tns = wsdl.DocumentElement.GetAttribute("targetNamespace");

            XmlNamespaceManager ns = new XmlNamespaceManager(wsdl.NameTable);
            ns.AddNamespace("s", "http://www.w3.org/2001/XMLSchema");
            // Parameter names come from the schema element named after the method, in schema
            // order. Arguments are matched to them by position.
            XmlNodeList paramNodes = wsdl.SelectNodes("//s:schema/s:element[@name='" + methodname + "']/s:complexType/s:sequence/s:element", ns);
            // Only the wrapper element has to exist, so a method with no parameters passes this
            // check with an empty paramNodes.
            if (wsdl.SelectSingleNode("//s:schema/s:element[@name='" + methodname + "']", ns) == null)
            {
                throw new InvalidOperationException("服务 " + url + " 没有方法 " + methodname);
            }

            StringBuilder body = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true };
            using (XmlWriter w = XmlWriter.Create(body, settings))
            {
                w.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement(methodname, tns);
                // Arguments beyond the schema's parameters are dropped, and parameters with no
                // argument are not written at all.
                for (int i = 0; i < paramNodes.Count && i < args.Length; i++)
                {
                    w.WriteElementString(((XmlElement)paramNodes[i]).GetAttribute("name"), tns, ToSoapValue(args[i]));
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            byte[] data = Encoding.UTF8.GetBytes(body.ToString());

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            // When tns ends in '/', the header is tns followed by the method name; otherwise a '/'
            // is inserted between them. The whole value is wrapped in double quotes.
            request.Headers.Add("SOAPAction", "\"" + tns + (tns.EndsWith("/") ? "" : "/") + methodname + "\"");
            request.ContentLength = data.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }

            string text;
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    text = reader.ReadToEnd();
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                {
                    text = reader.ReadToEnd();
                }
            }

            XmlDocument res = new XmlDocument();
            res.LoadXml(text);
            // The faultstring element is looked up by name anywhere in the reply.
            XmlNode fault = res.GetElementsByTagName("faultstring").Count > 0 ? res.GetElementsByTagName("faultstring")[0] : null;
            if (fault != null)
            {
                throw new InvalidOperationException(fault.InnerText);
            }
            // Only the text of the Result element is returned, so a structured result comes back
            // as its concatenated inner text, and a reply with no Result element gives null.
            XmlNodeList result = res.GetElementsByTagName(methodname + "Result", tns);
            return result.Count > 0 ? result[0].InnerText : null;
        }

        private static string ToSoapValue(object value)
        {
            // Null becomes an empty element, byte arrays become base64, and bools are lowercase
            // because bool.ToString gives "True". Numbers and dates use the invariant culture, so
            // 1.5 is sent as "1.5", never "1,5".
            if (value == null)
            {
                return "";
            }
            if (value is byte[])
            {
                return Convert.ToBase64String((byte[])value);
            }
            if (value is bool)
            {
                return (bool)value ? "true" : "false";
            }
            if (value is IFormattable)
            {
                return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            }
            return value.ToString();
        }

        // 006 quarovia's product-library panel
        /// <summary>
        /// 下载 url 到本地文件 localPath（目录不存在时建立）；失败时返回 false
        /// </summary>
        public static bool DownloadFile(string localPath, string url)
        {
            try
            {
                // A bare file name has an empty directory part, which makes CreateDirectory throw,
                // so such a call returns false.
                Directory.CreateDirectory(Path.GetDirectoryName(localPath));
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, localPath);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
