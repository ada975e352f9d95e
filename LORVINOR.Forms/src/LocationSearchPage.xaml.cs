/*
 * Modal location-search page: the constructor builds its view model from this page and a
 * club-choosing view model, then watches the results list so separators appear only when results
 * exist. The close button, Handle_Focused and UnfocusPage each pop the modal; the last two share a
 * lock and flag so only one of them pops it. OnAppearing refocuses the search bar after a short
 * delay, and clearing the search text empties the list and keeps focus in the bar.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using LORVINOR.Core;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LocationSearchPage : ContentPageBase
	{
		/// <summary>
		/// Page pop lock and flag to ensure that we don't 
		/// try to pop a modal page multiple times concurrently
		/// resulting in a stuck UI.
		/// </summary>
		bool pagePopped = false;
		object pagePopLock = new object();

		public LocationSearchPage (ChooseAClubViewModel chooseAClubViewModel)
		{
			BindingContext = new LocationSearchViewModel (this, chooseAClubViewModel);

			InitializeComponent ();

			this.LocationsList.PropertyChanged += (sender, e) => {
				if (e.PropertyName == nameof(LocationsList.ItemsSource))
				{
					if (LocationsList.ItemsSource != null && LocationsList.ItemsSource is SmartObservableCollection<LocationSearchViewModel>)
					{
						var srcItems = (LocationsList.ItemsSource as SmartObservableCollection<LocationSearchViewModel>);
						// Removing the handler before adding it leaves a single subscription if
						// the same collection is assigned again.
						srcItems.CollectionChanged -= Collection_CollectionChanged;
						srcItems.CollectionChanged += Collection_CollectionChanged;
					}
				}
			};
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();

			// BUG HACK - not sure why, but FindClubSearchBar always takes focus away
			// from LocationSearchPage_SearchBar, no matter what -- delay a bit and
			//  try again
			await Task.Delay(250);

			LocationSearchPage_SearchBar.Focus();
		}

		void Handle_Focused(object sender, FocusEventArgs e)
		{
			lock (pagePopLock)
			{
				if (!pagePopped)
				{
					pagePopped = true;
					// The flag is set under the lock before popping, so a later focus event or
					// UnfocusPage call sees it and skips a second pop.
					Navigation.PopModalAsync(false);
				}
			}
		}


		public void UnfocusPage(bool popPage)
		{
			// Queued onto the main thread, so callers on any thread can use it.
			Device.BeginInvokeOnMainThread(async () =>
			{
				LocationSearchPage_SearchBar.Unfocus();

				if (LocationsList.IsFocused)
				{
					LocationsList.Unfocus();
				}

				// The pop is decided inside the lock but awaited outside it, because C# does not
				// allow await inside a lock block.
				var doPopPage = false;
				lock (pagePopLock)
				{
					if (popPage && ! pagePopped)
					{
						pagePopped = true;
						doPopPage = true;
					}
				}

				if (doPopPage)
				{
					await Navigation.PopModalAsync(false);
				}

				Unfocus();
			});
		}


        void Collection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
			// Only the first item is checked: any item gives default separators, while an empty or
			// null source hides them.
			var enumerator = LocationsList?.ItemsSource?.GetEnumerator();

			if (enumerator != null && enumerator.MoveNext())
			{
				LocationsList.SeparatorVisibility = SeparatorVisibility.Default;
			}
			else
			{
				LocationsList.SeparatorVisibility = SeparatorVisibility.None;
			}
		}

        void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs only when the text goes from a non-null value to empty, for example from "ab"
            // to "".
            if (e.OldTextValue != null && e.NewTextValue == string.Empty)
            {
                var locViewModel = BindingContext as LocationSearchViewModel;
                locViewModel?.ClearList();
                this.LocationsList.SeparatorVisibility = SeparatorVisibility.None;
                LocationSearchPage_SearchBar.Focus();
            }
        }

        void Close_Clicked(object sender, EventArgs e)
        {
            Navigation.PopModalAsync(false);
        }
	}
}
