using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// A progress bar that carries extra layout and colour settings. This class only stores them as
    /// bindable properties, so they take effect only where something reads them.
    /// </summary>
    public class ExtendedBarGraph : ProgressBar
    {
        /// <summary>
        /// IsVerticalProperty
        /// </summary>
        public static readonly BindableProperty IsVerticalProperty = BindableProperty.Create("IsVerticalProperty", typeof(bool), typeof(ProgressBar));

        /// <summary>
        /// GradientStart
        /// </summary>
        public static readonly BindableProperty GradientStartProperty = BindableProperty.Create("GradientStartProperty", typeof(Color), typeof(ProgressBar));

        /// <summary>
        /// GradientMiddle
        /// </summary>
        public static readonly BindableProperty GradientMiddleProperty = BindableProperty.Create("GradientMiddleProperty", typeof(Color), typeof(ProgressBar));

        /// <summary>
        /// GradientEndProperty
        /// </summary>
        public static readonly BindableProperty GradientEndProperty = BindableProperty.Create("GradientEndProperty", typeof(Color), typeof(ProgressBar));

        /// <summary>
        /// CornreRadiusProperty
        /// </summary>
        public static readonly BindableProperty CornreRadiusProperty = BindableProperty.Create("CornreRadiusProperty", typeof(int), typeof(ProgressBar));

        /// <summary>
        /// Is the layout vertical or no?
        /// </summary>
        /// <value><c>true</c> if is vertical; otherwise, <c>false</c>.</value>
        public bool IsVertical
        {
            // When unset, this reads the bool default, false, so the bar is horizontal unless it
            // is set.
            get { return (bool)GetValue(IsVerticalProperty); }
            set { SetValue(IsVerticalProperty, value); }
        }

        /// <summary>
        /// startingvalue
        /// </summary>
        /// <value>The gradient start.</value>
        public Color GradientStart
        {
            get { return (Color)GetValue(GradientStartProperty); }
            set { SetValue(GradientStartProperty, value); }
        }

        /// <summary>
        /// middle value
        /// </summary>
        /// <value>The gradient middle.</value>
        public Color GradientMiddle
        {
            get { return (Color)GetValue(GradientMiddleProperty); }
            set { SetValue(GradientMiddleProperty, value); }
        }

        /// <summary>
        /// last value
        /// </summary>
        /// <value>The gradient end.</value>
        public Color GradientEnd
        {
            get { return (Color)GetValue(GradientEndProperty); }
            set { SetValue(GradientEndProperty, value); }
        }

        /// <summary>
        /// 1-10
        /// </summary>
        /// <value>The corner radius.</value>
        public int CornreRadius
        {
            // The setter does not clamp, so values outside the 1-10 range in the summary are
            // stored as given. When unset it reads 0.
            get { return (int)GetValue(CornreRadiusProperty); }
            set { SetValue(CornreRadiusProperty, value); }
        }
    }
}
