using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    public static class GALDALINResponseExtensions
    {
        /// <summary>
        /// Caller file path and member name are filled in by the compiler at the call site; obj is
        /// returned so the call can be chained.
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
    }
}
