using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

namespace LORVINOR.Core
{
    /// <summary>
    /// Pins the TLS version to 1.2 for every HttpClient built on this handler.
    /// </summary>
    public class Http2Handler : HttpClientHandler
    {
        public Http2Handler()
        {
            SslProtocols = System.Security.Authentication.SslProtocols.Tls12;
        } 
    }
    
    /// <summary>
    /// One shared HttpClient for the whole app. A single long-lived client reuses pooled
    /// connections instead of opening a new socket for each request.
    /// </summary>
    public class HttpClientService : IHttpClientService
    {
        // Reference: https://learn.microsoft.com/en-us/dotnet/fundamentals/networking/http/httpclient-guidelines

        // Parameter names for saving the Http request time out period and pooled connection lifetime minutes
        // if needed to be updated dynamically

        /// <summary>
        /// Gets Http request time out period parameter name value
        /// </summary>
        public const string HttpRequestTimeout = "HttpRequestTimeoutSeconds";

        /// <summary>
        ///  Gets pooled connection lifetime minutes parameter name value
        /// </summary>
        public const string PooledConnectionLifetime = "PooledConnectionLifetimeMinutes";

        /// <summary>
        /// Gets default timeout in seconds, Http request timeout parameter value
        /// </summary>
        public const int DefaultHttpRequestTimeoutSeconds = 30;

        /// <summary>
        /// Gets default timeout in minutes, Http pooled connection lifetime parameter value
        /// </summary>
        public const int DefaultPooledConnectionLifetimeMinutes = 10;

        /// <summary>
        /// The httpclient for the HttpClientService instance
        /// This private field for instantiating the httpclient so that it's created on the first use
        /// of HttpClientService
        /// </summary>
        readonly HttpClient httpclient;

        /// <summary>
        /// This private field for instantiating the HttpClientHandler
        /// So that it's created on the first use of HttpClientService
        /// This is for making use of headers optimaly
        /// </summary>
        readonly HttpClientHandler httpclienthandler;
        // _timeout for each service call
        private static TimeSpan _timeout;

        /// <summary>
        /// Intializes a new instance of the <see cref="HttpClientService"/> class.
        /// </summary>
        HttpClientService()
        {
            // Reference: https://code-maze.com/httpclient-advanced-techniques/#Page_Title
            httpclienthandler = new Http2Handler();



            // This should return the asynchronous time-out period for a synchronous operation. 
            // The default value is 100,000 milliseconds (100 seconds).
            // The time-out value must be greater than zero and less than or equal to Int32.MaxValue
            // so for now using 90 seconds.
            httpclient = new HttpClient(httpclienthandler)
            {
                Timeout = new TimeSpan(0, 0, 90),
                DefaultRequestVersion = HttpVersion.Version20
            };

            // Adding optimal header as well to be done here
            // Reference: https://www.youtube.com/watch?v=REXNXqpdFuc
            // Compression: https://stackoverflow.com/questions/15404116/c-sharp-httpclient-with-https
            // https://forums.xamarin.com/discussion/55412/gzipped-response-in-httpclient
            httpclient.DefaultRequestHeaders.AcceptEncoding.Add(StringWithQualityHeaderValue.Parse("gzip"));
        }

        /// <summary>
        /// Gets the http client instance.
        /// </summary>
        /// <value>The http client.</value>
        public HttpClient HttpClient
        {
            get
            {
                return httpclient;
            }
        }

        /// <summary>
        /// Gets the HTTP client handler instance.
        /// </summary>
        /// <value>The HTTP client handler.</value>
        public HttpClientHandler HttpClientHandler
        {
            get
            {
                return httpclienthandler;
            }
        }

        /// <summary>
        /// Backing store for current singleton
        /// </summary>
        static IHttpClientService instance;

        /// <summary>
        /// Sets the current HttpClientService singleton
        /// </summary>
        /// <value>The current.</value>
        public static IHttpClientService Current
        {
            set
            {
                instance = value;
            }
        }

        static readonly System.Threading.Lock padlock = new System.Threading.Lock();

        /// <summary>
        /// Only the first call creates the instance; later calls are ignored, including their
        /// argument values, and pooledConnectionLifetimeMinutes is never read.
        /// </summary>
        public static void Init(int timeoutInSeconds, int pooledConnectionLifetimeMinutes)
        {
            // The lock ensures that calls from several threads at once create the instance only
            // once.
            lock (padlock)
            {
                if (instance == null)
                {
                    // _timeout is static and set only here, before the instance exists, so it
                    // keeps the value from the first call.
                    _timeout = TimeSpan.FromSeconds(timeoutInSeconds);
                    instance = new HttpClientService();

                    // Force TLS 1.2 to reuse the connection
                    instance.HttpClientHandler.SslProtocols = System.Security.Authentication.SslProtocols.Tls12;
                    // The constructor already set HTTP/2; with RequestVersionOrHigher, requests
                    // ask for 2.0 or higher.
                    instance.HttpClient.DefaultRequestVersion = HttpVersion.Version20;
                    instance.HttpClient.DefaultVersionPolicy = HttpVersionPolicy.RequestVersionOrHigher;
                    // The caller's timeout replaces the 90 seconds set in the constructor.
                    instance.HttpClient.Timeout = _timeout;
                }
            }
        }
    }
}
