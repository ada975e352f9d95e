/*
 * Builds a page whose view model receives the page itself, the link flag, barcode, optional
 * callback and two shared dependencies, then loads the compiled XAML layout.
 */
using System;
using LORVINOR.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SecurityCheckMembershipPage : ContentPageBase
    {
        #region Constructors

        public SecurityCheckMembershipPage(bool linkMembership, string barcode, Action onResult = null)
        {
            BindingContext = new SecurityCheckMembershipViewModel(this, linkMembership, barcode, onResult, Dependencies.GALDALINServices, Dependencies.UserManager);
            InitializeComponent();

            // Gives this page a transparent background when hosted by TransparentNavigationPage.
            TransparentNavigationPage.SetBackgroundColor(this, Color.Transparent);
        }

        #endregion
    }
}
