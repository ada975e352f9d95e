namespace LORVINOR.Forms
{
    /// <summary>
    /// The data type that PredefinedContentView's state templates (loading, error, empty, no
    /// filter result) name; they bind none of its members.
    /// </summary>
    public class WorkoutsViewModel : ViewModelBase
    {
        public WorkoutsViewModel(ContentPageBase page) : base(page)
        {
        }
    }
}
