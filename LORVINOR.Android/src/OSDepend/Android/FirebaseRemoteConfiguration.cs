/*
 * Wraps Firebase Remote Config. It fetches and activates values, reads them as nullable typed
 * values, and sets Firebase Analytics user properties. A value is activated only after a
 * successful fetch, and FetchAsync returns false if either step fails. The getters return null for
 * a key that has no value and is not known to Remote Config. They tell such a key apart from one
 * set to empty text by asking for keys with that prefix.
 */
using System;
using System.Globalization;
using Firebase.Analytics;
using Firebase.RemoteConfig;
using Plugin.CurrentActivity;
using LORVINOR.Core;
using LORVINOR.Core.Interfaces;
using LORVINOR.Utilities;
using System.Threading.Tasks;

namespace LORVINOR.OSDepend.Android
{
    public class FirebaseRemoteConfiguration : IRemoteConfiguration
    {
        public FirebaseRemoteConfiguration()
        {
            var configSettings = new FirebaseRemoteConfigSettings.Builder()
                                   .Build();

            // The settings call is not awaited, so it may still be running when the constructor
            // returns.
            FirebaseRemoteConfig.Instance.SetConfigSettingsAsync(configSettings);
        }

        /// <summary>
        /// cacheExpiration is in seconds; the default of 3600 means one hour.
        /// </summary>
        public async Task<bool> FetchAsync(long cacheExpiration = 3600L)
        {
            var success = true;

            // ContinueWith receives the faulted task, so the error is logged and success is
            // cleared rather than thrown out of the await.
            await FirebaseRemoteConfig.Instance.FetchAsync(cacheExpiration).ContinueWith((arg) =>
            {
                if (arg.Exception != null)
                {
                    Logger.Current.Error(arg.Exception);
                    success = false;
                }
            });

            if (success)
            {
                try
                {
                    // An activation error is tracked in analytics and makes the method return
                    // false.
                    await FirebaseRemoteConfig.Instance.Activate();
                }
                catch (Exception e)
                {
                    Analytics.Current.TrackException(e);
                    success = false;
                }
            }

            return success;
        }

        public System.Collections.Generic.ICollection<string> GetKeysByPrefix(string prefix = null)
        {
            return FirebaseRemoteConfig.Instance.GetKeysByPrefix(prefix);
        }

        public string GetString(string key)
        {
            var value = FirebaseRemoteConfig.Instance.GetString(key);

            // A defined key with an empty value returns "", while an unknown key returns null.
            if (string.IsNullOrEmpty(value) && !IsRemoteKeyDefined(key))
            {
                return null;
            }

            return value;
        }

        public int? GetInt(string key)
        {
            var value = FirebaseRemoteConfig.Instance.GetString(key);

            if (string.IsNullOrEmpty(value) && !IsRemoteKeyDefined(key))
            {
                return null;
            }

            // Text that is not an integer, such as "1.5", gives null.
            if (int.TryParse(value, out int result))
            {
                return result;
            }

            return null;
        }

        public double? GetDouble(string key)
        {
            var value = FirebaseRemoteConfig.Instance.GetString(key);

            if (string.IsNullOrEmpty(value) && !IsRemoteKeyDefined(key))
            {
                return null;
            }

            // Parsing with the invariant culture reads "1.5" the same in every locale.
            // NumberStyles.Any also accepts thousands separators, so "1,000" gives 1000.
            if (double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
            {
                return result;
            }

            return null;
        }

        public bool? GetBool(string key)
        {
            var value = FirebaseRemoteConfig.Instance.GetString(key);

            if (!IsRemoteKeyDefined(key) && string.IsNullOrEmpty(value))
            {
                return null;
            }

            // bool.TryParse accepts "true" or "false" in any case; "1" or "yes" give null.
            if (bool.TryParse(value, out bool result))
            {
                return result;
            }

            return null;
        }

        private bool IsRemoteKeyDefined(string key)
        {
            // This is a prefix match, so any key that starts with the given text makes it count as
            // defined.
            var platformKeys = GetKeysByPrefix(key);
            return platformKeys.Count > 0;
        }

        public void UpdateUserProperties(string appBuildString)
        {
            var analytics = FirebaseAnalytics.GetInstance(CrossCurrentActivity.Current.AppContext);
            // The property name is the enum member's name, from ToString.
            analytics?.SetUserProperty(RemoteConfigurationUserPropertyKeys.AppBuild.ToString(), appBuildString);
        }

        public void SetUserId(string userId)
        {
            var analytics = FirebaseAnalytics.GetInstance(CrossCurrentActivity.Current.AppContext);
            analytics?.SetUserProperty(RemoteConfigurationUserPropertyKeys.UserId.ToString(), userId);
        }

        public void SetUserCulture(string culture)
        {
            var analytics = FirebaseAnalytics.GetInstance(CrossCurrentActivity.Current.AppContext);
            analytics?.SetUserProperty(RemoteConfigurationUserPropertyKeys.Culture.ToString(), culture);
        }
    }
}
