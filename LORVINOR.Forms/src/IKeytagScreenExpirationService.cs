/*
 * Controls the keytag screen expiration timer by restarting or disposing it.
 */
namespace LORVINOR.Forms
{
    public interface IKeytagScreenExpirationService
    {
        void RestartTimer();
        void DisposeTimer();
    }
}
