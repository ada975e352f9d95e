using LORVINOR.Core.ServiceInterfaces;
using LORVINOR.Models;
using LORVINOR.Core.Services.Notification;
using System.Threading.Channels;
using PFSharedMobile.Models.DataObjects;
using LORVINOR.Core.Services;

namespace LORVINOR.Core
{
  /// <summary>
  /// Common base for the home states, such as the signed-out home.
  /// </summary>
  public abstract class BaseHomeState : AppState
  {

    protected BaseHomeState()
    {

    }


  }
}
