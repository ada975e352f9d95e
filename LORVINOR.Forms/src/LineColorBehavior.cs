using System.Linq;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// The colour of an entry's underline. Setting it on an entry attaches the line colour effect,
    /// which the platform applies and updates when the colour changes.
    /// </summary>
    public static class LineColorBehavior
    {
        public static readonly BindableProperty LineColorProperty =
            BindableProperty.CreateAttached("LineColor", typeof(Color), typeof(LineColorBehavior), Color.Default, propertyChanged: OnLineColorChanged);

        public static Color GetLineColor(BindableObject view)
        {
            return (Color)view.GetValue(LineColorProperty);
        }

        public static void SetLineColor(BindableObject view, Color value)
        {
            view.SetValue(LineColorProperty, value);
        }

        static void OnLineColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is Entry entry && !entry.Effects.OfType<EntryLineColorPlatformEffect>().Any())
                entry.Effects.Add(new EntryLineColorPlatformEffect());
        }
    }
}
