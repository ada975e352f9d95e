/*
 * Subclass of CdeService that holds a second CdeService, an ITraceMetric and the trace name
 * "make_payment_request" as a constant.
 */
using LORVINOR.Core.Interfaces;

namespace LORVINOR.Core.APIProxy.CustomApi
{
    public class ExtendedCdeService : CdeService
    {
        private const string MakePaymentTraceKey = "make_payment_request";

        private readonly CdeService _makePaymentCdeService;
        private readonly ITraceMetric _traceMetric;
    }
}
