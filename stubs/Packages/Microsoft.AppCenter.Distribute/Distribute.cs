// Stand-in for the Microsoft.AppCenter.Distribute package: the in-app update service, named by the app's
// imports only. There is no store here to update from, so it is never asked for an update.
namespace Microsoft.AppCenter.Distribute
{
    public static class Distribute
    {
    }
}
