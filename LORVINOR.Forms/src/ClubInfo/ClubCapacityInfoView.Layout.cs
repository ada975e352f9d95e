/*
 * Builds a vertical club-info panel in code, adding each child in display order and binding it by
 * property name to the inherited BindingContext. Bound booleans show or hide the capacity row and
 * crowd-meter views, and taps invoke bound commands.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using LORVINOR.Models;
using LORVINOR.Utilities;
using LORVINOR.Forms.Resources;
using LORVINOR.Forms.XAML_Extensions;

using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;

namespace LORVINOR.Forms.ClubInfo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubCapacityInfoView : StackLayout
    {
        BoxView Handle;
        ExtendedLabel PrivateClubNameLabel;
        CrowdMeter GarphsCrowdMeter;

        public ClubCapacityInfoView( )
        {
            InitializeComponent( );
        }

        private void InitializeComponent( )
        {
            double textDefaultSize = 22d;
            double textMinimizedSize = 14d;

            Padding = new Thickness( 25, 0, 25, 30 );
            Spacing = ProvideSize( 6, 0 );
            Orientation = StackOrientation.Vertical;
            Resources.Add( "InverseBoolConverter", new InverseBoolConverter( ) );
            Resources.Add( "TextDefaultSize", textDefaultSize );
            Resources.Add( "TextMinimizedSize", textMinimizedSize );

            Handle = new BoxView
            {
                HeightRequest = 5,
                Margin = new Thickness( 0, 45, 0, 0 ),
                CornerRadius = new CornerRadius( 2 ),
                WidthRequest = 110,
                BackgroundColor = (Color)FindStaticResource( "Global-Colors-PFGrayLight" ),
                HorizontalOptions = LayoutOptions.Center
            };
            Children.Add( Handle );

            PrivateClubNameLabel = new ExtendedLabel
            {
                FontFamily = (string)FindStaticResource( "Global-Fonts-FontName-BodySemiBold" ),
                TextColor = (Color)FindStaticResource( "Global-Colors-TextDark-Primary" ),
                FontSize = ProvideSize( 30, 25 ),
                AutomationId = "ClubNameText"
            };
            PrivateClubNameLabel.SetBinding( Label.TextProperty, "ClubName" );
            PrivateClubNameLabel.SetValue( ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None );
            Children.Add( PrivateClubNameLabel );

            StackLayout capacityLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            capacityLayout.SetBinding( VisualElement.IsVisibleProperty, "OccupancyAvalible" );

            SvgCachedImage capacityImage = new SvgCachedImage
            {
                Source = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter( ).ConvertFromInvariantString( "resource://LORVINOR.Forms.Resources.SvgImages.capacity_club.svg" ),
                HeightRequest = ProvideSize( textDefaultSize, textMinimizedSize ),
                AutomationId = "ClubCapacityImage"
            };
            capacityLayout.Children.Add( capacityImage );

            ExtendedLabel capacityLabel = new ExtendedLabel
            {
                FontFamily = (string)FindStaticResource( "Global-Fonts-FontName-BodyBold" ),
                TextColor = (Color)FindStaticResource( "Global-Colors-TextDark-Primary" ),
                FontSize = ProvideSize( textDefaultSize, textMinimizedSize ),
                AutomationId = "ClubCapacityText"
            };
            capacityLabel.SetBinding( Label.TextProperty, "ClubCapacityText" );
            capacityLabel.SetValue( ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None );
            capacityLayout.Children.Add( capacityLabel );

            CrowdMeterIndicator crowdMeterIndicator = new CrowdMeterIndicator( );
            crowdMeterIndicator.SetBinding( CrowdMeterIndicator.ValueProperty, "ClubOccupancy" );
            capacityLayout.Children.Add( crowdMeterIndicator );
            Children.Add( capacityLayout );

            ExtendedLabel crowdHistoryLabel = new ExtendedLabel
            {
                Text = Strings.CrowdHistory,
                Margin = new Thickness( 0, 3, 0, 0 ),
                FontFamily = (string)FindStaticResource( "Global-Fonts-FontName-BodySemiBold" ),
                TextColor = (Color)FindStaticResource( "Global-Colors-TextDark-Black" ),
                FontSize = 14,
                AutomationId = "CrowdHistoryText"
            };
            crowdHistoryLabel.SetValue( ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None );
            crowdHistoryLabel.SetBinding( VisualElement.IsVisibleProperty, "ShowCrowdMeter" );
            Children.Add( crowdHistoryLabel );

            GarphsCrowdMeter = new CrowdMeter
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            GarphsCrowdMeter.SetBinding( CrowdMeter.DataSourceProperty, "CrowdMeterSource" );
            GarphsCrowdMeter.SetBinding( VisualElement.IsVisibleProperty, "ShowCrowdMeter" );
            Children.Add( GarphsCrowdMeter );

            ExtendedLabel meterLabel = new ExtendedLabel
            {
                Text = Strings.MeterText,
                Margin = new Thickness( 0, 0, 3, 0 ),
                HorizontalOptions = LayoutOptions.Center,
                TextColor = (Color)FindStaticResource( "Global-Colors-PFLightGray" ),
                FontSize = 16,
                AutomationId = "CrowdMeterText"
            };
            meterLabel.SetValue( ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None );
            meterLabel.SetBinding( VisualElement.IsVisibleProperty, "ShowCrowdMeter" );
            Children.Add( meterLabel );

            ExtendedLabel addressLabel = new ExtendedLabel
            {
                FontFamily = (string)FindStaticResource( "Global-Fonts-FontName-BodySemiBold" ),
                TextColor = (Color)FindStaticResource( "Global-Colors-TextDark-Black" ),
                FontSize = ProvideSize( textDefaultSize, textMinimizedSize ),
                AutomationId = "ClubAddressText"
            };
            addressLabel.SetBinding( Label.TextProperty, "ClubAddress" );
            addressLabel.SetValue( ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None );
            Children.Add( addressLabel );

            StackLayout phoneLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            SvgCachedImage phoneImage = new SvgCachedImage
            {
                Source = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter( ).ConvertFromInvariantString( "resource://LORVINOR.Forms.Resources.SvgImages.phone_club.svg" ),
                HeightRequest = ProvideSize( 20, 13 ),
                AutomationId = "PhoneImage"
            };
            phoneLayout.Children.Add( phoneImage );

            ExtendedContentView phoneButton = new ExtendedContentView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness( 0 ),
                Margin = new Thickness( 0 )
            };
            TapGestureRecognizer phoneTap = new TapGestureRecognizer( );
            phoneTap.SetBinding( TapGestureRecognizer.CommandProperty, "PhoneCallCommand" );
            phoneButton.GestureRecognizers.Add( phoneTap );

            ExtendedLabel phoneLabel = new ExtendedLabel
            {
                FontFamily = (string)FindStaticResource( "Global-Fonts-FontName-BodySemiBold" ),
                TextColor = (Color)FindStaticResource( "Global-Colors-TextDark-Primary" ),
                FontSize = ProvideSize( textDefaultSize, textMinimizedSize ),
                AutomationId = "ClubPhoneText"
            };
            phoneLabel.SetBinding( Label.TextProperty, "ClubPhone" );
            phoneLabel.SetValue( ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None );
            phoneButton.Content = phoneLabel;
            phoneLayout.Children.Add( phoneButton );
            Children.Add( phoneLayout );

            ExtendedLabel hoursLabel = new ExtendedLabel
            {
                Margin = new Thickness( 0 ),
                FontFamily = (string)FindStaticResource( "Global-Fonts-FontName-BodySemiBold" ),
                TextColor = (Color)FindStaticResource( "Global-Colors-TextDark-Primary" ),
                FontSize = ProvideSize( textDefaultSize, textMinimizedSize ),
                AutomationId = "ClubHoursText"
            };
            hoursLabel.SetBinding( Label.TextProperty, "ClubHours" );
            hoursLabel.SetValue( ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.UpperCase );
            Children.Add( hoursLabel );

            ExtendedLabel openHoursLabel = new ExtendedLabel
            {
                FontFamily = (string)FindStaticResource( "Global-Fonts-FontName-BodySemiBold" ),
                TextColor = (Color)FindStaticResource( "Global-Colors-TextDark-Black" ),
                FontSize = ProvideSize( textDefaultSize, textMinimizedSize ),
                AutomationId = "ClubOpenHoursText"
            };
            openHoursLabel.SetBinding( Label.TextProperty, "ClubOpenHours" );
            openHoursLabel.SetValue( ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None );
            Children.Add( openHoursLabel );

            ExtendedContentView clubDetailsButton = new ExtendedContentView
            {
                Style = (Style)FindStaticResource( "Global-Styles-Button-PrimaryA" ),
                HeightRequest = 60,
                Padding = new Thickness( 0 ),
                Margin = new Thickness( 0 ),
                AutomationId = "ClubDetailsButton"
            };
            TapGestureRecognizer clubDetailsTap = new TapGestureRecognizer( );
            clubDetailsTap.SetBinding( TapGestureRecognizer.CommandProperty, "ClubDetailsCommand" );
            clubDetailsButton.GestureRecognizers.Add( clubDetailsTap );

            ExtendedLabel clubDetailsLabel = new ExtendedLabel
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontFamily = (string)FindStaticResource( "Global-Fonts-FontName-BodyBold" ),
                TextColor = (Color)FindStaticResource( "Global-Colors-PFPurpleLight" ),
                FontSize = 18,
                AutomationId = "ClubDetailsButtonText"
            };
            clubDetailsLabel.SetBinding( Label.TextProperty, "ClubDetails" );
            clubDetailsLabel.SetValue( ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.TitleCase );
            clubDetailsButton.Content = clubDetailsLabel;
            Children.Add( clubDetailsButton );

            ExtendedContentView findClubButton = new ExtendedContentView
            {
                Style = (Style)FindStaticResource( "Global-Styles-Button-PrimaryA" ),
                BackgroundColor = Color.White,
                HeightRequest = 60,
                Padding = new Thickness( 0 ),
                Margin = new Thickness( 0 ),
                AutomationId = "FindClubButton"
            };
            findClubButton.SetValue( ViewStyles.BorderWidthProperty, 1d );
            findClubButton.SetValue( ViewStyles.BorderColorProperty, (Color)FindStaticResource( "Global-Colors-PFPurple" ) );
            TapGestureRecognizer findClubTap = new TapGestureRecognizer( );
            findClubTap.SetBinding( TapGestureRecognizer.CommandProperty, "FindAClubCommand" );
            findClubButton.GestureRecognizers.Add( findClubTap );

            ExtendedLabel findClubLabel = new ExtendedLabel
            {
                Text = Strings.FindAClubText,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontFamily = (string)FindStaticResource( "Global-Fonts-FontName-BodyBold" ),
                TextColor = (Color)FindStaticResource( "Global-Colors-PFPurple" ),
                FontSize = 18,
                AutomationId = "FindClubButtonText"
            };
            findClubLabel.SetValue( ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.TitleCase );
            findClubButton.Content = findClubLabel;
            Children.Add( findClubButton );
        }

        private object FindStaticResource( string key )
        {
            object value;
            // Keys added to this view's own Resources win over application-wide ones of the same
            // name.
            if ( Resources.TryGetValue( key, out value ) )
            {
                return value;
            }
            return Application.Current.Resources[ key ];
        }

        private static double ProvideSize( double defaultSize, double minimizedSize )
        {
            // ProvideValue gets a null service provider, so SizeExtension must choose between the
            // two sizes without one.
            IMarkupExtension<double> size = new SizeExtension { Default = defaultSize, Minimized = minimizedSize };
            return size.ProvideValue( null );
        }
    }
}
