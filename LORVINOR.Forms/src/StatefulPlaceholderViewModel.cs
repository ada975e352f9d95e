/*
 * Row item for the placeholder states, holding optional text set through SetProperty; the list
 * behavior creates these without text.
 */
namespace LORVINOR.Forms
{
    public class StatefulPlaceholderViewModel : ViewModelBase
    {
        string? text;

        public StatefulPlaceholderViewModel() : base(null, null)
        {
        }

        public string? Text
        {
            get => this.text;
            set => SetProperty(ref this.text, value);
        }
    }
}
