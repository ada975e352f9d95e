/*
 * Reports two app events: a finished registration and a digital membership purchase.
 */
namespace LORVINOR.OSDepend
{
    public interface IAppEvents
    {
        void CompletedRegistration();
        void PurchasesDigitalMembership();
    }
}
