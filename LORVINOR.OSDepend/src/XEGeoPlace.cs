/*
 * Wraps a Xamarin.Essentials placemark as an IGeoPlace, reading each value from it on every
 * access.
 */
using LORVINOR.DTO;
using Xamarin.Essentials;

namespace LORVINOR.OSDepend
{
    public class XEGeoPlace : IGeoPlace
    {
        public XEGeoPlace(Placemark placemark)
        {
            Placemark = placemark;
        }

        /// <summary>
        /// Joins street, locality and admin area with commas. A null part leaves an empty slot, as
        /// in ", Town, Region".
        /// </summary>
        public string FullAddress => $"{Placemark.Thoroughfare}, {Placemark.Locality}, {Placemark.AdminArea}";

        public double LatitudeDegrees => Placemark.Location.Latitude;

        public double LongitudeDegrees => Placemark.Location.Longitude;

        public Placemark Placemark { get; }
    }
}
