/*
 * Pairs a service method name with the retry parameters for replay.
 */
namespace LORVINOR.Core
{
    public class GALDALINRequestWrapper
    {
        public string MethodNameToInvoke { get; set; }

        public GALDALINRequestRetryParams RetryParams { get; set; }

    }
}
