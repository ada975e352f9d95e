using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Implementation of WorkoutCategoryViewModel
    /// </summary>
    public class WorkoutCategoryViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds the workouts
        /// </summary>
        private SmartObservableCollection<GALDALINWorkoutViewModel> workouts;

        /// <summary>
        /// Holds the workout name
        /// </summary>
        private string name = string.Empty;

        #region Constructor
        /// <summary>
        /// Default Constructor of WorkoutCategoryViewModel
        /// </summary>
        public WorkoutCategoryViewModel(ContentPageBase pageBase) : base(pageBase)
        {
        }

        public WorkoutCategoryViewModel(ContentPageBase pageBase, SmartObservableCollection<GALDALINWorkoutViewModel> galdalinWorkouts) : base(pageBase)
        {
            // Assigned through the property rather than the field, so whatever SetProperty does
            // applies here as it does to later assignments.
            this.Workouts = galdalinWorkouts;
        }
        #endregion

        #region Bindable Properties

        /// <summary>
        /// Gets or sets the Workouts
        /// </summary>
        public SmartObservableCollection<GALDALINWorkoutViewModel> Workouts
        {
            get
            {
                return workouts;
            }
            set
            {
                // The collection is stored by reference. Adding or removing workouts never passes
                // through this setter; only replacing the whole collection does.
                SetProperty(ref workouts, value);
            }
        }

        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        public string Name
        {
            get
            {
                // Reads string.Empty, not null, until Name is first set.
                return name;
            }
            set
            {
                SetProperty(ref name, value);
            }
        }
        #endregion
    }
}
