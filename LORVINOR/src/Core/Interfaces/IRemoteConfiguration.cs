using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace LORVINOR.Core.Interfaces
{
    /// <summary>
    /// Remote key/value configuration with typed getters.
    /// </summary>
    public interface IRemoteConfiguration
    {
        /// <summary>
        /// cacheExpiration defaults to 3600, which is one hour if the unit is seconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> FetchAsync(long cacheExpiration = 3600);

        /// <summary>
        /// With a null prefix, all keys are returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ICollection<string> GetKeysByPrefix(string prefix = null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetString(string key);

        /// <summary>
        /// Typed getters return null when the key is missing or cannot be converted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int? GetInt(string key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        double? GetDouble(string key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool? GetBool(string key);

        /// <summary>
        /// Tells the configuration service the running build, for values targeted by app version.
        /// </summary>
        void UpdateUserProperties(string appBuildString);

        /// <summary>
        /// Tells the configuration service the user's culture name, for values targeted by language.
        /// </summary>
        void SetUserCulture(string culture);
    }
}
