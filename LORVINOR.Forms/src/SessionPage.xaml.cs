/*
 * Xamarin Forms page that binds to a session view model and adds that model's AbcId to the
 * analytics properties collected by the base page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Core;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SessionPage : ContentPageBase
	{
		public SessionPage(SessionViewModel sessionViewModel)
		{
			BindingContext = sessionViewModel;
			InitializeComponent();
		}

		protected override AnalyticsProperties GetAnalyticsProperties()
		{
			AnalyticsProperties analyticsProperties = base.GetAnalyticsProperties();
				// When BindingContextTyped yields null, the ?. passes null as the AbcId value to
				// AddOrUpdate.
				analyticsProperties
				.AddOrUpdate(Analytics.PropertyKeys.SessionAbcId, this.BindingContextTyped<SessionViewModel>()?.AbcId);
			return analyticsProperties;
		}
	}
}
