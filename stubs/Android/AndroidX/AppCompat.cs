// Stand-in for AndroidX.Fragment (Fragment, FragmentActivity, FragmentManager, FragmentTransaction) and AndroidX.AppCompat
// (AppCompatActivity, Toolbar, DrawerArrowDrawable). No screen here: a fragment manager keeps the fragments
// committed to it; nothing is shown.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace AndroidX.Fragment.App
{
	[Register ("androidx/fragment/app/Fragment", DoNotGenerateAcw = true)]
	public class Fragment : Java.Lang.Object
	{
		public int ContainerId { get; internal set; }
	}

	[Register ("androidx/fragment/app/FragmentActivity", DoNotGenerateAcw = true)]
	public class FragmentActivity : Android.App.Activity
	{
		public FragmentManager SupportFragmentManager { get; } = new FragmentManager ();
	}

	[Register ("androidx/fragment/app/FragmentManager", DoNotGenerateAcw = true)]
	public class FragmentManager : Java.Lang.Object
	{
		readonly List<Fragment> fragments = new List<Fragment> ();

		public IList<Fragment> Fragments {
			get { return fragments.AsReadOnly (); }
		}

		public FragmentTransaction BeginTransaction ()
		{
			return new FragmentTransaction (this);
		}

		internal void Apply (List<Action<List<Fragment>>> operations)
		{
			foreach (var operation in operations)
				operation (fragments);
		}
	}

	[Register ("androidx/fragment/app/FragmentTransaction", DoNotGenerateAcw = true)]
	public class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager manager;
		readonly List<Action<List<Fragment>>> operations = new List<Action<List<Fragment>>> ();

		internal FragmentTransaction (FragmentManager manager)
		{
			this.manager = manager;
		}

		public FragmentTransaction Replace (int containerViewId, Fragment fragment)
		{
			operations.Add (list => {
				list.RemoveAll (f => f.ContainerId == containerViewId);
				fragment.ContainerId = containerViewId;
				list.Add (fragment);
			});
			return this;
		}

		public FragmentTransaction Remove (Fragment fragment)
		{
			operations.Add (list => list.Remove (fragment));
			return this;
		}

		public FragmentTransaction SetCustomAnimations (int enter, int exit, int popEnter, int popExit)
		{
			// Ignores all four animations, unlike AndroidX, which applies them.
			return this;
		}

		public int CommitAllowingStateLoss ()
		{
			// Runs the operations at once and allows a second commit, unlike AndroidX, which
			// schedules them on the main thread and throws on a repeat commit.
			manager.Apply (operations);
			// Always 0, unlike AndroidX, which returns a back-stack entry id or a negative number.
			return 0;
		}
	}
}

namespace AndroidX.AppCompat.App
{
	[Register ("androidx/appcompat/app/AppCompatActivity", DoNotGenerateAcw = true)]
	public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
	{
	}
}

namespace AndroidX.AppCompat.Widget
{
	[Register ("androidx/appcompat/widget/Toolbar", DoNotGenerateAcw = true)]
	public class Toolbar : Android.Views.ViewGroup
	{
		public Toolbar (Context context) : base (context)
		{
		}

		public Android.Graphics.Drawables.Drawable NavigationIcon { get; set; }

		/// <summary>
		/// Positions no children, unlike AndroidX's Toolbar.
		/// </summary>
		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
		}
	}
}

namespace AndroidX.AppCompat.Graphics.Drawable
{
	[Register ("androidx/appcompat/graphics/drawable/DrawerArrowDrawable", DoNotGenerateAcw = true)]
	public class DrawerArrowDrawable : Android.Graphics.Drawables.Drawable
	{
	}
}

namespace AndroidX.MediaRouter.App
{
	[Register ("androidx/mediarouter/app/MediaRouteButton", DoNotGenerateAcw = true)]
	public class MediaRouteButton : Android.Views.View
	{
		public MediaRouteButton (Context context) : base (context)
		{
		}
	}
}

namespace Google.Android.Material.BottomNavigation
{
	// Stand-in for Google's Material BottomNavigationView (Xamarin.Google.Android.Material): the tab bar at the bottom.
	[Register ("com/google/android/material/bottomnavigation/BottomNavigationView", DoNotGenerateAcw = true)]
	public class BottomNavigationView : global::Android.Widget.FrameLayout
	{
		public BottomNavigationView (Context context) : base (context)
		{
		}
	}
}
