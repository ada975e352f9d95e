/*
 * Lists the two ways a barcode can be entered: camera or manual.
 */
namespace LORVINOR.Forms
{
    public enum BarcodeEntryMode
    {
        Camera = 0,
        Manual = 1
    }
}
