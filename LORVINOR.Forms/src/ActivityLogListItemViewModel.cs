/*
 * Holds the bindable state for an activity log list: a collection of activity items, a list state
 * that starts as Loading, and a scroll-to-top command supplied from outside. Setters raise change
 * notifications only when the value actually changes. ScrollToTop calls the assigned command, if
 * there is one.
 */
namespace LORVINOR.Forms
{
    using System.Runtime.CompilerServices;
    using System.Windows.Input;
    using LORVINOR.Utilities;

	public class ActivityLogListItemViewModel : ViewModelBase
	{
        private SmartObservableCollection<ActivityListItemViewModel> _activities;
        private ICommand _scrollToTopCommand;
        private ListViewState _listViewState = ListViewState.Loading;

        /// <summary>
        /// Starts with an empty collection, so bindings see no items rather than null until it is
        /// replaced.
        /// </summary>
        public ActivityLogListItemViewModel(ContentPageBase page) : base(page, null) =>
            Activities = new SmartObservableCollection<ActivityListItemViewModel>();

        public SmartObservableCollection<ActivityListItemViewModel> Activities
		{
			get => _activities;
            set
			{
				// The static Equals also handles null on either side and skips notifying when
				// nothing changed.
				if(Equals(_activities, value)) return;
                _activities = value;
                OnPropertyChanged(nameof(Activities));
			}
		}

        public ListViewState ListState
		{
            get => _listViewState;
            set
			{
                if(_listViewState == value) return;
                SetProperty(ref _listViewState, value, nameof(ListState));
			}
		}

		public ICommand ScrollToTopCommand
		{
            get => _scrollToTopCommand;
            set
			{
				if(Equals(_scrollToTopCommand, value)) return;
                _scrollToTopCommand = value;
                OnPropertyChanged(nameof(ScrollToTopCommand));
			}
		}

		public void ScrollToTop()
		{
			// Does nothing if no command is assigned or the command says it can't run, and passes
			// null as the parameter.
			if(ScrollToTopCommand != null && ScrollToTopCommand.CanExecute(null))
			{
				ScrollToTopCommand.Execute(null);
			}
		}
	}
}
