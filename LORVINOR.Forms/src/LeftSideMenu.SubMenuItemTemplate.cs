/*
 * Builds sub-menu rows: each item gets a one-cell grid with a full-size box coloured by
 * HighLightColor and an indented label showing Text on top, and tapping either one runs the page
 * view model's ClickedCommand with the item.
 */
using Xamarin.Forms;
namespace LORVINOR.Forms
{
    public partial class LeftSideMenu : ContentPageBase
    {
		private DataTemplate CreateSubMenuItemTemplate()
		{
			return new DataTemplate(() =>
			{
				var grid = new Grid
				{
					ColumnSpacing = 0,
					RowSpacing = 0
				};

				var highlight = new BoxView
				{
					HorizontalOptions = LayoutOptions.Fill,
					VerticalOptions = LayoutOptions.Fill,
					IsVisible = true
				};
				Grid.SetColumn(highlight, 0);
				Grid.SetRow(highlight, 0);
				highlight.SetBinding(VisualElement.BackgroundColorProperty, "HighLightColor");

				var highlightTap = new TapGestureRecognizer();
				// The source is the page, so ClickedCommand is looked up on the page's
				// BindingContext rather than on the menu item, while "." passes the item itself as
				// the parameter.
				highlightTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ClickedCommand", source: this));
				highlightTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
				highlight.GestureRecognizers.Add(highlightTap);
				grid.Children.Add(highlight);

				var label = new ExtendedLabel
				{
					Margin = new Thickness(45, 0, 0, 0),
					HorizontalOptions = LayoutOptions.StartAndExpand,
					VerticalOptions = LayoutOptions.End,
					HeightRequest = 50,
					VerticalTextAlignment = TextAlignment.Center,
					FontSize = 20
				};
				Grid.SetColumn(label, 0);
				Grid.SetRow(label, 0);
				label.SetBinding(Label.TextProperty, "Text");
				label.SetBinding(VisualElement.OpacityProperty, "SubMenuTextOpacity");
				label.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
				// The automation id follows the displayed text, so rows are told apart by their
				// label.
				label.SetBinding(Element.AutomationIdProperty, "Text");

				// The label sits over the highlight in the same cell, so it gets its own
				// recognizer bound to the same command.
				var labelTap = new TapGestureRecognizer();
				labelTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ClickedCommand", source: this));
				labelTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
				label.GestureRecognizers.Add(labelTap);
				grid.Children.Add(label);

				return grid;
			});
		}
	}
}
