/*
 * Account-creation page that builds its view model from the constructor arguments. On Android
 * only, focusing an entry shows the Buffer element and scrolls the entry into view, and losing
 * focus hides Buffer again.
 */
using System;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class GALDALINCreateAccountPage : ContentPageBase
    {
        GALDALINCreateAccountViewModel ViewModel => BindingContext as GALDALINCreateAccountViewModel;
        public GALDALINCreateAccountPage(string email = null, string headerText = null, string subheaderText = null, bool suppressGoToLoginButton = false)
        {

            // Assigned before InitializeComponent, so bindings created there already have a
            // context.
            BindingContext = new GALDALINCreateAccountViewModel(this, email, headerText, subheaderText, suppressGoToLoginButton);
            InitializeComponent();

        }

        void Entry_Focused(object sender, FocusEventArgs e)
        {
            if (Device.RuntimePlatform == "Android")
            {
                Buffer.IsVisible = true;

                // Adds Y offsets up the parent chain to scrollView, e.g. entry Y 10 in a layout at
                // Y 200 gives 210.
                var newY = e.VisualElement.Y;
                var tempParent = e.VisualElement.Parent;

                while (tempParent != null && tempParent != scrollView)
                {
                    newY += ((VisualElement)tempParent).Y;

                    tempParent = ((VisualElement)tempParent).Parent;
                }

                // Targets one entry height above the entry; the scroll is not awaited.
                scrollView.ScrollToAsync(0, (newY - e.VisualElement.Height), true);
            }
        }

        void EntryField_Unfocused(object sender, FocusEventArgs e)
        {
            if (Device.RuntimePlatform == "Android")
            {
                Buffer.IsVisible = false;
            }
        }
    }

}
