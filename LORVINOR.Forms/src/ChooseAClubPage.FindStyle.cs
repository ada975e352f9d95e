/*
 * Looks up a Style by resource key, checking the page's own resources before the application-wide
 * resources and returning null when neither holds the key.
 */
namespace LORVINOR.Forms
{
    using System;
    using System.Linq;


    using Xamarin.Forms;



    using Xamarin.Forms.Xaml;

    using Frame = Xamarin.Forms.Frame;

    public partial class ChooseAClubPage : ContentPageBase
    {
        private Style FindStyle(string key)
        {
            if (this.Resources != null && this.Resources.TryGetValue(key, out object localValue))
            {
                // A local entry that is not a Style yields null here, without falling back to the
                // application resources.
                return localValue as Style;
            }

            // The null-conditional check covers the case where no current application is set.
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out object globalValue))
            {
                return globalValue as Style;
            }

            return null;
        }

    }
}
