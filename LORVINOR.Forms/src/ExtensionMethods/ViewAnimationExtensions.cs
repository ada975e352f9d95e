using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LORVINOR.Forms.ExtensionMethods
{
    public static class ViewAnimationExtensions
    {
        /// <summary>
        /// Turns the view round and round, one turn every two seconds, until the token is cancelled.
        /// </summary>
        public static async Task RotateInfinite(this VisualElement view, CancellationToken token, uint turnMilliseconds = 2000)
        {
            while (!token.IsCancellationRequested)
            {
                await view.RotateTo(360, turnMilliseconds, Easing.Linear);
                view.Rotation = 0;
            }
            ViewExtensions.CancelAnimations(view);
        }
    }
}
