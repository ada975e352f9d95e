// Stand-in for the GoogleApi package: the Maps geocoding and Places (autocomplete, details) web services the
// app calls, as JSON over HTTP (Newtonsoft.Json) against a base address the host can set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using GoogleApi.Entities;
using GoogleApi.Entities.Maps.Common.Enums;
using GoogleApi.Entities.Maps.Geocoding;
using GoogleApi.Entities.Maps.Geocoding.Location.Request;
using GoogleApi.Entities.Places.AutoComplete.Request;
using GoogleApi.Entities.Places.AutoComplete.Response;
using GoogleApi.Entities.Places.Details.Request;
using GoogleApi.Entities.Places.Details.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GoogleApi
{
    public class GoogleApiException : Exception
    {
        public GoogleApiException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }

    public static class HttpEngine
    {
        /// <summary>Base address of the web services (the part before "geocode/json", "place/autocomplete/json"...).</summary>
        public static Uri BaseAddress { get; set; } = new Uri("https://maps.googleapis.com/maps/api/");

        internal static readonly HttpClient HttpClient = new HttpClient();
    }

    /// <summary>Sends one kind of request and reads its response; a status other than OK or ZERO_RESULTS is an error.</summary>
    public sealed class HttpEngine<TRequest, TResponse>
        where TRequest : BaseRequest
        where TResponse : BaseResponse
    {
        public async Task<TResponse> QueryAsync(TRequest request, CancellationToken cancellationToken = default)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            // Parameters with a null or empty value are left out of the query, so a request with
            // no Key, Location, Input or PlaceId is still sent; GoogleApi's own requests instead
            // reject a missing key or required field with an exception before sending.
            var query = string.Join("&", request.GetQueryStringParameters()
                                                 .Where(p => !string.IsNullOrEmpty(p.Value))
                                                 .Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value)));
            var uri = new Uri(HttpEngine.BaseAddress, request.Path + "?" + query);
            string json;
            try
            {
                json = await HttpEngine.HttpClient.GetStringAsync(uri, cancellationToken);
            }
            catch (HttpRequestException e)
            {
                throw new GoogleApiException($"Request to {request.Path} failed.", e);
            }

            var response = JsonConvert.DeserializeObject<TResponse>(json);
            if (response.Status != Status.Ok && response.Status != Status.ZeroResults)
                throw new GoogleApiException($"{request.Path} answered {response.Status}: {response.ErrorMessage}");
            return response;
        }
    }

    public static class GoogleMaps
    {
        public static HttpEngine<LocationGeocodeRequest, GeocodeResponse> LocationGeocode { get; } = new HttpEngine<LocationGeocodeRequest, GeocodeResponse>();
    }

    public static class GooglePlaces
    {
        public static HttpEngine<PlacesAutoCompleteRequest, PlacesAutoCompleteResponse> AutoComplete { get; } = new HttpEngine<PlacesAutoCompleteRequest, PlacesAutoCompleteResponse>();

        public static HttpEngine<PlacesDetailsRequest, PlacesDetailsResponse> Details { get; } = new HttpEngine<PlacesDetailsRequest, PlacesDetailsResponse>();
    }
}

namespace GoogleApi.Entities
{
    public abstract class BaseRequest
    {
        public string Key { get; set; }

        /// <summary>The service's path below the base address.</summary>
        protected internal abstract string Path { get; }

        protected internal virtual IEnumerable<KeyValuePair<string, string>> GetQueryStringParameters()
        {
            yield return new KeyValuePair<string, string>("key", Key);
        }
    }

    public abstract class BaseResponse
    {
        [JsonProperty("status")]
        public Status Status { get; set; }

        [JsonProperty("error_message")]
        public string ErrorMessage { get; set; }
    }
}

namespace GoogleApi.Entities.Common
{
    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        [JsonProperty("lat")]
        public double Latitude { get; set; }

        [JsonProperty("lng")]
        public double Longitude { get; set; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1}", Latitude, Longitude);
        }
    }
}

namespace GoogleApi.Entities.Maps.Common
{
    public class Geometry
    {
        [JsonProperty("location")]
        public GoogleApi.Entities.Common.Location Location { get; set; }
    }
}

namespace GoogleApi.Entities.Maps.Common.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum Status
    {
        [EnumMember(Value = "OK")]
        Ok,
        [EnumMember(Value = "ZERO_RESULTS")]
        ZeroResults,
        [EnumMember(Value = "NOT_FOUND")]
        NotFound,
        [EnumMember(Value = "OVER_QUERY_LIMIT")]
        OverQueryLimit,
        [EnumMember(Value = "REQUEST_DENIED")]
        RequestDenied,
        [EnumMember(Value = "INVALID_REQUEST")]
        InvalidRequest,
        [EnumMember(Value = "UNKNOWN_ERROR")]
        UnknownError
    }
}

namespace GoogleApi.Entities.Maps.Directions.Response
{
    /// <summary>Named by the app's imports; it asks for no directions.</summary>
    public class DirectionsResponse : BaseResponse
    {
    }
}

namespace GoogleApi.Entities.Maps.Geocoding
{
    public class GeocodeResponse : BaseResponse
    {
        [JsonProperty("results")]
        public List<GoogleApi.Entities.Maps.Geocoding.Common.Result> Results { get; set; } = new List<GoogleApi.Entities.Maps.Geocoding.Common.Result>();
    }
}

namespace GoogleApi.Entities.Maps.Geocoding.Common
{
    public class Result
    {
        [JsonProperty("formatted_address")]
        public string FormattedAddress { get; set; }

        [JsonProperty("geometry")]
        public GoogleApi.Entities.Maps.Common.Geometry Geometry { get; set; }
    }
}

namespace GoogleApi.Entities.Maps.Geocoding.Location.Request
{
    public class LocationGeocodeRequest : BaseRequest
    {
        public GoogleApi.Entities.Common.Location Location { get; set; }

        protected internal override string Path => "geocode/json";

        protected internal override IEnumerable<KeyValuePair<string, string>> GetQueryStringParameters()
        {
            return base.GetQueryStringParameters().Append(new KeyValuePair<string, string>("latlng", Location?.ToString()));
        }
    }
}

namespace GoogleApi.Entities.Maps.Geocoding.Address.Request
{
    /// <summary>Named by the app's imports; it asks for no address geocoding.</summary>
    public class AddressGeocodeRequest
    {
    }
}

namespace GoogleApi.Entities.Places.Common
{
    public class Prediction
    {
        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("place_id")]
        public string PlaceId { get; set; }
    }
}

namespace GoogleApi.Entities.Places.AutoComplete.Request
{
    public class PlacesAutoCompleteRequest : BaseRequest
    {
        public string Input { get; set; }

        protected internal override string Path => "place/autocomplete/json";

        protected internal override IEnumerable<KeyValuePair<string, string>> GetQueryStringParameters()
        {
            return base.GetQueryStringParameters().Append(new KeyValuePair<string, string>("input", Input));
        }
    }
}

namespace GoogleApi.Entities.Places.AutoComplete.Response
{
    public class PlacesAutoCompleteResponse : BaseResponse
    {
        [JsonProperty("predictions")]
        public List<GoogleApi.Entities.Places.Common.Prediction> Predictions { get; set; } = new List<GoogleApi.Entities.Places.Common.Prediction>();
    }
}

namespace GoogleApi.Entities.Places.Details.Request
{
    public class PlacesDetailsRequest : BaseRequest
    {
        public string PlaceId { get; set; }

        protected internal override string Path => "place/details/json";

        protected internal override IEnumerable<KeyValuePair<string, string>> GetQueryStringParameters()
        {
            return base.GetQueryStringParameters().Append(new KeyValuePair<string, string>("place_id", PlaceId));
        }
    }
}

namespace GoogleApi.Entities.Places.Details.Response
{
    public class DetailsResult
    {
        [JsonProperty("geometry")]
        public GoogleApi.Entities.Maps.Common.Geometry Geometry { get; set; }
    }

    public class PlacesDetailsResponse : BaseResponse
    {
        [JsonProperty("result")]
        public DetailsResult Result { get; set; }
    }
}
