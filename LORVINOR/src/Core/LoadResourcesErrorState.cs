/*
 * AppState recording whether a connection error caused it; the flag defaults to false and cannot
 * change after construction.
 */
using Microsoft.Extensions.DependencyInjection;

namespace LORVINOR.Core
{
  public class LoadResourcesErrorState : AppState
  {
    private readonly bool _isConnectionError;

    public bool IsConnectionError
    {
      get => _isConnectionError;
    }


    public LoadResourcesErrorState(bool isConnectionError = false)
    {

      _isConnectionError = isConnectionError;
    }


  }
}
