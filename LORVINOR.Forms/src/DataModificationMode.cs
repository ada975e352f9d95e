namespace LORVINOR.Forms
{
    /// <summary>
    /// What a page did to the data it was given: nothing, saved it, or deleted it.
    /// </summary>
    public enum DataModificationMode
    {
        None,
        Saved,
        Deleted
    }
}
