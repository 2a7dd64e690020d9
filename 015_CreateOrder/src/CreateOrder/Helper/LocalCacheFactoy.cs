using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Text;

namespace CreateOrder.Helper
{
    /// <summary>
    /// 本地缓存对象
    /// </summary>
    public abstract class LocalCacheFactoy
    {
        /// <summary>
        /// Loads a List&lt;T&gt; written by ListToFile; there is no try block, so a missing file or
        /// malformed XML throws to the caller instead of yielding an empty list.
        /// </summary>
        public static List<T> ListFromFile<T>(string path)
        {
            XmlSerializerFactory factory = new XmlSerializerFactory();
            // T is also given as an extra known type alongside List<T>.
            XmlSerializer serializer = factory.CreateSerializer(typeof(List<T>), new Type[] { typeof(T) });

            // A relative path such as "cache\a.xml" resolves under the exe folder, while a rooted
            // path replaces the base directory entirely, because Path.Combine returns the second
            // argument when it is rooted.
            using (FileStream stream = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
            {
                var result = serializer.Deserialize(stream);
                // A null result becomes a new empty list, so callers always get a list they can
                // add to.
                return result == null ? new List<T>() : (List<T>)result;
            }
        }

        /// <summary>
        /// Writes the whole list over any earlier file; FileMode.Create truncates an existing file
        /// or creates a new one, but a missing directory makes File.Open throw.
        /// </summary>
        public static void ListToFile<T>(string path, List<T> obj)
        {
            XmlSerializerFactory factory = new XmlSerializerFactory();
            XmlSerializer serializer = factory.CreateSerializer(typeof(List<T>), new Type[] { typeof(T) });

            using (FileStream stream = File.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path), FileMode.Create))
            {
                serializer.Serialize(stream, obj);
                stream.Flush();
            }
        }


        /// <summary>
        /// 读取本地对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="path"></param>
        /// <returns></returns>
        public static T FromFile<T>(string path)
        {
            // A missing file is created empty first; deserializing that empty file fails for lack
            // of a root element, so the catch runs and default(T) is returned, e.g. null for a
            // class type.
            if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
            {
                File.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)).Close();
            }

            XmlSerializerFactory factory = new XmlSerializerFactory();
            XmlSerializer serializer = factory.CreateSerializer(typeof(T));

            // Any read or parse error ends in the catch, after which default(T) is returned, so a
            // failed read looks the same to callers as a stored null.
            try
            {
                using (FileStream stream = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
                {
                    var result = serializer.Deserialize(stream);
                    return (result != null) ? (T)result : default(T);
                }
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ex.Message);
                sb.AppendLine();
                sb.AppendFormat("{0}", path);
                sb.AppendLine();
                sb.AppendFormat("{0}", AppDomain.CurrentDomain.BaseDirectory);
            }
            return default(T); ;
        }

        /// <summary>
        /// 保存对象至本地
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="path"></param>
        /// <param name="obj"></param>
        public static void ToFile<T>(string path, T obj)
        {
            if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
            {
                File.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)).Close();
            }

            XmlSerializerFactory factory = new XmlSerializerFactory();
            XmlSerializer serializer = factory.CreateSerializer(typeof(T));

            // The file is truncated when opened, so if Serialize then throws, the exception is
            // caught, the call returns normally and the earlier content is already gone.
            try
            {
                using (FileStream stream = File.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path), FileMode.Create))
                {
                    serializer.Serialize(stream, obj);
                    stream.Flush();
                }
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ex.Message);
                sb.AppendLine();
                sb.AppendFormat("{0}", path);
                sb.AppendLine();
                sb.AppendFormat("{0}", AppDomain.CurrentDomain.BaseDirectory);
            }
        }


        /// <summary>
        /// 转化指定对象为XML，泛型方法
        /// </summary>
        public static string ToDocumentFile<T>(T obj)
        {
            // Serializes into a MemoryStream and decodes the bytes as UTF-8; on any exception the
            // method returns an empty string instead of throwing.
            try
            {
                string document = string.Empty;
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));

                using (MemoryStream stream = new MemoryStream())
                {
                    serializer.Serialize(stream, obj);
                    document = System.Text.Encoding.UTF8.GetString(stream.ToArray());
                }
                return document;
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ex.Message);
                sb.AppendLine();
                sb.AppendFormat("{0}", typeof(T));
                sb.AppendLine();
                sb.AppendFormat("{0}", AppDomain.CurrentDomain.BaseDirectory);
            }
            return "";
        }

        /// <summary>
        /// 实体类序列号为XML
        /// </summary>
        public static string XMLSerialize<T>(T entity)
        {
            StringBuilder sb = new StringBuilder();
            var serializer = new XmlSerializer(typeof(T));
            using (var writer = new System.IO.StringWriter(sb))
            {
                serializer.Serialize(writer, entity);
            }

            return sb.ToString();
        }

        /// <summary>
        /// 转化XML为指定对象，泛型方法
        /// </summary>
        public static T FromDocument<T>(string document)
        {
            XmlSerializerFactory factory = new XmlSerializerFactory();
            XmlSerializer serializer = factory.CreateSerializer(typeof(T));

            // Malformed or mismatched XML, or a null document making the StringReader constructor
            // throw, is caught here and gives default(T).
            try
            {
                using (StringReader stream = new StringReader(document) )
                {
                    var result = serializer.Deserialize(stream);
                    return (result != null) ? (T)result : default(T);
                }
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ex.Message);
                sb.AppendLine();
                sb.AppendFormat("{0}", document);
                sb.AppendLine();
                sb.AppendFormat("{0}", AppDomain.CurrentDomain.BaseDirectory);
            }
            return default(T);
        }

    }
}
