/*
 * Holds an error message, an auto-logout flag and an email, each set through a write-only
 * property.
 */
namespace LORVINOR.Core
{
  public class LoggedOutStateData
  {
    private string error;
    private bool autoLogout;
    private string email;

    public string Error
    {
      set => error = value;
    }
    public bool AutoLoggedOut
    {
      set => autoLogout = value;
    }
    public string Email
    {
      set => email = value;
    }
  }
}
