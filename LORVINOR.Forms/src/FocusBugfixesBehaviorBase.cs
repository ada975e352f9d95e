using System;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Base class for resolving problem with back button and DatePicker / TimePicker / Picker.
    /// </summary>
    public abstract class FocusBugfixesBehaviorBase<T> : Behavior<T> where T : BindableObject
    {
        /// <summary>
        /// Gets or sets the parent page.
        /// </summary>
        
        public Page ParentPage { get; set; }

        /// <summary>
        /// Metoda, pro uvolnění focusu u daného typu zadávacího prvku
        /// </summary>
        protected abstract void Unfocus();

        /// <summary>
        /// Subscribes to focus events.
        /// </summary>
        protected abstract void SubscribeToFocusEvents(T picker);

        /// <summary>
        /// Unsubscribes from focus events.
        /// </summary>
        protected abstract void UnsubscribeFromFocusEvents(T picker);

        /// <summary>
        /// Gets or sets reference to the attached (bindable) TimePicker.
        /// </summary>
        protected T Picker { get; set; }

        /// <summary>
        /// Gets a value indicating if FocusBugfix is necessary.
        /// </summary>
        protected bool IsNecessary
        {
            // Only Android needs the workaround. Elsewhere no events are hooked and the handlers
            // do nothing.
            get
            {
                return Device.RuntimePlatform == Device.Android;
            }
        }

        /// <summary>
        /// Attaches the specified TimePicker.
        /// </summary>
        protected void Attach(T picker)
        {
            // Attaching the same picker again is a no-op, so the handlers are never added twice.
            if (Picker == picker)
            {
                return;
            }
            // Stored on every platform so that Unfocus can reach the picker.
            Picker = picker;

            if (IsNecessary)
            {
                SubscribeToFocusEvents(picker);
                // ParentPage must be set before the behavior is attached. If it is set later, the
                // page events are never hooked.
                if (ParentPage != null)
                {
                    ParentPage.Appearing += ParentPage_Appearing;
                    ParentPage.Disappearing += ParentPage_Disappearing;
                }
            }
        }

        /// <summary>
        /// Detaches the specified TimePicker.
        /// </summary>
        protected void Detach(T picker)
        {
            if (IsNecessary)
            {
                UnsubscribeFromFocusEvents(picker);
                if (ParentPage != null)
                {
                    ParentPage.Appearing -= ParentPage_Appearing;
                    ParentPage.Disappearing -= ParentPage_Disappearing;
                }
            }

            // Picker is cleared only when it is the one being detached.
            if (Picker == picker)
            {
                this.Picker = null;
            }
        }

        /// <summary>
        /// Handles locking of the back button when the TimePicker is focused.
        /// </summary>
        protected void Picker_Focused(object sender, FocusEventArgs e)
        {
            if (IsNecessary)
            {
                // Hides the back button while the picker has focus.
                NavigationPage.SetHasBackButton(ParentPage, false);
            }
        }

        /// <summary>
        /// Handles unlocking of the back button when the TimePicker is unfocused.
        /// </summary>
        protected void Picker_Unfocused(object sender, FocusEventArgs e)
        {
            if (IsNecessary)
            {
                // Shows the back button again once the picker loses focus.
                NavigationPage.SetHasBackButton(ParentPage, true);
            }
        }

        /// <summary>
        /// Handles the ParentPage Appearing event.
        /// </summary>
        protected void ParentPage_Appearing(object sender, EventArgs e)
        {
            if (IsNecessary)
            {
                // Appearing and Disappearing both drop the picker's focus.
                Unfocus();
            }
        }

        /// <summary>
        /// Handles the ParentPage Disappearing event.
        /// </summary>
        protected void ParentPage_Disappearing(object sender, EventArgs e)
        {
            if (IsNecessary)
            {
                Unfocus();
            }
        }
    }
}
