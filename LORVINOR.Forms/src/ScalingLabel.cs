/*
 * Label that derives a ScalingFactor from its allocated width relative to a BaselineWidth.
 * ScalingFactor is capped at 1, so the factor can shrink below the baseline but never grow past
 * it. All four values are attached bindable properties with two-way default binding, so a bound
 * source receives the recomputed factor. MinFontSize and MaxFontSize hold limits of 4 and 300 by
 * default.
 */
using System;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class ScalingLabel : ExtendedLabel
    {
        /// <summary>
        /// Defaults to 1, which is the value kept until a positive BaselineWidth and a real size
        /// are both available.
        /// </summary>
        public static readonly BindableProperty ScalingFactorProperty =
            BindableProperty.CreateAttached("ScalingFactor", typeof(double),
                typeof(ScalingLabel), 1d, BindingMode.TwoWay);

        public static readonly BindableProperty MinFontSizeProperty =
            BindableProperty.CreateAttached("MinFontSize", typeof(double),
                typeof(ScalingLabel), 4d, BindingMode.TwoWay);

        public static readonly BindableProperty MaxFontSizeProperty =
            BindableProperty.CreateAttached("MaxFontSize", typeof(double),
                typeof(ScalingLabel), 300d, BindingMode.TwoWay);

        public static readonly BindableProperty BaselineWidthProperty =
            BindableProperty.CreateAttached("BaselineWidth", typeof(double),
                typeof(ScalingLabel), null, BindingMode.TwoWay);


        public double? BaselineWidth
        {
            get
            {
                return (double)GetValue(BaselineWidthProperty);
            }
            set
            {
                SetValue(BaselineWidthProperty, value);
            }
        }

        public double ScalingFactor
        {
            get
            {
                return (double)GetValue(ScalingFactorProperty);
            }
            set
            {
                SetValue(ScalingFactorProperty, value);
            }
        }

        public double MinFontSize
        {
            get
            {
                return (double)GetValue(MinFontSizeProperty);
            }
            set
            {
                SetValue(MinFontSizeProperty, value);
            }
        }

        public double MaxFontSize
        {
            get
            {
                return (double)GetValue(MaxFontSizeProperty);
            }
            set
            {
                SetValue(MaxFontSizeProperty, value);
            }
        }
        
        /// <summary>
        /// Example: BaselineWidth 200 and width 150 give 0.75; width 300 gives 300/200 = 1.5, which
        /// is capped to 1.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            // Skips zero-sized layout passes and unset or non-positive baselines, leaving the
            // previous factor in place.
            if (BaselineWidth.HasValue && BaselineWidth > 0 && width > 0 && height > 0)
            {
                ScalingFactor = Math.Min(width / BaselineWidth.Value, 1);
            }
        }
	}
}
