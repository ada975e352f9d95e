/*
 * Backs the workouts home screen. Each time the page appears it re-raises the two tile visibility
 * flags, which are read from feature availability. On the first appearance, or when either list is
 * in the Error state, it fetches workouts and exercise videos at the same time. It then fills two
 * capped lists, and each list tracks its own loading, default or error state. The commands either
 * push detail pages or pass a link intent to the deep-link handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;

using LORVINOR.Core;
using LORVINOR.Utilities;
using LORVINOR.Forms.Workouts;

namespace LORVINOR.Forms.Workouts.Main
{
    public class WorkoutsMainViewModel : ViewModelBase
    {
		/// <summary>
		/// Limit for the flattened workout list: routines from every collection are joined in the
		/// order the service returns them, and only the first ten are kept.
		/// </summary>
		const int NumberOfWorkoutsToShow = 10;
		/// <summary>
		/// Limit for the exercise library, applied after the videos are sorted by title.
		/// </summary>
		const int NumberOfExercisesToShow = 10;

		private readonly IFeatureAvailability featureAvailability;
		private readonly IUserManager userManager;
		private readonly IPFX galdalin;

        private SmartObservableCollection<GALDALINWorkoutViewModel> workoutItems;
		private SmartObservableCollection<WorkoutVideoItemViewModel> exerciseLibraryItems;

		private ContentViewState workoutItemsListState;
		private ContentViewState exerciseLibraryListState;

		/// <summary>
		/// Set before the fetch awaits. If the page appears again while loading, both states are
		/// Loading rather than Error, so no second fetch starts.
		/// </summary>
		private bool hasInitiatedFirstFetch;

        public WorkoutsMainViewModel(ContentPageBase pageBase, IFeatureAvailability featureAvailability, IUserManager userManager, IPFX galdalin) 
            : base(pageBase)
        {
			this.featureAvailability = featureAvailability;
			this.userManager = userManager;
			this.galdalin = galdalin;
		}

		/// <summary>
		/// Read fresh from feature availability on every get. OnAppear raises change notifications
		/// for both flags so that bindings pick up any new value.
		/// </summary>
		public bool IsPremiumContentTileVisible => this.featureAvailability.ShowPremiumLibraryPage.IsAvailable;
		public bool IsLiveStreamTileVisible => this.featureAvailability.ShowLiveStreamingPageWithWorkouts.IsAvailable;

        public SmartObservableCollection<GALDALINWorkoutViewModel> WorkoutItems
		{
			get => this.workoutItems;
			set
			{
				if (Equals(this.workoutItems, value))
				{
					return;
				}

				this.SetProperty(ref this.workoutItems, value);
			}
		}

		public SmartObservableCollection<WorkoutVideoItemViewModel> ExerciseLibraryItems
		{
			get => this.exerciseLibraryItems;
			set
			{
				if (Equals(this.exerciseLibraryItems, value))
				{
					return;
				}

				this.SetProperty(ref this.exerciseLibraryItems, value);
			}
		}

		public ContentViewState WorkoutItemsListState
		{
			get => this.workoutItemsListState;
			set
			{
				if (this.workoutItemsListState == value)
				{
					return;
				}

				this.SetProperty(ref this.workoutItemsListState, value);
			}
		}

		public ContentViewState ExerciseLibraryListState
		{
			get => this.exerciseLibraryListState;
			set
			{
				if (this.exerciseLibraryListState == value)
				{
					return;
				}

				this.SetProperty(ref this.exerciseLibraryListState, value);
			}
		}

		public ICommand AppearingCommand => new Command(this.OnAppear);

		public ICommand OpenOnDemandCommand => this.LazyCommandInitializer(() => new ExtendedCommand(this.OpenOnDemandCommandHandler));
		public ICommand OpenExerciseCommand => this.LazyCommandInitializer(() => new ExtendedCommand(this.OpenExerciseCommandHandler));
		public ICommand OpenPremiumContentCommand => this.LazyCommandInitializer(() => new ExtendedCommand(this.OpenPremiumContentCommandHandler));
		public ICommand OpenLiveWorkoutsCommand => this.LazyCommandInitializer(() => new ExtendedCommand(this.OpenLiveWorkoutsCommandHandler));
		public ICommand AddActivityCommand => this.LazyCommandInitializer(() => new ExtendedCommand(this.AddActivityCommandHandler));

		public ICommand ExerciseSelectedCommand => this.LazyCommandInitializer(() => new ExtendedCommand<WorkoutVideoItemViewModel>(this.ExerciseSelectedCommandHandler));
		public ICommand WorkoutSelectedCommand => this.LazyCommandInitializer(() => new ExtendedCommand<GALDALINWorkoutViewModel>(this.WorkoutSelectedCommandHandler));

		async void OnAppear()
		{
			this.OnPropertyChanged(nameof(IsPremiumContentTileVisible));
			this.OnPropertyChanged(nameof(IsLiveStreamTileVisible));

			// A refetch happens only on the first appearance or after a failure. Both lists are
			// reloaded even if just one of them failed.
			if (this.hasInitiatedFirstFetch == false || this.WorkoutItemsListState == ContentViewState.Error || this.ExerciseLibraryListState == ContentViewState.Error)
			{
				this.hasInitiatedFirstFetch = true;
				// The chained assignment puts both lists into Loading before either request
				// begins.
				this.ExerciseLibraryListState = this.WorkoutItemsListState = ContentViewState.Loading;

				Task<GALDALINServicesResponse<Models.Workouts>> getWorkoutsTask = this.galdalin.GetWorkouts(false);
				Task<GALDALINServicesResponse<List<Models.ExerciseVideo>>> getExerciseVideosTask = this.galdalin.GetExerciseVideos(false);
				// Failures reported in a response's Error are handled below. If a task faults, the
				// await throws here instead and both states stay at Loading.
				await Task.WhenAll(getWorkoutsTask, getExerciseVideosTask);

				GALDALINServicesResponse<Models.Workouts> getWorkouts = getWorkoutsTask.Result;
				if (getWorkouts.Error == null)
				{													
					var list = new List<GALDALINWorkoutViewModel>();
					// Each routine is wrapped with its collection's display name. For example,
					// collections of 6 and 7 routines give 13 items, and Take(10) keeps all 6 from
					// the first collection plus the first 4 from the second.
					foreach (Models.WorkoutCollection collection in getWorkouts.Result.Collections)
					{
						foreach (var routine in collection.Routines)
						{
							list.Add(new GALDALINWorkoutViewModel(this.WorkoutSelectedCommand, this.Page, routine, collection.DisplayName));
						}
					}

					WorkoutItems = new SmartObservableCollection<GALDALINWorkoutViewModel>(list.Take(NumberOfWorkoutsToShow));
					this.WorkoutItemsListState = ContentViewState.Default;
				}
				else
				{
					this.WorkoutItemsListState = ContentViewState.Error;
				}

				GALDALINServicesResponse<List<Models.ExerciseVideo>> result = getExerciseVideosTask.Result;
				if (result.Error == null)
				{
					SmartObservableCollection<WorkoutVideoItemViewModel> items = new SmartObservableCollection<WorkoutVideoItemViewModel>();
					// The videos are sorted by title before the cap is applied, so out of 25
					// videos the 10 that come first alphabetically are shown.
					foreach (Models.ExerciseVideo exerciseVideo in result.Result.OrderBy(video => video.Title).Take(NumberOfExercisesToShow))
					{
						var item = new WorkoutVideoItemViewModel(this.Page)
						{
							Title = exerciseVideo.Title,
							ThumbnailURL = exerciseVideo.ThumbnailUrl,
							VideoURL = exerciseVideo.VideoURL,
							Description = exerciseVideo.Description,
							Tags = new List<WorkoutVideoTagViewModel>(),
							Tips = exerciseVideo.Tips,
							TrackingId = exerciseVideo.GaldalinExerciseId
						};

						// Each attribute of the video becomes one tag on the item.
						foreach (Models.ExerciseVideoAttribute attribute in exerciseVideo.Attributes)
						{
							item.Tags.Add(new WorkoutVideoTagViewModel(this.Page, attribute));
						}

						items.Add(item);
					}

					// The list is built separately and then assigned in one step, as a new
					// instance, before its state is switched to Default.
					this.ExerciseLibraryItems = new SmartObservableCollection<WorkoutVideoItemViewModel>(items);
					this.ExerciseLibraryListState = ContentViewState.Default;
				}
				else
				{
					this.ExerciseLibraryListState = ContentViewState.Error;
				}
			}
		}

		/// <summary>
		/// Opens a detail page built from the tapped workout item.
		/// </summary>
		async Task WorkoutSelectedCommandHandler(GALDALINWorkoutViewModel parameter) => await this.TryPushPageAsync(new GALDALINWorkoutPage(parameter));
		async Task OpenOnDemandCommandHandler() => await this.PushPageAsync(new PredefinedWorkoutsCardPage());
		/// <summary>
		/// These three handlers do not push pages themselves. Each passes a link intent of a fixed
		/// type to the deep-link handler.
		/// </summary>
		void OpenLiveWorkoutsCommandHandler() => DeepLinkUtilities.HandleDeepLink(new LinkIntent(LinkIntent.IntentTypes.LiveWorkouts));
		void OpenExerciseCommandHandler() => DeepLinkUtilities.HandleDeepLink(new LinkIntent(LinkIntent.IntentTypes.Exercise));
		void AddActivityCommandHandler() => DeepLinkUtilities.HandleDeepLink(new LinkIntent(LinkIntent.IntentTypes.Activities));
		Task OpenPremiumContentCommandHandler() => Task.CompletedTask;

		async Task ExerciseSelectedCommandHandler(WorkoutVideoItemViewModel viewModel)
		{
			// The pushed page takes the exercise's title as its page title.
			var page = new WorkoutVideoDetailsPage(viewModel)
			{
				Title = viewModel.Title
			};
			await this.PushPageAsync(page);
		}
	}
}
