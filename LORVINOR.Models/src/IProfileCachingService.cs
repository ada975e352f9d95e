using System.Collections.Generic;

namespace LORVINOR.Models
{
	/// <summary>
	/// Controls saving member profile information that the user logs in with on the current device.
	/// </summary>
	public interface IProfileCachingService
	{
		/// <summary>
		/// Initializes the profile caching service.
		/// </summary>
		/// <param name="galdalinId">Exchange or individual state ID. Informs which Realm to use.</param>
		/// <param name="encryptionKey">Key for encrypting the Realm.</param>
		void Initialize(string galdalinId, string encryptionKey);

		/// <summary>
		/// Determines whether the profile caching service is already initialized for the
		/// specified state.
		/// </summary>
		/// <returns><c>true</c> if the caching service has previously been initialized; otherwise, <c>false</c>.</returns>
		/// <param name="galdalinId">Exchange or individual state ID.</param>
		bool IsInitialized(string galdalinId);

		/// <summary>
		/// Saves a member profile to cache.
		/// </summary>
		/// <param name="memberProfile">Member profile.</param>
		void SaveMemberProfile(MemberProfile memberProfile);

		/// <summary>
		/// Deletes the profile from the cache.
		/// </summary>
		/// <param name="memberProfile">Profile.</param>
		void DeleteProfile(MemberProfile memberProfile);

		/// <summary>
		/// Clears the profile cache.
		/// </summary>
		void Clear();

		/// <summary>
		/// Gets a list of the users' profiles saved on the device.
		/// </summary>
		/// <returns>The profiles.</returns>
		List<MemberProfile> GetProfiles();
	}
}
