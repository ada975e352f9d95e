/*
 * Carries a Handled flag for a navigation-bar back-button click.
 */
namespace LORVINOR.Forms
{
	public class NavBarBackButtonClickArgs
    {
        public bool Handled { get; set; }
    }
}
