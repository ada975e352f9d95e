/*
 * Carries the screen orientation requested by an orientation request.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class OrientationRequestArgs
    {
        public Orientation RequestedOrientation { get; set; }
    }
}
