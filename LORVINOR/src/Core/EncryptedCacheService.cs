/*
 * Realm-backed cache file named encryptedcache.realm, built on the shared MonkeyCache base, that
 * keeps a secure store and an initialized flag.
 */
using MonkeyCache.RealmDB;
using LORVINOR.Core.Interfaces;
using LORVINOR.Core.Interfaces.Cache;
using Realms;
using Realms.Exceptions;

namespace LORVINOR.Core
{
  public class EncryptedCacheService : MonkeyCacheServiceBase, IEncryptedCacheService
  {
    private const string DbName = "encryptedcache.realm";

    private readonly ISecureStore _secureStore;
    private bool _isInitialized;

    public EncryptedCacheService(IAppConfiguration appConfiguration, IRemoteConfiguration remoteConfig, ISecureStore secureStore)
      : base(appConfiguration, remoteConfig)
    {
      _secureStore = secureStore;
    }

    public bool IsInitialized => _isInitialized;
    /// <summary>
    /// Clears the initialized flag before deleting the realm files, so IsInitialized reports false
    /// even if deletion throws.
    /// </summary>
    private void DeleteRealmIfExists()
    {
      _isInitialized = false;
      Realm.DeleteRealm(new RealmConfiguration(DbName)
      {
        SchemaVersion = 0L
      });
    }
  }


}
