/*
 * Builds a list cell template showing the billing view model's error message as a centered label
 * on a gray panel, styled via FindResource.
 */
namespace LORVINOR.Forms
{
	using Xamarin.Essentials;
	using Xamarin.Forms;
	using LORVINOR.Forms.CustomControls;
	using ContextMenu;

	public partial class BillingHistoryPage : ContentPageBase
	{
		private DataTemplate CreateErrorMessageTemplate()
		{
			return new DataTemplate(() =>
			{
				var errorLabel = new ExtendedLabel();
				// Binds to the nearest ancestor whose binding context is a
				// BillingHistoryViewModel, so the text comes from the page's view model, not the
				// cell's item.
				errorLabel.SetBinding(
					Label.TextProperty,
					new Binding(
						"ErrorMessage",
						source: new RelativeBindingSource(
							RelativeBindingSourceMode.FindAncestorBindingContext,
							typeof(BillingHistoryViewModel))));
				errorLabel.HorizontalTextAlignment = TextAlignment.Center;
				errorLabel.FontFamily = (string)FindResource("Global-Fonts-FontName-BodySemiBold");
				// Color is a struct, so a missing key makes this cast throw.
				errorLabel.TextColor = (Color)FindResource("Global-Colors-PFGrayDark");
				errorLabel.Style = (Style)FindResource("ErrorMessage");
				errorLabel.AutomationId = "ErrorOccuredLabel";
				errorLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);

				// The padding is 38 on the left and right and 175 on the top and bottom.
				var container = new StackLayout
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Padding = new Thickness(38d, 175d),
					BackgroundColor = (Color)FindResource("Global-Colors-Background-Gray")
				};
				container.Children.Add(errorLabel);

				return new ExtendedViewCell
				{
					View = container
				};
			});
		}

		private object FindResource(string key)
		{
			// Page resources win over application ones with the same key, and null means neither
			// has it.
			if (Resources != null && Resources.TryGetValue(key, out var pageValue))
			{
				return pageValue;
			}

			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
			{
				return appValue;
			}

			return null;
		}
	}
}
