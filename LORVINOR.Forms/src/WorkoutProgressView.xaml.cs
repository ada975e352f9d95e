/*
 * Provides a Xamarin.Forms view with bindable percentage, top, center and bottom text, and a
 * scaling factor, and fits its text block to whatever size it is given. When the whole-unit size
 * changes, it centres TextParent on a box sized from the shorter side and sets ScalingFactor
 * against a 194-unit base. Once the top label has a height, the text block moves up by half that
 * height when TopText is empty.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WorkoutProgressView : ContentView
	{
		public static readonly BindableProperty PercentageProperty = BindableProperty.CreateAttached("Percentage", typeof(double), typeof(WorkoutProgressView), 0.98d);
		public static readonly BindableProperty ScalingFactorProperty = BindableProperty.CreateAttached("ScalingFactor", typeof(double), typeof(WorkoutProgressView), 1d);

		public static readonly BindableProperty TopTextProperty = BindableProperty.CreateAttached("TopText", typeof(string), typeof(WorkoutProgressView), string.Empty);
		public static readonly BindableProperty CenterTextProperty = BindableProperty.CreateAttached("CenterText", typeof(string), typeof(WorkoutProgressView), string.Empty);
		public static readonly BindableProperty BottomTextProperty = BindableProperty.CreateAttached("BottomText", typeof(string), typeof(WorkoutProgressView), string.Empty);

		public WorkoutProgressView()
		{
			InitializeComponent();
		}

		public double Percentage
		{
			get { return (double)GetValue(PercentageProperty); }
			set { SetValue(PercentageProperty, value); }
		}

		public string TopText
		{
			get { return (string)GetValue(TopTextProperty); }
			set { SetValue(TopTextProperty, value); }
		}

		public string CenterText
		{
			get { return (string)GetValue(CenterTextProperty); }
			set { SetValue(CenterTextProperty, value); }
		}

		public string BottomText
		{
			get { return (string)GetValue(BottomTextProperty); }
			set { SetValue(BottomTextProperty, value); }
		}

		public double ScalingFactor
		{
			get { return (double)GetValue(ScalingFactorProperty); }
			set { SetValue(ScalingFactorProperty, value); }
		}

		/// <summary>
		/// Holds the truncated size last laid out, so an allocation with the same whole-unit size
		/// returns early.
		/// </summary>
		int lastKnownWidth;
		int lastKnownHeight;
		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);

			if (lastKnownWidth == (int)Width && lastKnownHeight == (int)Height)
				return;

			var minLength = Math.Min(Width, Height);
			// A zero or negative side skips layout, which also avoids dividing by zero.
			if (minLength > 0)
			{
				if (Width > Height)
				{
					// For 300x150 the width fraction is 150/300 = 0.5, with the full height kept.
					AbsoluteLayout.SetLayoutBounds(TextParent, new Rectangle(0.5, 0.5, Height / Width, 1));
				}
				else
				{
					AbsoluteLayout.SetLayoutBounds(TextParent, new Rectangle(0.5, 0.5, 1, Width / Height));
				}

				lastKnownWidth = (int)Width;
				lastKnownHeight = (int)Height;

				// A shorter side of 388 gives 388 / 194 = 2.
				ScalingFactor = minLength / 194;
			}
		}

		void OnTopTextLabelSizeChanged(object sender, System.EventArgs e)
		{
			if (TopTextLabel.Height > 0)
			{
				TextParent.TranslationY = string.IsNullOrEmpty(TopText) ? -TopTextLabel.Height / 2 : 0;
			}
		}
	}
}
