/*
 * Stops the Android back button from leaving the page while a DatePicker is open: the base class
 * hides the parent page's back button on focus, restores it on unfocus, and unfocuses the picker
 * when the page appears or disappears.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class DatePickerFocusBugfixesBehavior : FocusBugfixesBehaviorBase<DatePicker>
    {
        protected override void Unfocus()
        {
            // Picker is null before Attach and after Detach, so a late call does nothing.
            Picker?.Unfocus();
        }

        protected override void SubscribeToFocusEvents(DatePicker picker)
        {
            picker.Focused += Picker_Focused;
            picker.Unfocused += Picker_Unfocused;
        }

        protected override void UnsubscribeFromFocusEvents(DatePicker picker)
        {
            picker.Focused -= Picker_Focused;
            picker.Unfocused -= Picker_Unfocused;
        }

        protected override void OnAttachedTo(DatePicker bindable)
        {
            // ParentPage must already be set here, since Attach hooks the page's Appearing and
            // Disappearing events only when it is non-null.
            Attach(bindable);

            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(DatePicker bindable)
        {
            Detach(bindable);

            base.OnDetachingFrom(bindable);
        }
    }
}
