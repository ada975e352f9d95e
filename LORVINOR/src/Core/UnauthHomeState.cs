/*
 * Concrete home state that only calls the BaseHomeState constructor.
 */
namespace LORVINOR.Core
{
  public class UnauthHomeState : BaseHomeState
  {
    public UnauthHomeState() : base()
    {

    }
  }

}
