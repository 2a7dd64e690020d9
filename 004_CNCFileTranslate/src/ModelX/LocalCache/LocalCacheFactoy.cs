/*
 * Loads and saves single objects and lists as XML files, with every path resolved against the
 * application's base directory. The list methods let any exception reach the caller. FromFile and
 * ToFile first create the file if it is missing, then swallow any exception, so FromFile returns
 * default(T) for an empty or unreadable file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace ModelX.LocalCache
{
    abstract class LocalCacheFactoy
    {
        /// <summary>
        /// Throws if the file is missing or if its XML does not match List&lt;T&gt;; this method
        /// creates no file.
        /// </summary>
        internal static List<T> ListFromFile<T>(string path)
        {
            XmlSerializerFactory factoy = new XmlSerializerFactory();
            // Passing typeof(T) as an extra type lets the serializer handle items of that type
            // inside the list.
            XmlSerializer serializer = factoy.CreateSerializer(typeof(List<T>), new Type[] { typeof(T) });
            using (FileStream stream = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
            {
                var result = serializer.Deserialize(stream);
                return result == null ? new List<T>() : (List<T>)result;
            }
        }

        internal static void ListToFile<T>(string path, List<T> obj)
        {
            XmlSerializerFactory factoy = new XmlSerializerFactory();
            XmlSerializer serializer = factoy.CreateSerializer(typeof(List<T>), new Type[] { typeof(T) });
            // FileMode.Create truncates an existing file, so the saved list replaces everything
            // the file held before.
            using (FileStream stream = File.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path), FileMode.Create))
            {
                serializer.Serialize(stream, obj);
                stream.Flush();
            }
        }

        internal static T FromFile<T>(string path)
        {
            if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
            {
                // The empty file created here keeps the read below from failing on a missing path;
                // deserializing zero bytes then throws, and the method returns default(T).
                File.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)).Close();
            }
            XmlSerializerFactory factoy = new XmlSerializerFactory();
            XmlSerializer serializer = factoy.CreateSerializer(typeof(T));
            try
            {
                using (FileStream stream = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
                {
                    var result = serializer.Deserialize(stream);
                    return result == null ? default(T) : (T)result;
                }
            }
            catch (Exception)
            {
            }
            return default(T);
        }

        internal static void ToFile<T>(string path, T obj)
        {
            if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
            {
                File.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)).Close();
            }
            XmlSerializerFactory factoy = new XmlSerializerFactory();
            XmlSerializer serializer = factoy.CreateSerializer(typeof(T));
            try
            {
                using (FileStream stream = File.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path), FileMode.Create))
                {
                    serializer.Serialize(stream, obj);
                    stream.Flush();
                }
            }
            catch (Exception)
            {
            }

        }

    }
}
