/*
 * Remote configuration backed by a dictionary given at construction. Fetches succeed at once,
 * typed getters parse the stored string, and the user-property setters do nothing. A missing key
 * yields null from every getter.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Threading.Tasks;
using LORVINOR.Core.Interfaces;

namespace LORVINOR.OSDepend
{
    public class RemoteConfigurationMock : IRemoteConfiguration
    {
        private Dictionary<string, string> remoteValues;

        public RemoteConfigurationMock(Dictionary<string, string> values)
        {
            // A null dictionary becomes an empty one. A given dictionary is kept by reference, so
            // the caller's later edits show through.
            remoteValues = values ?? new Dictionary<string, string>();
        }

        public Task<bool> FetchAsync(long cacheExpiration = 3600)
        {
            // Reports success without reading cacheExpiration.
            return Task.FromResult(true);
        }

        private string TryGet(string key)
        {
            if (remoteValues.ContainsKey(key))
            {
                return remoteValues[key];
            }
            else
            {
                return null;
            }
        }

        public bool? GetBool(string key)
        {
            var value = TryGet(key);
            if (value != null)
            {
                // Throws FormatException for any text other than true or false, in any letter
                // case.
                return bool.Parse(value);
            }
            return default(bool?);
        }

        public double? GetDouble(string key)
        {
            var value = TryGet(key);
            if (value != null)
            {
                // Parsed with the current culture, so "1,5" and "1.5" can read differently from
                // one culture to another.
                return double.Parse(value);
            }
            return default(double?);
        }

        public int? GetInt(string key)
        {
            var value = TryGet(key);
            if (value != null)
            {
                // Malformed text throws FormatException, and values outside the int range throw
                // OverflowException.
                return int.Parse(value);
            }
            return default(int?);
        }

        public ICollection<string> GetKeysByPrefix(string prefix = null)
        {
            // A null prefix returns every key. The result is a new list.
            return this.remoteValues.Keys.Where(x => prefix == null || x.StartsWith(prefix, StringComparison.InvariantCulture)).ToList();
        }

        public string GetString(string key)
        {
            return TryGet(key);
        }

        public void UpdateUserProperties(string appBuildString)
        {
        }

        public void SetUserId(string userId)
        {
        }

        public void SetUserCulture(string culture)
        {
        }
    }
}
