/*
 * Renders HybridContentView as a web view whose dragging can be switched off through
 * SuppressScrolling. ConfigureScrolling runs when an element is attached and on each change of
 * that property. It stores the setting, toggles both scroll bars and hooks HandleTouch.
 * HandleTouch reads the stored setting on every touch and swallows move events when scrolling is
 * off, so taps still reach the page.
 */
using System;
using System.ComponentModel;
using Android.Webkit;
using LORVINOR.Android;
using LORVINOR.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(HybridContentView), typeof(HybridContentViewRenderer))]
namespace LORVINOR.Android
{
    public class HybridContentViewRenderer : FormsWebViewRenderer
    {
        /// <summary>
        /// Holds the last value passed to ConfigureScrolling; HandleTouch reads it, so it must be
        /// set before the handler sees events.
        /// </summary>
        private bool AllowScrolling
        {
            get;
            set;
        }

        public HybridContentViewRenderer(global::Android.Content.Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<FormsWebView> e)
        {
            base.OnElementChanged(e);

            HybridContentView formsWebView = Element as HybridContentView;
            if (Control != null && formsWebView != null)
            {
                ConfigureScrolling(!formsWebView.SuppressScrolling);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName.Equals("SuppressScrolling"))
            {
                ConfigureScrolling(!(Element as HybridContentView).SuppressScrolling);
            }
        }

        private void ConfigureScrolling(bool allowScrolling)
        {
            if (Control != null)
            {
                AllowScrolling = allowScrolling;
                Control.VerticalScrollBarEnabled = allowScrolling;
                Control.HorizontalScrollBarEnabled = allowScrolling;
                // Removing before adding keeps exactly one subscription however often the setting
                // changes.
                Control.Touch -= HandleTouch;
                Control.Touch += HandleTouch;
            }
        }

        private void HandleTouch(object sender, global::Android.Views.View.TouchEventArgs touch)
        {
            // If we don't want touch (e.g Nutrition Tips) disable it, otherwise enable it
            if (!AllowScrolling)
            {
                // ignore move touch events
                touch.Handled = (touch.Event.Action == global::Android.Views.MotionEventActions.Move);
            }
            else
            {
                // Leaving the touch unhandled lets the web view process it normally, including
                // scrolling.
                touch.Handled = false;
            }
        }
    }
}
