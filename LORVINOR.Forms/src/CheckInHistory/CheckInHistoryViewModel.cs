/*
 * Loads the check-in history for one calendar month into an infinite-scroll collection and shares
 * it as a PDF report. Setting CurrentMonth starts LoadItemsAsync, which requests page 1 and sends
 * both the service callback and the awaited result through HandleResult. HandleResult replaces the
 * list on the main thread unless that load's token was cancelled. Later pages come from
 * OnLoadMoreCheckInHistory while canLoadMore allows it, and each response updates canLoadMore. The
 * home club from the last successful first-page response goes into the shared report.
 */
using System;
using LORVINOR.Models;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Linq;
using System.Threading;
using LORVINOR.Core;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Essentials;
using Acr.UserDialogs;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using LORVINOR.Forms.Resources;

namespace LORVINOR.Forms.CheckInHistory
{
    public class CheckInHistoryViewModel : ViewModelBase
    {
        #region Fields

        private DateTime currentMonth;
        private ListViewState listState;
        /// <summary>
        /// Starts true so the collection may page before any response. It is reset to true on a
        /// month change, set from HasNext on success, and set false on a failed first load.
        /// </summary>
        private bool canLoadMore = true;
        /// <summary>
        /// Covers the first-page load. The second token covers paging, and CancelLoading cancels
        /// both.
        /// </summary>
        private CancellationTokenSource loadItemCancellationToken { get; set; }
        private CancellationTokenSource loadMoreItemCancellationToken { get; set; }
        private string homeClub;
        private int currentPage;
        private bool isReportSharing;
        /// <summary>
        /// Only the first-page request uses this size. Later pages use the size the collection
        /// passes in.
        /// </summary>
        public int PageSize { get; set; } = 500;

        #endregion

        #region Contructor

        public CheckInHistoryViewModel(ContentPageBase pageBase) : base(pageBase)
        {
            // The collection calls OnLoadMore for further pages only while OnCanLoadMore returns
            // true.
            this.CheckInsHistory = new InfiniteScrollCollection<CheckInModel>
            {
                OnLoadMore = OnLoadMoreCheckInHistory,
                OnCanLoadMore = () => canLoadMore
            };
        }

        #endregion

        #region Bindable Properties

        public DateTime CurrentMonth
        {
            get { return this.currentMonth; }
            set
            {
                // Assigning the month already shown does not reload.
                if (this.currentMonth != value)
                {
                    this.currentMonth = value;
                    canLoadMore = true;
                    // The load is not awaited, so the setter returns before any data arrives.
                    this.LoadItemsAsync().DoNotAwait();
                }
            }
        }

        public DateTime EndOfCurrentMonth
        {
            // Keeps the year and month and uses the month's day count as the day, with the time
            // part dropped. For example, a February in a leap year gives day 29.
            get => new DateTime(currentMonth.Year, currentMonth.Month, DateTime.DaysInMonth(currentMonth.Year, currentMonth.Month));
        }

        public ListViewState ListState
        {
            get { return this.listState; }
            set
            {
                // IsDataLoading is derived from ListState, so its change is raised only when
                // ListState actually changes.
                if (this.SetProperty(ref this.listState, value))
                    this.OnPropertyChanged(nameof(this.IsDataLoading));
            }
        }

        public InfiniteScrollCollection<CheckInModel> CheckInsHistory { get; }

        /// <summary>
        /// Does not notify by itself. HandleResult raises its change after each first-page
        /// response.
        /// </summary>
        public bool HasDataToShare => CheckInsHistory.Any();

        #endregion

        public bool IsDataLoading => this.ListState == ListViewState.Loading;

        /// <summary>
        /// Status if is report sharing or not in process
        /// </summary>
        public bool IsReportSharing
        {
            get => isReportSharing;
            set => SetProperty(ref isReportSharing, value);
        }

        public ICommand BackCommand =>
            this.LazyCommandInitializer(() => new ExtendedCommand(async () => await this.PopPageModalAsync(true), this, "CheckInHistoryViewModel.BackCommand"));

        public ICommand ShareCommand => this.LazyCommandInitializer(() => new ExtendedCommand(ShareHandler, this, "CheckInHistoryViewModel.Share"));

        /// <summary>
        /// Current loaded page
        /// </summary>
        public int CurrentPage
        {
            get => currentPage;
            set => SetProperty(ref currentPage, value);
        }

        private async Task LoadItemsAsync()
        {
            this.CurrentPage = 1;
            this.ListState = ListViewState.Loading;
            // The loads still running for the month shown before are cancelled, so their late
            // responses cannot replace this month's list.
            this.CancelLoading();
            // The local copy lets the callback and the awaited result check this load's token
            // rather than a newer one stored in the field.
            var loadCancellation = this.loadItemCancellationToken = new CancellationTokenSource();

            HandleResult(await this.ProcessRequest(x => x.GetCheckInsHistoryAsync(CurrentMonth, EndOfCurrentMonth, CurrentPage, PageSize, response => HandleResult(response, loadCancellation))), loadCancellation);
        }

        /// <summary>
        /// Handle the response from the API
        /// </summary>
        private void HandleResult(GALDALINServicesResponse<CheckInsHistory> checkInHistoryResponse, CancellationTokenSource loadCancellation)
        {
            // Once CancelLoading has been called or a newer load has started, this load's late
            // responses are dropped and the list keeps its current state.
            if (loadCancellation.IsCancellationRequested)
                return;

            // The cancellation check runs before this dispatch. A load cancelled after dispatch
            // still updates the list.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                var result = checkInHistoryResponse.Result;
                if (checkInHistoryResponse.Error == null && result != null)
                {
                    // A non-empty page replaces the whole list. An empty page clears it and shows
                    // the Empty state.
                    if (result.CheckIns.Count != 0)
                    {
                        this.CheckInsHistory.Reset(result.CheckIns);
                        this.ListState = ListViewState.Default;
                    }
                    else
                    {
                        this.CheckInsHistory.Clear();
                        this.ListState = ListViewState.Empty;
                    }
                    canLoadMore = result.HasNext;
                    this.homeClub = result.HomeClub;
                }
                else
                {
                    // On any error or missing result, the list is cleared and further paging is
                    // stopped.
                    this.CheckInsHistory.Clear();
                    this.ListState = ListViewState.Error;
                    canLoadMore = false;
                }
                this.OnPropertyChanged(nameof(this.HasDataToShare));
            });
        }

        /// <summary>
        /// Cancel loading data
        /// </summary>
        public void CancelLoading()
        {
            // The null-conditional calls do nothing for a token that has not been created yet.
            this.loadItemCancellationToken?.Cancel();
            this.loadMoreItemCancellationToken?.Cancel();
        }

        private async void ShareHandler()
        {
            IsReportSharing = true;
            // The report uses the homeClub from the last successful first page and every item
            // currently in the collection, including appended pages.
            var streamResult = await GALDALINServices.GenerateCheckinsReportAsync(homeClub, this.currentMonth, EndOfCurrentMonth, CheckInsHistory);
            if (streamResult.Error != null)
            {
                // A failed report shows an alert and nothing is shared.
                Device.BeginInvokeOnMainThread(() =>
                    UserDialogs.Instance.AlertAsync(Strings.CheckInHistory_DownloadReportNoInternet, Strings.General_OopsText));
            }
            else
            {
                var stream = streamResult.Result;
                if (stream != null)
                {
                    // The file name uses the culture's full month name, a dash and the four-digit
                    // year.
                    await ShareService.Share(stream, $"Check-In History {this.currentMonth:MMMM-yyyy}", ShareFileType.Pdf);
                }
            }
            // The sharing flag stays set for half a second after sharing returns.
            await Task.Delay(500);
            IsReportSharing = false;
        }

        private async Task<IEnumerable<CheckInModel>> OnLoadMoreCheckInHistory(int pageNumber, int pageSize)
        {
            // Cancelling the previous page request lets only the newest one reach the list.
            loadMoreItemCancellationToken?.Cancel();
            loadMoreItemCancellationToken = new CancellationTokenSource();

            // No callback is passed, so this request yields only the awaited response.
            var checkInHistoryResponse = await GALDALINServices.GetCheckInsHistoryAsync(CurrentMonth, EndOfCurrentMonth, pageNumber, pageSize, null);
            var checkInHistoryResult = checkInHistoryResponse.Result;
            // Returns null if a newer page request or CancelLoading has cancelled this one.
            if (loadMoreItemCancellationToken != null && loadMoreItemCancellationToken.IsCancellationRequested)
                return null;

            // An error or empty result returns an empty collection and leaves canLoadMore as it
            // was.
            if (checkInHistoryResult?.CheckIns == null)
            {
                return new InfiniteScrollCollection<CheckInModel>();
            }

            // Items are appended on the main thread and also returned to the caller.
            MainThread.BeginInvokeOnMainThread(() => CheckInsHistory.AddRange(checkInHistoryResult.CheckIns));

            canLoadMore = checkInHistoryResult?.HasNext ?? false;
            return checkInHistoryResult?.CheckIns;
        }
    }
}
