/*
 * Builds a workout playback page entirely in code. The upper third holds the video, the rest
 * overlay, the timers, a preview of the next exercise and tap controls; the lower part holds the
 * section name, a countdown and a section list showing one section per view. The constructor
 * builds the view tree first, then binds a view model made from a shallow copy of the workout's
 * sections. Bindings set text, the video source and commands. Button visibility and the rest
 * overlay are set by ShowState after every property change, on the main thread.
 */
using System.ComponentModel.DataAnnotations;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

using LORVINOR.Utilities;
using LORVINOR.OSDepend;

namespace LORVINOR.Forms
{
	public partial class PerformWorkoutPage : ContentPageBase
	{
		/// <summary>
		/// Initial value is the literal "empty" rather than null.
		/// </summary>
		public string currentVideoId = "empty";

		// Named views of the page, set in InitializeComponent (the page has no XAML).
		PerformWorkoutPage WorkoutPage;
		AbsoluteLayout TopLayout;
		VideoPlayer videoPlayer;
		BoxView RestOverlay, VideoWhiteOverlay, BackgroundToggleAreaBoxView, ToggleAreaBoxView, BottomToggleAreaBoxView;
		StackLayout RestTextStack;
		ExtendedLabel Timer;
		Label LandscapeTimer, LowerTimerText;
		ExtendedContentView UpcomingView;
		Grid PauseGrid, BottomLayout;
		Image StopButton, PauseButton, PlayButton, SkipButton;
		ScrollableContent WorkoutsList;

		public PerformWorkoutPage(GALDALINWorkoutViewModel workoutViewModel)
		{
			// This must run first, because ShowState reads the button and overlay fields that it
			// assigns.
			InitializeComponent();
			var viewModel = new PerformWorkoutViewModel(this, App.Current, workoutViewModel.GetWorkoutSectionsShallowCopy(), workoutViewModel.Name, workoutViewModel.ID, workoutViewModel.CategoryForTracking);
			BindingContext = viewModel;
			// The controls and the rest text follow the view model's state, which no binding of the view tree reads.
			viewModel.PropertyChanged += (sender, e) => Device.BeginInvokeOnMainThread(() => ShowState(viewModel));
			// Applies the initial state, since no property change has been raised yet.
			ShowState(viewModel);
		}

		void ShowState(PerformWorkoutViewModel viewModel)
		{
			// A hidden view also stops taking taps, so a hidden button never catches input meant
			// for the one sharing its cell.
			void Show(View view, bool shown)
			{
				view.IsVisible = shown;
				view.Opacity = shown ? 1 : 0;
				view.InputTransparent = !shown;
			}

			var state = viewModel.CurrentControlState;
			Show(StopButton, state == PerformWorkoutViewModel.Controls.PlayControls || state == PerformWorkoutViewModel.Controls.PauseControls);
			Show(SkipButton, state == PerformWorkoutViewModel.Controls.PlayControls || state == PerformWorkoutViewModel.Controls.PauseControls);
			// Pause and Play share a cell. Under PlayControls, IsPaused picks one of them; any
			// state other than the two named hides all four buttons.
			Show(PauseButton, state == PerformWorkoutViewModel.Controls.PlayControls && !viewModel.IsPaused);
			Show(PlayButton, state == PerformWorkoutViewModel.Controls.PauseControls || (state == PerformWorkoutViewModel.Controls.PlayControls && viewModel.IsPaused));
			RestOverlay.IsVisible = RestTextStack.IsVisible = viewModel.IsRest;
		}

		/// <summary>
		/// One workout section a view: its exercises, one line each.
		/// </summary>
		object LoadDataTemplate()
		{
			var exercises = new ExtendedStackLayout { Margin = new Thickness(20, 0) };
			// The binding resolves against each section item, because this builds the item
			// template of WorkoutsList.
			exercises.SetBinding(ExtendedStackLayout.ItemsSourceProperty, "Exercises");
			exercises.SetValue(ExtendedStackLayout.ItemTemplateProperty, new DataTemplate(() =>
			{
				var exerciseName = new ExtendedLabel();
				exerciseName.SetBinding(Label.TextProperty, "Name");
				exerciseName.SetBinding(OpacityProperty, "Opacity");
				return exerciseName;
			}));
			return exercises;
		}

		/// <summary>
		/// Builds the view tree in code; later children in TopLayout draw above earlier ones.
		/// </summary>
		private void InitializeComponent()
		{
			object AppResource(string key) => Xamarin.Forms.Application.Current.Resources[key];

			void FillAbsolute(View view)
			{
				AbsoluteLayout.SetLayoutFlags(view, AbsoluteLayoutFlags.All);
				AbsoluteLayout.SetLayoutBounds(view, new Rectangle(0, 0, 1, 1));
			}

			TapGestureRecognizer TapCommand(string commandPath)
			{
				var tap = new TapGestureRecognizer();
				tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
				return tap;
			}

			Image ControlButton(int column, string imageName, string automationId, string commandPath)
			{
				var button = new Image
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Aspect = Aspect.AspectFit,
					Source = (ImageSource)((IMarkupExtension)new ImageResourceExtension { Source = imageName }).ProvideValue(null),
					Opacity = 0,
					IsVisible = false,
					InputTransparent = true,
					AutomationId = automationId
				};
				Grid.SetRow(button, 1);
				Grid.SetColumn(button, column);
				button.GestureRecognizers.Add(TapCommand(commandPath));
				return button;
			}

			var hintTextColor = Color.FromRgb(170, 170, 170);
			var bodyBoldFont = "Global-Fonts-FontName-BodyBold";

			WorkoutPage = this;
			SetBinding(TitleProperty, "Title");
			SetValue(ContentPageBase.HidesNavigationBarProperty, true);
			SetBinding(ContentPageBase.AppearingCommandProperty, "AppearingCommand");
			AutomationId = "PerformWorkoutGifPage";
			Resources.Add("InverseBoolConverter", new InverseBoolConverter());
			Resources.Add("VideoPlayerStatusConverter", new VideoPlayerStatusConverter());
			Resources.Add("Local-Colors-HintText", hintTextColor);

			var rootLayout = new AbsoluteLayout
			{
				Margin = new Thickness(0, 0, 0, 0),
				Padding = new Thickness(0)
			};

			// Upper third: video, overlays and playback controls
			TopLayout = new AbsoluteLayout
			{
				Margin = new Thickness(0, 0, 0, 0),
				Padding = new Thickness(0)
			};
			AbsoluteLayout.SetLayoutFlags(TopLayout, AbsoluteLayoutFlags.All);
			AbsoluteLayout.SetLayoutBounds(TopLayout, new Rectangle(0, 0, 1, 0.33));

			videoPlayer = new VideoPlayer
			{
				BackgroundColor = hintTextColor,
				LoopVideo = true,
				AutomationId = "VideoPlayer"
			};
			Grid.SetRow(videoPlayer, 0);
			videoPlayer.SetValue(VideoPlayer.AutoPlayProperty, false);
			videoPlayer.SetValue(VideoPlayer.AreTransportControlsEnabledProperty, false);
			videoPlayer.SetBinding(VideoPlayer.PlayWorkoutProperty, new Binding("WorkoutStatus", BindingMode.OneWay));
			videoPlayer.SetBinding(VideoPlayer.SourceProperty, "CurrentExerciseURL");
			FillAbsolute(videoPlayer);
			TopLayout.Children.Add(videoPlayer);

			var loadingFrame = new LoadingFrame
			{
				BackgroundColor = Color.White,
				Padding = new Thickness(0),
				HasShadow = false,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				CornerRadius = 0f
			};
			Grid.SetRow(loadingFrame, 0);
			loadingFrame.SetBinding(HeightRequestProperty, new Binding("HeightRequest", source: videoPlayer));
			loadingFrame.SetBinding(WidthRequestProperty, new Binding("WidthRequest", source: videoPlayer));
			loadingFrame.SetBinding(LoadingFrame.ShowLoadingProperty,
				new Binding("Status", converter: (IValueConverter)Resources["VideoPlayerStatusConverter"], source: videoPlayer));
			FillAbsolute(loadingFrame);
			TopLayout.Children.Add(loadingFrame);

			RestOverlay = new BoxView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.White,
				Opacity = 0.9
			};
			Grid.SetRow(RestOverlay, 0);
			FillAbsolute(RestOverlay);
			TopLayout.Children.Add(RestOverlay);

			RestTextStack = new StackLayout
			{
				Padding = new Thickness(10),
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			Grid.SetColumn(RestTextStack, 0);
			FillAbsolute(RestTextStack);

			var getReadyLabel = new ExtendedLabel
			{
				Text = "Get ready!",
				FontFamily = (string)AppResource(bodyBoldFont),
				FontAttributes = FontAttributes.Bold,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				FontSize = 22,
				AutomationId = "GetReadyText"
			};
			RestTextStack.Children.Add(getReadyLabel);

			Timer = new ExtendedLabel
			{
				FontFamily = (string)AppResource(bodyBoldFont),
				FontAttributes = FontAttributes.Bold,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.EndAndExpand,
				FontSize = 60,
				AutomationId = "GoText"
			};
			Timer.SetBinding(Label.TextProperty, "TopTimerText");
			((Label)Timer).TextColor = (Color)AppResource("Global-Colors-PFPurpleLight");
			RestTextStack.Children.Add(Timer);
			TopLayout.Children.Add(RestTextStack);

			LandscapeTimer = new Label
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.End,
				Margin = new Thickness(10, 15, 10, 10),
				FontFamily = (string)AppResource(bodyBoldFont),
				TextColor = (Color)AppResource("Global-Colors-TextDark-Secondary"),
				FontSize = 52,
				TabIndex = 1,
				AutomationId = "LandscapeTimer"
			};
			LandscapeTimer.SetBinding(Label.TextProperty, "TimerText");
			Grid.SetRow(LandscapeTimer, 0);
			FillAbsolute(LandscapeTimer);
			TopLayout.Children.Add(LandscapeTimer);

			// Next exercise preview
			UpcomingView = new ExtendedContentView
			{
				VerticalOptions = LayoutOptions.End,
				HorizontalOptions = LayoutOptions.End,
				Margin = new Thickness(0),
				Padding = new Thickness(20, 10, 10, 10)
			};
			Grid.SetRow(UpcomingView, 1);
			FillAbsolute(UpcomingView);

			var upcomingGrid = new Grid { HorizontalOptions = LayoutOptions.End };
			Grid.SetRow(upcomingGrid, 1);
			upcomingGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10) });
			upcomingGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
			upcomingGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
			upcomingGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5) });
			upcomingGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10) });
			upcomingGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			upcomingGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });

			var upcomingBackground = new GradientBox();
			upcomingBackground.SetValue(GradientBox.StartColorProperty, Color.White);
			upcomingBackground.SetValue(GradientBox.EndColorProperty, Color.White);
			upcomingBackground.SetValue(GradientBox.BlurRadiusProperty, 5d);
			Grid.SetColumnSpan(upcomingBackground, 4);
			Grid.SetRowSpan(upcomingBackground, 3);
			upcomingGrid.Children.Add(upcomingBackground);

			var nextExerciseLabel = new ExtendedLabel { Text = "Next exercise" };
			((Label)nextExerciseLabel).TextColor = (Color)AppResource("Global-Colors-PFPurpleLight");
			Grid.SetRow(nextExerciseLabel, 1);
			Grid.SetColumn(nextExerciseLabel, 1);
			((NavigableElement)nextExerciseLabel).Style = (Style)AppResource("Global-Styles-Label-H4");
			nextExerciseLabel.HorizontalOptions = LayoutOptions.End;
			nextExerciseLabel.VerticalOptions = LayoutOptions.Center;
			nextExerciseLabel.HorizontalTextAlignment = TextAlignment.End;
			nextExerciseLabel.Effects.Add(new ShadowEffect());
			upcomingGrid.Children.Add(nextExerciseLabel);

			var thumbnailImage = new FFImageLoading.Forms.CachedImage
			{
				BackgroundColor = Color.White,
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 80,
				Aspect = Aspect.AspectFit,
				ErrorPlaceholder = ImageSource.FromFile("missing_photo_icon.png"),
				LoadingPlaceholder = ImageSource.FromFile("missing_photo_icon.png")
			};
			Grid.SetRow(thumbnailImage, 1);
			Grid.SetColumn(thumbnailImage, 2);
			thumbnailImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, "ThumbnailURL");
			upcomingGrid.Children.Add(thumbnailImage);

			UpcomingView.Content = upcomingGrid;
			TopLayout.Children.Add(UpcomingView);

			VideoWhiteOverlay = new BoxView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.White,
				Opacity = 0.8
			};
			FillAbsolute(VideoWhiteOverlay);
			TopLayout.Children.Add(VideoWhiteOverlay);

			BackgroundToggleAreaBoxView = new BoxView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Color = Color.Transparent
			};
			FillAbsolute(BackgroundToggleAreaBoxView);
			BackgroundToggleAreaBoxView.GestureRecognizers.Add(TapCommand("TogglePauseCommand"));
			TopLayout.Children.Add(BackgroundToggleAreaBoxView);

			PauseGrid = new Grid();
			Grid.SetRow(PauseGrid, 0);
			Grid.SetColumn(PauseGrid, 0);
			FillAbsolute(PauseGrid);
			PauseGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
			PauseGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
			PauseGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
			PauseGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) });
			PauseGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
			PauseGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
			PauseGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
			PauseGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			PauseGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
			PauseGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

			ToggleAreaBoxView = new BoxView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Color = Color.Transparent
			};
			Grid.SetRow(ToggleAreaBoxView, 0);
			Grid.SetColumnSpan(ToggleAreaBoxView, 7);
			Grid.SetRowSpan(ToggleAreaBoxView, 3);
			ToggleAreaBoxView.GestureRecognizers.Add(TapCommand("TogglePauseCommand"));
			PauseGrid.Children.Add(ToggleAreaBoxView);

			StopButton = ControlButton(1, "stop-button.png", "PlayerStopButton", "QuitWorkoutCommand");
			PauseGrid.Children.Add(StopButton);

			PauseButton = ControlButton(3, "circularPauseButton.png", "PlayerPauseButton", "PauseCommand");
			PauseGrid.Children.Add(PauseButton);

			PlayButton = ControlButton(3, "circularPlayButton.png", "PlayerPlayButton", "PlayCommand");
			PauseGrid.Children.Add(PlayButton);

			SkipButton = ControlButton(5, "skip-button.png", "PlayerNextButton", "SkipCommand");
			PauseGrid.Children.Add(SkipButton);

			TopLayout.Children.Add(PauseGrid);
			rootLayout.Children.Add(TopLayout);

			// Lower part: section name, countdown and section list
			BottomLayout = new Grid
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				RowSpacing = 0
			};
			AbsoluteLayout.SetLayoutFlags(BottomLayout, AbsoluteLayoutFlags.All);
			AbsoluteLayout.SetLayoutBounds(BottomLayout, new Rectangle(0, 1, 1, 0.67));
			BottomLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			BottomLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			BottomLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			BottomLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			BottomLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

			BottomToggleAreaBoxView = new BoxView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Color = Color.Transparent
			};
			Grid.SetRowSpan(BottomToggleAreaBoxView, 2);
			Grid.SetColumnSpan(BottomToggleAreaBoxView, 3);
			BottomToggleAreaBoxView.GestureRecognizers.Add(TapCommand("TogglePauseCommand"));
			BottomLayout.Children.Add(BottomToggleAreaBoxView);

			var sectionNameLabel = new ExtendedLabel
			{
				FontFamily = (string)AppResource(bodyBoldFont),
				FontSize = 18,
				FontAttributes = FontAttributes.Bold,
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness(20, 5),
				InputTransparent = true,
				AutomationId = "SectionName"
			};
			sectionNameLabel.SetBinding(Label.TextProperty, "CurrentWorkoutSection.Name");
			Grid.SetColumn(sectionNameLabel, 0);
			sectionNameLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
			((Label)sectionNameLabel).TextColor = (Color)AppResource("Global-Colors-PFPurpleLight");
			BottomLayout.Children.Add(sectionNameLabel);

			LowerTimerText = new Label
			{
				Margin = new Thickness(0, 5, 0, 0),
				FontFamily = (string)AppResource(bodyBoldFont),
				TextColor = (Color)AppResource("Global-Colors-PFPurple"),
				Opacity = 0.5,
				HorizontalOptions = LayoutOptions.Center,
				FontSize = 52,
				InputTransparent = true,
				AutomationId = "CountdownTimer"
			};
			LowerTimerText.SetBinding(Label.TextProperty, "TimerText");
			Grid.SetColumn(LowerTimerText, 1);
			BottomLayout.Children.Add(LowerTimerText);

			WorkoutsList = new ScrollableContent
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(0),
				InputTransparent = true
			};
			WorkoutsList.SetValue(ScrollableContent.ElementsPerViewProperty, 1);
			WorkoutsList.SetBinding(ScrollableContent.ItemsSourceProperty, "WorkoutSections");
			Grid.SetRow(WorkoutsList, 1);
			Grid.SetColumnSpan(WorkoutsList, 3);
			WorkoutsList.SetValue(ScrollableContent.ItemTemplateProperty, new DataTemplate(LoadDataTemplate));
			BottomLayout.Children.Add(WorkoutsList);

			rootLayout.Children.Add(BottomLayout);
			Content = rootLayout;
		}
	}
}
