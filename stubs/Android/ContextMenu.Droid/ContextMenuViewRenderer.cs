// Stand-in for ContextMenu's Android renderer: Preserve keeps the renderer linked in; no screen here.
namespace ContextMenu.Droid
{
	public class ContextMenuViewRenderer
	{
		public static void Preserve ()
		{
		}
	}
}
