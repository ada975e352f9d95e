/*
 * App state that, when built with DEVICE_SECURITY_CHECK_REQUIRED, runs a device security check
 * once configuration is fetched. A failed check or any exception sends an error report and then
 * triggers a transition based on that exception.
 */
using System;
using System.Threading.Tasks;
using LORVINOR.Models.Exceptions;

namespace LORVINOR.Core
{
  public class SecurityCheckState : AppState
  {
    private readonly IntentTypes[] _supportedIntentTypes;
    private readonly SecurityCheckStatus _status;
    const bool shouldValidateDevice = true;

    public SecurityCheckState(SecurityCheckStatus status)
    {

      _status = status;
    }

    /// <summary>
    /// This handler is async void, so every exception is caught here and routed to CloseApp instead
    /// of escaping the handler.
    /// </summary>
    private async void OnConfigurationFetched(object sender, EventArgs e)
    {
      try
      {

        if (_status == SecurityCheckStatus.DEVICE_SECURITY_CHECK_REQUIRED && await Services.Security.SecurityCheck(shouldValidateDevice).ConfigureAwait(false) == false)
        {
          throw new SecurityCheckFailedException();
        }
      }
      catch (Exception ex)
      {
        CloseApp(ex);
      }
    }

    private void CloseApp(Exception ex)
    {
      if (ex is null)
        ex = new SecurityCheckFailedException();


      Task.Run(async () =>
      {
        await Services.Request.SendExceptionReport(ex).ConfigureAwait(false);
      }).GetAwaiter().GetResult();

      TriggerTransitionBasedOnException(this, ex);
    }
  }
}
