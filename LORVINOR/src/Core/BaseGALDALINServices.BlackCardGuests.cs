/*
 * Wraps the black card guest calls on AuthenticatedMobileService (listing guests, removing or
 * unlocking one, reading unlocked details and getting an invitation link) in
 * GALDALINServicesResponse results. Most calls pass the raw response through LogGALDALINResponse,
 * decide success from a status code or Validate, and convert the payload into an app model.
 * Success is tagged Source.Service. Failure is tagged Source.Unknown with a null or false value.
 * Exceptions from the call or the conversion are caught, logged, tracked in analytics and returned
 * inside the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    /// <summary>
    /// This is an abstraction for a class that provides interfaces to various GALDALIN apis
    /// </summary>
    public abstract partial class BaseGALDALINServices : IPFX
    {
        #region Public Methods

        /// <summary>
        /// Gets the list of guests belonging to the black card members
        /// </summary>
        /// <returns>The black card guest list async.</returns>
        public async Task<GALDALINServicesResponse<List<BlackCardGuestModel>>> GetBlackCardGuestListAsync()
        {
            try
            {
                // LogGALDALINResponse returns the response it receives, so the logged object is
                // the one checked below.
                var bffResponse = (await AuthenticatedMobileService.GetGuestListAsync()).LogGALDALINResponse();

                // Success requires both status 200 and a body: a 201 with guests, or a 200 with no
                // result, still returns a null list.
                if (bffResponse.StatusCode != 200 || bffResponse.Result == null)
                {
                    return new GALDALINServicesResponse<List<BlackCardGuestModel>>(null, GALDALINServicesResponse.Source.Unknown); // error
                }

                // Each item's UserId, GivenName and FamilyName become GaldalinUserId, FirstName
                // and LastName. An empty result gives an empty list rather than null, so callers
                // can tell "no guests" from a failed call.
                var guestList = bffResponse.Result.Select(item => new BlackCardGuestModel() { GaldalinUserId = item.UserId, FirstName = item.GivenName, LastName = item.FamilyName }).ToList();

                return new GALDALINServicesResponse<List<BlackCardGuestModel>>(guestList, GALDALINServicesResponse.Source.Service);
            }
            catch (Exception ex)
            {
                // The exception is logged as an error, sent to analytics, and attached to the
                // returned response so callers can inspect it.
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<List<BlackCardGuestModel>>(null, GALDALINServicesResponse.Source.Unknown, ex); // exception / error response
            }
        }


        /// <summary>
        /// <para>Attempt to remove the black card guest</para>
        /// </summary>
        /// <returns>True if guest is successfully removed</returns>
        /// <param name="galdalinUserId">Galdalin user identifier.</param>
        public async Task<GALDALINServicesResponse<bool>> RemoveBlackCardGuestAsync(string galdalinUserId)
        {
            try
            {
                // This response is not passed through LogGALDALINResponse, unlike the other calls
                // here.
                var bffResponse = await AuthenticatedMobileService.RemoveBcgAsync(galdalinUserId);

                // Only 204 counts as removed. A 200 yields false.
                var result = bffResponse.StatusCode == 204;

                // False with Source.Service means the service answered without a 204. False with
                // Source.Unknown and an exception means the call threw.
                return new GALDALINServicesResponse<bool>(result, GALDALINServicesResponse.Source.Service);
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<bool>(false, GALDALINServicesResponse.Source.Unknown, ex); // exception / error response
            }
        }


        /// <summary>
        /// Get a new Black Card Guest invitation link
        /// </summary>
        /// <returns>The black card guest invitation link</returns>
        public async Task<GALDALINServicesResponse<BlackCardInvitationModel>> GetBlackCardGuestInvitationLinkAsync()
        {
            try
            {
                var bffResponse = (await AuthenticatedMobileService.GetInvitationLinkAsync()).LogGALDALINResponse();

                // Success is decided by Validate here instead of an explicit status check. A
                // failed validation returns null with no exception attached.
                if (!bffResponse.Validate())
                {
                    return new GALDALINServicesResponse<BlackCardInvitationModel>(null, GALDALINServicesResponse.Source.Unknown); // error
                }

                // Convert turns the service result into the BlackCardInvitationModel returned to
                // callers.
                var retVal = bffResponse.Result.Convert();

                return new GALDALINServicesResponse<BlackCardInvitationModel>(retVal, GALDALINServicesResponse.Source.Service);
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<BlackCardInvitationModel>(null, GALDALINServicesResponse.Source.Unknown, ex); // exception / error response
            }
        }


        /// <summary>
        /// Unlocks a Black Card Guest.
        /// </summary>
        /// <returns>The black card guest.</returns>
        public async Task<GALDALINServicesResponse<BlackCardGuestUnlockedModel>> UnlockBlackCardGuestAsync(string galdalinUserId)
        {
            try
            {
                // Unlocking uses the same log, Validate and Convert sequence as the invitation
                // link method, but with a user id.
                var bffResponse = (await AuthenticatedMobileService.UnlockBcgAsync(galdalinUserId)).LogGALDALINResponse();

                if (!bffResponse.Validate())
                {
                    return new GALDALINServicesResponse<BlackCardGuestUnlockedModel>(null, GALDALINServicesResponse.Source.Unknown); // error
                }

                // Convert yields a BlackCardGuestUnlockedModel, the same model type that
                // GetUnlockedDetailsAsync returns.
                var retVal = bffResponse.Result.Convert();

                return new GALDALINServicesResponse<BlackCardGuestUnlockedModel>(retVal, GALDALINServicesResponse.Source.Service);
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<BlackCardGuestUnlockedModel>(null, GALDALINServicesResponse.Source.Unknown, ex); // exception / error response
            }
        }

        /// <summary>
        /// Gets the unlocked details of a Black Card Guest.
        /// </summary>
        /// <returns>The black card guest.</returns>
        public async Task<GALDALINServicesResponse<BlackCardGuestUnlockedModel>> GetUnlockedDetailsAsync(string galdalinUserId)
        {
            try
            {
                // This is a read of the guest's unlocked details, as opposed to the unlock action
                // in UnlockBlackCardGuestAsync. Both produce the same result type.
                var bffResponse = (await AuthenticatedMobileService.GetUnlockedAsync(galdalinUserId)).LogGALDALINResponse();

                if (!bffResponse.Validate())
                {
                    return new GALDALINServicesResponse<BlackCardGuestUnlockedModel>(null, GALDALINServicesResponse.Source.Unknown); // error
                }

                var retVal = bffResponse.Result.Convert();

                return new GALDALINServicesResponse<BlackCardGuestUnlockedModel>(retVal, GALDALINServicesResponse.Source.Service);
            }
            catch (Exception ex)
            {
                // As in the other methods, a thrown call is reported as Source.Unknown with a null
                // value and the exception attached.
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<BlackCardGuestUnlockedModel>(null, GALDALINServicesResponse.Source.Unknown, ex); // exception / error response
            }
        }

        #endregion
    }
}
