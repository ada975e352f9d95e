/*
 * Builds the billing history page in code: two tappable date frames that show the bound start and
 * end dates, a warning label, a list of billing rows, a share button and a semi-transparent
 * overlay shown while a report is shared. The list's state behavior swaps between four row
 * templates, and infinite scrolling pages in more items. Taps on either frame go to OnTapDate with
 * "Start" or "End", and the hidden picker's Unfocused event goes to DateSelected.
 */
using FFImageLoading.Svg.Forms;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.Forms.XAML_Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	[XamlFilePath("BillingInfo/BillingHistoryPage.xaml")]
	public partial class BillingHistoryPage : ContentPageBase
	{
		DatePicker HiddenDatePicker;
		ListView BillingHistoryListView;

		/// <summary>
		/// Assigns both named fields, so they stay null until this runs.
		/// </summary>
		private void InitializeComponent()
		{
			var ErrorMessageStyle = new Style(typeof(ExtendedLabel));
			var InverseBoolConverter = new InverseBoolConverter();

			HiddenDatePicker = new DatePicker();
			BillingHistoryListView = new ListView();

			var NameScope = Xamarin.Forms.Internals.NameScope.GetNameScope(this) ?? new NameScope();
			Xamarin.Forms.Internals.NameScope.SetNameScope(this, NameScope);
			NameScope.RegisterName("HiddenDatePicker", HiddenDatePicker);
			if (HiddenDatePicker.StyleId == null)
			{
				HiddenDatePicker.StyleId = "HiddenDatePicker";
			}
			NameScope.RegisterName("BillingHistoryListView", BillingHistoryListView);
			if (BillingHistoryListView.StyleId == null)
			{
				BillingHistoryListView.StyleId = "BillingHistoryListView";
			}

			SetValue(Page.TitleProperty, Strings.BillingHistory_Title);
			SetValue(BottomNavPage.HideBottomBarProperty, true);
			SetBinding(ContentPageBase.NavigationBarBackButtonClickedCommandProperty, new Binding("BackCommand"));
			BackgroundColor = FindResource<Color>("Global-Colors-Background-Gray");

			ErrorMessageStyle.Setters.Add(new Setter
			{
				Property = Label.FontAttributesProperty,
				Value = FontAttributes.Bold,
			});
			ErrorMessageStyle.Setters.Add(new Setter
			{
				Property = Label.FontSizeProperty,
				Value = new FontSizeConverter().ConvertFromInvariantString("Large"),
			});
			ErrorMessageStyle.Setters.Add(new Setter
			{
				Property = VisualElement.OpacityProperty,
				Value = 0.6,
			});
			ErrorMessageStyle.Setters.Add(new Setter
			{
				Property = View.MarginProperty,
				Value = new Thickness(30),
			});
			Resources.Add("ErrorMessage", ErrorMessageStyle);
			Resources.Add("InverseBoolConverter", InverseBoolConverter);

			var RootLayout = new AbsoluteLayout();

			var BottomGrid = new StackLayout();
			BottomGrid.SetValue(AbsoluteLayout.LayoutBoundsProperty, new Rectangle(0, 0, 1, 1));
			BottomGrid.SetValue(AbsoluteLayout.LayoutFlagsProperty, AbsoluteLayoutFlags.All);
			BottomGrid.SetValue(StackLayout.SpacingProperty, 0.0);
			BottomGrid.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(15, 0, 15, 25));

			var CalendarLayout = new StackLayout();
			CalendarLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
			CalendarLayout.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
			CalendarLayout.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(8));

			HiddenDatePicker.SetValue(VisualElement.IsVisibleProperty, false);
			HiddenDatePicker.Unfocused += DateSelected;
			CalendarLayout.Children.Add(HiddenDatePicker);

			var StartFrame = new ExtendedFrame();
			StartFrame.SetValue(Frame.CornerRadiusProperty, 5f);
			StartFrame.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(13));
			StartFrame.SetValue(View.MarginProperty, new Thickness(6, 5, 6, 5));
			StartFrame.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
			StartFrame.BackgroundColor = FindResource<Color>("Global-Colors-Date-Background-Grey");
			StartFrame.SetBinding(Frame.BorderColorProperty, new Binding("StartDateBorder"));
			var StartTap = new TapGestureRecognizer();
			StartTap.Tapped += OnTapDate;
			StartTap.SetValue(TapGestureRecognizer.CommandParameterProperty, "Start");
			StartFrame.GestureRecognizers.Add(StartTap);

			var StartLayout = new StackLayout();
			StartLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
			var StartImage = CreateCalendarImage();
			StartLayout.Children.Add(StartImage);
			var StartLabel = new ExtendedLabel();
			StartLabel.SetValue(Label.FontSizeProperty, GetDateFontSize());
			StartLabel.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
			StartLabel.TextColor = FindResource<Color>("Global-Colors-PlaceholderContent-Text-Grey");
			StartLabel.SetBinding(Label.TextProperty, new Binding("StartDate", stringFormat: "{0:MMM dd, yyyy}"));
			StartLayout.Children.Add(StartLabel);
			StartFrame.SetValue(ContentView.ContentProperty, StartLayout);
			CalendarLayout.Children.Add(StartFrame);

			var DateSeparator = new BoxView();
			DateSeparator.SetValue(VisualElement.HeightRequestProperty, 1.0);
			DateSeparator.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
			DateSeparator.SetValue(VisualElement.WidthRequestProperty, 15.0);
			DateSeparator.BackgroundColor = FindResource<Color>("Global-Colors-PlaceholderContent-Text-Grey");
			CalendarLayout.Children.Add(DateSeparator);

			var EndFrame = new ExtendedFrame();
			EndFrame.SetValue(Frame.CornerRadiusProperty, 5f);
			EndFrame.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(13));
			EndFrame.SetValue(View.MarginProperty, new Thickness(6, 5, 6, 5));
			EndFrame.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
			EndFrame.BackgroundColor = FindResource<Color>("Global-Colors-Date-Background-Grey");
			EndFrame.SetBinding(Frame.BorderColorProperty, new Binding("EndDateBorder"));
			var EndTap = new TapGestureRecognizer();
			EndTap.Tapped += OnTapDate;
			EndTap.SetValue(TapGestureRecognizer.CommandParameterProperty, "End");
			EndFrame.GestureRecognizers.Add(EndTap);

			var EndLayout = new StackLayout();
			EndLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
			var EndImage = CreateCalendarImage();
			EndLayout.Children.Add(EndImage);
			var EndLabel = new ExtendedLabel();
			EndLabel.SetValue(Label.FontSizeProperty, GetDateFontSize());
			EndLabel.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
			EndLabel.TextColor = FindResource<Color>("Global-Colors-PlaceholderContent-Text-Grey");
			EndLabel.SetBinding(Label.TextProperty, new Binding("EndDate", stringFormat: "{0:MMM dd, yyyy}"));
			EndLayout.Children.Add(EndLabel);
			EndFrame.SetValue(ContentView.ContentProperty, EndLayout);
			CalendarLayout.Children.Add(EndFrame);

			BottomGrid.Children.Add(CalendarLayout);

			var WarningLabel = new ExtendedLabel();
			WarningLabel.SetValue(Label.FontSizeProperty, 14.0);
			WarningLabel.SetValue(View.MarginProperty, new Thickness(5));
			WarningLabel.TextColor = FindResource<Color>("Global-Colors-PFLightGray");
			WarningLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
			WarningLabel.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
			WarningLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisibleWarning"));
			var WarningText = new FormattedString();
			var WarningSpan1 = new Span();
			WarningSpan1.FontFamily = FindResource<string>("Global-Fonts-FontName-Body");
			WarningSpan1.SetValue(Span.TextProperty, Strings.BillingHistoryWarningLabel_Span1);
			WarningText.Spans.Add(WarningSpan1);
			var WarningSpan2 = new Span();
			WarningSpan2.FontFamily = FindResource<string>("Global-Fonts-FontName-BodyBold");
			WarningSpan2.SetValue(Span.TextProperty, Strings.BillingHistoryWarningLabel_Span2);
			WarningText.Spans.Add(WarningSpan2);
			WarningLabel.SetValue(Label.FormattedTextProperty, WarningText);
			BottomGrid.Children.Add(WarningLabel);

			BillingHistoryListView.SetValue(ListView.SeparatorVisibilityProperty, SeparatorVisibility.None);
			BillingHistoryListView.SetValue(VisualElement.BackgroundColorProperty, Color.Transparent);
			BillingHistoryListView.SetValue(AbsoluteLayout.LayoutBoundsProperty, new Rectangle(0, 0, 1, 1));
			BillingHistoryListView.SetValue(AbsoluteLayout.LayoutFlagsProperty, AbsoluteLayoutFlags.All);
			BillingHistoryListView.SetValue(ListView.SelectionModeProperty, ListViewSelectionMode.None);
			BillingHistoryListView.SetValue(Element.AutomationIdProperty, "BillingHistoryListView");

			var InfiniteScrolling = new InfiniteScrollingBehavior();
			InfiniteScrolling.SetValue(InfiniteScrollingBehavior.AddItemsAfterLoadingProperty, true);
			InfiniteScrolling.SetBinding(InfiniteScrollingBehavior.PageSizeProperty, new Binding("PageSize"));
			InfiniteScrolling.SetBinding(InfiniteScrollingBehavior.CurrentPageProperty, new Binding("CurrentPage"));
			BillingHistoryListView.Behaviors.Add(InfiniteScrolling);

			var StatefulBehavior = new StatefulListViewBehavior();
			StatefulBehavior.SetValue(StatefulListViewBehavior.DefaultIsGroupingEnabledProperty, false);
			StatefulBehavior.SetBinding(StatefulListViewBehavior.DefaultItemsSourceProperty, new Binding("BillingHistory"));
			StatefulBehavior.SetBinding(StatefulListViewBehavior.StateProperty, new Binding("ListState"));
			StatefulBehavior.SetValue(StatefulListViewBehavior.UpdateSourceOnNotifyCollectionChangeProperty, false);
			StatefulBehavior.SetValue(StatefulListViewBehavior.LoadingPlaceholderCountProperty, 1);

			var DefaultLoader = new DefaultItemTemplate { root = this };
			var DefaultTemplate = new DataTemplate(DefaultLoader.LoadDataTemplate);
			DefaultLoader.parentValues = new object[] { DefaultTemplate, StatefulBehavior, BillingHistoryListView, BottomGrid, RootLayout, this };
			StatefulBehavior.SetValue(StatefulListViewBehavior.DefaultTemplateProperty, DefaultTemplate);

			var LoadingLoader = new LoadingItemTemplate { root = this };
			var LoadingTemplate = new DataTemplate(LoadingLoader.LoadDataTemplate);
			LoadingLoader.parentValues = new object[] { LoadingTemplate, StatefulBehavior, BillingHistoryListView, BottomGrid, RootLayout, this };
			StatefulBehavior.SetValue(StatefulListViewBehavior.LoadingTemplateProperty, LoadingTemplate);

			var EmptyLoader = new EmptyItemTemplate { root = this };
			var EmptyTemplate = new DataTemplate(EmptyLoader.LoadDataTemplate);
			EmptyLoader.parentValues = new object[] { EmptyTemplate, StatefulBehavior, BillingHistoryListView, BottomGrid, RootLayout, this };
			StatefulBehavior.SetValue(StatefulListViewBehavior.EmptyTemplateProperty, EmptyTemplate);

			var ErrorLoader = new ErrorItemTemplate { root = this };
			var ErrorTemplate = new DataTemplate(ErrorLoader.LoadDataTemplate);
			ErrorLoader.parentValues = new object[] { ErrorTemplate, StatefulBehavior, BillingHistoryListView, BottomGrid, RootLayout, this };
			StatefulBehavior.SetValue(StatefulListViewBehavior.ErrorTemplateProperty, ErrorTemplate);

			BillingHistoryListView.Behaviors.Add(StatefulBehavior);
			BottomGrid.Children.Add(BillingHistoryListView);

			var ShareFillButton = new ExtendedContentView();
			ShareFillButton.Style = FindResource<Style>("Global-Styles-Button-PrimaryA");
			ShareFillButton.SetBinding(ExtendedContentView.CommandProperty, new Binding("ShareCommand"));
			ShareFillButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasDataToShare"));
			ShareFillButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsDataLoading", converter: InverseBoolConverter));
			ShareFillButton.SetValue(View.VerticalOptionsProperty, LayoutOptions.End);
			ShareFillButton.SetValue(Element.AutomationIdProperty, "ShareButton");
			var ShareLabel = new ExtendedLabel();
			ShareLabel.SetValue(Label.TextProperty, Strings.CheckInHistory_ShareReport);
			ShareLabel.Style = FindResource<Style>("Global-Styles-ButtonContents-PrimaryA");
			ShareLabel.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
			ShareLabel.SetValue(Element.AutomationIdProperty, "ShareLabel");
			ShareLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
			ShareFillButton.SetValue(ContentView.ContentProperty, ShareLabel);
			BottomGrid.Children.Add(ShareFillButton);

			RootLayout.Children.Add(BottomGrid);

			var SharingActivityIndicatorContent = new LoadingIndicator();
			SharingActivityIndicatorContent.SetValue(AbsoluteLayout.LayoutBoundsProperty, new Rectangle(0, 0, 1, 1));
			SharingActivityIndicatorContent.SetValue(AbsoluteLayout.LayoutFlagsProperty, AbsoluteLayoutFlags.All);
			SharingActivityIndicatorContent.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsReportSharing"));
			SharingActivityIndicatorContent.BackgroundColor = FindResource<Color>("Global-Colors-Background-Gray");
			SharingActivityIndicatorContent.SetValue(VisualElement.OpacityProperty, 0.3);
			SharingActivityIndicatorContent.SetValue(Element.AutomationIdProperty, "SharingActivityIndicatorContent");
			RootLayout.Children.Add(SharingActivityIndicatorContent);

			SetValue(ContentPage.ContentProperty, RootLayout);
		}

		private static SvgCachedImage CreateCalendarImage()
		{
			var CalendarImage = new SvgCachedImage();
			CalendarImage.SetValue(SvgCachedImage.SourceProperty, new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("resource://LORVINOR.Forms.Resources.SvgImages.ic_calendar.svg"));
			CalendarImage.SetValue(VisualElement.HeightRequestProperty, 20.0);
			CalendarImage.SetValue(VisualElement.WidthRequestProperty, 18.0);
			CalendarImage.SetValue(View.MarginProperty, new Thickness(0, 0, 5, 0));
			CalendarImage.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
			CalendarImage.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
			return CalendarImage;
		}

		private static double GetDateFontSize()
		{
			var SizeExtension = new SizeExtension();
			SizeExtension.Default = 18;
			SizeExtension.Minimized = 15;
			// The extension gets no service provider and picks between 18 and 15.
			return ((IMarkupExtension<double>)SizeExtension).ProvideValue(null);
		}

		/// <summary>
		/// Each loader hands its method to a DataTemplate, which calls it to build the content of
		/// each row.
		/// </summary>
		class DefaultItemTemplate
		{
			internal BillingHistoryPage root;
			internal object[] parentValues;
			internal object LoadDataTemplate() => CreateDefaultItemTemplate().CreateContent();
		}

		class LoadingItemTemplate
		{
			internal BillingHistoryPage root;
			internal object[] parentValues;
			internal object LoadDataTemplate() => root.LoadLoadingCell();
		}

		class EmptyItemTemplate
		{
			internal BillingHistoryPage root;
			internal object[] parentValues;
			internal object LoadDataTemplate() => root.LoadNoRecordsCell();
		}

		class ErrorItemTemplate
		{
			internal BillingHistoryPage root;
			internal object[] parentValues;
			internal object LoadDataTemplate() => root.CreateErrorMessageTemplate().CreateContent();
		}

		/// <summary>
		/// Page resources win over application resources; a value of another type fails the cast.
		/// </summary>
		private T FindResource<T>(string key)
		{
			if (Resources.TryGetValue(key, out var value))
			{
				return (T)value;
			}
			return (T)Application.Current.Resources[key];
		}
	}
}
