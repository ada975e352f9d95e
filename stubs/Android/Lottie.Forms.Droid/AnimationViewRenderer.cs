// Stand-in for Lottie.Forms' Android renderer: Init keeps the renderer linked in; no screen here.
namespace Lottie.Forms.Droid
{
	public class AnimationViewRenderer
	{
		public static void Init ()
		{
		}
	}
}
