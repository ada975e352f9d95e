/*
 * Plain data holder describing a popup: title, icon resource path, optional colours, up to three
 * button labels, each paired with a command, a command for clicks outside, and a flag to ignore
 * them. Colours are nullable, so an unset colour stays distinct from any real colour.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms.CustomControls
{
    public class PopupOptionModel
    {
        public string Title { get; set; }
        public string SvgResourcePath { get; set; }
        public Color? BackgroundIconColor { get; set; }
        public Color? BackgroundColor { get; set; }
        public Color? IconBorderColor { get; set; }
        
        public string PrimaryButtonText { get; set; }
        public System.Windows.Input.ICommand PrimaryCommand { get; set; }

        public string PrimarySecondButtonText { get; set; }
        public System.Windows.Input.ICommand PrimarySecondButtonCommand { get; set; }
        
        public string SecondaryButtonButtonText { get; set; }
        public System.Windows.Input.ICommand SecondaryButtonCommand { get; set; }

        public System.Windows.Input.ICommand ClickOutsideCommand { get; set; }

        public bool IgnoreClickOutside { get; set; }
    }
}
