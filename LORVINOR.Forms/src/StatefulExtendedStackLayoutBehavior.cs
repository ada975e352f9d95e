/*
 * Drives the attached ExtendedStackLayout's ItemTemplate and ItemsSource from a bindable State.
 * The Default state shows DefaultItemsSource. Every other state shows a collection of placeholder
 * view models owned by the behavior, with several for Loading and one each for the rest, rendered
 * with that state's template. OnAttachedTo builds these collections, mirrors the layout's binding
 * context and applies the current state. Later changes to State, DefaultItemsSource,
 * AutoManageEnabled or the binding context reapply it through UpdateItemsSource. When
 * AutoManageEnabled is true, the layout's IsEnabled also follows the state.
 */
using System.Collections;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
	public class StatefulExtendedStackLayoutBehavior : Behavior<ExtendedStackLayout>
	{
		private ExtendedStackLayout associatedExtendedStackLayout;
		/// <summary>
		/// Holds LoadingPlaceholderCount placeholders and is reused across state switches;
		/// UpdatePlaceholderCount resizes it in place.
		/// </summary>
		private ObservableCollection<ViewModelBase> loadingItems;
		private ObservableCollection<ViewModelBase> emptyItems;
		private ObservableCollection<ViewModelBase> noFilterResultItems;
		private ObservableCollection<ViewModelBase> noSearchResultsItems;
		private ObservableCollection<ViewModelBase> errorItems;

		protected override void OnAttachedTo(ExtendedStackLayout bindable)
		{
			// The loading collection must exist before UpdatePlaceholderCount runs. It starts
			// empty, so that call fills it to the count already stored on the property, which is 2
			// by default.
			loadingItems = new ObservableCollection<ViewModelBase>();
			UpdatePlaceholderCount(LoadingPlaceholderCount);
			// Each remaining state gets exactly one placeholder, so the layout receives a single
			// item for that state.
			emptyItems = new ObservableCollection<ViewModelBase> { new StatefulPlaceholderViewModel() };
			noFilterResultItems = new ObservableCollection<ViewModelBase> { new StatefulPlaceholderViewModel() };
			noSearchResultsItems = new ObservableCollection<ViewModelBase> { new StatefulPlaceholderViewModel() };
			errorItems = new ObservableCollection<ViewModelBase> { new StatefulPlaceholderViewModel() };
			// The layout is stored before BindingContext is assigned, because that assignment can
			// raise OnBindingContextChanged, and UpdateItemsSource would otherwise return early.
			associatedExtendedStackLayout = bindable;
			BindingContext = bindable.BindingContext;
			// Applies the state explicitly, since the assignment above raises no change when the
			// context is unchanged, for example when both are null.
			UpdateItemsSource();
			// Only copies the context; the assignment raises OnBindingContextChanged on the
			// behavior, which refreshes the items.
			bindable.BindingContextChanged += delegate ( object sender, System.EventArgs _ )
			{
				this.BindingContext = ((BindableObject)sender).BindingContext;
			};
			base.OnAttachedTo(bindable);
		}

		protected override void OnDetachingFrom(ExtendedStackLayout bindable)
		{
			base.OnDetachingFrom(bindable);
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			UpdateItemsSource();
		}

		#region Public properties

		public static readonly BindableProperty AutoManageEnabledProperty = BindableProperty.Create(
			nameof(AutoManageEnabled), typeof(bool), typeof(StatefulExtendedStackLayoutBehavior), defaultValue: false);

		public bool AutoManageEnabled
		{
			get => (bool)GetValue(AutoManageEnabledProperty);
			set
			{
				SetValue(AutoManageEnabledProperty, value);
				UpdateItemsSource();
			}
		}

		/// <summary>
		/// Bindings bypass the CLR setter, so the change callback reassigns the value through it to
		/// reach UpdateItemsSource.
		/// </summary>
		public static readonly BindableProperty DefaultItemsSourceProperty = BindableProperty.Create(
			nameof(DefaultItemsSource), typeof(IEnumerable), typeof(StatefulExtendedStackLayoutBehavior), defaultValue: null, propertyChanged: (b, o, n) => ((StatefulExtendedStackLayoutBehavior)b).DefaultItemsSource = (IEnumerable)n);

		public IEnumerable DefaultItemsSource
		{
			get => (IEnumerable)GetValue(DefaultItemsSourceProperty);
			set
			{
				SetValue(DefaultItemsSourceProperty, value);
				UpdateItemsSource();
			}
		}

		/// <summary>
		/// Uses the same routing as DefaultItemsSource: bound values pass through the State setter
		/// so the layout is refreshed.
		/// </summary>
		public static readonly BindableProperty StateProperty = BindableProperty.Create(
			nameof(State), typeof(ExtendedStackLayoutState), typeof(StatefulExtendedStackLayoutBehavior), defaultValue: ExtendedStackLayoutState.Default, defaultBindingMode: BindingMode.TwoWay, propertyChanged: (b, o, n) => ((StatefulExtendedStackLayoutBehavior)b).State = (ExtendedStackLayoutState)n);

		public ExtendedStackLayoutState State
		{
			get => (ExtendedStackLayoutState)GetValue(StateProperty);
			set
			{
				SetValue(StateProperty, value);
				UpdateItemsSource();
			}
		}

		/// <summary>
		/// Template properties do not trigger a refresh on their own. A new template takes effect
		/// at the next change to State, DefaultItemsSource, AutoManageEnabled or the binding
		/// context.
		/// </summary>
		public static readonly BindableProperty DefaultTemplateProperty = BindableProperty.Create(
			nameof(DefaultTemplate), typeof(DataTemplate), typeof(StatefulExtendedStackLayoutBehavior), defaultValue: null);

		public DataTemplate DefaultTemplate
		{
			get => (DataTemplate)GetValue(DefaultTemplateProperty);
			set => SetValue(DefaultTemplateProperty, value);
		}

		public static readonly BindableProperty LoadingTemplateProperty = BindableProperty.Create(
			nameof(LoadingTemplate), typeof(DataTemplate), typeof(StatefulExtendedStackLayoutBehavior), defaultValue: null);

		public DataTemplate LoadingTemplate
		{
			get => (DataTemplate)GetValue(LoadingTemplateProperty);
			set => SetValue(LoadingTemplateProperty, value);
		}

		public static readonly BindableProperty EmptyTemplateProperty = BindableProperty.Create(
			nameof(EmptyTemplate), typeof(DataTemplate), typeof(StatefulExtendedStackLayoutBehavior), defaultValue: null);

		public DataTemplate EmptyTemplate
		{
			get => (DataTemplate)GetValue(EmptyTemplateProperty);
			set => SetValue(EmptyTemplateProperty, value);
		}

		public static readonly BindableProperty NoFilterResultTemplateProperty = BindableProperty.Create(
			nameof(NoFilterResultTemplate), typeof(DataTemplate), typeof(StatefulExtendedStackLayoutBehavior), defaultValue: null);

		public DataTemplate NoFilterResultTemplate
		{
			get => (DataTemplate)GetValue(NoFilterResultTemplateProperty);
			set => SetValue(NoFilterResultTemplateProperty, value);
		}

		public static readonly BindableProperty NoSearchResultsTemplateProperty = BindableProperty.Create(
			nameof(NoSearchResultsTemplate), typeof(DataTemplate), typeof(StatefulExtendedStackLayoutBehavior), defaultValue: null);

		public DataTemplate NoSearchResultsTemplate
		{
			get => (DataTemplate)GetValue(NoSearchResultsTemplateProperty);
			set => SetValue(NoSearchResultsTemplateProperty, value);
		}

		public static readonly BindableProperty ErrorTemplateProperty = BindableProperty.Create(
			nameof(ErrorTemplate), typeof(DataTemplate), typeof(StatefulExtendedStackLayoutBehavior), defaultValue: null);

		public DataTemplate ErrorTemplate
		{
			get => (DataTemplate)GetValue(ErrorTemplateProperty);
			set => SetValue(ErrorTemplateProperty, value);
		}

		/// <summary>
		/// The callback skips resizing until OnAttachedTo has created the loading collection, and
		/// OnAttachedTo then applies the value already stored.
		/// </summary>
		public static readonly BindableProperty LoadingPlaceholderCountProperty = BindableProperty.Create(
			nameof(LoadingPlaceholderCount), typeof(int), typeof(StatefulExtendedStackLayoutBehavior), defaultValue: 2, propertyChanged: (b, o, n) =>
			{
				var behavior = (StatefulExtendedStackLayoutBehavior)b;
				if (behavior.loadingItems != null)
				{
					behavior.UpdatePlaceholderCount((int)n);
				}
			});

		public int LoadingPlaceholderCount
		{
			get => (int)GetValue(LoadingPlaceholderCountProperty);
			set 
			{
				SetValue(LoadingPlaceholderCountProperty, value);
				// Once attached, SetValue has already resized the collection through the callback,
				// so this second call finds the count matching and changes nothing.
				UpdatePlaceholderCount(value);
			}
		}
		#endregion

		#region Private helper methods

		private void UpdateItemsSource()
		{
			// Values set before the behavior is attached are applied from OnAttachedTo.
			if (associatedExtendedStackLayout == null)
			{
				return;
			}

			// ItemsSource is cleared before ItemTemplate changes, so the new template is never
			// applied while the previous state's items are still set.
			associatedExtendedStackLayout.ItemsSource = null;

			// The first template that is set, in this order, stands in for any state whose own
			// template is missing. For example, State Empty with only DefaultTemplate and
			// ErrorTemplate set uses DefaultTemplate. With no template set, ItemTemplate becomes
			// null.
			DataTemplate fallbackTemplate = LoadingTemplate ?? DefaultTemplate ?? EmptyTemplate ?? NoFilterResultTemplate ?? ErrorTemplate ?? NoSearchResultsTemplate;
			switch (State)
			{
				case ExtendedStackLayoutState.Default:
					associatedExtendedStackLayout.ItemTemplate = DefaultTemplate ?? fallbackTemplate;
					associatedExtendedStackLayout.ItemsSource = DefaultItemsSource;
					break;
				case ExtendedStackLayoutState.Loading:
					associatedExtendedStackLayout.ItemTemplate = LoadingTemplate ?? fallbackTemplate;
					associatedExtendedStackLayout.ItemsSource = loadingItems;
					break;
				case ExtendedStackLayoutState.Empty:
					associatedExtendedStackLayout.ItemTemplate = EmptyTemplate ?? fallbackTemplate;
					associatedExtendedStackLayout.ItemsSource = emptyItems;
					break;
				case ExtendedStackLayoutState.NoFilterResult:
					associatedExtendedStackLayout.ItemTemplate = NoFilterResultTemplate ?? fallbackTemplate;
					associatedExtendedStackLayout.ItemsSource = noFilterResultItems;
					break;
				case ExtendedStackLayoutState.NoSearchResults:
					associatedExtendedStackLayout.ItemTemplate = NoSearchResultsTemplate ?? fallbackTemplate;
					associatedExtendedStackLayout.ItemsSource = noSearchResultsItems;
					break;
				case ExtendedStackLayoutState.Error:
					associatedExtendedStackLayout.ItemTemplate = ErrorTemplate ?? fallbackTemplate;
					associatedExtendedStackLayout.ItemsSource = errorItems;
					break;
			}

			// NoFilterResult is not listed, so that state keeps whatever IsEnabled value the
			// layout already had. With AutoManageEnabled false, IsEnabled is never touched.
			if (AutoManageEnabled)
			{
				switch (State)
				{
					case ExtendedStackLayoutState.Default:
						associatedExtendedStackLayout.IsEnabled = true;
						break;
					case ExtendedStackLayoutState.Loading:
					case ExtendedStackLayoutState.Empty:
					case ExtendedStackLayoutState.NoSearchResults:
					case ExtendedStackLayoutState.Error:
						associatedExtendedStackLayout.IsEnabled = false;
						break;
				}
			}
		}

		private void UpdatePlaceholderCount(int count)
		{
			// Grows by appending placeholders and shrinks by removing from the front. For example,
			// going from 2 to 4 appends two, and going from 4 to 1 removes index 0 three times.
			while (loadingItems.Count < count)
			{
				loadingItems.Add(new StatefulPlaceholderViewModel());
			}
			while (loadingItems.Count > count)
			{
				loadingItems.RemoveAt(0);
			}
		}
		#endregion
	}
}
