/*
 * Binds a login credentials page to a view model that receives the page itself. On Android,
 * focusing an entry shows a spacer and scrolls the field into view, and unfocusing hides the
 * spacer.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class NativeLoginCredentialsPage : ContentPageBase
    {
        public NativeLoginCredentialsPage()
        {
            InitializeComponent();

            BindingContext = new NativeLoginCredentialsViewModel(this);
        }

        void Entry_Focused(object sender, FocusEventArgs e)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                Buffer.IsVisible = true;
                // Each Y is relative to its parent, so adding ancestor offsets up to scrollView
                // gives the field's position inside the scrolled content.
                double absoluteY = e.VisualElement.Y;
                VisualElement tmp = (VisualElement)e.VisualElement.Parent;
                while (tmp != null)
                {
                    if (tmp == scrollView)
                        break;

                    absoluteY += tmp.Y;
                    tmp = (VisualElement)tmp.Parent;
                }
                // For a field at 500 with height 40, this scrolls to 460, leaving one field-height
                // of space above it.
                scrollView.ScrollToAsync(0, absoluteY - e.VisualElement.Height, true);
            }

        }
        void EntryField_Unfocused(object sender, FocusEventArgs e)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                Buffer.IsVisible = false;
            }
        }
    }
}
