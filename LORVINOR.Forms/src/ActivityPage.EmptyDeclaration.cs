namespace LORVINOR.Forms
{
	public partial class ActivityPage : ContentPageBase
	{
    }
}
