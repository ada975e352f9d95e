/*
 * A service set that returns MobileServiceMock instances with zero delay for both authenticated
 * and unauthenticated calls. The constructor keeps the options, and InitializeServices reads them
 * to choose a real or mock profile caching service. The overload taking arguments then lets a test
 * swap in its own profile caching or mobile service. Because that overload only replaces what it
 * is given, it has to run after InitializeServices, or its choices would be overwritten.
 */
using LORVINOR.APIProxy.Mock;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    public class MockServices : BaseGALDALINServices
    {
        private const int MockDelay = 0;

        public MockServices(InitializationOptions options)
        {
            Options = options;
        }

        public InitializationOptions Options { get; private set; }

        /// <summary>
        /// Mock setup never creates CdeHostedMobileService and never registers an HttpClient or
        /// IHeaderManageable, unlike GALDALINServices.
        /// </summary>
        public override void InitializeServices()
        {
            Logger.Current.Debug($"Initializing MockServices with mock delay [{MockDelay}ms]");

            AuthenticatedMobileService = new MobileServiceMock(MockDelay);

            UnauthenticatedMobileService = new MobileServiceMock(MockDelay);

            // Options must be non-null here; with NonMockMemberProfileService set, the real
            // caching service is used while mobile calls stay mocked.
            if (Options.NonMockMemberProfileService)
            {
                ProfileCachingService = new MemberProfileCachingService();
            }
            else
            {
                ProfileCachingService = new MemberProfileCachingServiceMock(Options.ShowProfileCreation);
            }

            Dependencies.Register<IUserManager, UserManager>(new UserManager());
        }

        // this is used to override the default mock implementations for integrating tests
        public void InitializeServices(IProfileCachingService profileCachingService = null, IMobileService mobileService = null)
        {
            // One mobileService fills both the authenticated and the unauthenticated slot; a null
            // argument leaves the existing service untouched.
            if (mobileService != null)
            {
                AuthenticatedMobileService = mobileService;
            }

            if (mobileService != null)
            {
                UnauthenticatedMobileService = mobileService;
            }

            if (profileCachingService != null)
            {
                ProfileCachingService = profileCachingService;
            }
        }
    }
}
