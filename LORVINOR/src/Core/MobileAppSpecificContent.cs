/*
 * Shapes of the CMS content JSON for one app and the flattened results built from it.
 * Newtonsoft.Json fills MobileAppSpecificContentCollectionItem through the public setters, using
 * the JsonProperty names. It nests collections of static strings, images and links, and each
 * static string nests a further collection of key/value labels. CMSResources and CMSResourcesLists
 * hold the key/value results, and their private or internal getters limit who can read them back.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace LORVINOR.Core
{
    /// <summary>
    /// Provides the strings, images and links of an app from the CMS.
    /// </summary>
    public class MobileAppSpecificContentCollectionItem
    {
        /// <summary>
        /// The private getter means nothing outside this class can read the name after
        /// deserialization.
        /// </summary>
        [JsonProperty("internalName")]
        public string InternalName
        {
            set;
            private get;
        }

        /// <summary>
        /// Read by ToCMSResourceLists, which keeps only entries whose translation collection has
        /// items.
        /// </summary>
        [JsonProperty("staticStringsCollection")]
        public StaticStringsCollection StaticStringsCollection
        {
            set;
            internal get;
        }
        [JsonProperty("mobileImagesCollection")]
        public ImagesCollection MobileImagesCollection
        {
            set;
            internal get;
        }
        [JsonProperty("linksCollection")]
        public LinksCollection LinksCollection
        {
            set;
            internal get;
        }      

    }

    /// <summary>
    /// Images within CMS
    /// </summary>
    public class ImagesCollection
    {
        /// <summary>
        /// Total, Skip and Limit take the paging fields of the JSON but are readable only inside
        /// this class; Items holds the entries themselves.
        /// </summary>
        [JsonProperty("total")]
        public int Total
        {
            set;
            private get;
        }
        [JsonProperty("skip")]
        public int Skip
        {
            set;
            private get;
        }
        [JsonProperty("limit")]
        public int Limit
        {
            set;
            private get;
        }
        [JsonProperty("items")]
        public List<MobileImagesCollectionItem> Items
        {
            set;
            internal get;
        }
    }


    public class MobileImagesCollectionItem
    {
        [JsonProperty("title")]
        public string Title
        {
            set;
            internal get;
        }

        /// <summary>
        /// Becomes the value of an image pair, with Title as its key.
        /// </summary>
        [JsonProperty("url")]
        public string Url
        {
            set;
            internal get;
        }
    }
    /// <summary>
    /// Strings within CMS
    /// </summary>
    public class SCollection
    {
        /// <summary>
        /// Holds the translated labels of one static string, nested under
        /// StaticStringsCollectionItem.
        /// </summary>
        [JsonProperty("total")]
        public int Total
        {
            set;
            private get;
        }
        [JsonProperty("skip")]
        public int Skip
        {
            set;
            private get;
        }
        [JsonProperty("limit")]
        public int Limit
        {
            set;
            private get;
        }
        [JsonProperty("items")]
        public List<LabelsCollectionItem> Items
        {
            set;
            internal get;
        }
    }
    public class LabelsCollectionItem
    {
        /// <summary>
        /// The error check in ToCMSResourceLists expects keys in "country-language" form, such as
        /// "USA-en-US".
        /// </summary>
        [JsonProperty("key")]
        public string Key
        {
            set;
            internal get;
        }

        [JsonProperty("value")]
        public string Value
        {
            set;
            internal get;
        }
    }
    /// <summary>
    /// Links within CMS
    /// </summary>
    public class LinksCollection
    {
        [JsonProperty("total")]
        public int Total
        {
            set;
            private get;
        }
        [JsonProperty("skip")]
        public int Skip
        {
            set;
            private get;
        }
        [JsonProperty("limit")]
        public int Limit
        {
            set;
            private get;
        }
        [JsonProperty("items")]
        public List<LinksCollectionItem> Items
        {
            set;
            internal get;
        }
    }
    public class LinksCollectionItem
    {
        /// <summary>
        /// The JSON field "internalName" fills Key, so a link's key is its internal name.
        /// </summary>
        [JsonProperty("internalName")]
        public string Key
        {
            set;
            internal get;
        }

        [JsonProperty("url")]
        public string Url
        {
            set;
            internal get;
        }
    }
    public class StaticStringsCollection
    {
        [JsonProperty("total")]
        public int Total
        {
            set;
            private get;
        }
        [JsonProperty("skip")]
        public int Skip
        {
            set;
            private get;
        }
        [JsonProperty("limit")]
        public int Limit
        {
            set;
            private get;
        }
        [JsonProperty("items")]
        public List<StaticStringsCollectionItem> Items
        {
            set;
            internal get;
        }
    }
    public class StaticStringsCollectionItem
    {
        /// <summary>
        /// Readable only inside this class; the flattened output drops the name and keeps only the
        /// nested labels.
        /// </summary>
        [JsonProperty("name")]
        public string Name
        {
            set;
            private get;
        }



        [JsonProperty("stringTranslationsCollection")]
        public SCollection StringTranslationsCollection
        {
            set;
            internal get;
        }
    }


    /// <summary>
    /// Dictionary form of the resources, with no error list; each key can hold only one value here.
    /// </summary>
    public class CMSResources
    {
        public Dictionary<string, string> Strings
        {
            set;
            private get;
        }

        public Dictionary<string, string> Images
        {
            set;
            private get;
        }

        public Dictionary<string, string> Links
        {
            set;
            private get;
        }
    }

    /// <summary>
    /// CMS Resources as Lists and with errors which were occured
    /// </summary>
    public class CMSResourcesLists
    {
        /// <summary>
        /// Lists keep every pair in order, duplicates and empty keys included, as
        /// ToCMSResourceLists produces them.
        /// </summary>
        public List<KeyValuePair<string, string>> Strings
        {
            set;
            private get;
        }

        public List<KeyValuePair<string, string>> Images
        {
            set;
            private get;
        }

        public List<KeyValuePair<string, string>> Links
        {
            set;
            private get;
        }

        /// <summary>
        /// Missing "country-language" codes, or prefixed codes such as "strings_USA-en-US" when a
        /// whole kind is absent.
        /// </summary>
        public List<string> Errors
        {
            set;
            private get;
        }
    }
}
