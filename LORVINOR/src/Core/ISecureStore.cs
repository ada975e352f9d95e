using System.Threading.Tasks;

namespace LORVINOR.Core
{
    /// <summary>
    /// Values kept in the device's secure storage, one per key and sign-in domain.
    /// </summary>
    public interface ISecureStore
    {
        Task<T> GetValueAsync<T>(SecureStoreKeyEnum key, string domain);

        Task SetValueAsync<T>(SecureStoreKeyEnum key, T value, string domain);

        Task RemoveValueAsync(SecureStoreKeyEnum key, string domain);
    }

    /// <summary>
    /// The keys the app keeps in secure storage.
    /// </summary>
    public enum SecureStoreKeyEnum
    {
        OAuthAccessToken,
        OAuthRefreshToken,
        PFXID,
        DigitalMemberCancel
    }
}
