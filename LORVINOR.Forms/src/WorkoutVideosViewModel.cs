/*
 * Loads exercise videos and tag definitions from the injected service, wraps them in item and tag
 * view models, and narrows the visible list by search text and selected tags. Appearing and deep
 * links both go through RefreshDataAsync, which runs one fetch at a time behind a one-slot
 * semaphore and throttles fetches by a configured reload interval. FetchVideosMasterList builds
 * new collections off the main thread, then swaps them in on the main thread and calls
 * UpdateFilteredList and DetermineListState. Each tag category is kept in two collections: the
 * plain one (DifficultyTags and the like) is where the Apply command reads selections from, and
 * the Applied one is what filtering reads. Changing SearchText re-runs the filter through this
 * object's own PropertyChanged subscription, and a QR scanner page feeds scanned links back into
 * HandleLink.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Forms.Resources;
using LORVINOR.Forms.Scanner;
using LORVINOR.Core;
using LORVINOR.Models;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Core.Extensions;

namespace LORVINOR.Forms
{
    public class WorkoutVideosViewModel : ViewModelBase
    {
        private readonly IPFX _galdalinService;
        private readonly IFeatureAvailability _featureAvailability;
        private readonly IDeepLinkService _deepLinkService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Kept so the callbacks passed in HandleScannerLink can close the page that
        /// QrScanCommandHandler pushed; null until the first scan.
        /// </summary>
        private ScannerPage _scannerPage;
        /// <summary>
        /// Starts as Loading, and RefreshDataAsync reads that value to decide whether a failed
        /// fetch may show the error state.
        /// </summary>
        private ListViewState videosListState = ListViewState.Loading;
        private ContentViewState videosHeaderState = ContentViewState.Loading;
        private WorkoutVideoItemViewModel selectedItem;
        private string searchText;
        private string urlForPromoTile;
        /// <summary>
        /// True while FetchVideosMasterList runs; DetermineListState reports Loading while it is
        /// set.
        /// </summary>
        private bool isFetchingMasterList;
        /// <summary>
        /// False until the first fetch starts, which makes RefreshDataAsync fetch regardless of the
        /// reload interval.
        /// </summary>
        private bool hasInitiatedFirstFetch;
        /// <summary>
        /// One slot, so overlapping RefreshDataAsync calls, such as appearing and a deep link at
        /// once, run one after the other.
        /// </summary>
        private SemaphoreSlim fetchResetEvent = new SemaphoreSlim(1);
        private SmartObservableCollection<WorkoutVideoItemViewModel> filteredVideos;

        public WorkoutVideosViewModel(ContentPageBase page, IPFX galdalinService, IFeatureAvailability featureAvailability,
            IDeepLinkService deepLinkService, IPermissionService permissionService) : base(page)
        {
            VideosListState = ListViewState.Loading;
            AllVideos = new SmartObservableCollection<WorkoutVideoItemViewModel>();
            FilteredVideos = new SmartObservableCollection<WorkoutVideoItemViewModel>();
            DifficultyTags = new SmartObservableCollection<WorkoutVideoTagViewModel>();
            MuscleGroupTags = new SmartObservableCollection<WorkoutVideoTagViewModel>();
            ExerciseTypeTags = new SmartObservableCollection<WorkoutVideoTagViewModel>();
            DifficultyTagsApplied = new SmartObservableCollection<WorkoutVideoTagViewModel>();
            MuscleGroupTagsApplied = new SmartObservableCollection<WorkoutVideoTagViewModel>();
            ExerciseTypeTagsApplied = new SmartObservableCollection<WorkoutVideoTagViewModel>();
            _galdalinService = galdalinService;
            _featureAvailability = featureAvailability;
            _deepLinkService = deepLinkService;
            _permissionService = permissionService;
            UrlForPromoTile = AppConfiguration.Current.Get(x => x.Settings.UrlForPromoOnExercisesPage);

            // Subscribing to its own change events lets a bound SearchText update re-run the
            // filter without extra code in the setter.
            PropertyChanged += PropertyChangedHandler;
        }

        /// <summary>
        /// Has no backing field, so PropertyChangedHandler raises its change notification whenever
        /// SearchText changes.
        /// </summary>
        public bool IsClearVisible => !string.IsNullOrWhiteSpace(SearchText);

        #region Commands

        public ICommand QrScanCommand =>
            LazyCommandInitializer(() =>
            {
                return new ExtendedCommand(
                    QrScanCommandHandler, this, "WorkoutVideosViewModel.QrScan");
            });

        public ICommand ApplyCommand =>
            LazyCommandInitializer(() =>
            {
                return new ExtendedCommand(
                    ApplyCommandHandler, this, "WorkoutVideosViewModel.Apply");
            });

        /// <summary>
        /// The expression body builds a new Command on every read, and the string parameter is
        /// ignored because SearchHandler filters on SearchText.
        /// </summary>
        public ICommand SearchCommand => new Command<string>(SearchHandler);

        public ICommand ClearCommand =>
            LazyCommandInitializer(() =>
            {
                return new ExtendedCommand(
                    ClearCommandHandler, this, "WorkoutVideosViewModel.Clear");
            });

        /// <summary>
        /// A new Command is built on each read; every run goes through RefreshDataAsync and its
        /// throttling.
        /// </summary>
        public Command AppearingCommand => new Command(async () => await OnAppear());

        #endregion

        #region Properties

        public ListViewState VideosListState
        {
            get { return videosListState; }
            set { SetProperty(ref videosListState, value); }
        }

        public ContentViewState VideosHeaderState
        {
            get { return videosHeaderState; }
            set { SetProperty(ref videosHeaderState, value); }
        }

        public string SearchText
        {
            get { return searchText; }
            set { SetProperty(ref searchText, value); }
        }

        public string UrlForPromoTile
        {
            get { return urlForPromoTile; }
            set { SetProperty(ref urlForPromoTile, value); }
        }

        public WorkoutVideoItemViewModel SelectedItem
        {
            get { return selectedItem; }
            set
            {
                SetProperty(ref selectedItem, value);
                // Navigates, then clears the selection, so the bound list shows no selected row
                // afterwards and tapping the same item again assigns a new non-null value.
                if (value != null)
                {
                    NavigateToWorkoutVideoDetails(value);
                    SetProperty(ref selectedItem, null);
                }
            }
        }

        private void NavigateToWorkoutVideoDetails(WorkoutVideoItemViewModel workoutVideoItemViewModel)
        {
            var videoDetailsPage =
                new WorkoutVideoDetailsPage(workoutVideoItemViewModel)
                {
                    Title = workoutVideoItemViewModel.Title
                };

            // Not awaited, because both callers, the SelectedItem setter and SelectExercise, are
            // synchronous.
            PushPageAsync(videoDetailsPage).DoNotAwait();
        }

        #endregion

        #region PropertyChange Handler

        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Only SearchText changes matter here; SearchHandler ignores its argument and
            // re-filters from the property.
            if (e.PropertyName == nameof(SearchText))
            {
                SearchHandler(SearchText);
                OnPropertyChanged(nameof(IsClearVisible));
            }
        }

        #endregion

        /// <summary>
        /// Unfiltered list of all videos, replaced only at the end of a successful fetch; filtering
        /// and deep-link lookup both read from it.
        /// </summary>
        private SmartObservableCollection<WorkoutVideoItemViewModel> AllVideos { get; set; }

        public SmartObservableCollection<WorkoutVideoTagViewModel> DifficultyTags { get; }

        public SmartObservableCollection<WorkoutVideoTagViewModel> MuscleGroupTags { get; }

        public SmartObservableCollection<WorkoutVideoTagViewModel> ExerciseTypeTags { get; }

        public SmartObservableCollection<WorkoutVideoTagViewModel> DifficultyTagsApplied { get; }

        public SmartObservableCollection<WorkoutVideoTagViewModel> MuscleGroupTagsApplied { get; }

        public SmartObservableCollection<WorkoutVideoTagViewModel> ExerciseTypeTagsApplied { get; }

        public SmartObservableCollection<WorkoutVideoItemViewModel> FilteredVideos
        {
            get { return filteredVideos; }
            set { SetProperty(ref filteredVideos, value); }
        }

        /// <summary>
        /// Set by a failed fetch only when that fetch was allowed to show an error, and cleared by
        /// the next successful one; DetermineListState checks it first.
        /// </summary>
        private Exception ErrorOnLastFetch { get; set; }

        private async Task OnAppear()
        {
            await RefreshDataAsync();
        }

        private async Task RefreshDataAsync()
        {
            Logger.Current.Debug("WorkoutVideosViewModel.RefreshDataAsync() Is MainThread = " +
                                    MainThread.IsMainThread);
            // Waits here until any earlier refresh has finished, so the state checks below see
            // that refresh's result.
            await fetchResetEvent.WaitAsync();
            string useCase = "WorkoutVideosViewModelDataFetch";
            // Fetches on the first call, after an Error list state, or once the configured number
            // of minutes has passed since the last recorded fetch.
            if (hasInitiatedFirstFetch == false || VideosListState == ListViewState.Error ||
                    TaskLimiter.CheckIfNotExecutedWithinTimeframe(useCase,
                                    TimeSpan.FromMinutes(AppConfiguration.Current.Get(x =>
                                        x.Settings.WorkoutVideosDataReloadTimeInMinutes)), false))
            {
                // Recorded before fetching, so a fetch that fails still counts toward the
                // interval; only the first fetch or an Error state gets past it early.
                TaskLimiter.SetExecutedToCurrentTime(useCase);
                // Only a fetch made while the list still shows Loading may surface a failure. A
                // failed refresh over a loaded list (Default or Empty) keeps the old data, and a
                // retry from Error leaves the error showing until a fetch succeeds.
                await FetchVideosMasterList(setError: VideosListState == ListViewState.Loading);
            }
            // Released only after the fetch has completed, which keeps fetches from overlapping.
            fetchResetEvent.Release();
        }

        private async Task FetchVideosMasterList(bool setError)
        {
            try
            {
                hasInitiatedFirstFetch = true;
                isFetchingMasterList = true;

                var response = await _galdalinService.GetExerciseVideos();

                // With setError the failure is recorded and both header and list switch to Error
                // on the main thread; without it only the fetching flag is cleared and the shown
                // data stays.
                if (response.Error != null && setError)
                {
                    ErrorOnLastFetch = response.Error;

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        VideosHeaderState = ContentViewState.Error;
                        VideosListState = ListViewState.Error;
                        isFetchingMasterList = false;
                    });
                    return;
                }

                if (response.Error != null && !setError)
                {
                    isFetchingMasterList = false;
                    return;
                }

                // Everything is built into local collections first, so the bound collections
                // change only once, in the main-thread block below.
                var allVideos = new SmartObservableCollection<WorkoutVideoItemViewModel>();
                var difficultyTags = new SmartObservableCollection<WorkoutVideoTagViewModel>();
                var muscleGroupTags = new SmartObservableCollection<WorkoutVideoTagViewModel>();
                var exerciseTypeTags = new SmartObservableCollection<WorkoutVideoTagViewModel>();
                var difficultyTagsApplied = new SmartObservableCollection<WorkoutVideoTagViewModel>();
                var muscleGroupTagsApplied = new SmartObservableCollection<WorkoutVideoTagViewModel>();
                var exerciseTypeTagsApplied = new SmartObservableCollection<WorkoutVideoTagViewModel>();
                var videosMasterList = response.Result;

                var difficultyAttributes = ExerciseVideo.GetVideoDifficultyTags();
                var exerciseTypeAttributes = ExerciseVideo.GetVideoExcerciseTypeTags();
                var muscleGroupAttributes = ExerciseVideo.GetVideoMuscleGroupTags();

                allVideos.Clear();

                foreach (var item in videosMasterList.AsNotNull())
                {
                    // Each service item becomes an item view model whose Tags come from its
                    // Attributes; TrackingId holds the service exercise id that SelectExercise
                    // later matches.
                    var exerciseVideo = new WorkoutVideoItemViewModel(Page)
                    {
                        Title = item.Title,
                        ThumbnailURL = item.ThumbnailUrl,
                        VideoURL = item.VideoURL,
                        Description = item.Description,
                        Tags = new List<WorkoutVideoTagViewModel>(),
                        Tips = item.Tips,
                        TrackingId = item.GaldalinExerciseId
                    };
                    foreach (var exerciseAttribute in item.Attributes)
                    {
                        exerciseVideo.Tags.Add(new WorkoutVideoTagViewModel(Page, exerciseAttribute));
                    }

                    allVideos.Add(exerciseVideo);
                }

                difficultyTags.Clear();
                // A difficulty definition is offered only if its Name is non-empty and at least
                // one video has a tag whose Title equals it ignoring case; e.g. a definition named
                // Beginner is dropped when no video carries a beginner tag. Each kept definition
                // gets a separate view model in each of the two local collections.
                foreach (var tag in difficultyAttributes.AsNotNull())
                {
                    var hasDifficultyTagsInItems =
                        allVideos.Any(v => v.Tags.Any(
                                            vidTag => vidTag.Title != null &&
                                            vidTag.Title.Equals(tag.Name,
                                                StringComparison.InvariantCultureIgnoreCase)));
                    if (string.IsNullOrEmpty(tag.Name) == false && hasDifficultyTagsInItems)
                    {
                        difficultyTags.Add(new WorkoutVideoTagViewModel(Page, tag));
                        difficultyTagsApplied.Add(new WorkoutVideoTagViewModel(Page, tag));
                    }
                }

                muscleGroupTags.Clear();
                // Same rule as the difficulty loop, applied to muscle group definitions.
                foreach (var tag in muscleGroupAttributes.AsNotNull())
                {
                    var hasMuscleGroupTagsInItems =
                        allVideos.Any(v => v.Tags.Any(
                                            vidTag => vidTag.Title != null &&
                                            vidTag.Title.Equals(tag.Name,
                                                StringComparison.InvariantCultureIgnoreCase)));
                    if (string.IsNullOrEmpty(tag.Name) == false && hasMuscleGroupTagsInItems)
                    {
                        muscleGroupTags.Add(new WorkoutVideoTagViewModel(Page, tag));
                        muscleGroupTagsApplied.Add(new WorkoutVideoTagViewModel(Page, tag));
                    }
                }

                exerciseTypeTags.Clear();
                // Same rule again, applied to exercise type definitions.
                foreach (var tag in exerciseTypeAttributes.AsNotNull())
                {
                    var hasExerciseTypeTagsInItems =
                        allVideos.Any(v => v.Tags.Any(
                                            vidTag => vidTag.Title != null &&
                                            vidTag.Title.Equals(tag.Name,
                                                StringComparison.InvariantCultureIgnoreCase)));
                    if (string.IsNullOrEmpty(tag.Name) == false && hasExerciseTypeTagsInItems)
                    {
                        exerciseTypeTags.Add(new WorkoutVideoTagViewModel(Page, tag));
                        exerciseTypeTagsApplied.Add(new WorkoutVideoTagViewModel(Page, tag));
                    }
                }

                // Orders by Priority with the highest first, and Title breaks ties.
                difficultyTagsApplied.Reset(difficultyTagsApplied
                    .OrderByDescending(tag => tag.Priority)
                    .ThenBy(tag => tag.Title));

                muscleGroupTagsApplied.Reset(muscleGroupTagsApplied
                    .OrderByDescending(tag => tag.Priority)
                    .ThenBy(tag => tag.Title));

                exerciseTypeTagsApplied.Reset(exerciseTypeTagsApplied
                    .OrderByDescending(tag => tag.Priority)
                    .ThenBy(tag => tag.Title));

                // Cleared before the main-thread block so DetermineListState inside it sees a
                // finished, error-free fetch and can only choose Empty or Default.
                isFetchingMasterList = false;
                ErrorOnLastFetch = null;
                // Bound collections and view states change only here, on the main thread; the
                // filter is then rebuilt from the new AllVideos using the current SearchText.
                Device.BeginInvokeOnMainThread(() =>
                {
                    AllVideos.Reset(allVideos);

                    DifficultyTags.Reset(difficultyTags);
                    MuscleGroupTags.Reset(muscleGroupTags);
                    ExerciseTypeTags.Reset(exerciseTypeTags);
                    DifficultyTagsApplied.Reset(difficultyTags);
                    MuscleGroupTagsApplied.Reset(muscleGroupTags);
                    ExerciseTypeTagsApplied.Reset(exerciseTypeTags);

                    VideosHeaderState = ContentViewState.Default;

                    UpdateFilteredList();
                    DetermineListState();
                });
            }
            catch (Exception ex)
            {
                // Any exception in the fetch or while building the view models ends here, and the
                // error is shown only under the same setError rule as a service error.
                Logger.Current.Error(ex, "Error fetching exercise videos list: ");
                isFetchingMasterList = false;
                if (setError)
                {
                    ErrorOnLastFetch = ex;
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        VideosHeaderState = ContentViewState.Error;
                        VideosListState = ListViewState.Error;
                    });
                }
            }
        }

        /// <summary>
        /// Chooses the state in order: a recorded error comes before an active fetch, which comes
        /// before an empty FilteredVideos; e.g. a finished fetch whose filter left 0 videos gives
        /// Empty.
        /// </summary>
        private void DetermineListState()
        {
            try
            {
                if (ErrorOnLastFetch != null)
                {
                    VideosListState = ListViewState.Error;
                }
                else if (isFetchingMasterList)
                {
                    VideosListState = ListViewState.Loading;
                }
                else if (FilteredVideos.Count == 0)
                {
                    VideosListState = ListViewState.Empty;
                }
                else
                {
                    VideosListState = ListViewState.Default;
                }
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex, "Error determining list state: ");
            }
        }

        IEnumerable<WorkoutVideoItemViewModel> Filter(
            SmartObservableCollection<WorkoutVideoItemViewModel> workoutVideos, string queryString)
        {
            // A blank or null query returns the input unchanged. Otherwise a video matches if its
            // Title contains the query, ignoring case under the current culture, or if SearchTags
            // accepts it; Union lists title matches first and drops videos already listed.
            if (!string.IsNullOrWhiteSpace(queryString))
            {
                return
                    workoutVideos.Where(v => v.Title != null &&
                                            v.Title.IndexOf(queryString,
                                                StringComparison.CurrentCultureIgnoreCase) >= 0)
                                .Union(workoutVideos
                                        .Where(v => v.SearchTags(queryString))).ToList();
            }
            return workoutVideos;
        }

        void UpdateFilteredList()
        {
            // Text search first, then one pass per category using the selected tags of the Applied
            // collections. Within a category a video needs any one selected tag, and it must get
            // through every pass; e.g. Beginner and Advanced under difficulty plus Legs under
            // muscle group keep only videos tagged Legs that are also Beginner or Advanced.
            var filteredVideosOutput = Filter(AllVideos, SearchText).ToList();
            int filterRemovedVideosCount = 0;

            filteredVideosOutput = Filter(filteredVideosOutput,
                                        DifficultyTagsApplied.Where(t => t.IsSelected).ToList())
                                            .ToList();
            filterRemovedVideosCount += DifficultyTags.Count(t => t.IsSelected);

            filteredVideosOutput = Filter(filteredVideosOutput,
                                        MuscleGroupTagsApplied.Where(t => t.IsSelected).ToList())
                                            .ToList();
            filterRemovedVideosCount += MuscleGroupTags.Count(t => t.IsSelected);

            filteredVideosOutput = Filter(filteredVideosOutput,
                                        ExerciseTypeTagsApplied.Where(t => t.IsSelected).ToList())
                                            .ToList();
            var appliedTagsCount = ExerciseTypeTags.Count(t => t.IsSelected);

            // Replaces the contents of the bound collection, then works out the list state from
            // its new count.
            FilteredVideos.Reset(filteredVideosOutput);
            DetermineListState();
        }

        /// <summary>
        /// The result is built tag by tag, so its order follows the first selected tag each video
        /// matches instead of the master order; e.g. tags [A, B] over v1 (tag B) and v2 (tag A)
        /// give [v2, v1]. A video matches on a tag with the same Title, ignoring invariant case,
        /// and the same CategoryType; the Contains check adds each video only once.
        /// </summary>
        IEnumerable<WorkoutVideoItemViewModel> Filter(List<WorkoutVideoItemViewModel> workoutVideos,
            List<WorkoutVideoTagViewModel> tags)
        {
            if (tags.Count < 1)
            {
                return workoutVideos;
            }

            var filteredVideos = new List<WorkoutVideoItemViewModel>();

            foreach (var tag in tags)
            {
                foreach (var workoutVideo in workoutVideos)
                {
                    if (!filteredVideos.Contains(workoutVideo))
                    {
                        if (workoutVideo.Tags
                                .Where(t =>
                                        t.Title != null &&
                                            t.Title.Equals(tag.Title,
                                                StringComparison.InvariantCultureIgnoreCase))
                                .Where(t =>
                                        t.CategoryType == tag.CategoryType).Any())
                        {
                            filteredVideos.Add(workoutVideo);
                        }
                    }
                }
            }

            return filteredVideos;
        }

        /// <summary>
        /// Deselects every tag in all six collections, both IsSelected and IsVisibleSelected, then
        /// clears the search text.
        /// </summary>
        void ClearCommandHandler()
        {
            foreach (var tagViewModel in DifficultyTags)
            {
                tagViewModel.IsSelected = false;
                tagViewModel.IsVisibleSelected = false;
            }
            foreach (var tagViewModel in MuscleGroupTags)
            {
                tagViewModel.IsSelected = false;
                tagViewModel.IsVisibleSelected = false;
            }
            foreach (var tagViewModel in ExerciseTypeTags)
            {
                tagViewModel.IsSelected = false;
                tagViewModel.IsVisibleSelected = false;
            }

            foreach (var tagViewModel in DifficultyTagsApplied)
            {
                tagViewModel.IsSelected = false;
                tagViewModel.IsVisibleSelected = false;
            }
            foreach (var tagViewModel in MuscleGroupTagsApplied)
            {
                tagViewModel.IsSelected = false;
                tagViewModel.IsVisibleSelected = false;
            }
            foreach (var tagViewModel in ExerciseTypeTagsApplied)
            {
                tagViewModel.IsSelected = false;
                tagViewModel.IsVisibleSelected = false;
            }

            SearchText = string.Empty;
            // Called directly so the list reflects the cleared tags whether or not assigning
            // SearchText already triggered a re-filter through PropertyChangedHandler.
            UpdateFilteredList();
        }

        /// <summary>
        /// The text argument is not used; UpdateFilteredList reads SearchText.
        /// </summary>
        void SearchHandler(string text)
        {
            UpdateFilteredList();
        }

        void ApplyTags()
        {
            // Calls Apply on each tag of the three plain collections; ApplyCommandHandler runs
            // this before copying their selections into the Applied collections.
            foreach (var tagViewModel in DifficultyTags)
            {
                tagViewModel.Apply();
            }
            foreach (var tagViewModel in ExerciseTypeTags)
            {
                tagViewModel.Apply();
            }
            foreach (var tagViewModel in MuscleGroupTags)
            {
                tagViewModel.Apply();
            }
        }

        void ResetTags()
        {
            foreach (var tagViewModel in DifficultyTags)
            {
                tagViewModel.Reset();
            }
            foreach (var tagViewModel in ExerciseTypeTags)
            {
                tagViewModel.Reset();
            }
            foreach (var tagViewModel in MuscleGroupTags)
            {
                tagViewModel.Reset();
            }
        }

        async Task QrScanCommandHandler()
        {
            // The scanner page is created and pushed only inside the permission callback, and it
            // is kept in _scannerPage so the link callbacks can close it.
            await _permissionService.RunWithPermission<Permissions.Camera>(() =>
            {
                _scannerPage = new ScannerPage(HandleScannerLink, Dependencies.GALDALINServices,
                    Dependencies.Get<IResourceService>(), null);
                PushPageAsync(_scannerPage);
            }, Strings.General_CameraPermissionsTitle, Strings.General_CameraPermissionsDescription);
        }

        async Task<bool> HandleScannerLink(ConvertedDeeplink convertedDeeplink)
        {
            // The first callback sends the scanned URI's LocalPath back into this view model's
            // HandleLink and closes the scanner only when that returns true; the second callback
            // just closes the scanner.
            return await _deepLinkService.HandleQrScannerLink(convertedDeeplink, async uri =>
            {
                var result = await HandleLink(new LinkIntent(uri.LocalPath));
                if (result)
                {
                    _scannerPage?.CloseScanner();
                }

                return result;
            }, () =>
            {
                _scannerPage?.CloseScanner();
            });
        }

        async Task ApplyCommandHandler()
        {
            // Order matters: selections are copied into the Applied collections, which
            // UpdateFilteredList filters by, before the filter is rebuilt. The page is popped
            // before re-filtering, so the list updates after navigating back.
            ApplyTags();
            TransferVideoTags(DifficultyTagsApplied, DifficultyTags);
            TransferVideoTags(ExerciseTypeTagsApplied, ExerciseTypeTags);
            TransferVideoTags(MuscleGroupTagsApplied, MuscleGroupTags);
            await PopPageAsync();
            UpdateFilteredList();
        }

        /// <summary>
        /// The purpose of this method is to transfer the selected state of the tags to the another
        /// </summary>
        private void TransferVideoTags(SmartObservableCollection<WorkoutVideoTagViewModel> tagsCollectionA,
            SmartObservableCollection<WorkoutVideoTagViewModel> tagsCollectionB)
        {
            // Sets IsSelected on each tag of the first collection from the second, matched by
            // exact Title with the first match taken; a tag with no counterpart keeps its state.
            foreach (var tagViewModel in tagsCollectionA)
            {
                var currentCollectionSameTag = tagsCollectionB.FirstOrDefault(p => p.Title == tagViewModel.Title);

                if (currentCollectionSameTag != null)
                {
                    tagViewModel.IsSelected = currentCollectionSameTag.IsSelected;
                }
            }
        }

        #region DeepLinks

        public override Task<bool> HandleLink(LinkIntent intent)
        {
            // A null intent or link is tracked and handed straight to the base handler.
            if (intent?.Link == null)
            {
                TrackWrongLink(intent);
                return base.HandleLink(intent);
            }

            // Worked out up front, but used only for intents other than WorkoutVideosView.
            var isSupported = _deepLinkService.CheckIntentSupportedByQRCode(intent.IntentType);

            if (intent.IntentType == LinkIntent.IntentTypes.WorkoutVideosView)
            {
                // The last path segment is taken as the exercise id; e.g. a link whose path ends
                // in /videos/abc123 gives abc123.
                var uriWorkoutVideo = new Uri(intent.Link);
                var galdalinId = uriWorkoutVideo.Segments.LastOrDefault();
                // RefreshDataAsync may skip the fetch under its reload interval, and then the
                // current AllVideos is searched. The continuation runs off the main thread, so
                // SelectExercise posts its lookup there, after any AllVideos reset that a
                // successful fetch has posted.
                RefreshDataAsync().ContinueWith(t =>
                {
                    SelectExercise(galdalinId);
                });
            }
            else if (isSupported)
            {
                // Other intents that QR codes support return to the root page first, then go to
                // the shared deep link handler.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await PopToRootAsync();
                    DeepLinkUtilities.HandleDeepLink(intent);
                });
            }

            // Every branch returns the base handler's result; the refresh and navigation started
            // above are not awaited.
            return base.HandleLink(intent);
        }

        private void SelectExercise(string galdalinId)
        {
            // Runs on the main thread because AllVideos is bound and navigation pushes a page; a
            // null id, or no video whose TrackingId equals it, does nothing.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (galdalinId == null)
                {
                    return;
                }

                var exercise = AllVideos.FirstOrDefault(ex => ex.TrackingId == galdalinId);

                if (exercise != null)
                {
                    NavigateToWorkoutVideoDetails(exercise);
                }
            });
        }
        #endregion
    }
}
