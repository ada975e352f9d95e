/*
 * Converts a List of enum values to and from a JSON array of their names, reading names
 * case-insensitively; an entry that is not a defined member of T becomes the default value instead
 * of failing the read, and a JSON null and a null list map to each other.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Realms;

namespace LORVINOR.Utilities
{
	public partial class SafeEnumListConverter<T> : JsonConverter<List<T>>
		where T : struct
	{
		private readonly int _defaultValue;

		public SafeEnumListConverter() : this(-1)
		{
		}

		public SafeEnumListConverter(int defaultValue)
		{
			_defaultValue = defaultValue;
		}

		public override void WriteJson(JsonWriter writer, List<T> value, JsonSerializer serializer)
		{
			if (value == null)
			{
				writer.WriteNull();
				return;
			}

			writer.WriteStartArray();
			foreach (var item in value)
			{
				writer.WriteValue(item.ToString());
			}
			writer.WriteEndArray();
		}

		/// <summary>
		/// Reads an array of names; a name T does not define becomes the default value.
		/// </summary>
		public override List<T> ReadJson(JsonReader reader, Type objectType, List<T> existingValue, bool hasExistingValue, JsonSerializer serializer)
		{
			if (reader.TokenType == JsonToken.Null)
			{
				return null;
			}

			var result = new List<T>();
			foreach (var token in JArray.Load(reader))
			{
				// With the usual -1 default, an unknown name becomes (T)-1 whether or not T
				// defines -1.
				result.Add(Enum.TryParse((string)token, true, out T value) && Enum.IsDefined(typeof(T), value)
					? value
					: (T)Enum.ToObject(typeof(T), _defaultValue));
			}
			return result;
		}
	}
}
