/*
 * Defines a video source that holds a file name, and a slider that shows and sets a playback
 * position as TimeSpan values. The slider maps Duration onto its Maximum and Position onto its
 * Value, both in seconds, and writes moves of Value back to Position.
 */
using System;
using Xamarin.Forms;

namespace LORVINOR.OSDepend
{
    public class FileVideoSource : VideoSource
    {
        public static readonly BindableProperty FileProperty =
            BindableProperty.Create(nameof(File), typeof(string), typeof(FileVideoSource));
        public string File
        {
            get => (string)GetValue(FileProperty);
            set => SetValue(FileProperty, value);
        }
    }

    public class PositionSlider : Slider
    {
        /// <summary>
        /// The default is one tick. A zero or negative duration sets Maximum to 1, so the slider
        /// keeps a usable range.
        /// </summary>
        public static readonly BindableProperty DurationProperty =
            BindableProperty.Create(nameof(Duration), typeof(TimeSpan), typeof(PositionSlider), new TimeSpan(1), BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => {
                    var seconds = ((TimeSpan)newValue).TotalSeconds;
                    ((Slider)bindable).Maximum = seconds <= 0 ? 1 : seconds;
                }
            );

        public TimeSpan Duration
        {
            get => (TimeSpan)GetValue(DurationProperty);
            set => SetValue(DurationProperty, value);
        }

        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create("Position", typeof(TimeSpan), typeof(PositionSlider), new TimeSpan(0), BindingMode.TwoWay,
            propertyChanged: OnPositionChanged);

        /// <summary>
        /// Setting Value here raises the Value change that the constructor handles.
        /// </summary>
        private static void OnPositionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var seconds = ((TimeSpan)newValue).TotalSeconds;
            ((Slider)bindable).Value = seconds;
        }

        public TimeSpan Position
        {
            get => (TimeSpan)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        public PositionSlider()
            : base()
        {
            PropertyChanged += (sender, args) => {
                if (args.PropertyName == "Value")
                {
                    var value = TimeSpan.FromSeconds(Value);
                    // Only a move of more than 1% of the duration is written back, so a Value set
                    // from Position (difference zero) does not echo back. With a 200 s duration
                    // and Position at 50 s, Value 51 s gives 0.005 and is ignored, while Value 53
                    // s gives 0.015 and sets Position.
                    if (Math.Abs(value.TotalSeconds - Position.TotalSeconds) / Duration.TotalSeconds > 0.01)
                        Position = value;

                }
            };
        }
    }
}
