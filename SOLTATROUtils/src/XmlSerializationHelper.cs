using System;
using System.IO;
using System.Xml.Serialization;

namespace SOLTATRO.Xml
{
	public static class XmlSerializationHelper
	{
		/// <summary>
		/// Reads an object of type T from a string written by XML serialization. It does not throw:
		/// when the string can't be read, it returns default(T) and gives the exception in error.
		/// </summary>
		public static T DeserializeFromString<T>(string data, out Exception error)
		{
			error = null;
			try
			{
				using (StringReader reader = new StringReader(data))
				{
					return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
				}
			}
			catch (Exception e)
			{
				error = e;
				return default(T);
			}
		}
	}
}
