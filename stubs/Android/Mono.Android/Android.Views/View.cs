// Stand-in for Android.Views.View, ViewGroup, ContextThemeWrapper, Window, MotionEvent and ViewTreeObserver
// (Mono.Android.dll). No screen here: a view is a plain managed object that keeps what is set on it and draws nothing.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	/// <summary>
	/// Views here have no Java peer and no screen: nothing in this code raises Touch or Click, and
	/// StartAnimation finishes an animation before it returns.
	/// </summary>
	[Register ("android/view/ContextThemeWrapper", DoNotGenerateAcw = true)]
	public class ContextThemeWrapper : ContextWrapper
	{
		public ContextThemeWrapper ()
		{
		}
	}

	[Flags]
	public enum WindowManagerFlags
	{
		DimBehind = 2,
		ForceNotFullscreen = 2048,
		Fullscreen = 1024,
	}

	public enum WindowFeatures
	{
		NoTitle = 1,
	}

	[Flags]
	public enum GravityFlags
	{
		CenterHorizontal = 1,
		Right = 5,
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
	}

	[Register ("android/view/WindowManager$LayoutParams", DoNotGenerateAcw = true)]
	public class WindowManagerLayoutParams : ViewGroup.LayoutParams
	{
		public WindowManagerLayoutParams () : base (MatchParent, MatchParent)
		{
		}

		public float ScreenBrightness { get; set; } = -1f;

		/// <summary>
		/// Copies only width, height and brightness and returns 1 for any non-null source, unlike
		/// Android, which copies every field and returns a mask of what changed.
		/// </summary>
		public int CopyFrom (WindowManagerLayoutParams o)
		{
			if (o == null)
				return 0;
			Width = o.Width;
			Height = o.Height;
			ScreenBrightness = o.ScreenBrightness;
			return 1;
		}
	}

	[Register ("android/view/Display", DoNotGenerateAcw = true)]
	public class Display : Java.Lang.Object
	{
		/// <summary>
		/// Leaves the metrics as they were, unlike Android, which fills in the display's size and
		/// density.
		/// </summary>
		public void GetMetrics (Android.Util.DisplayMetrics outMetrics)
		{
		}
	}

	[Register ("android/view/WindowManager", "", "Android.Views.IWindowManagerInvoker")]
	public interface IWindowManager : IJavaObject
	{
		Display DefaultDisplay { get; }
	}

	[Register ("android/view/LayoutInflater", DoNotGenerateAcw = true)]
	public class LayoutInflater : Java.Lang.Object
	{
		readonly Context context;

		LayoutInflater (Context context)
		{
			this.context = context;
		}

		public static LayoutInflater From (Context context)
		{
			return new LayoutInflater (context);
		}

		// No layout resources here: inflating gives an empty frame to hold the views of the layout.
		public View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			var view = new Android.Widget.FrameLayout (context);
			if (attachToRoot && root != null)
				root.AddView (view);
			return view;
		}
	}

	[Register ("android/view/Window", DoNotGenerateAcw = true)]
	public class Window : Java.Lang.Object
	{
		public WindowManagerFlags Flags { get; private set; }
		public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams ();
		public View DecorView { get; } = new Android.Widget.FrameLayout (null);

		public void SetLayout (int width, int height)
		{
			Attributes.Width = width;
			Attributes.Height = height;
		}

		public void SetBackgroundDrawable (Android.Graphics.Drawables.Drawable drawable)
		{
		}

		public void AddFlags (WindowManagerFlags flags)
		{
			Flags |= flags;
		}

		public void ClearFlags (WindowManagerFlags flags)
		{
			Flags &= ~flags;
		}

		public void SetFlags (WindowManagerFlags flags, WindowManagerFlags mask)
		{
			Flags = (Flags & ~mask) | (flags & mask);
		}
	}

	[Register ("android/view/MotionEvent", DoNotGenerateAcw = true)]
	public sealed class MotionEvent : Java.Lang.Object
	{
		public MotionEventActions Action { get; set; }

		public float GetX ()
		{
			return 0;
		}

		public float GetY ()
		{
			return 0;
		}
	}

	public enum MeasureSpecMode
	{
		Unspecified = 0,
	}

	[Register ("android/view/ViewTreeObserver", DoNotGenerateAcw = true)]
	public sealed class ViewTreeObserver : Java.Lang.Object
	{
		[Register ("android/view/ViewTreeObserver$OnGlobalLayoutListener", "", "Android.Views.ViewTreeObserver/IOnGlobalLayoutListenerInvoker")]
		public interface IOnGlobalLayoutListener : IJavaObject
		{
			void OnGlobalLayout ();
		}

		/// <summary>
		/// Listeners are dropped here, so OnGlobalLayout is never called.
		/// </summary>
		public void AddOnGlobalLayoutListener (IOnGlobalLayoutListener listener)
		{
		}

		public void RemoveOnGlobalLayoutListener (IOnGlobalLayoutListener listener)
		{
		}
	}

	[Register ("android/view/View", DoNotGenerateAcw = true)]
	public class View : Java.Lang.Object
	{
		public View (Context context)
		{
			Context = context;
		}

		static int lastGeneratedId;

		public Context Context { get; }
		public Android.Content.Res.Resources Resources { get { return Context?.Resources; } }
		public int Width { get; private set; }
		public int Height { get; private set; }
		/// <summary>
		/// An unset Id reads 0 here, whereas Android's is -1, so FindViewById(0) matches any view
		/// without an id.
		/// </summary>
		public int Id { get; set; }
		public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver ();
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		public Android.Graphics.Drawables.Drawable Background { get; set; }
		public Android.Graphics.Drawables.Drawable Foreground { get; set; }
		public int MinimumHeight { get; set; }
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }
		public int ScrollX { get; private set; }
		public int ScrollY { get; private set; }
		public bool IsLayoutRequested { get; private set; }
		public bool HorizontalScrollBarEnabled { get; set; } = true;
		public bool VerticalScrollBarEnabled { get; set; } = true;
		public Android.OS.IBinder WindowToken { get { return null; } }

		/// <summary>
		/// Counts up from 1 and never wraps, unlike Android, which starts over at 1 once it passes
		/// 0x00FFFFFF.
		/// </summary>
		public static int GenerateViewId ()
		{
			return System.Threading.Interlocked.Increment (ref lastGeneratedId);
		}

		public T FindViewById<T> (int id) where T : View
		{
			if (Id == id)
				return this as T;
			if (this is ViewGroup group)
				for (var i = 0; i < group.ChildCount; i++) {
					var found = group.GetChildAt (i).FindViewById<T> (id);
					if (found != null)
						return found;
				}
			return null;
		}

		public void Layout (int l, int t, int r, int b)
		{
			var changed = Width != r - l || Height != b - t;
			Width = r - l;
			Height = b - t;
			IsLayoutRequested = false;
			OnLayout (changed, l, t, r, b);
		}

		protected virtual void OnLayout (bool changed, int left, int top, int right, int bottom)
		{
		}

		public virtual void SetPadding (int left, int top, int right, int bottom)
		{
			PaddingLeft = left;
			PaddingTop = top;
			PaddingRight = right;
			PaddingBottom = bottom;
		}

		public void ScrollTo (int x, int y)
		{
			int oldX = ScrollX, oldY = ScrollY;
			ScrollX = x;
			ScrollY = y;
			// Called even when the position is unchanged; Android calls it only when x or y
			// differs.
			OnScrollChanged (x, y, oldX, oldY);
		}

		public void StartAnimation (Android.Views.Animations.Animation animation)
		{
			animation.RunToEnd ();
		}

		public void ClearAnimation ()
		{
		}

		public event EventHandler<TouchEventArgs> Touch;
		public event EventHandler Click;

		public virtual void Draw (Android.Graphics.Canvas canvas)
		{
		}

		public void Invalidate ()
		{
		}

		public void RequestLayout ()
		{
			IsLayoutRequested = true;
		}

		public void SetWillNotDraw (bool willNotDraw)
		{
		}

		public virtual bool OnTouchEvent (MotionEvent e)
		{
			return false;
		}

		protected virtual void OnAttachedToWindow ()
		{
		}

		protected virtual void OnDetachedFromWindow ()
		{
		}

		protected virtual void OnScrollChanged (int l, int t, int oldl, int oldt)
		{
		}

		public class TouchEventArgs : EventArgs
		{
			public bool Handled { get; set; }
			public MotionEvent Event { get; }
		}
	}

	[Register ("android/view/ViewGroup", DoNotGenerateAcw = true)]
	public abstract class ViewGroup : View
	{
		protected ViewGroup (Context context) : base (context)
		{
		}

		readonly System.Collections.Generic.List<View> children = new System.Collections.Generic.List<View> ();

		public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;

		public int ChildCount {
			get { return children.Count; }
		}

		public View GetChildAt (int index)
		{
			return index >= 0 && index < children.Count ? children [index] : null;
		}

		/// <summary>
		/// A child that already has a parent is added anyway here; Android throws
		/// IllegalStateException.
		/// </summary>
		public virtual void AddView (View child)
		{
			children.Add (child);
			ChildViewAdded?.Invoke (this, new ChildViewAddedEventArgs (this, child));
		}

		public virtual void AddView (View child, LayoutParams @params)
		{
			child.LayoutParameters = @params;
			AddView (child);
		}

		public virtual void RemoveAllViews ()
		{
			children.Clear ();
		}

		protected abstract override void OnLayout (bool changed, int l, int t, int r, int b);

		[Register ("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw = true)]
		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int WrapContent = -2;

			public LayoutParams (int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }
			public int Height { get; set; }
		}

		[Register ("android/view/ViewGroup$MarginLayoutParams", DoNotGenerateAcw = true)]
		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams (int width, int height) : base (width, height)
			{
			}
			public int TopMargin { get; set; }
		}

		public virtual bool OnInterceptTouchEvent (MotionEvent ev)
		{
			return false;
		}

		public class ChildViewAddedEventArgs : EventArgs
		{
			public ChildViewAddedEventArgs (View parent, View child)
			{
				Parent = parent;
				Child = child;
			}

			public View Parent { get; }
			public View Child { get; }
		}
	}
}
