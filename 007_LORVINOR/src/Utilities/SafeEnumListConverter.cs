using System.Collections.Generic;
using Newtonsoft.Json;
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

		/// <summary>
		/// Each enum is written by its name, so reading these lists back depends on the names
		/// staying the same.
		/// </summary>
		public override void WriteJson(JsonWriter writer, List<T> value, JsonSerializer serializer)
		{
			// Null is written as JSON null and not as an empty array.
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
	}
}
