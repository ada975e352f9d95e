/*
 * Throw helpers that guard on build type and connectivity, resolving their services from the
 * Xamarin.Forms DependencyService on each call.
 */
using System;
using LORVINOR.Core.Interfaces;
using LORVINOR.Core.Resources;
using LORVINOR.Core.Services;

namespace LORVINOR.Core.Utilities
{
	public static class ThrowHelper
	{
        /// <summary>
        /// Only non-release apps throw: the message is first tracked as a NonProdExceptionThrow
        /// analytics event and then raised as an Exception, while in release the call does nothing.
        /// </summary>
        public static void ThrowExceptionIfNonProd(string errorMessage, AnalyticsProperties analyticsProperties = null)
        {
            var dependencyService = Xamarin.Forms.DependencyService.Resolve<IRemoteConfiguration>();
            var isRelease = dependencyService.IsReleaseApp;

            if (!isRelease)
            {
                analyticsProperties ??= new AnalyticsProperties();
				AnalyticsClientService.Instance.Track(errorMessage, "NonProdExceptionThrow");
                throw new Exception(errorMessage);
            }
        }

		public static void ThrowExceptionIfNoInternet()
		{
			var NetworkService = Xamarin.Forms.DependencyService.Resolve<INetworkService>();
			// An unregistered service resolves to null and gets its own message, separate from the
			// no-connection case.
			if (NetworkService == null)
			{
				throw new Exception("ThrowHelper: NetworkService is null, make sure is initialised and registered in the DependencyService");
			}

			if (!NetworkService.IsConnected)
			{
				throw new Exception(AppTexts.Alert_No_Internet);
			}
		}
	}
}
