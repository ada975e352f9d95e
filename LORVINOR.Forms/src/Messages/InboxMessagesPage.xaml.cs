/*
 * Sets up the inbox page: binds a view model built around the page itself, makes the navigation
 * bar transparent, and gives both empty-state icons a map from their default color to the theme's
 * dark gray.
 */
using System.Collections.Generic;
using LORVINOR.Core;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Messages {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class InboxMessagesPage : ContentPageBase {
		private const string NoMessagesSvgImageDefaultColor = "#9C93A3";
        public InboxMessagesPage() {
			InitializeComponent();
			BindingContext = new InboxMessagesViewModel(this);
			NavigationBarBGColor = Color.Transparent;
			// Both icons share this one map, so they get the same color swap.
			var map = new Dictionary<string, string> {
				{ NoMessagesSvgImageDefaultColor, ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFGrayDark).ToHex() }
			};
			NoMessagesIcon.ReplaceStringMap = map;
			NoPushPermissionIcon.ReplaceStringMap = map;
		}
	}
}
