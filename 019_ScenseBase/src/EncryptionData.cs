/*
 * Encrypts text with a per-manufacturer AES key into Base64, and turns a file back into XML text,
 * either as it stands or after decrypting it. GetKey maps a manufacturer name to one of the static
 * key strings. Both N_EnCodeData and N_DeCodeData use it, so one name always gives the same key in
 * both directions. Decoding first tries the file as plain XML. Otherwise it joins the file's
 * lines, decrypts them, and accepts the result only if it parses as XML.
 */
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace ScenseBase
{
    public class EncryptionData
    {
        /// <summary>
        /// Each key is 32 ASCII characters, so UTF-8 gives 32 bytes and Rijndael runs as AES-256. A
        /// key of another byte length would make the Key setter throw.
        /// </summary>
        public static string NormalKey = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa"; //key值
        public static string ZenroroKey = "bbbbbbbbbbbbbbbbbbbbbbbbbbbbbbbb"; //key值
        public static string ZenleNor_Key = "cccccccccccccccccccccccccccccccc"; //key值
        public static string PELNERIX__Key = "dddddddddddddddddddddddddddddddd"; //key值
        public static string LandaLia__Key = "eeeeeeeeeeeeeeeeeeeeeeeeeeeeeeee"; //key值
        public static string VelraLia_Key = "ffffffffffffffffffffffffffffffff"; //key值
        public static string ZZTHZQ__Key = "gggggggggggggggggggggggggggggggg"; //key值
        public static string ZZTHFQ__Key = "hhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhh"; //key值

        /// <summary>
        /// 新方案  厂家《=》解密后数据 自动对应
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string N_EnCodeData(string Manufacturer, string data)
        {
            // For a null or empty data string, AesEncrypt returns null, so this method does too.
            string key = GetKey(Manufacturer);

            string enData = AesEncrypt(data, key);
            return enData;
        }

        /// <summary>
        /// 根据厂家 得到加密 秘钥
        /// </summary>
        /// <param name="Manufacturer"></param>
        /// <returns></returns>
        public static string GetKey(string Manufacturer)
        {
            // The comparison is exact and case-sensitive. A null, unlisted or differently cased
            // name keeps the default key.
            string key = NormalKey;
            if (Manufacturer == "ZENLENOR")
            {
                key = ZenleNor_Key;
            }
            else if (Manufacturer == "PELNERIX")
            {
                key = PELNERIX__Key;
            }
            else if (Manufacturer == "ZZTHZQ")
            {
                key = ZZTHZQ__Key;
            }
            else if (Manufacturer == "ZZTHFQ")
            {
                key = ZZTHFQ__Key;
            }
            else if (Manufacturer == "ZENRORO")
            {
                key = ZenroroKey;
            }
            else if (Manufacturer == "LANDALIA")
            {
                key = LandaLia__Key;
            }
            else if (Manufacturer == "VELRALIA")
            {
                key = VelraLia_Key;
            }
            return key;
        }

        /// <summary>
        /// 解密数据
        /// </summary>
        /// <param name="path">文件完整路径</param>
        /// <returns></returns>
        public static bool N_DeCodeData(string Manufacturer, string path, ref string decodeStr)
        {


            //先考虑是xml文件  
            XmlDocument xmlDoc = new XmlDocument();
            // A file that already parses as XML is returned without decryption, so the key is not
            // used for it.
            if (TestIsXMLFile(path, ref xmlDoc))
            {
                decodeStr = ConvertXmlToString(xmlDoc);
                return true;
            }
            else
            {
                string key = GetKey(Manufacturer);

                string data = "";
                // Errors from opening or reading the file are not caught and go to the caller.
                // ReadLine drops line breaks, so Base64 text wrapped over several lines is joined
                // into one string.
                using (StreamReader sr = new StreamReader(path))
                {
                    string fileStr;
                    while ((fileStr = sr.ReadLine()) != null)
                    {
                        data += fileStr;
                    }
                }

                //异常往上抛!
                if (AesDecrypt(ref data, key) && TestIsXMLStr(data)) //是xml文件
                {
                    decodeStr = data;
                    return true;
                }
                else
                {
                    return false;
                }

            }
        }


        //判断字符串是不是xml
        public static bool TestIsXMLStr(string xml)
        {
            bool IsXML = false;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, no external DTD or entity is fetched while parsing.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xml);
                IsXML = true;
            }
            catch (Exception e)
            {
                IsXML = false;
            }

            return IsXML;
        }

        public static bool TestIsXMLFile(string path, ref XmlDocument docu)
        {
            bool IsXML = false;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(path);
                // docu is replaced only when the load succeeds. Otherwise the caller's document is
                // left as passed.
                docu = xmlDoc;
                IsXML = true;
            }
            catch (Exception e)
            {
                IsXML = false;
            }

            return IsXML;
        }

        /// <summary>
        /// XML本身装换为字符串
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        public static string ConvertXmlToString(XmlDocument xmlDoc)
        {
            MemoryStream stream = new MemoryStream();
            // A null encoding makes the writer use UTF-8, which matches the reader below.
            // Formatting.None writes the XML without indentation.
            XmlTextWriter writer = new XmlTextWriter(stream, null);
            writer.Formatting = Formatting.None;
            xmlDoc.Save(writer);
            StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
            // Saving leaves the stream at its end, so it is rewound before reading, or ReadToEnd
            // would return an empty string.
            stream.Position = 0;
            string xmlString = sr.ReadToEnd();
            sr.Close();
            stream.Close();
            return xmlString;
        }

        /// <summary>
        /// XML路径装换为字符串
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <returns></returns>
        public static string ConvertXmlToString(string xmlPath)
        {
            // Unlike the file test above, load errors here are not caught and go to the caller.
            XmlDocument _doc = new XmlDocument();
            _doc.XmlResolver = null;
            _doc.Load(xmlPath);
            string strDoc = ConvertXmlToString(_doc);
            return strDoc;
        }

        //------------秘钥=32位
        public static string AesEncrypt(string str, string key)
        {
            byte[] keyArray = Encoding.UTF8.GetBytes(key);
            // The key bytes are computed before this check, so a null key throws even when str is
            // empty.
            if (string.IsNullOrEmpty(str)) return null;
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(str);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.ECB;
            // Under PKCS7 the input is padded to a whole 16-byte block. For example, a 5-byte
            // input becomes 16 bytes, which is 24 Base64 characters.
            rDel.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = rDel.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        /// <summary>
        /// str is overwritten only after decryption succeeds. Bad Base64, a wrong key or bad
        /// padding return false and leave str unchanged.
        /// </summary>
        public static bool AesDecrypt(ref string str, string key)
        {
            try
            {
                byte[] toEncryptArray = Convert.FromBase64String(str);
                RijndaelManaged rDel = new RijndaelManaged();
                rDel.Key = Encoding.UTF8.GetBytes(key);
                rDel.Mode = CipherMode.ECB;
                rDel.Padding = PaddingMode.PKCS7;
                ICryptoTransform cTransform = rDel.CreateDecryptor();
                byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                str = Encoding.UTF8.GetString(resultArray);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

    }
}
