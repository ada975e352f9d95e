/*
 * Contentful contract: fetch translation dictionaries for a culture, optionally given the last
 * fetched update date, and cache them with a date. It also switches preview mode and fetches an
 * unauthenticated call to action for a locale.
 */
using LORVINOR.Models;
using System;
using System.Threading.Tasks;

namespace LORVINOR.Core;

public interface IContentfulService
{
    public const string ImagesApiURL = "https://images.ctfassets.net";
    public const string CMSBaseUrl = "https://graphql.contentful.com";

    Task<Response<CMSResources>> GetAllTranslationDictionaries(string culture,
        DateTime? fetchedUpdateDate, bool isUnitTest = false, string envId = default);

    void SaveTranslationDictionariesToCache(CMSResources mobileAppSpecificContentDictionaries, DateTime? dateTime);

    Task SetPreviewModeEnabled(bool previewModeEnabled);
    Task<Response<CtaModel.UnAuthCta>> GetUnAuthCta(string locale);
}
