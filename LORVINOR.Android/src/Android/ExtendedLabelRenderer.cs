/*
 * Turns on Android's uniform text autosizing for ExtendedLabel elements whose
 * AdjustsFontSizeToFitWidth is true. It runs when the renderer gets a new element and again
 * whenever that property changes. Both paths meet in InitAdjustsFontSizeToFitWidth, which sizes
 * text between AutoSizeMinFontSize and the label's FontSize in steps of 1. On Oreo and later it
 * calls the native TextView method; if that throws, it logs the error and retries through
 * TextViewCompat. Older versions go through TextViewCompat directly.
 */
using System;
using System.ComponentModel;
using LORVINOR.Android;
using LORVINOR.Core;
using LORVINOR.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.FastRenderers;


namespace LORVINOR.Android
{
    /// <summary>
    /// https://developer.xamarin.com/api/property/Android.Support.V4.Widget.TextViewCompat.AutoSizeMinTextSize/
    /// The AutoSizeMinTextSize property makes it easier to support screens of varying sizes.
    /// One of the challenges when adding autosizing to a UI is ensuring the text remains legible.
    /// AutoSizeMinTextSize lets you set the minimum text size to use when resizing your TextView.
    /// </summary>
    public class ExtendedLabelRenderer : global::Xamarin.Forms.Platform.Android.LabelRenderer
    {
        public ExtendedLabelRenderer(global::Android.Content.Context context) : base(context)
        { }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            // Only a newly attached element needs setup; when the renderer is being detached
            // NewElement is null and nothing is applied.
            if (e.NewElement != null)
            {
                InitAdjustsFontSizeToFitWidth();
            }
        }
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Property changes can arrive after the element has gone, so the handler stops before
            // reading it.
            if (Element == null)
            {
                return;
            }

            // Setting on ExtendedLabelRenderer's Element
            if (e.PropertyName.Equals("AdjustsFontSizeToFitWidth"))
            {
                InitAdjustsFontSizeToFitWidth();
            }
        }

        /// <summary>
        /// Acts only when the element is an ExtendedLabel with the flag set; a plain Label or a
        /// false flag leaves the control as it is. FontSize is truncated to form the upper bound,
        /// so 17.5 with a minimum of 12 gives sizes 12 through 17.
        /// </summary>
        private void InitAdjustsFontSizeToFitWidth()
        {
            ExtendedLabel el = Element as ExtendedLabel;
            if (el != null && el.AdjustsFontSizeToFitWidth)
            {
                if (global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.O)  // Android Oreo and above
                {
                    try
                    {
                        Control?.SetAutoSizeTextTypeUniformWithConfiguration
                        (
                             el.AutoSizeMinFontSize,
                             (int)el.FontSize,
                             1,
                             1
                        );
                    }
                    catch (Exception error)
                    {
                        // The failure is reported, then the same configuration is tried through
                        // the compatibility helper so the label still autosizes.
                        Analytics.Current.TrackException(error);
                        AndroidX.Core.Widget.TextViewCompat.SetAutoSizeTextTypeUniformWithConfiguration
                        (
                             Control,
                             el.AutoSizeMinFontSize,
                             (int)el.FontSize,
                             1,
                             1
                        );
                    }
                }
                else
                {
                    AndroidX.Core.Widget.TextViewCompat.SetAutoSizeTextTypeUniformWithConfiguration
                    (
                         Control,
                         el.AutoSizeMinFontSize,
                         (int)el.FontSize,
                         1,
                         1
                    );
                }
            }
        }
    }
}
