namespace LORVINOR.Core.Wearables.Interfaces
{
    /// <summary>
    /// The Fitbit source, registered on its own so the platform initializer can hand it to the
    /// wearables service.
    /// </summary>
    public interface IFitbitSource : IWearableSource
    {
    }
}
