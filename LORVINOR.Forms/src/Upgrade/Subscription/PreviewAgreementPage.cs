/*
 * Opens a PDF stream in the base viewer page under the general agreement title, passing
 * saveFileName through unchanged.
 */
using System.IO;
using LORVINOR.Forms.Pdf;
using LORVINOR.Forms.Resources;

namespace LORVINOR.Forms.Upgrade.Subscription
{
    internal class PreviewAgreementPage:PdfViewerPage
    {
        public PreviewAgreementPage(string saveFileName, Stream pdfFileStream)
            : base(Strings.General_Agreement, saveFileName, pdfFileStream)
        {

        }
    }
}
