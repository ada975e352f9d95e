/*
 * Builds the membership screen in code as a scrolling stack: a profile card, a pending-upgrade
 * block, an upgrade button block and a club-information block. Each piece binds to a
 * MyMembershipViewModel property named through nameof, so text, colors, commands and visibility
 * come from whatever BindingContext the page passes down to its children. Visibility is driven
 * mostly by the view model's boolean flags. The amenities separator and title instead use
 * HideWhenMissing, which hides them with a data trigger when the bound value is null.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class MyMembershipPage : ContentPageBase
    {
        /// <summary>
        /// Builds a new, unattached view tree on each call. Bindings are set before a context
        /// exists and resolve once the returned ScrollView inherits the page's BindingContext.
        /// </summary>
        private View CreateMembershipLayout()
        {
            var card = new Frame { HasShadow = false, CornerRadius = 10, Padding = 15 };
            // The card's border color is the only styling taken from the view model; shadow,
            // radius and padding are fixed here.
            card.SetBinding(Frame.BorderColorProperty, nameof(MyMembershipViewModel.BorderColor));

            var profileImage = new Image { WidthRequest = 80, HeightRequest = 80, Aspect = Aspect.AspectFill };
            profileImage.SetBinding(Image.SourceProperty, nameof(MyMembershipViewModel.ProfileImage));

            var nameLabel = new Label { FontAttributes = FontAttributes.Bold };
            nameLabel.SetBinding(Label.TextProperty, nameof(MyMembershipViewModel.Name));

            var memberStatusLabel = new Label();
            memberStatusLabel.SetBinding(Label.TextProperty, nameof(MyMembershipViewModel.MemberStatus));

            var digitalMembershipLabel = new Label();
            digitalMembershipLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(MyMembershipViewModel.IsDigitalMembershipLabelVisible));

            var membershipTypeLabel = new Label();
            membershipTypeLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(MyMembershipViewModel.IsMembershipTypeLabelVisible));
            membershipTypeLabel.SetBinding(Label.TextProperty, nameof(MyMembershipViewModel.MembershipText));

            // Children stack vertically in this order, so reordering this list reorders the card.
            card.Content = new StackLayout
            {
                Children = { profileImage, nameLabel, memberStatusLabel, digitalMembershipLabel, membershipTypeLabel }
            };

            // Pending upgrade section
            var pendingUpgradeSeparator = new BoxView { HeightRequest = 1 };
            // The separator, title and message are separate children of the outer stack rather
            // than one container, so each needs its own binding to the same flag to appear or
            // vanish together.
            pendingUpgradeSeparator.SetBinding(VisualElement.IsVisibleProperty, nameof(MyMembershipViewModel.IsPendingUpgradeSectionVisible));

            var pendingUpgradeTitle = new Label { FontAttributes = FontAttributes.Bold };
            pendingUpgradeTitle.SetBinding(VisualElement.IsVisibleProperty, nameof(MyMembershipViewModel.IsPendingUpgradeSectionVisible));

            var pendingUpgradeMessage = new Label();
            pendingUpgradeMessage.SetBinding(VisualElement.IsVisibleProperty, nameof(MyMembershipViewModel.IsPendingUpgradeSectionVisible));

            // Upgrade section
            var upgradeSection = new StackLayout();
            // Hiding this container also hides the button inside it.
            upgradeSection.SetBinding(VisualElement.IsVisibleProperty, nameof(MyMembershipViewModel.IsUpgradeSectionVisible));

            var upgradeButton = new Button();
            // Tapping the button runs UpgradeCommand; with no CommandParameter set, the command
            // receives null.
            upgradeButton.SetBinding(Button.CommandProperty, nameof(MyMembershipViewModel.UpgradeCommand));
            upgradeSection.Children.Add(upgradeButton);

            var upgradeSeparator = new BoxView { HeightRequest = 1 };
            // This separator sits outside upgradeSection in the outer stack, so it repeats the
            // section's visibility binding.
            upgradeSeparator.SetBinding(VisualElement.IsVisibleProperty, nameof(MyMembershipViewModel.IsUpgradeSectionVisible));

            // Club info
            var clubInfoSection = new StackLayout();
            // This flag gates the whole club block; the announcement rows below also carry their
            // own flag, so they show only when both are true.
            clubInfoSection.SetBinding(VisualElement.IsVisibleProperty, nameof(MyMembershipViewModel.IsClubInfoSectionVisible));

            var announcementsSeparator = new BoxView { HeightRequest = 1 };
            announcementsSeparator.SetBinding(VisualElement.IsVisibleProperty, nameof(MyMembershipViewModel.IsAnnouncementsSectionVisible));

            var announcementsTitle = new Label { FontAttributes = FontAttributes.Bold };
            announcementsTitle.SetBinding(VisualElement.IsVisibleProperty, nameof(MyMembershipViewModel.IsAnnouncementsSectionVisible));

            var announcementsLabel = new Label();
            announcementsLabel.SetBinding(Label.TextProperty, nameof(MyMembershipViewModel.Announcements));
            announcementsLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(MyMembershipViewModel.IsAnnouncementsSectionVisible));

            var clubNameLabel = new Label { FontAttributes = FontAttributes.Bold };
            clubNameLabel.SetBinding(Label.TextProperty, nameof(MyMembershipViewModel.ClubName));

            var clubAddressLabel = new Label();
            clubAddressLabel.SetBinding(Label.TextProperty, nameof(MyMembershipViewModel.ClubAddress));

            var clubPhoneLabel = new Label();
            clubPhoneLabel.SetBinding(Label.TextProperty, nameof(MyMembershipViewModel.ClubPhoneNumber));

            // The phone number label has no tap behavior of its own; this recognizer runs
            // CallClubCommand when the label is tapped.
            var callClubGesture = new TapGestureRecognizer();
            callClubGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(MyMembershipViewModel.CallClubCommand));
            clubPhoneLabel.GestureRecognizers.Add(callClubGesture);

            var clubHoursTitleLabel = new Label { FontAttributes = FontAttributes.Bold };
            clubHoursTitleLabel.SetBinding(Label.TextProperty, nameof(MyMembershipViewModel.ClubHoursTitle));

            var clubHoursSubtitleLabel = new Label();
            clubHoursSubtitleLabel.SetBinding(Label.TextProperty, nameof(MyMembershipViewModel.ClubHoursSubtitle));

            // Amenities
            var amenitiesSeparator = new BoxView { HeightRequest = 1 };
            // Unlike the other sections, there is no boolean flag here; visibility follows whether
            // Amenities is null.
            HideWhenMissing(amenitiesSeparator, nameof(MyMembershipViewModel.Amenities));

            var amenitiesTitle = new Label { FontAttributes = FontAttributes.Bold };
            HideWhenMissing(amenitiesTitle, nameof(MyMembershipViewModel.Amenities));

            var amenitiesLabel = new Label();
            amenitiesLabel.SetBinding(Label.TextProperty, nameof(MyMembershipViewModel.Amenities));

            // The insertion order sets the on-screen order: announcements, then club name,
            // address, phone, hours, then amenities.
            clubInfoSection.Children.Add(announcementsSeparator);
            clubInfoSection.Children.Add(announcementsTitle);
            clubInfoSection.Children.Add(announcementsLabel);
            clubInfoSection.Children.Add(clubNameLabel);
            clubInfoSection.Children.Add(clubAddressLabel);
            clubInfoSection.Children.Add(clubPhoneLabel);
            clubInfoSection.Children.Add(clubHoursTitleLabel);
            clubInfoSection.Children.Add(clubHoursSubtitleLabel);
            clubInfoSection.Children.Add(amenitiesSeparator);
            clubInfoSection.Children.Add(amenitiesTitle);
            clubInfoSection.Children.Add(amenitiesLabel);

            // The ScrollView lets the content scroll when the combined sections are taller than
            // the screen.
            return new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = 15,
                    Children =
                    {
                        card,
                        pendingUpgradeSeparator,
                        pendingUpgradeTitle,
                        pendingUpgradeMessage,
                        upgradeSection,
                        upgradeSeparator,
                        clubInfoSection
                    }
                }
            };
        }

        /// <summary>
        /// Attaches a trigger that forces IsVisible to false while the value at path is null. Once
        /// the value becomes non-null, the trigger deactivates and IsVisible returns to its prior
        /// value. An empty string is not null, so it leaves the view shown.
        /// </summary>
        private static void HideWhenMissing(View view, string path)
        {
            // The trigger's target type is the view's runtime type, which keeps it valid for any
            // View subclass passed in, such as a BoxView or a Label.
            var trigger = new DataTrigger(view.GetType())
            {
                Binding = new Binding(path),
                Value = null
            };
            // The setter changes only IsVisible. Any other property on the view is left untouched
            // while the trigger is active.
            trigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
            view.Triggers.Add(trigger);
        }
    }
}
