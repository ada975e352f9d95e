/*
 * Shows one membership upgrade offer and carries out the upgrade. The constructor starts
 * InitializeAsync on a background task. InitializeAsync loads the offer by its id and fills the
 * bound properties: commitment text, plan name, localized amenities and fees. It then empties two
 * cached agreement entries and switches ViewState from Loading to Default, or to Error if any step
 * throws. UpgradeCommand posts the upgrade for the same offerID and, on success, records
 * analytics, pops the page and raises a link intent. It reuses the analytics plan name that
 * InitializeAsync stored.
 */
using Acr.UserDialogs;
using LORVINOR.Core;
using LORVINOR.Forms.ExtensionMethods;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
	public class UpgradeMembershipViewModel : ViewModelBase
	{
		private const string AmenityResourcePrefix = "Amenity_";
		/// <summary>
		/// Amenities.
		/// </summary>
		private SmartObservableCollection<string> amenities;
		/// <summary>
		/// Fee.
		/// </summary>
		private string fee;
		/// <summary>
		/// Fee descriptor.
		/// </summary>
		private string feeDescriptor;
		/// <summary>
		/// Unit.
		/// </summary>
		private string unit;
		/// <summary>
		/// Commitment text.
		/// </summary>
		private string commitmentText;
		/// <summary>
		/// Plan name.
		/// </summary>
		private string planName;
		/// <summary>
		/// Startup fee.
		/// </summary>
		private string startupFee;

		/// <summary>
		/// Offer id taken from the constructor argument. It is used for both the upgrade post and
		/// the analytics call.
		/// </summary>
		private string offerID;
		private ContentViewState state = ContentViewState.Loading;
		/// <summary>
		/// Stays null until InitializeAsync has read the offer's details.
		/// </summary>
		private string _analyticsPlanName;
		private readonly IPFX _galdalinServices;
		private readonly IStateMachine _stateMachine;
		private readonly ICaching _caching;
		private readonly IAmenitiesService _amenitiesService;
		private readonly ContentPageBase _pageBase;
		private readonly IUserManager _userManager;

		public UpgradeMembershipViewModel(ContentPageBase pageBase, string galdalinOfferId, IPFX galdalinServices, IStateMachine stateMachine, ICaching caching, IAmenitiesService amenitiesService, IUserManager userManager) : base(pageBase)
		{
			_pageBase = pageBase;
			_galdalinServices = galdalinServices;
			_stateMachine = stateMachine;
			_caching = caching;
			_amenitiesService = amenitiesService;
			_userManager = userManager;
			offerID = galdalinOfferId;

			// Going through the setter on the main thread also applies the navigation bar color
			// for the Loading state.
			Device.BeginInvokeOnMainThread(() => ViewState = ContentViewState.Loading);
			Amenities = new SmartObservableCollection<string>();

			// The constructor returns before the offer is loaded. InitializeAsync handles its own
			// exceptions, so a failure surfaces as the Error view state.
			Task.Run(async () => await InitializeAsync(galdalinOfferId));
		}

		public async Task InitializeAsync(string galdalinOfferId)
		{
			try
			{
				var offerResponse = await _galdalinServices.GetOffer(galdalinOfferId);

				// Rethrowing the service error sends it to the catch block, which sets ViewState
				// to Error.
				if (offerResponse.Error != null)
				{
					throw offerResponse.Error;
				}

				// A duration of 12 gives "12 month commitment"; a null or 0 duration gives "No
				// commitment!".
				this.CommitmentText = offerResponse.Result.Details.DurationInMonths != null && offerResponse.Result.Details.DurationInMonths != 0 ? offerResponse.Result.Details.DurationInMonths + " month commitment" : "No commitment!";
				this.PlanName = offerResponse.Result.Details?.DigitalExperience.ToPlanName();
				this._analyticsPlanName = offerResponse.Result.Details?.DigitalExperience.ToAnalyticsPlanName();

				var localizedAmenities = _amenitiesService.ConvertToLocalizedList(offerResponse.Result.Amenities);
				// This method runs on a background task, so the bound collection is reset on the
				// main thread.
				Device.BeginInvokeOnMainThread(() => Amenities.Reset(localizedAmenities));

				SetOfferFee(offerResponse.Result.Fees);

				// Removes the cache entries for AgreementInformation and BillingInfoDetails under
				// the service's agreement info prefix, so those entries are no longer read from
				// cache.
				_caching.Empty(MonkeyCacheCaching.GetCacheKey(_galdalinServices.AgreementInfoCacheKeyPrefix,
								typeof(AgreementInformation)),
							MonkeyCacheCaching.GetCacheKey(_galdalinServices.AgreementInfoCacheKeyPrefix,
								typeof(LORVINOR.Models.DTO.GALDALIN.CdeService.BillingInfoDetails)));

				// Default is set only after every earlier step completes without throwing.
				Device.BeginInvokeOnMainThread(() => ViewState = ContentViewState.Default);
			}
			catch (Exception ex)
			{
				LORVINOR.Utilities.Logger.Current.Debug(ex.Message);
				Device.BeginInvokeOnMainThread(() => ViewState = ContentViewState.Error);
			}
		}

		/// <summary>
		/// Upgrade command
		/// </summary>
		public ICommand UpgradeCommand => LazyCommandInitializer(() =>
										   new ExtendedCommand(UpgradeCommandHandler, this, "UpgradeMembershipViewModel.Upgrade"));

		private async Task UpgradeCommandHandler()
		{
			try
			{
				// Read before posting, so analytics receives the plan the user had before the
				// upgrade.
				var previousPlanName = _userManager.Membership?.DigitalExperience.ToAnalyticsPlanName();
				// A false result and an exception both fall through to the error alert below.
				if (await _galdalinServices.PostUpgradeAsync(offerID))
				{
					TrackSuccessUpgrade(previousPlanName);
					await PopPageOrModalPageAsync(_pageBase, true); // this will pop user to the previous back bround view controller.
					// The link intent is set only after the page has been popped.
					_stateMachine.SetLink(new LinkIntent(LinkIntent.IntentTypes.DigitalExperienceUpgradeSuccessful, null));
					return;
				}
			}
			catch (Exception ex)
			{
				LORVINOR.Utilities.Logger.Current.Debug(ex.Message);
			}
			// error
			await UserDialogs.Instance.AlertAsync(new AlertConfig
			{
				OkText = "Okay!",
				Message = "Oops. It looks like we had an error upgrading. Try again later.",
				Title = "Upgrade Error"
			});
		}

		private void TrackSuccessUpgrade(string fromPlan)
		{
			Analytics.Current.TrackSuccessUpgrade(fromPlan, offerID, _analyticsPlanName);
		}
		/// <summary>
		/// Sets the fee on the view.
		/// </summary>
		/// <param name="fees">Plan fees.</param>
		private void SetOfferFee(BffOfferFeeBffStandardFee fees)
		{
			// Without a monthly amount nothing is assigned, and Fee, Unit and StartupFee keep
			// their earlier values.
			if (fees.Standard.Monthly != null && !String.IsNullOrEmpty(fees.Standard.Monthly.Amount1))
			{
				Fee = fees.Standard.Monthly.Amount1;
				FeeDescriptor = "/mo";
				// "USD" in any letter case becomes "$". Other currency codes are shown exactly as
				// received.
				Unit = fees.Standard.Monthly.CurrencyUnit.Equals("USD", StringComparison.InvariantCultureIgnoreCase) ? "$" : fees.Standard.Monthly.CurrencyUnit;

				// An amount of "0.00" counts as no startup fee. For example, "25.00" in USD gives
				// "Startup fee $25.00", and "25.00" in EUR gives "Startup fee 25.00EUR".
				if (fees.Standard.Startup != null &&
					!String.IsNullOrEmpty(fees.Standard.Startup.Amount1) &&
					!fees.Standard.Startup.Amount1.Equals("0.00", StringComparison.InvariantCultureIgnoreCase))
				{
					StartupFee = fees.Standard.Startup.Amount1;

					if (fees.Standard.Startup.CurrencyUnit.Equals("USD", StringComparison.InvariantCultureIgnoreCase))
					{
						StartupFee = "$" + StartupFee;
					}
					else
					{
						StartupFee += fees.Standard.Startup.CurrencyUnit;
					}

					StartupFee = "Startup fee " + StartupFee;
				}
				else
				{
					StartupFee = "No startup fee!";
				}
			}
		}

		/// <summary>
		/// Gets or sets the amenities.
		/// </summary>
		/// <value>The amenities.</value>
		public SmartObservableCollection<string> Amenities
		{
			get
			{
				return amenities;
			}
			set
			{
				SetProperty(ref amenities, value, "Amenities");
			}
		}
		/// <summary>
		/// Gets or sets the state of the view.
		/// </summary>
		/// <value>The view state.</value>
		public ContentViewState ViewState
		{
			get
			{
				return state;
			}
			set
			{
				SetProperty(ref state, value, "ViewState");

				// Error and Loading get one navigation bar color, and every other state gets the
				// light text color.
				Page.NavigationBarTextColor = value == ContentViewState.Error || value == ContentViewState.Loading ? 
					ResourceHelper.Get<Xamarin.Forms.Color>(ResourceKeys.Global_Colors_PFPurple) : 
					ResourceHelper.Get<Xamarin.Forms.Color>(ResourceKeys.Global_Colors_TextLight);
			}
		}
		/// <summary>
		/// Gets or sets the fee.
		/// </summary>
		/// <value>The fee.</value>
		public string Fee
		{
			get
			{
				return fee;
			}
			set
			{
				SetProperty(ref fee, value, "Fee");
			}
		}
		/// <summary>
		/// Gets or sets the fee descriptor.
		/// </summary>
		/// <value>The fee descriptor.</value>
		public string FeeDescriptor
		{
			get
			{
				return feeDescriptor;
			}
			set
			{
				SetProperty(ref feeDescriptor, value, "FeeDescriptor");
			}
		}
		/// <summary>
		/// Gets or sets the unit.
		/// </summary>
		/// <value>The unit.</value>
		public string Unit
		{
			get
			{
				return unit;
			}
			set
			{
				SetProperty(ref unit, value, "Unit");
			}
		}
		/// <summary>
		/// Gets or sets the commitment text.
		/// </summary>
		/// <value>The commitment text.</value>
		public string CommitmentText
		{
			get
			{
				return commitmentText;
			}
			set
			{
				SetProperty(ref commitmentText, value, "CommitmentText");
			}
		}
		/// <summary>
		/// Gets or sets the name of the plan.
		/// </summary>
		/// <value>The name of the plan.</value>
		public string PlanName
		{
			get
			{
				return planName;
			}
			set
			{
				SetProperty(ref planName, value, "PlanName");
			}
		}
		/// <summary>
		/// Gets or sets the startup fee.
		/// </summary>
		/// <value>The startup fee.</value>
		public string StartupFee
		{
			get
			{
				return startupFee;
			}
			set
			{
				SetProperty(ref startupFee, value, "StartupFee");
			}
		}
	}
}
