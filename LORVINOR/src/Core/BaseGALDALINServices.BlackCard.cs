/*
 * Removes a guest for the given user id through the authenticated mobile service and turns the
 * outcome into a wrapped boolean instead of throwing. Success is tagged with the service as
 * source; any exception is logged, sent to analytics and returned inside the response with an
 * unknown source.
 */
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
		/// True means the call completed without throwing; on any exception the data is false and
		/// the error is attached.
		/// </summary>
		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
		public async Task<GALDALINServicesResponse<bool>> DeleteBlackCardGuestAsync(string galdalinUserId)
		{
			try
			{
                // Only whether this awaited call throws decides the outcome.
                await this.AuthenticatedMobileService.RemoveBcgAsync(galdalinUserId);

                return new GALDALINServicesResponse<bool>(
                                    result: true,
                                    source: GALDALINServicesResponse.Source.Service);
            }
			catch (Exception e)
			{
				// The logger gets the whole exception here, not just its message.
				LORVINOR.Utilities.Logger.Current.Error(e, "GALDALIN external api failed with an error.");
                Analytics.Current.TrackException(e);

                return new GALDALINServicesResponse<bool>(
                                    result: false,
                                    source: GALDALINServicesResponse.Source.Unknown,
                                    error: e);
            }
		}
        #endregion
		#region InvitationLink
		#endregion
		#region UnlockGuest
		#endregion
    }
}
