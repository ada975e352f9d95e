/*
 * Newtonsoft.Json models for a CTA response for users who are not signed in. The nesting runs from
 * data to mobileCtaList, then to the hero and recommended item collections, and then to items.
 * Each item adds a country list, a button icon and a background image URL to the MobileCtaResponse
 * base. Every property here is write-only, so Json.NET fills the private fields during
 * deserialization. Nothing outside these classes can read the values back, and serializing these
 * types writes none of these properties.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Core.CtaModel;

public class UnAuthCta
{
    private Data data;

    [JsonProperty("data")]
    public Data Data
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => data = value;
    }
}

public class Data
{
    private MobileCtaList mobileCtaList;

    [JsonProperty("mobileCtaList")]
    public MobileCtaList MobileCtaList
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => mobileCtaList = value;
    }
}

public class MobileCtaList
{
    private ItemsCollection heroItemsCollection;
    private ItemsCollection recommendedItemsCollection;

    [JsonProperty("heroItemsCollection")]
    public ItemsCollection HeroItemsCollection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => heroItemsCollection = value;
    }
    
    [JsonProperty("recommendedItemsCollection")]
    public ItemsCollection RecommendedItemsCollection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => recommendedItemsCollection = value;
    }
}

public class ItemsCollection
{
    private MobileCtaResponseUnAuth[] items;

    [JsonProperty("items")]
    public MobileCtaResponseUnAuth[] Items
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => items = value;
    }
}

/// <summary>
/// Inherits the remaining CTA fields from MobileCtaResponse and adds only the country and image
/// data.
/// </summary>
public class MobileCtaResponseUnAuth : MobileCtaResponse
{
    /// <summary>
    /// Holds the "country" JSON array as given. It stays null if the field is absent.
    /// </summary>
    private string[] country;
    private BackgroundImage buttonIcon;
    private BackgroundImage backgroundImage;

    [JsonProperty("country")]
    public string[] Country
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => country = value;
    }

    [JsonProperty("buttonIcon")]
    public BackgroundImage ButtonIcon
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => buttonIcon = value;
    }

    [JsonProperty("backgroundImage")]
    public BackgroundImage BackgroundImage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => backgroundImage = value;
    }
}

/// <summary>
/// The same shape is used for both the button icon and the background image, and each carries only
/// a URL.
/// </summary>
public class BackgroundImage
{
    private string url;

    [JsonProperty("url")]
    public string Url
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => url = value;
    }
}
