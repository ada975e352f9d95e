using LORVINOR.Core;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// The one door through which links and in-app intents reach the app's navigation.
    /// </summary>
    public static class DeepLinkUtilities
    {
        /// <summary>
        /// An intent a page builds (it has no link) goes straight to the app's flow controller. A
        /// link goes to the state machine, which keeps it until a state can take it.
        /// </summary>
        public static void HandleDeepLink(LinkIntent intent)
        {
            if (intent == null)
            {
                return;
            }

            if (intent.Link == null && Application.Current is IFlowController flowController)
            {
                if (!flowController.BlockLink())
                {
                    flowController.HandleLink(intent);
                }

                return;
            }

            Dependencies.StateMachine?.SetLink(intent);
        }
    }
}
