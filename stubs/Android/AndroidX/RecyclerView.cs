// Stand-in for AndroidX.RecyclerView.Widget (RecyclerView, its Adapter, ViewHolder, LayoutManager, State and
// SmoothScroller; LinearLayoutManager, LinearSmoothScroller). No screen here: a recycler view keeps its adapter and
// layout manager; scrolling to a position moves to it at once.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace AndroidX.RecyclerView.Widget
{
	[Register ("androidx/recyclerview/widget/RecyclerView", DoNotGenerateAcw = true)]
	public class RecyclerView : Android.Views.ViewGroup
	{
		public RecyclerView (Context context) : base (context)
		{
		}

		Adapter adapter;

		LayoutManager layoutManager;

		public virtual void SetAdapter (Adapter adapter)
		{
			this.adapter = adapter;
		}

		public virtual void SetLayoutManager (LayoutManager layout)
		{
			layoutManager = layout;
		}

		/// <summary>
		/// Lays out nothing; RecyclerView positions its children through its layout manager in this
		/// step.
		/// </summary>
		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$ViewHolder", DoNotGenerateAcw = true)]
		public abstract class ViewHolder : Java.Lang.Object
		{
			protected ViewHolder (Android.Views.View itemView)
			{
				ItemView = itemView;
			}

			public Android.Views.View ItemView { get; }

			/// <summary>The adapter position the holder is bound to; -1 (NoPosition) while unbound.</summary>
			public int AdapterPosition { get; internal set; } = -1;
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$Adapter", DoNotGenerateAcw = true)]
		public abstract class Adapter : Java.Lang.Object
		{
			public abstract int ItemCount { get; }

			public abstract ViewHolder OnCreateViewHolder (Android.Views.ViewGroup parent, int viewType);

			public abstract void OnBindViewHolder (ViewHolder holder, int position);
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$State", DoNotGenerateAcw = true)]
		public class State : Java.Lang.Object
		{
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$SmoothScroller", DoNotGenerateAcw = true)]
		public abstract class SmoothScroller : Java.Lang.Object
		{
			protected SmoothScroller ()
			{
			}

			protected SmoothScroller (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			public int TargetPosition { get; set; } = -1;
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$LayoutManager", DoNotGenerateAcw = true)]
		public abstract class LayoutManager : Java.Lang.Object
		{
			protected LayoutManager ()
			{
			}

			protected LayoutManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			public int ScrolledToPosition { get; private set; } = -1;

			public virtual bool CanScrollHorizontally ()
			{
				return false;
			}

			public virtual void SmoothScrollToPosition (RecyclerView recyclerView, State state, int position)
			{
				// Records the position at once; the AndroidX base method scrolls nothing and only
				// logs that a subclass must override it.
				ScrolledToPosition = position;
			}

			public void StartSmoothScroll (SmoothScroller smoothScroller)
			{
				// Takes the scroller's target at once, without running it; AndroidX starts the
				// scroller, which animates toward the target over later frames.
				ScrolledToPosition = smoothScroller.TargetPosition;
			}
		}
	}

	[Register ("androidx/recyclerview/widget/LinearLayoutManager", DoNotGenerateAcw = true)]
	public class LinearLayoutManager : RecyclerView.LayoutManager
	{
		public const int Horizontal = 0;
		public const int Vertical = 1;

		protected LinearLayoutManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public LinearLayoutManager (Context context) : this (context, Vertical, false)
		{
		}

		public LinearLayoutManager (Context context, int orientation, bool reverseLayout)
		{
			Orientation = orientation;
			ReverseLayout = reverseLayout;
		}

		public int Orientation { get; set; }
		public bool ReverseLayout { get; set; }

		public override bool CanScrollHorizontally ()
		{
			return Orientation == Horizontal;
		}
	}

	[Register ("androidx/recyclerview/widget/LinearSmoothScroller", DoNotGenerateAcw = true)]
	public class LinearSmoothScroller : RecyclerView.SmoothScroller
	{
		public LinearSmoothScroller (Context context)
		{
		}

		protected LinearSmoothScroller (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected virtual float CalculateSpeedPerPixel (DisplayMetrics displayMetrics)
		{
			return 25f / displayMetrics.DensityDpi;
		}
	}
}
