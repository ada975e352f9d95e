/*
 * Builds the item template for a list of membership offers: each item appears as an optional "Best
 * value" label above a framed card with plan name, title, fee, a Join button and a "See details"
 * link. Every text, colour, visibility and command is bound by path to the item's binding context
 * using OfferDetailViewModel property names, so the template itself holds no state and touches
 * nothing on the page.
 */
using FFImageLoading.Forms;
using LORVINOR.Core.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class ClubInfoPage : ContentPageBase
    {
        /// <summary>
        /// Returns a new DataTemplate each call, and the lambda inside runs once per item view
        /// created, so every item gets its own controls and bindings.
        /// </summary>
        private static DataTemplate CreateOfferTemplate()
        {
            return new DataTemplate(() =>
            {
                var bestValueLabel = new Label
                {
                    Text = "Best value",
                    FontAttributes = FontAttributes.Bold,
                    HorizontalOptions = LayoutOptions.Center
                };
                // No BindingContext is set anywhere here, so this and every later binding resolves
                // against the data item the template is applied to.
                bestValueLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(OfferDetailViewModel.IsBestValue));

                var planNameLabel = new Label { FontAttributes = FontAttributes.Bold };
                planNameLabel.SetBinding(Label.TextProperty, nameof(OfferDetailViewModel.PlanName));
                // MainTextColor drives both plan name and fee, while SecondaryTextColor drives
                // title, descriptor, separator and Join text, so changing either recolours several
                // controls at once.
                planNameLabel.SetBinding(Label.TextColorProperty, nameof(OfferDetailViewModel.MainTextColor));

                var offerTitleLabel = new Label();
                offerTitleLabel.SetBinding(Label.TextProperty, nameof(OfferDetailViewModel.OfferTitle));
                offerTitleLabel.SetBinding(Label.TextColorProperty, nameof(OfferDetailViewModel.SecondaryTextColor));

                var feeLabel = new Label { FontAttributes = FontAttributes.Bold };
                feeLabel.SetBinding(Label.TextProperty, nameof(OfferDetailViewModel.Fee));
                feeLabel.SetBinding(Label.TextColorProperty, nameof(OfferDetailViewModel.MainTextColor));

                var feeDescriptorLabel = new Label();
                feeDescriptorLabel.SetBinding(Label.TextProperty, nameof(OfferDetailViewModel.FeeDescriptor));
                feeDescriptorLabel.SetBinding(Label.TextColorProperty, nameof(OfferDetailViewModel.SecondaryTextColor));

                // A one-unit-high BoxView acts as a divider line.
                var separator = new BoxView { HeightRequest = 1 };
                separator.SetBinding(BoxView.ColorProperty, nameof(OfferDetailViewModel.SecondaryTextColor));

                var joinButton = new Button { Text = "Join" };
                joinButton.SetBinding(Button.TextColorProperty, nameof(OfferDetailViewModel.SecondaryTextColor));
                joinButton.SetBinding(Button.CommandProperty, nameof(OfferDetailViewModel.JoinLinkCommand));
                // The "." path passes the whole binding context as the parameter, so
                // JoinLinkCommand receives the offer that was tapped.
                joinButton.SetBinding(Button.CommandParameterProperty, ".");

                var seeDetailsTap = new TapGestureRecognizer();
                // This command gets no parameter, unlike Join.
                seeDetailsTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(OfferDetailViewModel.SeeDetailsCommand));

                var seeDetailsLabel = new Label
                {
                    Text = "See details",
                    HorizontalOptions = LayoutOptions.Center
                };
                // Labels do not react to taps on their own, so the recognizer is what makes this
                // text act as a link.
                seeDetailsLabel.GestureRecognizers.Add(seeDetailsTap);
                seeDetailsLabel.SetBinding(Label.TextColorProperty, nameof(OfferDetailViewModel.DetailsColor));

                var card = new Frame
                {
                    HasShadow = false,
                    Content = new StackLayout
                    {
                        Children =
                        {
                            planNameLabel,
                            offerTitleLabel,
                            feeLabel,
                            feeDescriptorLabel,
                            separator,
                            joinButton,
                            seeDetailsLabel
                        }
                    }
                };
                card.SetBinding(VisualElement.BackgroundColorProperty, nameof(OfferDetailViewModel.BackgroundColor));
                card.SetBinding(Frame.BorderColorProperty, nameof(OfferDetailViewModel.BorderColor));

                // When IsBestValue is false the hidden label takes no space, so the card sits at
                // the top.
                return new StackLayout
                {
                    Children =
                    {
                        bestValueLabel,
                        card
                    }
                };
            });
        }
    }
}
