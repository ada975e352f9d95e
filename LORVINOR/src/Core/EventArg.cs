using System;

namespace LORVINOR.Core
{
  /// <summary>
  /// An event argument containing a data object payload.
  /// </summary>
  public class EventArg<T> : EventArgs
  {
    /// <summary>
    /// Assigned once in the constructor, so the payload cannot be replaced after the event is
    /// raised.
    /// </summary>
    private readonly T _data;

    /// <summary>
    /// An event argument with T type of data.
    /// </summary>
    public EventArg(T data)
    {
      _data = data;
    }

    /// <summary>
    /// The data contained in this event argument.
    /// </summary>
    public T Data { get => _data; }
  }
}
