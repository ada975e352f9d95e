/*
 * Declares one wearable source: its availability and state, permission requests, and reading and
 * writing of workouts and height and weight. A settable callback taking the source's WearableKey
 * is of the same type as the one IWearablesService exposes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LORVINOR.Models;

namespace LORVINOR.Core
{
    /// <summary>
    /// A wearable (Fitbit, Apple Health) that workouts and body data are read from and written to.
    /// </summary>
    public interface IWearableSource
    {
        WearableKey NameKey { get; }
        string ImagePath { get; }
        bool IsAvailable { get; }
        WearableSourceState State { get; }
        Action<WearableKey> lostPermissionsCallback { get; set; }

        Task<bool> IsAccessPossible();
        Task<bool> RequestPermissions();
        Task AdjustState(WearableSourceState state);
        /// <summary>
        /// Reports the two workout sync states as a pair named GetAccess and SetAccess.
        /// </summary>
        Task<(bool GetAccess, bool SetAccess)> GetSyncWorkoutStates();
        Task<List<WearableActivity>> GetWorkouts();
        Task SetWorkout(TrackedActivity activity);
        Task<(double Height, double Weight)> GetBodyDataAsync();
        Task SetBodyDataAsync(double? height, double? weight, MemberProfile.HeightUnits heightUnit, MemberProfile.WeightUnits weightUnit);
        void CloseAccess();
    }
}
