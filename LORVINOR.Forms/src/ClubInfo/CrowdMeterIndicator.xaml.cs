/*
 * Shows a crowd level as a row of twenty BoxView segments inside the Root layout from the XAML.
 * Setting Value recolors the segments and updates the accessibility name, and setting ItemWidth
 * resizes every segment. The constructor adds the segments before applying the default width,
 * because width updates only reach children that already exist.
 */
using LORVINOR.Forms.XAML_Extensions;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.ClubInfo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CrowdMeterIndicator : Frame
	{
        private const int DefaultItemWidth = 4;
        /// <summary>
        /// Each segment stands for five units of Value, so any value of 100 or more fills all
        /// twenty.
        /// </summary>
        private const int ItemsCount = 20;

        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(
                nameof(Value),
                typeof(int?),
                typeof(CrowdMeterIndicator),
                default(int?),
                propertyChanged: OnValuePropertyChanged
            );

        public static readonly BindableProperty ItemWidthProperty =
            BindableProperty.Create(
                nameof(ItemWidth),
                typeof(int),
                typeof(CrowdMeterIndicator),
                DefaultItemWidth,
                propertyChanged: OnItemWidthPropertyChanged
            );
        
        public CrowdMeterIndicator()
		{
			InitializeComponent();
            AddChildBoxViews();
            UpdateItemsWidth(DefaultItemWidth);
        }
        
        void AddChildBoxViews()
        {
            for (var i = 0; i < ItemsCount; i++)
            {
                Root.Children.Add(new BoxView());
            }
        }
        
        public int? Value
        {
            set => SetValue(ValueProperty, value);
            get => (int?)GetValue(ValueProperty);
        }

        public int ItemWidth
        {
            set => SetValue(ItemWidthProperty, value);
            get => (int)GetValue(ItemWidthProperty);
        }
        
        static void OnValuePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var crowdMeterIndicator = (CrowdMeterIndicator)bindable;
            var castedNewvalue = (int?)newvalue;

            // A null Value is treated as 0, which leaves every segment grey.
            crowdMeterIndicator.UpdateItemsColor(castedNewvalue ?? 0);
            SetAccessibilityProperties(crowdMeterIndicator, castedNewvalue);
        }

        static void SetAccessibilityProperties(BindableObject crowdMeterIndicator, int? newValue)
        {
            AutomationProperties.SetIsInAccessibleTree(crowdMeterIndicator, true);
            // A null value gives a name ending in "Value=" with nothing after it.
            AutomationProperties.SetName(crowdMeterIndicator, $"{nameof(CrowdMeterIndicator)}, {nameof(Value)}={newValue}");
        }

        static void OnItemWidthPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var crowdMeterIndicator = (CrowdMeterIndicator)bindable;
            var newWidth = (int)newvalue;

            crowdMeterIndicator.UpdateItemsWidth(newWidth);
        }

        void UpdateItemsWidth(int newItemWidth)
        {
            // The Cast throws if Root ever holds a child that is not a BoxView.
            foreach (var child in Root.Children.Cast<BoxView>())
            {
                child.WidthRequest = newItemWidth;
            }
        }

        void UpdateItemsColor(int value)
        {
            for (var i = 0; i < Root.Children.Count; i++)
            {
                // Segment i is filled when i*5 is below the value. For Value 42, segments 0 to 8
                // are filled (8*5 = 40 < 42) and segment 9 onward is grey. The red channel drops
                // by 3 per segment, from 159 at segment 0 to 102 at segment 19.
                var newCoror = i * 5 < value ? Color.FromRgb(159 + (-3) * i, 27, 150) : Color.FromRgb(218, 218, 218);
                Root.Children[i].BackgroundColor = newCoror;
            }
        }
    }
}
