/*
 * Declares a lookup that returns an image for a sport name.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public interface IActivityResourceService
    {
        ImageSource GetActivityIcon(string sportName);
    }
}
