/*
 * Drives a settings screen that lists wearable data sources, each wrapped in a WearableViewModel
 * whose checkbox shows and changes whether that source is enabled. SettingsViewModel builds one
 * item per source from the wearables service and forwards the page's appearing and disappearing
 * commands to every item. An item enables its source directly when access is already possible.
 * Otherwise, for the two handled keys, it pushes an access page and tracks it with a
 * TaskCompletionSource, which the appearing, disappearing and setter paths complete before access
 * is rechecked. When an item becomes checked it invokes a callback that unchecks every other item.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Utilities;
using Xamarin.Forms;
using LORVINOR.Forms.Resources;
using Acr.UserDialogs;
using System;

namespace LORVINOR.Forms
{
    public class SettingsViewModel : ViewModelBase
    {
        #region Private properties

        ListViewState _listState;

        readonly IWearablesService _wearablesService;

        #endregion
        #region Public properties

        public SmartObservableCollection<WearableViewModel> WearablesSource
        {
            get => _wearablesSource;
            set
            {
                // Assigning an equal collection does nothing; a different one also re-notifies the
                // appearing and disappearing commands alongside the collection.
                if (Equals(_wearablesSource, value)) return;

                _wearablesSource = value;

                OnPropertyChanged(nameof(AppearingCommand));
                OnPropertyChanged(nameof(BeforeDisappearingCommand));
                OnPropertyChanged(nameof(WearablesSource));
            }
        }
        private SmartObservableCollection<WearableViewModel> _wearablesSource = new SmartObservableCollection<WearableViewModel>();
        #endregion

        public SettingsViewModel(ContentPageBase page, IWearablesService wearablesService) : base(page)
        {
            _wearablesService = wearablesService;
            Initialize();
        }

        #region Methods
        void Initialize()
        {
            if (_wearablesService != null)
            {
                foreach (var source in _wearablesService.GetWearablesSources())
                {
                    // Each item gets SetDisableAllSource so that checking it can switch the others
                    // off; a null service leaves the list empty.
                    WearablesSource.Add(new WearableViewModel(Page, source, SetDisableAllSource));
                }
            }
            // The setter ignores equal values, so no notification fires if the state already
            // equals Default.
            ListState = ListViewState.Default;
        }

        public bool IsDataLoading => ListState == ListViewState.Loading;

        public ListViewState ListState
        {
            get { return _listState; }
            set
            {
                if (_listState == value)
                    return;

                // IsDataLoading is derived from ListState and has no setter, so it is re-notified
                // only when SetProperty reports a real change.
                var isSet = SetProperty(ref _listState, value);

                if (isSet)
                {
                    OnPropertyChanged(nameof(IsDataLoading));
                }
            }
        }

        #endregion

        #region Commands
        public ICommand BackCommand =>
            LazyCommandInitializer(() => new ExtendedCommand(async () =>
           {
               await PopPageModalAsync();
           }));

        public ICommand AppearingCommand =>
            LazyCommandInitializer(() => new Command(NotifyWearablesAppearing));


        public ICommand BeforeDisappearingCommand =>
            LazyCommandInitializer(() => new Command(NotifyWearablesDisappearing));
       
        
        void NotifyWearablesAppearing()
        {
            if (WearablesSource is null)
                return;

            foreach (var item in WearablesSource)
            {
                item.OnAppearing();
            }
        }

        void NotifyWearablesDisappearing()
        {
            if (WearablesSource is null)
                return;

            foreach (var item in WearablesSource)
            {
                item.OnDisappearing();
            }
        }

        /// <summary>
        /// Each other item goes through the IsAvalible setter, so a pending access task on it is
        /// completed with false and its source is marked DisabledByUser; items already unchecked
        /// are skipped by the setter's equality check.
        /// </summary>
        private void SetDisableAllSource(WearableViewModel enableWearable)
        {
            foreach(var item in WearablesSource)
            {
                if (item != enableWearable)
                    item.IsAvalible = false;
            }
        }
        #endregion
    }

    public class WearableViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing field for the checkbox; SetAvalibleCheckBox writes it directly to bypass the
        /// setter's enable and disable logic.
        /// </summary>
        bool _isAvalible = false;

        private readonly IWearableSource _source;
        /// <summary>
        /// Handed to the access page; null whenever no access flow is in progress.
        /// </summary>
        private TaskCompletionSource<bool> taskAccessScreen;

        /// <summary>
        /// Set when an access page is pushed; the first OnAppearing that sees a pending task only
        /// clears it.
        /// </summary>
        private bool accessScreenOpenFlag = false;
        private Action<WearableViewModel> _onSetAvalible;
        public WearableViewModel(ContentPageBase page, IWearableSource source, Action<WearableViewModel> onSetAvalible) : base(page)
        {
            _source = source;
            _onSetAvalible = onSetAvalible;

            // Available sources settle their checkbox asynchronously, after the constructor
            // returns; for unavailable ones, false equals the initial value, so the setter returns
            // at once.
            if(source.IsAvailable)
            {
                UpdateEnableState();
            }
            else
            {
                IsAvalible = false;
            }

        }
        /// <summary>
        /// The display name is looked up in the resource strings by the key's ToString text.
        /// </summary>
        public string WearablesName => Strings.ResourceManager.GetString(_source.NameKey.ToString());
        public ImageSource WearablesImage => _source.ImagePath;

        public bool IsAvalible
        {
            get => _isAvalible;
            set
            {
                if (_isAvalible == value)
                    return;

                // Checking does not store the value here; the field changes only once access is
                // confirmed, so the box stays unchecked while an access page is open.
                if (value)
                {
                    TryToEnableWearable();
                }
                else
                {
                    // Unchecking first resolves any pending access page with false, then marks the
                    // source DisabledByUser.
                    if(this.taskAccessScreen != null && !taskAccessScreen.Task.IsCompleted)
                    {
                        accessScreenOpenFlag = false;
                        taskAccessScreen.TrySetResult(false);
                    }
                    _source.AdjustState(Core.WearableSourceState.DisabledByUser);
                    SetProperty(ref _isAvalible, value);
                }
            }
        }

        /// <summary>
        /// Records Enabled or Disabled on the source to match the access check, then sets the
        /// checkbox without going through the setter.
        /// </summary>
        private async void UpdateEnableState()
        {
            var accessEnabled = await _source.IsAccessPossible();
            await _source.AdjustState(accessEnabled ? Core.WearableSourceState.Enabled : Core.WearableSourceState.Disabled);

            SetAvalibleCheckBox(accessEnabled);
        }

        private void SetAvalibleCheckBox(bool accessEnabled)
        {
            _isAvalible = accessEnabled;
            // When checked, the callback unchecks the other items before the change notification
            // is raised.
            if(_isAvalible)
                _onSetAvalible.Invoke(this);

            OnPropertyChanged(nameof(IsAvalible));
        }

        private async void TryToEnableWearable()
        {
            var accessEnabled = await _source.IsAccessPossible();
            if (accessEnabled)
            {
                await _source.AdjustState(Core.WearableSourceState.Enabled);
                SetAvalibleCheckBox(accessEnabled);
            }
            else
            {
                // Only these two keys have access pages; for any other key the box stays unchecked
                // and nothing is shown.
                switch (_source.NameKey)
                {
                    case Models.WearableKey.POSEIDON:
                        taskAccessScreen = new TaskCompletionSource<bool>();
                        accessScreenOpenFlag = true;
                        await PushPageAsync(new AppleHealthAccessPage(_source, taskAccessScreen));
                        // Suspends until the access page, OnAppearing, OnDisappearing or the
                        // setter completes the task.
                        await taskAccessScreen.Task;
                        break;
                    case Models.WearableKey.FITBIT:
                        taskAccessScreen = new TaskCompletionSource<bool>();
                        accessScreenOpenFlag = true;
                        await PushPageAsync(new FitBitAccessPage(_source, taskAccessScreen));
                        await taskAccessScreen.Task;
                        break;
                }
            }
        }

        /// <summary>
        /// Trace: after a push the flag is true and the task is pending, so the first call clears
        /// the flag and returns. A later call with the task still pending completes it with true,
        /// drops it and rechecks. If the page already completed the task, it is dropped and access
        /// is rechecked.
        /// </summary>
        public void OnAppearing()
        {
            if (taskAccessScreen != null)
            {
                if (taskAccessScreen.Task.IsCompleted)
                {
                    accessScreenOpenFlag = false;
                    taskAccessScreen = null;
                    RecheckAccess();
                }
                else
                {
                    if (accessScreenOpenFlag)
                    {
                        accessScreenOpenFlag = false;
                        return;
                    }

                    taskAccessScreen?.TrySetResult(true);
                    taskAccessScreen = null;
                    RecheckAccess();
                }
            }
        }

        /// <summary>
        /// A pending task is completed here only once the flag has been cleared; the task is kept,
        /// so the next OnAppearing sees it completed and rechecks access.
        /// </summary>
        public async void OnDisappearing()
        {
            if(taskAccessScreen != null)
            {
                if (!taskAccessScreen.Task.IsCompleted && !accessScreenOpenFlag)
                {
                    taskAccessScreen?.TrySetResult(true);

                    if (await this._source.IsAccessPossible())
                    {
                        await this._source.AdjustState(Core.WearableSourceState.Enabled);
                    }
                }
            }
        }

        /// <summary>
        /// Without access, shows the permissions alert and leaves the box unchecked; with access,
        /// marks the source Enabled. In both cases the checkbox is then updated, and a checked
        /// result unchecks the other items.
        /// </summary>
        private async void RecheckAccess()
        {
            var accessEnabled = await _source.IsAccessPossible();
            if (!accessEnabled)
            {
                await UserDialogs.Instance.AlertAsync(new AlertConfig()
                {
                    Title = Strings.HealthKit_NoPermissions_Title,
                    Message = Strings.HealthKit_NoPermissions_Message,
                    OkText = Strings.General_OkayText
                });
            }
            else
            {
                await _source.AdjustState(Core.WearableSourceState.Enabled);
            }
            SetAvalibleCheckBox(accessEnabled);
        }
    }
}
