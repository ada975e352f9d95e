/*
 * Raises events when the app goes to the background and resumes.
 */
using System;

namespace LORVINOR.Core
{
    public interface IAppStateNotifier
    {
        event EventHandler AppBackgrounded;
        event EventHandler AppResumed;
    }
}
