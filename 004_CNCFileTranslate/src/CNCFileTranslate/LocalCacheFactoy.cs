/*
 * Reads and writes XML-serialized objects and lists in files whose paths are resolved against the
 * application's base directory. The list methods let a missing file or a serializer error reach
 * the caller. The single-object methods create a missing file first and swallow any exception, so
 * a failed read shows up only as default(T).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace CNCFileTranslate
{
	internal abstract class LocalCacheFactoy
	{
		/// <summary>
		/// Throws if the file is missing or unreadable. A null deserialization result becomes an
		/// empty list rather than null.
		/// </summary>
		internal static List<T> ListFromFile<T>(string path)
		{
			XmlSerializerFactory xmlSerializerFactory = new XmlSerializerFactory();
			XmlSerializer serializer = xmlSerializerFactory.CreateSerializer(typeof(List<T>), new Type[]
			{
				typeof(T)
			});
			List<T> result;
			using (FileStream fileStream = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
			{
				object obj = serializer.Deserialize(fileStream);
				result = ((obj == null) ? new List<T>() : ((List<T>)obj));
			}
			return result;
		}

		internal static void ListToFile<T>(string path, List<T> obj)
		{
			XmlSerializerFactory xmlSerializerFactory = new XmlSerializerFactory();
			XmlSerializer serializer = xmlSerializerFactory.CreateSerializer(typeof(List<T>), new Type[]
			{
				typeof(T)
			});
			// FileMode.Create replaces any existing file, so the written list fully overwrites
			// earlier content.
			using (FileStream fileStream = File.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path), FileMode.Create))
			{
				serializer.Serialize(fileStream, obj);
				fileStream.Flush();
			}
		}

		internal static T FromFile<T>(string path)
		{
			// A missing file is created empty. Deserializing that empty file throws, the catch
			// below swallows the exception, and the call returns default(T).
			if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
			{
				File.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)).Close();
			}
			XmlSerializerFactory xmlSerializerFactory = new XmlSerializerFactory();
			XmlSerializer serializer = xmlSerializerFactory.CreateSerializer(typeof(T));
			try
			{
				using (FileStream fileStream = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
				{
					object obj = serializer.Deserialize(fileStream);
					if (obj != null)
					{
						return (T)((object)obj);
					}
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
			XmlSerializerFactory xmlSerializerFactory = new XmlSerializerFactory();
			XmlSerializer serializer = xmlSerializerFactory.CreateSerializer(typeof(T));
			try
			{
				// Exceptions from opening or serializing are swallowed, so the caller is not told
				// when a write fails.
				using (FileStream fileStream = File.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path), FileMode.Create))
				{
					serializer.Serialize(fileStream, obj);
					fileStream.Flush();
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
