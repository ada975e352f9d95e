/*
 * Tints the underline of the Android EditText behind a Xamarin.Forms Entry with the color held by
 * LineColorBehavior, and is exported under the effect name EntryLineColorPlatformEffect in the
 * LORVINOR resolution group. OnAttached keeps the native control and applies the color once. Later
 * changes to the line color or height apply it again.
 */
using LORVINOR.Android;
using LORVINOR.Forms;
using LORVINOR.Utilities;
using System;
using System.ComponentModel;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = System.Drawing.Color;

[assembly: ResolutionGroupName("LORVINOR")]
[assembly: ExportEffect(typeof(EntryLineColorPlatformEffectAndroid), "EntryLineColorPlatformEffect")]
namespace LORVINOR.Android
{
	public class EntryLineColorPlatformEffectAndroid : PlatformEffect
    {
        private EditText control;

        protected override void OnAttached()
        {
            try
            {
                // When Control is not an EditText, control becomes null and UpdateLineColor
                // throws, which the catch below logs.
                control = Control as EditText;

                UpdateLineColor();
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex, "Can't set property on attached control. Error:");
            }
        }

        protected override void OnDetached()
        {
            control = null;
        }

        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);
            // Every other property change is ignored.
            if (args.PropertyName == LineColorBehavior.LineColorProperty.PropertyName || args.PropertyName == Entry.HeightProperty.PropertyName)
            {
                Initialize();
                UpdateLineColor();
            }
        }

        private void Initialize()
        {
        }

        private void UpdateLineColor()
        {
            // Mutate gives this view its own drawable state, so the filter does not tint other
            // views that share the same background.
            Drawable background = control.Background.Mutate();
            // SrcAtop paints the color only over the background's opaque pixels, so the line keeps
            // its shape and just changes color.
            background?.SetColorFilter(LineColorBehavior.GetLineColor(Element).ToAndroid(), PorterDuff.Mode.SrcAtop);
        }
    }
}
