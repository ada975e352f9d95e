using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Utilities;
using MobileService = LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Core
{
    /// <summary>
    /// Reads workouts and body data from the enabled wearable source and syncs them to the server
    /// through the GALDALIN services; writes the member's own activities and body data back to it.
    /// </summary>
    public class WearablesService : IWearablesService
    {
        private readonly IPFX galdalinServices;
        private readonly List<IWearableSource> sources = new List<IWearableSource>();
        private Action<WearableKey> lostPermissions;

        public WearablesService(IPFX galdalinServices)
        {
            this.galdalinServices = galdalinServices;
        }

        /// <summary>
        /// Handed on to every source, so a source that loses its access reports it too.
        /// </summary>
        public Action<WearableKey> lostPermissionsCallback
        {
            get => lostPermissions;
            set
            {
                lostPermissions = value;
                foreach (var source in sources)
                {
                    source.lostPermissionsCallback = value;
                }
            }
        }

        public void Initialize(params IWearableSource[] wearableSources)
        {
            foreach (var source in wearableSources.Where(s => s != null && !sources.Contains(s)))
            {
                source.lostPermissionsCallback = lostPermissions;
                sources.Add(source);
            }
        }

        public IEnumerable<IWearableSource> GetWearablesSources()
        {
            return sources.ToList();
        }

        /// <summary>
        /// An enabled source whose access is gone is disabled, and the loss is reported.
        /// </summary>
        public async Task VerifyPermissions()
        {
            foreach (var source in sources.Where(s => s.State == WearableSourceState.Enabled).ToList())
            {
                if (!await source.IsAccessPossible())
                {
                    await source.AdjustState(WearableSourceState.Disabled);
                    lostPermissions?.Invoke(source.NameKey);
                }
            }
        }

        /// <summary>
        /// Sources give height in inches and weight in pounds; a value of 0 is not known and not
        /// sent.
        /// </summary>
        public async Task SyncRemoteDataAsync()
        {
            foreach (var source in ActiveSources())
            {
                var (height, weight) = await source.GetBodyDataAsync();
                if (height <= 0 && weight <= 0)
                {
                    continue;
                }

                await galdalinServices.SyncExternalIntegrationProfileData(source.NameKey,
                    height > 0 ? new MobileService.Height { Value = (decimal)height, Unit = MobileService.HeightUnit.INCHES } : null,
                    weight > 0 ? new MobileService.Weight { Value = (decimal)weight, Unit = MobileService.WeightUnit.POUNDS } : null);
            }
        }

        /// <summary>
        /// Every workout the source holds since its activation date is sent; the server knows a
        /// workout again by its id.
        /// </summary>
        public async Task UpdateWorkoutsAsync()
        {
            foreach (var source in ActiveSources())
            {
                if (!(await source.GetSyncWorkoutStates()).GetAccess)
                {
                    continue;
                }

                foreach (var workout in await source.GetWorkouts() ?? new List<WearableActivity>())
                {
                    await galdalinServices.SyncExternalIntegrationActivity(source.NameKey, workout);
                }
            }
        }

        public async Task UpdateBodyDataAsync(double? height, double? weight, MemberProfile.HeightUnits heightUnit, MemberProfile.WeightUnits weightUnit)
        {
            foreach (var source in ActiveSources())
            {
                await source.SetBodyDataAsync(height, weight, heightUnit, weightUnit);
            }
        }

        public void CloseConnections()
        {
            foreach (var source in sources)
            {
                source.CloseAccess();
            }
        }

        /// <summary>
        /// Writes an activity the member logged in the app to every enabled source that takes
        /// workouts. Failures are logged and tracked, never thrown, so saving the activity is not
        /// held up.
        /// </summary>
        public static async Task ExportToExternalIntegrations(string galdalinActivityId, Sport sport, DateTime date, TimeSpan duration, int? calories)
        {
            var service = Dependencies.WearablesService;
            if (service == null)
            {
                return;
            }

            var activity = new TrackedActivity
            {
                GaldalinActivityId = galdalinActivityId,
                Sport = sport,
                Name = sport?.Name,
                Date = date,
                Duration = duration,
                CaloriesBurned = calories
            };

            foreach (var source in service.GetWearablesSources().Where(IsActive))
            {
                try
                {
                    if ((await source.GetSyncWorkoutStates()).SetAccess)
                    {
                        await source.SetWorkout(activity);
                    }
                }
                catch (Exception e)
                {
                    Logger.Current.Error(e);
                    Analytics.Current.TrackException(e);
                }
            }
        }

        private List<IWearableSource> ActiveSources()
        {
            return sources.Where(IsActive).ToList();
        }

        private static bool IsActive(IWearableSource source)
        {
            return source.State == WearableSourceState.Enabled && source.IsAvailable;
        }
    }
}
