using System;
using LORVINOR.Models;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
  /// <summary>
  /// Extended ViewModel to display a list of History item with simple group types.
  /// </summary>
  public class WorkoutHistoryItemGroupViewModel : ExpandableGroupedListViewModel<WorkoutHistoryItemViewModel>, ICloneable
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="T:LORVINOR.Forms.WorkoutHistoryItemGroupViewModel"/> class.
    /// </summary>
    public WorkoutHistoryItemGroupViewModel(ContentPageBase page) : base(page)
    {
    }

    /// <summary>
    /// Clone this instance.
    /// </summary>
    public object Clone()
    {
      // The clone gets its own collections, so adding or removing items in it doesn't affect this
      // group. The item view models themselves are shared.
      var ret = new WorkoutHistoryItemGroupViewModel(Page)
      {
        Elements = new ThreadSafeSmartObservableCollection<WorkoutHistoryItemViewModel>()
      };

      ret.Elements.AddRange(Elements);
      ret.VisualElements = new ThreadSafeSmartObservableCollection<WorkoutHistoryItemViewModel>();
      ret.VisualElements.AddRange(VisualElements);
      ret.Updated = Updated;
      ret.DisplayName = DisplayName;
      ret.Expanded = Expanded;
      ret.SortOrder = SortOrder;

      return ret;
    }

  }

}
