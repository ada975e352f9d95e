/*
 * Share file types; Pdf has the same value as PDF, and both display as pdf.
 */
using LORVINOR.Core.Extensions;

namespace LORVINOR.OSDepend
{
    public enum ShareFileType
    {
        [EnumHelper(DisplayName = "pdf")] PDF,
        [EnumHelper(DisplayName = "pdf")] Pdf = PDF,
    }
}
