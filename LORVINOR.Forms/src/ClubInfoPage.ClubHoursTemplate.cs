/*
 * Builds a control template whose content is a zero-padding ClubHoursView.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
	public partial class ClubInfoPage : ContentPageBase
	{
		#region Methods

		private static ControlTemplate CreateClubHoursTemplate()
		{
			return new ControlTemplate(() =>
			{
				var clubHours = new ClubHoursView();
				clubHours.Padding = new Thickness(0d);
				// TemplateBinding forwards the templated control's BindingContext, so the view
				// shows that control's data rather than its own.
				clubHours.SetBinding(BindableObject.BindingContextProperty, new TemplateBinding("BindingContext"));
				return clubHours;
			});
		}
		#endregion
	}
}
