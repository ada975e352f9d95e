using System.Collections.Generic;
using LORVINOR.Core;
using LORVINOR.OSDepend.Salesforce;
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
        /// link goes to the state machine, which keeps it until a state can take it; the Fitbit
        /// sign-in's redirect goes to FitbitSource, the universal sign-in's to the waiting sign-in,
        /// and its failed sign-in of a member still to migrate starts the migration.
        /// </summary>
        public static void HandleDeepLink(LinkIntent intent)
        {
            if (intent == null)
            {
                return;
            }

            if (intent.IntentType == LinkIntent.IntentTypes.Auth0Login)
            {
                AuthenticationManager.ProcessOAuthCallbackUrl(intent.Link);
                return;
            }

            // As MigrateIntentService: the migration started, the sign-in page tells the member to check their email.
            if (intent.IntentType == LinkIntent.IntentTypes.NetpulseMigration)
            {
                AuthenticationManager.ProcessFailedLoginForMigration(intent.Link).ContinueWith(started =>
                {
                    if (started.Result)
                    {
                        Device.BeginInvokeOnMainThread(() => App.Current?.NotifyUserMigrationInitiated());
                    }
                });
                return;
            }

            // The Fitbit sign-in sends the browser back to the app with the code FitbitSource exchanges for its token.
            if (intent.IntentType == LinkIntent.IntentTypes.FitbitAuth && Dependencies.FitbitSource is Core.Wearables.FitbitSource fitbitSource)
            {
                fitbitSource.SetTokenFromUri(intent.Parameters);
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

        /// <summary>
        /// An opened marketing push: its link (open-direct, then cloud page, then in-app URL) is
        /// handled as a deep link; a push without one leaves the app where it is.
        /// </summary>
        public static void ProcessSalesforcePushNotificationNavigation(IDictionary<string, object> userInfo)
        {
            var url = SalesforceServiceBase.ExctractUrlFromPushNotification(userInfo);
            if (!string.IsNullOrEmpty(url))
            {
                HandleDeepLink(new LinkIntent(url));
            }
        }
    }
}
