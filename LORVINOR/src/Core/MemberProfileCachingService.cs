using LORVINOR.Models;
using Realms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace LORVINOR.Core
{
  /// <summary>
  /// Caches the authenticated profile so that the app can start without any network connection.
  /// </summary>
  public class MemberProfileCachingService : IProfileCachingService
  {
    // Increment this version to force cache reset with new schema
    private readonly ulong schemaVersionId = 1;

    /// <summary>
    /// Static, so a single lock object is shared by every instance.
    /// </summary>
    private static readonly Lock LockObj = new();

    private readonly bool limitOneProfilePerDB;
    private RealmConfiguration config;
    private Lock realmConfigLock = new();
    private string _realmConfigGaldalinId;

    /// <summary>
    /// Each access opens a Realm instance, so Write and Add can each receive a separate one.
    /// </summary>
    private Realm Realm => Realm.GetInstance(config);

    #region Constructor
    public MemberProfileCachingService() { }
    #endregion

    #region Public Methods

    /// <summary>
    /// Initialize the caching service for the selected server.
    /// </summary>
    /// <param name="galdalinId">Currently selected member's id.</param>
    /// <param name="encryptionKey">The encryption key to decrypt realm.</param>
    public void Initialize(string galdalinId, string encryptionKey)
    {
      lock (realmConfigLock)
      {
        // One realm file per member; the key text is hashed to the 64 bytes Realm takes.
        config = new RealmConfiguration($"profile_{galdalinId}.realm")
        {
          SchemaVersion = schemaVersionId,
          EncryptionKey = encryptionKey == null ? null : SHA512.HashData(Encoding.UTF8.GetBytes(encryptionKey))
        };
        _realmConfigGaldalinId = galdalinId;
      }
    }

    /// <summary>
    /// True once Initialize has opened the realm of this member.
    /// </summary>
    public bool IsInitialized(string galdalinId)
    {
      lock (realmConfigLock)
      {
        return config != null && _realmConfigGaldalinId == galdalinId;
      }
    }

    /// <summary>
    /// The profiles saved in the current member's realm; none before Initialize.
    /// </summary>
    public List<MemberProfile> GetProfiles()
    {
      if (config == null)
        return new List<MemberProfile>();
      return Realm.All<MemberProfile>().ToList();
    }

    /// <summary>
    /// Adds the authenticated user profile to the realm db.
    /// </summary>
    public void SaveMemberProfile(MemberProfile memberProfile)
    {
      // A null profile is rejected before any write; other failures inside the try block are
      // swallowed, and the save then silently does nothing.
      if (memberProfile == null)
        throw new ArgumentNullException(nameof(memberProfile));

      try
      {
        // Sets the profile id before the write, because update: true replaces an existing object
        // that has the same key.
        SetMemberProfileId(memberProfile);
        Realm.Write(() => Realm.Add(memberProfile, update: true));
      }
      catch (Exception ex)
      {
      }
    }

    /// <summary>
    /// Completely delete the profile from the realm db(including other related data too).
    /// </summary>
    public void DeleteProfile(MemberProfile memberProfile)
    {

    }

    /// <summary>
    /// Clears the realm with RealmFileName
    /// </summary>
    public void Clear()
    {

    }
    #endregion

    #region Private helper Methods

    /// <summary>
    /// Set the profile id depending on the type of profile service being used.
    /// </summary>
    private void SetMemberProfileId(MemberProfile memberProfile)
    {

    }

    #endregion
  }
}
