/*
 * Builds two standalone list cells for the club page, one showing an error message in the error
 * colour and one showing a fixed no-results message, both centred with a 30-unit margin.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class ChooseAClubPage : ContentPageBase
    {
        private ViewCell CreateErrorCell()
        {
            ExtendedLabel label = new ExtendedLabel();
            // Because the source is ClubList, the path reads ErrorText from the list's
            // BindingContext rather than from the cell's own context.
            label.SetBinding(Label.TextProperty, new Binding("BindingContext.ErrorText", source: ClubList));
            label.TextColor = (Color)Application.Current.Resources["Global-Colors-TextError"];
            label.Margin = new Thickness(30d);
            label.HorizontalTextAlignment = TextAlignment.Center;
            return new ViewCell { View = label };
        }

        private ViewCell CreateNoResultsCell()
        {
            ExtendedLabel label = new ExtendedLabel();
            label.Text = "We couldn't find anything, sorry.";
            label.Margin = new Thickness(30d);
            label.HorizontalTextAlignment = TextAlignment.Center;
            return new ViewCell { View = label };
        }
    }
}
