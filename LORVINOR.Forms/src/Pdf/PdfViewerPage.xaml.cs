/*
 * View model that writes the incoming PDF stream into a temporary folder and shares the written
 * file on request. The constructor first passes the folder name to FileUtility.Remove, then saves
 * the stream there and keeps the returned path in TempFilePath. SaveAgreementCommand runs
 * SaveAgreementHandler, which holds IsReportSharing true while sharing plus a short pause.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Sharpnado.Presentation.Forms;
using Xamarin.Essentials;

namespace LORVINOR.Forms.Pdf
{
    public class PdfViewerViewModel : ViewModelBase
    {
        private const string TempPdfStorageFolder = "temp_pdfs";
        private readonly IShareService _shareService;

        public PdfViewerViewModel(ContentPageBase pageBase, Stream pdfFileStream, IShareService shareService, string fileName) : base(pageBase)
        {
            _shareService = shareService;
            FileUtility.Remove(TempPdfStorageFolder);
            // The extension is appended here, so for fileName "report" the saved name is
            // "report.pdf".
            TempFilePath = FileUtility.SaveFile(pdfFileStream, $"{fileName}.pdf", TempPdfStorageFolder);
        }

        private string _tempFilePath;
        public string TempFilePath
        {
            get => _tempFilePath;
            set
            {
                // The comparison is ordinal, so paths that differ only in letter case count as
                // different and are stored.
                if (string.Equals(_tempFilePath, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetProperty(ref _tempFilePath, value);
            }
        }
        
        private bool _isReportSharing;
        public bool IsReportSharing
        {
            get => _isReportSharing;
            set
            {
                if (_isReportSharing == value)
                {
                    return;
                }
                SetProperty(ref _isReportSharing, value);
            }
        }

        public System.Windows.Input.ICommand SaveAgreementCommand => LazyCommandInitializer(()=> new ExtendedCommand(SaveAgreementHandler, this));

        private async Task SaveAgreementHandler()
        {
            IsReportSharing = true;
            await _shareService.Share(TempFilePath);
            // Keeps IsReportSharing true for another 500 ms after Share completes before clearing
            // it.
            await Task.Delay(500);
            IsReportSharing = false;
        }
    }
}
