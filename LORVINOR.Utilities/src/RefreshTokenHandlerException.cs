using System;
using System.Net;

namespace LORVINOR.Utilities
{
    /// <inheritdoc />
    /// <summary>
    /// An exception that is thrown by the refresh token handler
    /// </summary>
    public class RefreshTokenHandlerException : Exception
    {
        /// <summary>
        /// The http status code returned by the api when attempting to refresh the token
        /// </summary>
        /// <value>The http status code.</value>
        public HttpStatusCode HttpStatusCode { get; set; }

        /// <summary>
        /// The error message.
        /// </summary>
        /// <value>The error.</value>
        public string Error { get; set; }

        /// <summary>
        /// The http error reason.
        /// </summary>
        /// <value>The http error reason.</value>
        public string HttpErrorReason { get; set; }

        /// <summary>
        /// An exception whose Message is the given message.
        /// </summary>
        /// <param name="message">The message.</param>
        public RefreshTokenHandlerException(string message) : base(message)
        {
        }
    }
}
