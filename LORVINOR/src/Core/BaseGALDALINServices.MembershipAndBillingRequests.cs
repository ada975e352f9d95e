using IdentityModel.Client;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Threading.Tasks;
using Acr.UserDialogs;
using IdentityModel;
using MethodDecorator.Fody.Interfaces;
using MonkeyCache;
using Newtonsoft.Json;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities.Diagnostics;
using Xamarin.Essentials;
using Color = System.Drawing.Color;

namespace LORVINOR.Core
{
	public abstract partial class BaseGALDALINServices : IPFX
	{
		#region Public Methods

		#region General

		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
		public async Task<GALDALINServicesResponse<MembershipLinkingResult>> ReLinkMembership(string abcBarcode, string abcPostalCode, string abcBirthYear)
		{
			return await MakeAccessTokenRequest(accessToken => SendMobileServicePost("/user/membership/linkinfo", new MembershipLinkingRequest { MembershipId = abcBarcode, LocationPostalCode = abcPostalCode, DateOfBirthYear = abcBirthYear }, accessToken: accessToken));
		}

		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
		public async Task<BffUserDetails> GetUserDetails(string userId, List<MarketingProgramType> programs, string userCountryCode)
		{
			var operationDescription = (Language.CallingGALDALINService).Replace("[ServiceName]", "Login");

			try
			{
				var response = await MakeAccessTokenRequest(accessToken => SendMobileServicePost("/user/register", new BffUserRegisterRequestV2 { UserId = userId, Programs = programs, UserCountryCode = userCountryCode }, accessToken: accessToken));

				if (response.IsError)
				{
					await UserDialogs.Instance.AlertAsync(response.ErrorMessage, Language.Whoops, Language.OK);

					return null;
				}

				return JsonConvert.DeserializeObject<BffUserDetails>(response.ResponseContent);
			}
			catch (Exception ex)
			{
				await UserDialogs.Instance.AlertAsync(Language.UnexpectedError);
				AppTrace.Error($"{operationDescription} failed", ex);
				return null;
			}
		}

		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
		public async Task<GALDALINServicesResponse<UpgradeEligibilityResponse>> GetUserUpgradeEligibility(Action<CachingResponse<UpgradeEligibilityResponse>> asyncEligibilityFetchCompleted = null)
		{
			var eligibilityCacheKey = MonkeyCacheCaching.GetCacheKey(upgradeEligibilityCacheKeyPrefix, typeof(UpgradeEligibilityResponse), 1);
			var response = await MakeAccessTokenRequest(accessToken => SendMobileServiceGet("/user/upgrade/eligibility", accessToken: accessToken, checkCache: true, cacheKey: eligibilityCacheKey, asyncEligibilityFetchCompleted: asyncEligibilityFetchCompleted));

			if (response.ResponseContent != null)
			{
				return response.SerializeContentAs<UpgradeEligibilityResponse>(nameof(UpgradeEligibilityResponse));
			}

			if (response.CachedResponse != null)
			{
				return response.CachedResponse(result => response.SerializeContentAs<UpgradeEligibilityResponse>(nameof(UpgradeEligibilityResponse)).Response);
			}

			return new GALDALINServicesResponse<UpgradeEligibilityResponse>
			{
				IsError = true,
			};
		}

		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
		public async Task<bool> PostUpgrade(string galdalinOfferId)
		{
			var response = await MakeAccessTokenRequest(accessToken => SendMobileServicePost($"/user/upgrade/{galdalinOfferId}", new { }, accessToken: accessToken));
			if (response.IsError)
			{
				AppTrace.Warn($"{LoggingSource.GALDALIN}MobileService POST ${nameof(PostUpgrade)} responseCode={response.ResponseStatusCode}");
				return false;
			}

			ClearCachedVerifyUpgradeEligibility();

			return true;
		}

		public void ClearCachedVerifyUpgradeEligibility()
		{
			var cacheKey = MonkeyCacheCaching.GetCacheKey(upgradeEligibilityCacheKeyPrefix, typeof(UpgradeEligibilityResponse), 1);

			Dependencies.Caching.Empty(new[] { cacheKey });
		}

		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
		public async Task<GALDALINServicesResponse<CheckInsHistory>> GetCheckInsHistoryAsync(DateTime from, DateTime to, Action<GALDALINServicesResponse<CheckInsHistory>> checkInsHistoryFetchCompleted = null, int pageNumber = 1, int pageSize = 500)
		{
			var query = new Dictionary<string, string>()
			{
				{ "fromDate", from.ToString("yyyy-MM-dd") },
				{ "toDate", to.ToString("yyyy-MM-dd") },
				{ "pageNumber", pageNumber.ToString() },
				{ "pageSize", pageSize.ToString() },
				{ "sortByColumn", "CheckInDate" },
				{ "sortingOrder", "desc" }
			};
			var response = await MakeAccessTokenRequest(accessToken => SendMobileServiceGet("/user/checkins", query, accessToken: accessToken));

			return response.SerializeContentAs<CheckInsHistory>(nameof(CheckInsHistory));
		}

		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
		public async Task<GALDALINServicesResponse<Stream>> GenerateCheckInsReportAsync(DateTime from, DateTime to, IEnumerable<CheckInModel> checkInModels, string homeClubNumber)
		{
			var previousPeriodPropertyName = nameof(ReportParameters.PreviousPeriod);

			try
			{
				var parameters = new Dictionary<string, string>
				{
					{ nameof(ReportParameters.HomeClubId), homeClubNumber },
					{ nameof(ReportParameters.ReportTitle), string.Format(Language.CheckInReportTitle, AppSetting.FYconfiguration.ReportingCurrencyCode) },
					{ previousPeriodPropertyName, string.Empty },
					{ nameof(ReportParameters.PeriodStartDate), $"{from:dd/MM/yyyy}" },
					{ nameof(ReportParameters.PeriodEndDate), $"{to:dd/MM/yyyy}" },
					{ nameof(ReportParameters.CurrentPeriod), $"{from:dd/MM/yyyy}-{to:dd/MM/yyyy}" },
					{ nameof(ReportParameters.ServiceFeeHeader), Language.ServiceFeeHeader },
					{ nameof(ReportParameters.ReportAvailableDate), $"{DateTimeOffset.Now:dd/MM/yyyy}" }
				};

				if (from != to)
				{
					parameters[previousPeriodPropertyName] = $"Previous {(to.Date - from.Date).Days + 1} days";
				}

				return await GetGALDALINReportAsync(ReportName.CheckInReport, checkInModels, parameters);
			}
			catch (Exception ex)
			{
				string errorMessage = $"GALDALIN Check-In PDF Report csvBytes={checkInModels.ToCsv()?.Length ?? 0}";
				var responseMessage = new HttpResponseMessage(HttpStatusCode.InternalServerError)
				{
					Content = new StringContent(ex.ToString()),
					ReasonPhrase = ex.FirstException().GetType().FullName
				};
				AppTrace.Error(errorMessage, ex);
				return WrapClientError(responseMessage, errorMessage);
			}
		}

		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
		public async Task<GALDALINServicesResponse<BillingHistory>> GetBillingHistoryAsync(DateTime from, DateTime to, Action<GALDALINServicesResponse<BillingHistory>> billingHistoryFetchCompleted = null, int pageNumber = 1, int pageSize = 500)
		{
			var query = new Dictionary<string, string>()
			{
				{ "fromDate", from.ToString("yyyy-MM-dd") },
				{ "toDate", to.ToString("yyyy-MM-dd") },
				{ "pageNumber", pageNumber.ToString() },
				{ "pageSize", pageSize.ToString() },
				{ "sortByColumn", "InvoiceDate" },
				{ "sortingOrder", "desc" }
			};
			var response = await MakeAccessTokenRequest(accessToken => SendMobileServiceGet("/user/billing", query, accessToken: accessToken));

			return response.SerializeContentAs<BillingHistory>(nameof(BillingHistory));
		}

		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
		public async Task<GALDALINServicesResponse<Stream>> GenerateBillingHistoryReportAsync(DateTime from, DateTime to, IEnumerable<BillingHistoryModel> billingHistoryModels)
		{
			try
			{
				var parameters = new Dictionary<string, string>
				{
					{ nameof(ReportParameters.ReportTitle), Language.FinancialSummary },
					{ nameof(ReportParameters.HeaderTitle), string.Format(Language.BillingHistoryHeaderTitle, billingHistoryModels.FirstOrDefault()?.FormattedTotalAmountInYourCurrency) },
					{ nameof(ReportParameters.PeriodStartDate), $"{from:dd/MM/yyyy}" },
					{ nameof(ReportParameters.PeriodEndDate), $"{to:dd/MM/yyyy}" },
					{ nameof(ReportParameters.CurrentPeriod), $"{from:dd/MM/yyyy}-{to:dd/MM/yyyy}" },
					{ nameof(ReportParameters.ReportAvailableDate), $"{DateTimeOffset.Now:dd/MM/yyyy}" }
				};

				return await GetGALDALINReportAsync(ReportName.BillingHistoryReport, billingHistoryModels, parameters);
			}
			catch (Exception ex)
			{
				string errorMessage = $"GALDALIN Billing-History PDF Report csvBytes={billingHistoryModels.ToCsv()?.Length ?? 0}";
				var responseMessage = new HttpResponseMessage(HttpStatusCode.InternalServerError)
				{
					Content = new StringContent(ex.ToString()),
					ReasonPhrase = ex.FirstException().GetType().FullName
				};
				AppTrace.Error(errorMessage, ex);
				return WrapClientError(responseMessage, errorMessage);
			}
		}

		[MethodCallInterceptor]
		public async Task<GALDALINServicesResponse<AgreementInformation>> GetAgreementInfoAsync()
		{
			var response = await MakeAccessTokenRequest(accessToken => SendMobileServiceGet($"/user/agreementinfo", accessToken: accessToken));
			
			return response.SerializeContentAs<AgreementInformation>(nameof(AgreementInformation));
		}

		[MethodCallInterceptor]
		public async Task<GALDALINServicesResponse<Stream>> DownloadContractAsync(string contractId)
		{
			var response = await MakeAccessTokenRequest(accessToken => SendMobileServiceGetContract($"/user/contract/{contractId}", accessToken: accessToken));

			return response;
		}

		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
		public async Task<GALDALINServicesResponse<bool>> UpdateAccountInfo(BffAccountUpdateRequest userName)
		{
			var response = await MakeAccessTokenRequest(accessToken => SendMobileServicePost($"/user/accountinfo", userName, accessToken: accessToken));
			return response;
		}

		#endregion

		#region Billing Info

		[MethodCallInterceptor]
		public async Task<GALDALINServicesResponse<BillingInfoDetails>> GetBillingInformationAsync(bool isNeedForceUpdate)
		{
			var response = await MakeTokenRequest(
				accessToken => SendMobileServiceGet("/user/billinginfo", accessToken: accessToken),
				checkJwt: true,
				checkCache: true,
				isNeedForceUpdate: isNeedForceUpdate);

			return response.SerializeContentAs<BillingInfoDetails>(nameof(BillingInfoDetails));
		}

		[MethodCallInterceptor]
		public async Task<GALDALINServicesResponse<bool>> UpdateBillingInfoAsync(UpdateBillingInfoRequest updateBillingInfoRequest)
		{
			return await MakeAccessTokenRequest(accessToken => SendMobileServicePost("/user/billinginfo", updateBillingInfoRequest, accessToken: accessToken));
		}

		[MethodCallInterceptor]
		public async Task<GALDALINServicesResponse<PublicCryptoSettings>> GetPublicCryptoSettingsAsync()
		{
			var response = await MakeTokenRequest(
				accessToken => SendMobileServiceGet("/publiccryptosettings", accessToken: accessToken),
				checkJwt: false,
				checkCache: false);

			return response.SerializeContentAs<PublicCryptoSettings>(nameof(PublicCryptoSettings));
		}

		[MethodCallInterceptor]
		public async Task<GALDALINServicesResponse<PaymentMethods>> GetPaymentMethodsAsync()
		{
			var response = await MakeAccessTokenRequest(accessToken => SendMobileServiceGet("/user/paymentmethods/list", accessToken: accessToken, checkCache: false));

			return response.SerializeContentAs<PaymentMethods>(nameof(PaymentMethods));
		}
		#endregion

		#region Digital Subscriptions

		[MethodCallInterceptor]
		public async Task<GALDALINServicesResponse<BffDigitalMembershipCreatedResponse>> SubscriptionSyncAsync(AbstractBffSubscription subscription)
		{
			var refreshUserToken = await GetCurrentTokenAsync();
			if (refreshUserToken.IsError)
			{
				return refreshUserToken;
			}

#if RALLEVEX
			if (RuntimeSettings.OsPlatform.GetPlatform() == RuntimeSettings.OsPlatformType.Android)
			{
				return await SendMobileServicePost("/user/subscription/", subscription, "both", refreshUserToken.Response, isFromFREECoach: true);
			}

			return await SendMobileServicePost("/user/subscription/", subscription, "both", refreshUserToken.Response);
#else
			return await SendMobileServicePost("/user/subscription/", subscription, "both", refreshUserToken.Response);
#endif
        }

        #endregion

        #region Subscriptions Configurations

        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<ObservableCollection<SubscriptionConfiguration>>> GetSubscriptionConfigurationAsync()
        {
            var response = await MakeAccessTokenRequest(accessToken => SendMobileServiceGet("/user/account/subscription", accessToken: accessToken));

            return response.SerializeContentAs<ObservableCollection<SubscriptionConfiguration>>(nameof(SubscriptionConfiguration));
        }
		#endregion
		#endregion
	}
}
