/*
 * View model for a billing history screen that keeps a start/end date range, loads the first page
 * of billing records whenever either date property changes, and appends later pages through an
 * infinite-scroll collection. ChangeDate keeps the range ordered and within 179 days by adjusting
 * the other date's backing field, then sets the chosen date through its property, and that setter
 * starts the reload. HandleResult applies first-page results on the main thread, and
 * OnLoadMoreBillingHistory fetches later pages. Two cancellation token sources, cancelled by
 * CancelLoading, let late responses be dropped. ShareHandler asks the service for a report of the
 * current range and items and hands the resulting stream to the share service.
 */
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.OSDepend;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class BillingHistoryViewModel : ViewModelBase
    {
        #region Private fields
        private readonly LORVINOR.Core.IPFX _galdalinService;
        private readonly LORVINOR.OSDepend.IShareService _shareService;

        private bool _isReportSharing;
        private ListViewState _listState;
        /// <summary>
        /// Read by the collection's OnCanLoadMore lambda. Each date change sets it to true, each
        /// response sets it from HasNext, and a failed first-page load sets it to false.
        /// </summary>
        private bool _canLoadMore;

        private int _currentPage;
        private DateTime _startDate;
        private DateTime _endDate;
        private bool _isVisibleWarning;
        private Color _startDateBorder;
        private Color _endDateBorder;
        /// <summary>
        /// Largest allowed gap in days between start and end dates, enforced only in ChangeDate.
        /// </summary>
        private readonly int _maxDateRange;

        private readonly LORVINOR.Forms.Resources.IResourceService _resourceService;

        /// <summary>
        /// Each first-page load replaces this with a new source, so CancelLoading affects only the
        /// most recent load. HandleResult checks it before applying a response.
        /// </summary>
        private CancellationTokenSource _loadItemCancellationToken;
        /// <summary>
        /// Replaced on each load-more call and checked after the request returns, so a newer call
        /// or CancelLoading discards the older page.
        /// </summary>
        private CancellationTokenSource _loadMoreItemCancellationToken;

        private string _errorMessage;
        private int _pageSize;

        #endregion

        #region ctor
        public BillingHistoryViewModel(ContentPageBase page, LORVINOR.Core.IPFX galdalinService, LORVINOR.OSDepend.IShareService shareService, LORVINOR.Forms.Resources.IResourceService resourceService)
            : base(page)
        {
            _canLoadMore = true;
            _pageSize = 100;
            _galdalinService = galdalinService;
            _shareService = shareService;
            _resourceService = resourceService;

            _maxDateRange = 179;

            // Both borders start grey. SetActiveBorderDate switches one to purple, and ChangeDate
            // turns it back to grey.
            _startDateBorder = _resourceService.Get<Color>(ResourceKeys.Global_Colors_Date_Background_Grey);
            _endDateBorder = _resourceService.Get<Color>(ResourceKeys.Global_Colors_Date_Background_Grey);

            // The collection calls OnLoadMoreBillingHistory for further pages and asks
            // _canLoadMore whether any remain.
            BillingHistory =  new InfiniteScrollCollection<BillingHistoryModel>
            {
                OnLoadMore = OnLoadMoreBillingHistory,
                OnCanLoadMore = () => _canLoadMore
            };

            // The end date goes into the field first because the StartDate setter starts the
            // initial load, which must already see the final range of today minus 30 days to
            // today.
            _endDate = DateTime.Today;
            StartDate = _endDate.AddDays(-30);
        }
        #endregion

        #region Public properties
        public ListViewState ListState
        {
            get
            {
                return _listState;
            }

            set
            {
                if (_listState != value)
                {
                    // IsDataLoading is derived from this value, so its change is raised here as
                    // well.
                    SetProperty(ref _listState, value);
                    OnPropertyChanged(nameof(IsDataLoading));
                }
            }
        }

        public bool IsReportSharing
        {
            get
            {
                return _isReportSharing;
            }

            set
            {
                if (_isReportSharing != value)
                {
                    SetProperty(ref _isReportSharing, value);
                }
            }
        }

        public Color StartDateBorder
        {
            get
            {
                return _startDateBorder;
            }

            set
            {
                if (_startDateBorder != value)
                {
                    SetProperty(ref _startDateBorder, value);
                }
            }
        }

        public Color EndDateBorder
        {
            get
            {
                return _endDateBorder;
            }

            set
            {
                if (_endDateBorder != value)
                {
                    SetProperty(ref _endDateBorder, value);
                }
            }
        }

        public bool IsVisibleWarning
        {
            get
            {
                return _isVisibleWarning;
            }

            set
            {
                if (_isVisibleWarning != value)
                {
                    SetProperty(ref _isVisibleWarning, value);
                }
            }
        }

        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }

            set
            {
                // Ordinal comparison, so only an exact text change raises a notification.
                if (!string.Equals(_errorMessage, value,StringComparison.Ordinal))
                {
                    SetProperty(ref _errorMessage, value);
                }
            }
        }

        public InfiniteScrollCollection<BillingHistoryModel> BillingHistory { get; }

        public bool IsDataLoading
            => ListState == ListViewState.Loading;

        /// <summary>
        /// Not raised automatically. HandleResult raises it after each first-page response.
        /// </summary>
        public bool HasDataToShare
            => BillingHistory.Any();

        public int PageSize
        {
            get
            {
                return _pageSize;
            }

            set
            {
                if (_pageSize != value)
                {
                    // Used as the page size of the first-page request in LoadItemsAsync.
                    _pageSize = value;
                    OnPropertyChanged(nameof(PageSize));
                }
            }
        }

        public int CurrentPage
        {
            get
            {
                return _currentPage;
            }

            set
            {
                if (_currentPage != value)
                {
                    SetProperty(ref _currentPage, value);
                }
            }
        }

        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }

            set
            {
                // Only a different value re-enables paging and starts a new first-page load, which
                // is not awaited.
                if (_startDate != value)
                {
                    _startDate = value;
                    OnPropertyChanged(nameof(StartDate));

                    _canLoadMore = true;
                    LoadItemsAsync().DoNotAwait();
                }
            }
        }

        public DateTime EndDate
        {
            get
            {
                return _endDate;
            }

            set
            {
                // Same as StartDate: a new value re-enables paging and starts a reload that is not
                // awaited.
                if (_endDate != value)
                {
                    _endDate = value;
                    OnPropertyChanged(nameof(EndDate));

                    _canLoadMore = true;
                    LoadItemsAsync().DoNotAwait();
                }
            }
        }

        #endregion

        #region Commands

        public ICommand ShareCommand
        {
            get
            {
                return LazyCommandInitializer(() => new ExtendedCommand(ShareHandler));
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Highlights the border of whichever date picker is being edited.
        /// </summary>
        public void SetActiveBorderDate(bool isStartDate)
        {
            if (isStartDate)
            {
                StartDateBorder = _resourceService.Get<Color>(ResourceKeys.Global_Colors_PFPurpleLight);
            }
            else
            {
                EndDateBorder = _resourceService.Get<Color>(ResourceKeys.Global_Colors_PFPurpleLight);
            }
        }

        /// <summary>
        /// Writes the other date's field directly so that only one reload runs, from the property
        /// set last. Example with day numbers: end is day 200 and the new start is day 10. Because
        /// 10 + 179 = 189 &lt; 200, the end becomes day 189 and the warning shows, then StartDate =
        /// 10 triggers the load.
        /// </summary>
        public void ChangeDate(DateTime dateTime, bool isStartDate)
        {
            if (isStartDate)
            {
                if (_endDate > dateTime.AddDays(_maxDateRange))
                {
                    _endDate = dateTime.AddDays(_maxDateRange);
                    IsVisibleWarning = true;
                }
                else
                {
                    IsVisibleWarning = false;
                }

                // Keeps start before end. If the new start is day 50 and the end is day 50, the
                // end becomes day 51.
                if (dateTime >= _endDate)
                {
                    _endDate = dateTime.AddDays(1);
                }

                // The end field changed without its setter, so its notification is raised by hand
                // before the StartDate setter starts the load.
                OnPropertyChanged(nameof(EndDate));
                StartDate = dateTime;
                StartDateBorder = _resourceService.Get<Color>(ResourceKeys.Global_Colors_Date_Background_Grey);
            }
            else
            {
                // Mirror of the start branch. With start day 0 and new end day 300, the start
                // becomes day 121 (300 − 179) and the warning shows.
                if (_startDate < dateTime.AddDays(-_maxDateRange))
                {
                    _startDate = dateTime.AddDays(-_maxDateRange);
                    IsVisibleWarning = true;
                }
                else
                {
                    IsVisibleWarning = false;
                }

                // An end on or before the start moves the start to one day before the new end.
                if (dateTime <= _startDate)
                {
                    _startDate = dateTime.AddDays(-1);
                }
                
                OnPropertyChanged(nameof(StartDate));
                EndDate = dateTime;
                EndDateBorder = _resourceService.Get<Color>(ResourceKeys.Global_Colors_Date_Background_Grey);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Always restarts at page 1 and shows the loading state. HandleResult is passed to the
        /// service call as a callback and is also applied to the awaited result.
        /// </summary>
        private async Task LoadItemsAsync()
        {
            CurrentPage = 1;
            ListState = ListViewState.Loading;

            _loadItemCancellationToken = new CancellationTokenSource();

            HandleResult(await this.ProcessRequest(x => x.GetBillingHistoryAsync(StartDate, EndDate, CurrentPage, PageSize, HandleResult)));
        }

        private void HandleResult(GALDALINServicesResponse<LORVINOR.Models.BillingHistory> billingHistoryResponse)
        {
            // Drops the response if the latest first-page load was cancelled.
            if (_loadItemCancellationToken != null && _loadItemCancellationToken.IsCancellationRequested)
            {
                return;
            }

            // The bound collection and properties are updated on the UI thread.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                var billingHistory = billingHistoryResponse.Result;

                if (billingHistoryResponse.Error == null && billingHistory != null)
                {
                    // A non-empty first page replaces the whole collection. An empty page clears
                    // it and shows the Empty state.
                    if (billingHistory.BillingHistoryList.Count != 0)
                    {
                        BillingHistory.Reset(billingHistory.BillingHistoryList);
                        ListState = ListViewState.Default;
                    }
                    else
                    {
                        BillingHistory.Clear();
                        ListState = ListViewState.Empty;
                    }
                    _canLoadMore = billingHistory.HasNext;
                }
                else
                {
                    // Without a connection it shows the no-internet message and returns early.
                    // That leaves the current items and _canLoadMore as they are and skips the
                    // HasDataToShare notification.
                    if (!CheckConnection)
                    {
                        ListState = ListViewState.Error;
                        ErrorMessage = Strings.BillingHistory_NoInternetConnection;
                        return;
                    }

                    BillingHistory.Clear();

                    // Uses the first error message from a GALDALINException<ErrorResponse> if
                    // there is one, and otherwise the generic error text.
                    ErrorMessage = billingHistoryResponse.Error is GALDALINException<ErrorResponse> galdalinException ? galdalinException.Result?.Errors?.FirstOrDefault()?.Message ?? Strings.General_ErrorOccurredDescription : Strings.General_ErrorOccurredDescription;
                    ListState = ListViewState.Error;
                    _canLoadMore = false;
                }

                OnPropertyChanged(nameof(HasDataToShare));
            });
        }

        /// <summary>
        /// Cancels both the first-page load and the load-more request. A response that is already
        /// in flight is ignored when it arrives, not stopped.
        /// </summary>
        public void CancelLoading()
        {
            _loadItemCancellationToken?.Cancel();
            _loadMoreItemCancellationToken?.Cancel();
        }

        /// <summary>
        /// async void, so it runs as a command handler. IsReportSharing stays true for the request,
        /// the share and a 500 ms delay after them.
        /// </summary>
        private async void ShareHandler()
        {
            IsReportSharing = true;

            var response = await _galdalinService.GenerateBillingHistoryReportAsync(StartDate, EndDate, BillingHistory);

            // A service error shows the error popup. A successful response with a null stream
            // shares nothing.
            if (response.Error != null)
            {
                ShowErrorPopup();
            }
            else
            {
                Stream file = response.Result;
                if (file != null)
                {
                    // The dates are written as day, full month name and year in the shared file's
                    // title.
                    await _shareService.Share(file, $"Payment History from {StartDate:dd-MMMM-yyyy} to {EndDate:dd-MMMM-yyyy}", ShareFileType.Pdf);
                }
            }

            await Task.Delay(500);
            IsReportSharing = false;
        }

        /// <summary>
        /// Shows the report-download message with an OK button and does not wait for the popup to
        /// close.
        /// </summary>
        public void ShowErrorPopup()
        {
            PopupOptionModel primaryCommand = new PopupOptionModel
            {
                Title = Strings.General_ErrorOccurredTitle,
                SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                PrimaryButtonText = Strings.General_OkText,
                PrimaryCommand = null
            };

            new ExtendedConfirmationPopup(Strings.BillingHistory_DownloadReportNoInternet, primaryCommand).ShowAsync();
        }

        /// <summary>
        /// Loads one later page with no callback. It returns null if cancelled, an empty collection
        /// if the response has no list, and otherwise the page's items after queueing them to be
        /// appended.
        /// </summary>
        private async Task<IEnumerable<BillingHistoryModel>> OnLoadMoreBillingHistory(int pageNumber, int pageSize)
        {
            _loadMoreItemCancellationToken?.Cancel();
            _loadMoreItemCancellationToken = new CancellationTokenSource();

            var resultReponse = await _galdalinService.GetBillingHistoryAsync(StartDate, EndDate, pageNumber, pageSize, null);
            var billingHistoryResult = resultReponse.Result;

            // Cancellation is checked only after the request finishes, so the network call still
            // completes.
            if (_loadMoreItemCancellationToken != null && _loadMoreItemCancellationToken.IsCancellationRequested)
            {
                return null;
            }

            if (billingHistoryResult?.BillingHistoryList == null)
            {
                return new InfiniteScrollCollection<BillingHistoryModel>();
            }

            // The append runs on the UI thread. _canLoadMore is updated right away, possibly
            // before that append has run.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                BillingHistory.AddRange(billingHistoryResult.BillingHistoryList);
            });

            _canLoadMore = billingHistoryResult?.HasNext ?? false;
            return billingHistoryResult?.BillingHistoryList;
        }
        #endregion
    }
}
