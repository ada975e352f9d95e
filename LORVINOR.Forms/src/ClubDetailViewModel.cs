/*
 * Wraps one club record as a bindable view model and draws a list of such view models as Mapbox
 * pins on a map. ClubDetailViewModel copies the id, name, formatted address, phone, parsed
 * coordinates and three announcements from a BffBaseClub once in its constructor. Its chooser mode
 * then decides the button text, whether the button is visible, and whether the button opens
 * ClubInfoPage or dials the phone. ExtendedMapView turns an ItemsSource of ClubDetailViewModel
 * items into symbol annotations through ItemTemplate, keyed by GaldalinClubId. It follows Add,
 * Remove and Reset changes of an observable source, and on selection it re-centers the map and
 * swaps the chosen pin to a highlighted icon, restoring the previous one.
 */
#nullable enable

using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using static LORVINOR.Core.Analytics;

namespace LORVINOR.Forms
{
    public class ClubDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// Used only by CallClubHandler, to dial Phone.
        /// </summary>
        readonly IDeviceService _deviceService;

        string galdalinClubId = string.Empty;
        string name = string.Empty;
        string address = string.Empty;
        string phone = string.Empty;
        double latitude;
        double longitude;

        bool showOffers;
        bool isSelected;
        string emergencyAnnouncement = string.Empty;
        string standardAnnouncement = string.Empty;
        string statusAnnouncement = string.Empty;
        bool showEmergencyAnnouncement;
        bool showStandardAnnouncement;
        bool showStatusAnnouncement;
        /// <summary>
        /// Set once in the constructor; it decides ButtonText, IsVisibleButton and which branch
        /// CTAPressedHandler takes.
        /// </summary>
        ChooseAClubPage.ChooserMode Mode { get; set; } = ChooseAClubPage.ChooserMode.MemberViewClubs;

        public ClubDetailViewModel(ContentPageBase page, IDeviceService deviceService, BffBaseClub galdalinBasicClub, ChooseAClubPage.ChooserMode mode, bool isInClubAssistanceJoin) : base(page)
        {
            _deviceService = deviceService;
            // Item1 of the parsed tuple is used as latitude and Item2 as longitude; these locals
            // shadow the fields and are assigned through the properties below so that change
            // notifications are raised.
            var coordinates = galdalinBasicClub.Location.TryParse();
            var latitude = coordinates.Item1;
            var longitude = coordinates.Item2;
            Mode = mode;
            GaldalinClubId = galdalinBasicClub.GaldalinClubId;
            Name = galdalinBasicClub.Name;
            Address = galdalinBasicClub.Location.Address.FormatAddress();
            Phone = galdalinBasicClub.Telephone;
            Latitude = latitude;
            Longitude = longitude;
            // Offers are shown only in JoinFlow mode, and the flag is passed on to ClubInfoPage.
            ShowOffers = mode == ChooseAClubPage.ChooserMode.JoinFlow;
            // The null-conditional chain yields null when Content or Announcements is missing, and
            // the IsNullOrEmpty checks below treat null like an empty string.
            EmergencyAnnouncement = galdalinBasicClub.Content?.Announcements?.Emergency;
            StandardAnnouncement = galdalinBasicClub.Content?.Announcements?.Standard;
            StatusAnnouncement = galdalinBasicClub.Content?.Announcements?.Status;
            IsInClubAssistanceJoin = isInClubAssistanceJoin;

            // Each Show flag is only ever set to true here, so a null or empty announcement leaves
            // its flag at the default false.
            if(!string.IsNullOrEmpty(EmergencyAnnouncement))
            {
                ShowEmergencyAnnouncement = true;
            }

            if (!string.IsNullOrEmpty(StandardAnnouncement))
            {
                ShowStandardAnnouncement = true;
            }

            if (!string.IsNullOrEmpty(StatusAnnouncement))
            {
                ShowStatusAnnouncement = true;
            }
        }

        public string GaldalinClubId
        {
            get => galdalinClubId;
            set => SetProperty(ref galdalinClubId, value);
        }

        public string Name
        {
            get => name;
            set => SetProperty(ref name, value);
        }

        public string Phone
        {
            get => phone;
            // IsVisibleButton is raised as well because in ClubSupport mode the button's
            // visibility depends on Phone.
            set {
                SetProperty(ref phone, value);
                OnPropertyChanged(nameof(IsVisibleButton));
            }
        }

        public double Longitude
        {
            get => longitude;
            set => SetProperty(ref longitude, value);
        }

        public double Latitude
        {
            get => latitude;
            set => SetProperty(ref latitude, value);
        }

        /// <summary>
        /// Built fresh from Latitude and Longitude on every read, with no change notification of
        /// its own; GetTemplatedPin reads it for the pin coordinates.
        /// </summary>
        public Naxam.Mapbox.LatLng Position
        {
            get => new Naxam.Mapbox.LatLng(Latitude, Longitude);
        }

        public string Address
        {
            get => address;
            set => SetProperty(ref address, value);
        }

        public bool ShowOffers
        {
            get => showOffers;
            set => SetProperty(ref showOffers, value);
        }

        /// <summary>
        /// Set only in the constructor and forwarded to ClubInfoPage.
        /// </summary>
        public bool IsInClubAssistanceJoin { get; }

        public bool IsSelected
        {
            get => isSelected;
            set => SetProperty(ref isSelected, value);
        }

        public string EmergencyAnnouncement
        {
            get => emergencyAnnouncement;
            // This setter and the other announcement and Show setters below assign the value and
            // raise PropertyChanged on every set, even when the value is unchanged.
            set
            {
                emergencyAnnouncement = value;
                OnPropertyChanged(nameof(EmergencyAnnouncement));
            }
        }

        public string StandardAnnouncement
        {
            get => standardAnnouncement;
            set
            {
                standardAnnouncement = value;
                OnPropertyChanged(nameof(StandardAnnouncement));
            }
        }

        public string StatusAnnouncement
        {
            get => statusAnnouncement;
            set
            {
                statusAnnouncement = value;
                OnPropertyChanged(nameof(StatusAnnouncement));
            }
        }

        public bool ShowEmergencyAnnouncement
        {
            get => showEmergencyAnnouncement;
            set
            {
                showEmergencyAnnouncement = value;
                OnPropertyChanged(nameof(ShowEmergencyAnnouncement));
            }
        }

        public bool ShowStandardAnnouncement
        {
            get => showStandardAnnouncement;
            set
            {
                showStandardAnnouncement = value;
                OnPropertyChanged(nameof(ShowStandardAnnouncement));
            }
        }

        public bool ShowStatusAnnouncement
        {
            get => showStatusAnnouncement;
            set
            {
                showStatusAnnouncement = value;
                OnPropertyChanged(nameof(ShowStatusAnnouncement));
            }
        }

        public string ButtonText
        {
            // Mirrors the branches of CTAPressedHandler: the two modes that navigate show "View
            // details", and every other mode shows "Call".
            get 
            {
                if (Mode == ChooseAClubPage.ChooserMode.JoinFlow || Mode == ChooseAClubPage.ChooserMode.MemberViewClubs)
                {
                    return "View details";
                }

                return "Call";
            } 
        }

        public bool IsVisibleButton
        {
            get
            {
                // The button is hidden only in ClubSupport mode when Phone is null or empty; for
                // example, ClubSupport with "" gives false, while JoinFlow with "" gives true.
                return Mode != ChooseAClubPage.ChooserMode.ClubSupport || !string.IsNullOrEmpty(Phone);
            }
        }

        /// <summary>
        /// Both commands are created lazily, and each is named "ClubDetailViewModel." plus the
        /// command name, for example "ClubDetailViewModel.ViewClubCommand"; only ViewClubCommand
        /// passes this view model as its last argument.
        /// </summary>
        public ICommand ViewClubCommand => LazyCommandInitializer(() => new ExtendedCommand(CTAPressedHandler, Page.TryCast<ViewModelBase>(), nameof(ClubDetailViewModel)+"."+ nameof(ViewClubCommand), true, true, true, this));
        public ICommand CallClubCommand => LazyCommandInitializer(() => new ExtendedCommand(CallClubHandler, Page.TryCast<ViewModelBase>(), nameof(ClubDetailViewModel) + "." + nameof(CallClubCommand), true, true, true));

        /// <summary>
        /// Runs the same mode test as ButtonText, so the label always matches the action.
        /// </summary>
        private async Task CTAPressedHandler()
        {
            if (Mode == ChooseAClubPage.ChooserMode.JoinFlow || Mode == ChooseAClubPage.ChooserMode.MemberViewClubs)
            {
                // Opens ClubInfoPage for this club's id, carrying ShowOffers and
                // IsInClubAssistanceJoin, titled with Strings.ClubInfo.
                await PushPageAsync(new ClubInfoPage(GaldalinClubId, ShowOffers, IsInClubAssistanceJoin) { Title = Strings.ClubInfo }, true);

            }
            else
            {
                CallClubHandler();
            }
        }
        private void CallClubHandler()
        {
            _deviceService.MakeCall(Phone);
        }

        /// <summary>
        /// Takes the base analytics properties and adds the club id, replacing any ClubId entry
        /// already present.
        /// </summary>
        public override AnalyticsProperties GetAnalyticsPropertiesForCommand(ExtendedCommand command)
        {
            var props = base.GetAnalyticsPropertiesForCommand(command);

            props.AddOrUpdate(PropertyKeys.ClubId, GaldalinClubId);
            return props;
        }
    }

    /// <summary>
    /// Mapbox map view that keeps its Annotations in step with a bound list of ClubDetailViewModel
    /// items and highlights the pin of the selected item; Annotations must be a
    /// SmartObservableCollection, because every update casts it to one.
    /// </summary>
    public class ExtendedMapView : Naxam.Controls.Forms.MapView
    {
        /// <summary>
        /// Stored only; no code in this class reads it beyond its property wrapper.
        /// </summary>
        public static readonly BindableProperty LastClubPopulatedPositionProperty =
            BindableProperty.Create(
                propertyName: "LastClubPopulatedPosition",
                returnType: typeof(Naxam.Mapbox.LatLng),
                declaringType: typeof(ExtendedMapView),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);

        public Naxam.Mapbox.LatLng LastClubPopulatedPosition
        {
            get => (Naxam.Mapbox.LatLng)GetValue(LastClubPopulatedPositionProperty);
            set => SetValue(LastClubPopulatedPositionProperty, value);
        }

        /// <summary>
        /// Changing either the template or ItemsSource triggers a full pin rebuild in
        /// OnUpdateItems.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(
                propertyName: "ItemTemplate",
                returnType: typeof(DataTemplate),
                declaringType: typeof(ExtendedMapView),
                defaultValue: default(DataTemplate),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (b, o, n) => ((ExtendedMapView)b).OnUpdateItems()
                );

        /// <summary>
        /// Two-way binding; each change calls OnSelectionChanged with the old and new values.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(
                propertyName: "SelectedItem",
                returnType: typeof(object),
                declaringType: typeof(ExtendedMapView),
                defaultValue: default(object),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (b, o, n) =>
                {
                    ((ExtendedMapView)b).OnSelectionChanged(o, n);
                });

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(
                propertyName: "ItemsSource",
                returnType: typeof(IEnumerable<object>),
                declaringType: typeof(ExtendedMapView),
                defaultValue: default(IEnumerable<object>),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (b, o, n) => ((ExtendedMapView)b).OnUpdateItems());

        /// <summary>
        /// IsUserDragging and ZoomSetManually are only stored here, for two-way binding, and
        /// nothing in this class reads them.
        /// </summary>
        public static readonly BindableProperty IsUserDraggingProperty =
            BindableProperty.Create(
               propertyName: "IsUserDragging",
               returnType: typeof(bool),
               declaringType: typeof(ExtendedMapView),
               defaultValue: null,
               defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty ZoomSetManuallyProperty =
            BindableProperty.Create(
               propertyName: "ZoomSetManually",
               returnType: typeof(bool),
               declaringType: typeof(ExtendedMapView),
               defaultValue: null,
               defaultBindingMode: BindingMode.TwoWay);

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public IEnumerable<object> ItemsSource
        {
            get { return (IEnumerable<object>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public bool IsUserDragging
        {
            get { return (bool)GetValue(IsUserDraggingProperty); }
            set { SetValue(IsUserDraggingProperty, value); }
        }

        public bool ZoomSetManually
        {
            get { return (bool)GetValue(ZoomSetManuallyProperty); }
            set { SetValue(ZoomSetManuallyProperty, value); }
        }

        /// <summary>
        /// The highlighted pin currently in Annotations, kept so that the next selection can swap
        /// it back to a standard pin; null means nothing is highlighted.
        /// </summary>
        Naxam.Mapbox.Annotations.SymbolAnnotation? lastAnnotationSelected;
        /// <summary>
        /// The collection and handler currently subscribed, remembered so that OnUpdateItems can
        /// detach them before subscribing to a new source.
        /// </summary>
        System.Collections.Specialized.INotifyCollectionChanged? observedItems;
        System.Collections.Specialized.NotifyCollectionChangedEventHandler? itemsChangedHandler;
        /// <summary>
        /// Fraction of the visible latitude span added on the north side when centering on a
        /// selected pin.
        /// </summary>
        const double SearchBarDisplacement = 0.3;

        /// <summary>
        /// Every item must be a ClubDetailViewModel, and ItemTemplate must create a
        /// SymbolAnnotation; the pin Id is set to GaldalinClubId, which the Remove handling and
        /// OnSelectionChanged use to find pins.
        /// </summary>
        private Naxam.Mapbox.Annotations.SymbolAnnotation? GetTemplatedPin(object item)
        {
            ClubDetailViewModel? vm = (ClubDetailViewModel)item;
            var content = ItemTemplate!.CreateContent() as Naxam.Mapbox.Annotations.SymbolAnnotation;
            content!.Id = vm.GaldalinClubId;
            content.Coordinates = vm.Position;
            // Android takes the resource name without an extension, while other platforms take the
            // file name.
            content.IconImage = Device.RuntimePlatform == "Android" ? "marker" : "marker.png";
            content.Title = ((ClubDetailViewModel)item).Name;
            return content;
        }

        /// <summary>
        /// Unsubscribing first stops a replaced ItemsSource from continuing to add or remove pins.
        /// </summary>
        protected void OnUpdateItems()
        {
            if (observedItems != null && itemsChangedHandler != null)
            {
                observedItems.CollectionChanged -= itemsChangedHandler;
            }
            observedItems = null;

            // With no source or no template, the method returns with no subscription and leaves
            // the existing annotations in place.
            if (ItemsSource == null || ItemTemplate == null)
            {
                return;
            }

            // A full rebuild clears the highlight and all annotations, then adds one standard pin
            // per item.
            lastAnnotationSelected = null;
            ((SmartObservableCollection<Naxam.Mapbox.Annotations.Annotation>)Annotations).Clear();
            foreach (var d in ItemsSource)
            {
                ((SmartObservableCollection<Naxam.Mapbox.Annotations.Annotation>)Annotations).Add(GetTemplatedPin(d)!);
            }

            // Only observable sources get incremental updates; a plain enumerable is read once,
            // here.
            if (ItemsSource is System.Collections.Specialized.INotifyCollectionChanged incc)
            {
                itemsChangedHandler = (object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) =>
                {
                    switch (e.Action)
                    {
                    // New items are appended as standard pins.
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                        {
                            foreach (var i in e.NewItems)
                            {
                                ((SmartObservableCollection<Naxam.Mapbox.Annotations.Annotation>)Annotations).Add(GetTemplatedPin(i)!);
                            }
                            break;
                        }
                    // Each removed item's pin is found by club id, and only the first match is
                    // removed.
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                        {
                            foreach (var annotation in e.OldItems)
                            {
                                var found = Annotations.FirstOrDefault(p => p.Id == ((ClubDetailViewModel)annotation).GaldalinClubId);
                                if (found != null)
                                {
                                    if(found == lastAnnotationSelected)
                                    {
                                        lastAnnotationSelected = null; //This will cause the pin that was selected before being deleted not to turn back into a standard pin when a diff one is selected on bind thread
                                    }
                                    ((SmartObservableCollection<Naxam.Mapbox.Annotations.Annotation>)Annotations).Remove(found);
                                }
                            }
                            break;
                        }
                    // Rebuilds every pin from the current ItemsSource in a single SetRange call,
                    // which also drops any highlight.
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                        lastAnnotationSelected = null;
                        List<Naxam.Mapbox.Annotations.SymbolAnnotation>? items = new List<Naxam.Mapbox.Annotations.SymbolAnnotation>();
                        foreach (var d in ItemsSource)
                        {
                            items.Add(GetTemplatedPin(d)!);
                        }
                        ((SmartObservableCollection<Naxam.Mapbox.Annotations.Annotation>)Annotations).SetRange(items);
                        break;
                    // Move and Replace actions are ignored, so pins are left unchanged for them.
                    default:
                        return;
                    }
                };
                observedItems = incc;
                incc.CollectionChanged += itemsChangedHandler;
            }
        }

        protected void OnSelectionChanged(object oldItem, object newItem)
        {
            try
            {
                // Ignores a cleared selection, an unchanged value, and any item that is not a
                // ClubDetailViewModel.
                if (SelectedItem == null || oldItem == newItem || !(SelectedItem is ClubDetailViewModel))
                    return;

                // Pins are matched to clubs by Id, which GetTemplatedPin sets to GaldalinClubId.
                var itemSelected = (Naxam.Mapbox.Annotations.SymbolAnnotation)Annotations.FirstOrDefault(a => a.Id == ((ClubDetailViewModel)SelectedItem)!.GaldalinClubId);

                // A selected club with no matching pin changes nothing on the map.
                if (itemSelected == null)
                    return;

                // This value only sets the north–south distance used below; the map's ZoomLevel is
                // set separately.
                double zoomLevel = 15.0;

                // Worked example: 15 / 69.2 ≈ 0.2168 degrees on each side of the pin, so the span
                // is ≈ 0.4335 and the displacement is 0.3 × 0.4335 ≈ 0.130.
                var earthRadius = 69.2; //from https://gis.stackexchange.com/questions/142326/calculating-longitude-length-in-miles
                var degreesOfLatitudeOfNorth = itemSelected.Coordinates!.Lat + zoomLevel / earthRadius; //Formula taken from https://stackoverflow.com/questions/27545081/zoom-level-between-latitude-and-longitude-coordinates
                var degreesOfLatitudeOfSouth = itemSelected.Coordinates.Lat - zoomLevel / earthRadius;

                var displacement = (degreesOfLatitudeOfNorth - degreesOfLatitudeOfSouth) * SearchBarDisplacement;

                // Only the north edge is moved, so the computed center works out to the pin
                // latitude plus half the displacement (≈ +0.065 degrees in the example), leaving
                // the pin below the center of the map.
                degreesOfLatitudeOfNorth += displacement;

                // Longitude is kept, so the map moves only north–south relative to the pin.
                var newCenter = new Naxam.Mapbox.LatLng((degreesOfLatitudeOfSouth + degreesOfLatitudeOfNorth) / 2, itemSelected.Coordinates.Long);

                Center = newCenter;

                // Highlighted copy of the pin with the "smarker" icon, keeping the same id,
                // coordinates, title and subtitle so that id lookups still match.
                var annotation = new Naxam.Mapbox.Annotations.SymbolAnnotation
                {
                    IconImage = Device.RuntimePlatform == "Android" ? "smarker" : "smarker.png",
                    Coordinates = itemSelected.Coordinates,
                    Id = itemSelected.Id,
                    Title = itemSelected.Title,
                    SubTitle = itemSelected.SubTitle,
                };

                // Reselecting the pin that is already highlighted only re-centers the map, because
                // lastAnnotationSelected is the very object found in Annotations.
                if (itemSelected != lastAnnotationSelected)
                {
                    ((SmartObservableCollection<Naxam.Mapbox.Annotations.Annotation>)Annotations).Remove(itemSelected);
                    ((SmartObservableCollection<Naxam.Mapbox.Annotations.Annotation>)Annotations).Add(annotation);

                    // The previous highlight is replaced by a fresh standard "marker" pin with the
                    // same id and text.
                    if (lastAnnotationSelected != null)
                    {
                        var pinAnnotation = new Naxam.Mapbox.Annotations.SymbolAnnotation
                        {
                            IconImage = Device.RuntimePlatform == "Android" ? "marker" : "marker.png",
                            Coordinates = lastAnnotationSelected.Coordinates,
                            Id = lastAnnotationSelected.Id,
                            Title = lastAnnotationSelected.Title,
                            SubTitle = lastAnnotationSelected.SubTitle,
                        };
                        ((SmartObservableCollection<Naxam.Mapbox.Annotations.Annotation>)Annotations).Remove(lastAnnotationSelected);
                        ((SmartObservableCollection<Naxam.Mapbox.Annotations.Annotation>)Annotations).Add(pinAnnotation);
                    }
                    else
                    {
                        // Zooms to 9 only when no pin was highlighted before, such as on the first
                        // selection or after a rebuild, Reset or Remove cleared the highlight;
                        // later selections keep the current zoom.
                        ZoomLevel = 9;
                    }
                    // Holds the newly added object, so that the next call can compare against it
                    // and remove it.
                    lastAnnotationSelected = annotation;
                }
            }
            catch(Exception e)
            {
                // Any exception, such as a failed cast, is logged and swallowed, so the change of
                // SelectedItem still stands.
                Logger.Current.Error(e);
                return;
            }
        }
    }
}
