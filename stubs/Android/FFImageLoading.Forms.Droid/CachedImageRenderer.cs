// Stand-in for FFImageLoading.Forms' Android renderer: Init keeps the renderer linked in; no screen here.
namespace FFImageLoading.Forms.Platform
{
	public class CachedImageRenderer
	{
		public static bool FastRendererEnabled { get; private set; }

		public static void Init (bool? enableFastRenderer)
		{
			FastRendererEnabled = enableFastRenderer ?? false;
		}
	}
}
