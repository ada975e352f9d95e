/*
 * Calls OnAppearing on the attached ContentView, when that view implements
 * IViewAppearanceDelegate. It does so whenever the view's binding context raises PropertyChanged
 * for the name OnAppearingIndicator. The behavior keeps one subscription to the current context,
 * moves it when the binding context changes, and removes it on detach.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class ViewAppearingBehavior : Behavior<ContentView>
    {
        INotifyPropertyChanged? context;
        ContentView? view;

        /// <summary>
        /// Only its name is used, as the property name matched in ContextPropertyChanged; nothing
        /// assigns it.
        /// </summary>
        public object? OnAppearingIndicator { get; }

        protected override void OnAttachedTo(ContentView newView)
        {
            this.view = newView;
            newView.BindingContextChanged += OnBindingContextChanged;
            if (newView.BindingContext is INotifyPropertyChanged context)
            {
                context.PropertyChanged += this.ContextPropertyChanged;
                this.context = context;
            }
            base.OnAttachedTo(newView);
        }

        protected override void OnDetachingFrom(ContentView oldView)
        {
            oldView.BindingContextChanged -= OnBindingContextChanged;
            this.view = null;
            if (this.context != null)
            {
                this.context.PropertyChanged -= this.ContextPropertyChanged;
                this.context = null;
            }
            base.OnDetachingFrom(oldView);
        }

        /// <summary>
        /// The old subscription is dropped first, so the handler never runs for a previous context.
        /// If the new context does not implement INotifyPropertyChanged, no subscription remains.
        /// </summary>
        void OnBindingContextChanged(object? sender, EventArgs e)
        {
            if (this.context != null)
            {
                this.context.PropertyChanged -= this.ContextPropertyChanged;
            }
            if (sender is ContentView view && view.BindingContext is INotifyPropertyChanged context)
            {
                context.PropertyChanged += this.ContextPropertyChanged;
                this.context = context;
            }
        }

        void ContextPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Only the property name is checked; the value raised by the context is never read.
            if (this.view is IViewAppearanceDelegate appearanceDelegate && string.Equals(e.PropertyName, nameof(OnAppearingIndicator)))
            {
                appearanceDelegate.OnAppearing();
            }
        }
    }
}
