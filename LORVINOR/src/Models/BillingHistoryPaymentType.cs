
/*
 * Billing history payment kinds, with None as the default value 0.
 */
namespace LORVINOR.Models
{
    public enum BillingHistoryPaymentType
    {
        None,
        MembershipFee,
        InClubPurchase
    }
}
