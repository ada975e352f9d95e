/*
 * Thin async wrappers over the authenticated mobile service for club offers, class schedules and
 * class enrollment, each logged on entry by the interceptor attribute. None of them catches
 * exceptions, so failures reach the caller.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Microsoft.AppCenter.Analytics;
using GALDALIN = LORVINOR.Models.DTO.GALDALIN;


namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices
    {
		#region IPFXServices
		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public virtual async Task<ObservableCollection<BffMultipleOffer>> GetAllOffersForClub(string galdalinClubId)
		{
			// The three nulls leave the other offer arguments unset, and a null Result yields null
			// rather than an empty collection.
			return (await AuthenticatedMobileService.GetOffersAsync(galdalinClubId, null, null, null)).Result?.Offers;
		}

		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public virtual async Task<ObservableCollection<BffMultipleOffer>> GetAllOffersForClub(string galdalinClubId, string promoCode)
		{
			// Same call as the single-argument overload, with the promo code passed in the third
			// position.
			return (await AuthenticatedMobileService.GetOffersAsync(galdalinClubId, null, promoCode, null)).Result?.Offers;
		}

        /// <summary>
        /// With an attendee (a membership id), only the classes that membership is enrolled in come
        /// back; without one, all the club's classes.
        /// </summary>
        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<ObservableCollection<BffClassesResponse>> GetClassesForClub(string galdalinClubId,
                                                                                      DateTime startDate,
                                                                                      DateTime endDate,
                                                                                      string attendee)
        {
            // Dates are sent as yyyy-MM-dd, so any time of day on startDate or endDate is dropped.
            // The service takes attendee, end date, club id and start date in that order, so keep
            // the positions when editing.
            var response = await AuthenticatedMobileService.GetClassScheduleAsync(
                attendee,
                endDate.ToString("yyyy-MM-dd"),
                galdalinClubId,
                startDate.ToString("yyyy-MM-dd"));

            var result = response.Result?.Classes;
            // Each class session with no time-zone id gets one filled in from its class's club
            // data before the list is returned, and sessions that already have one keep it.
            foreach (var bffClassesResponse in result)
            {
                if (bffClassesResponse.ClassSessionData != null)
                {
                    foreach (var classSession in bffClassesResponse.ClassSessionData)
                    {
                        if (classSession.ToLocalClubTimeZoneId is null)
                        {
                            // Workaround: if for some reason ToLocalClubTimeZoneId is null, set it from ClubData
                            classSession.ToLocalClubTimeZoneId = bffClassesResponse.ClubData?.GaldalinClubId;
                        }
                    }    
                }
            }

            return result;
        }

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<bool> EnrollInClass(string galdalinClubId, string abcEventId, string galdalinMembershipId, CancellationToken cancellationToken)
        {
            // Delegates to EnrollInClassAsync and passes the token through so the enrollment can
            // be cancelled.
            return await EnrollInClassAsync(galdalinClubId, abcEventId, galdalinMembershipId, cancellationToken);
        }

        #endregion
    }
}
