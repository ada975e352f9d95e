// Stand-in for the renderers of Xamarin.Forms.Platform.Android.dll: ElementChangedEventArgs, IVisualElementRenderer,
// VisualElementRenderer, ViewRenderer and the label (plain and fast), picker, progress bar, scroll view, web view,
// page, view cell, navigation page and tabbed page renderers that LORVINOR.Android derives from, plus Platform (renderer lookup)
// and PlatformEffect.
// No screen here: a renderer keeps its element and its native view, and forwards the element's property changes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.Content;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs (TElement oldElement, TElement newElement)
		{
			OldElement = oldElement;
			NewElement = newElement;
		}

		public TElement OldElement { get; }
		public TElement NewElement { get; }
	}

	public class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement>
	{
		public VisualElementChangedEventArgs (VisualElement oldElement, VisualElement newElement) : base (oldElement, newElement)
		{
		}
	}

	public interface IVisualElementRenderer
	{
		AView View { get; }
		void SetElement (VisualElement element);
		void UpdateLayout ();
	}

	public abstract class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup, IVisualElementRenderer where TElement : VisualElement
	{
		protected VisualElementRenderer (Context context) : base (context)
		{
		}

		public TElement Element { get; private set; }

		public AView View => this;

		public event EventHandler<ElementChangedEventArgs<TElement>> ElementChanged;

		public void SetElement (VisualElement element)
		{
			var oldElement = Element;
			if (oldElement != null)
				oldElement.PropertyChanged -= OnElementPropertyChanged;
			Element = (TElement) element;
			if (Element != null)
				Element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged (new ElementChangedEventArgs<TElement> (oldElement, Element));
		}

		public void UpdateLayout ()
		{
			RequestLayout ();
		}

		protected virtual void OnElementChanged (ElementChangedEventArgs<TElement> e)
		{
			ElementChanged?.Invoke (this, e);
		}

		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
		}

		/// <summary>
		/// Lays out nothing in this stub, whereas the Xamarin.Forms renderer positions its child
		/// views here.
		/// </summary>
		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && Element != null) {
				Element.PropertyChanged -= OnElementPropertyChanged;
				Platform.SetRenderer (Element, null);
			}
			base.Dispose (disposing);
		}
	}

	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView>
		where TView : View where TNativeView : AView
	{
		protected ViewRenderer (Context context) : base (context)
		{
		}

		public TNativeView Control { get; private set; }

		protected void SetNativeControl (TNativeView control)
		{
			Control = control;
			RemoveAllViews ();
			if (control != null)
				AddView (control);
		}

		/// <summary>
		/// Reports success without moving focus, whereas Xamarin.Forms focuses or unfocuses Control
		/// before it sets the result.
		/// </summary>
		protected virtual void OnFocusChangeRequested (object sender, VisualElement.FocusRequestArgs e)
		{
			e.Result = true;
		}
	}

	public class PickerRenderer : ViewRenderer<Picker, global::Android.Widget.EditText>
	{
		public PickerRenderer (Context context) : base (context)
		{
		}

		/// <summary>
		/// Creates the EditText but fills in no item text and opens no choice dialog on tap, both
		/// of which the Xamarin.Forms picker does.
		/// </summary>
		protected override void OnElementChanged (ElementChangedEventArgs<Picker> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl (new global::Android.Widget.EditText (Context));
			base.OnElementChanged (e);
		}
	}

	public class LabelRenderer : ViewRenderer<Label, global::Android.Widget.TextView>
	{
		public LabelRenderer (Context context) : base (context)
		{
		}

		/// <summary>
		/// Copies only Text to the TextView, whereas Xamarin.Forms also applies the label's colour,
		/// font, alignment and line settings.
		/// </summary>
		protected override void OnElementChanged (ElementChangedEventArgs<Label> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl (new global::Android.Widget.TextView (Context));
			if (Control != null)
				Control.Text = e.NewElement?.Text;
			base.OnElementChanged (e);
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == Label.TextProperty.PropertyName && Control != null)
				Control.Text = Element.Text;
			base.OnElementPropertyChanged (sender, e);
		}
	}

	public class ProgressBarRenderer : ViewRenderer<ProgressBar, global::Android.Widget.ProgressBar>
	{
		public ProgressBarRenderer (Context context) : base (context)
		{
		}

		protected override void OnElementChanged (ElementChangedEventArgs<ProgressBar> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl (new global::Android.Widget.ProgressBar (Context));
			base.OnElementChanged (e);
		}
	}

	public class WebViewRenderer : ViewRenderer<WebView, global::Android.Webkit.WebView>
	{
		public WebViewRenderer (Context context) : base (context)
		{
		}

		/// <summary>
		/// The native WebView is made, but the element's Source is never loaded into it, unlike in
		/// Xamarin.Forms.
		/// </summary>
		protected override void OnElementChanged (ElementChangedEventArgs<WebView> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl (new global::Android.Webkit.WebView (Context));
			base.OnElementChanged (e);
		}
	}

	public class PageRenderer : VisualElementRenderer<Page>
	{
		public PageRenderer (Context context) : base (context)
		{
		}
	}

	public class ScrollViewRenderer : VisualElementRenderer<ScrollView>
	{
		public ScrollViewRenderer (Context context) : base (context)
		{
		}

		protected IScrollViewController Controller => Element;

		protected virtual void OnElementChanged (VisualElementChangedEventArgs e)
		{
		}

		protected override void OnElementChanged (ElementChangedEventArgs<ScrollView> e)
		{
			base.OnElementChanged (e);
			OnElementChanged (new VisualElementChangedEventArgs (e.OldElement, e.NewElement));
		}
	}

	public class CellRenderer
	{
		protected virtual AView GetCellCore (Cell item, AView convertView, global::Android.Views.ViewGroup parent, Context context)
		{
			return convertView ?? new global::Android.Widget.FrameLayout (context);
		}
	}

	public class ViewCellRenderer : CellRenderer
	{
		/// <summary>
		/// Makes a new renderer on every call and ignores convertView, whereas Xamarin.Forms reuses
		/// the container of a recycled cell.
		/// </summary>
		protected override AView GetCellCore (Cell item, AView convertView, global::Android.Views.ViewGroup parent, Context context)
		{
			if (item is ViewCell viewCell && viewCell.View != null)
				return Platform.CreateRendererWithContext (viewCell.View, context).View;
			return base.GetCellCore (item, convertView, parent, context);
		}
	}

	public static class Platform
	{
		static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer> ();

		sealed class DefaultRenderer : VisualElementRenderer<VisualElement>
		{
			public DefaultRenderer (Context context) : base (context)
			{
			}
		}

		public static IVisualElementRenderer GetRenderer (VisualElement element)
		{
			return element != null && renderers.TryGetValue (element, out var renderer) ? renderer : null;
		}

		public static void SetRenderer (VisualElement element, IVisualElementRenderer renderer)
		{
			renderers.Remove (element);
			if (renderer != null)
				renderers.Add (element, renderer);
		}

		// The renderer exported (ExportRenderer) for the element's type or its nearest base type, else a plain one.
		public static IVisualElementRenderer CreateRendererWithContext (VisualElement element, Context context)
		{
			var exports = AppDomain.CurrentDomain.GetAssemblies ()
				.SelectMany (a => a.GetCustomAttributes (typeof (ExportRendererAttribute), false).Cast<ExportRendererAttribute> ())
				.ToList ();
			IVisualElementRenderer renderer = null;
			for (var type = element.GetType (); type != null && renderer == null; type = type.BaseType) {
				var export = exports.FirstOrDefault (x => x.Target == type);
				if (export != null)
					renderer = (IVisualElementRenderer) Activator.CreateInstance (export.Handler, context);
			}
			renderer ??= new DefaultRenderer (context);
			renderer.SetElement (element);
			SetRenderer (element, renderer);
			return renderer;
		}
	}

	public abstract class PlatformEffect : PlatformEffect<global::Android.Views.ViewGroup, AView>
	{
	}
}

namespace Xamarin.Forms.Platform.Android.FastRenderers
{
	public class LabelRenderer : ViewRenderer<Label, global::Android.Widget.TextView>
	{
		public LabelRenderer (Context context) : base (context)
		{
		}

		protected override void OnElementChanged (ElementChangedEventArgs<Label> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl (new global::Android.Widget.TextView (Context));
			if (Control != null)
				Control.Text = e.NewElement?.Text;
			base.OnElementChanged (e);
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == Label.TextProperty.PropertyName && Control != null)
				Control.Text = Element.Text;
			base.OnElementPropertyChanged (sender, e);
		}
	}
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
	public class TabbedPageRenderer : VisualElementRenderer<TabbedPage>
	{
		public TabbedPageRenderer (Context context) : base (context)
		{
		}
	}

	public class NavigationPageRenderer : VisualElementRenderer<NavigationPage>
	{
		public NavigationPageRenderer (Context context) : base (context)
		{
		}

		protected virtual int TransitionDuration { get; set; } = 220;

		protected virtual void SetupPageTransition (AndroidX.Fragment.App.FragmentTransaction transaction, bool isPush)
		{
		}

		/// <summary>
		/// This and the pop methods below return true at once and run no fragment transaction,
		/// whereas Xamarin.Forms swaps page fragments here.
		/// </summary>
		protected virtual Task<bool> OnPushAsync (Page view, bool animated)
		{
			return Task.FromResult (true);
		}

		protected virtual Task<bool> OnPopViewAsync (Page page, bool animated)
		{
			return Task.FromResult (true);
		}

		protected virtual Task<bool> OnPopToRootAsync (Page page, bool animated)
		{
			return Task.FromResult (true);
		}
	}
}
