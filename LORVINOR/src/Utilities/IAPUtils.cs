/*
 * When the type is initialized, maps each CurrencyCultures key to RegionInfo objects built from
 * the LCIDs of its cultures.
 */
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace LORVINOR.Utilities
{
	public static class IAPUtils
	{
		private static readonly Dictionary<string, List<RegionInfo>> _regionInfos = CurrencyCultures.Cultures
			.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.Select(ci => new RegionInfo(ci.LCID)).ToList());
	}
}
