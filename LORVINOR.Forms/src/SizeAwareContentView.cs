/*
 * Content view that exposes scale factors and an aspect ratio derived from its laid-out size, so
 * children can size themselves against a baseline screen. Each factor divides the current Width or
 * Height by a bindable baseline (375 by 667 by default). The result goes to Clamp with bounds 0.5
 * and 1.0, with a fallback of 1 if anything throws. The OnPropertyChanged override re-raises
 * notifications for these derived values when Width or Height changes, and the baseline properties
 * do the same, so bindings to the factors stay current.
 */
using System;
using System.Runtime.CompilerServices;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class SizeAwareContentView : ContentView
    {
        #region Design constants

        /// <summary>
        /// Default baseline size in layout units, used until BaselineWidth or BaselineHeight is
        /// set.
        /// </summary>
        private static readonly double iPhone8Width = 375;
        private static readonly double iPhone8Height = 667;
        /// <summary>
        /// Bounds handed to Clamp for both scale factors.
        /// </summary>
        private static readonly double minScalingFactor = 0.5;
        private static readonly double maxScalingFactor = 1.0;

        #endregion

        #region Bindable properties

        /// <summary>
        /// A new baseline raises HorizontalScalingFactor, because that factor is computed on read
        /// and has no setter of its own to send the notification.
        /// </summary>
        public static readonly BindableProperty BaselineWidthProperty = BindableProperty.Create(
            propertyName: nameof(BaselineWidth),
            returnType: typeof(double),
            declaringType: typeof(SizeAwareContentView),
            defaultValue: iPhone8Width, // reference device reference width
            defaultBindingMode: BindingMode.TwoWay,
            validateValue: null,
            propertyChanged: (b, o, n) => { ((SizeAwareContentView) b).OnPropertyChanged(nameof(HorizontalScalingFactor)); },
            propertyChanging: null,
            coerceValue: null,
            defaultValueCreator: null);

        public static readonly BindableProperty BaselineHeightProperty = BindableProperty.Create(
            propertyName: nameof(BaselineHeight),
            returnType: typeof(double),
            declaringType: typeof(SizeAwareContentView),
            defaultValue: iPhone8Height, // reference device reference height
            defaultBindingMode: BindingMode.TwoWay,
            validateValue: null,
            propertyChanged: (b, o, n) => { ((SizeAwareContentView) b).OnPropertyChanged(nameof(VerticalScalingFactor)); },
            propertyChanging: null,
            coerceValue: null,
            defaultValueCreator: null);

        #endregion

        #region Properties

        public double BaselineWidth
        {
            get => (double) GetValue(BaselineWidthProperty);
            set => SetValue(BaselineWidthProperty, value);
        }

        public double BaselineHeight
        {
            get => (double) GetValue(BaselineHeightProperty);
            set => SetValue(BaselineHeightProperty, value);
        }

        public double HorizontalScalingFactor
        {
            get
            {
                try
                {
                    // Example: Width 320 over baseline 375 gives about 0.853, inside the bounds;
                    // Width 414 gives about 1.104, above the upper bound of 1.0. Before layout,
                    // Width is -1 in Xamarin.Forms, giving a negative ratio below the lower bound.
                    return (Width / BaselineWidth).Clamp(minScalingFactor, maxScalingFactor);
                }
                catch (Exception e)
                {
                    // Any exception is reported through PFAssert and the factor falls back to 1,
                    // meaning unscaled.
                    PFAssert.Fail("Error calculating HorizontalScalingFactor");
                    return 1;
                }
            }
        }

        public double VerticalScalingFactor
        {
            get
            {
                try
                {
                    // Computed the same way as the horizontal factor, from Height and
                    // BaselineHeight.
                    return (Height / BaselineHeight).Clamp(minScalingFactor, maxScalingFactor);
                }
                catch (Exception e)
                {
                    PFAssert.Fail("Error calculating VerticalScalingFactor");
                    return 1;
                }
            }
        }

        public double AspectRatio
        {
            get
            {
                // Before layout, Width and Height are not positive, so 1 is returned instead of a
                // negative or infinite ratio; at 375 by 667 the ratio is about 0.562.
                if (Width > 0 && Height > 0)
                    return Width / Height;
                else
                    return 1;
            }
        }

        #endregion

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // propertyName must be non-null here because Equals is called on it. The re-raised
            // names match neither Width nor Height, so the nested calls stop after one level.
            if (propertyName.Equals(nameof(Width)))
            {
                OnPropertyChanged(nameof(HorizontalScalingFactor));
                OnPropertyChanged(nameof(AspectRatio));
            }
            else if (propertyName.Equals(nameof(Height)))
            {
                OnPropertyChanged(nameof(VerticalScalingFactor));
                OnPropertyChanged(nameof(AspectRatio));
            }
        }
    }
}
