/*
 * Declares three web view content kinds, Internet, StringData and LocalFile, as enum values.
 */
namespace LORVINOR.Forms
{
    public enum WebViewContentType
    {
        Internet,
        StringData,
        LocalFile
    }
}
