/*
 * Supplies the test page with a fixed list of five strings through Items. Replacing Items goes
 * through SetProperty, but the constructor fills the field directly.
 */
using Xamarin.Forms;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    public class TestPageViewModel : ViewModelBase
    {
        private SmartObservableCollection<string> items;
        public SmartObservableCollection<string> Items
        {
            get => items;
            set => SetProperty(ref items, value);
        }

        public TestPageViewModel(ContentPageBase pageBase) : base(pageBase)
        {

            // Assigning the field, not the property, skips SetProperty, which is fine here because
            // nothing is bound yet during construction.
            items = new SmartObservableCollection<string>()
            {
                "Test1",
                "Test2",
                "Test3",
                "Test4",
                "Test5"
            };
        }
    }
}
