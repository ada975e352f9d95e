/*
 * A grid with a star column, an auto column and four rows: a 10-unit spacer, two auto rows for the
 * header labels, and a star row left for content added from XAML. Three bindable strings write
 * straight into their labels through property-changed callbacks. OnParentSet then lifts those
 * labels above children that were added before it ran.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// The trainer filter group: a header with the group title, the chosen trainer and how many
    /// more are chosen (rows 1 and 2), over the list the XAML puts in row 3.
    /// </summary>
    public class TrainersListView : Grid
    {
        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create(nameof(TitleText), typeof(string), typeof(TrainersListView), null,
            propertyChanged: (b, o, n) => ((TrainersListView)b)._title.Text = (string)n);
        public static readonly BindableProperty TrainerNameProperty = BindableProperty.Create(nameof(TrainerName), typeof(string), typeof(TrainersListView), null,
            propertyChanged: (b, o, n) => ((TrainersListView)b)._trainerName.Text = (string)n);
        public static readonly BindableProperty TrainerCountProperty = BindableProperty.Create(nameof(TrainerCount), typeof(string), typeof(TrainersListView), null,
            propertyChanged: (b, o, n) => ((TrainersListView)b)._trainerCount.Text = (string)n);

        readonly Label _title = new Label { FontAttributes = FontAttributes.Bold };
        readonly Label _trainerName = new Label { HorizontalTextAlignment = TextAlignment.End };
        readonly Label _trainerCount = new Label { HorizontalTextAlignment = TextAlignment.End };

        public TrainersListView()
        {
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // Row 0 is a fixed 10-unit gap above the header, and row 3 takes whatever height
            // remains.
            RowDefinitions.Add(new RowDefinition { Height = 10 });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            // Children.Add takes the column, then the row. The title sits at column 0, row 1. The
            // trainer name sits at column 1, row 1, with the count below it at column 1, row 2;
            // both are right-aligned in the auto column.
            Children.Add(_title, 0, 1);
            Children.Add(_trainerName, 1, 1);
            Children.Add(_trainerCount, 1, 2);
        }

        /// <summary>
        /// The XAML's background box is added after the header labels; keep the labels above it.
        /// </summary>
        protected override void OnParentSet()
        {
            // RaiseChild moves a child to the end of the draw order, so each label draws over
            // earlier children in its cell. A child added after this runs would again be drawn
            // above the labels.
            base.OnParentSet();
            RaiseChild(_title);
            RaiseChild(_trainerName);
            RaiseChild(_trainerCount);
        }

        public string TitleText
        {
            get => (string)GetValue(TitleTextProperty);
            set => SetValue(TitleTextProperty, value);
        }

        public string TrainerName
        {
            get => (string)GetValue(TrainerNameProperty);
            set => SetValue(TrainerNameProperty, value);
        }

        public string TrainerCount
        {
            get => (string)GetValue(TrainerCountProperty);
            set => SetValue(TrainerCountProperty, value);
        }
    }
}
