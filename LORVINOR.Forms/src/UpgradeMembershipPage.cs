/*
 * Builds an error view in code for the membership upgrade page: an absolute layout with an image
 * in its upper part and a centred stack of two labels below it. Label styles and colours are
 * looked up by key through FindResource, which searches parentValues in order and then the
 * application's resources, so parentValues must be set before LoadDataTemplate runs.
 */
namespace LORVINOR.Forms;

using System.Collections.Generic;

using global::Xamarin.Forms;
using global::Xamarin.Forms.Internals;
using global::Xamarin.Forms.Xaml;

public partial class UpgradeMembershipPage : global::LORVINOR.Forms.ContentPageBase {
	private sealed partial class ErrorTemplate {
		/// <summary>
		/// Read by FindResource in array order, so earlier entries take priority; a null array
		/// makes the foreach throw.
		/// </summary>
		internal object[] parentValues;

		internal object LoadDataTemplate() {
			global::Xamarin.Forms.AbsoluteLayout absoluteLayout = new global::Xamarin.Forms.AbsoluteLayout();
			// A new name scope keeps names registered inside this template separate from those of
			// the enclosing page.
			NameScope.SetNameScope(absoluteLayout, new NameScope());
			// Image
			global::Xamarin.Forms.Image image = new global::Xamarin.Forms.Image();
			AbsoluteLayout.SetLayoutFlags(image, AbsoluteLayoutFlags.All);
			// With AbsoluteLayoutFlags.All every value is proportional: full width, a quarter of
			// the height, and a proportional y, so in an 800-high layout the image is 200 high and
			// its top sits at (800 - 200) * 0.2 = 120.
			AbsoluteLayout.SetLayoutBounds(image, new global::Xamarin.Forms.Rectangle(0, 0.2, 1, 0.25));
			image.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand;
			image.VerticalOptions = global::Xamarin.Forms.LayoutOptions.CenterAndExpand;
			global::LORVINOR.Forms.ImageResourceExtension imageResourceExtension = new global::LORVINOR.Forms.ImageResourceExtension();
			imageResourceExtension.Source = "BarkleyError.png";
			// The extension is called directly with no service provider, and its result is cast,
			// so it must return an ImageSource for this name.
			image.Source = (global::Xamarin.Forms.ImageSource)((global::Xamarin.Forms.Xaml.IMarkupExtension)imageResourceExtension).ProvideValue(null);
			image.Aspect = global::Xamarin.Forms.Aspect.AspectFit;
			image.WidthRequest = 117d;
			image.HeightRequest = 102d;
			absoluteLayout.Children.Add(image);
			// StackLayout
			global::Xamarin.Forms.StackLayout stackLayout = new global::Xamarin.Forms.StackLayout();
			stackLayout.VerticalOptions = global::Xamarin.Forms.LayoutOptions.StartAndExpand;
			AbsoluteLayout.SetLayoutFlags(stackLayout, AbsoluteLayoutFlags.All);
			// With the same proportional rule, y = 0.6 puts the text block's top at (800 - 200) *
			// 0.6 = 360, below the image.
			AbsoluteLayout.SetLayoutBounds(stackLayout, new global::Xamarin.Forms.Rectangle(0, 0.6, 1, 0.25));
			// ExtendedLabel
			global::LORVINOR.Forms.ExtendedLabel extendedLabel = new global::LORVINOR.Forms.ExtendedLabel();
			extendedLabel.Text = "Oops! Something\nwent wrong.";
			extendedLabel.HorizontalTextAlignment = global::Xamarin.Forms.TextAlignment.Center;
			extendedLabel.Style = (global::Xamarin.Forms.Style)FindResource("Global-Styles-Label-H3");
			extendedLabel.TextColor = (global::Xamarin.Forms.Color)FindResource("Global-Colors-PFPurpleLight");
			extendedLabel.Margin = new global::Xamarin.Forms.Thickness(15, 0);
			stackLayout.Children.Add(extendedLabel);
			// ExtendedLabel
			global::LORVINOR.Forms.ExtendedLabel extendedLabel2 = new global::LORVINOR.Forms.ExtendedLabel();
			extendedLabel2.Text = global::LORVINOR.Forms.Resources.Strings.General_GiveAnotherTryError;
			extendedLabel2.HorizontalTextAlignment = global::Xamarin.Forms.TextAlignment.Center;
			extendedLabel2.Style = (global::Xamarin.Forms.Style)FindResource("Global-Styles-Label-H4");
			extendedLabel2.FontAttributes = global::Xamarin.Forms.FontAttributes.None;
			extendedLabel2.Margin = new global::Xamarin.Forms.Thickness(15, 0, 15, 0);
			stackLayout.Children.Add(extendedLabel2);
			absoluteLayout.Children.Add(stackLayout);
			return absoluteLayout;
		}

		private object FindResource(string key) {
			foreach (object parent in parentValues) {
				global::Xamarin.Forms.ResourceDictionary resources = parent as global::Xamarin.Forms.ResourceDictionary;
				// An element's own resources (Forms keeps IsResourcesCreated internal, so reading them
				// may create an empty dictionary).
				if (resources == null && parent is global::Xamarin.Forms.VisualElement provider)
					resources = provider.Resources;
				// The first dictionary holding the key wins, even if a later parent also defines
				// it.
				if (resources != null && resources.TryGetValue(key, out object value))
					return value;
			}
			global::Xamarin.Forms.Application application = global::Xamarin.Forms.Application.Current;
			if (application != null && application.Resources != null && application.Resources.TryGetValue(key, out object appValue))
				return appValue;
			// A missing key throws instead of leaving the label unstyled, so LoadDataTemplate
			// fails as a whole.
			throw new KeyNotFoundException("StaticResource not found for key " + key);
		}
	}

	private sealed partial class vj {
		internal object[] parentValues;
		internal global::LORVINOR.Forms.UpgradeMembershipPage root;
	}
}
