/*
 * Builds the forgot-password page bound to a view model, and on Android shows a buffer and scrolls
 * a focused entry into view, hiding the buffer on unfocus.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	public partial class ForgotPasswordPage : ContentPageBase
	{
		public ForgotPasswordPage(string email = null)
		{
			InitializeComponent();
            BindingContext = new ForgotPasswordViewModel(this, email);
		}

		void Entry_Focused(object sender, FocusEventArgs e)
		{

			if (Device.RuntimePlatform == "Android")
			{
				Buffer.IsVisible = true;
                 var yPosition = e.VisualElement.Y;
				var parent = e.VisualElement.Parent as VisualElement;
                
                 // Each Y is relative to its parent, so summing up to scrollView gives the offset
                 // within its content, e.g. entry 10 inside a stack at 300 gives 310.
                 while(parent != null && parent != scrollView)
                 {
                     yPosition += parent.Y; // Accumulate the Y position.
                     parent = parent.Parent as VisualElement; // Set the parent as the next element up the tree.
				 }
                // With height 40, this scrolls to 270, one entry height above the entry.
                scrollView.ScrollToAsync(0,yPosition - e.VisualElement.Height,true);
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
