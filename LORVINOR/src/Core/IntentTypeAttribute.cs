/*
 * Enum helper attribute carrying an intent path through a plain read-write property.
 */
using LORVINOR.Core.Extensions;

namespace LORVINOR.Core
{
  public class IntentTypeAttribute : EnumHelperAttribute
  {
    private string intentPath;


    public string IntentPath
    {
      get => intentPath;
      set => intentPath = value;
    }
  }
}
