/*
 * Plain data types for the CMS GraphQL exchange. GraphQLModel carries the query variables, and the
 * other classes mirror the JSON response so Newtonsoft.Json can fill them through their
 * JsonProperty names. A response deserialises into AppStringsModel, whose data holds the paged
 * content collection and whose errors list carries the server's messages.
 */
#region

using System.Collections.Generic;
using System.Linq.Expressions;
using Newtonsoft.Json;
using LORVINOR.Models;
using LORVINOR.Core.CtaModel;

#endregion

namespace LORVINOR.Core
{
    /// <summary>
    /// Property names mirror the variables declared by the LoadingContent queries, such as
    /// $appContentLimit and $locale. Setters are public and getters private, so callers fill it
    /// with an object initializer and cannot read values back. Unset integers stay 0, as in the CTA
    /// request, which sets only Locale and PreviewModeEnabled.
    /// </summary>
    public class GraphQLModel
    {
        public int AppContentLimit { set; private get; }
        public int AppContentSkip { set; private get; }
        public string Locale { set; private get; }
        public bool PreviewModeEnabled { set; private get; }
        public int StringsListLimit { set; private get; }
        public int StringsListSkip { set; private get; }
        public int StringsLimit { set; private get; }
        public int StringsSkip { set; private get; }
        public int ImagesLimit { set; private get; }
        public int ImagesSkip { set; private get; }
        public int LinksLimit { set; private get; }
        public int LinksSkip { set; private get; }
    }

    public class AppStringsModel
    {
        private AppStrings _appStrings;
        private List<GraphQLErrors> _errors;

        [JsonProperty("data")]
        public AppStrings AppStrings { get => _appStrings; set => _appStrings = value; }
        /// <summary>
        /// Null when the response carries no errors array, which is why callers test Errors?.Count.
        /// </summary>
        [JsonProperty("errors")]
        public List<GraphQLErrors> Errors { get => _errors; set => _errors = value; }
    }
    public class GraphQLErrors
    {
        private string _errorMessage;

        [JsonProperty("message")]
        public string ErrorMessage { get => _errorMessage; set => _errorMessage = value; }
    }

    public class AppStrings
    {
        private MobileAppSpecificContentCollection _mobileAppSpecificContentCollection;

        [JsonProperty("mobileAppSpecificContentCollection")]
        public MobileAppSpecificContentCollection MobileAppSpecificContentCollection
        {
            get => _mobileAppSpecificContentCollection;
            set => _mobileAppSpecificContentCollection = value;
        }
    }

    /// <summary>
    /// One page of a collection: Items holds the entries, while Total, Skip and Limit are the
    /// paging fields the query asks for, so Skip plus the Items count below Total means later
    /// entries exist.
    /// </summary>
    public class MobileAppSpecificContentCollection
    {
        private int _total;
        private int _skip;
        private int _limit;
        private List<MobileAppSpecificContentCollectionItem> _items;

        [JsonProperty("total")]
        public int Total { get => _total; set => _total = value; }

        [JsonProperty("skip")]
        public int Skip { get => _skip; set => _skip = value; }

        [JsonProperty("limit")]
        public int Limit { get => _limit; set => _limit = value; }

        [JsonProperty("items")]
        public List<MobileAppSpecificContentCollectionItem> Items { get => _items; set => _items = value; }
    }
}
