/*
 * Builds the page from its XAML at runtime, then binds the Amenities field to the layout element
 * of that name.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#pragma warning disable

namespace LORVINOR.Forms
{
    [XamlFilePath("ClubInfo/OfferDetailPage.xaml")]
    public partial class OfferDetailPage : ContentPageBase
    {
        private void __InitComponentRuntime()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::LORVINOR.Forms.OfferDetailPage));
            // This lookup must follow LoadFromXaml, because named elements exist only once the
            // XAML tree is loaded.
            Amenities = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::LORVINOR.Forms.ExtendedStackLayout>((global::Xamarin.Forms.Element)this, "Amenities");
        }
    }
}namespace LORVINOR.Forms
{
    public partial class OfferDetailPage : LORVINOR.Forms.ContentPageBase
    {
        /// <summary>
        /// Assigned by the runtime lookup above.
        /// </summary>
        global::LORVINOR.Forms.ExtendedStackLayout Amenities;
    }
}
