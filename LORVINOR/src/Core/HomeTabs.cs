/*
 * Home tabs; Home is 0, so an unset value means Home.
 */
namespace LORVINOR.Core;

public enum HomeTabs
{
    Home,
    Workouts,
    MyJourney,
    Unknown
}
