using System;
using MonkeyCache;
using MonkeyCache.RealmDB;
using LORVINOR.Core.Interfaces;
using LORVINOR.Core.Interfaces.Cache;

namespace LORVINOR.Core
{
  /// <summary>
  /// Service to handle saving local cache to disk
  /// Wraps MonkeyCache RealmDB
  /// </summary>

  public abstract class MonkeyCacheServiceBase : ICacheService
  {
    /// <summary>
    /// Remote configuration key per vendor database; for a vendor database named "X" it becomes
    /// "Settings_X_ExpirationTimeInMinutes".
    /// </summary>
    private const string ExpirationTimeFormat = "Settings_{0}_ExpirationTimeInMinutes";

    /// <summary> The app configuration </summary>
    private readonly IAppConfiguration _appConfiguration;

    /// <summary>The remote configuration service</summary>
    private readonly IRemoteConfiguration _remoteConfig;

    /// <summary>The cache implementation</summary>
    private IBarrel Cache;

    /// <summary>
    /// Configured expiration time for the cache.
    /// </summary>
    private TimeSpan DefaultExpirationTimespan => TimeSpan.FromMinutes(Convert.ToInt32(_remoteConfig.GetString(string.Format(ExpirationTimeFormat, _appConfiguration.VendorDatabase))));

    #region constructor
    /// <summary>Initializes a new instance of the &lt;see cref="MonkeyCacheServiceBase"/&gt; class.</summary>
    /// <param name="appConfiguration">The application configuration DTO.</param>
    /// <param name="remoteConfig">The remote configuration service.</param>

    public MonkeyCacheServiceBase(IAppConfiguration appConfiguration, IRemoteConfiguration remoteConfig)
    {
      _appConfiguration = appConfiguration;
      _remoteConfig = remoteConfig;
    }
    #endregion

    #region InitializeCache methods

    /// <summary>
    /// Initialize the Caching service.
    /// </summary>
    protected void Initialize(string dbName, string encryptionKey = null)
    {

    }
    #endregion
    #region public methods

    /// <summary>
    /// Empties the first part of key strings with given key.
    /// Should be used where a read/write operation to be performed with more than one key for same group entry.
    /// </summary>
    public void ClearContainsKey(string key)
    {
      // Every method below does nothing while Cache is null, for example before Initialize has set
      // it.
      Cache?.EmptyContainsKey(key);
    }


    /// <summary>
    /// Set a response data
    /// </summary>
    public void Set<T>(string key, T data, TimeSpan expireIn)
    {
      // The entry expires after expireIn, no matter what DefaultExpirationTimespan holds.
      Cache?.Add(key, data, expireIn);
    }

    /// <summary>
    /// Clear all data
    /// </summary>
    public virtual void ClearAll() => Cache?.EmptyAll();

    public void CleanUp()
    {
      Cache?.CleanUp();
    }

    public void Empty(params string[] keys)
    {
      // Removes only the entries whose keys match exactly; ClearContainsKey matches on part of the
      // key.
      Cache?.Empty(keys);
    }

    #endregion
  }
}
