/*
 * Backs a member check-in page that shows the membership barcode, a localized list of perks and a
 * guest-invite option. The constructor sets the upgrade flags from the user manager and then calls
 * Init, which copies the membership barcode and decides invite visibility. Each time the page
 * appears, perks load once from the amenities service, and then ReloadData re-reads the upgrade
 * status under a lock. After a completed upgrade to a plus experience it starts the confetti
 * animation, and it always replaces the barcode with the user's key tag.
 */
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LORVINOR.Forms
{
	public class BCMemberBarcodeViewModel : ViewModelBase
	{
		string _barCode;
		bool _isLoadingAmenities, _isInviteAGuestVisible,
			_isConfettiAnimating, _isPendingBlackCardPlus;
		SmartObservableCollection<BCAmenityViewModel> _amenitiesSource = new SmartObservableCollection<BCAmenityViewModel>();

		readonly IUserManager _userManager;
		readonly ILocalizationService _localizationService;
		readonly IAmenitiesService _amenitiesService;
		readonly IDialogService _dialogService;
		readonly IFeatureAvailability _featureAvailability;

		public BCMemberBarcodeViewModel(ContentPageBase pageBase, IUserManager userManager,
			ILocalizationService localizationService, IAmenitiesService amenitiesService,
			IDialogService dialogService, IFeatureAvailability featureAvailability,
			bool upgradeAnimation = false)
			: base(pageBase)
		{
			_userManager = userManager;
			_localizationService = localizationService;
			_amenitiesService = amenitiesService;
			_dialogService = dialogService;
			_featureAvailability = featureAvailability;

			IsConfettiAnimating = upgradeAnimation;
			IsPendingBlackCardPlus = _userManager.UserUpgradeStatus ==
				UserManager.PendingUpgradeStatus.BlackCardPlusUpgradePending;
			// Provisional value only; Init, called next, also requires the guest feature flag to
			// be available.
			IsInviteAGuestVisible = !IsPendingBlackCardPlus;

			Init();
		}
		readonly object dataLock = new object();

		public SmartObservableCollection<BCAmenityViewModel> AmenitiesSource
		{
			get => _amenitiesSource;
			private set
			{
				// Assigning the same collection instance raises no change notification.
				if (Equals(_amenitiesSource, value))
					return;

				_amenitiesSource = value;
				OnPropertyChanged(nameof(AmenitiesSource));
			}
		}

		public string BarCode
		{
			get => _barCode;
			set
			{
				// The ordinal comparison skips the notification when the text is identical.
				if (string.Equals(_barCode, value, StringComparison.Ordinal))
					return;

				SetProperty(ref _barCode, value);
			}
		}

		public string KeytagTitle => Strings.KeytagTitle;

		public string EnjoyAllPerks => Strings.CheckIn_BlackCard_EnjoyAllThePerks;

		public string InviteGuest => Strings.InviteBCGuest;

		public bool IsLoadingAmenities
		{
			get => _isLoadingAmenities;
			set
			{
				if (_isLoadingAmenities == value)
					return;

				SetProperty(ref _isLoadingAmenities, value);
			}
		}

		public bool IsInviteAGuestVisible
		{
			get => _isInviteAGuestVisible;
			set
			{
				if (_isInviteAGuestVisible == value)
					return;

				SetProperty(ref _isInviteAGuestVisible, value);
			}
		}

		public bool IsConfettiAnimating
		{
			get => _isConfettiAnimating;
			set
			{
				if (_isConfettiAnimating == value)
					return;

				SetProperty(ref _isConfettiAnimating, value);
			}
		}

		public bool IsPendingBlackCardPlus
		{
			get => _isPendingBlackCardPlus;
			set
			{
				if (_isPendingBlackCardPlus == value)
					return;

				SetProperty(ref _isPendingBlackCardPlus, value);
			}
		}
		public string LogoImageSource
		{
			// Only the Spanish culture gets the Spanish logo; any other culture gets the English
			// one.
			get => _localizationService.CurrentCulture == AvailableCulture.Spanish ?
				"resource://LORVINOR.Forms.Resources.SvgImages.logo_black_card_light_es.svg" : "resource://LORVINOR.Forms.Resources.SvgImages.logo_black_card_light_en.svg";
		}

		public ICommand ShowGuestsListCommand => LazyCommandInitializer(() => new ExtendedCommand(ShowGuestsList));

		/// <summary>
		/// A new Command is built on each read of this property, unlike the lazily cached
		/// guest-list command.
		/// </summary>
		public Command AppearingCommand => new Command(async () => await OnAppear());

		async Task OnAppear()
		{
			// Perks are awaited first, so ReloadData runs only after the service call, or its
			// error alert, has finished.
			await InitPerksAsync();
			ReloadData();
		}
		async Task InitPerksAsync()
		{
			// The fetch is skipped while perks are already listed, so it runs at most once per
			// view model unless the result was empty, in which case the next appearance tries
			// again.
			if (!AmenitiesSource.Any())
			{
				IsLoadingAmenities = true;
				try
				{
					var perks = await _amenitiesService.GetAmenitiesForMembershipLocalizedAsync(_userManager?.Membership?.GaldalinClubId,
						_userManager.Membership?.DigitalExperience);
					if (perks.Any())
						AmenitiesSource.Reset(perks.Select(a => new BCAmenityViewModel(Page) { DisplayName = a }).ToList());
				}
				catch (Exception)
				{
					// Any failure shows one generic alert; the finally block clears the loading
					// flag on both paths.
					await _dialogService.ShowAlertAsync(Strings.General_ErrorOccurredDescription, Strings.General_ErrorOccurredTitle);
				}
				finally
				{
					IsLoadingAmenities = false;
				}
			}
		}

		public void Init()
		{
			BarCode = _userManager?.Membership?.AbcBarcode;
			IsInviteAGuestVisible = _featureAvailability.EnableBlackCardGuest.IsAvailable && !IsPendingBlackCardPlus;
		}

		async void ShowGuestsList()
		{
			await PushPageAsync(new BCMemberGuestsListPage());
		}

		public void ReloadData()
		{
			// The lock keeps overlapping reloads from interleaving the flag updates below.
			lock (dataLock)
			{
				IsPendingBlackCardPlus = _userManager.UserUpgradeStatus ==
					UserManager.PendingUpgradeStatus.BlackCardPlusUpgradePending;
				IsInviteAGuestVisible = _featureAvailability.EnableBlackCardGuest.IsAvailable && !IsPendingBlackCardPlus;

				if (_userManager != null)
				{
					// The upgrade result is checked only while the rapid fulfillment form is
					// pending.
					if (_userManager.UserUpgradeStatus == UserManager.PendingUpgradeStatus.RapidFulfillmentFormPending)
					{
						var recentlySucceeded = _userManager?.DidUpgradeSucceed(_userManager.Membership) ?? false;
						if (recentlySucceeded)
						{
							_userManager.LogUserNotifiedOfUpgradeResult();
							if (_userManager.Membership?.DigitalExperience == DigitalExperience.Black_Card_Plus ||
								_userManager.Membership?.DigitalExperience == DigitalExperience.ABCEssentialsPlus)
							{
								// Status is read again after logging the notification, so the
								// flags reflect whatever the user manager reports at that point.
								IsPendingBlackCardPlus = _userManager.UserUpgradeStatus == UserManager.PendingUpgradeStatus.BlackCardPlusUpgradePending;
								IsConfettiAnimating = recentlySucceeded;
								IsInviteAGuestVisible = _featureAvailability.EnableBlackCardGuest.IsAvailable && !IsPendingBlackCardPlus;
							}
						}
					}				
				}
				// The key tag overwrites the barcode set by Init, so after the first appearance
				// the page shows the key tag.
				BarCode = _userManager.UserKeyTag;
			}
		}
	}
}
