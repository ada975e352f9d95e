using System;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Utilities;

namespace LORVINOR.Core.Wearables
{
    /// <summary>
    /// What every wearable source shares: its state and the date its workouts are read from, both
    /// kept across launches under the source's own keys.
    /// </summary>
    public abstract class BaseSource
    {
        public abstract WearableKey NameKey { get; }

        protected abstract string SourceStateKey { get; }

        protected abstract string SourceSyncDateKey { get; }

        public WearableSourceState State =>
            KVPStore.GetValue<WearableSourceState?>(SourceStateKey) ?? WearableSourceState.Disabled;

        /// <summary>
        /// Workouts after this date are read. It is stored when the source is first enabled and
        /// dropped when the user turns the source off.
        /// </summary>
        public DateTime ActivationDate => KVPStore.GetValue<DateTime?>(SourceSyncDateKey) ?? DateTime.Now;

        public Task AdjustState(WearableSourceState state)
        {
            if (state == WearableSourceState.Enabled && KVPStore.GetValue<DateTime?>(SourceSyncDateKey) == null)
            {
                KVPStore.SetValueAsync(SourceSyncDateKey, DateTime.Now);
            }
            else if (state == WearableSourceState.DisabledByUser)
            {
                KVPStore.RemoveValueAsync(SourceSyncDateKey);
            }

            return KVPStore.SetValueAsync(SourceStateKey, state);
        }
    }
}
