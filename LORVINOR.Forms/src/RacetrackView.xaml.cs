/*
 * Keeps ExerciseStack scrolled to the current exercise. The view listens for PropertyChanged on
 * its ViewModelBase binding context and moves that subscription whenever the context changes. When
 * a GALDALINWorkoutCircuitViewModel reports an ExerciseIndex change, the view scrolls to that
 * exercise with animation on the main thread.
 */
using System.ComponentModel;
using System.Linq;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RacetrackView : Xamarin.Forms.ContentView
    {
        /// <summary>
        /// remove event listeners when they're no longer needed for binding context changed
        /// </summary>
        ViewModelBase lastBindingContext;

        public RacetrackView()
        {
            InitializeComponent();

            // Subscribes here too, because a binding context may already be in place before
            // OnBindingContextChanged ever runs.
            var bc = this.BindingContextTyped<ViewModelBase>();
            if (bc != null)
            {
                bc.PropertyChanged += Handle_PropertyChanged;
                lastBindingContext = bc;
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (lastBindingContext != null)
            {
                // Unhooking the previous context first stops an old view model from still driving
                // scrolling.
                lastBindingContext.PropertyChanged -= Handle_PropertyChanged;
            }

            var bc = this.BindingContextTyped<ViewModelBase>();
            if (bc != null)
            {
                bc.PropertyChanged += Handle_PropertyChanged;
                lastBindingContext = bc;
            }
        }

        void Handle_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(GALDALINWorkoutCircuitViewModel.ExerciseIndex) && sender is GALDALINWorkoutCircuitViewModel)
            {
                // Scrolling is a UI change, so it is queued onto the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The index is read when the queued action runs, not when the event fired.
                    var index = (sender as GALDALINWorkoutCircuitViewModel).ExerciseIndex;
                    // An empty Exercises list skips scrolling.
                    if ((sender as GALDALINWorkoutCircuitViewModel).Exercises.Any())
                    {
                        ExerciseStack.ScrollTo((sender as GALDALINWorkoutCircuitViewModel).Exercises[index], true);
                    }
                });
            }
        }
    }
}
