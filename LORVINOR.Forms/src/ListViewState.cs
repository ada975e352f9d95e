/*
 * List view states. NoData and NoItem are both aliases with the same value as Empty.
 */
namespace LORVINOR.Forms
{
    public enum ListViewState
    {
        Default,
        Loading,
        Empty,
        NoSearchResults,
        Error,
        Hidden,
        NoData = Empty,
        NoItem = Empty,
    }
}
