namespace LORVINOR.Core.CtaModel;

/// <summary>
/// The call-to-action fields MobileCtaResponseUnAuth shares; no caller reads one yet.
/// </summary>
public class MobileCtaResponse
{
}
