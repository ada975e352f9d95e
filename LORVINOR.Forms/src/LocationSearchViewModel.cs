/*
 * Drives a location search screen that feeds a parent ChooseAClubViewModel. Each change to
 * LocationInput, seen through the view model's own PropertyChanged, queues a geocoder prediction
 * through a TaskThrottler, and the predictions replace LocationList on the main thread. Picking a
 * prediction or running the address search hands the address to the parent and unfocuses the page.
 * The near-me search instead waits until the page disappears, then asks the parent to run it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.DTO;
using LORVINOR.Core;
using LORVINOR.Utilities;
using LORVINOR.OSDepend;
using LORVINOR.Forms.Resources;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class LocationSearchViewModel : ViewModelBase
    {

        /// <summary>
        /// Throttle interval in milliseconds, read from app configuration once when the type is
        /// initialized and shared by every instance.
        /// </summary>
        public static readonly int MaxUpdate = AppConfiguration.Current.Get(x => x.Settings.PredictiveLocationSearchThrottleIntervalInMilliseconds);    
       
        #region Attributes
        ChooseAClubViewModel chooseAClubViewModel;

        SmartObservableCollection<LocationListViewModel> locationList;
        public SmartObservableCollection<LocationListViewModel> LocationList
        {
            get { return locationList; }
            private set { SetProperty(ref locationList, value); }
        }

        LocationListViewModel selectedLocation;
        public LocationListViewModel SelectedLocation
        {
            get { return selectedLocation; }
            set { SetProperty(ref selectedLocation, value); }
        }

        string locationInput;
        public string LocationInput
        {
            get { return locationInput; }
            set { SetProperty(ref locationInput, value); }
        }

        string title;
        public string TitleName
        {
            get { return title; }
            set { SetProperty(ref title, value); }
        }

        /// <summary>
        /// Every SearchEntry call goes through this throttler, which hands each update run a
        /// cancellation token.
        /// </summary>
        TaskThrottler updateRunner = new TaskThrottler(TaskThrottler.ThrottlingMode.LastRequested, MaxUpdate);
        #endregion

        #region Public Methods
        public LocationSearchViewModel(ContentPageBase page, ChooseAClubViewModel chooseAClubViewModel) : base(page)
        {
            this.LocationList = new SmartObservableCollection<LocationListViewModel>();
            this.chooseAClubViewModel = chooseAClubViewModel;
            this.TitleName = this.chooseAClubViewModel.Title;
            // The handler is subscribed before LocationInput is copied from the parent, so input
            // carried over from the parent starts a search right away.
            this.PropertyChanged += Handle_PropertyChanged;

            if (!string.IsNullOrEmpty(this.chooseAClubViewModel.LocationInput))
            {
                LocationInput = this.chooseAClubViewModel.LocationInput;
            }
        }

        /// <summary>
        /// A new Command is created on every get of this property.
        /// </summary>
        public ICommand AddressSearchCommand => new Command(AddressSearchCommandHandler);

        public ICommand FindClubsNearMeCommand => LazyCommandInitializer(() => new ExtendedCommand(() => FindClubsNearMeHandlerAsync(), this, "LocationSearchViewModel.FindClubsNearMe"));

        async Task UpdateAutoComplete(string input, CancellationToken cancellation)
        {
            try
            {

                var predictionResult = await Geocoder.Predict(input);

                // When the token is cancelled by the time the prediction returns, its results are
                // dropped and the list is left as it was.
                if (cancellation.IsCancellationRequested)
                {
                    return;
                }

                Logger.Current.Debug($"Found [{predictionResult?.Count()}] locations.");

                var newLocationList = new List<LocationListViewModel>();

                // A null prediction result throws here, and the exception is only logged by the
                // catch below, leaving the list unchanged.
                foreach (var prediction in predictionResult)
                {
                    newLocationList.Add(new LocationListViewModel(Page, prediction.FullAddress));
                }

                // LocationList is bound to the UI, so it is replaced on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    LocationList.SetRange(newLocationList);
                });

                // This runs right after the update is queued, so the logged list may not yet
                // include the SetRange above.
                Logger.Current.Debug($"LocationsList reset {LocationList?.Count}\n" + string.Join("\n", LocationList));

            }
            catch (Exception ex)
            {

                Logger.Current.Error(ex);
            }
        }

        public void SearchEntry(string input)
        {
            updateRunner.RequestExecution( async (CancellationToken cancellation) => await UpdateAutoComplete( input,cancellation));
        }
        #endregion


        #region Handle Input

        private void AddressSearchCommandHandler()
        {
            chooseAClubViewModel.SetAddressAsync(LocationInput);
            (Page as LocationSearchPage)?.UnfocusPage(true);
        }

        private void FindClubsNearMeHandlerAsync()
        {
            // The handler is declared before it is assigned so the lambda can unsubscribe itself,
            // which makes the near-me search run only once, the next time the page disappears.
            EventHandler dg = null;
            dg = async (sender, e) => 
            {
                await chooseAClubViewModel.FindClubsNearMeHandler();
                Page.Disappearing -= dg;
            };

            Page.Disappearing += dg;

            (Page as LocationSearchPage)?.UnfocusPage(true);
        }
        #endregion

        #region Event Handlers

        private void Handle_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property names are matched as literal strings, so renaming either property needs the
            // matching case changed too.
            switch (e.PropertyName)
            {
                case "LocationInput":
                    SearchEntry(LocationInput);
                    break;

                case "SelectedLocation":
                    chooseAClubViewModel.SetAddressAsync(SelectedLocation.Address);
                    (Page as LocationSearchPage)?.UnfocusPage(true);
                    break;
            }
        }

        public void ClearList()
        {
            // Clears the suggestions on the caller's thread, without the main-thread dispatch that
            // UpdateAutoComplete uses.
            LocationList.Clear();
        }
        #endregion
    }
}
