// Stand-in for the extension methods and ResourceManager of Xamarin.Forms.Platform.Android.dll: colour conversion,
// pixels and device-independent units (by the screen's density; 1 when there is no screen), Android views wrapped as
// Forms views, and the app's drawable resources (none are packaged here: lookups find nothing).
using System;
using Android.Content;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
	public static class ColorExtensions
	{
		public static global::Android.Graphics.Color ToAndroid (this Color self)
		{
			if (self.IsDefault)
				return new global::Android.Graphics.Color (0, 0, 0, 255);
			return new global::Android.Graphics.Color ((int) (255 * self.R), (int) (255 * self.G), (int) (255 * self.B), (int) (255 * self.A));
		}
	}

	public static class ContextExtensions
	{
		static double Density (Context context)
		{
			return context?.Resources?.DisplayMetrics?.Density ?? 1;
		}

		public static double ToPixels (this Context self, double dp)
		{
			return Math.Round (dp * Density (self));
		}

		public static double FromPixels (this Context self, double pixels)
		{
			return pixels / Density (self);
		}
	}

	public class NativeViewWrapper : View
	{
		public NativeViewWrapper (AView nativeView)
		{
			NativeView = nativeView;
		}

		public AView NativeView { get; }
	}

	public static class LayoutExtensions
	{
		public static View ToView (this AView view)
		{
			return new NativeViewWrapper (view);
		}
	}

	public static class ResourceManager
	{
		public static global::Android.Graphics.Bitmap GetBitmap (global::Android.Content.Res.Resources resource, FileImageSource fileImageSource)
		{
			return null;
		}

		public static global::Android.Graphics.Drawables.Drawable GetDrawable (this Context context, string name)
		{
			var id = context?.Resources?.GetIdentifier (name, "drawable", context.PackageName) ?? 0;
			return id == 0 ? null : context.Resources.GetDrawable (id);
		}
	}
}
