/*
 * Builds the key tag check-in screen in code by registering local text styles, then stacking
 * data-bound views: logo or card-type label, spinner, a three-span sentence, a QR image inside the
 * gears view, the key tag text, perks and the upgrade button.
 */
using FFImageLoading.Svg.Forms;
using LORVINOR.Core;
using LORVINOR.Core.Interfaces;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using Plugin.PushNotification;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using ZXing.Net.Mobile.Forms;

namespace LORVINOR.Forms
{
	public partial class KeyTagCheckInView : ContentView
	{
		private LORVINOR.Forms.CustomControls.AnimatedGearsView AnimatedGearsView;

		private Image qrCodeImage;

		private void InitializeComponent()
		{
			AutomationId = "ClassicKeytagPage";

			var shadowDistance = new OnPlatform<double>();
			shadowDistance.Platforms.Add(new On { Platform = new List<string> { "Android" }, Value = "4" });
			shadowDistance.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = "0" });
			Resources.Add("Local-Constants-ShadowDistance", shadowDistance);

			var inverseBoolConverter = new InverseBoolConverter();
			Resources.Add("InverseBoolConverter", inverseBoolConverter);

			Resources.Add("CheckInWhiteSpanStyle", CreateTextStyle(typeof(Span), Span.FontFamilyProperty, Span.FontSizeProperty, Span.TextColorProperty,
				"Global-Fonts-FontName-BodyBold", 24d, "Global-Colors-TextLight"));
			Resources.Add("CheckInYellowSpanStyle", CreateTextStyle(typeof(Span), Span.FontFamilyProperty, Span.FontSizeProperty, Span.TextColorProperty,
				"Global-Fonts-FontName-BodyBold", 24d, "Global-Colors-PFGold"));
			Resources.Add("CheckInWhiteLabelStyle", CreateTextStyle(typeof(Label), Label.FontFamilyProperty, Label.FontSizeProperty, Label.TextColorProperty,
				"Global-Fonts-FontName-BodyBold", 24d, "Global-Colors-TextLight"));
			Resources.Add("CheckInYellowLabelStyle", CreateTextStyle(typeof(Label), Label.FontFamilyProperty, Label.FontSizeProperty, Label.TextColorProperty,
				"Global-Fonts-FontName-BodyBold", 24d, "Global-Colors-PFGold"));

			var whiteSpanSmallStyle = CreateTextStyle(typeof(Span), Span.FontFamilyProperty, Span.FontSizeProperty, Span.TextColorProperty,
				"Global-Fonts-FontName-BodyMedium", FindStaticResource("Global-Fonts-Size-H4"), "Global-Colors-TextLight");
			Resources.Add("CheckInWhiteSpanSmallStyle", whiteSpanSmallStyle);
			var yellowSpanSmallStyle = CreateTextStyle(typeof(Span), Span.FontFamilyProperty, Span.FontSizeProperty, Span.TextColorProperty,
				"Global-Fonts-FontName-BodyBold", FindStaticResource("Global-Fonts-Size-H4"), "Global-Colors-PFGold");
			Resources.Add("CheckInYellowSpanSmallStyle", yellowSpanSmallStyle);

			var rootLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			AbsoluteLayout.SetLayoutBounds(rootLayout, new Rectangle(0d, 0d, 1d, 1d));
			AbsoluteLayout.SetLayoutFlags(rootLayout, AbsoluteLayoutFlags.All);

			var blackCardLogo = new SvgCachedImage
			{
				Margin = new Thickness(0d, 10d, 0d, 25d),
				WidthRequest = 250d
			};
			blackCardLogo.SetBinding(VisualElement.IsVisibleProperty, "IsBlackCard");
			blackCardLogo.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, "BlackCardLogoImageSource");
			rootLayout.Children.Add(blackCardLogo);

			var logoImage = new Image
			{
				Margin = new Thickness(0d, 10d, 0d, 0d),
				HeightRequest = 150d
			};
			logoImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBlackCard", converter: inverseBoolConverter));
			logoImage.Source = (ImageSource)new ImageResourceExtension { Source = "logo@3x.png" }.ProvideValue(null);
			logoImage.AutomationId = "KeytagPfLogo";
			rootLayout.Children.Add(logoImage);

			var cardTypeLabel = new ExtendedLabel
			{
				Margin = new Thickness(0d, 0d, 0d, 25d),
				Padding = new Thickness(0d, 10d, 0d, 0d)
			};
			cardTypeLabel.FontFamily = (string)FindStaticResource("Global-Fonts-FontName-H1");
			cardTypeLabel.FontSize = 28d;
			cardTypeLabel.MaxLines = 2;
			cardTypeLabel.WidthRequest = 250d;
			cardTypeLabel.HorizontalTextAlignment = TextAlignment.Center;
			cardTypeLabel.HorizontalOptions = LayoutOptions.Center;
			cardTypeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBlackCard", converter: inverseBoolConverter));
			cardTypeLabel.SetBinding(Label.TextProperty, "CardTypeText");
			cardTypeLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
			cardTypeLabel.TextColor = (Color)FindStaticResource("Global-Colors-TextLight");
			cardTypeLabel.AutomationId = "CardTypeText";
			rootLayout.Children.Add(cardTypeLabel);

			var loadingSpinner = new LoadingSpinnerView
			{
				Padding = new Thickness(20d)
			};
			loadingSpinner.SetBinding(LoadingSpinnerView.IsLoadingProperty, "IsPendingBlackCard");
			loadingSpinner.SetBinding(VisualElement.IsVisibleProperty, "IsPendingBlackCard");
			rootLayout.Children.Add(loadingSpinner);

			var sentenceLabel = new ExtendedLabel
			{
				Margin = new Thickness(10d, 0d, 10d, 10d)
			};
			sentenceLabel.FontFamily = (string)FindStaticResource("Global-Fonts-FontName-Body");
			sentenceLabel.SetBinding(Label.FontSizeProperty, "SentenceFontSize");
			sentenceLabel.HorizontalOptions = LayoutOptions.Center;
			sentenceLabel.HorizontalTextAlignment = TextAlignment.Center;
			sentenceLabel.Style = (Style)FindStaticResource("Global-Styles-Label-H4");
			sentenceLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
			sentenceLabel.TextColor = (Color)FindStaticResource("Global-Colors-TextLight");
			sentenceLabel.AutomationId = "SentenceText";

			var sentenceText = new FormattedString();
			var firstSpan = new Span { Style = whiteSpanSmallStyle };
			firstSpan.SetBinding(Span.TextProperty, "SentenceTextSpan1");
			sentenceText.Spans.Add(firstSpan);
			var secondSpan = new Span { Style = yellowSpanSmallStyle };
			secondSpan.SetBinding(Span.TextProperty, "SentenceTextSpan2");
			sentenceText.Spans.Add(secondSpan);
			sentenceText.Spans.Add(new Span { Text = "\n" });
			var thirdSpan = new Span { Style = whiteSpanSmallStyle };
			thirdSpan.SetBinding(Span.TextProperty, "SentenceTextSpan3");
			sentenceText.Spans.Add(thirdSpan);
			sentenceLabel.FormattedText = sentenceText;
			rootLayout.Children.Add(sentenceLabel);

			AnimatedGearsView = new LORVINOR.Forms.CustomControls.AnimatedGearsView();
			AnimatedGearsView.SetValue(LORVINOR.Forms.CustomControls.AnimatedGearsView.SmallGearPositionProperty, LORVINOR.Forms.CustomControls.AnimatedGearsView.GearPosition.Right);

			var qrCodeCard = new ExtendedContentView
			{
				Padding = new Thickness(6d),
				HorizontalOptions = LayoutOptions.Center
			};
			qrCodeCard.SetValue(ViewStyles.CornerRadiusProperty, 12d);
			qrCodeCard.SetValue(ViewStyles.HasShadowProperty, true);
			qrCodeCard.SetValue(ViewStyles.ShadowColorProperty, Color.Black);
			qrCodeCard.SetValue(ViewStyles.ShadowDistanceXProperty, (double)shadowDistance);
			qrCodeCard.SetValue(ViewStyles.ShadowDistanceYProperty, (double)shadowDistance);
			qrCodeCard.SetValue(ViewStyles.ShadowOpacityProperty, 0.25);
			qrCodeCard.SetValue(ViewStyles.ShadowRadiusProperty, 5d);
			qrCodeCard.BackgroundColor = (Color)FindStaticResource("Global-Colors-Background-Light");

			var qrCodeLayout = new StackLayout
			{
				Padding = new Thickness(6d, 0d)
			};
			qrCodeLayout.BackgroundColor = (Color)FindStaticResource("Global-Colors-Background-Light");
			qrCodeLayout.VerticalOptions = LayoutOptions.Center;
			qrCodeLayout.HorizontalOptions = LayoutOptions.Center;

			qrCodeImage = new Image
			{
				WidthRequest = 200d,
				HeightRequest = 200d,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				Aspect = Aspect.AspectFill,
				AutomationId = "QRCode"
			};
			qrCodeLayout.Children.Add(qrCodeImage);
			qrCodeCard.Content = qrCodeLayout;
			AnimatedGearsView.ContentView = qrCodeCard;
			rootLayout.Children.Add(AnimatedGearsView);

			var keyTagLabel = new ExtendedLabel();
			keyTagLabel.FontSize = 20d;
			keyTagLabel.Margin = new Thickness(0d, 10d, 0d, 0d);
			keyTagLabel.HorizontalOptions = LayoutOptions.Center;
			keyTagLabel.HorizontalTextAlignment = TextAlignment.Center;
			keyTagLabel.SetBinding(Label.TextProperty, "KeyTag");
			keyTagLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
			keyTagLabel.TextColor = (Color)FindStaticResource("Global-Colors-TextDark-Black");
			keyTagLabel.VerticalOptions = LayoutOptions.End;
			keyTagLabel.AutomationId = "BarcodeText";
			rootLayout.Children.Add(keyTagLabel);

			var perksScrollView = new ScrollView
			{
				Margin = new Thickness(0d)
			};
			perksScrollView.SetBinding(VisualElement.IsVisibleProperty, "IsBlackCard");
			perksScrollView.VerticalOptions = LayoutOptions.FillAndExpand;

			var perksLayout = new StackLayout
			{
				Orientation = StackOrientation.Vertical
			};

			var perksTitleLabel = new ExtendedLabel
			{
				Margin = new Thickness(10d)
			};
			perksTitleLabel.FontFamily = (string)FindStaticResource("Global-Fonts-FontName-Body");
			perksTitleLabel.HorizontalOptions = LayoutOptions.Center;
			perksTitleLabel.HorizontalTextAlignment = TextAlignment.Center;
			perksTitleLabel.Style = (Style)FindStaticResource("Global-Styles-Label-H3");
			perksTitleLabel.Text = Strings.CheckIn_BlackCard_EnjoyAllThePerks;
			perksTitleLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.TitleCase);
			perksTitleLabel.TextColor = (Color)FindStaticResource("Global-Colors-TextLight");
			perksLayout.Children.Add(perksTitleLabel);

			var amenitiesLayout = new ExtendedStackLayout
			{
				Margin = new Thickness(40d, 0d)
			};
			amenitiesLayout.SetBinding(ExtendedStackLayout.ItemsSourceProperty, "Amenities");
			amenitiesLayout.VerticalOptions = LayoutOptions.FillAndExpand;
			amenitiesLayout.SetValue(ExtendedStackLayout.ItemTemplateProperty, new DataTemplate(LoadAmenityTemplate));
			perksLayout.Children.Add(amenitiesLayout);
			perksScrollView.Content = perksLayout;
			rootLayout.Children.Add(perksScrollView);

			var learnMoreLayout = new StackLayout
			{
				Margin = new Thickness(0d),
				Padding = new Thickness(30d, 0d)
			};
			learnMoreLayout.SetBinding(VisualElement.IsVisibleProperty, "IsLearnMoreButtonVisible");

			var upgradeLayout = new StackLayout
			{
				Spacing = 0d,
				Padding = new Thickness(0d, 53d, 0d, 0d)
			};

			var upgradeButton = new ExtendedContentView();
			upgradeButton.Style = (Style)FindStaticResource("Global-Styles-Button-PrimaryA");
			upgradeButton.SetBinding(ExtendedContentView.CommandProperty, "UpgradeCommand");
			upgradeButton.VerticalOptions = LayoutOptions.EndAndExpand;
			upgradeButton.AutomationId = "Upgrade";

			var upgradeLabel = new ExtendedLabel();
			upgradeLabel.Style = (Style)FindStaticResource("Global-Styles-ButtonContents-PrimaryA");
			upgradeLabel.HorizontalTextAlignment = TextAlignment.Center;
			upgradeLabel.VerticalOptions = LayoutOptions.Center;
			upgradeLabel.MaxLines = 1;
			upgradeLabel.SetValue(ExtendedLabel.AdjustsFontSizeToFitWidthProperty, true);
			upgradeLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
			upgradeLabel.Margin = new Thickness(0d);
			upgradeLabel.SetBinding(Label.TextProperty, "UpgradeButtonText");
			upgradeLabel.AutomationId = "UpgradeText";
			upgradeButton.Content = upgradeLabel;
			upgradeLayout.Children.Add(upgradeButton);
			learnMoreLayout.Children.Add(upgradeLayout);
			rootLayout.Children.Add(learnMoreLayout);

			var bottomSpacer = new BoxView
			{
				HeightRequest = 15d
			};
			bottomSpacer.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBlackCard", converter: inverseBoolConverter));
			rootLayout.Children.Add(bottomSpacer);

			Content = rootLayout;
		}

		/// <summary>
		/// fontSize is an object so it can take either a literal such as 24d or a looked-up
		/// resource value.
		/// </summary>
		private Style CreateTextStyle(Type targetType, BindableProperty fontFamilyProperty, BindableProperty fontSizeProperty, BindableProperty textColorProperty,
			string fontKey, object fontSize, string colorKey)
		{
			var style = new Style(targetType);
			style.Setters.Add(new Setter { Property = fontFamilyProperty, Value = FindStaticResource(fontKey) });
			style.Setters.Add(new Setter { Property = fontSizeProperty, Value = fontSize });
			style.Setters.Add(new Setter { Property = textColorProperty, Value = FindStaticResource(colorKey) });
			return style;
		}

		/// <summary>
		/// Checks this view's own Resources first, then falls back to the application-wide
		/// dictionary.
		/// </summary>
		private object FindStaticResource(string key)
		{
			if (Resources.TryGetValue(key, out var value))
			{
				return value;
			}
			return Application.Current.Resources[key];
		}
	}
}
