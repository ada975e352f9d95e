/*
 * Flow controller holding a settable pending link intent and its handler.
 */
namespace LORVINOR.Core;

public interface IDeeplinkService : IFlowController
{
    LinkIntent PendingLinkIntent { get; set; }

    void HandlePendingDeeplink();
}
