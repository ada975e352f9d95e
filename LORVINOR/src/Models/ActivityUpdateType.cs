/*
 * Names three change kinds; Add is 0 and is therefore the default.
 */
namespace LORVINOR.Models
{
    public enum ActivityUpdateType
    {
        Add,
        Delete,
        Update
    }
}
