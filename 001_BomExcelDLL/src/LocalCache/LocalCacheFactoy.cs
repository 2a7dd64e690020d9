/*
 * Reads and writes objects and generic lists as XML with XmlSerializer, combining every path with
 * the application's base directory, so an absolute path passes through unchanged. The list methods
 * let exceptions propagate. FromFile and ToFile catch them, so FromFile yields default(T) for an
 * unreadable file and ToFile returns without writing. Both create an empty file first when none
 * exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace BomExcelDLL.LocalCache
{
    internal abstract class LocalCacheFactoy
    {
        /// <summary>
        /// 从XML文件反序列化泛型列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        internal static List<T> ListFromFile<T>(string path)
        {
            XmlSerializerFactory factory = new XmlSerializerFactory();
            // The extra type array names T as an additional type the serializer must know when it
            // handles the List<T> root.
            XmlSerializer serializer = factory.CreateSerializer(typeof(List<T>), new Type[] { typeof(T) });
            using (FileStream read = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
            {
                var objobj = serializer.Deserialize(read);
                // A null result becomes an empty list. A missing file or malformed XML throws
                // instead, since nothing here is caught.
                return objobj == null ? new List<T>() : (List<T>)objobj;
            }
        }



        /// <summary>
        /// 序列化泛型列表到XML文件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        internal static void ListToFile<T>(string path, List<T> obj)
        {
            XmlSerializerFactory factory = new XmlSerializerFactory();
            XmlSerializer serializer = factory.CreateSerializer(typeof(List<T>), new Type[] { typeof(T) });
            // FileMode.Create truncates an existing file, so the list replaces any earlier
            // contents rather than appending to them.
            using (FileStream write = File.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path), FileMode.Create))
            {
                serializer.Serialize(write, obj);
                write.Flush();
            }
        }



        /// <summary>
        /// 反序列化本地缓存文件到指定对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        internal static T FromFile<T>(string path)
        {
            // The created empty file stays on disk afterwards. Deserializing an empty file throws
            // for lack of a root element, and the catch turns that into default(T).
            if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
            {
                File.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)).Close();
            }
            XmlSerializerFactory factory = new XmlSerializerFactory();
            XmlSerializer serializer = factory.CreateSerializer(typeof(T));

            try
            {
                using (FileStream read = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
                {
                    var objobj = serializer.Deserialize(read);
                    return objobj == null ? default(T) : (T)objobj;
                }
            }
            catch (Exception ex)
            {
                StringBuilder errdetail = new StringBuilder();
                errdetail.AppendLine(ex.Message);
                errdetail.AppendLine();
                errdetail.AppendFormat("{0}", path);
                errdetail.AppendLine();
                errdetail.AppendFormat("{0}", AppDomain.CurrentDomain.BaseDirectory);
            }
            // Reached only when opening or deserializing threw, so the caller cannot tell a failed
            // read from a stored default value.
            return default(T);
        }



        /// <summary>
        /// 序列化对象到本地缓存文件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        internal static void ToFile<T>(string path, T obj)
        {
            if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
            {
                File.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)).Close();
            }
            XmlSerializerFactory factory = new XmlSerializerFactory();
            XmlSerializer serializer = factory.CreateSerializer(typeof(T));

            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();  //formate xml
                // The written XML has no declaration line, which the reader in FromFile does not
                // require.
                settings.OmitXmlDeclaration = true;
                settings.Encoding = UTF8Encoding.UTF8;
                // XmlWriter.Create with a path overwrites the file, so the empty file made above
                // is replaced by the serialized object.
                using (XmlWriter write = XmlWriter.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path), settings))
                {
                    serializer.Serialize(write, obj);
                }
            }
            catch (Exception ex)
            {
                StringBuilder errdetail = new StringBuilder();
                errdetail.AppendLine(ex.Message);
                errdetail.AppendLine();
                errdetail.AppendFormat("{0}", path);
                errdetail.AppendLine();
                errdetail.AppendFormat("{0}", AppDomain.CurrentDomain.BaseDirectory);
            }
        }
    }
}
