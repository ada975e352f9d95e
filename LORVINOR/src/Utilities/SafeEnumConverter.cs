using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LORVINOR.Utilities
{
	public class SafeEnumConverter : StringEnumConverter
	{
		private readonly int _defaultValue;

		/// <summary>
		/// Defaults to -1 as the fallback value when none is given.
		/// </summary>
		public SafeEnumConverter() : this(-1)
		{
		}

		public SafeEnumConverter(int defaultValue)
		{
			_defaultValue = defaultValue;
		}

		/// <summary>
		/// A name the enum does not define reads as the default value instead of failing.
		/// </summary>
		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			try
			{
				return base.ReadJson(reader, objectType, existingValue, serializer);
			}
			catch (JsonSerializationException)
			{
				return Enum.ToObject(Nullable.GetUnderlyingType(objectType) ?? objectType, _defaultValue);
			}
		}
	}
}
