/*
 * Two fetch modes; Normal is 0 and is therefore the default value.
 */
namespace LORVINOR.Models
{
    public enum FetchState
    {
        Normal,
        Force
    }
}
