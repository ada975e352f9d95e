/*
 * Fetches translated app content and unauthenticated call-to-action entries from the CMS GraphQL
 * endpoint and keeps them in the cache service, keyed by culture and CMS environment.
 * GetAllTranslationDictionaries and GetResources build the query text and cache key. The cache's
 * GetOrSet then returns a stored entry or runs LoadLanguageResources, which posts two page
 * requests through GetGraphResponse and merges them. GetUnAuthCta follows the same pattern with
 * its own query and key. Shared state is the preview flag, the lazily created HttpClient, and the
 * static keys, which hold whatever culture and environment were requested last.
 * SwitchCmsEnvironment flips the flag and drops cached dictionaries.
 */
#region

using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using LORVINOR.Core.Interfaces.Cache;
using LORVINOR.Models;
using LORVINOR.Core.CtaModel;
using Log = LORVINOR.Core.Services.Logger.Log;
#endregion

namespace LORVINOR.Core
{
    public partial class ContentfulService : IContentfulService
    {
        /// <summary>
        /// Created on the first GetGraphResponse call and reused for every later request of this
        /// instance.
        /// </summary>
        private HttpClient _httpClient;
        private string _graphURL;
        private string _defaultQuery;

        /// <summary>
        /// https://www.contentful.com/developers/docs/references/authentication/#the-preview-api
        /// If true will fetch draft entries from cms.
        /// </summary>
        private bool _previewModeEnabled;
        /// <summary>
        /// Every piece of content, and the last update time, is stored and read through this cache.
        /// </summary>
        private readonly ICacheService _caching;
        /// <summary>
        /// Cache-key suffixes: the resource key gets "_staging" only for a unit test in preview
        /// mode, while the CTA key gets it whenever preview mode is on; otherwise both use
        /// "_master".
        /// </summary>
        public const string CMSEnvironmentNonProd = "staging";
        public const string CMSEnvironmentProd = "master";

        /// <summary>
        /// Fills both _defaultQuery and _unAuthCtaQuery, and GetResources is its only caller here,
        /// so GetUnAuthCta depends on a GetResources call having run first.
        /// </summary>
        private void SetDefaultQuery(string envId = null)
        {
            // In this interpolated verbatim string every doubled brace becomes one literal GraphQL
            // brace. The fragment reuses $stringsLimit and $stringsSkip for all four export-code
            // collections, so one value, 120 in LoadLanguageResources, caps each of them.
            _defaultQuery = $@"
                fragment mobileAppSpecificContentCollectionChildren on MobileAppSpecificContent {{
                    locale
                    id
                    stringExportCodes
                    booleanExportCodes
                    floatExportCodes
                    intExportCodes
                    stringExportCodesCollection(limit: $stringsLimit, skip: $stringsSkip)
                    {{
                        total
                        skip
                        limit
                        items
                        {{
                            stringExportCodes
                            locale
                        }}
                    }}
                    booleanExportCodesCollection(limit: $stringsLimit, skip: $stringsSkip)
                    {{
                        total
                        skip
                        limit
                        items
                        {{
                            booleanExportCodes
                            locale
                        }}
                    }}
                    intExportCodesCollection(limit: $stringsLimit, skip: $stringsSkip)
                    {{
                        total
                        skip
                        limit
                        items
                        {{
                            intExportCodes
                            locale
                        }}
                    }}
                    floatExportCodesCollection(limit: $stringsLimit, skip: $stringsSkip)
                    {{
                        total
                        skip
                        limit
                        items
                        {{
                            floatExportCodes
                            locale
                        }}
                    }}
                    contentLongText
                    imageApiImageId
                    imageApiCollectionId
                    imageGateway
                    imageGatewayFilePath
                    imageIsBgTransparent
                    linksCollection(limit: $linksLimit, skip: $linksSkip)
                    {{   
                        total
                        limit
                        skip
                        items {{
                            linkId
                            url
                            description
                            locale
                        }}
                    }}
                    link
                    buttonText
                    xmlEntryContentText
                    stringEntryContentText {{
                        json
                        links {{
                            assets {{
                              hyperlink {{
                                  sys {{
                                      id
                                  }}
                                  url
                              }}
                            }}
                        }}
                    }}
                }}
                query LoadingContent($locale: String, $isPreviewModeEnabled: Boolean,
                    $appContentLimit: Int, $appContentSkip: Int, $stringsListLimit: Int,
                    $stringsListSkip: Int, $stringsLimit: Int, $stringsSkip: Int,
                    $imagesLimit: Int, $imagesSkip: Int, $linksLimit: Int, $linksSkip: Int) {{
                    imageAssets: assetCollection(limit: $imagesLimit, skip: $imagesSkip, locale: $locale, preview: $isPreviewModeEnabled) {{
                        items {{
                            mobileImageId
                            imageApiImageId
                            imageApiCollectionId
                            imageGateway
                            imageGatewayFilePath
                        }}
                    }}
                    resourcesList: mobileAppSpecificContentListCollection(limit: $stringsListLimit, skip: $stringsListSkip, locale: $locale, preview: $isPreviewModeEnabled) {{
                        items {{
                            stringsCollection(limit: $stringsLimit, skip: $stringsSkip) {{
                                items {{
                                    ...mobileAppSpecificContentCollectionChildren
                                }}
                                total
                                skip
                                limit
                            }}
                        }}
                    }}
                    appContent: mobileAppSpecificContentCollection(limit: $appContentLimit, skip: $appContentSkip, locale: $locale, preview: $isPreviewModeEnabled) {{
                        total
                        skip
                        limit
                        items {{
                            ...mobileAppSpecificContentCollectionChildren
                        }}
                    }}
                }}
            ";

            // PopulateShaperRedirectFieldsQuery output is inserted as-is into the shapedRedirects
            // selection. The collection's limit 20 and skip 0 are literals, so only the first 20
            // CTA entries come back whatever GraphQLModel holds.
            _unAuthCtaQuery = $@"
                fragment mobileUnauthCtaContentCollectionChildren on MobileUnauthCtaContent {{
                    culture
                    id
                    type
                    externalURL
                    imageAsset
                    productName
                    shapedRedirects {{
{PopulateShaperRedirectFieldsQuery()}
                    }}
                }}
                query LoadingContent($locale: String, $isPreviewModeEnabled: Boolean) {{
                    cta: mobileUnauthCtaContentCollection(limit: 20, skip: 0, locale: $locale, preview: $isPreviewModeEnabled) {{
                        total
                        skip
                        limit
                        items {{
                            ...mobileUnauthCtaContentCollectionChildren
                        }}
                    }}
                }}
            ";
        }

        /// <summary>
        /// Stays null until SetDefaultQuery assigns it.
        /// </summary>
        private string _unAuthCtaQuery { get; set; }
        const string idUnauthList = "CG2HHhQ0rP0tuGDXlseB5";
        /// <summary>
        /// SetLastUpdateDate stores the time of the last content save under this key.
        /// </summary>
        public const string LastUpdateDateCacheKey = "ContentfulService.LastUpdateDate";
        /// <summary>
        /// Static, so it is shared by all instances and reassigned on each GetResources call;
        /// ClearCachedDictionaries and SaveTranslationDictionariesToCache act on whatever culture
        /// and environment it names at that moment.
        /// </summary>
        public static string CmsReousrcesKey {get; private set; }
        public static string UnAuthCtaKey { get; private set; }

        public ContentfulService(ICacheService caching)
        {
            _caching = caching;
        }

        /// <summary>
        /// Sets the entry to null rather than removing it, and only when the key exists; the last
        /// update date is reset to Common.InvalidDateValue even when the key is missing.
        /// </summary>
        private void ClearCachedDictionaries(string key)
        {
            if (_caching.TryGetValue(key, out _))
            {
                _caching.Set(key, null);
            }
            SetLastUpdateDate(Common.InvalidDateValue);
        }

        private void SetLastUpdateDate(DateTime dateTime)
        {
            _caching.Set(LastUpdateDateCacheKey, dateTime);
        }

        /// <summary>
        /// Writes under the current CmsReousrcesKey. A null date becomes DateTime.UtcNow. The
        /// expiry comes from ContentfulSyncService's minute value, unlike the seven days
        /// GetResources uses.
        /// </summary>
        public void SaveTranslationDictionariesToCache(CMSResources resources, DateTime? dateTime)
        {
            var resourcesKey = CmsReousrcesKey;
                SetLastUpdateDate(dateTime ?? DateTime.UtcNow);
                _caching.Set(resourcesKey, resources, new TimeSpan(0, ContentfulSyncService.LastContentfulImageCheckExpiryInMinutes, 0));
        }

        /// <summary>
        /// Makes two sequential requests, each of one page: the first starts at offset 0 and the
        /// second skips 20 list and content entries and 15 images. Each entry's own strings and
        /// links are read from offset 0 on either page, up to 120 strings and 20 links. Anything
        /// beyond these two pages is not loaded. A failed page is skipped, and the result is null
        /// if both fail.
        /// </summary>
        public async Task<CMSResources> LoadLanguageResources(string culture, bool isUnitTest, DateTime? fetchedUpdateDate)
        {
            var request = GraphQLHelper.GenerateJsonQuery(
                query: _defaultQuery,
                operationName: "LoadingContent",
                variables: new GraphQLModel()
                {
                    AppContentLimit = 20,
                    AppContentSkip = 0,
                    Locale = culture.ToLower(),
                    PreviewModeEnabled = _previewModeEnabled,
                    StringsListLimit = 20,
                    StringsListSkip = 0,
                    StringsLimit = 120,
                    StringsSkip = 0,
                    ImagesLimit = 15,
                    ImagesSkip = 0,
                    LinksLimit = 20,
                    LinksSkip = 0
                });

            // Only the outer collections and images move forward; nested strings and links start
            // at 0 again because they belong to the new set of entries.
            var request2 = GraphQLHelper.GenerateJsonQuery(
                query: _defaultQuery,
                operationName: "LoadingContent",
                variables: new GraphQLModel()
                {
                    AppContentLimit = 20,
                    AppContentSkip = 20,
                    Locale = culture.ToLower(),
                    PreviewModeEnabled = _previewModeEnabled,
                    StringsListLimit = 20,
                    StringsListSkip = 20,
                    StringsLimit = 120,
                    StringsSkip = 0,
                    ImagesLimit = 15,
                    ImagesSkip = 15,
                    LinksLimit = 20,
                    LinksSkip = 0
                });
            // Awaited one after the other, so the second request starts only after the first
            // finishes; a failed page comes back as null.
            var cmsResourcesTask = await GetResources(request);
            var cmsResourcesTask2 = await GetResources(request2);
            // Starts as null, so the first usable page is appended to null. For example, if the
            // first page fails and the second succeeds, the result is AppendCMSResource(null,
            // second page).
            CMSResources cmsResources = null;
            if (cmsResourcesTask is not null)
            {
                cmsResources = CMSResourceHelper.AppendCMSResource(cmsResources, cmsResourcesTask);
            }
            if (cmsResourcesTask2 is not null)
            {
                cmsResources = CMSResourceHelper.AppendCMSResource(cmsResources, cmsResourcesTask2);
            }
            return cmsResources;
        }

        public async Task<Response<CMSResources>> GetResources(string culture, bool isUnitTest, DateTime? fetchedUpdateDate,
            string envId = default)
        {
            // Rebuilds both query strings on every call.
            SetDefaultQuery(envId);
            // Need to account for if the culture is fr-CA as well as fr since they are different
            // and also for this API it's supposed to be small letters like en-us or en-ca
            
            string source = isUnitTest && _previewModeEnabled ? $"_{CMSEnvironmentNonProd}" : _previewModeEnabled ? $"_preview" : $"_{CMSEnvironmentProd}";

            // For example, "fr-CA" with preview off gives
            // "TranslationDictionaryCache_fr-ca_master"; preview on outside unit tests gives the
            // "_preview" suffix instead, and a unit test with preview gives "_staging".
            CmsReousrcesKey = $"TranslationDictionaryCache_{culture.ToLower()}{source}";


            // GetOrSet hands back a cached entry or runs the loader, with a seven-day span and
            // UpdateCacheIfNewContentAvailable passed through.
            var cmsResources =
                await _caching.GetOrSet(
                    CmsReousrcesKey,
                    async () => { return await LoadLanguageResources(culture, isUnitTest, fetchedUpdateDate); },
                    new TimeSpan(7, 0, 0, 0), UpdateCacheIfNewContentAvailable);

            return cmsResources;
        }

        /// <summary>
        /// Forwards to GetResources with the parameters reordered, and isUnitTest defaults to
        /// false.
        /// </summary>
        public Task<Response<CMSResources>> GetAllTranslationDictionaries(string culture, DateTime? fetchedUpdateDate, bool isUnitTest = false, string envId = default) =>
            GetResources(culture, isUnitTest, fetchedUpdateDate, envId);

        public Task SetPreviewModeEnabled(bool previewModeEnabled) => SwitchCmsEnvironment(previewModeEnabled);

        public async Task<Response<UnAuthCta>> GetUnAuthCta(string locale)
        {
            // Only two suffixes exist here: preview on gives "_staging", e.g. "en-US" becomes
            // "UnAuthCtaKey_en-us_staging", while the resource key would use "_preview" in the
            // same case.
            string source = _previewModeEnabled ? $"_{CMSEnvironmentNonProd}" : $"_{CMSEnvironmentProd}";
            UnAuthCtaKey = $"UnAuthCtaKey_{locale.ToLower()}{source}";
            var unAuthCta =
                await _caching.GetOrSet(
                    UnAuthCtaKey,
                    async () =>
                    {
                        return await LoadUnAuthCta(locale);
                    },
                    new TimeSpan(7, 0, 0, 0), UpdateCacheIfNewContentAvailable);

            return unAuthCta;
        }
        
        /// <summary>
        /// Sets only locale and the preview flag, the two variables the CTA query declares.
        /// Failures from the request or from Parse are logged, and the method returns null.
        /// </summary>
        private async Task<UnAuthCta> LoadUnAuthCta(string locale)
        {
            var request = GraphQLHelper.GenerateJsonQuery(
                query: _unAuthCtaQuery,
                operationName: "LoadingContent",
                variables: new GraphQLModel()
                {
                    Locale = locale.ToLower(),
                    PreviewModeEnabled = _previewModeEnabled
                });

            try
            {
                string responseString = await GetGraphResponse(request);
                return Parse(responseString);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error fetching unAuth CTA.");
                return default;
            }
        }

        /// <summary>
        /// GraphQL errors are logged but the deserialised item is still returned, so a response
        /// carrying both data and errors still gets merged. When GetGraphResponse returns null,
        /// DeserializeObject throws on the null text, and the catch turns that into a null result.
        /// </summary>
        private async Task<AppStringsModel> GetResources(string request)
        {
            try
            {
                string json = await GetGraphResponse(request);
                var item = JsonConvert.DeserializeObject<AppStringsModel>(json);
                if (item?.Errors?.Count > 0)
                {
                    Log.Error($"Error fetching resources, request: {json}. The server responded with the following error: {JsonConvert.SerializeObject(item.Errors.Select(e => e.ErrorMessage), Formatting.Indented)}");
                }

                return item;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error fetching resources.");
                return default;
            }
        }

        private async Task<string> GetGraphResponse(string request)
        {
            try
            {
                if (_httpClient is null)
                {
                    _httpClient = new();
                }
                var stringContent = new StringContent(request, Encoding.UTF8, "application/json");
                // HttpExecutor receives the endpoint, the body, a half-second span and the count
                // 5. The status code is not checked here, so an error body is read and returned
                // like any other.
                var response = await HttpExecutor(_graphURL, stringContent, TimeSpan.FromSeconds(0.5), 5);
                string json = await response.Content.ReadAsStringAsync();

                return json;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error fetching cms response");
                return default;
            }
        }

        /// <summary>
        /// A plain substring test for the quoted property name: a body containing
        /// "mobileAppSpecificContentCollection" in quotes passes, and a null json throws.
        /// </summary>
        public bool IsValidResult(string json)
        {
            return json.Contains("\"mobileAppSpecificContentCollection\"");
        }

        public async Task SwitchCmsEnvironment(bool previewModeEnabled)
        {
            // Returning early keeps the cache intact when the flag is unchanged.
            if (previewModeEnabled == _previewModeEnabled)
            {
                return;
            }

            _previewModeEnabled = previewModeEnabled;
            // Nulls the entry under the last-used resource key and resets the update date.
            // GarbageCollection then gets a predicate matching every key that contains
            // "TranslationDictionaryCache_", across all cultures and environments. CTA keys do not
            // contain that text.
            ClearCachedDictionaries(CmsReousrcesKey);
            await _caching.GarbageCollection(uc => uc.Key.Contains("TranslationDictionaryCache_"));
        }
    }
}
