/*
 * Stops the Android back button from leaving the page while a TimePicker is open: the base class
 * hides the back button on focus, restores it on unfocus, and unfocuses the picker whenever the
 * parent page appears or disappears.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class TimePickerFocusBugfixesBehavior : FocusBugfixesBehaviorBase<TimePicker>
    {
        protected override void Unfocus()
        {
            // Picker is null before Attach and after Detach, so no unfocus is attempted then.
            Picker?.Unfocus();
        }

        protected override void SubscribeToFocusEvents(TimePicker picker)
        {
            picker.Focused += Picker_Focused;
            picker.Unfocused += Picker_Unfocused;
        }

        protected override void UnsubscribeFromFocusEvents(TimePicker picker)
        {
            picker.Focused -= Picker_Focused;
            picker.Unfocused -= Picker_Unfocused;
        }

        protected override void OnAttachedTo(TimePicker bindable)
        {
            // ParentPage needs to be set beforehand, because Attach subscribes to page events only
            // when it is non-null.
            Attach(bindable);

            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(TimePicker bindable)
        {
            Detach(bindable);

            base.OnDetachingFrom(bindable);
        }
    }
}
