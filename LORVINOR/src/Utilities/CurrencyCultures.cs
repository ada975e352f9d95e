using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace LORVINOR.Utilities
{
	/// <summary>
	/// The specific cultures that use each currency, keyed by ISO currency symbol (USD, CAD, MXN...).
	/// Cultures without a fixed LCID (4096, custom) are left out, since RegionInfo cannot be built from them.
	/// </summary>
	public static class CurrencyCultures
	{
		public static readonly Dictionary<string, List<CultureInfo>> Cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures)
			.Where(ci => ci.LCID != 4096)
			.GroupBy(ci => new RegionInfo(ci.LCID).ISOCurrencySymbol)
			.ToDictionary(g => g.Key, g => g.ToList());
	}
}
