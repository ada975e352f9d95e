/*
 * Draws a per-hour crowd chart for one weekday: a row of day buttons with a sliding indicator, a
 * strip of bars, one per hour, and hour labels every third column. The constructor builds all
 * three layouts with today's weekday preselected, while DataSource is still empty. Bar heights are
 * only animated later, once both a non-empty size and a DataSource exist. Picking a day sets
 * `_selectedData` and `CurrentDay` and reruns the bar animation. Hour lists and graph data pass
 * through `Reorder`, so every column starts at 4am rather than midnight.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = Xamarin.Forms.Color;
using Rectangle = Xamarin.Forms.Rectangle;

namespace LORVINOR.Forms
{
    public partial class CrowdMeter : ContentView
    {
        /// <summary>
        /// Bindable property for the chart data; a non-null new value tries to draw the chart via
        /// `InitializeDataSource`, which still waits for a size.
        /// </summary>
        public static readonly BindableProperty DataSourceProperty = BindableProperty.CreateAttached(
            nameof(DataSource), typeof(CrowdMeterModel), typeof(CrowdMeter), null,
            BindingMode.OneWay, propertyChanged: OnItemsSourceChanged);
        
        /// <summary>
        /// Pairs a day with its column in the day grid; used as the button command parameter and as
        /// the remembered selection.
        /// </summary>
        private class ElementData
        {
            public int Index { get; set; }
            public CrowdHistoryItemWeekDay Day { get; set; }
        }
        
        public CrowdMeter()
        {
            InitializeComponent();
            
            _currentDay = GetCurrentDay();
            RenderGraph();
            RenderDays();
            RenderHours();
        }

        public CrowdMeterModel DataSource
        {
            get => (CrowdMeterModel) GetValue(DataSourceProperty);
            set
            {
                SetValue(DataSourceProperty, value);
                OnPropertyChanged(nameof(DataSource));
            }
        }
        
        /// <summary>
        /// Starts as today's weekday and is then replaced by each selected day; `GetGraphSource`
        /// filters rows by it.
        /// </summary>
        CrowdHistoryItemWeekDay _currentDay;
        BoxView _dayIndicatorView;
        SKCanvasView _dashedLine;
        /// <summary>
        /// Set by `RenderDays` to today's column and consumed once by `InitializeDataSource`.
        /// </summary>
        ElementData _initialData;
        /// <summary>
        /// Last day passed to `DaySelected`, reused when size or data change after the first draw.
        /// </summary>
        ElementData _selectedData;
        bool sizeReady;
        readonly int MAX_HOURS = 24;
        
        /// <summary>
        /// Only read inside the `FillGraph` loop, which runs only when DataSource yields at least
        /// one row, so DataSource is not null there.
        /// </summary>
        private int MaxColumSize => DataSource.MaxCapacity;
        
        /// <summary>
        /// Built again on every access: all values of the enum in ascending numeric order, which
        /// also fixes the column order of the day buttons.
        /// </summary>
        public List<CrowdHistoryItemWeekDay> Days
        {
            get
            {
                return Enum
                    .GetValues(typeof(CrowdHistoryItemWeekDay))
                    .OfType<CrowdHistoryItemWeekDay>()
                    .OrderBy(x => x).Distinct().ToList();
            }
        }

        public CrowdHistoryItemWeekDay CurrentDay
        {
            get => _currentDay;
            set => _currentDay = value;
        }
        
        /// <summary>
        /// A new Command is created on each read, so each day button holds its own instance.
        /// </summary>
        public ICommand DaySelectedCommand => new Command<ElementData>(DaySelected);
        
        static void OnItemsSourceChanged(BindableObject bindable, object oldVal, object newVal)
        {
            var crowd = (CrowdMeter)bindable;
            if (newVal != null)
                crowd.InitializeDataSource();
        }
        
        /// <summary>
        /// Any positive size marks the view as ready; bar heights depend on `GraphGrid.Height`, so
        /// drawing is deferred until layout has happened.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (width > 0 && height > 0)
            {
                sizeReady = true;
                InitializeDataSource();
            }
        }

        /// <summary>
        /// Runs once both a size and a DataSource exist, whichever comes last. _initialData is
        /// cleared, so later calls redraw the last selected day.
        /// </summary>
        public void InitializeDataSource()
        {
            if (sizeReady && DataSource != null)
            {
                // On the first call `_initialData` is today's column; if today's weekday has no
                // button, both fields are null and `DaySelected` does nothing.
                DaySelected(_initialData ?? _selectedData);
                _initialData = null;
            }
        }

        /// <summary>
        /// Row 0 holds the dashed line across all hour columns and row 1 holds the labels.
        /// </summary>
        void RenderHours()
        {
            HoursGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            HoursGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });

            _dashedLine = new SKCanvasView
            {
                Margin = new Thickness(0, 4, 0, 0),
                HeightRequest = 3.0,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            _dashedLine.PaintSurface += DashedLinePaintSurface;
            
            var hourData = GetHourData();
            
            Grid.SetColumn(_dashedLine, 0);
            Grid.SetRow(_dashedLine, 0);
            Grid.SetColumnSpan(_dashedLine, hourData.Count);
            
            HoursGrid.Children.Add(_dashedLine);
            
            int count = hourData.Count + 1;
            for (int i = 1; i < count; i++)
            {
                // With i running from 1 to 24, labels are made at i = 3, 6, ..., 24. Each shows
                // the hour at index i-1 and spans columns i-2 to i, so it is centred over that
                // hour. For example, i = 3 shows hourData[2] = 6, "6am", over columns 1 to 3.
                if (i != 0 && i % 3 == 0)
                {
                    var left = 3;
                    var rest = (count - i);
                    // Near the right edge there is no room for a three-column span. At i = 24,
                    // rest is 1, so "3am" spans two columns ending at the last one and is
                    // right-aligned.
                    var hasMoreInfo = rest > left;
                    var label = new Label
                    {
                        Text = FormatHours(hourData[i-1]),
                        Margin = new Thickness(0,2,0,0),
                        FontSize = 12,
                        FontFamily = ResourceHelper.GetOnPlatform<string>(ResourceKeys.Global_Fonts_FontName_Body),
                        TextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PlaceholderContent_Text_Grey),
                        HorizontalTextAlignment = hasMoreInfo ? TextAlignment.Center : TextAlignment.End,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        AutomationId = $"{FormatHours(hourData[i-1])}" ?? string.Empty
                    };
                    Grid.SetColumn(label, i-2);
                    Grid.SetRow(label, 1);
                    Grid.SetColumnSpan(label, hasMoreInfo ? 3 : 2);
                    HoursGrid.Children.Add(label);
                }
            }
        }
        
        /// <summary>
        /// Strokes one dashed horizontal line (8 on, 8 off, phase 20) along the top of the surface
        /// in half-transparent purple.
        /// </summary>
        void DashedLinePaintSurface(object sender, SKPaintSurfaceEventArgs args) {
            var info = args.Info;
            var canvas = args.Surface.Canvas;

            canvas.Clear();
          
            var paint = new SKPaint {
                Style = SKPaintStyle.Stroke,
                Color = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple).MultiplyAlpha(0.5).ToSKColor(),
                StrokeWidth = 1.5f,
                StrokeCap = SKStrokeCap.Round,
                PathEffect = SKPathEffect.CreateDash(new float[] {8, 8}, 20f)
            };

            var path = new SKPath();

            path.MoveTo(0, 0);
            path.LineTo(info.Width, 0);

            canvas.DrawPath(path, paint);
            // The handler detaches itself, so only the first PaintSurface event draws; later paint
            // events are not handled here.
            _dashedLine.PaintSurface -= DashedLinePaintSurface;
        }

        /// <summary>
        /// Null is ignored, which covers the case where neither an initial nor a selected day
        /// exists.
        /// </summary>
        void DaySelected(ElementData data)
        {
            if (data != null)
            {
                _selectedData = data;
                SetDayIndicatorPosition(data.Index, data.Day);
                CurrentDay = data.Day;
                FillGraph();
            }
        }

        /// <summary>
        /// Bars are matched to data by position: views are sorted by `TabIndex`, which equals their
        /// column, and the separator with `TabIndex` -1 is excluded. Data rows beyond the bar count
        /// are skipped.
        /// </summary>
        void FillGraph()
        {
            var maxHeight = GraphGrid.Height - 1;
            var views = GraphGrid.Children.OfType<BoxView>().Where(x => x.TabIndex >= 0).OrderBy(x => x.TabIndex).ToList();
            var graphSource = GetGraphSource();

            SetAccessibilityProperties(graphSource);
            
            for (int i = 0; i < graphSource.Count; i++)
            {
                var history = graphSource[i];
                // Height scales visits against MaxCapacity. With a grid height of 100, maxHeight
                // is 99; with MaxCapacity 50 and 25 visits the bar is 99 / 50 * 25 = 49.5 high.
                var calcHeight = maxHeight / MaxColumSize * history.Visits;
                var box = views.ElementAtOrDefault(i);
                
                if (box != null)
                {
                    // Y is maxHeight minus the bar height, so every bar's bottom sits at the same
                    // baseline. Using the example above, the bar is placed at Y 49.5 and grows
                    // over 500 ms.
                    box.LayoutTo(new Rectangle(box.X, maxHeight - calcHeight, box.Width, calcHeight), 500, Easing.Linear);
                }
            }
        }

        /// <summary>
        /// The frame's accessible name lists each hour's visits in hour order, independent of the
        /// rotated display order.
        /// </summary>
        private void SetAccessibilityProperties(List<CrowdHistoryItemModel> items)
        {
            var accessibilityLabel = $"GraphFrame {string.Join(", ", items.OrderBy(element => element.HoursOfDay).Select(history => $"HoursOfDay{history.HoursOfDay}Visits={history.Visits}").ToList())}";
            AutomationProperties.SetIsInAccessibleTree(GraphFrame, true);
            AutomationProperties.SetName(GraphFrame, accessibilityLabel);
        }

        /// <summary>
        /// Runs only while the grid is empty. Row 0 is a 1-unit separator line and row 1 is a
        /// 99-unit bar area, with one star-width column per hour.
        /// </summary>
        void RenderGraph()
        {
            if (!GraphGrid.Children.Any())
            {
                GraphGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) });
                GraphGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(99, GridUnitType.Absolute) });
                
                var dataSource = GetHourData();
                
                var dashedLine = new BoxView
                {
                    BackgroundColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPinkDark),
                    HeightRequest = 2,
                    TabIndex = -1,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetColumn(dashedLine, 0);
                Grid.SetRow(dashedLine, 0);
                Grid.SetColumnSpan(dashedLine, dataSource.Count);
                GraphGrid.Children.Add(dashedLine);

                for (int i = 0; i < dataSource.Count; i++)
                {
                    GraphGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                    // The bar for the current clock hour gets a different colour; this is fixed
                    // when the view is built and not refreshed later.
                    bool isNow = DateTime.Now.Hour == dataSource[i];
                    
                    var child = new BoxView
                    {
                        BackgroundColor = ResourceHelper.Get<Color>(isNow ? ResourceKeys.Global_Colors_BorderColorPink : ResourceKeys.Global_Colors_PFPurple),
                        TabIndex = i,
                        CornerRadius = 2,
                        VerticalOptions = LayoutOptions.End,
                        HeightRequest = 1
                    };

                    // Bars start one unit high at the bottom of their cell until `FillGraph`
                    // animates them.
                    GraphGrid.Children.Add(child, i, 1);
                } 
            }
        }

        private List<int> GetHourData()
        {
            // Hours 0 to 23 rotated to 4, 5, ..., 23, 0, 1, 2, 3.
            return Reorder(Enumerable.Range(0, MAX_HOURS).ToList());
        }

        /// <summary>
        /// Rows for `CurrentDay` sorted by hour and rotated the same way as the hour labels, so
        /// column i matches hourData[i]. A null DataSource or null Data gives an empty list.
        /// </summary>
        List<CrowdHistoryItemModel> GetGraphSource()
        {
            return Reorder(DataSource?.Data?
                .Where(x => x.WeekDay == CurrentDay)
                .OrderBy(x => x.HoursOfDay).ToList()) ?? new List<CrowdHistoryItemModel>();
        }

        /// <summary>
        /// Row 0 holds the buttons and row 1, three units high, holds the day indicator.
        /// </summary>
        void RenderDays()
        {
            if (!daysGrid.Children.Any())
            {
                daysGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
                daysGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3, GridUnitType.Absolute) });

                for (int i = 0; i < Days.Count(); i++)
                {
                    daysGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    
                    var _element = new ElementData { Day = Days[i], Index = i };
                    var selected = _element.Day == _currentDay;
                    
                    var button = InitializeDayButton(_element, ResourceHelper.Get<Color>(selected ? ResourceKeys.Global_Colors_PFPurple : ResourceKeys.Global_Colors_PFPurplish));
                    
                    daysGrid.Children.Add(button, i, 0);
                    
                    // The indicator is created here but only added to the grid by the first
                    // `SetDayIndicatorPosition` call.
                    if (_element.Day == CurrentDay)
                    {
                        _dayIndicatorView = new BoxView
                        {
                            BackgroundColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPinkDark),
                            VerticalOptions = LayoutOptions.Start,
                            HeightRequest = 3,
                            CornerRadius = 2,
                            Margin = new Thickness(10,0,10,0)
                        };

                        _initialData = _element;
                    }
                }
            }
        }

        /// <summary>
        /// `TabIndex` is set to the day's enum value so `SetDayIndicatorPosition` can find this
        /// button again.
        /// </summary>
        private Button InitializeDayButton(ElementData elementData, Color color)
        {
            var button = new Button
            {
                Text = GetShortDayOfWeek(elementData.Day),
                Padding = new Thickness(0, 0, 0, 0),
                Margin = new Thickness(0, 0, 0, 0),
                TabIndex = (int)elementData.Day,
                TextColor = color,
                FontSize = 14,
                HeightRequest = 20,
                FontFamily = ResourceHelper.GetOnPlatform<string>(ResourceKeys.Global_Fonts_FontName_BodySemiBold),
                AutomationId = GetShortDayOfWeek(elementData.Day),
                Command = this.DaySelectedCommand,
                CommandParameter = elementData
            };
            
            return button;
        }
        
        string GetShortDayOfWeek(CrowdHistoryItemWeekDay day)
        {
            // Uses the first three letters of the enum name in upper case, so every enum name must
            // have at least three characters.
            return $"{day}".Substring(0, 3).ToUpper();
        }

        string FormatHours(int hour)
        {
            TimeSpan time = new TimeSpan(hour, 0, 0);
            // Adds the hour to `DateTime.MinValue` and formats it as hour plus AM/PM designator in
            // lower case: 0 gives "12am" and 15 gives "3pm".
            return DateTime.MinValue.Add(time).ToString("htt").ToLower();
        }

        /// <summary>
        /// The first call places the indicator under the given column. After that it is not moved
        /// to another cell; its bounds are animated over 190 ms to the matching button's X, offset
        /// by its left margin.
        /// </summary>
        void SetDayIndicatorPosition(int position, CrowdHistoryItemWeekDay day)
        {
            if (!daysGrid.Children.Contains(_dayIndicatorView))
            {
                daysGrid.Children.Add(_dayIndicatorView, position, 1);
            }
            else
            {
                var targetElement = daysGrid.Children.FirstOrDefault(x => x.TabIndex == (int)day);
                if (targetElement != null)
                {
                    var rect = _dayIndicatorView.Bounds;
                    rect.X = targetElement.Bounds.X + _dayIndicatorView.Margin.Left;
                    _dayIndicatorView.LayoutTo(rect, 190, Easing.Linear);
                }
            }
        }
        
        /// <summary>
        /// Rotates a list left by four: for 0 to 23 the result is 4 to 23 followed by 0 to 3. Null
        /// and lists shorter than five items are returned unchanged.
        /// </summary>
        private List<T> Reorder<T>(List<T> source)
        {
            if (source != null && source.Count() >= 5)
            {
                List<T> f = new List<T>(source.ToArray()[4..]);
                f.AddRange(source.ToArray()[..4]);
                return f;
            }

            return source;
        }
        
        private CrowdHistoryItemWeekDay GetCurrentDay()
        {
            // Matches the system weekday name to the enum, ignoring case. If no name matches, the
            // enum's default value is used.
            Enum.TryParse($"{DateTime.Now.DayOfWeek}", true, out CrowdHistoryItemWeekDay day);
            return day;
        }
    }
}
