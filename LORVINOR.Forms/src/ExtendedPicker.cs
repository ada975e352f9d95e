/*
 * Adds a bindable CenterTitle flag to the standard picker; its setter stores the value, then
 * raises a change notification by name.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class ExtendedPicker : Picker
    {
        public static readonly BindableProperty CenterTitleProperty =
            BindableProperty.CreateAttached("CenterTitle", typeof(bool), typeof(ExtendedPicker), false);

		public bool CenterTitle
		{
			get => (bool) GetValue(CenterTitleProperty);
			set {
				SetValue(CenterTitleProperty, value);
				OnPropertyChanged("CenterTitle");
			}
		}
			}
}
