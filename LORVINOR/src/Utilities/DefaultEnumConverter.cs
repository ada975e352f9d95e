/*
 * Adds nothing to StringEnumConverter, so enums serialize as their names.
 */
using Newtonsoft.Json.Converters;

namespace LORVINOR.Utilities
{
	public class DefaultEnumConverter : StringEnumConverter
	{
	}
}
