/*
 * Opens a picker menu beside the unit picker when it gains focus, except on iOS, and hides the
 * menu when focus is lost.
 */
using ContextMenu.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HeightWeightEditProfileView : ContentView
    {
        public HeightWeightEditProfileView()
        {
            InitializeComponent();
        }

        void FocusOnUnitPicker(object sender, FocusEventArgs e)
        {
            if (Device.RuntimePlatform != Device.iOS)
            {
                // The menu is anchored to the picker's parent, and tapping that parent closes it.
                PickerHelper.ShowPickerMenu((e.VisualElement as View).Parent as VisualElement, e.VisualElement as Picker,
                                            new PickerContextMenuOptions() { CloseMenuOnParentTapped = true });
            }
        }
        void UnfocusOnUnitPicker(object sender, FocusEventArgs e)
        {
            // Runs on every platform, including iOS, where no menu was opened.
            PickerHelper.HidePickerMenu();
        }
    }
}
