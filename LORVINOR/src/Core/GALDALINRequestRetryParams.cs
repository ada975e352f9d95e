/*
 * Carries a request's payload and its attempt count, which the retry manager raises before each
 * call.
 */
namespace LORVINOR.Core
{
    public class GALDALINRequestRetryParams
    {
        public GALDALINRequestRetryParams(object data, int retryAttemptCount)
        {
            Data = data;
            RetryAttemptCount = retryAttemptCount;
        }

        public object Data { get; set; }
        public int RetryAttemptCount { get; set; }
    }
}
