// Stands in for Sharpnado's TapCommandEffect: TapCommandEffect.Tap gives the view a tap gesture that runs
// the Tap command with TapParameter.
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
        public static object GetTapParameter(BindableObject view) => view.GetValue(TapParameterProperty);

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

}
