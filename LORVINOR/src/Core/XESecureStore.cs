using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace LORVINOR.Core
{
    /// <summary>
    /// ISecureStore over Xamarin.Essentials SecureStorage: each value is kept as JSON under its key and
    /// sign-in domain, so values of one domain never answer for another.
    /// </summary>
    public class XESecureStore : ISecureStore
    {
        private static string StorageKey(SecureStoreKeyEnum key, string domain) => $"{domain}:{key}";

        /// <summary>
        /// A key with no value gives default(T).
        /// </summary>
        public async Task<T> GetValueAsync<T>(SecureStoreKeyEnum key, string domain)
        {
            var json = await SecureStorage.GetAsync(StorageKey(key, domain));
            return string.IsNullOrEmpty(json) ? default : JsonConvert.DeserializeObject<T>(json);
        }

        public Task SetValueAsync<T>(SecureStoreKeyEnum key, T value, string domain)
        {
            return SecureStorage.SetAsync(StorageKey(key, domain), JsonConvert.SerializeObject(value));
        }

        public Task RemoveValueAsync(SecureStoreKeyEnum key, string domain)
        {
            SecureStorage.Remove(StorageKey(key, domain));
            return Task.CompletedTask;
        }
    }
}
