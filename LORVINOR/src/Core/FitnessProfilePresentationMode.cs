/*
 * Two fitness profile presentation modes: Single is 0, Flow is 1.
 */
namespace LORVINOR.Core;

public enum FitnessProfilePresentationMode
{
    Single,
    Flow
}
