/*
 * Builds the live service clients and the response wrapper that service calls return.
 * GALDALINServices creates MobileService instances over GALDALINHttpClient. The unauthenticated
 * service can optionally carry a client-credential bearer token. When a refresh-token handler
 * exists, the authenticated and CDE-hosted services are built on one shared client, which is also
 * registered as HttpClient and IHeaderManageable. GALDALINServicesResponse holds an error,
 * message, raw content and status; its generic form adds the result, its source and an alert.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using LORVINOR.APIProxy.Mock;
using LORVINOR.APIProxy.GALDALIN;
using LORVINOR.Models;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    public class GALDALINServices : BaseGALDALINServices
    {
        /// <summary>
        /// Serializes InitializeServices so two threads cannot rebuild services and re-register
        /// dependencies at the same time.
        /// </summary>
        private readonly object servicesLock = new object();

        protected override async Task InitializeUnauthenticatedService(bool overwriteExisting = false, bool withAuth = true)
        {
            // Builds only when asked to overwrite or when no unauthenticated service exists yet;
            // otherwise the existing one is kept and withAuth has no effect.
            if (overwriteExisting || UnauthenticatedMobileService == null)
            {
                var galdalinHttpClient = new GALDALINHttpClient();
                if (withAuth)
                {
                    // The token is awaited before assignment, so UnauthenticatedMobileService is
                    // only set once its client already carries the Authorization header.
                    var clientCredentialAccessToken = await Dependencies.Authentication.RetrieveClientCredentialAccessToken();

                    galdalinHttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", clientCredentialAccessToken);
                }

                UnauthenticatedMobileService = new MobileService(galdalinHttpClient)
                {
                    BaseUrl = BaseUrlHost
                };
            }
        }

        public override void InitializeServices()
        {
            lock (servicesLock)
            {
                var delegatingHandler = AuthenticationManager.RefreshTokenDelegatingHandler;

                // Without the refresh handler only the unauthenticated service is rebuilt, with no
                // token, and authenticated services and registrations are left as they were.
                if (delegatingHandler == null)
                {
                    // this is a copy of the live member token
                    // refresh token delegating handler has the correct
                    // live member token and failure handlers
                    var galdalinHttpClient = new GALDALINHttpClient();

                    UnauthenticatedMobileService = new MobileService(galdalinHttpClient)
                    {
                        BaseUrl = BaseUrlHost
                    };
                }
                else
                {
                    Logger.Current.Debug("Initializing GALDALINServices");

                    // tear down service -- will auto generate token
                    Dependencies.TearDownAndUnregisterImplementation<HttpClient>();

                    // creates a copy of the live member token
                    var galdalinHttpClient = new GALDALINHttpClient(delegatingHandler);

                    // making sure the injected HttpClient has the correct handlers
                    TinyIoC.TinyIoCContainer.Current.Register<HttpClient>(galdalinHttpClient);

                    // clears subscriptions -- if this is not called, multiple instances will stack in the dictionary
                    ClearEventSubscriptions();

                    // Authenticated and CDE-hosted services share one client, so they share its
                    // handler and any header later changed through IHeaderManageable.
                    AuthenticatedMobileService = new MobileService(galdalinHttpClient)
                    {
                        BaseUrl = BaseUrlHost
                    };

                    CdeHostedMobileService = new MobileService(galdalinHttpClient)
                    {
                        BaseUrl = CdeHostUrl
                    };

                    Dependencies.Register<IHeaderManageable, GALDALINHttpClient>(galdalinHttpClient);

                    ProfileCachingService = new MemberProfileCachingService();

                    Dependencies.Register<IUserManager, UserManager>(new UserManager());

                    // Tearing down before registering makes each initialization replace the
                    // previous failed-request manager rather than keep it.
                    Dependencies.TearDownAndUnregisterImplementation<GALDALINFailedRequestManager>();
                    Dependencies.Register<GALDALINFailedRequestManager, GALDALINFailedRequestManager>(new GALDALINFailedRequestManager());
                }
            }
        }
    }

    public class GALDALINServicesResponse
    {
        /// <summary>
        /// ConvertSourceEnum yields only Cache, Service or Unknown, never NoNetwork.
        /// </summary>
        public enum Source
        {
            Cache,
            Service,
            Unknown,
            NoNetwork
        }

        /// <summary>
        /// Every status read from the cache maps to Cache, Fetched to Service, and any other status to
        /// Unknown.
        /// </summary>
        public static GALDALINServicesResponse.Source ConvertSourceEnum(CachingResponse.Status status)
        {
            switch (status)
            {
                case CachingResponse.Status.RetrievedFromCache:
                case CachingResponse.Status.RetrievedFromExpiredCache:
                case CachingResponse.Status.RetrievedFromCacheAndInitiatedFetch:
                    return Source.Cache;
                case CachingResponse.Status.Fetched:
                    return Source.Service;
                default:
                    return Source.Unknown;
            }
        }

        public Exception Error { get; private set; }

        private bool isError;
        /// <summary>
        /// True if either the flag was set or an exception is present; setting it to false does not
        /// hide an existing Error.
        /// </summary>
        public bool IsError { get => isError || Error != null; set => isError = value; }

        private string errorMessage;
        /// <summary>
        /// An explicit message wins; otherwise the exception's message is used, or null when there
        /// is no exception either.
        /// </summary>
        public string ErrorMessage { get => errorMessage ?? Error?.Message; set => errorMessage = value; }

        public string ResponseContent { get; set; }

        public HttpStatusCode? ResponseStatusCode { get; set; }

        public GALDALINServicesResponse()
        {
        }

        public GALDALINServicesResponse(Exception error)
        {
            Error = error;
        }
    }

    public class GALDALINServicesResponse<TResult> : GALDALINServicesResponse
    {
        public TResult Result { get; set; }

        public TResult Response => Result;

        public Source ResultSource { get; set; }

        public string AlertMessage { get; private set; }

        public ValidationResponse Validation { get; set; }

        public GALDALINServicesResponse()
        {
        }

        public GALDALINServicesResponse(bool isError, TResult result, string errorMessage) : base(null)
        {
            IsError = isError;
            Result = result;
            ErrorMessage = errorMessage;
            ResultSource = Source.Service;
        }

        public GALDALINServicesResponse(TResult result = default, Source source = Source.Service, Exception error = null, string alertMessage = null) : base(error)
        {
            Result = result;
            ResultSource = source;
            AlertMessage = alertMessage;
        }

        /// <summary>
        /// Keeps source, error and alert while mapping the result; a null result is never passed to
        /// convert and becomes default. IsError flag, ErrorMessage, ResponseContent,
        /// ResponseStatusCode and Validation are not carried over.
        /// </summary>
        public GALDALINServicesResponse<TNew> Convert<TNew>(Func<TResult, TNew> convert) => new GALDALINServicesResponse<TNew>(Result == null ? default : convert(Result), ResultSource, Error, AlertMessage);
    }
}
