/*
 * Flattens one deserialized CMS item into key/value lists and records which expected locale codes
 * are missing. Strings, images and links each go through the same steps. Pairs are selected, and
 * keys whose key and value both pass Checker.IsInititalized are kept. Those keys are then compared
 * with every combination of 8 country codes and 9 language tags.
 */
using System.Collections.Generic;
using System.Linq;

namespace LORVINOR.Core
{
    public static class MobileAppSpecificContentExtension
    {
        public static CMSResourcesLists ToCMSResourceLists(this MobileAppSpecificContentCollectionItem mobileAppSpecific)
        {
            // A null at any level yields null rather than throwing; static strings with no
            // translations are skipped, and each remaining label becomes one pair.
            var strings = mobileAppSpecific?.StaticStringsCollection?.Items?.Where(p => p?.StringTranslationsCollection?.Items?.Any() == true)?
            .SelectMany(p => p?.StringTranslationsCollection?.Items.Select(y => new KeyValuePair<string, string>(y?.Key, y?.Value)));

            var images = mobileAppSpecific?.MobileImagesCollection?.Items?.Select(p => new KeyValuePair<string, string>(p?.Title, p?.Url));
            var links = mobileAppSpecific?.LinksCollection?.Items?.Select(p => new KeyValuePair<string, string>(p?.Key, p?.Url));

            var countries = new List<string>()
            {
                "USA",
                "CA",
                "GB",
                "AU",
                "NZ",
                "ZA",
                "IE",
                "EU"
            };
            var languages = new List<string>()
            {
                "de-DE",
                "en-US",
                "en-GB",
                "en-IE",
                "en-ZA",
                "en-EU",
                "fr-CA",
                "en-CA",
                "fr-FR"
            };

            // GroupBy followed by taking the group keys yields each distinct key once.
            var displayStrings = strings?.Where(p => Checker.IsInititalized(p.Key) && Checker.IsInititalized(p.Value))?.GroupBy(p => p.Key)?.Select(p => p.Key)?.ToList();
            // Example: if the only valid string key is "USA-en-US", the other 71 of the 72
            // combinations, such as "CA-fr-CA", are listed.
            var stringErrors = !Checker.IsInititalized(displayStrings) ? new List<string>() : countries.SelectMany(a => languages.Where(b => !displayStrings.Contains($"{a}-{b}")).Select(b => $"{a}-{b}"))?.ToList();

            if (!Checker.IsInititalized(displayStrings))
            {
                // When the key list is not initialized, all 72 combinations go into the empty list
                // with the kind as prefix, e.g. "strings_GB-en-GB", the prefix taken from nameof.
                stringErrors.AddRange(countries.SelectMany(a => languages.Select(b => $"{nameof(strings)}_{a}-{b}")));
            }

            var displayImages = images?.Where(p => Checker.IsInititalized(p.Key) && Checker.IsInititalized(p.Value))?.GroupBy(p => p.Key)?.Select(p => p.Key)?.ToList();
            var imageErrors = !Checker.IsInititalized(displayImages) ? new List<string>() : countries.SelectMany(a => languages.Where(b => !displayImages.Contains($"{a}-{b}")).Select(b => $"{a}-{b}"))?.ToList();

            if (!Checker.IsInititalized(displayImages))
            {
                imageErrors.AddRange(countries.SelectMany(a => languages.Select(b => $"{nameof(images)}_{a}-{b}")));
            }

            var displayLinks = links?.Where(p => Checker.IsInititalized(p.Key) && Checker.IsInititalized(p.Value))?.GroupBy(p => p.Key)?.Select(p => p.Key)?.ToList();
            var linkErrors = !Checker.IsInititalized(displayLinks) ? new List<string>() : countries.SelectMany(a => languages.Where(b => !displayLinks.Contains($"{a}-{b}")).Select(b => $"{a}-{b}"))?.ToList();

            if (!Checker.IsInititalized(displayLinks))
            {
                linkErrors.AddRange(countries.SelectMany(a => languages.Select(b => $"{nameof(links)}_{a}-{b}")));
            }

            // The returned lists keep all pairs, including those left out of the check; errors run
            // strings first, then images, then links.
            return new CMSResourcesLists()
            {
                Strings = strings?.ToList(),
                Images = images?.ToList(),
                Links = links?.ToList(),
                Errors = stringErrors?.Concat(imageErrors)?.Concat(linkErrors)?.ToList()
            };
        }

    }
}
