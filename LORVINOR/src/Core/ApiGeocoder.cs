/*
 * Implements geocoding, reverse geocoding and address autocomplete over the GoogleApi client. Each
 * response item is wrapped in a small adapter that exposes only the coordinates or address text
 * the app's interfaces need. GoogleApiGeocoder holds the API key and sends it with every request,
 * and the three adapter classes below are what its methods return. Forward geocoding is a two-step
 * chain: autocomplete turns free text into place predictions, then a place-details lookup turns a
 * prediction's PlaceId into coordinates. Predict and Geocode return an empty list when the device
 * has no internet access or the input is null or empty.
 */
using GoogleApi;
using GoogleApi.Entities.Maps.Geocoding;
using GoogleApi.Entities.Maps.Geocoding.Common;
using GoogleApi.Entities.Maps.Geocoding.Location.Request;
using GoogleApi.Entities.Places.AutoComplete.Request;
using GoogleApi.Entities.Places.Common;
using GoogleApi.Entities.Places.Details.Request;
using LORVINOR.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;
using GoogleApi.Entities.Common;
using Coordinate = GoogleApi.Entities.Common.Location;
using System;
using Xamarin.Essentials;

namespace LORVINOR.Core
{
    public class GoogleApiGeocoder : IGeocoder
    {
        public GoogleApiGeocoder(string apiKey)
        {
            ApiKey = apiKey;
        }

        string ApiKey { get; set; }

        /// <summary>
        /// Sends the coordinates unchanged to the location-geocode endpoint and wraps each returned
        /// result in response order. Unlike the other two methods, it does not check connectivity
        /// first.
        /// </summary>
        public async Task<IEnumerable<IGeoPlace>> ReverseGeocode(ILocation location)
        {
            var resultsList = new List<GoogleApiGeoPlace>();
            var response = await GoogleApi.GoogleMaps.LocationGeocode.QueryAsync(new LocationGeocodeRequest
            {
                Key = ApiKey,
                Location = new Coordinate(location.LatitudeDegrees, location.LongitudeDegrees),
            });

            foreach (var result in response.Results)
            {
                resultsList.Add(new GoogleApiGeoPlace(result));
            }

            return resultsList;
        }

        public async Task<IEnumerable<IPlace>> Predict(string partialAddress)
        {
            var googlePlaces = new List<GoogleApiPrediction>();
            // Both conditions must hold before any request is made, so an offline device or blank
            // input gets an empty list rather than a call.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet && !string.IsNullOrEmpty(partialAddress))
            {
                var response = await GoogleApi.GooglePlaces.AutoComplete.QueryAsync(
                new PlacesAutoCompleteRequest()
                {
                    Key = ApiKey,
                    Input = partialAddress,
                });

                foreach (var prediction in response.Predictions)
                {
                    googlePlaces.Add(new GoogleApiPrediction(prediction));
                }
            }
            return googlePlaces;
        }

        public async Task<IEnumerable<ILocation>> Geocode(string address)
        {
            var googlePlaces = new List<GoogleApiLocation>();
            if (!string.IsNullOrEmpty(address) && Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var response = await GoogleApi.GooglePlaces.AutoComplete.QueryAsync(
                new PlacesAutoCompleteRequest()
                {
                    Key = ApiKey,
                    Input = address,
                });

                // Yields at most one location, because the loop returns right after the first
                // prediction whose details lookup succeeds. If a details call throws, the
                // exception is reported and the next prediction is tried. When every call fails,
                // or there are no predictions, the list comes back empty.
                foreach (var prediction in response.Predictions)
                {
                    try
                    {
                        var placeResponse = await GoogleApi.GooglePlaces.Details.QueryAsync(
                                               new PlacesDetailsRequest()
                                               {
                                                   Key = ApiKey,
                                                   PlaceId = prediction.PlaceId
                                               });
                        googlePlaces.Add(new GoogleApiLocation(placeResponse));
                        return googlePlaces;
                    }
                    catch (Exception exc)
                    {
                        Analytics.Current.TrackException(exc);
                    }
                }
            }
            return googlePlaces;
        }
    }

    public class GoogleApiGeoPlace : IGeoPlace
    {
        public GoogleApiGeoPlace(Result placemark)
        {
            this.Placemark = placemark;
        }

        public Result Placemark { get; }
        public string FullAddress => Placemark.FormattedAddress;
        public double LatitudeDegrees => Placemark.Geometry.Location.Latitude;
        public double LongitudeDegrees => Placemark.Geometry.Location.Longitude;
    }

    public class GoogleApiLocation : ILocation
    {
        public GoogleApiLocation(GoogleApi.Entities.Places.Details.Response.PlacesDetailsResponse location)
        {
            Location = location;
        }

        public GoogleApi.Entities.Places.Details.Response.PlacesDetailsResponse Location { get; }
        /// <summary>
        /// Coordinates are read from the details result's geometry, not from the prediction, which
        /// carries none.
        /// </summary>
        public double LatitudeDegrees => Location.Result.Geometry.Location.Latitude;
        public double LongitudeDegrees => Location.Result.Geometry.Location.Longitude;
    }

    public class GoogleApiPrediction : IPlace
    {
        public GoogleApiPrediction(Prediction place)
        {
            Place = place;
        }

        internal Prediction Place { get; }

        /// <summary>
        /// The address is the prediction's description text, so this adapter offers no coordinates
        /// and Geocode needs the separate details lookup.
        /// </summary>
        public string FullAddress => Place.Description;
    }



}
