/*
 * Two rules naming how local and remote configuration are combined.
 */
namespace LORVINOR.Core;

public enum CombineConfigRule
{
    LocalPriorToRemoteDefault,
    LocalOnlyForUnauth
}
