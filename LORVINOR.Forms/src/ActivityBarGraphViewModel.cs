/*
 * Holds three settable numbers describing one activity bar; the class computes none of them
 * itself.
 */
namespace LORVINOR.Forms
{
    public class ActivityBarGraphViewModel : ViewModelBase
    {
        public ActivityBarGraphViewModel(ContentPageBase page) : base(page) { }

        public double Duration { get; set; }
        public double PercentDuration { get; set; }
        public double Percent30Minutes { get; set; }
    }
}
