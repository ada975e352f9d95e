/*
 * Extends a Frame with bindable shadow settings: an elevation value named for Android, plus a
 * shadow opacity, radius and offset named for iOS. Each CLR property reads and writes through its
 * BindableProperty. Values set in XAML, styles or bindings therefore go through the bindable
 * property store. Every property binds two-way by default.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms.CustomControls
{
    public class ExtendedFrame : Frame
    {
        /// <summary>
        /// Unless set, reads return 5.25.
        /// </summary>
        public static readonly BindableProperty AndroidElevationProperty = BindableProperty.Create(
            nameof(AndroidElevation),
            typeof(float), typeof(ExtendedFrame), 5.25f,
            BindingMode.TwoWay);

        public static readonly BindableProperty iOSShadowOpacityProperty = BindableProperty.Create(
            nameof(iOSShadowOpacity),
            typeof(float),
            typeof(ExtendedFrame),
            0.14f, BindingMode.TwoWay);

        public static readonly BindableProperty iOSShadowRadiusProperty = BindableProperty.Create(
            nameof(iOSShadowRadius),
            typeof(float),
            typeof(ExtendedFrame),
            2.0f, BindingMode.TwoWay);

        /// <summary>
        /// The default offset is an empty Thickness with all four sides zero. Using Thickness gives
        /// four values where an offset has two.
        /// </summary>
        public static readonly BindableProperty iOSShadowOffsetProperty = BindableProperty.Create(
            nameof(iOSShadowOffset),
            typeof(Thickness),
            typeof(ExtendedFrame),
            new Thickness(),
            BindingMode.TwoWay);

        public float AndroidElevation
        {
            get { return (float)GetValue(AndroidElevationProperty); }
            set { SetValue(AndroidElevationProperty, value); }
        }

        public float iOSShadowOpacity
        {
            get { return (float)GetValue(iOSShadowOpacityProperty); }
            set { SetValue(iOSShadowOpacityProperty, value); }
        }

        public float iOSShadowRadius
        {
            get { return (float)GetValue(iOSShadowRadiusProperty); }
            set { SetValue(iOSShadowRadiusProperty, value); }
        }

        public Thickness iOSShadowOffset
        {
            get { return (Thickness)GetValue(iOSShadowOffsetProperty); }
            set { SetValue(iOSShadowOffsetProperty, value); }
        }
    }
}
