/*
 * Layout display states; AlternateA is an alias with NoFilterResult's value, 3.
 */
namespace LORVINOR.Forms
{
    public enum ExtendedStackLayoutState
    {
        Default = 0,
        Loading = 1,
        Empty = 2,
        NoFilterResult = 3,
        NoSearchResults = 4,
        Error = 5,
        AlternateA = NoFilterResult
    }
}
