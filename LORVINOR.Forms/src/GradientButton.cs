/*
 * Button subclass that only holds four gradient colours as bindable properties: a start and end
 * pair for the enabled state and another for the disabled state. It draws nothing itself.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
	public class GradientButton : Button
	{
		/// <summary>
		/// Each default is read from the shared resources once, when the static fields initialize,
		/// so later resource changes do not alter these defaults; the cast fails if the resource is
		/// not a Color.
		/// </summary>
		public static readonly BindableProperty GradientStartProperty =
			BindableProperty.CreateAttached("GradientStart", typeof(Color), typeof(GradientButton), (Color)ResourceHelper.Get(ResourceKeys.Global_Colors_GradientButtonStart));
		public static readonly BindableProperty GradientEndProperty =
			BindableProperty.CreateAttached("GradientEnd", typeof(Color), typeof(GradientButton), (Color)ResourceHelper.Get(ResourceKeys.Global_Colors_GradientButtonEnd));
		public static readonly BindableProperty GradientStartDisabledProperty =
			BindableProperty.CreateAttached("GradientStartDisabled", typeof(Color), typeof(GradientButton), (Color)ResourceHelper.Get(ResourceKeys.Global_Colors_GradientButtonDisabledStart));
		public static readonly BindableProperty GradientEndDisabledProperty =
			BindableProperty.CreateAttached("GradientEndDisabled", typeof(Color), typeof(GradientButton), (Color)ResourceHelper.Get(ResourceKeys.Global_Colors_GradientButtonDisabledEnd));

		public Color GradientStart
		{
			get { return (Color)GetValue(GradientStartProperty); }
			// SetValue already raises change notification when the value changes; this call raises
			// it again with the property's name.
			set { SetValue(GradientStartProperty, value);OnPropertyChanged(); }
		}
		public Color GradientEnd
		{
			get { return (Color)GetValue(GradientEndProperty); }
			set { SetValue(GradientEndProperty, value);OnPropertyChanged(); }
		}
		public Color GradientStartDisabled
		{
			get { return (Color)GetValue(GradientStartDisabledProperty); }
			set { SetValue(GradientStartDisabledProperty, value);OnPropertyChanged(); }
		}
		public Color GradientEndDisabled
		{
			get { return (Color)GetValue(GradientEndDisabledProperty); }
			set { SetValue(GradientEndDisabledProperty, value);OnPropertyChanged(); }
		}
	}
}
