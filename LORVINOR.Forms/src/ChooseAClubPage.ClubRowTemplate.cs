/*
 * Builds, in code, the visual for one row of the club list on ChooseAClubPage. Each row is a
 * bordered container that stacks the club's name and address, a horizontal row holding a tappable
 * phone number and a view-club button, and three announcement labels. Every shown value and both
 * commands come from string bindings resolved against the row's binding context, so the bound item
 * must expose those property names. Colours, fonts and one style are looked up by key in
 * application and page resources, so those keys must exist before the template is built.
 */
using LORVINOR.DTO;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChooseAClubPage : ContentPageBase
    {                       
        /// <summary>
        /// Creates a fresh control tree on each call and returns it as an ExtendedViewCell, so no
        /// views are shared between rows. The casts on resource lookups assume the stored values
        /// are a Color or a string.
        /// </summary>
        object LoadDataTemplate()
        {
            var nameLabel = new ExtendedLabel
            {
                FontSize = Xamarin.Forms.Device.GetNamedSize(NamedSize.Medium, typeof(ExtendedLabel)),
                TextColor = (Xamarin.Forms.Color)Application.Current.Resources["Global-Colors-PFPurpleLight"],
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 2, 0, 0),
                FontFamily = (string)Application.Current.Resources["Global-Fonts-FontName-BodyBold"],
                TextCase = ExtendedLabel.Casing.None,
            };
            // Binding paths are plain strings. A misspelt or missing property leaves the label
            // blank rather than failing when the page is built.
            nameLabel.SetBinding(Label.TextProperty, "Name");

            // FillAndExpand with a right margin of 20 lets the address take the row's width while
            // keeping its text clear of the border.
            var addressLabel = new ExtendedLabel
            {
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = Xamarin.Forms.Device.GetNamedSize(NamedSize.Medium, typeof(ExtendedLabel)),
                TextColor = (Xamarin.Forms.Color)Application.Current.Resources["Global-Colors-TextDark-Black"],
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 0, 20, 0),
                TextCase = ExtendedLabel.Casing.None,
            };
            addressLabel.SetBinding(Label.TextProperty, "Address");

            var phoneLabel = new ExtendedLabel
            {
                StyleId = "phoneLabel",
                FontSize = Xamarin.Forms.Device.GetNamedSize(NamedSize.Medium, typeof(ExtendedLabel)),
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.End,
                FontFamily = (string)Application.Current.Resources["Global-Fonts-FontName-BodyBold"],
                TextColor = (Xamarin.Forms.Color)Application.Current.Resources["Global-Colors-PFPurple"],
                TextCase = ExtendedLabel.Casing.None,
            };
            // The phone label has no command of its own. Taps are handled by the
            // ExtendedContentView that wraps it just below.
            phoneLabel.SetBinding(Label.TextProperty, "Phone");

            var phoneButton = new ExtendedContentView
            {
                HorizontalOptions = LayoutOptions.Start,
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.End,
                Content = phoneLabel,
            };
            // Binds the wrapper's command to the item's CallClubCommand, so the number acts as a
            // button for that club.
            phoneButton.SetBinding(ExtendedContentView.CommandProperty, "CallClubCommand");

            var viewClubButtonLabel = new ExtendedLabel
            {
                StyleId = "ViewClubButtonLabel",
                TextColor = Xamarin.Forms.Color.White,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = Xamarin.Forms.Device.GetNamedSize(NamedSize.Medium, typeof(ExtendedLabel)),
                FontFamily = (string)Application.Current.Resources["Global-Fonts-FontName-BodyBold"],
                TextCase = ExtendedLabel.Casing.SentenceCase,
            };
            // The caption comes from ButtonText and is then set in sentence case by the label.
            viewClubButtonLabel.SetBinding(Label.TextProperty, "ButtonText");

            // EndAndExpand pushes this button to the far end of the horizontal row, opposite the
            // phone number, which keeps Start.
            var viewClubButton = new ExtendedContentView
            {
                StyleId = "ViewClubButton",
                HeightRequest = 35,
                Margin = new Thickness(0, 10, 0, 0),
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                BackgroundColor = (Xamarin.Forms.Color)Application.Current.Resources["Global-Colors-PFPurpleLight"],
                Padding = new Thickness(15, 0),
                AutomationId = "ViewClubButton",
                Content = viewClubButtonLabel,
            };
            viewClubButton.SetValue(ViewStyles.CornerRadiusProperty, 6d);
            // IsVisibleButton hides the whole button, including its label and command, for items
            // where it is false.
            viewClubButton.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleButton");
            viewClubButton.SetBinding(ExtendedContentView.CommandProperty, "ViewClubCommand");

            // The emergency, status and standard labels differ only in style id and bound
            // properties. Each one has its own visibility flag, so any mix of the three can show
            // at once, or none.
            var emergencyLabel = new ExtendedLabel
            {
                StyleId = "emergency-announcement",
                Margin = new Thickness(0, 15, 0, 0),
                FontFamily = (string)Application.Current.Resources["Global-Fonts-FontName-BodyBold"],
                LineBreakMode = LineBreakMode.WordWrap,
                TextCase = ExtendedLabel.Casing.None,
            };
            emergencyLabel.SetBinding(VisualElement.IsVisibleProperty, "ShowEmergencyAnnouncement");
            emergencyLabel.SetBinding(Label.TextProperty, "EmergencyAnnouncement");

            var statusLabel = new ExtendedLabel
            {
                StyleId = "status-announcement",
                Margin = new Thickness(0, 15, 0, 0),
                FontFamily = (string)Application.Current.Resources["Global-Fonts-FontName-BodyBold"],
                LineBreakMode = LineBreakMode.WordWrap,
                TextCase = ExtendedLabel.Casing.None,
            };
            statusLabel.SetBinding(VisualElement.IsVisibleProperty, "ShowStatusAnnouncement");
            statusLabel.SetBinding(Label.TextProperty, "StatusAnnouncement");

            var standardLabel = new ExtendedLabel
            {
                StyleId = "standard-announcement",
                Margin = new Thickness(0, 15, 0, 0),
                FontFamily = (string)Application.Current.Resources["Global-Fonts-FontName-BodyBold"],
                LineBreakMode = LineBreakMode.WordWrap,
                TextCase = ExtendedLabel.Casing.None,
            };
            standardLabel.SetBinding(VisualElement.IsVisibleProperty, "ShowStandardAnnouncement");
            standardLabel.SetBinding(Label.TextProperty, "StandardAnnouncement");

            // Stacking order sets the row layout from top to bottom: name, address, phone and
            // button row, then the announcements.
            var container = new ExtendedContentView
            {
                Style = FindStyle("Local-Styles-ExtendedContentView-DataContainer"),
                BorderColor = (Xamarin.Forms.Color)Application.Current.Resources["Global-Colors-PFPurple"],
                Content = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Children =
                    {
                        nameLabel,
                        addressLabel,
                        new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Children =
                            {
                                phoneButton,
                                viewClubButton
                            }
                        },
                        emergencyLabel,
                        statusLabel,
                        standardLabel
                    }
                }
            };
            // The border width follows the item's IsSelected flag through the page's
            // IsSelectedItemConverter. That converter must be in the page's own Resources before
            // this method runs.
            container.SetBinding(ViewStyles.BorderWidthProperty, new Binding
            {
                Path = "IsSelected",
                Converter = (IValueConverter)Resources["IsSelectedItemConverter"],
            });

            // The cell wraps the finished container and sets SelectedStyleTransparent to true.
            return new ExtendedViewCell
            {
                SelectedStyleTransparent = true,
                View = container,
            };
        }
    }
}
