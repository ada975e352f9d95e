namespace LORVINOR.Core.Interfaces
{
    /// <summary>
    /// Read-only state of the day pass; only AnimateRedeem is writable.
    /// </summary>
    public interface IDayPassCheckerService
    {
        bool IsDayPassClaimEnabled { get; }

        bool IsDayPassRedeemEnabled { get; }

        bool RedeemFinished { get; }

        bool AnimateRedeem { get; set; }

        bool BirthdayMissed { get; }

        /// <summary>
        /// Barcode of the redeemed pass, used with GaldalinClubId.
        /// </summary>
        string BarCode { get; }

        string GaldalinClubId { get; }
    }
}
