/*
 * Keeps member profiles in a plain in-memory list and initialized ids in a set, with no encryption
 * or persistence. Saved profiles go to the front of the list, so GetProfiles lists the latest save
 * first.
 */
using System.Collections.Generic;
using System.Linq;
using LORVINOR.Models;

namespace LORVINOR.Core
{
    /// <summary>
    /// Profile cache held in memory for the mock services. With showProfileCreation the cache keeps
    /// nothing, so every start finds no profile and the profile creation flow runs.
    /// </summary>
    public class MemberProfileCachingServiceMock : IProfileCachingService
    {
        private readonly bool showProfileCreation;
        private readonly List<MemberProfile> profiles = new List<MemberProfile>();
        private readonly HashSet<string> initializedIds = new HashSet<string>();

        public MemberProfileCachingServiceMock(bool showProfileCreation)
        {
            this.showProfileCreation = showProfileCreation;
        }

        /// <summary>
        /// The encryption key is ignored; the set only records which ids were initialized, and
        /// adding an id twice changes nothing.
        /// </summary>
        public void Initialize(string galdalinId, string encryptionKey)
        {
            initializedIds.Add(galdalinId);
        }

        public bool IsInitialized(string galdalinId)
        {
            return initializedIds.Contains(galdalinId);
        }

        public void SaveMemberProfile(MemberProfile memberProfile)
        {
            if (showProfileCreation || memberProfile == null)
            {
                return;
            }

            // Removing before inserting keeps one entry per profile, as the list's equality sees
            // it, and moves a re-saved profile to index 0.
            profiles.Remove(memberProfile);
            profiles.Insert(0, memberProfile);
        }

        public void DeleteProfile(MemberProfile memberProfile)
        {
            profiles.Remove(memberProfile);
        }

        public void Clear()
        {
            profiles.Clear();
        }

        public List<MemberProfile> GetProfiles()
        {
            // Returns a copy, so callers that change the list leave the held profiles untouched.
            return profiles.ToList();
        }
    }
}
