/*
 * Code-behind whose constructor only builds the view from its XAML markup.
 */
namespace LORVINOR.Forms
{
	public partial class RemoteBaseMembershipUpgradeView
	{
		public RemoteBaseMembershipUpgradeView()
		{
			InitializeComponent();
		}
	}
}
