/*
 * HTTP timing contract: Start takes a URL and method and returns an IHttpMetric, and Stop takes
 * the URL and the response code.
 */
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Interfaces
{
    public interface IHttpMetric
    {
        protected const string SCREEN = "SCREEN";
        protected const string URL = "URL";

        [MethodImpl(MethodImplOptions.NoInlining)]
        IHttpMetric Start(string url, string method);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Stop(string url, int responseCode);
    }
}
