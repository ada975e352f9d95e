using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LORVINOR.Models;
using Microsoft.AppCenter.Analytics;
using GALDALIN = LORVINOR.Models.DTO.GALDALIN;

namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices
    {
		#region Blackcard Guest
		/// <summary>
		/// Returns the guest list with the service's data source; on failure it returns null data,
		/// Source.Unknown and the exception.
		/// </summary>
		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
		public async Task<GALDALINServicesResponse<List<BlackCardGuestModel>>> GetBlackCardGuestListAsync()
		{
			try
			{
                var responses = await this.AuthenticatedMobileService.GetBlackCardGuestListAsync();

                return new GALDALINServicesResponse<List<BlackCardGuestModel>>(
                    data: responses,
                    source: AuthenticatedMobileService.DataSource);
			}
			catch (Exception e)
			{
				LogCategory.GALDALIN.Error("GALDALIN external api failed with an error.", e.Message);
                Analytics.Current.TrackException(e);

                return new GALDALINServicesResponse<List<BlackCardGuestModel>>(
                                    data: null,
                                    source: GALDALINServicesResponse.Source.Unknown,
                                    error: e);
            }
		}

		/// <summary>
		/// True means the call completed without throwing; on any exception the data is false and
		/// the error is attached.
		/// </summary>
		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
		public async Task<GALDALINServicesResponse<bool>> DeleteBlackCardGuestAsync(string galdalinUserId)
		{
			try
			{
                await this.AuthenticatedMobileService.DeleteBlackCardGuestAsync(galdalinUserId);

                return new GALDALINServicesResponse<bool>(
                                    data: true,
                                    source: AuthenticatedMobileService.DataSource);
            }
			catch (Exception e)
			{
				LogCategory.GALDALIN.Error("GALDALIN external api failed with an error.", e.Message);
                Analytics.Current.TrackException(e);

                return new GALDALINServicesResponse<bool>(
                                    data: false,
                                    source: GALDALINServicesResponse.Source.Unknown,
                                    error: e);
            }
		}
        #endregion

		#region InvitationLink
		/// <summary>
		/// Fetches the guest invitation link; failures are logged and returned inside the response
		/// rather than thrown.
		/// </summary>
		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
		public async Task<GALDALINServicesResponse<BlackCardInvitationModel>> GetBlackCardGuestInvitationLinkAsync()
		{
			try
			{
                var response = await this.AuthenticatedMobileService.GetBlackCardGuestInvitationLinkAsync();

                return new GALDALINServicesResponse<BlackCardInvitationModel>(
                                    data: response,
                                    source: AuthenticatedMobileService.DataSource);
            }
			catch (Exception e)
			{
				LogCategory.GALDALIN.Error("GALDALIN external api failed with an error.", e.Message);
                Analytics.Current.TrackException(e);
                return new GALDALINServicesResponse<BlackCardInvitationModel>(
					data: null,
					source: GALDALINServicesResponse.Source.Unknown,
					error: e);
			}
		}
		#endregion

		#region UnlockGuest
		/// <summary>
		/// Unlike the other calls here, the service returns a wrapper, and only its Result is
		/// passed on to the caller.
		/// </summary>
		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
		public async Task<GALDALINServicesResponse<BlackCardGuestUnlockedModel>> UnlockBlackCardGuestAsync(string galdalinUserId)
		{
			try
			{
				var response = await AuthenticatedMobileService.PostBlackcardGuestUnlockAsync(galdalinUserId);

				return new GALDALINServicesResponse<BlackCardGuestUnlockedModel>(
                                    data: response.Result,
                                    source: AuthenticatedMobileService.DataSource);

            }
			catch (Exception e)
			{
				LogCategory.GALDALIN.Error("GALDALIN external api failed with an error.", e.Message);
                Analytics.Current.TrackException(e);
                return new GALDALINServicesResponse<BlackCardGuestUnlockedModel>(
					data: null,
					source: GALDALINServicesResponse.Source.Unknown,
					error: e);
			}
		}

		/// <summary>
		/// Reads the unlock details for the given guest; any exception is caught and comes back
		/// with null data.
		/// </summary>
		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
		public async Task<GALDALINServicesResponse<BlackCardGuestUnlockedModel>> GetUnlockedDetailsAsync(string galdalinUserId)
		{
			try
			{
                var response = await this.AuthenticatedMobileService.GetUnlockedDetailsForBlackCardGuestAsync(galdalinUserId);

                return new GALDALINServicesResponse<BlackCardGuestUnlockedModel>(
                    data: response,
                    source: AuthenticatedMobileService.DataSource);
			}
			catch (Exception e)
			{
				LogCategory.GALDALIN.Error("GALDALIN external api failed with an error.", e.Message);
                Analytics.Current.TrackException(e);

                return new GALDALINServicesResponse<BlackCardGuestUnlockedModel>(
                    data: null,
                    source: GALDALINServicesResponse.Source.Unknown,
                    error: e);
			}
		}
		#endregion
    }
}
