using MonkeyCache.RealmDB;
using LORVINOR.Core.Interfaces;
using LORVINOR.Core.Interfaces.Cache;

namespace LORVINOR.Core
{
  /// <summary>
  /// Service to handle saving local cache to disk
  /// Wraps MonkeyCache RealmDB
  /// </summary>
  public class CacheService : MonkeyCacheServiceBase
  {
    /// <summary>
    /// File name of the unencrypted cache database.
    /// </summary>
    private const string DbName = "Barrel.db";

    public CacheService(IAppConfiguration appConfiguration, IRemoteConfiguration remoteConfig)
      : base(appConfiguration, remoteConfig)
    {
      Initialize(DbName);
    }

    /// <summary>
    /// Empties the shared Barrel.Current instance rather than the base class's own cache field.
    /// </summary>
    public override void ClearAll()
    {
      Barrel.Current.EmptyAll();
    }
  }
}
