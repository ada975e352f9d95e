/*
 * Defines a bare view whose only state is a bindable FilePath string, null until set and two-way
 * by default.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms.CustomControls
{
    public class PdfViewer : Xamarin.Forms.View
    {
        public static readonly BindableProperty FilePathProperty = BindableProperty.Create(
            nameof(FilePath),
            typeof(string), typeof(PdfViewer), null,
            BindingMode.TwoWay);

        public string FilePath
        {
            get { return (string)GetValue(FilePathProperty); }
            set { SetValue(FilePathProperty, value); }
        }
    }
}
