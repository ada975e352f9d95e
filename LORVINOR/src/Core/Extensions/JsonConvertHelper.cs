/*
 * Deserializes JSON without throwing: any error, including a JSON member with no matching
 * property, is marked handled and makes the method return false.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace LORVINOR.Core.Extensions
{
	public static class JsonConvertHelper
	{
		public static bool TryDeserializeObject<T>(this string value, out T result)
		{
			var success = true;

			var serializerSettings = new JsonSerializerSettings
			{
				Error = delegate (object sender, ErrorEventArgs args)
				{
					success = false;
					args.ErrorContext.Handled = true;
				},
				MissingMemberHandling = MissingMemberHandling.Error
			};

			result = JsonConvert.DeserializeObject<T>(value, serializerSettings);

			// When this is false, result may still hold a partly filled object.
			return success;
		}
	}
}
