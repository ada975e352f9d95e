/*
 * Fills a crowd meter with generated sample data. The view model fills DataSource once, one second
 * after it is built, and bound views learn of the new value through the setter's change
 * notification.
 */
using System;
using System.Collections.Generic;
using LORVINOR.Core;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;

namespace LORVINOR.Forms
{
    [RequiredFeatures(nameof(IFeatureAvailability.ShowDebugPage))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CrownMeter2Page : ContentPageBase
    {
        public CrownMeter2Page()
        {
            InitializeComponent();
            BindingContext = new CrownMeterViewModel(this);
        }
    }

    public class CrownMeterViewModel : ViewModelBase
    {
        public CrowdMeterModel _dataSource;

        private Random _random;

        public CrownMeterViewModel(ContentPageBase page) : base(page, null)
        {
            _random = new Random();
            // LoadData is async void and is not awaited, so the constructor returns at once and
            // DataSource stays null until the delay ends.
            LoadData();
        }

        public CrowdMeterModel DataSource
        {
            get => _dataSource;
            set
            {
                if (Equals(_dataSource, value))
                {
                    return;
                }
                _dataSource = value;
                OnPropertyChanged();
            }
        }

        public async void LoadData()
        {
            await Task.Delay(TimeSpan.FromSeconds(1));
            var max = _random.Next(0, 100);
            // Next excludes its upper bound, so MaxCapacity falls in 60 to 299.
            var dataSource = new CrowdMeterModel()
            {
                MaxCapacity = _random.Next(60, 300),
                Data = new List<CrowdHistoryItemModel>(),
            };
            // Steps the weekday enum from MONDAY to SUNDAY by incrementing its value and adds 24
            // hourly items for each day.
            for (CrowdHistoryItemWeekDay day = CrowdHistoryItemWeekDay.MONDAY; day <= CrowdHistoryItemWeekDay.SUNDAY; day++)
            {
                for (int j = 0; j < 24; j++)
                {
                    // Visits depends only on the hour, so every day looks the same: hour 0 gives 3
                    // and hour 23 gives 72.
                    dataSource.Data.Add(new CrowdHistoryItemModel
                    {
                        WeekDay = day,
                        Visits = ((j + 1) * 3),
                        HoursOfDay = j,
                    });
                }
            }
            // Assigned only after the list is complete, so bindings see one full update.
            DataSource = dataSource;
        }


    }
}
