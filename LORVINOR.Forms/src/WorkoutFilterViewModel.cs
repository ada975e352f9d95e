/*
 * Drives a workout filter screen. Filter chips grouped by category come from the config, and each
 * chip tap toggles that chip and re-filters the loaded workout collections. Selected chips become
 * one predicate per category: a routine passes a category if it matches any of that category's
 * chips, and it must pass every category. Collections left with no routines are dropped. On each
 * change the filtered collections, trainer summary, empty state and apply-button text are rebuilt
 * from the current chip selection, and Apply closes the modal before handing copies of the results
 * to the navigation callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LORVINOR.Forms
{
  public class WorkoutFilterViewModel : ViewModelBase
  {
    private ContentPage _page;

    private LORVINOR.Models.Workouts _loadedWorkouts;
    private SmartObservableCollection<WorkoutCollection> _filteredCollection;
    /// <summary>
    /// Receives, in this order, the filtered collections, the selected chips, the original loaded
    /// workouts and the config's trainer list when Apply is pressed.
    /// </summary>
    private readonly Func<List<WorkoutCollection>, List<FilterChipsViewModel>, LORVINOR.Models.Workouts, List<string>, Task> _applyNavigationAction;
    private readonly WorkoutFilterConfig _workoutFilterConfig;

    public WorkoutFilterViewModel(ContentPageBase pageBase, Func<List<WorkoutCollection>, List<FilterChipsViewModel>, LORVINOR.Models.Workouts, List<string>, Task> applyNavigationAction, LORVINOR.Models.Workouts loadedWorkouts, WorkoutFilterConfig workoutFilterConfig) : base(pageBase)
    {
      _page = pageBase;
      _loadedWorkouts = loadedWorkouts;
      _filteredCollection = new SmartObservableCollection<WorkoutCollection>();
      _applyNavigationAction = applyNavigationAction;
      _workoutFilterConfig = workoutFilterConfig;

      FilterGroupItems = new SmartObservableCollection<WorkoutFilterGroupBoxViewModel>();
      // The chip selection state lives on these group items, and filtering, clearing and the
      // trainer summary all read it back from them.
      FilterGroupItems.AddRange(_workoutFilterConfig.FromAllDisplayedGroups);
      // Starts in the empty state: with no chips selected there are no results, so the apply
      // button shows the no-results text.
      SetEmptyState();
    }

    public ICommand FilterClickedCommand => LazyCommandInitializer(() =>
    {
      return new ExtendedCommand<object>(FilterClickedHandler, this);
    });

    public ICommand ApplyCommand => LazyCommandInitializer(() =>
    {
      return new ExtendedCommand(ApplyHandler, this, true, true, true, null);
    });

    public ICommand ExpandFilterGroupBoxCommand => LazyCommandInitializer(() =>
    {
      return new ExtendedCommand<object>(ExpandFilterGroupBoxHandler, this);
    });

    public ICommand BackCommand => new Command(async () =>
    {
      await PopPageOrModalPageAsync(_page);
    });

    public ICommand ClearCommand => new Command(() =>
    {
      ClearAll();
    });

    /// <summary>
    /// Counts routines across all filtered collections, not the collections themselves; e.g. two
    /// collections with 3 and 4 matching routines give 7.
    /// </summary>
    public int CountResult => _filteredCollection.SelectMany(routine => routine.Routines).Count();

    private void FilterClickedHandler(object obj)
    {
      if (obj is FilterChipsViewModel chip)
      {
        // The chip is flipped before filtering because FilterWorkouts reads the selection straight
        // from the chips.
        chip.IsSelected = !chip.IsSelected;
        FilterWorkouts();
      }
    }

    private void ExpandFilterGroupBoxHandler(object obj)
    {
      if (obj is WorkoutFilterGroupBoxViewModel chip)
      {
        chip.ExpandCollapseFilterBox(true);
      }
    }

    private bool _isEmptyStateVisible;

    public bool IsEmptyStateVisible
    {
      get { return _isEmptyStateVisible; }
      set
      {
        if (_isEmptyStateVisible == value)
        {
          return;
        }
        SetProperty(ref _isEmptyStateVisible, value);
      }
    }

    private string _applyButtonText;

    public string ApplyButtonText
    {
      get { return _applyButtonText; }
      set
      {
        if (string.Equals(_applyButtonText, value))
        {
          return;
        }
        SetProperty(ref _applyButtonText, value);
      }
    }

    private string _trainerName;

    public string TrainerName
    {
      get { return _trainerName; }
      set
      {
        if (string.Equals(_trainerName, value))
        {
          return;
        }
        SetProperty(ref _trainerName, value);
      }
    }

    private string _trainerCount;

    public string TrainerCount
    {
      get { return _trainerCount; }
      set
      {
        if (string.Equals(_trainerCount, value))
        {
          return;
        }
        SetProperty(ref _trainerCount, value);
      }
    }

    private async void ApplyHandler()
    {
      await PopPageModalAsync(false);
      // ToList hands the callback new lists, so later changes to this screen's collections do not
      // alter what it received.
      await _applyNavigationAction(_filteredCollection.ToList(), GetSelectedChips().ToList(), _loadedWorkouts, _workoutFilterConfig.TrainersList.ToList());
    }

    private SmartObservableCollection<WorkoutFilterGroupBoxViewModel> _filterGroupItems;

    public SmartObservableCollection<WorkoutFilterGroupBoxViewModel> FilterGroupItems
    {
      get { return _filterGroupItems; }
      set
      {
        if (Equals(_filterGroupItems, value))
          return;
        _filterGroupItems = value;
        OnPropertyChanged(nameof(FilterClickedCommand));
        OnPropertyChanged(nameof(ClearCommand));
        OnPropertyChanged(nameof(FilterGroupItems));
      }
    }

    /// <summary>
    /// Only the chip flags and the derived state are reset; the group and chip objects stay in
    /// place.
    /// </summary>
    private void ClearAll()
    {
      FilterGroupItems.ForEach(
        group => group.FilterItems.ForEach(
          item => item.IsSelected = false
        )
      );

      ClearCollections();
    }

    private void ClearCollections()
    {
      _filteredCollection.Clear();
      SetTrainers();
      SetEmptyState();
    }

    /// <summary>
    /// One flag sets both the button text and the empty-state visibility, so the two always change
    /// together.
    /// </summary>
    private void SetEmptyState(bool isEmpty = true)
    {
      ApplyButtonText = isEmpty
        ? Strings.NoResults_Text
        : Strings.Apply_Text;

      IsEmptyStateVisible = isEmpty;
    }

    /// <summary>
    /// Summarises the selected trainers as the first name plus a count of the others. For example,
    /// three selected trainers give the first name and "+2", one gives the name and an empty count,
    /// and none clears both. The first name follows the group and chip order in FilterGroupItems.
    /// </summary>
    private void SetTrainers()
    {
      var selectedTrainers = GetSelectedChips()
                        .Where(chip => chip.FiltersGroupType == WorkoutFilterGroupBoxViewModel.GroupType.Trainer)
                        .Select(item => item.TrainerName);

      if (selectedTrainers.Any())
      {
        var count = selectedTrainers.Count() > 1
                    ? selectedTrainers.Count() - 1
                    : 0;
        TrainerName = selectedTrainers.First();
        TrainerCount = count > 0
                   ? $"+{count}"
                   : string.Empty;
      }
      else
      {
        TrainerName = string.Empty;
        TrainerCount = string.Empty;
      }
    }

    private void FilterWorkouts()
    {
      // ClearCollections resets to the empty state first, so a selection with no chips ends with
      // no results and the no-results text.
      ClearCollections();
      SetTrainers();
      var workoutCollectionCategory = new List<WorkoutCollection>();

      var predicates = GetPredicates();

      // With no chips selected, the filtered collection stays empty rather than showing every
      // workout.
      if (GetSelectedChips().Any())
      {
        foreach (var workout in _loadedWorkouts.Collections)
        {
          SetFilteredCollectionCategory(workoutCollectionCategory, predicates, workout.Routines, workout.DisplayName);
        }
        _filteredCollection.Reset(workoutCollectionCategory);
      }

      SetEmptyState(!_filteredCollection.Any());
    }

    /// <summary>
    /// Builds one predicate for each group type that has selected chips. Group types without a case
    /// here add none. The chip queries are lazy, so each predicate reads the chip selection when it
    /// runs, which happens when SetFilteredCollectionCategory copies the routines into a list.
    /// </summary>
    private IEnumerable<Func<PredefinedRoutine, bool>> GetPredicates()
    {
      var selectedItems = GetSelectedChips();
      var predicates = new List<Func<PredefinedRoutine, bool>>();
      foreach (WorkoutFilterGroupBoxViewModel.GroupType type in Enum.GetValues(typeof(WorkoutFilterGroupBoxViewModel.GroupType)))
      {
        var items = selectedItems.Where(item => item.FiltersGroupType == type);
        switch (type)
        {
          case WorkoutFilterGroupBoxViewModel.GroupType.Target:
            var targetChips = items.Select(x => x.FilterTarget);
            if (targetChips.Any())
            {
              predicates.Add(val =>
              targetChips.Any(item => val.FitnessGoals.Contains(item)));
            }
            break;
          case WorkoutFilterGroupBoxViewModel.GroupType.Equipment:
            var equipmentChips = items.Select(x => x.FilterEquipment);
            if (equipmentChips.Any())
            {
              predicates.Add(val =>
              equipmentChips.Any(item =>
                   item == ActivityModelExtension.Equipment.NoEquipment
                   ? !val.Equipment.Any()
                   : val.Equipment.Contains(item)));
            }
            break;
          case WorkoutFilterGroupBoxViewModel.GroupType.WorkoutType:
            var workoutTypeChips = items.Select(x => x.FilterWorkoutType);
            if (workoutTypeChips.Any())
            {
              predicates.Add(val => workoutTypeChips.Any(item => val.RoutineBodyArea == item));
            }
            break;
          case WorkoutFilterGroupBoxViewModel.GroupType.FitnessLevel:
            var fitnessLevelChips = items.Select(x => x.FilterFitnessLevel);
            if (fitnessLevelChips.Any())
            {
              predicates.Add(val => fitnessLevelChips.Any(item => val.DifficultyLevel == item));
            }
            break;
          case WorkoutFilterGroupBoxViewModel.GroupType.Time:
            var timeChips = items.Select(x => x.FilterWorkoutTime);
            if (timeChips.Any())
            {
              predicates.Add(val =>
              timeChips.Any(item => item.IsInterval
                                    ? val.TotalDuration > item.StartTime &&
                                      val.TotalDuration <= item.EndTime
                                    : val.TotalDuration > item.EndTime));
            }
            break;
          case WorkoutFilterGroupBoxViewModel.GroupType.Trainer:
            var trainerChips = items.Select(x => x.TrainerName);
            if (trainerChips.Any())
            {
              predicates.Add(val => trainerChips.Any(item => val.Trainers.Contains(item)));
            }
            break;
          case WorkoutFilterGroupBoxViewModel.GroupType.WorkoutExperience:
            var workoutExperienceChips = items.Select(x => x.WorkoutExperience);
            if (workoutExperienceChips.Any())
            {
              predicates.Add(val =>
              workoutExperienceChips.Any(item => val.RoutineWorkoutExperiences.Contains(item)));
            }
            break;
        }
      }
      return predicates;
    }

    private void SetFilteredCollectionCategory(List<WorkoutCollection> workoutCollectionCategory,
    IEnumerable<Func<PredefinedRoutine, bool>> predicates,
      IEnumerable<PredefinedRoutine> routines, string collectionName)
    {
      // Chains one Where per predicate, so a routine must pass all of them, and each step also
      // drops interval-running routines. With no predicates, the routines pass unchanged,
      // interval-running ones included.
      predicates.ForEach(predicate =>
        routines = routines.
        Where(predefinedRoutine => predicate(predefinedRoutine) &&
                                   predefinedRoutine.Format != RoutineFormat.IntervalRunning)
      );

      var collection = new WorkoutCollection
      {
        DisplayName = collectionName,
        Routines = new List<PredefinedRoutine>(routines),
      };

      // Collections with no matches are left out, so the result holds only categories that kept a
      // routine.
      if (collection.Routines.Any())
        workoutCollectionCategory.Add(collection);
    }

    public IEnumerable<FilterChipsViewModel> GetSelectedChips()
    {
      return FilterGroupItems.SelectMany(x => x.FilterItems).Where(item => item.IsSelected);
    }

    /// <summary>
    /// Selects exactly the chips whose Text equals the Text of one of the given filters and
    /// deselects all others, so chips are matched by text, not by instance.
    /// </summary>
    public void SelectFilters(IEnumerable<FilterChipsViewModel> filters)
    {
      FilterGroupItems.ForEach(group => group.FilterItems.ForEach(
        item => item.IsSelected = filters.Any(f => f.Text == item.Text)));

      // Groups holding a selection are expanded so the restored choices are visible; the trainer
      // group is not expanded here.
      FilterGroupItems.ForEach(group =>
      {
        if (group.FilterItems.Any(chips => chips.IsSelected) &&
            group.FiltersGroupType != WorkoutFilterGroupBoxViewModel.GroupType.Trainer)
          group.ExpandCollapseFilterBox(true);
      });

      FilterWorkouts();
    }
  }
}
