/*
 * Attribute pairing an enabled flag with SupportedCountry values; omitting countries gives an
 * empty array, not null.
 */
using System;

namespace LORVINOR.Core
{
  public class LocalConfigMappingAttribute : Attribute
  {
    public SupportedCountry[] Countries { get; }
    public bool IsEnabled { get; }

    public LocalConfigMappingAttribute(bool isEnabled, params SupportedCountry[] countries)
    {
      Countries = countries;
      IsEnabled = isEnabled;
    }
  }
}
