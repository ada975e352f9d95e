/*
 * Declares the member profile store. Callers initialize it for a galdalinId with an encryption
 * key, then save, delete or list MemberProfile objects, or clear the store.
 */
using Newtonsoft.Json;
using LORVINOR.Core.Constants;
using LORVINOR.Core.Extensions;
using LORVINOR.Core.ImagesNames;
using LORVINOR.Core.ServiceConnectors;
using LORVINOR.Core.ViewModels.MyProfile;
using LORVINOR.Core.Realm;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Models.DTO.GALDALIN.Wearable;
using LORVINOR.Utilities;
using Realms;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using LORVINOR.Core.Extensions.VersionExtensions;
using static LORVINOR.Core.Services.BillingInformationService;
using LORVINOR.Core.Services;
using LORVINOR.Core.Exceptions;
using LORVINOR.Core.Extensions.MembershipExtensions;
using LORVINOR.Core;
using static LORVINOR.Core.Salesforce.AppInboxPusher;
using CommunityToolkit.Mvvm.ComponentModel;
using static WaiverQuestionnaires;
using System.ComponentModel.DataAnnotations.Schema;
using LORVINOR.Models.DTO.GALDALIN.TelemedicineService;
using LORVINOR.Models.Amenities;
using LORVINOR.Core.Extensions.DateTimeExtensions;

namespace LORVINOR.Models
{
    /// <summary>
    /// Cache of member profiles, set up per galdalinId with an encryption key.
    /// </summary>
    public interface IProfileCachingService
    {
        /// <summary>
        /// Must run before the save, get and delete calls for that galdalinId; IsInitialized reports
        /// whether it has.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Initialize(string galdalinId, string encryptionKey);

        /// <summary>
        /// Takes the same galdalinId that is passed to Initialize, so the initialized state is
        /// tracked per id rather than globally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsInitialized(string galdalinId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SaveMemberProfile(MemberProfile memberProfile);

        /// <summary>
        /// Deletes by passing the MemberProfile object itself rather than an id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DeleteProfile(MemberProfile memberProfile);

        /// <summary>
        /// Takes no galdalinId, unlike Initialize and IsInitialized.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Clear();

        /// <summary>
        /// Returns a List, so callers get a concrete collection they can index and count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<MemberProfile> GetProfiles();
    }
}
