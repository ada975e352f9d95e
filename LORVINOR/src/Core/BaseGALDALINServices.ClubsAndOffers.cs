using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN;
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
        /// Gets all offers (promotions) for a club
        /// </summary>
        /// <param name="galdalinClubId">Galdalin club identifier.</param>
        /// <returns>The all offers for club.</returns>
        public async Task<ObservableCollection<BffMultipleOffer>> GetAllOffersForClubAsync(string galdalinClubId)
        {
            // Unlike the class schedule, this method has no try/catch, so exceptions reach the
            // caller. A null response or body yields null rather than an empty collection.
            var galdalinResponse = (await AuthenticatedMobileService?.GetOffersAsync(galdalinClubId, null, null, null)).LogGALDALINResponse();

            return galdalinResponse?.Result?.Offers;
        }

        /// <summary>
        /// Gets all offers (promotions) for a club based on a promo code
        /// </summary>
        /// <param name="galdalinClubId">Galdalin club identifier.</param>
        /// <param name="promoCode">Promo code.</param>
        /// <returns>The limited offers for club.</returns>
        public async Task<ObservableCollection<BffMultipleOffer>> GetLimitedOffersForClubAsync(string galdalinClubId, string promoCode)
        {
            // The second argument is passed as null so that the promo code lands in the third
            // parameter of GetOffersAsync.
            var galdalinResponse = (await AuthenticatedMobileService?.GetOffersAsync(galdalinClubId, null, promoCode, null)).LogGALDALINResponse();

            return galdalinResponse?.Result?.Offers;
        }

        /// <summary>
        /// Fetches all classes scheduled for a given club and within a date range.
        /// </summary>
        /// <returns>The class schedule for club.</returns>
        /// <param name="galdalinClubId">Galdalin club identifier.</param>
        /// <param name="startDate">Start date.</param>
        /// <param name="endDate">End date.</param>
        /// <param name="attendee">Attendee.</param>
        public async Task<ObservableCollection<BffClassesResponse>> GetClassesForClubAsync(string galdalinClubId, DateTime startDate, DateTime endDate, string attendee)
        {
            try
            {
                // Dates are sent as yyyy-MM-dd, so the time of day is dropped. For example,
                // 2020-03-05 23:59 becomes 2020-03-05. The arguments follow
                // GetClassScheduleAsync's order (attendee, end, club, start), not this method's
                // order.
                var galdalinResponse = (await AuthenticatedMobileService?.GetClassScheduleAsync(attendee , endDate.ToString("yyyy-MM-dd"), galdalinClubId, startDate.ToString("yyyy-MM-dd"))).LogGALDALINResponse();

                return galdalinResponse?.Result?.Classes;
            }
            catch (Exception e)
            {
                // Logged only at debug level and then falls through to return null, so a null
                // result may mean either a failure or an empty body.
                Logger.Current.Debug(e.ToString());
                Analytics.Current.TrackException(e);
            }

            return null;
        }


        /// <summary>
        /// <para>Enrolls in a class</para>
        /// </summary>
        /// <returns>The enroll in class async.</returns>
        /// <param name="galdalinClubId">Galdalin club identifier.</param>
        /// <param name="abcEventId">Abc event identifier.</param>
        /// <param name="galdalinMembershipId">Galdalin membership identifier.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public virtual async Task<bool> EnrollInClassAsync(string galdalinClubId, string abcEventId, string galdalinMembershipId, System.Threading.CancellationToken cancellationToken)
        {
            // The response is logged but not inspected. The method returns true whenever the call
            // completes without throwing, whatever status comes back.
            var galdalinResponse = (await AuthenticatedMobileService?.EnrollClubAsync(galdalinClubId, new GALDALINEventEnrollment() { AbcEventId = abcEventId, GaldalinMembershipId = galdalinMembershipId }, cancellationToken)).LogGALDALINResponse();

            return true;
        }

        #endregion
    }
}
