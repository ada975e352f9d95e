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
	}
}
