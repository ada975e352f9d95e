/*
 * Builds the item template for agreement documents: each item is a grid whose one cell holds a
 * loading indicator and, over it, a row with a PDF icon and the tappable document name. Text and
 * loading state bind to the item's AgreementDocumentViewModel, while the tap command comes from
 * _page's binding context. Colors are looked up in page resources first, then application
 * resources.
 */
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	public partial class AgreementInfoPage : ContentPageBase
	{    
		private DataTemplate CreateDocumentTemplate()
		{
			// The factory lambda runs once per created item, so every item gets its own controls
			// and gesture recognizer.
			return new DataTemplate(() =>
			{
				var grid = new Grid
				{
					ColumnSpacing = 0d,
					RowSpacing = 0d
				};

				var loadingIndicator = new LoadingIndicator
				{
					HeightRequest = 25d,
					BackgroundColor = GetColorResource("Global-Colors-PFPurpleLight"),
					Opacity = 0.5,
					AutomationId = "LoadingContentView"
				};
				// It shares cell 0,0 with documentLayout; because it is added first, the document
				// row is drawn above it.
				Grid.SetColumn(loadingIndicator, 0);
				Grid.SetRow(loadingIndicator, 0);
				loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(AgreementDocumentViewModel.IsDocumentLoading));
				grid.Children.Add(loadingIndicator);

				var documentLayout = new StackLayout
				{
					Spacing = 0d,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Orientation = StackOrientation.Horizontal
				};
				Grid.SetColumn(documentLayout, 0);
				Grid.SetRow(documentLayout, 0);

				var documentImage = new SvgCachedImage
				{
					Source = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("resource://LORVINOR.Forms.Resources.SvgImages.ic_pdf.svg"),
					HeightRequest = 20d,
					WidthRequest = 20d,
					Margin = new Thickness(0d, 0d, 5d, 0d),
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					AutomationId = "DocumentImage"
				};
				documentLayout.Children.Add(documentImage);

				var documentName = new ExtendedLabel
				{
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					FontSize = 20d,
					TextColor = GetColorResource("Global-Colors-PFPurpleLight"),
					LineBreakMode = LineBreakMode.TailTruncation,
					AutomationId = "DocumentName"
				};
				documentName.SetBinding(Label.TextProperty, nameof(AgreementDocumentViewModel.Name));
				documentName.SetValue(ExtendedLabel.AdjustsFontSizeToFitWidthProperty, true);

				var tapGesture = new TapGestureRecognizer();
				// The item's binding context is the document view model, so the command is reached
				// through _page, and "." passes that view model as the parameter.
				tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.DownloadFileCommand", source: _page));
				tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
				documentName.GestureRecognizers.Add(tapGesture);

				documentLayout.Children.Add(documentName);
				grid.Children.Add(documentLayout);

				return grid;
			});
		}

		private Color GetColorResource(string key)
		{
			// A key missing from both dictionaries, or a value that is not a Color, throws here.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return (Color)value;
			return (Color)Application.Current.Resources[key];
		}
	}
}
