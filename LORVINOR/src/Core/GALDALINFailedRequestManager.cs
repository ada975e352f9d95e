/*
 * Keeps requests to the service object that need another try, stores the queue in the cache under
 * one key, and replays queued requests on a timer by calling, through reflection, the method named
 * in each request. A request with an attempt count of zero is called at once. Any other request is
 * queued, and the timer is started. The constructor builds the timer before restoring the queue
 * from the cache, because the restore may start it. One lock guards the list, its cache copy and
 * the timer's start and stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Timers;
using LORVINOR.Utilities;


namespace LORVINOR.Core
{
    public class GALDALINFailedRequestManager : IDisposable
    {

        private List<GALDALINRequestWrapper> RequestList { get; set; } = new List<GALDALINRequestWrapper>();
        private Timer timer;
        private readonly string requestListCachePrefix = "Core.Caching.RequestList";
        private readonly object requestListLock = new object();

        public GALDALINFailedRequestManager() 
        {
            // The setting is read as whole minutes, so a value of 5 gives a 300000 ms timer.
            TimerInterval = new TimeSpan(0, AppConfiguration.Current.Get(x => x.Settings.RequestRetryIntervalMinutes), 0);
            InitializeTimer(TimerInterval);
            RefreshListFromCache();
        }

        public TimeSpan TimerInterval { get;}

        public void RegisterRequestForRetry(string methodNameToInvoke, GALDALINRequestRetryParams retryParams)
        {
            var request = new GALDALINRequestWrapper()
            {
                MethodNameToInvoke = methodNameToInvoke,
                RetryParams = retryParams
            };

            // A count of zero skips the queue: it becomes 1 and the call runs at once on the
            // caller's thread.
            if(request.RetryParams.RetryAttemptCount == 0)
            {
                request.RetryParams.RetryAttemptCount++;
                PerformRetry(request);
            }
            else
            {
                lock (requestListLock)
                {
                    RequestList.Add(request);
                    // The whole list is rewritten under the single key on every change, so the
                    // cached copy matches the list.
                    Dependencies.Caching.Set(requestListCachePrefix, RequestList, TimeSpan.FromDays(365));
                    if (!timer.Enabled)
                    {
                        timer.Start();
                    }
                }
            }
            
        }

        private void RefreshListFromCache()
        {
            var cachedListResponse = Dependencies.Caching.Get<List<GALDALINRequestWrapper>>(requestListCachePrefix, null, retrievalMode: CacheRetrievalMode.UseCache);
            var cachedList = cachedListResponse?.Result?.Data;

            RequestList = cachedList ?? new List<GALDALINRequestWrapper>();

            if (RequestList.Count > 0 && !timer.Enabled)
            {
                timer.Start();
            }
        }

        private void InitializeTimer(TimeSpan interval)
        {
            Logger.Current.Debug($"Initializing GALDALINFailedRequestManager timer with interval of [{interval.TotalMilliseconds}ms].");
            timer = new Timer(interval.TotalMilliseconds);
            timer.Elapsed += OnTimerElapsed;
        }

        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {

            lock (requestListLock)
            {
                // The loop walks backwards so that RemoveAt(i) never shifts items that have not
                // been visited yet.
                for (int i = RequestList.Count - 1; i >= 0; i--)
                {
                    var retryRequest = RequestList.ElementAt(i);
                    // With a maximum of 3, a count of 3 is retried with count 4, while a count of
                    // 4 is dropped without a call.
                    if (retryRequest.RetryParams.RetryAttemptCount <= AppConfiguration.Current.Get(x => x.Settings.RequestRetryMaxAttempts))
                    {
                        retryRequest.RetryParams.RetryAttemptCount++;
                        PerformRetry(retryRequest);
                    }
                    // Each item leaves the list after its pass, whether it was retried or not.
                    RequestList.RemoveAt(i);
                }

                Dependencies.Caching.Set(requestListCachePrefix, RequestList, TimeSpan.FromDays(365));

                if (RequestList.Count == 0)
                {
                    timer.Stop();
                }
            }

        }

        private void PerformRetry(GALDALINRequestWrapper requestObj)
        {
            // The method is looked up by name on the runtime type of the service object and is
            // called with (data, attempt count), so the target must take those two arguments.
            MethodInfo method = Dependencies.GALDALINServices.GetType().GetMethod(requestObj.MethodNameToInvoke);
            object data = requestObj.RetryParams.Data;
            int retryAttemptCount = requestObj.RetryParams.RetryAttemptCount;
            method.Invoke(Dependencies.GALDALINServices, new object[] { data, retryAttemptCount });

        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }

    }
}
