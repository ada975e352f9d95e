/*
 * Declares a routing effect that Xamarin.Forms resolves to the platform effect registered under
 * the given resolution name and id.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class EntryLineColorPlatformEffect : RoutingEffect
    {
        public EntryLineColorPlatformEffect() : base("LORVINOR.Forms.EntryLineColorEffect")
        {
        }
    }
}
