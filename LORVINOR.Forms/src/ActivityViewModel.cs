/*
 * Backs a page that logs a new sport activity or shows, edits and deletes an already tracked one.
 * The two public constructors both run the private one first, which loads the user's weight and
 * adds the duration and calorie validation rules. Then each fills the bindable state from a
 * TrackedActivity or a Sport. Changing the duration text or the selected intensity recomputes an
 * estimated calorie hint from weight, MET value and hours. SaveActivity and DeleteActivity
 * validate, call the IPFX service and pop the page on success. While they run, State is ReadOnly,
 * which turns off EditEnabled.
 */
using Acr.UserDialogs;
using FFImageLoading.Svg.Forms;
using LORVINOR.Core;
using LORVINOR.DTO;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using LORVINOR.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using LORVINOR.OSDepend;

namespace LORVINOR.Forms
{
    public class ActivityViewModel : ViewModelBase
    {
        private readonly IPFX _galdalinServices;
        private readonly IAppConfiguration _appConfiguration;
        private readonly IActivityResourceService _activityResourceService;

        /// <summary>
        /// Last calorie estimate from CalculateCalories. It is shown through CaloriesHintText,
        /// compared with stored calories against ActivityCaloriesEditRange, and passed to the
        /// external export after a create.
        /// </summary>
        private int _caloriesHint;
        private IUserManager _userManager;
        /// <summary>
        /// Combined with State in EditEnabled, so either one can turn editing off.
        /// </summary>
        private bool _suspendEdits;
        /// <summary>
        /// Starts in Edit. SaveActivity and DeleteActivity switch it to ReadOnly while their async
        /// work runs and set it back on each return path.
        /// </summary>
        private DataState _state = DataState.Edit;
        private ReturnType _returnType;
        private PredefinedRoutine _routine;
        private Sport _sport;
        /// <summary>
        /// Set only by the sport constructor; QuickAddActivity invokes it with the parsed minutes
        /// and the sport name when it is not null.
        /// </summary>
        private readonly Action<int, string> _activitySaveCallback;
        /// <summary>
        /// Holds the sport ID or the routine workout ID chosen in the constructors.
        /// </summary>
        private string _id;
        private TrackedActivity _activity;
        private bool _activityExists;
        private DateTime _date;
        private TimeSpan _time;
        private string _activityType;
        private string _notes;
        private string _actionText;
        /// <summary>
        /// Tutorial key passed in the TutorialAttribute after a new activity is created.
        /// </summary>
        private readonly string _tutorialId = "Tutorial_ActivityTracked";

        private bool _editable;
        private bool _removable;

        /// <summary>
        /// Display strings for the sport's intensity levels, kept in the same order as
        /// _sport.IntensityLevels. CurrentIntensityLevel and SaveActivity map a picked string back
        /// to a level by its index here.
        /// </summary>
        private ObservableCollection<string> _intensities;
        private string _intensitySelected;
        private bool _intensityVisible = false;

        /// <summary>
        /// Duration text may carry a unit suffix. Only its leading digits are read for the calorie
        /// estimate, and the private constructor hooks recalculation onto its value changes.
        /// </summary>
        private ValidatableObject<string> _validatableDuration = new ValidatableObject<string>();
        private ValidatableObject<string> _validatableCalories = new ValidatableObject<string>();
        private ImageSource _activityIcon;

        /// <summary>
        /// Icon for each wearable source. SourceImage reads it with the indexer using
        /// Activity.SourceApp, or None when there is no activity, so the source must be one of
        /// these keys.
        /// </summary>
        private static readonly Dictionary<WearableKey, ImageSource> externalAactivityImages = new Dictionary<WearableKey, ImageSource>
        {
            { WearableKey.None, SvgImageSource.FromResource("LORVINOR.Forms.Resources.SvgImages.oops.svg", null, 0, 0, true, null) },
            { WearableKey.AppleHealth, SvgImageSource.FromResource("LORVINOR.Forms.Resources.SvgImages.logo_apple_health.svg", null, 0, 0, true, null) },
            { WearableKey.Fitbit, SvgImageSource.FromResource("LORVINOR.Forms.Resources.SvgImages.logo_fitbit.svg", null, 0, 0, true, null) }
        };

        /// <summary>
        /// Read once from the user manager in the private constructor and used as the weight factor
        /// in CalculateCalories.
        /// </summary>
        private double _weightInKilosForCalories;

        /// <summary>
        /// Both maxima are read from configuration on each access. The validation rules capture
        /// their values once, at construction.
        /// </summary>
        private double DurationMaxValue => _appConfiguration.Get(x => x.Settings.TrackActivityMaxDurationInMinutes);
        private double CalorieMaxValue => _appConfiguration.Get(x => x.Settings.TrackActivityMaxCalories);

        private enum DataState
        {
            ReadOnly,
            Edit
        }

        #region Constructors
        /// <summary>
        /// Loads an existing tracked activity for viewing. When ActivityExists is true the page
        /// opens read-only, and MakeEditable is needed before fields can change.
        /// </summary>
        public ActivityViewModel(ContentPageBase page, IUserManager userManager, IPFX galdalinServices, IAppConfiguration appConfiguration, IActivityResourceService activityResourceService, bool activityExists, TrackedActivity activity)
            : this(userManager, galdalinServices, appConfiguration, activityResourceService, page)
        {
            ActivityExists = activityExists;
            // Editable can only be true for an activity that does not exist yet and whose own
            // flags allow editing or removal.
            Editable = !ActivityExists && (activity.Editable || activity.Removable);
            Activity = activity;
            Date = activity.Date.Date;
            Time = activity.Date.TimeOfDay;
            ValidatableDuration.Value = $"{activity.Duration.GetTotalMinutesRounded()}{Strings.ActivityLog_MinutesShortWord}";
            if (activity.Type == ActivityModelExtension.ActivityTypes.Sport)
            {
                // An empty list is created even for one-level sports, so the later IndexOf and Any
                // calls in CurrentIntensityLevel and SaveActivity have a list to work on.
                Intensities = new ObservableCollection<string>();
                if (activity.Sport != null)
                {
                    _sport = activity.Sport;
                    _id = _sport.SportID;
                    ActivityType = _sport.Name;
                    ActivityIcon = _activityResourceService.GetActivityIcon(_sport.Name);

                    // The picker and its strings are only filled when there is a real choice
                    // between more than one level.
                    if (activity.Sport.IntensityLevels.Count > 1)
                    {
                        foreach (var level in activity.Sport.IntensityLevels)
                        {
                            Intensities.Add(GetIntensityString(level));
                        }

                        // The unit comes from the first level and defaults to MET if there is
                        // none. It formats a stored name that no longer matches any level.
                        ActivityModelExtension.IntensityUnits? unit = activity.Sport.IntensityLevels.FirstOrDefault()
                            ?.Unit ?? ActivityModelExtension.IntensityUnits.MET;

                        IntensityLevel intensityLevel = null;
                        string activityIntensityString = null;

                        // 2nd case scenario accounts for when an already selected sport has its intensity levels modified (case in point: TransitOnBoard XFA1.1.1)
                        intensityLevel =
                            activity.Sport.IntensityLevels.FirstOrDefault(p => p.Name == activity.IntensityLevel);

                        // A stored level name that still exists is formatted the same way as the
                        // list entries, so the lookup below finds it. Otherwise the raw name is
                        // formatted with the first level's unit.
                        if (intensityLevel != null)
                        {
                            activityIntensityString = GetIntensityString(intensityLevel);
                        }
                        else
                        {
                            activityIntensityString = GetIntensityString(activity.IntensityLevel, unit);
                        }

                        // Writes the backing field, not the property, so no change notification or
                        // recalculation fires here; CalculateCalories runs further down. If
                        // nothing matches, the selection stays null.
                        _intensitySelected = Intensities.FirstOrDefault(p => p.Equals(activityIntensityString));

                        IntensityVisible = true;
                    }
                    else
                    {
                        IntensityVisible = false;
                    }
                }
                else
                {
                    // Without a sport, the activity's own name is shown. An icon is looked up only
                    // for the one named case.
                    ActivityType = activity.Name;
                    if (activity.Name.ToLower() == "apple health other")
                    {
                        ActivityIcon = _activityResourceService.GetActivityIcon(ActivityType.ToLower());
                    }
                }

                // The hint must be computed before the stored calories are compared with it.
                CalculateCalories();
                if (activity.CaloriesBurned != null)
                {
                    // Stored calories are shown only when they differ from the estimate by more
                    // than the configured range. For example, with a hint of 300 and a range of
                    // 50, a stored 320 leaves the field empty so the hint stands, while a stored
                    // 400 fills it.
                    if (Math.Abs(activity.CaloriesBurned.Value - _caloriesHint) >
                        _appConfiguration.Get(x => x.Settings.ActivityCaloriesEditRange))
                    {
                        ValidatableCalories.Value = $"{activity.CaloriesBurned.Value}{Strings.ActivityLog_CaloriesShortWord}";
                    }
                }
            }
            else if (activity.Type == ActivityModelExtension.ActivityTypes.Routine)
            {
                // Routines have no intensity, and their stored calories are shown whenever
                // present, with no range check.
                _routine = activity.Routine;
                _id = _routine?.GaldalinWorkoutId;
                ActivityType = _routine?.Name ?? activity?.Name;
                if (activity.CaloriesBurned != null)
                {
                    ValidatableCalories.Value = $"{activity.CaloriesBurned.Value}{Strings.ActivityLog_CaloriesShortWord}";
                }
            }

            Notes = activity.Notes;
        }

        /// <summary>
        /// Starts a new, editable entry for the given sport, dated now.
        /// </summary>
        public ActivityViewModel(ContentPageBase page, IUserManager userManager, IPFX galdalinServices, IAppConfiguration appConfiguration, IActivityResourceService activityResourceService, Sport sport, Action<int, string> activitySaveCallback = null)
            : this(userManager, galdalinServices, appConfiguration, activityResourceService, page)
        {
            _sport = sport;
            _activitySaveCallback = activitySaveCallback;
            ActivityExists = false;
            Editable = !ActivityExists;
            _id = sport.SportID;
            Date = DateTime.Now.Date;
            Time = DateTime.Now.TimeOfDay;
            ActivityType = sport.Name;

            Intensities = new ObservableCollection<string>();
            // All levels are added, even a single one, so the list indexes always line up with
            // sport.IntensityLevels.
            foreach (var level in sport.IntensityLevels)
            {
                Intensities.Add(GetIntensityString(level));
            }

            // With more than one level, the picker shows and the first level is preselected
            // without running the setter.
            if (sport.IntensityLevels.Count > 1)
            {
                IntensityVisible = true;
                _intensitySelected = Intensities.FirstOrDefault();
            }

            ActivityIcon = _activityResourceService.GetActivityIcon(sport.Name);
        }

        /// <summary>
        /// Shared setup that runs before either public constructor body: services, weight, change
        /// hook and validation rules.
        /// </summary>
        private ActivityViewModel(IUserManager userManager, IPFX galdalinServices, IAppConfiguration appConfiguration, IActivityResourceService activityResourceService, ContentPageBase page) : base(page)
        {
            _userManager = userManager;
            _galdalinServices = galdalinServices;
            _appConfiguration = appConfiguration;
            _activityResourceService = activityResourceService;
            _weightInKilosForCalories = _userManager.WeightInKilosForCalories();
            // Each duration change recomputes the hint and tells the view to refresh its text.
            _validatableDuration.ActionOnValueChange = x =>
            {
                CalculateCalories();
                OnPropertyChanged(nameof(CaloriesHintText));
            };

            // Duration is required and must be at least 0.1.
            ValidatableDuration.ValidationRules.Add(new IsMinValueValid<string>
            {
                ValidationMessage = Strings.ActivityLog_DurationRegexMessageError,
                MinValue = 0.1,
                IsEmptyAllowed = false
            });

            // The overflow message embeds the configured maximum and the minutes word as they were
            // at construction.
            ValidatableDuration.ValidationRules.Add(new IsMaxValueValid<string>
            {
                ValidationMessage = $"{Strings.ActivityLog_DurationOverflowMessageError}{DurationMaxValue}{Strings.ActivityLog_MinutesShortWord}",
                MaxValue = DurationMaxValue,
                IsEmptyAllowed = true
            });

            // Calories may be empty or digits only. Any other text, such as a decimal point or a
            // sign, fails this rule.
            ValidatableCalories.ValidationRules.Add(new ContainsRegexRule<string>
            {
                RegularExpressionEvaluator = new System.Text.RegularExpressions.Regex(@"(^$|^\d*$)"),
                ValidationMessage = Strings.ActivityLog_CalorieRegexMessageError,
                AllowNull = true,
            });

            ValidatableCalories.ValidationRules.Add(new IsMaxValueValid<string>
            {
                ValidationMessage = $"{Strings.ActivityLog_CaloriesOverflowMessageError}{CalorieMaxValue}{Strings.ActivityLog_CaloriesShortWord}",
                MaxValue = CalorieMaxValue,
                IsEmptyAllowed = true
            });

            // An entered calorie value must also be at least 0.1, so "0" is rejected while empty
            // passes.
            ValidatableCalories.ValidationRules.Add(new IsMinValueValid<string>
            {
                ValidationMessage = Strings.ActivityLog_CalorieRegexMessageError,
                MinValue = 0.1,
                IsEmptyAllowed = true
            });

            // With Next, the keyboard return key does not save; only Done triggers SaveCommand.
            ReturnType = ReturnType.Next;
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// All calorie validation messages, one per line. ValidateInput raises the change after
        /// validating.
        /// </summary>
        public string CaloriesError
        {
            get
            {
                return string.Join('\n', ValidatableCalories.ValidationErrors);
            }
        }

        public string DurationError
        {
            get
            {
                return string.Join('\n', ValidatableDuration.ValidationErrors);
            }
        }

        /// <summary>
        /// Fixed cap on the notes length exposed to the view.
        /// </summary>
        public int MaxNotesLength
        {
            get
            {
                return 255;
            }
        }
        #endregion Properties

        #region Bindable Properties
        public string Notes
        {
            get
            {
                return _notes;
            }

            set
            {
                SetProperty(ref _notes, value);
            }
        }

        public string ActionText
        {
            get
            {
                return _actionText;
            }
            set
            {
                SetProperty(ref _actionText, value);
            }
        }

        /// <summary>
        /// The setter also refreshes the two visibility flags derived from it.
        /// </summary>
        public bool IntensityVisible
        {
            get
            {
                return _intensityVisible;
            }

            set
            {
                SetProperty(ref _intensityVisible, value);

                OnPropertyChanged(nameof(IntensityStringVisible));
                OnPropertyChanged(nameof(IntensityPickerVisible));
            }
        }

        /// <summary>
        /// Picking another intensity changes the MET value used, so the hint is recomputed and
        /// refreshed.
        /// </summary>
        public string IntensitySelected
        {
            get
            {
                return _intensitySelected;
            }

            set
            {
                SetProperty(ref _intensitySelected, value);
                CalculateCalories();
                OnPropertyChanged(nameof(CaloriesHintText));
            }
        }

        public ObservableCollection<string> Intensities
        {
            get
            {
                return _intensities;
            }

            set
            {
                SetProperty(ref _intensities, value);
            }
        }

        /// <summary>
        /// Chooses the action button text: delete for an existing activity, save for a new one.
        /// </summary>
        public bool ActivityExists
        {
            get
            {
                return _activityExists;
            }

            set
            {
                SetProperty(ref _activityExists, value);
                if (value)
                {
                    ActionText = Strings.DeleteActivity;
                }
                else
                {
                    ActionText = Strings.SaveActivity;
                }
            }
        }

        public TrackedActivity Activity
        {
            get
            {
                return _activity;
            }

            set
            {
                SetProperty(ref _activity, value);
            }
        }

        public DateTime Date
        {
            get
            {
                return _date;
            }

            set
            {
                SetProperty(ref _date, value);
            }
        }

        public TimeSpan Time
        {
            get
            {
                return _time;
            }

            set
            {
                SetProperty(ref _time, value);
            }
        }

        public string ActivityType
        {
            get
            {
                return _activityType;
            }

            set
            {
                SetProperty(ref _activityType, value);
            }
        }

        /// <summary>
        /// Read-only text is shown for a visible intensity when the page cannot edit; the picker is
        /// shown otherwise.
        /// </summary>
        public bool IntensityStringVisible
        {
            get
            {
                return IntensityVisible && !Editable;
            }
        }

        public bool IntensityPickerVisible
        {
            get
            {
                return IntensityVisible && Editable;
            }
        }

        public int IntensityRow
        {
            get
            {
                //GridRow defines at which row in the XAML layout this element will be. 
                //Values must coincide between different controllers
                //It is duplicated though 
                return 7;
            }
        }

        /// <summary>
        /// The calories row moves up into the intensity row's slot when intensity is hidden.
        /// </summary>
        public int CaloriesRow
        {
            get
            {
                //GridRow defines at which row in the XAML layout this element will be. 
                //Values must coincide between different controllers
                //It is duplicated though 
                if (!IntensityVisible)
                {
                    return 7;
                }

                return 10;
            }
        }

        public ValidatableObject<string> ValidatableDuration
        {
            get
            {
                return _validatableDuration;
            }

            set
            {
                SetProperty(ref _validatableDuration, value);
            }
        }

        public ValidatableObject<string> ValidatableCalories
        {
            get
            {
                return _validatableCalories;
            }

            set
            {
                SetProperty(ref _validatableCalories, value);
            }
        }

        /// <summary>
        /// Only the constructors and MakeEditable set this. It notifies every property that depends
        /// on it.
        /// </summary>
        public bool Editable
        {
            get
            {
                return _editable;
            }
            private set
            {
                SetProperty(ref _editable, value);
                OnPropertyChanged(nameof(IntensityRow));
                OnPropertyChanged(nameof(IntensityStringVisible));
                OnPropertyChanged(nameof(IntensityPickerVisible));
                OnPropertyChanged(nameof(QuickTrackVisible));
            }
        }

        public bool Removable
        {
            get
            {
                return _removable;
            }
            private set
            {
                SetProperty(ref _removable, value);
                OnPropertyChanged(nameof(QuickTrackVisible));

            }
        }

        /// <summary>
        /// Quick tracking shows only while editing something not marked removable. MakeEditable
        /// sets Removable only for existing activities, so this means new entries.
        /// </summary>
        public bool QuickTrackVisible
        {
            get
            {
                return !Removable && Editable;
            }
        }

        /// <summary>
        /// Offers the edit action only for a read-only sport activity that has a Sport attached.
        /// MakeEditable raises this change once it runs.
        /// </summary>
        public bool ToolbarEditVisible
        {
            get
            {
                if (!Removable && !Editable &&
                    Activity?.Type == ActivityModelExtension.ActivityTypes.Sport &&
                    Activity?.Sport != null)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Hint is weight in kg times MET times hours, rounded. For example, 70 kg at MET 8 for a
        /// "30" minute duration gives 70 × 8 × 0.5 = 280.
        /// </summary>
        public void CalculateCalories()
        {
            // Slices extra characters out of string when parsing.
            _caloriesHint = (int)Math.Round(_weightInKilosForCalories *
                 CurrentMetValueForCalories * DurationInHoursForCalories);
        }

        public string CaloriesHintText
        {
            get
            {
                return $"{_caloriesHint}{Strings.ActivityLog_CaloriesShortWord}";
            }
        }

        public ReturnType ReturnType
        {
            get
            {
                return _returnType;
            }
            set
            {
                SetProperty(ref _returnType, value);
            }
        }

        public ImageSource ActivityIcon
        {
            get
            {
                return _activityIcon;
            }
            set
            {
                SetProperty(ref _activityIcon, value);
            }
        }

        /// <summary>
        /// Editing is allowed only outside a save or delete and while edits are not suspended.
        /// </summary>
        public bool EditEnabled => State == DataState.Edit && !SuspendEdits;

        private DataState State
        {
            get => _state;
            // The extra name list also raises EditEnabled whenever State changes.
            set => SetProperty(ref _state, value, nameof(State), new List<string> {nameof(EditEnabled)});
        }

        public bool SuspendEdits
        {
            get => _suspendEdits;
            set => SetProperty(ref _suspendEdits, value, nameof(SuspendEdits), new List<string> {nameof(EditEnabled)});
        }

        /// <summary>
        /// True for externally sourced activities except the two generic "other" names checked
        /// below.
        /// </summary>
        public bool IsExternalActivity =>
            Activity != null && (Activity.IsExternalSource && Activity.Name.ToLower() != "apple health other"
                && Activity.Name.ToLower() != "fitbit other");    //previously, it was hardcoded to show only manual activity icon
                                                                  //this condition will break once we add food and weight that "are on external source"
        public ImageSource SourceImage => externalAactivityImages[Activity is null ? WearableKey.None : Activity.SourceApp];
        #endregion Bindable Properties

        #region Private Properties
        /// <summary>
        /// Reads only the leading digits of the duration text, so "45min" becomes 45 minutes, or
        /// 0.75 hours. The result is kept at 0 or above and at most DurationMaxValue.
        /// </summary>
        private double DurationInHoursForCalories
        {
            get
            {
                try
                {
                    var timeSpan = TimeSpan.FromMinutes(Convert.ToDouble(new string(ValidatableDuration.Value
                        .TakeWhile(char.IsDigit)
                        .ToArray())));
                    // Clamps the converted hours between zero and the configured maximum.
                    return Math.Min(Math.Max(timeSpan.TotalHours, 0), DurationMaxValue);
                }
                catch (Exception e)
                {
                    // A digit run too long to convert yields the maximum. Any other failure, such
                    // as no leading digits or a null value, yields 0 hours and so a 0 hint.
                    if (e is OverflowException)
                    {
                        return DurationMaxValue;
                    }

                    return 0;
                }
            }
        }

        /// <summary>
        /// Takes the MET of the level at the selected string's index. It falls back to the sport's
        /// first level, then the stored activity's sport's first level, and finally MET 1. For
        /// example, with a null selection IndexOf gives -1, ElementAtOrDefault gives null, and the
        /// first level's MET is used.
        /// </summary>
        private double CurrentIntensityLevel
        {
            // This highlights issue with logging/editing prepopulated activities that have intensity levels.
            // Defaulting to first intensity level is ushering us into wrong intensity calorie estimation.
            // This way workouts with static intensity levels (USS boards paddling) can be edited/saved with correct calories.

            get => (Intensities != null && Intensities.Any()
                ? (_sport?.IntensityLevels
                           ?.ElementAtOrDefault(Intensities.IndexOf(IntensitySelected)) ??
                       _sport?.IntensityLevels
                           ?.FirstOrDefault())
                   ?? _activity?.Sport?.IntensityLevels?.FirstOrDefault()
                : _activity?.Sport?.IntensityLevels?.FirstOrDefault())?.Met ?? 1;
        }

        /// <summary>
        /// A routine's own MET value takes priority over any intensity level.
        /// </summary>
        private double CurrentMetValueForCalories => Activity?.Routine?.MetValue ?? CurrentIntensityLevel;
        #endregion Private Properties

        #region Commands

        /// <summary>
        /// The optional parameter is a time offset passed through to SaveActivity. The save is
        /// skipped when preview mode suspends it.
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                return LazyCommandInitializer(() => new ExtendedCommand<TimeSpan?>
                (
                    span => SuspendIfPreviewModeEnabled(() => SaveActivity(span))
                    , this, "ActivityViewModel.Save", true, true, true, this
                ));
            }
        }

        public ICommand DeleteCommand
        {
            get
            {
                return LazyCommandInitializer(() => new ExtendedCommand
                (
                    DeleteActivity
                    , this, "ActivityViewModel.Delete", true, true, true, this
                ));
            }
        }

        /// <summary>
        /// Switches a read-only existing activity into edit mode through MakeEditable.
        /// </summary>
        public ICommand MakeEditableCommand
        {
            get
            {
                return LazyCommandInitializer(() => new ExtendedCommand
                (
                    MakeEditable
                    , this, "ActivityViewModel.MakeEditable"
                ));
            }
        }

        /// <summary>
        /// A new Command is created on every access. It only saves when ReturnType is Done.
        /// </summary>
        public ICommand ReturnCommand
        {
            get
            {
                return new Command(ReturnCommandHandler);
            }
        }

        public ICommand QuickAddCommand
        {
            get
            {
                return new ExtendedCommand<string>(
                    duration => SuspendIfPreviewModeEnabled(() => QuickAddActivity(duration)), this, true, true, true, this, nameof(QuickAddCommand));
            }
        }

        /// <summary>
        /// Fills the duration with the given minutes and saves with the start moved back by that
        /// many minutes. SaveActivity's task is not awaited here, so the callback can run before
        /// the save finishes.
        /// </summary>
        public void QuickAddActivity(string minsString)
        {
            ValidatableDuration.Value = minsString;

            // Unparseable text leaves mins at 0. For example, "20" gives a delta of -20 minutes,
            // so a 10:00 entry is sent as 9:40, while bad text gives no offset.
            int.TryParse(minsString, out var mins);

            /**
             * This is a little wierd - we are going to offset the Test Execution time by subtracting the duration from it.
             * 
             * When the backend calculates the start time - it will add the duration again. This will allow the timer to count up
             * during the exercise as intended.
            */
            SaveActivity(timeDelta: -TimeSpan.FromMinutes(mins));

            if (_activitySaveCallback != null && _sport != null)
            {
                _activitySaveCallback.Invoke(mins, _sport.Name);
            }
        }

        #endregion Commands

        #region Private Methods

        /// <summary>
        /// A MET level shows its name title-cased with underscores as spaces, for example
        /// "VERY_HARD" becomes "Very Hard". Other units show the numeric value followed by the
        /// unit's enum name, lowercased, with underscores as spaces.
        /// </summary>
        private string GetIntensityString(IntensityLevel intensityLevel)
        {
            if (intensityLevel.Unit == ActivityModelExtension.IntensityUnits.MET)
            {
                return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(intensityLevel.Name.Replace("_", " ").ToLower());
            }
            else
            {
                return $"{intensityLevel.Value} {intensityLevel.Unit.ToString().Replace("_", " ").ToLower()}";
            }
        }

        /// <summary>
        /// Formats a stored level name when no current level matches. Null gives an empty string. A
        /// non-MET unit gives only the lowercased name without a value, so it may not equal any
        /// list entry.
        /// </summary>
        private string GetIntensityString(string intensityLevel, ActivityModelExtension.IntensityUnits? unit)
        {
            if (intensityLevel == null)
            {
                return string.Empty;
            }

            // Check for Unit if MET or not.
            if (unit == ActivityModelExtension.IntensityUnits.MET)
            {
                return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(intensityLevel.Replace("_", " ").ToLower());
            }

            return intensityLevel.Replace("_", " ").ToLower();
        }

        private void ReturnCommandHandler()
        {
            if (ReturnType == ReturnType.Done)
            {
                SaveCommand.Execute(null);
            }
        }

        /// <summary>
        /// Runs both validators before combining, so each field's errors are refreshed even when
        /// the other one fails. It then raises both error texts.
        /// </summary>
        private bool ValidateInput()
        {
            ValidatableDuration.Validate();
            ValidatableCalories.Validate();

            bool valid = ValidatableDuration.IsValid && ValidatableCalories.IsValid;

            OnPropertyChanged(nameof(CaloriesError));
            OnPropertyChanged(nameof(DurationError));

            return valid;
        }

        /// <summary>
        /// Sets ReadOnly first so EditEnabled turns off for the whole async save. Each return path
        /// below restores Edit, and only a successful save pops the page.
        /// </summary>
        public async Task SaveActivity(TimeSpan? timeDelta = null)
        {
            State = DataState.ReadOnly;

            // Fail silently as TV fail could be raised, I don't know.
            if (!ValidateInput())
            {
                State = DataState.Edit;
                return;
            }

            // Existing activities are changed in place on the Activity object and sent as an
            // update, with the type forced to Sport.
            if (ActivityExists)
            {
                int intensityLevelIndex = Intensities.IndexOf(IntensitySelected);

                Activity.Type = ActivityModelExtension.ActivityTypes.Sport;
                Activity.Date = Date + Time;
                Activity.Duration = TimeSpan.FromMinutes(Convert.ToDouble(ValidatableDuration.Value));
                Activity.Notes = Notes;

                // An empty calorie field is sent as -1 on update. The create branch instead leaves
                // Calories unset.
                if (string.IsNullOrEmpty(ValidatableCalories.Value))
                {
                    Activity.CaloriesBurned = -1;
                }
                else
                {
                    Activity.CaloriesBurned = Convert.ToInt32(ValidatableCalories.Value);
                }

                // Maps the picked string back to a level name by index, falling back to the first
                // level when nothing valid is selected.
                if (Intensities.Any())
                {
                    Activity.IntensityLevel = intensityLevelIndex >= 0 && intensityLevelIndex < Intensities.Count
                        ? _sport.IntensityLevels[intensityLevelIndex].Name
                        : _sport.IntensityLevels.First().Name;
                }

                // A null result is treated as failure: the user sees an alert, editing resumes and
                // the page stays open.
                var update = await _galdalinServices.UpdateActivity(Activity);

                if (update.Result == null)
                {
                    await UserDialogs.Instance.AlertAsync(new AlertConfig
                    {
                        Title = Strings.General_OopsElipsisText,
                        Message = Strings.ActivityLog_SaveErrorText,
                        OkText = Strings.General_OkayText
                    });
                    State = DataState.Edit;
                    return;
                }

            }
            else
            {
                // The new entry's timestamp is the picked date plus time-of-day, moved by the
                // optional delta from quick add.
                var time = Date + Time;

                if (timeDelta != null)
                {
                    time += timeDelta.Value;
                }

                var activityEntry = new ActivityEntry()
                {
                    ID = _sport.SportID,
                    ActivityType = ActivityModelExtension.ActivityTypes.Sport,
                    Date = time,
                    Duration = TimeSpan.FromMinutes(Convert.ToDouble(ValidatableDuration.Value)),
                    Notes = Notes
                };

                if (!string.IsNullOrEmpty(ValidatableCalories.Value))
                {
                    activityEntry.Calories = Convert.ToInt32(ValidatableCalories.Value);
                }

                // Uses the same index mapping and first-level fallback as the update branch.
                int intensityLevelIndex = Intensities.IndexOf(IntensitySelected);

                if (Intensities.Any())
                {
                    activityEntry.IntensityLevel = intensityLevelIndex >= 0 && intensityLevelIndex < Intensities.Count
                        ? _sport.IntensityLevels[intensityLevelIndex].Name
                        : _sport.IntensityLevels.First().Name;
                }

                // As with update, a null result shows the save error and keeps the page open.
                var result = await _galdalinServices.CreateActivity(activityEntry);

                if (result.Result == null)
                {
                    await UserDialogs.Instance.AlertAsync(new AlertConfig
                    {
                        Title = Strings.General_OopsElipsisText,
                        Message = Strings.ActivityLog_SaveErrorText,
                        OkText = Strings.General_OkayText
                    });
                    State = DataState.Edit;
                    return;
                }

                // The export gets the computed hint, not the calories typed by the user.
                WearablesService.ExportToExternalIntegrations(result.Result, _sport,
                    activityEntry.Date, activityEntry.Duration, _caloriesHint);

                // The tutorial check runs only after a successful create, before the page is
                // popped.
                var context = new TutorialAttribute("ActivityTrackedPage", "SuppressTutorialForActivityTracked", new string[] { _tutorialId });
                await Page.DisplayPageTutorialIfAppropriate(context);
            }

            await PopPageAsync();

            State = DataState.Edit;
        }

        /// <summary>
        /// Blocks editing while the confirm dialog and the delete call run. Declining just returns
        /// to Edit without leaving the page.
        /// </summary>
        private async Task DeleteActivity()
        {
            State = DataState.ReadOnly;
            if (await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig
            {
                Title = Strings.DeleteActivity,
                Message = Strings.ActivityLog_DeleteConfirmation,
                OkText = Strings.General_Yes,
                CancelText = Strings.General_No
            }))
            {
                var result = await _galdalinServices.DeleteActivity(Activity);

                // A false result shows the same save error alert and leaves the page open.
                if (!result.Result)
                {
                    await UserDialogs.Instance.AlertAsync(new AlertConfig
                    {
                        Title = Strings.General_OopsElipsisText,
                        Message = Strings.ActivityLog_SaveErrorText,
                        OkText = Strings.General_OkayText
                    });
                    State = DataState.Edit;
                    return;
                }

                await PopPageAsync();
            }

            State = DataState.Edit;
        }

        /// <summary>
        /// Does nothing if already editable. Otherwise the activity's own flags decide editability,
        /// and removal also needs the activity to already exist.
        /// </summary>
        public void MakeEditable()
        {
            if (!Editable)
            {
                Editable = _activity.Editable;
                Removable = ActivityExists && _activity.Removable;

                if (Editable)
                {
                    // The raw total minutes are written with no rounding or unit suffix, so 45.5
                    // minutes shows as "45.5".
                    ValidatableDuration.Value = _activity.Duration.TotalMinutes.ToString();

                    // Non-sport activities always show their stored calories, possibly empty.
                    // Sport activities show them only when they are outside the configured range
                    // of the hint, as in the constructor.
                    if (Activity.Type != ActivityModelExtension.ActivityTypes.Sport ||
                        _activity.CaloriesBurned != null &&
                        Math.Abs(_activity.CaloriesBurned.Value - _caloriesHint)
                            > _appConfiguration.Get(x => x.Settings.ActivityCaloriesEditRange))
                    {
                        ValidatableCalories.Value = _activity.CaloriesBurned?.ToString();
                    }
                }

                OnPropertyChanged(nameof(ToolbarEditVisible));
            }
        }

        /// <summary>
        /// For save and delete, analytics get the activity name plus the sport and routine IDs,
        /// each null when absent.
        /// </summary>
        public override AnalyticsProperties GetAnalyticsPropertiesForCommand(ExtendedCommand command)
        {
            var properties = base.GetAnalyticsPropertiesForCommand(command);

            if (command == SaveCommand || command == DeleteCommand)
            {
                properties.AddOrUpdate(Analytics.PropertyKeys.ActivityName, ActivityType);
                properties.AddOrUpdate(Analytics.PropertyKeys.SportId, Activity?.Sport?.SportID);
                properties.AddOrUpdate(Analytics.PropertyKeys.RoutineId, Activity?.Routine?.GaldalinWorkoutId);
            }

            return properties;
        }

        /// <summary>
        /// Returns true while the page is in Edit state and false while a save or delete is
        /// running.
        /// </summary>
        public override bool BlockLink()
        {
            return State == DataState.Edit;
        }

        #endregion Private Methods
    }
}
