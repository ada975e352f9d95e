using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using LORVINOR.Forms;
using LORVINOR.Utilities;
using AColor = Android.Graphics.Color;

namespace LORVINOR.Android
{
    /// <summary>
    /// Platform side callbacks handling properties for platform-specific visual effects.
    /// </summary>
    public class LabelShadowEffect : PlatformEffect
    {
        /// <summary>
        /// Invoked when the platform effect is attached to view. After this returns, the control should be ready for use.
        /// </summary>
        protected override void OnAttached()
        {
            try
            {
                // Any failure, including a control that is not a TextView, is only logged, and the
                // label is left without a shadow.
                var label = (Control as global::Android.Widget.TextView);
                // Only the first ShadowEffect on the element is used.
                var shadowEffect = Element.Effects.FirstOrDefault(e => e is ShadowEffect) as ShadowEffect;

                if (shadowEffect != null)
                {
                    var shadowRadius = shadowEffect.Radius;
                    var dx = shadowEffect.DistanceX;
                    var dy = shadowEffect.DistanceY;
                    // Opacity is clamped to 0..1 and then scaled to an alpha byte. Example: 0.5
                    // gives 127, because the cast truncates 127.5.
                    var shadowOpacity = shadowEffect.Opacity.Clamp(0, 1);
                    var shadowColor = shadowEffect.Color.ToAndroid();

                    // This replaces any alpha already in the effect's colour.
                    shadowColor.A = (byte)(shadowOpacity * 255);

                    label.SetShadowLayer(shadowRadius, dx, dy, shadowColor);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Cannot set property on attached control. Error: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Invoked when the effect is detached from the control. After this returns the instance is disposed of and cannot be re-attached or reused.
        /// </summary>
        protected override void OnDetached()
        {
        }
    }
}
