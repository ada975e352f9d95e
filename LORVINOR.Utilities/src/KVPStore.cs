using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace LORVINOR.Utilities
{
    /// <summary>
    /// Small values kept across launches, stored as JSON in the device preferences.
    /// </summary>
    public static class KVPStore
    {
        /// <summary>
        /// The stored value, or default when the key is absent.
        /// </summary>
        public static T GetValue<T>(string key)
        {
            var json = Preferences.Get(key, null);
            return json == null ? default : JsonConvert.DeserializeObject<T>(json);
        }

        public static Task SetValueAsync<T>(string key, T value)
        {
            Preferences.Set(key, JsonConvert.SerializeObject(value));
            return Task.CompletedTask;
        }

        public static Task RemoveValueAsync(string key)
        {
            Preferences.Remove(key);
            return Task.CompletedTask;
        }
    }
}
