/*
 * Turns a club's amenity codes into display names, choosing which codes apply from the member's
 * DigitalExperience tier. Each public entry gathers codes from one of three places: fetched club
 * info, an Amenities object passed in, or all Basic and Premium codes. It hands them to
 * ConvertToLocalizedList, which maps each code through GetAmenityName and drops empty and
 * duplicate names. Names come from _amenitiesMappings, which the remote-config fetch handler
 * subscribed in the constructor fills. Until a fetch fills it, every code shows the default text
 * in Debug builds and nothing in Release.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Core.Extensions;
using LORVINOR.Forms.Resources;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    public class AmenitiesService : IAmenitiesService
    {
        /// <summary>
        /// Used only by the async overload, to fetch club info by id.
        /// </summary>
        private readonly IPFX _galdalinServices;
        /// <summary>
        /// Null until a remote-config fetch delivers a non-empty mapping setting, and replaced by
        /// each later one; GetAmenityName treats null as having no entries.
        /// </summary>
        private Dictionary<string /*amenityId*/, string /*amenityName*/> _amenitiesMappings;

        public AmenitiesService(IPFX galdalinServices)
        {
            _galdalinServices = galdalinServices;

            // Only fetches that complete after this subscription fill the mappings; the handler is
            // not called for any earlier fetch.
            AppConfiguration.RemoteConfigFetchCompleted += AppConfigurationOnRemoteConfigFetchCompleted;
        }

        public async Task<List<string>> GetAmenitiesForMembershipLocalizedAsync(string galdalinClubId, DigitalExperience? digitalExperience)
        {
            // An empty club id returns at once without a service call.
            if (string.IsNullOrEmpty(galdalinClubId))
            {
                return new List<string>();
            }

            var clubInfo = await _galdalinServices.GetClubInfo(galdalinClubId);

            var amenityCodes = GetAmenityCodesForMembership(clubInfo.Amenities, digitalExperience);

            return ConvertToLocalizedList(amenityCodes);
        }

        public List<string> GetAmenitiesForMembershipLocalized(Amenities clubAmenities, DigitalExperience? digitalExperience)
        {
            if (clubAmenities == null)
            {
                return new List<string>();
            }

            var amenityCodes = GetAmenityCodesForMembership(clubAmenities, digitalExperience);

            return ConvertToLocalizedList(amenityCodes);
        }

        /// <summary>
        /// Ignores the tier and lists Basic and Premium together; Digital and BasicPlus codes are
        /// left out, and a code in both lists comes out once because ConvertToLocalizedList drops
        /// duplicate names.
        /// </summary>
        public List<string> GetAllClubAmenitiesLocalized(Amenities clubAmenities)
        {
            if (clubAmenities == null)
            {
                return new List<string>();
            }

            var amenityCodes = new List<string>();
            amenityCodes.AddRange(clubAmenities.Basic);
            amenityCodes.AddRange(clubAmenities.Premium);

            return ConvertToLocalizedList(amenityCodes);
        }

        public List<string> ConvertToLocalizedList(IEnumerable<string> amenities)
        {
            var amenityNames = new List<string>();

            if (amenities == null)
            {
                return amenityNames;
            }

            foreach (var amenity in amenities)
            {
                var amenityLocalized = GetAmenityName(amenity);
                if (!string.IsNullOrEmpty(amenityLocalized))
                {
                    amenityNames.Add(amenityLocalized);
                }
            }

            // Distinct works on the display names, not the codes, so two codes with the same name
            // show once; in Debug builds all unmapped codes share the default text and collapse to
            // one entry.
            return amenityNames.Distinct().ToList();
        }

        /// <summary>
        /// Digital and Basic return the club's own collection rather than a copy, so callers must
        /// not change it. Unknown tiers, None and null all give an empty list.
        /// </summary>
        private static ObservableCollection<string> GetAmenityCodesForMembership(Amenities clubAmenities, DigitalExperience? digitalExperience)
        {
            if (digitalExperience != null)
            {
                switch (digitalExperience)
                {
                    case DigitalExperience.Digital_Only:
                        return clubAmenities.Digital;
                    case DigitalExperience.Classic:
                        return clubAmenities.Basic;
                    case DigitalExperience.Classic_Plus:
                        // New collection with Basic then BasicPlus, so the club's own lists stay
                        // unchanged.
                        var plusAmenities = new SmartObservableCollection<string>();
                        plusAmenities.AddRange(clubAmenities.Basic);
                        plusAmenities.AddRange(clubAmenities.BasicPlus);
                        return plusAmenities;
                    case DigitalExperience.Black_Card:
                        var blackCardAmenities = new SmartObservableCollection<string>();
                        blackCardAmenities.AddRange(clubAmenities.Basic);
                        blackCardAmenities.AddRange(clubAmenities.Premium);
                        // Collection.Remove drops only the first match, e.g. Basic [A,B], Premium
                        // [B,C], BasicPlus [B] gives [A,B,B,C] then [A,B,C]; a null BasicPlus
                        // skips the removal.
                        clubAmenities.BasicPlus?.ForEach((amenity) => blackCardAmenities.Remove(amenity));
                        return blackCardAmenities;
                    // Same as Black_Card but keeps the BasicPlus codes.
                    case DigitalExperience.Black_Card_Plus:
                        var premiumAmenities = new SmartObservableCollection<string>();
                        premiumAmenities.AddRange(clubAmenities.Basic);
                        premiumAmenities.AddRange(clubAmenities.Premium);
                        return premiumAmenities;
                    case DigitalExperience.None:
                        return new ObservableCollection<string>();
                }
            }

            return new ObservableCollection<string>();
        }

        string GetAmenityName(string amenityId)
        {
            if (string.IsNullOrEmpty(amenityId))
            {
                return string.Empty;
            }

            string amenityName = null;
            // Upper-casing with the invariant culture makes the lookup independent of the device
            // locale, so "spa" and "SPA" resolve to the same entry.
            String normalizedId = amenityId.ToUpperInvariant();
            if ((_amenitiesMappings != null) && (_amenitiesMappings.ContainsKey(normalizedId)))
            {
                amenityName = _amenitiesMappings[normalizedId];
            }

            // A code mapped to an empty string is handled like a missing one.
            if (string.IsNullOrEmpty(amenityName))
            {
                // If we're running Debug builds, we want to see if the amenity is there or not,
                // but we don't want to use the "Defaults" if we're running a Release build.
                return DebugInfo.IsDebugBuild
                           ? Strings.Amenity_Default
                           : string.Empty;
            }

            return amenityName;
        }

        private void AppConfigurationOnRemoteConfigFetchCompleted(object sender, EventArgs e)
        {
            // If the sender is not an IAppConfiguration, mappingsJson is null and the current
            // mappings are kept.
            var mappingsJson = (sender as IAppConfiguration)?.Get(x => x.Settings.AmenitiesMappingsLocalized);
            if (!string.IsNullOrEmpty(mappingsJson))
            {
                mappingsJson.TryDeserializeObject(out _amenitiesMappings);
            }
        }
    }
}
