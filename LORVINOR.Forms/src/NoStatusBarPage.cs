/*
 * A page deriving from ContentPageBase that adds no members or behavior.
 */
namespace LORVINOR.Forms
{
    public class NoStatusBarPage : ContentPageBase
    {
        public NoStatusBarPage()
        {
        }
    }
}
