using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LORVINOR.Models;

namespace LORVINOR.Core
{
    /// <summary>
    /// Keeps the wearable sources and the server in step: workouts and body data.
    /// </summary>
    public interface IWearablesService
    {
        Action<WearableKey> lostPermissionsCallback { get; set; }

        void Initialize(params IWearableSource[] sources);
        IEnumerable<IWearableSource> GetWearablesSources();
        Task VerifyPermissions();
        Task SyncRemoteDataAsync();
        Task UpdateWorkoutsAsync();
        Task UpdateBodyDataAsync(double? height, double? weight, MemberProfile.HeightUnits heightUnit, MemberProfile.WeightUnits weightUnit);
        void CloseConnections();
    }
}
