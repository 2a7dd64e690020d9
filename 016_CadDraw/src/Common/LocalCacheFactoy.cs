using System;
using System.IO;
using System.Xml.Serialization;

namespace LocalCache
{
    /// <summary>
    /// Loads an object from an XML file with XmlSerializer (the same reading as the BOM part's
    /// LocalCacheFactoy, which is internal to its assembly). A relative path is resolved against
    /// the application folder; an absolute path is used as it stands.
    /// </summary>
    public abstract class LocalCacheFactoy
    {
        /// <summary>
        /// 反序列化本地缓存文件到指定对象. A missing file is created empty first; a file that does
        /// not read as T gives default(T).
        /// </summary>
        public static T FromFile<T>(string path)
        {
            string full = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            if (!File.Exists(full))
            {
                File.Create(full).Close();
            }
            XmlSerializer serializer = new XmlSerializerFactory().CreateSerializer(typeof(T));
            try
            {
                using (FileStream read = File.OpenRead(full))
                {
                    var objobj = serializer.Deserialize(read);
                    return objobj == null ? default(T) : (T)objobj;
                }
            }
            catch (Exception)
            {
            }
            return default(T);
        }
    }
}
