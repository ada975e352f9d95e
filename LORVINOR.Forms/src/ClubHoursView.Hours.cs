/*
 * Shows club hours and amenities: the view model turns the HTML line breaks in the hours text into
 * newlines and raises a change notice only when the text differs, while the view draws each
 * amenity item as a small black label.
 */
using System;
using LORVINOR.Models;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
	public partial class ClubHoursView : ContentView
	{
		public ClubHoursView()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates the Amenities layout this template is
			// set on.
			BindableLayout.SetItemTemplate(Amenities, CreateAmenityTemplate());
		}

		private static DataTemplate CreateAmenityTemplate()
		{
			return new DataTemplate(() =>
			{
				var label = new ExtendedLabel
				{
					FontSize = Device.GetNamedSize(NamedSize.Small, typeof(ExtendedLabel)),
					Margin = new Thickness(0, 5, 0, 0),
					TextColor = Color.Black,
					AutomationId = "Amenity"
				};
				label.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
				// The "." path binds the label to the item itself, so each amenity shows as its
				// own text.
				label.SetBinding(Label.TextProperty, ".");
				return label;
			});
		}
	}
	
	public class ClubHoursViewModel : ViewModelBase
	{
		public ClubHoursViewModel(ContentPageBase page) : base(page)
		{ }

		public ClubHoursViewModel(ContentPageBase page, String galdalinClubHours)
			: base(page)
		{
			// The "<br />\r\n" form becomes a single "\n" before bare tags become "\n"; "Mon<br />Tue" gives
			// "Mon\nTue". Null hours stay null.
			this.DisplayHours = galdalinClubHours?.Replace("<br />\r\n", "\n")?.Replace("<br />","\n");
                
		}  

		private String _displayHours;
		public String DisplayHours
		{
			get { return _displayHours; }
			set
			{
				// An ordinal match, null included, skips the change notice.
				if (String.Equals(_displayHours, value, StringComparison.Ordinal))
					return;

				_displayHours = value;
				OnPropertyChanged("DisplayHours");
			}
		}
	}
}
