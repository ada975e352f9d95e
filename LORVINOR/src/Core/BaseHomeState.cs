/*
 * Abstract AppState base for home states; its protected constructor does nothing.
 */
using LORVINOR.Models;
using System.Threading.Channels;

namespace LORVINOR.Core
{
  public abstract class BaseHomeState : AppState
  {

    protected BaseHomeState()
    {

    }


  }
}
