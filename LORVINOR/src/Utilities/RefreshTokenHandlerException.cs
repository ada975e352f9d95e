using System;
using System.Net;
using System.Net.Http.Headers;

namespace LORVINOR.Utilities
{
	/// <summary>
	/// Every detail has a setter only, so it is filled in after construction.
	/// </summary>
	public class RefreshTokenHandlerException : Exception
	{
		private HttpStatusCode _httpStatusCode;
		private string _error;
		private string _httpErrorReason;
		private string _message;
		private string _header;

		public HttpStatusCode HttpStatusCode { set => _httpStatusCode = value; }
		public string Error { set => _error = value; }
		public string HttpErrorReason { set => _httpErrorReason = value; }
		public string Message { set => _message = value; }
		public string Header { set => _header = value; }
	}
}
