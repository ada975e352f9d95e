/*
 * Wraps a supplied view in a relative layout and places three gear images around it, each sized
 * and offset from that view's height, with their rotation tied to the device's energy saver state.
 * Assigning ContentView adds the view and re-points every gear constraint at it, so the lambdas,
 * including the SmallGearPosition check, are evaluated during layout rather than at assignment.
 * The constructor listens to the static Battery event through a weak reference and calls
 * StopAnimation or StartAnimation as the saver turns on or off. Those two methods share one
 * cancellation source: each start replaces it, and each stop cancels whichever source is current.
 */
using System.Threading;
using LORVINOR.Forms.ExtensionMethods;
using LORVINOR.Utilities;
using static LORVINOR.Core.Dependencies;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [ContentProperty("ContentView")]
    public partial class AnimatedGearsView : ContentView
    {
        /// <summary>
        /// Each gear image defaults to an SVG embedded resource addressed by a resource URI, and a
        /// binding can replace it.
        /// </summary>
        public static readonly BindableProperty SmallGearImageSourceProperty =
            BindableProperty.Create(nameof(SmallGearImageSource), typeof(ImageSource), typeof(AnimatedGearsView),
                ImageSource.FromUri(
                    new System.Uri("resource://LORVINOR.Forms.Resources.SvgImages.ic_small_gear.svg")),
                BindingMode.OneWay);

        public ImageSource SmallGearImageSource
        {
            get => (ImageSource) GetValue(SmallGearImageSourceProperty);
            set => SetValue(SmallGearImageSourceProperty, value);
        }

        public static readonly BindableProperty MediumGearImageSourceProperty =
            BindableProperty.Create(nameof(MediumGearImageSource), typeof(ImageSource), typeof(AnimatedGearsView),
                ImageSource.FromUri(
                    new System.Uri("resource://LORVINOR.Forms.Resources.SvgImages.ic_medium_gear.svg")),
                BindingMode.OneWay);

        public ImageSource MediumGearImageSource
        {
            get => (ImageSource) GetValue(MediumGearImageSourceProperty);
            set => SetValue(MediumGearImageSourceProperty, value);
        }

        public static readonly BindableProperty LargeGearImageSourceProperty =
            BindableProperty.Create(nameof(LargeGearImageSource), typeof(ImageSource), typeof(AnimatedGearsView),
                ImageSource.FromUri(
                    new System.Uri("resource://LORVINOR.Forms.Resources.SvgImages.ic_large_gear.svg")),
                BindingMode.OneWay);

        public ImageSource LargeGearImageSource
        {
            get => (ImageSource) GetValue(LargeGearImageSourceProperty);
            set => SetValue(LargeGearImageSourceProperty, value);
        }

        /// <summary>
        /// Left is the default; the ContentView layout lambda reads this value each time the small
        /// gear's X constraint is evaluated.
        /// </summary>
        public static readonly BindableProperty SmallGearPositionProperty =
            BindableProperty.Create(nameof(SmallGearPosition), typeof(GearPosition), typeof(AnimatedGearsView),
                GearPosition.Left,
                BindingMode.OneWay);

        public GearPosition SmallGearPosition
        {
            get => (GearPosition) GetValue(SmallGearPositionProperty);
            set => SetValue(SmallGearPositionProperty, value);
        }
        
        /// <summary>
        /// Stays null until StartAnimation runs with the feature available, which is why
        /// StopAnimation uses a null-conditional call.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        public View ContentView
        {
            set
            {
                // The view is pinned at 0,0 and spans the parent's width; a null height constraint
                // leaves its height to measurement. Each assignment adds it as another child.
                this.InnerLayout.Children.Add(value, Constraint.Constant(0),
                    Constraint.Constant(0),
                    Constraint.RelativeToParent(layout => layout.Width), null);
                
                // With a sibling 300 wide and 100 high at X 0, Left gives 0 - 25/3.5 ≈ -7.14,
                // overhanging the left edge, and Right gives 300 - 16.25 = 283.75.
                RelativeLayout.SetXConstraint(GrayGearSmall, Constraint.RelativeToView(value,
                        (layout, sibling) => sibling.X+(SmallGearPosition==AnimatedGearsView.GearPosition.Left ? (0-sibling.Height*0.25/3.5) : (sibling.Width-sibling.Height*0.25*0.65))));
                RelativeLayout.SetYConstraint(GrayGearSmall, Constraint.RelativeToView(value,
                        (layout, sibling) => sibling.Y - sibling.Height * 0.25 / 3.5));
                // Square gear, a quarter of the sibling's height: 25 for a height of 100.
                RelativeLayout.SetWidthConstraint(GrayGearSmall, Constraint.RelativeToView(value,
                        (layout, sibling) => sibling.Height * 0.25
                    ));
                RelativeLayout.SetHeightConstraint(GrayGearSmall, Constraint.RelativeToView(value,
                        (layout, sibling) => sibling.Height * 0.25
                    ));
                
                RelativeLayout.SetXConstraint(GrayGear, Constraint.RelativeToView(value,
                    (layout, sibling) => (sibling.X - sibling.Height * 0.5 / 3.5)));
                // This Y ignores sibling.Y and adds the top margin instead, so a 100-high view
                // puts the gear 45 below its margin.
                RelativeLayout.SetYConstraint(GrayGear, Constraint.RelativeToView(value,
                        (layout, sibling) => sibling.Height * 0.45*1 + sibling.Margin.Top ));
                RelativeLayout.SetWidthConstraint(GrayGear, Constraint.RelativeToView(value,
                    (layout, sibling) => sibling.Height * 0.35
                    ));
                RelativeLayout.SetHeightConstraint(GrayGear, Constraint.RelativeToView(value,
                    (layout, sibling) => sibling.Height * 0.35
                    ));
                
                // For width 300 and height 100 the gold gear's left edge is 300 - 32.5 = 267.5, so
                // half its 50-wide square overhangs the right side.
                RelativeLayout.SetXConstraint(GoldGear, Constraint.RelativeToView(value,
                    (layout, sibling) => sibling.X + sibling.Width - sibling.Height * 0.65 * 0.5));
                RelativeLayout.SetYConstraint(GoldGear, Constraint.RelativeToView(value,
                        (layout, sibling) =>
                            sibling.Height  - sibling.Height * 0.65 * 0.65 + sibling.Margin.Top));
                RelativeLayout.SetWidthConstraint(GoldGear, Constraint.RelativeToView(value,
                        (layout, sibling) => sibling.Height * 0.5
                    ));
                RelativeLayout.SetHeightConstraint(GoldGear, Constraint.RelativeToView(value,
                        (layout, sibling) => sibling.Height * 0.5
                    ));
            }
        }
        
        public AnimatedGearsView()
        {
            InitializeComponent();
            // A weak reference keeps the static Battery event from holding this control alive
            // after its page drops it.
            var weakView = new System.WeakReference<AnimatedGearsView>(this);
            // The handler is declared as null first so the lambda can refer to itself when it
            // unsubscribes.
            System.EventHandler<EnergySaverStatusChangedEventArgs> handler = null;
            handler = (sender,args) =>
            {
                if (!weakView.TryGetTarget(out var view))
                {
                    // Once the control has been collected, the next event removes the handler, so
                    // later events stop reaching it.
                    Battery.EnergySaverStatusChanged -= handler;
                    return;
                }
                if (args.EnergySaverStatus == EnergySaverStatus.On)
                {
                    view.StopAnimation();
                }
                else
                {
                    // Every status other than On, including Off and Unknown, restarts the
                    // animation.
                    view.StartAnimation();
                }
            };
            Battery.EnergySaverStatusChanged += handler;
        }

        public void StartAnimation()
        {
                // When the feature flag is off, nothing starts and the current token source is
                // kept as it was.
                if(FeatureAvailability.EnableGearsAnimation.IsAvailable)
                {
                    // A fresh source is created on each start, and all three gears share its
                    // token, so a single Cancel stops them together.
                    _cancellationTokenSource = new CancellationTokenSource();
                    // The rotation tasks are not awaited, so StartAnimation returns at once while
                    // the gears keep turning.
                    GoldGear.RotateInfinite(_cancellationTokenSource.Token).DoNotAwait();
                    GrayGear.RotateInfinite(_cancellationTokenSource.Token).DoNotAwait();
                    GrayGearSmall.RotateInfinite(_cancellationTokenSource.Token).DoNotAwait();
                }
        }

        public void StopAnimation()
        {
            // This does nothing if the animation has never started.
            _cancellationTokenSource?.Cancel();
        }
        
        /// <summary>
        /// Chooses the side of the content view on which the small gray gear sits.
        /// </summary>
        public enum GearPosition
        {
            Left,
            Right
        }
    }
}
