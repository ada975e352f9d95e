/*
 * Builds the exercise rows of the informational workout page in code rather than XAML.
 * CreateExerciseCell creates one DataTemplate on first use and then asks it for a new view on each
 * call, so all rows share one factory but each gets its own controls. Each row binds its
 * thumbnail, name and duration to its BindingContext, and a tap passes that context to a command
 * found on a named page element.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using System.Diagnostics.CodeAnalysis;

namespace LORVINOR.Forms
{
    [SuppressMessage("ReSharper", "RedundantNameQualifier")]
    public partial class InformationalWorkoutPage : ContentPageBase
    {
        /// <summary>
        /// Stays null until the first CreateExerciseCell call and is then reused for every later
        /// row.
        /// </summary>
        private DataTemplate ExampleDataTemplate;

        /// <summary>
        /// One exercise row, built from ExampleDataTemplate (made on first use).
        /// </summary>
        private View CreateExerciseCell()
        {
            if (ExampleDataTemplate == null)
                CreateExampleDataTemplate();
            // CreateContent runs the template's factory lambda again, so each call returns a
            // separate control tree.
            return (View)ExampleDataTemplate.CreateContent();
        }

        private void CreateExampleDataTemplate()
        {
            // The lambda runs once per row, so the FindByName lookup below happens when each row
            // is created.
            this.ExampleDataTemplate = new DataTemplate(() =>
            {
                var tapGesture = new TapGestureRecognizer();
                // Inside the template the row's BindingContext is the exercise, so the command is
                // reached through the BindingContext of the element named
                // GALDALINPredefinedWorkoutPage.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ExerciseSelectedCommand", source: this.FindByName<Element>("GALDALINPredefinedWorkoutPage")));
                // The "." path binds the whole BindingContext, so the command receives the
                // exercise object itself.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                // The thumbnail is an 80 by 80 box that is downsampled to 80 in height and cropped
                // by AspectFill. The same placeholder image is shown while loading and on error.
                var thumbnailImage = new FFImageLoading.Forms.CachedImage
                {
                    BackgroundColor = Color.White,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 80,
                    DownsampleToViewSize = true,
                    DownsampleHeight = 80,
                    HeightRequest = 80,
                    Aspect = Aspect.AspectFill,
                    ErrorPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("missing_photo_icon.png"),
                    LoadingPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("missing_photo_icon.png"),
                    AutomationId = "WorkoutFlowStepImage"
                };
                thumbnailImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, "ThumbnailURL");

                var thumbnailView = new ExtendedContentView
                {
                    Padding = new Thickness(0),
                    IsClippedToBounds = true,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 0, 0, 0),
                    Content = thumbnailImage
                };
                // A corner radius of zero, set through the attached property, keeps the thumbnail
                // frame square.
                thumbnailView.SetValue(ViewStyles.CornerRadiusProperty, 0d);

                // Word wrap lets long names run onto more lines within the 205-wide text column.
                var nameLabel = new ExtendedLabel
                {
                    FontFamily = (string)Application.Current.Resources["Global-Fonts-FontName-BodyBold"],
                    HorizontalOptions = LayoutOptions.Start,
                    TextCase = ExtendedLabel.Casing.None,
                    LineBreakMode = LineBreakMode.WordWrap,
                    AutomationId = "WorkoutFlowStepName",
                };
                nameLabel.SetBinding(Label.TextProperty, "Name");

                var durationLabel = new ExtendedLabel
                {
                    FontFamily = (string)Application.Current.Resources["Global-Fonts-FontName-Body"],
                    HorizontalOptions = LayoutOptions.Start,
                    AutomationId = "WorkoutFlowStepDuration",
                };
                // Duration is bound with no converter or format string.
                durationLabel.SetBinding(Label.TextProperty, "Duration");

                // The tap recognizer sits on the outer row, so a tap on the image or on either
                // label fires the command.
                var cell = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    GestureRecognizers = { tapGesture },
                    Children =
                    {
                        thumbnailView,
                        new StackLayout
                        {
                            VerticalOptions = LayoutOptions.Center,
                            WidthRequest = 205,
                            Margin = new Thickness(0, 0, 0, 5),
                            Children =
                            {
                                nameLabel,
                                durationLabel
                            }
                        }
                    }
                };
                // CreateExerciseCell casts this result to View, so the root element must remain a
                // View.
                return cell;
            });
        }
    }
}
