namespace LORVINOR.Forms.ExtensionMethods
{
    /// <summary>
    /// Which key tag code a view draws: the pages choose by the extended member ID feature and
    /// membership kind.
    /// </summary>
    public enum QRCodeSuffix
    {
        None,
        Mobile,
        Classic,
        Plus,
        Random,
        Large
    }
}
