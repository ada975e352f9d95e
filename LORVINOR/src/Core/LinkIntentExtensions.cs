/*
 * Static class that declares only a private constant, "$id".
 */
namespace LORVINOR.Core
{
  public static class LinkIntentExtensions
  {

    private const string Id = "$id";
  }
}
