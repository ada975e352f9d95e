/*
 * Draws a bar chart of activity durations onto a SkiaSharp canvas, with one rounded bar per item
 * in MonthValues, a reference line marked "30", and numeric labels under every fifth bar. The
 * bindable MonthValues property subscribes to the collection's change event. Collection changes
 * and property changes on the control both invalidate the surface, so OnPaintSurface redraws
 * everything from scratch each time. The five color properties are converted to SKColor during
 * painting. Any exception thrown while painting is caught and logged, and whatever was already
 * drawn stays on the canvas.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using LORVINOR.Utilities;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class BarGraph : SKCanvasView
    {
        #region Members
        /// <summary>
        /// Registered under the string "MonthValues" with a propertyChanging callback, which
        /// receives both the outgoing and incoming collections so the change subscription can be
        /// moved from one to the other.
        /// </summary>
        public static readonly BindableProperty MonthValuesProperty = BindableProperty.Create("MonthValues",
                                                                                              typeof(SmartObservableCollection<ActivityBarGraphViewModel>),
                                                                                              typeof(BarGraph),
                                                                                              null,
                                                                                              propertyChanging: OnItemsSourceChanged);

        /// <summary>
        /// None of the color properties triggers anything of its own; their changes reach the
        /// canvas only through the OnPropertyChanged override below.
        /// </summary>
        public static readonly BindableProperty StartGradientColorProperty = BindableProperty.Create(nameof(StartGradientColor),
                                                                                                     typeof(Xamarin.Forms.Color),
                                                                                                     typeof(BarGraph));

        public static readonly BindableProperty EndGradientColorProperty = BindableProperty.Create(nameof(EndGradientColor),
                                                                                                   typeof(Xamarin.Forms.Color),
                                                                                                   typeof(BarGraph));

        public static readonly BindableProperty LineColorProperty = BindableProperty.Create(nameof(LineColor),
                                                                                            typeof(Xamarin.Forms.Color),
                                                                                            typeof(BarGraph));

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor),
                                                                                            typeof(Xamarin.Forms.Color),
                                                                                            typeof(BarGraph));

        public static readonly BindableProperty BottomStrokeColorProperty = BindableProperty.Create(nameof(BottomStrokeColor),
                                                                                           typeof(Xamarin.Forms.Color),
                                                                                           typeof(BarGraph));
        #endregion
        #region Properties
        public SmartObservableCollection<ActivityBarGraphViewModel> MonthValues
        {
            get => (SmartObservableCollection<ActivityBarGraphViewModel>)GetValue(MonthValuesProperty);
            // The explicit OnPropertyChanged call after SetValue is what the override turns into a
            // repaint.
            set
            {
                SetValue(MonthValuesProperty, value);
                OnPropertyChanged(nameof(MonthValues));
            }
        }

        public Xamarin.Forms.Color StartGradientColor
        {
            get => (Xamarin.Forms.Color)GetValue(StartGradientColorProperty);
            set
            {
                SetValue(StartGradientColorProperty, value);
                OnPropertyChanged(nameof(StartGradientColor));
            }
        }

        public Xamarin.Forms.Color EndGradientColor
        {
            get => (Xamarin.Forms.Color)GetValue(EndGradientColorProperty);
            set
            {
                SetValue(EndGradientColorProperty, value);
                OnPropertyChanged(nameof(EndGradientColor));
            }
        }
        public Xamarin.Forms.Color LineColor
        {
            get => (Xamarin.Forms.Color)GetValue(LineColorProperty);
            set
            {
                SetValue(LineColorProperty, value);
                OnPropertyChanged(nameof(LineColor));
            }
        }
        public Xamarin.Forms.Color TextColor
        {
            get => (Xamarin.Forms.Color)GetValue(TextColorProperty);
            set
            {
                SetValue(TextColorProperty, value);
                OnPropertyChanged(nameof(TextColor));
            }
        }
        public Xamarin.Forms.Color BottomStrokeColor
        {
            get => (Xamarin.Forms.Color)GetValue(BottomStrokeColorProperty);
            set
            {
                SetValue(BottomStrokeColorProperty, value);
                OnPropertyChanged(nameof(BottomStrokeColor));
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Attaches the repaint handler to the incoming collection and detaches it from the
        /// outgoing one, so only the current collection triggers redraws. A value that does not
        /// implement INotifyCollectionChanged is still stored, but its changes never cause a
        /// repaint.
        /// </summary>
        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (BarGraph)bindable;

            if (newValue != null && newValue is INotifyCollectionChanged)
            {
                (newValue as INotifyCollectionChanged).CollectionChanged += control.ItemsSourceCollectionChangedEvent;
            }

            if (oldValue != null && oldValue is INotifyCollectionChanged)
            {
                (oldValue as INotifyCollectionChanged).CollectionChanged -= control.ItemsSourceCollectionChangedEvent;
            }
        }

        /// <summary>
        /// Posting the invalidation to the main thread means a collection mutated on another thread
        /// still schedules the redraw on the UI thread.
        /// </summary>
        void ItemsSourceCollectionChangedEvent(object sender, NotifyCollectionChangedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                InvalidateSurface();
            });
        }
        #endregion

        /// <summary>
        /// Every property change on the control marks the surface dirty, so the next paint reflects
        /// the current MonthValues and colors.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            InvalidateSurface();
        }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs args)
        {
            base.OnPaintSurface(args);
            try
            {
                SKImageInfo info = args.Info;
                SKCanvas canvas = args.Surface.Canvas;
                canvas.Clear();
                SKRect rect = new SKRect(0, 0, info.Width, info.Height);
                // The left fifteenth of the width is reserved for the "30" label. From here on,
                // width is the running left edge of the current bar.
                float width = (float)info.Width / 15;
                // Bars and gaps split the remaining width equally, since n bars need n bar widths
                // plus n-1 gaps. For a 1500 px canvas and 30 items, the margin is 100 and barwidth
                // = 1400 / 59 ≈ 23.7, so bars start at 100, 147.5, 194.9 and so on.
                float barwidth = ((info.Width) - width) / ((MonthValues.Count * 2 - 1));

                SKColor gradientStart = ColorToSKColor(StartGradientColor);
                SKColor gradientEnd = ColorToSKColor(EndGradientColor);
                SKColor bottomGradientColor = ColorToSKColor(BottomStrokeColor);

                // maxValue is a running maximum over the items seen so far, not over the whole
                // collection. linedistance stays 0 when the reference line is never drawn.
                double maxValue = 0.0;
                float linedistance = (float)0.0;
                float gradientDistance = 1;
                int linedUp = 0;

                using SKPaint textPaint = new SKPaint
                {
                    IsAntialias = true,
                    Style = SKPaintStyle.Fill,
                    Color = TextColor.ToSKColor()
                };
                using SKPaint textPaintGray = new SKPaint
                {
                    IsAntialias = true,
                    Style = SKPaintStyle.Fill,
                    Color = SKColors.Gray
                };
                using var textFont = new SKFont { Size = 35 };
                using var linePaint = new SKPaint
                {
                    Color = LineColor.ToSKColor(),
                    StrokeCap = SKStrokeCap.Round,
                    StrokeWidth = 5f,

                };
                using var grayLinePaint = new SKPaint
                {
                    Color = SKColors.Gray
                };

                for (int i = 0; i < MonthValues.Count; i++)
                {
                    ActivityBarGraphViewModel value = MonthValues[i];
                    SKPaint barPaint = new SKPaint();
                    try
                    {
                        if (maxValue < value.Duration)
                            maxValue = value.Duration;

                        // Once the running maximum passes 30, the reference line is drawn at the
                        // current item's Percent30Minutes height, clamped the same way as a bar
                        // top. The linedUp counter limits this to the first such item.
                        if (maxValue > 30)
                        {
                            if (linedUp < 1)
                            {
                                linedistance = Math.Min((float)((info.Height - 50) * (1 - value.Percent30Minutes)), info.Height - 50 - barwidth);
                                gradientDistance = linedistance; ;
                                canvas.DrawLine(info.Width / 15, linedistance, info.Width, gradientDistance, linePaint);
                                canvas.DrawText("30", 0, linedistance + 10, textFont, textPaint);
                                // Makes the gray fallback label and top line drawn after the loop
                                // invisible, because the real reference line now exists.
                                grayLinePaint.Color = SKColors.Transparent;
                                textPaintGray.Color = SKColors.Transparent;
                            }

                            linedUp++;
                        }
                        // Items with zero Percent30Minutes get a flat BottomStrokeColor fill.
                        // Other items get a gradient running from EndGradientColor at the canvas
                        // top to StartGradientColor at the canvas bottom, so a bar's colors depend
                        // on where it sits on the canvas rather than on its own length.
                        var gradientColors = value.Percent30Minutes == 0 ? new SKColor[] { bottomGradientColor, bottomGradientColor } : new SKColor[] { gradientEnd, gradientStart };
                        barPaint.Shader = SKShader.CreateLinearGradient(
                                                new SKPoint(info.Rect.MidX, 0),
                                                new SKPoint(info.Rect.MidX, info.Height),
                                                gradientColors,
                                                null,
                                                SKShaderTileMode.Clamp);
                        barPaint.Style = SKPaintStyle.Fill;
                        barPaint.StrokeWidth = 0;
                        // All bars share a baseline 50 px above the bottom, leaving room for the
                        // labels. The top is (Height - 50) × (1 - PercentDuration), capped at
                        // Height - 50 - barwidth so every bar is at least barwidth tall and its
                        // barwidth/2 corner radius fits. With Height 550 and barwidth 23.7,
                        // PercentDuration 0.4 gives a top of 300, and 0 gives 500, capped to
                        // 476.3.
                        canvas.DrawRoundRect(new SKRect(
                            width,
                            Math.Min((float)((info.Height - 50) * (1 - value.PercentDuration)), info.Height - 50 - barwidth),
                            width + barwidth,
                            info.Height - 50),
                         new SKSize(barwidth / 2, barwidth / 2),
                         barPaint);

                        int? label = 0;
                        // Only items 5, 10, 15, 20, 25, 35 and so on are labelled; item 30 is
                        // skipped. Every other item gets a null label, which int?.ToString() turns
                        // into an empty string in the draw call below.
                        if ((i + 1) % 5 == 0 && (i+1) != 30)
                            label = i + 1;
                        else
                            label = null;

                        float labelStartCordinates = width;
                        int? labelCordinates = label;
                        int tenDigit = 10;
                        // Two-digit labels are moved 10 px left. A null label compares false here
                        // and keeps the bar's left edge.
                        if (labelCordinates >= tenDigit)
                        {
                            labelStartCordinates = width - 10;
                        }

                        canvas.DrawText(label.ToString(), labelStartCordinates, info.Height - 10, textFont, textPaint);

                        // Advances by one bar width plus an equal gap.
                        width += barwidth * 2;
                    }
                    finally
                    {
                        // Each iteration's paint is disposed even if drawing throws.
                        barPaint?.Dispose();
                    }

                }
                // Fallback marker drawn after all bars: a gray "30" label and a line along the top
                // edge. If the reference line was drawn, both paints are transparent and nothing
                // shows; otherwise linedistance is 0 and the label lands at y = 25.
                canvas.DrawText("30", 0, (float)(linedistance + 25), textFont, textPaintGray);
                canvas.DrawLine(info.Width / 15, 0, info.Width, 1, grayLinePaint);
            }
            catch (Exception ex)
            {
                // A null MonthValues throws on Count after the canvas was cleared and ends up
                // here, so the control shows an empty canvas.
                Logger.Current.Error(ex);
            }

        }

        private SKColor ColorToSKColor(Xamarin.Forms.Color color)
        {
            return color.ToSKColor();
        }
    }
}
