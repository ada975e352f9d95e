/*
 * Builds the content of a tutorial carousel. For each resource ID, the view model loads an image
 * from "{id}.png" and localized text from "{id}_Title" and "{id}_Body". Each result becomes a step
 * view model in an observable collection that the carousel can bind to. The page indicator shows
 * only when there is more than one step. The card margin follows LayoutScalingFactor, and
 * dismissing the tutorial hides the global overlay.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TutorialStepView : ContentView
    {
        public TutorialStepView()
        {
            InitializeComponent(); 
        }
    }

    public class TutorialStepViewModel : ViewModelBase
    {
        private string body;

        /// <summary>
        /// The equality check skips the change notification when the same image is assigned again.
        /// </summary>
        public ImageSource Image { get { return image; } private set { if (Equals(image, value)) { return; } image = value; OnPropertyChanged(); } }
        private ImageSource image;

        /// <summary>
        /// The comparison is ordinal, so a body that differs only in letter case still raises a
        /// change.
        /// </summary>
        public string Body { get { return body; } private set { if (String.Equals(body, value, StringComparison.Ordinal)) { return; } body = value; OnPropertyChanged(); } }

        public TutorialStepViewModel(ContentPageBase page, string title, string body, ImageSource image) : base(page)
        {
            Title = title;
            Body = body;
            Image = image;
        }
    }

    public class TutorialViewModel : ViewModelBase
    {
        public SmartObservableCollection<TutorialStepViewModel> Steps { get; private set; }

        public int HeightRequired { get; private set; }
        
        public int CarouselPosition { get => carouselPosition; set { SetProperty(ref carouselPosition, value); } }
        private int carouselPosition;

        public bool ShowPageIndicator { get => showPageIndicator; set { SetProperty(ref showPageIndicator, value); } }
        private bool showPageIndicator;

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(LayoutScalingFactor))
            {
                OnPropertyChanged(nameof(CardMargin)); // This property fires based off of LayoutScalingFactor so that bindings to it update as the factor changes
            }
        }

        /// <summary>
        /// For example, a factor of 1.5 gives 60 units of left and right margin and none above or
        /// below.
        /// </summary>
        public Thickness CardMargin => new Thickness(40 * LayoutScalingFactor, 0); // Depends on LayoutScalingFactor, updates in response to that property changing

        public int CarouselPageCount => Steps.Count;

        /// <summary>
        /// Each read of this property creates a new command instance.
        /// </summary>
        public ICommand DismissCommand => new ExtendedCommand(DismissHandler, this, "TutorialViewModel.Dismiss", false, true, true, null);

        public TutorialViewModel(ContentPageBase page, List<string> resourceIDs) : base(page)
        {
            // This is a fixed height, and no shown code changes it.
            HeightRequired = 450;

            // Build list of steps from static set
            Steps = new SmartObservableCollection<TutorialStepViewModel>();
            foreach (var resID in resourceIDs)
            {
                var image = ImageResourceExtension.GetImageNamed($"{resID}.png");
                var title = TranslateExtension.GetStringNamed($"{resID}_Title");
                var body = TranslateExtension.GetStringNamed($"{resID}_Body");

                Steps.Add(new TutorialStepViewModel(page, title, body, image));
            }

            // For example, one resource ID gives one step, so the indicator stays hidden, and an
            // empty list gives zero steps, which also hides it.
            if (Steps.Count > 1)
            {
                ShowPageIndicator = true;
            }
            else
            {
                ShowPageIndicator = false;
            }
        }

        void DismissHandler()
        {
            // Dismissing only hides the overlay; the steps and carousel position are left as they
            // are.
            Dependencies.NativeUIService.HideGlobalOverlay();
        }
    }
}
