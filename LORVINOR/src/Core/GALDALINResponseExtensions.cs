/*
 * Fluent helpers for service responses. Each LogGALDALINResponse overload writes a debug line with
 * the caller's file path, member name and status code, then returns the same object so calls can
 * chain. The Task overload awaits first and skips logging when the result is null.
 * AssertStatusCode passes the response through only when its status matches, and otherwise throws
 * GALDALINException.
 */
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    public static class GALDALINResponseExtensions
    {
        /// <summary>
        /// The compiler fills in caller path and member at the call site unless they are passed
        /// explicitly, as the Task overload does so the original caller is logged.
        /// </summary>
        public static GALDALINResponse LogGALDALINResponse(this GALDALINResponse obj, [System.Runtime.CompilerServices.CallerFilePath]string callerPath = "", [System.Runtime.CompilerServices.CallerMemberName]string callerMember = "")
        {
            Logger.Current.Debug("{0}.{1} Response Status: {2}", callerPath, callerMember, obj.StatusCode);
            return obj;
        }

        public static GALDALINResponse<T> LogGALDALINResponse<T>(this GALDALINResponse<T> obj, [System.Runtime.CompilerServices.CallerFilePath]string callerPath = "", [System.Runtime.CompilerServices.CallerMemberName]string callerMember = "")
        {
            Logger.Current.Debug("{0}.{1} Response Status: {2}", callerPath, callerMember, obj.StatusCode);
            return obj;
        }

        /// <summary>
        /// Awaits the service call, then logs its response as above.
        /// </summary>
        public static async System.Threading.Tasks.Task<T> LogGALDALINResponse<T>(this System.Threading.Tasks.Task<T> task, [System.Runtime.CompilerServices.CallerFilePath]string callerPath = "", [System.Runtime.CompilerServices.CallerMemberName]string callerMember = "") where T : GALDALINResponse
        {
            var obj = await task;
            obj?.LogGALDALINResponse(callerPath, callerMember);
            return obj;
        }

        /// <summary>
        /// Example: a response with StatusCode 404 asserted against 200 throws "Unexpected status
        /// code 404, expected 200." and carries 404 on the exception.
        /// </summary>
        public static GALDALINResponse<T> AssertStatusCode<T>(this GALDALINResponse<T> obj, int statusCode) => obj.StatusCode == statusCode ? obj : throw new GALDALINException($"Unexpected status code {obj.StatusCode}, expected {statusCode}.", obj.StatusCode);
    }
}
