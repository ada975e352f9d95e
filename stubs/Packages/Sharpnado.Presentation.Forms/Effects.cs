// Stands in for Sharpnado's TapCommandEffect and TouchBehavior. TapCommandEffect.Tap gives the view a
// tap gesture that runs the Tap command with TapParameter. TouchBehavior holds the pressed and normal
// looks as bindable properties; with no touch screen here nothing presses the view.
using System.Windows.Input;
using Xamarin.Forms;

namespace Sharpnado.Presentation.Forms.Effects
{
    public static class TapCommandEffect
    {
        public static readonly BindableProperty TapProperty = BindableProperty.CreateAttached("Tap", typeof(ICommand), typeof(TapCommandEffect), null,
            propertyChanged: OnTapChanged);
        public static readonly BindableProperty TapParameterProperty = BindableProperty.CreateAttached("TapParameter", typeof(object), typeof(TapCommandEffect), null);

        public static ICommand GetTap(BindableObject view) => (ICommand)view.GetValue(TapProperty);
        public static void SetTap(BindableObject view, ICommand value) => view.SetValue(TapProperty, value);
        public static object GetTapParameter(BindableObject view) => view.GetValue(TapParameterProperty);
        public static void SetTapParameter(BindableObject view, object value) => view.SetValue(TapParameterProperty, value);

        static readonly BindableProperty TapGestureProperty = BindableProperty.CreateAttached("TapGesture", typeof(TapGestureRecognizer), typeof(TapCommandEffect), null);

        /// <summary>The first Tap gives the view one tap gesture that runs its current Tap command with its current TapParameter.</summary>
        static void OnTapChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is View view) || view.GetValue(TapGestureProperty) != null)
                return;

            var gesture = new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    var command = GetTap(view);
                    var parameter = GetTapParameter(view);
                    if (command != null && command.CanExecute(parameter))
                        command.Execute(parameter);
                })
            };
            view.SetValue(TapGestureProperty, gesture);
            view.GestureRecognizers.Add(gesture);
        }
    }

    public class TouchBehavior : Behavior<View>
    {
        public static readonly BindableProperty DefaultAnimationEnabledProperty = BindableProperty.Create(nameof(DefaultAnimationEnabled), typeof(bool), typeof(TouchBehavior), true);
        public static readonly BindableProperty NormalOpacityProperty = BindableProperty.Create(nameof(NormalOpacity), typeof(double), typeof(TouchBehavior), 1d);
        public static readonly BindableProperty PressedOpacityProperty = BindableProperty.Create(nameof(PressedOpacity), typeof(double), typeof(TouchBehavior), 1d);
        public static readonly BindableProperty NormalBackgroundColorProperty = BindableProperty.Create(nameof(NormalBackgroundColor), typeof(Color), typeof(TouchBehavior), Color.Default);
        public static readonly BindableProperty PressedBackgroundColorProperty = BindableProperty.Create(nameof(PressedBackgroundColor), typeof(Color), typeof(TouchBehavior), Color.Default);

        public bool DefaultAnimationEnabled
        {
            get => (bool)GetValue(DefaultAnimationEnabledProperty);
            set => SetValue(DefaultAnimationEnabledProperty, value);
        }

        public double NormalOpacity
        {
            get => (double)GetValue(NormalOpacityProperty);
            set => SetValue(NormalOpacityProperty, value);
        }

        public double PressedOpacity
        {
            get => (double)GetValue(PressedOpacityProperty);
            set => SetValue(PressedOpacityProperty, value);
        }

        public Color NormalBackgroundColor
        {
            get => (Color)GetValue(NormalBackgroundColorProperty);
            set => SetValue(NormalBackgroundColorProperty, value);
        }

        public Color PressedBackgroundColor
        {
            get => (Color)GetValue(PressedBackgroundColorProperty);
            set => SetValue(PressedBackgroundColorProperty, value);
        }
    }
}
