/*
 * Location source kinds; NonGps is 0 and so the default.
 */
namespace LORVINOR.Core;

public enum GeolocationProvider
{
    NonGps,
    Gps
}
