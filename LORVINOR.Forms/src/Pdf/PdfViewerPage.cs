/*
 * Page that shows a PDF stream under a given title. It hands the stream and save name to a
 * PdfViewerViewModel, which becomes its binding context, and adds a toolbar icon that runs the
 * model's SaveAgreementCommand.
 */
using System.IO;
using LORVINOR.Core;
using LORVINOR.Forms.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Pdf
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PdfViewerPage : ContentPageBase
    {
        public PdfViewerPage(string pageTitle, string saveFileName, Stream pdfFileStream)
        {
            InitializeComponent();
            Title = pageTitle;
            var viewModel = new PdfViewerViewModel(this, pdfFileStream, Dependencies.ShareService, saveFileName);
            BindingContext = viewModel;
            ToolbarItems.Add(new ToolbarItem(string.Empty, null,
                () =>
                {
                    // The null-conditional call means a tap does nothing if the command is null.
                    viewModel.SaveAgreementCommand?.Execute(null);
                }
            )
            {
                IconImageSource = "download_icon"
            });
        }
    }
}
