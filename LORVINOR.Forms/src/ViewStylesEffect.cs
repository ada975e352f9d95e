/*
 * Declares a search bar style enum, a routing effect that carries shadow settings, and a set of
 * attached properties that views can set in XAML for shadow, corner, border and search bar
 * styling. Platform renderers or effects can read these values through the static Get methods, and
 * each Get and Set pair wraps GetValue and SetValue on the matching BindableProperty. Most
 * defaults come from app resources through ResourceHelper and are read once, when the static
 * fields of ViewStyles are first initialized.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Only a container for the SearchBarStyle enum, which is used as the type of the
    /// SearchBarStyle attached property below.
    /// </summary>
    public class ViewStylesEffect
    {
        public enum SearchBarStyle
        {
            Default,
            Minimal,
            Transparent
        }
    }

    /// <summary>
    /// Resolves to the platform effect registered as "LORVINOR.LabelShadowEffect"; its values are
    /// plain properties with no change notification, so they are read only by the platform code
    /// that consumes the effect.
    /// </summary>
    public class ShadowEffect : RoutingEffect
    {
        public ShadowEffect() : base("LORVINOR.LabelShadowEffect")
        {
        }

        /// <summary>
        /// Radius and the distances are float here, while the matching attached properties in
        /// ViewStyles are double.
        /// </summary>
        public float Radius { get; set; }
        public float DistanceX { get; set; }
        public float DistanceY { get; set; }
        public double Opacity { get; set; }
        public Color Color { get; set; }
    }

    /// <summary>
    /// Renderer and model element properties to be used by Shadow Effect. See ViewStylesEffects. 
    /// </summary>
    public static class ViewStyles
    {
        /// <summary>
        /// Shadow is off by default, so a view gets no shadow unless HasShadow is set to true.
        /// </summary>
        public static readonly BindableProperty HasShadowProperty =
            BindableProperty.CreateAttached("HasShadow", typeof(bool), typeof(ViewStyles), false);

        /// <summary>
        /// Static initializers run once per type, so later changes to the resource value do not
        /// alter this default.
        /// </summary>
        public static readonly BindableProperty ShadowColorProperty =
            BindableProperty.CreateAttached("ShadowColor", typeof(Color), typeof(ViewStyles), ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_Shadow));

        /// <summary>
        /// Default X and Y offsets come from separate resource keys, so horizontal and vertical
        /// offsets can differ.
        /// </summary>
        public static readonly BindableProperty ShadowDistanceXProperty =
            BindableProperty.CreateAttached("ShadowDistanceX", typeof(double), typeof(ViewStyles), ResourceHelper.Get<double>(ResourceKeys.Global_Constants_ShadowDistanceX));

        public static readonly BindableProperty ShadowDistanceYProperty =
            BindableProperty.CreateAttached("ShadowDistanceY", typeof(double), typeof(ViewStyles), ResourceHelper.Get<double>(ResourceKeys.Global_Constants_ShadowDistanceY));

        /// <summary>
        /// Opacity is declared as double, so values set from code must be doubles, and the getter
        /// casts the result back to double.
        /// </summary>
        public static readonly BindableProperty ShadowOpacityProperty =
            BindableProperty.CreateAttached("ShadowOpacity", typeof(double), typeof(ViewStyles), ResourceHelper.Get<double>(ResourceKeys.Global_Constants_ShadowOpacity));

        public static readonly BindableProperty ShadowRadiusProperty =
            BindableProperty.CreateAttached("ShadowRadius", typeof(double), typeof(ViewStyles), ResourceHelper.Get<double>(ResourceKeys.Global_Constants_ShadowRadius));

        /// <summary>
        /// The default corner radius uses the frame corner radius key, like the border width
        /// default below.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.CreateAttached("CornerRadius", typeof(double), typeof(ViewStyles), ResourceHelper.Get<double>(ResourceKeys.Global_Constants_FrameCornerRadius));

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.CreateAttached("BorderColor", typeof(Color), typeof(ViewStyles), ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_Border));

        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.CreateAttached("BorderWidth", typeof(double), typeof(ViewStyles), ResourceHelper.Get<double>(ResourceKeys.Global_Constants_FrameBorderWidth));

        /// <summary>
        /// This default is set directly to SearchBarStyle.Default instead of being read from
        /// resources.
        /// </summary>
        public static readonly BindableProperty SearchBarStyleProperty =
            BindableProperty.CreateAttached("SearchBarStyle", typeof(ViewStylesEffect.SearchBarStyle), typeof(ViewStyles), ViewStylesEffect.SearchBarStyle.Default);

        /// <summary>
        /// The Get and Set naming with a BindableObject parameter follows the Xamarin.Forms
        /// attached property pattern that XAML uses for syntax such as ViewStyles.HasShadow.
        /// </summary>
        public static bool GetHasShadow(BindableObject view)
        {
            // The cast assumes the stored value is a bool, which holds because the property was
            // declared as bool with a bool default.
            return (bool)view.GetValue(HasShadowProperty);
        }

        public static void SetHasShadow(BindableObject view, bool value)
        {
            view.SetValue(HasShadowProperty, value);
        }

        /// <summary>
        /// Returns the resource-based default unless a color has been set on this view.
        /// </summary>
        public static Color GetShadowColor(BindableObject view)
        {
            return (Color)view.GetValue(ShadowColorProperty);
        }

        public static void SetShadowColor(BindableObject view, Color value)
        {
            view.SetValue(ShadowColorProperty, value);
        }

        public static double GetShadowDistanceX(BindableObject view)
        {
            return (double)view.GetValue(ShadowDistanceXProperty);
        }

        public static void SetShadowDistanceX(BindableObject view, double value)
        {
            view.SetValue(ShadowDistanceXProperty, value);
        }

        public static double GetShadowDistanceY(BindableObject view)
        {
            return (double)view.GetValue(ShadowDistanceYProperty);
        }

        public static void SetShadowDistanceY(BindableObject view, double value)
        {
            view.SetValue(ShadowDistanceYProperty, value);
        }

        public static double GetShadowOpacity(BindableObject view)
        {
            return (double)view.GetValue(ShadowOpacityProperty);
        }

        public static void SetShadowOpacity(BindableObject view, double value)
        {
            view.SetValue(ShadowOpacityProperty, value);
        }

        public static double GetShadowRadius(BindableObject view)
        {
            return (double)view.GetValue(ShadowRadiusProperty);
        }

        public static void SetShadowRadius(BindableObject view, double value)
        {
            view.SetValue(ShadowRadiusProperty, value);
        }

        public static double GetCornerRadius(BindableObject view)
        {
            return (double)view.GetValue(CornerRadiusProperty);
        }

        public static void SetCornerRadius(BindableObject view, double value)
        {
            view.SetValue(CornerRadiusProperty, value);
        }

        public static Color GetBorderColor(BindableObject view)
        {
            return (Color)view.GetValue(BorderColorProperty);
        }

        public static void SetBorderColor(BindableObject view, Color value)
        {
            view.SetValue(BorderColorProperty, value);
        }

        public static double GetBorderWidth(BindableObject view)
        {
            return (double)view.GetValue(BorderWidthProperty);
        }

        public static void SetBorderWidth(BindableObject view, double value)
        {
            view.SetValue(BorderWidthProperty, value);
        }

        /// <summary>
        /// The value is unboxed to the nested enum type; in XAML it is written with the
        /// SearchBarStyle attached property name.
        /// </summary>
        public static ViewStylesEffect.SearchBarStyle GetSearchBarStyle(BindableObject view)
        {
            return (ViewStylesEffect.SearchBarStyle)view.GetValue(SearchBarStyleProperty);
        }

        /// <summary>
        /// Stores the enum on the view, where code that reads it through GetSearchBarStyle can pick
        /// it up.
        /// </summary>
        public static void SetSearchBarStyle(BindableObject view, ViewStylesEffect.SearchBarStyle value)
        {
            view.SetValue(SearchBarStyleProperty, value);
        }
    }
}
