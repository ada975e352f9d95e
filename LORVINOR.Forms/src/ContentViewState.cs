/*
 * Content view states. Full has the same value as AlternateC, so the two compare equal.
 */
namespace LORVINOR.Forms
{
    public enum ContentViewState
    {
        Default,
        Loading,
        Error,
        AlternateA,
        AlternateB,
        AlternateC,
        Full = AlternateC,
    }
}
