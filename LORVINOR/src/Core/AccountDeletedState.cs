
/*
 * An AppState subtype adding no members; its constructor takes no arguments.
 */
namespace LORVINOR.Core
{
  public class AccountDeletedState : AppState
  {
    public AccountDeletedState()
    {
    }
  }
}
