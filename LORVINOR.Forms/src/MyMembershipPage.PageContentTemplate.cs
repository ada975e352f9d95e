/*
 * Builds the membership page's content in code as a Xamarin.Forms view tree inside a DataTemplate,
 * so each instantiation of the template creates a fresh tree. Text, images, visibility and
 * commands come from bindings whose paths are MyMembershipViewModel property names, resolved at
 * runtime against the BindingContext that the root stack takes from its templated parent. Fixed
 * captions come from Strings. Colors, styles, fonts, sizes and a converter are fetched through
 * FindStaticResource, which tries the page's resources before the application's. The result is a
 * vertical stack: a top section with a round profile picture, member labels and the pending or
 * upgrade area, then a gray club information card.
 */
using LORVINOR.Core.Utilities;
using LORVINOR.Forms.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class MyMembershipPage : ContentPageBase
    {
        #region Methods
        
        /// <summary>
        /// Loads the DataTemplate which represents the page content.
        /// </summary>
        /// <returns>A <see cref="DataTemplate"/> containing the page content.</returns>
        protected override DataTemplate LoadDataTemplate()
            => new DataTemplate(() =>
            {
                // MainView:
                var mainView = new StackLayout
                {
                    Margin = new Thickness(0),
                    StyleId = "MainStack",
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.StartAndExpand
                };

                // The TemplateBinding ties this stack's BindingContext to the BindingContext of
                // the templated parent, and every child inherits it. All the plain Binding paths
                // below are resolved against that object, so if it lacks these property names the
                // bindings fail and their targets keep their default values.
                mainView.SetBinding(BindingContextProperty, new TemplateBinding($"{nameof(BindingContext)}"));

                // TopBackground:
                var topBackground = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                // ProfileBackground:
                var profileBackground = new ExtendedContentView
                {
                    Padding = new Thickness(8),
                    HeightRequest = 160,
                    HorizontalOptions = LayoutOptions.Center,
                    WidthRequest = 160,
                    IsClippedToBounds = true,
                    VerticalOptions = LayoutOptions.Center,
                    BackgroundColor = (Color)FindStaticResource("Global-Colors-Background-Light")
                };

                // The outer ring's color follows the view model's BorderColor, while its width and
                // radius are fixed numbers. These are attached ViewStyles properties, so how they
                // look depends on how that type and the renderers consume them.
                profileBackground.SetBinding(ViewStyles.BorderColorProperty, new Binding($"{nameof(MyMembershipViewModel.BorderColor)}"));
                profileBackground.SetValue(ViewStyles.BorderWidthProperty, 3d);
                // The padding of 8 separates the bound border of this outer view from the inner
                // picture view nested inside it.
                profileBackground.SetValue(ViewStyles.CornerRadiusProperty, 85d);

                // ProfileImage:
                var profileImage = new Xamarin.Forms.Image
                {
                    Aspect = Aspect.AspectFill,
                    AutomationId = "ProfileImage",
                    StyleId = "ProfileImage",
                    HeightRequest = 150,
                    HorizontalOptions = LayoutOptions.Center,
                    WidthRequest = 150
                };

                // The image source is bound rather than set, so a new ProfileImage value on the
                // view model replaces the picture. AspectFill crops the image to fill its 150 by
                // 150 request instead of letterboxing it.
                profileImage.SetBinding(Xamarin.Forms.Image.SourceProperty, new Binding($"{nameof(MyMembershipViewModel.ProfileImage)}"));

                // ProfileBorder:
                var profileBorder = new ExtendedContentView
                {
                    Padding = new Thickness(0),
                    HeightRequest = 150,
                    HorizontalOptions = LayoutOptions.Center,
                    Content = profileImage,
                    BackgroundColor = (Color)FindStaticResource("Global-Colors-Background-Light"),
                    IsClippedToBounds = true,
                    VerticalOptions = LayoutOptions.Center
                };

                profileBorder.SetValue(ViewStyles.BorderColorProperty, Color.Transparent);
                profileBorder.SetValue(ViewStyles.BorderWidthProperty, 3d);
                // A radius of 75 is half of the 150 height request, matching the image size. The
                // transparent border leaves only the outer view's bound color visible, and
                // IsClippedToBounds keeps the image within this view's bounds.
                profileBorder.SetValue(ViewStyles.CornerRadiusProperty, 75d);

                // Nesting runs image inside profileBorder inside profileBackground. Only the
                // outermost view is added to the top stack.
                profileBackground.Content = profileBorder;
                topBackground.Children.Add(profileBackground);

                // BottomBackground:
                var bottomBackground = new StackLayout()
                {
                    Margin = new Thickness(0, 15),
                    Orientation = StackOrientation.Vertical,
                    VerticalOptions = LayoutOptions.StartAndExpand
                };

                // NameLabel:
                var nameLabel = new ExtendedLabel
                {
                    AutomationId = "NameLabel",
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Style = (Style)FindStaticResource("Local-Styles-Label-Heading"),
                    TextColor = (Color)FindStaticResource("Global-Colors-PFPurpleLight")
                };

                // The name is bound to the view model, so it updates whenever the Name property
                // changes.
                nameLabel.SetBinding(Label.TextProperty, new Binding($"{nameof(MyMembershipViewModel.Name)}"));
                // TextCase is set explicitly to Casing.None here and on most later labels. The few
                // labels that leave it unset keep whatever ExtendedLabel uses by default.
                nameLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);

                bottomBackground.Children.Add(nameLabel);

                // StatusLabel:
                var statusLabel = new ExtendedLabel
                {
                    AutomationId = "MembershipStatusLabel",
                    HorizontalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 8, 0, 10),
                    Style = (Style)FindStaticResource("Local-Styles-Label-Small"),
                    TextColor = (Color)FindStaticResource("Global-Colors-PFPurple")
                };

                // StringFormat wraps the bound value, so a MemberStatus of "Active" is shown as
                // "Status: Active". The prefix is a literal in code rather than a resource string.
                statusLabel.SetBinding(Label.TextProperty, new Binding($"{nameof(MyMembershipViewModel.MemberStatus)}", stringFormat: "Status: {0}"));

                bottomBackground.Children.Add(statusLabel);

                // BlackCardHeaderLabel:
                var blackCardHeaderLabel = new ExtendedLabel
                {
                    AutomationId = "DigitalMembershipLabel",
                    HorizontalOptions = LayoutOptions.Center,
                    Style = (Style)FindStaticResource("Local-Styles-Label-Heading"),
                    Text = $"{Strings.DigitalMembershipTitle}",
                    TextColor = (Color)FindStaticResource("Global-Colors-PFPurpleLight")
                };

                // The caption above was assigned once from Strings when the template ran, not
                // bound, so it never changes afterwards. Interpolating a single value turns a null
                // resource string into an empty one.
                blackCardHeaderLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
                // Only this label's visibility is bound, so the view model can show or hide the
                // fixed digital membership caption.
                blackCardHeaderLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding($"{nameof(MyMembershipViewModel.IsDigitalMembershipLabelVisible)}"));
                bottomBackground.Children.Add(blackCardHeaderLabel);

                // MembershipLabel:
                var membershipLabel = new ExtendedLabel
                {
                    AutomationId = "MembershipTypeLabel",
                    HorizontalOptions = LayoutOptions.Center,
                    Style = (Style)FindStaticResource("Local-Styles-Label-Heading"),
                    TextColor = (Color)FindStaticResource("Global-Colors-PFPurpleLight")
                };

                membershipLabel.SetBinding(Label.TextProperty, new Binding($"{nameof(MyMembershipViewModel.MembershipText)}"));
                // Text and visibility come from two separate view-model properties, so the label
                // can hold membership text while it is hidden.
                membershipLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding($"{nameof(MyMembershipViewModel.IsMembershipTypeLabelVisible)}"));
                membershipLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);

                bottomBackground.Children.Add(membershipLabel);

                #region Upgrade View
                //GrayBG
                var secondBg = new StackLayout
                {
                    BackgroundColor = (Color)FindStaticResource("Global-Colors-Background-Gray"),
                    Padding = new Thickness(15)
                };

                // This gray club card is built inside the Upgrade View region but added to
                // mainView only at the end, after topBackground, so it appears below the upgrade
                // controls. IsClubInfoSectionVisible hides the whole card with one binding.
                secondBg.SetBinding(VisualElement.IsVisibleProperty, new Binding($"{nameof(MyMembershipViewModel.IsClubInfoSectionVisible)}"));

                // TopGrayBG Content:
                var gray = new ExtendedContentView
                {
                    BackgroundColor = (Color)FindStaticResource("Global-Colors-Background-Light"),
                    Padding = new Thickness(10)
                };

                // The cast unboxes the resource, so it must be stored as a double; a value stored
                // as an int would make this cast throw when the template is instantiated.
                // FindStaticResource also throws if the key is in neither the page nor the
                // application dictionary.
                gray.SetValue(ViewStyles.CornerRadiusProperty, (double)FindStaticResource("Local-Constants-CornerRadius"));

                // GrayContent:
                var grayContent = new StackLayout
                {
                    Orientation = StackOrientation.Vertical
                };

                // CardHeaderLabel:
                var cardHeaderLabel = new ExtendedLabel
                {
                    Style = (Style)FindStaticResource("Local-Styles-Label-Heading"),
                    Text = $"{Strings.Announcements}"
                };

                // The announcements header, its text and the first divider all bind visibility to
                // IsAnnouncementsSectionVisible, so the three appear and disappear together. The
                // header sets no TextCase.
                cardHeaderLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding($"{nameof(MyMembershipViewModel.IsAnnouncementsSectionVisible)}"));
                grayContent.Children.Add(cardHeaderLabel);

                // CardLabel:
                var cardLabel = new ExtendedLabel
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Margin = new Thickness(5, 0, 5, 5),
                    Style = (Style)FindStaticResource("Local-Styles-Label-Small")
                };

                // The announcement text is bound, while the header above it is a fixed string from
                // Strings.
                cardLabel.SetBinding(Label.TextProperty, new Binding($"{nameof(MyMembershipViewModel.Announcements)}"));
                cardLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding($"{nameof(MyMembershipViewModel.IsAnnouncementsSectionVisible)}"));
                cardLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);

                grayContent.Children.Add(cardLabel);
                // HorizontalLine:
                var line1 = new BoxView()
                {
                    Style = (Style)FindStaticResource("Global-Styles-BoxView-HorizontalLine"),
                    Margin = new Thickness(0, 5)
                };

                // Because the first divider is in the same toggle, hiding the announcements leaves
                // no stray line at the top of the card.
                line1.SetBinding(VisualElement.IsVisibleProperty, new Binding($"{nameof(MyMembershipViewModel.IsAnnouncementsSectionVisible)}"));
                grayContent.Children.Add(line1);

                // BlackCardHeaderLabel:
                var blackCardHeaderLabel1 = new ExtendedLabel
                {
                    FontAttributes = FontAttributes.Bold,
                    Style = (Style)FindStaticResource("Local-Styles-Label-Heading"),
                    TextColor = (Color)FindStaticResource("Global-Colors-TextDark-Black")
                };

                // Club name, address and phone number have no visibility bindings, so they show
                // whenever the card itself is visible, even when their bound values are empty.
                blackCardHeaderLabel1.SetBinding(Label.TextProperty, new Binding($"{nameof(MyMembershipViewModel.ClubName)}"));
                blackCardHeaderLabel1.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
                grayContent.Children.Add(blackCardHeaderLabel1);
                // CardLabel:
                var clubAddressLabel = new ExtendedLabel
                {
                    Style = (Style)FindStaticResource("Local-Styles-Label-Small"),
                    TextColor = (Color)FindStaticResource("Global-Colors-TextDark-SemanticGray")
                };

                // The address uses the small style in a gray text color, which sets it apart from
                // the bold black club name above.
                clubAddressLabel.SetBinding(Label.TextProperty, new Binding($"{nameof(MyMembershipViewModel.ClubAddress)}"));
                clubAddressLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
                grayContent.Children.Add(clubAddressLabel);
                // CardLabel:
                var cardLabel1 = new ExtendedLabel
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Style = (Style)FindStaticResource("Local-Styles-Label-Heading"),
                    TextColor = (Color)FindStaticResource("Global-Colors-PFPurple")
                };

                cardLabel1.SetBinding(Label.TextProperty, new Binding($"{nameof(MyMembershipViewModel.ClubPhoneNumber)}"));
                cardLabel1.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);

                var tap = new TapGestureRecognizer();
                // The command is bound on the gesture recognizer, which resolves against the same
                // context as the label it belongs to. A single tap on the phone number runs
                // CallClubCommand, with no command parameter.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding($"{nameof(MyMembershipViewModel.CallClubCommand)}"));
                tap.NumberOfTapsRequired = 1;
                cardLabel1.GestureRecognizers.Add(tap);

                grayContent.Children.Add(cardLabel1);
                var line2 = new BoxView()
                {
                    Style = (Style)FindStaticResource("Global-Styles-BoxView-HorizontalLine"),
                    Margin = new Thickness(0, 5)
                };

                // This divider has no visibility binding, so it always separates the phone number
                // from the hours block.
                grayContent.Children.Add(line2);
                // HeadingStack2:
                var headingStack3 = new StackLayout
                {
                    Spacing = 0
                };
                // FontFamily and TextColor are set locally without a Style, so the hours title
                // uses the bold body font rather than a heading style.
                var cardLabel2 = new ExtendedLabel
                {
                    FontFamily = (string)FindStaticResource("Global-Fonts-FontName-BodyBold"),
                    HorizontalOptions = LayoutOptions.Start,
                    Margin = new Thickness(5, 5, 5, 0),
                    TextColor = (Color)FindStaticResource("Global-Colors-TextDark-Black")
                };

                // The hours title and subtitle come from two view-model properties and share a
                // stack with zero spacing, so they read as one block.
                cardLabel2.SetBinding(Label.TextProperty, new Binding($"{nameof(MyMembershipViewModel.ClubHoursTitle)}"));
                cardLabel2.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);

                headingStack3.Children.Add(cardLabel2);

                // CardLabel:
                var cardLabel3 = new ExtendedLabel
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Margin = new Thickness(5, 0, 5, 5),
                    Style = (Style)FindStaticResource("Local-Styles-Label-Small"),
                    TextColor = (Color)FindStaticResource("Global-Colors-TextDark-Black")
                };

                cardLabel3.SetBinding(Label.TextProperty, new Binding($"{nameof(MyMembershipViewModel.ClubHoursSubtitle)}"));
                cardLabel3.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);

                headingStack3.Children.Add(cardLabel3);
                grayContent.Children.Add(headingStack3);

                // HorizontalLine3:
                var line3 = new BoxView()
                {
                    Style = (Style)FindStaticResource("Global-Styles-BoxView-HorizontalLine"),
                    Margin = new Thickness(0, 5)
                };

                // The third divider and the amenities stack both bind to Amenities through the
                // converter stored under the key IsStringNotEmptyConverter. One source value
                // toggles the line and the block beneath it together.
                line3.SetBinding(VisualElement.IsVisibleProperty, new Binding($"{nameof(MyMembershipViewModel.Amenities)}", converter: (IValueConverter)FindStaticResource("IsStringNotEmptyConverter")));

                grayContent.Children.Add(line3);

                // HeadingStack3:
                var headingStack4 = new StackLayout
                {
                    Spacing = 0
                };

                // Binding visibility on the stack, not on each label, hides the caption and the
                // amenities text with a single binding.
                headingStack4.SetBinding(VisualElement.IsVisibleProperty, new Binding($"{nameof(MyMembershipViewModel.Amenities)}", converter: (IValueConverter)FindStaticResource("IsStringNotEmptyConverter")));

                // CardHeaderLabel:
                var cardHeaderLabel2 = new ExtendedLabel
                {
                    FontFamily = (string)FindStaticResource("Global-Fonts-FontName-BodyBold"),
                    Margin = new Thickness(5, 5, 5, 0),
                    Text = Strings.Amenities,
                    TextColor = (Color)FindStaticResource("Global-Colors-TextDark-Black")
                };

                // The caption is fixed from Strings.Amenities, while the text under it is bound to
                // the same Amenities value that drives visibility.
                headingStack4.Children.Add(cardHeaderLabel2);

                // CardLabel:
                var cardLabel4 = new ExtendedLabel
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Margin = new Thickness(5, 0, 5, 5),
                    Style = (Style)FindStaticResource("Local-Styles-Label-Small"),
                    TextColor = (Color)FindStaticResource("Global-Colors-TextDark-Black")
                };

                cardLabel4.SetBinding(Label.TextProperty, new Binding($"{nameof(MyMembershipViewModel.Amenities)}"));
                cardLabel4.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);

                headingStack4.Children.Add(cardLabel4);
                grayContent.Children.Add(headingStack4);

                // The card is put together from the inside out: the inner stack goes into the
                // rounded light view, which goes into the gray padded stack.
                gray.Content = grayContent;
                secondBg.Children.Add(gray);

                // PendingSpinner:
                var pendingSpinner = new LoadingSpinnerView
                {
                    Padding = new Thickness(20),
                    SpinnerColor = (Color)FindStaticResource("Global-Colors-PFPurpleLight")
                };

                // IsLoading and IsVisible share IsPendingUpgradeSectionVisible, so the spinner
                // only runs while shown. The pending caption below uses the same flag.
                pendingSpinner.SetBinding(LoadingSpinnerView.IsLoadingProperty, new Binding($"{nameof(MyMembershipViewModel.IsPendingUpgradeSectionVisible)}"));
                pendingSpinner.SetBinding(VisualElement.IsVisibleProperty, new Binding($"{nameof(MyMembershipViewModel.IsPendingUpgradeSectionVisible)}"));

                // From here the controls go into bottomBackground after the membership label, in
                // this order: spinner, pending text, upgrade description, learn-more button.
                bottomBackground.Children.Add(pendingSpinner);

                // PendingLabel:
                var pendingLabel = new ExtendedLabel
                {
                    AutomationId = "PendingBlackCardText",
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Style = (Style)FindStaticResource("Global-Styles-Label-H4"),
                    Text = $"{Strings.MyMembershipPendingUpgradeText}",
                    TextColor = (Color)FindStaticResource("Global-Colors-PFPurpleLight")
                };

                pendingLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
                // The pending text is a fixed resource string. Only its visibility follows the
                // view model.
                pendingLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding($"{nameof(MyMembershipViewModel.IsPendingUpgradeSectionVisible)}"));

                bottomBackground.Children.Add(pendingLabel);

                // DescriptionLabel:
                var descriptionLabel = new ExtendedLabel
                {
                    AutomationId = "UpgradeAvailableText",
                    FontFamily = (string)FindStaticResource("Global-Fonts-FontName-Body"),
                    FontSize = (double)FindStaticResource("Global-Fonts-Size-Body"),
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(0, 8, 0, 0),
                    Style = (Style)FindStaticResource("Global-Styles-Label-H4"),
                    Text = $"{Strings.MyMembershipUpgradeText}"
                };

                descriptionLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
                // The local FontFamily and FontSize override any matching setters in the H4 style,
                // because a value set directly on the element wins over a style setter. Visibility
                // shares IsUpgradeSectionVisible with the upgrade button, so both show or hide
                // together.
                descriptionLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding($"{nameof(MyMembershipViewModel.IsUpgradeSectionVisible)}"));

                bottomBackground.Children.Add(descriptionLabel);

                // LearnMoreLabel:
                var learnMoreLabel = new ExtendedLabel
                {
                    FontFamily = (string)FindStaticResource("Global-Fonts-FontName-Body"),
                    FontSize = (double)FindStaticResource("Global-Fonts-Size-Body"),
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(0),
                    Style = (Style)FindStaticResource("Global-Styles-Label-H4"),
                    Text = $"{Strings.LearnMore}"
                };

                // A 70 by 1 purple BoxView sits right under the learn-more text in a centered
                // stack with zero spacing, which draws a short underline centered beneath the
                // words.
                learnMoreLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);

                // BottomGrayBg:
                var bglabel = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.Center,
                    Spacing = 0,
                    Children =
                    {
                        learnMoreLabel,
                        new BoxView
                        {
                            BackgroundColor = (Color)FindStaticResource("Global-Colors-PFPurple"),
                            HeightRequest = 1,
                            HorizontalOptions = LayoutOptions.Center,
                            WidthRequest = 70
                        }
                    }
                };

                // UpgradeButton:
                var upgradeButton = new ExtendedContentView
                {
                    AutomationId = "UpgradeButton",
                    Content = bglabel,
                    HorizontalOptions = LayoutOptions.Center,
                    Padding = new Thickness(0),
                    VerticalOptions = LayoutOptions.Start
                };

                // ExtendedContentView exposes a bindable Command, bound here to UpgradeCommand;
                // ExtendedContentView decides how a touch invokes it. The label and line inside
                // carry no gesture recognizer of their own.
                upgradeButton.SetBinding(ExtendedContentView.CommandProperty, new Binding($"{nameof(MyMembershipViewModel.UpgradeCommand)}"));
                upgradeButton.SetBinding(VisualElement.IsVisibleProperty, new Binding($"{nameof(MyMembershipViewModel.IsUpgradeSectionVisible)}"));

                bottomBackground.Children.Add(upgradeButton);
                #endregion

                // bottomBackground is added after the profile view, so the labels and upgrade area
                // follow the picture within the top section.
                topBackground.Children.Add(bottomBackground);

                mainView.Children.Add(topBackground);
                // A vertical StackLayout lays out children in insertion order, so the club card is
                // placed after the whole top section.
                mainView.Children.Add(secondBg);

                // Each run of the template's factory returns a new root, so no view is shared
                // between instantiations.
                return mainView;
            });

        /// <summary>
        /// Looks up a resource in the page resources, falling back to the application resources.
        /// </summary>
        /// <param name="key">The resource key.</param>
        /// <returns>The resource value.</returns>
        private object FindStaticResource(string key)
            => Resources.TryGetValue(key, out var value) ? value : Application.Current.Resources[key];

        #endregion Methods
    }
}
