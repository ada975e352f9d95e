using System.Threading.Tasks;

namespace LORVINOR.Core
{
    /// <summary>
    /// Platform part that hands the wearable sources the platform has to the wearables service.
    /// </summary>
    public interface IWearableInitializer
    {
        Task Initialize(IWearablesService wearablesService);
    }
}
