/*
 * AppState with a parameterless constructor and a field of supported intent types.
 */
using LORVINOR.Core.Interfaces.Cache;

namespace LORVINOR.Core
{
  public class LoadResourcesState : AppState
  {
    private readonly IntentTypes[] _supportedIntentTypes;


    #region constructor


    public LoadResourcesState()
    {
    }


    #endregion
  }
}
