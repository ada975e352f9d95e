namespace LORVINOR.Models.DTO.GALDALIN
{
    using System.Collections.Generic;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.18.5.0 (NJsonSchema v9.10.67.0 (Newtonsoft.Json v9.0.0.0))")]
    public class GALDALINResponse
    {
        private int _statusCode;

        private Dictionary<string, IEnumerable<string>> _headers;

        public int StatusCode { get { return _statusCode; } private set { _statusCode = value; } }

        public Dictionary<string, IEnumerable<string>> Headers { get { return _headers; } private set { _headers = value; } }

        public GALDALINResponse(int statusCode, Dictionary<string, IEnumerable<string>> headers)
        {
            StatusCode = statusCode;
            Headers = headers;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.18.5.0 (NJsonSchema v9.10.67.0 (Newtonsoft.Json v9.0.0.0))")]
    public class GALDALINResponse<TResult> : GALDALINResponse
    {
        private TResult _result;

        public TResult Result { get { return _result; } private set { _result = value; } }

        public GALDALINResponse(int statusCode, Dictionary<string, IEnumerable<string>> headers, TResult result)
            : base(statusCode, headers)
        {
            Result = result;
        }
    }
}
