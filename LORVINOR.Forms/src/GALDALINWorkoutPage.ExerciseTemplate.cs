/*
 * Builds the item template for the workout's exercise list: each item becomes a horizontal row
 * with an 80-pixel thumbnail and a stack holding the exercise name and duration. Tapping a row
 * sends that item to a command on the page's own binding context.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace LORVINOR.Forms
{
	public partial class GALDALINWorkoutPage : ContentPageBase
	{
		private DataTemplate CreateExerciseTemplate()
		{
			// The factory runs once for each row the list creates, so every row gets its own
			// views, gesture and bindings, and the font resources below are read again for each
			// row.
			return new DataTemplate(() =>
			{
				var row = new StackLayout
				{
					Orientation = StackOrientation.Horizontal
				};

				var tapGesture = new TapGestureRecognizer();
				// Setting the source to the page resolves the command on the page's view model; a
				// plain path would look for it on the exercise item.
				tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ExerciseSelectedCommand", source: this));
				// The path "." passes the row's own bound item as the command argument.
				tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
				row.GestureRecognizers.Add(tapGesture);

				var imageFrame = new ExtendedContentView
				{
					Padding = new Thickness(0),
					IsClippedToBounds = true,
					VerticalOptions = LayoutOptions.Center,
					Margin = new Thickness(0, 0, 0, 0)
				};
				imageFrame.SetValue(ViewStyles.CornerRadiusProperty, 0d);

				var thumbnail = new CachedImage
				{
					BackgroundColor = Color.White,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					WidthRequest = 80,
					DownsampleToViewSize = true,
					DownsampleHeight = 80,
					HeightRequest = 80,
					Aspect = Aspect.AspectFill,
					ErrorPlaceholder = ImageSource.FromFile("missing_photo_icon.png"),
					LoadingPlaceholder = ImageSource.FromFile("missing_photo_icon.png"),
					AutomationId = "WorkoutFlowStepImage"
				};
				thumbnail.SetBinding(CachedImage.SourceProperty, new Binding("ThumbnailURL"));
				imageFrame.Content = thumbnail;
				row.Children.Add(imageFrame);

				var textStack = new StackLayout
				{
					VerticalOptions = LayoutOptions.Center,
					WidthRequest = 205,
					Margin = new Thickness(0, 0, 0, 5)
				};

				var nameLabel = new ExtendedLabel
				{
					FontFamily = (string)Application.Current.Resources["Global-Fonts-FontName-BodyBold"],
					HorizontalOptions = LayoutOptions.Start,
					LineBreakMode = LineBreakMode.WordWrap,
					AutomationId = "WorkoutFlowStepName"
				};
				nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
				nameLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
				textStack.Children.Add(nameLabel);

				var durationLabel = new ExtendedLabel
				{
					FontFamily = (string)Application.Current.Resources["Global-Fonts-FontName-Body"],
					HorizontalOptions = LayoutOptions.Start,
					AutomationId = "WorkoutFlowStepDuration"
				};
				durationLabel.SetBinding(Label.TextProperty, new Binding("Duration"));
				textStack.Children.Add(durationLabel);

				row.Children.Add(textStack);
				return row;
			});
		}
	}
}
