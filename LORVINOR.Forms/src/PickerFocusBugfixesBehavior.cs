/*
 * Stops the Android back button from leaving the page while a Picker's list is open: the base
 * class hides the back button on focus, restores it on unfocus, and unfocuses the picker when the
 * page appears or disappears.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class PickerFocusBugfixesBehavior : FocusBugfixesBehaviorBase<Picker>
    {
        protected override void Unfocus()
        {
            // Picker is null before Attach and after Detach, so the call is then skipped.
            Picker?.Unfocus();
        }

        protected override void SubscribeToFocusEvents(Picker picker)
        {
            picker.Focused += Picker_Focused;
            picker.Unfocused += Picker_Unfocused;
        }

        protected override void UnsubscribeFromFocusEvents(Picker picker)
        {
            picker.Focused -= Picker_Focused;
            picker.Unfocused -= Picker_Unfocused;
        }

        protected override void OnAttachedTo(Picker bindable)
        {
            // ParentPage has to be assigned before this point, or the page Appearing and
            // Disappearing handlers are never attached.
            Attach(bindable);

            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(Picker bindable)
        {
            Detach(bindable);

            base.OnDetachingFrom(bindable);
        }

    }
}
