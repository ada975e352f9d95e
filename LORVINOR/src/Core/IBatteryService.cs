/*
 * Reports energy saver state, raises an event on change, and is disposable.
 */
using System;

namespace LORVINOR.Core;

public interface IBatteryService : IDisposable
{
    bool EnergySaverEnabled { get; }
    event Action EnergySaverStatusChanged;
}
