namespace LORVINOR.Models
{
    /// <summary>
    /// Represents a type of update that were made to the list of activities
    /// </summary>
    public enum ActivityUpdateType
    {
        /// <summary>
        /// Activity was added to activity list
        /// </summary>
        Add,

        /// <summary>
        /// Activity was deleted from activity list
        /// </summary>
        Delete,
        
        /// <summary>
        /// Activity was updated
        /// </summary>
        Update
    }
}
