/*
 * Moves focus to another element when the user completes an Entry, for example with the return
 * key, so a form can be filled in field by field.
 */
using System;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class FocusOnReturnBehavior : Behavior<Entry>
    {
        public VisualElement FocusOn { get; set; }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.Completed += BindableOnCompleted;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.Completed -= BindableOnCompleted;
        }

        void BindableOnCompleted(object sender, EventArgs args)
        {
            // Nothing happens when FocusOn is unset.
            FocusOn?.Focus();
        }
    }
}
