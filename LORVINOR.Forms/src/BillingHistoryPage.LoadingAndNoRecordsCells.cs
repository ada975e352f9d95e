/*
 * Builds the two placeholder cells for the billing history list: one holding a loading indicator
 * sized to the list, and one showing a centred message when there are no records. Each wraps its
 * view in an ExtendedViewCell and returns it as object, and the styling values come from
 * GetStaticResource, which checks the page's resources before the application's.
 */
using LORVINOR.Forms.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class BillingHistoryPage : ContentPageBase
    {
        private object LoadLoadingCell()
        {
            var loadingIndicator = new LoadingIndicator();
            // Binding the indicator's height request to the list view's Height makes it fill the
            // visible list area and follow later size changes.
            loadingIndicator.SetBinding(VisualElement.HeightRequestProperty, new Binding("Height", source: BillingHistoryListView));

            var cell = new ExtendedViewCell();
            cell.View = loadingIndicator;
            return cell;
        }

        private object LoadNoRecordsCell()
        {
            var container = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(38d, 175d)
            };
            container.BackgroundColor = (Color)GetStaticResource("Global-Colors-Background-Gray");

            var noRecordsLabel = new ExtendedLabel();
            noRecordsLabel.Text = Strings.BillingHistory_RecordsNo;
            noRecordsLabel.HorizontalTextAlignment = TextAlignment.Center;
            noRecordsLabel.Style = (Style)GetStaticResource("Global-Styles-Label-H2");
            noRecordsLabel.FontFamily = (string)GetStaticResource("Global-Fonts-FontName-BodySemiBold");
            noRecordsLabel.TextColor = (Color)GetStaticResource("Global-Colors-PFGrayDark");
            noRecordsLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
            noRecordsLabel.AutomationId = "NoRecordsLabel";
            container.Children.Add(noRecordsLabel);

            var cell = new ExtendedViewCell();
            cell.View = container;
            return cell;
        }

        private object GetStaticResource(string key)
        {
            // A key defined on the page wins over the application's; a null page dictionary or a
            // missing key falls through.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // If the key is in neither dictionary, the ResourceDictionary indexer throws
            // KeyNotFoundException.
            return Application.Current.Resources[key];
        }
    }
}
