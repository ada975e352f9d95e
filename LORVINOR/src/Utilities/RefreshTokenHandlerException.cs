using System;
using System.Net;
using System.Net.Http.Headers;

namespace LORVINOR.Utilities
{
	/// <summary>
	/// The message is given at construction, so Exception.Message reads it; every other detail has a
	/// setter only, so it is filled in after construction.
	/// </summary>
	public class RefreshTokenHandlerException : Exception
	{
		private HttpStatusCode _httpStatusCode;
		private string _error;
		private string _httpErrorReason;
		private string _header;

		public RefreshTokenHandlerException(string message) : base(message)
		{
		}

		public HttpStatusCode HttpStatusCode { set => _httpStatusCode = value; }
		public string Error { set => _error = value; }
		public string HttpErrorReason { set => _httpErrorReason = value; }
		public string Header { set => _header = value; }
	}
}
