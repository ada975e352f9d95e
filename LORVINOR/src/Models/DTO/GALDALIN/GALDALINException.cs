namespace LORVINOR.Models.DTO.GALDALIN
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.18.5.0 (NJsonSchema v9.10.67.0 (Newtonsoft.Json v9.0.0.0))")]
    public class GALDALINException : System.Exception
    {
        private int _statusCode;
        private string _response;

        private Dictionary<string, IEnumerable<string>> _headers;

        public int StatusCode { get { return _statusCode; } private set { _statusCode = value; } }

        public string Response { get { return _response; } private set { _response = value; } }

        public Dictionary<string, IEnumerable<string>> Headers { get { return _headers; } private set { _headers = value; } }

        /// <summary>
        /// True when the error body (an ErrorResponse) names the request's abcBirthYear field as the one that failed.
        /// </summary>
        public bool IsAbcBirthYearError
        {
            get
            {
                try
                {
                    return !string.IsNullOrEmpty(Response) && ErrorResponse.FromJson(Response)?.Errors?.Any(e => e.ResourceIdentifier == "abcBirthYear") == true;
                }
                catch (Newtonsoft.Json.JsonException)
                {
                    return false;
                }
            }
        }

        public GALDALINException(string message, int statusCode, string response, Dictionary<string, IEnumerable<string>> headers, System.Exception innerException)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + response.Substring(0, response.Length >= 512 ? 512 : response.Length), innerException)
        {
            StatusCode = statusCode;
            Response = response;
            Headers = headers;
        }

        public GALDALINException(string message, int statusCode)
            : base(message + "\n\nStatus: " + statusCode)
        {
            StatusCode = statusCode;
        }

        public GALDALINException(string message, int statusCode, string response, IReadOnlyDictionary<string, IEnumerable<string>> headers, System.Exception innerException)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + response.Substring(0, response.Length >= 512 ? 512 : response.Length), innerException)
        {
            StatusCode = statusCode;
            Response = response;
            Headers = headers.ToDictionary(h => h.Key, h => h.Value);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.18.5.0 (NJsonSchema v9.10.67.0 (Newtonsoft.Json v9.0.0.0))")]
    public class GALDALINException<TResult> : GALDALINException
    {
        private TResult _result;

        public TResult Result { get { return _result; } private set { _result = value; } }

        public GALDALINException(string message, int statusCode, string response, Dictionary<string, IEnumerable<string>> headers, TResult result, System.Exception innerException)
            : base(message, statusCode, response, headers, innerException)
        {
            Result = result;
        }
    }
}
