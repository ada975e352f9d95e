/*
 * Turns one offer into bindable display values for an offer card or detail page. The constructor
 * reads plan, fees, validity, amenities and duration from the offer into properties, and swaps in
 * a different set of colors when the digital experience is a black card. SeeDetailsCommand fetches
 * the offer again to refresh the fine print, then pushes an OfferDetailPage bound to a new
 * instance built with that text. JoinLinkCommand pushes a web checkout page for the join URL.
 * AllAmenities merges the offer's amenities with the club's remaining ones, so it is built last,
 * after Amenities, DigitalExperience and ClubInfoViewModel are set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Forms.ExtensionMethods;
using LORVINOR.Forms.Resources;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class OfferDetailViewModel : ViewModelBase
    {
        private readonly ILocalizationService _localizationService;
        private readonly IAmenitiesService _amenitiesService;
        private readonly IFeatureAvailability _featureAvailability;

       
        /// <summary>
        /// The string fields start as string.Empty rather than null, so bindings show blank text
        /// when the constructor returns early for a null offer.
        /// </summary>
        private string planName = string.Empty;
        private string offerTitle = string.Empty;
        private bool isBestValue;
        private string fee = string.Empty;
        private string  feeDescriptor = string.Empty;
        private string joinURL = string.Empty;
        private string planId = string.Empty;
        private ObservableCollection<string> amenities = new ObservableCollection<string>();
        private string expirationDate = string.Empty;
        private DigitalExperience? _digitalExperience = null;
        private string galdalinClubId = string.Empty;
        private bool showDetails = false;
        /// <summary>
        /// Offer starts as an empty object, so it is not null even when no offer was passed to the
        /// constructor.
        /// </summary>
        private BffMultipleOffer offer = new BffMultipleOffer();
        private string startupFee = string.Empty;
        private string monthlyDues = string.Empty;
        private string annualFee = string.Empty;
        private string commitment = string.Empty;
        private string finePrint = string.Empty;
        /// <summary>
        /// This has no initializer and stays null unless the constructor gets past its null check.
        /// </summary>
        private List<AmenityViewModel> _allAmenities;

        /// <summary>
        /// This must be non-null whenever the offer is non-null, because BuildAllAmenitiesList
        /// reads its AllAmenities without a null check.
        /// </summary>
        private ClubInfoViewModel clubInfoViewModel;

        public OfferDetailViewModel(ContentPageBase page, ILocalizationService localizationService, IAmenitiesService amenitiesService, IFeatureAvailability featureAvailability,
            BffMultipleOffer galdalinOffer, string galdalinClubId, ClubInfoViewModel clubInfoViewModel, string finePrint, bool isInClubAssistanceJoin) : base(page)
        {
            _localizationService = localizationService;
            _amenitiesService = amenitiesService;
            _featureAvailability = featureAvailability;

            // With a null offer only the three services are stored, and every display property
            // keeps its field default.
            if (galdalinOffer == null)
            {
                return;
            }

            ClubInfoViewModel = clubInfoViewModel;
            // A null Details makes the whole chain short-circuit, extension calls included, so
            // PlanId, DigitalExperience, PlanName, OfferTitle and JoinURL all become null.
            PlanId = galdalinOffer.Details?.Plan;
            DigitalExperience = galdalinOffer.Details?.DigitalExperience;
            PlanName = galdalinOffer.Details?.HeaderLabel.ToPlanName();
            OfferTitle = galdalinOffer.Details?.HeaderLabel.ToOfferTitile();
            // A missing BestOffer value counts as false.
            IsBestValue = galdalinOffer.BestOffer ?? false;

            (var feeText, var feeDescriptor) = FormatHelper.FormatFeeText(galdalinOffer.Fees?.Standard);

            // The text and descriptor come as a pair from one formatting call on the standard
            // fees, which may be null here.
            Fee = feeText;
            FeeDescriptor = feeDescriptor;
            ExpirationDate = GetExpirationDate(galdalinOffer);
            // These are localized names. BuildAllAmenitiesList compares them with the club's
            // strings using plain string equality, so both lists must use the same wording to
            // match.
            Amenities = new SmartObservableCollection<string>(_amenitiesService
                .ConvertToLocalizedList(galdalinOffer.Amenities));
            JoinURL = galdalinOffer.Details?.JoinURL;

            Offer = galdalinOffer;
            GALDALINClubId = galdalinClubId;
            FinePrint = finePrint;
            IsInClubAssistanceJoin = isInClubAssistanceJoin;

            // Only black-card offers override the colors. Every other offer keeps the defaults
            // from the field initializers: white background, black main text, and resource colors
            // for the rest.
            if (DigitalExperience.IsBlackCard())
            {
                BackgroundColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple);
                SecondaryTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFGray);
                DetailsColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFGold);
                BorderColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple);
                MainTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFWhite);
            }

            // Without standard fees, StartupFee, MonthlyDues and AnnualFee stay empty strings.
            var standardFees = galdalinOffer.Fees?.Standard;
            if (standardFees != null)
            {
                var startup = standardFees.Startup;
                var monthly = standardFees.Monthly;
                var yearly = standardFees.Yearly;

                StartupFee = FormatHelper.FormatCurrency(startup);
                MonthlyDues = FormatHelper.FormatCurrency(monthly);
                AnnualFee = FormatHelper.FormatCurrency(yearly);
            }

            // For example, 12 months gives "12 month", while a null or 0 duration gives "no".
            Commitment = GetCommitmentText(galdalinOffer.Details?.DurationInMonths);
            // This must run after Amenities, DigitalExperience and ClubInfoViewModel are set,
            // because the builder reads all three.
            AllAmenities = BuildAllAmenitiesList();
        }

        /// <summary>
        /// The properties down to ExpirationDate go through SetProperty. From BackgroundColor on,
        /// the setters assign the value and raise OnPropertyChanged on every set, even when the
        /// value is unchanged.
        /// </summary>
        public string PlanName
        {
            get { return planName; }
            set { SetProperty(ref planName, value); }
        }

        public string OfferTitle
        {
            get => offerTitle;
            set => SetProperty(ref offerTitle, value);
        }

        public bool IsBestValue
        {
            get => isBestValue;
            set => SetProperty(ref isBestValue, value);
        }

        public string Fee
        {
            get => fee;
            set => SetProperty(ref fee, value);
        }

        public string FeeDescriptor
        {
            get => feeDescriptor;
            set => SetProperty(ref feeDescriptor, value);
        }
        public string JoinURL
        {
            get => joinURL;
            set => SetProperty(ref joinURL, value);
        }

        public string PlanId
        {
            get => planId;
            set => SetProperty(ref planId, value);
        }

        public ObservableCollection<string> Amenities
        {
            get => amenities;
            set => SetProperty(ref amenities, value);
        }

        public string ExpirationDate
        {
            get => expirationDate;
            set => SetProperty(ref expirationDate, value);
        }

        private Color backgroundColor = Color.White;
        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; OnPropertyChanged("BackgroundColor"); }
        }
        private Color mainTextColor = Color.Black;

        public Color MainTextColor
        {
            get { return mainTextColor; }
            set { mainTextColor = value; OnPropertyChanged("MainTextColor"); }
        }

        /// <summary>
        /// These color defaults are read from resources when the instance is created, before the
        /// constructor body can override them.
        /// </summary>
        private Color secondaryTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextDark_Black);
        public Color SecondaryTextColor
        {
            get { return secondaryTextColor; }
            set { secondaryTextColor = value; OnPropertyChanged("SecondaryTextColor"); }
        }

        private Color detailsColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurpleLight);
        public Color DetailsColor
        {
            get { return detailsColor; }
            set { detailsColor = value; OnPropertyChanged("DetailsColor"); }
        }

        public DigitalExperience? DigitalExperience
        {
            get { return _digitalExperience; }
            set { _digitalExperience = value; OnPropertyChanged("DigitalExperience"); }
        }

        private Color borderColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFGold);

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; OnPropertyChanged("BorderColor"); }
        }

        public string GALDALINClubId
        {
            get { return galdalinClubId; }
            set { galdalinClubId = value; OnPropertyChanged("GALDALINClubId"); }
        }
        public ClubInfoViewModel ClubInfoViewModel
        {
            get { return clubInfoViewModel; }
            set { clubInfoViewModel = value; OnPropertyChanged("ClubInfoViewModel"); }
        }

        public bool ShowDetails
        {
            get { return showDetails; }
            set { showDetails = value; OnPropertyChanged("ShowDetails"); }
        }

        public BffMultipleOffer Offer
        {
            get { return offer; }
            set { offer = value; OnPropertyChanged("Offer"); }
        }

        public string StartupFee
        {
            get { return startupFee; }
            set { startupFee = value; OnPropertyChanged("StartupFee"); }
        }

        public string MonthlyDues
        {
            get { return monthlyDues; }
            set { monthlyDues = value; OnPropertyChanged("MonthlyDues"); }
        }

        public string AnnualFee
        {
            get { return annualFee; }
            set { annualFee = value; OnPropertyChanged("AnnualFee"); }
        }

        public string Commitment
        {
            get { return commitment; }
            set { commitment = value; OnPropertyChanged("Commitment"); }
        }

        public string FinePrint
        {
            get { return finePrint; }
            set { finePrint = value; OnPropertyChanged("FinePrint"); }
        }

        /// <summary>
        /// This is set only in the constructor. It is passed on to the copy made in
        /// SeeDetailsHandler and OR-ed with the fetched flag in JoinLinkHandler.
        /// </summary>
        public bool IsInClubAssistanceJoin { get; }

        public List<AmenityViewModel> AllAmenities
        {
            get
            {
                return _allAmenities;
            }

            set
            {
                _allAmenities = value;
                OnPropertyChanged("AllAmenities");
            }
        }

        /// <summary>
        /// The join command gets the page's binding context, cast to ViewModelBase, as its second
        /// argument, while SeeDetailsCommand passes this instance.
        /// </summary>
        public ICommand JoinLinkCommand => LazyCommandInitializer(() => new ExtendedCommand(JoinLinkHandler, Page?.BindingContext?.TryCast<ViewModelBase>(), "OfferDetailViewModel.JoinLink"));

        public ICommand SeeDetailsCommand => LazyCommandInitializer(()=>new ExtendedCommand(SeeDetailsHandler, this, "OfferDetailViewModel.SeeDetails"));

        private async Task SeeDetailsHandler()
        {
            //Overwrite finePrint with latest response from GALDALIN to avoid using cached one
            try
            {
                //Sends out GALDALIN call for single offer to get Fine print then come back and reuse it for Pay now When flow for all multi offers
                //Looks for Fine print in content then returns latest response if nothing populated for that offer
                var refreshOffersResponse = await GALDALINServices.GetOffer(Offer.GaldalinOfferId);
                // A null response or missing details gives null here, and the null is still passed
                // on with the response.
                string finePrint = refreshOffersResponse?.Result?.Details?.FinePrint;
                // The result also replaces this instance's FinePrint before the new page is built.
                FinePrint = Dependencies.LegacyServices.GetFinePrintForCode(refreshOffersResponse, finePrint);
               
                // The copy is built from the cached Offer, not from the refreshed result, so
                // FinePrint is the only value that reflects the new fetch.
                var vm = new OfferDetailViewModel(Page, _localizationService, _amenitiesService, _featureAvailability,
                    Offer, GALDALINClubId, ClubInfoViewModel, FinePrint, IsInClubAssistanceJoin);
                await PushPageAsync(new OfferDetailPage(vm), true);
            }
            catch (Exception e)
            {
                // Any failure, whether in the fetch, in building the copy or in navigation, is
                // logged and swallowed, so the command never throws to the UI.
                Logger.Current.Error(e);
            }
        }

        private async Task JoinLinkHandler()
        {
            // JoinToDigitalMember is always false for checkouts started from here.
            var param = new WebCheckoutParams()
            {
                JoinURL = this.JoinURL,
                JoinToDigitalMember = false
            };
            // The flag is fetched at tap time. The checkout page receives true if either this flag
            // or the constructor's IsInClubAssistanceJoin is true.
            var inClubJoinFlag = await InClubJoin.GetInClubJoinFlag();
            await PushPageAsync(new WebCheckoutPage(param, IsInClubAssistanceJoin || inClubJoinFlag), true);
        }

        private string GetCommitmentText(int? duration)
        {
            // The number is concatenated as is, so a negative duration such as -1 gives "-1
            // month".
            return (duration == null || duration == 0) ? "no" : duration + " month";
        }

        private string GetExpirationDate(BffMultipleOffer galdalinOffer)
        {
            var expirationDate = string.Empty;

            if (galdalinOffer == null)
            {
                expirationDate = string.Empty;
            }

            // The constructor calls this only after its own null check, so the offer is non-null
            // on that path. Without an end date the result stays empty.
            if (galdalinOffer.Validity?.EndDate != null)
            {
                // The date is formatted with the current culture's YearMonthPattern, for example
                // "MMMM yyyy" under en-US.
                var dateString = galdalinOffer.Validity?.EndDate.FormatUpcomingDate(Localize.GetCurrentCultureInfo().DateTimeFormat.YearMonthPattern);

                if (!string.IsNullOrEmpty(dateString))
                {
                    // An empty formatted date leaves the whole expiration text empty instead of
                    // filling the format with nothing.
                    expirationDate = string.Format(Strings.ClubInfoPage_ExpirationTextFormat, dateString);
                }
            }

            return expirationDate;
        }

        private List<AmenityViewModel> BuildAllAmenitiesList()
        {
            var isBlackCard = DigitalExperience.IsBlackCard();

            // The offer's own amenities come first, in their order, each built with true as the
            // last argument.
            var allAmenities = Amenities.Select(a => new AmenityViewModel(Page, a, isBlackCard, true)).ToList();

            // Club amenities not among the offer's are appended with false. For example, offer {A,
            // B} and club {B, C, D} give A and B with true, then C and D with false. A null club
            // list leaves only the offer's entries. A name repeated in the club list is added
            // again, because the check is against Amenities and not against the list being built.
            ClubInfoViewModel.AllAmenities?.ForEach(a =>
            {
                if (!Amenities.Contains(a))
                {
                    allAmenities.Add(new AmenityViewModel(Page, a, isBlackCard, false));
                }
            });

            return allAmenities;
        }
    }
}
