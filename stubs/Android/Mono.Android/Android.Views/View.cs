// Stand-in for Android.Views.View, ViewGroup, ContextThemeWrapper, Window, MotionEvent and ViewTreeObserver
// (Mono.Android.dll). No screen here: a view is a plain managed object that keeps what is set on it and draws nothing.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/ContextThemeWrapper", DoNotGenerateAcw = true)]
	public class ContextThemeWrapper : ContextWrapper
	{
		public ContextThemeWrapper ()
		{
		}

		protected ContextThemeWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	[Flags]
	public enum WindowManagerFlags
	{
		ForceNotFullscreen = 2048,
		Fullscreen = 1024,
	}

	[Register ("android/view/Window", DoNotGenerateAcw = true)]
	public class Window : Java.Lang.Object
	{
		public WindowManagerFlags Flags { get; private set; }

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
		Exactly = 1073741824,
		AtMost = -2147483648,
	}

	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	[Register ("android/view/ViewTreeObserver", DoNotGenerateAcw = true)]
	public sealed class ViewTreeObserver : Java.Lang.Object
	{
		[Register ("android/view/ViewTreeObserver$OnGlobalLayoutListener", "", "Android.Views.ViewTreeObserver/IOnGlobalLayoutListenerInvoker")]
		public interface IOnGlobalLayoutListener : IJavaObject
		{
			void OnGlobalLayout ();
		}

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

		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public Context Context { get; }
		public int Width { get; private set; }
		public int Height { get; private set; }
		public ViewStates Visibility { get; set; }
		public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver ();

		public event EventHandler<TouchEventArgs> Touch;

		public virtual void Draw (Android.Graphics.Canvas canvas)
		{
		}

		public void Invalidate ()
		{
		}

		public void RequestLayout ()
		{
		}

		public virtual void SetBackgroundColor (Android.Graphics.Color color)
		{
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
			public TouchEventArgs (bool handled, MotionEvent e)
			{
				Handled = handled;
				Event = e;
			}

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

		protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;

		public virtual void AddView (View child)
		{
			ChildViewAdded?.Invoke (this, new ChildViewAddedEventArgs (this, child));
		}

		protected abstract void OnLayout (bool changed, int l, int t, int r, int b);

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
