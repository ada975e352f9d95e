/*
 * Hosts a club chooser with a list and a map: it sets the list's normal, error and empty
 * templates, binds a ChooseAClubViewModel built for the given mode, and sets the tracking screen
 * name. Whenever the list's collection changes, the list scrolls back to its first item. The two
 * flags link the search bar handlers: text changes and focus events decide whether focusing the
 * bar opens the modal location search page.
 */
using System;
using System.Collections.Specialized;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace LORVINOR.Forms
{
public partial class ChooseAClubPage : ContentPageBase
{
    private bool openLocationSearchPage;

    private bool collectionChanged;

    private ChooseAClubViewModel viewModel;

    /// <summary>
    /// Initializes a new instance of the <see cref="T:LORVINOR.Forms.ChooseAClubPage"/> class.
    /// </summary>
    public ChooseAClubPage(ChooserMode mode, bool isInClubAssistanceJoin = false)
    {
        InitializeComponent();
        // Relies on the second behavior attached to ClubList being a StatefulListViewBehavior; the
        // cast throws otherwise.
        var listStates = (StatefulListViewBehavior)ClubList.Behaviors[1];
        listStates.DefaultTemplate = new DataTemplate(LoadDataTemplate);
        listStates.ErrorTemplate = new DataTemplate(CreateErrorCell);
        listStates.EmptyTemplate = new DataTemplate(CreateNoResultsCell);

        // The map ignores touches from the start; SetMapInputTransparency changes this later.
        Map.InputTransparent = true;
        this.viewModel = new ChooseAClubViewModel(this, Dependencies.Get<IDeviceService>(), Dependencies.Get<IPermissionService>(), mode, isInClubAssistanceJoin);
        BindingContext = viewModel;

        ClubList.PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == "ItemsSource")
            {
                if (ClubList.ItemsSource is SmartObservableCollection<ClubDetailViewModel> collection)
                {
                    // Removing the handler before adding it keeps it attached only once when
                    // ItemsSource is set again.
                    collection.CollectionChanged -= Collection_CollectionChanged;
                    collection.CollectionChanged += Collection_CollectionChanged;
                }
            }
        };

        switch (mode)
        {
            case ChooserMode.JoinFlow:
                ScreenNameForTrackingOverride = "JoinAClub";
                break;
            case ChooserMode.MemberViewClubs:
                ScreenNameForTrackingOverride = "MemberViewClubs";
                break;
            case ChooserMode.ClubSupport:
                ScreenNameForTrackingOverride = "ClubSupportClubSearch";
                break;
            default:
                break;
        }
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        // Clearing the flag lets an emptied search bar lose focus again until the list next
        // changes.
        this.collectionChanged = false;
    }

    private void Collection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        System.Collections.IEnumerator enumerator = ClubList?.ItemsSource?.GetEnumerator();
        // On an empty collection MoveNext is false, so there is nothing to scroll to.
        if (enumerator != null && enumerator.MoveNext())
        {
            ClubList?.ScrollTo(enumerator.Current, ScrollToPosition.MakeVisible, true);
        }

        this.collectionChanged = true;
    }

    private async void SearchBar_Focused(object sender, FocusEventArgs e)
    {
        // The first focus only sets the flag unless the current location is showing; a later focus
        // opens the modal search page.
        if (this.openLocationSearchPage || viewModel.ShowingCurrentLocation)
        {
            await Navigation.PushModalAsync(new TransparentNavigationPage(new LocationSearchPage(this.BindingContextTyped<ChooseAClubViewModel>())), false);
        }
        else
        {
            this.openLocationSearchPage = true;
        }
    }

    private async void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
    {
        // When the text is cleared and the list hasn't changed since the page appeared, the bar
        // loses focus after 250 ms, and the next focus only sets the flag again.
        if (e.OldTextValue != null && e.NewTextValue == string.Empty && !this.collectionChanged)
        {
            this.openLocationSearchPage = false;
            await Task.Delay(250);
            this.ChooseAClubPage_SearchBar.Unfocus();
        }
        else
        {
            this.openLocationSearchPage = true;
        }
    }

    public void SetMapInputTransparency(bool isTransparent)
    {
        // Runs the change on the main thread, so callers on other threads can use it.
        Device.BeginInvokeOnMainThread(() =>
        {
            Map.InputTransparent = isTransparent;
        });
    }
}
}
