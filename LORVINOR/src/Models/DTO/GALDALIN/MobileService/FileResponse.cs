using System;
using System.IO;
using System.Collections.Generic;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
  /// <summary>A file response.</summary>
  [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
  public class FileResponse : System.IDisposable
  {
    private System.IDisposable _client;
    private System.IDisposable _response;

    /// <summary>Gets the status code.</summary>
    public int StatusCode { get; private set; }

    /// <summary>Gets the headers.</summary>
    public System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> Headers { get; private set; }

    /// <summary>Gets the stream.</summary>
    public System.IO.Stream Stream { get; private set; }

    /// <summary>Gets a value indicating whether it is partial.</summary>
    public bool IsPartial => StatusCode == 206;

    /// <summary>Initializes a new instance of the &lt;see cref="FileResponse" /&gt; class.</summary>
    /// <param name="statusCode">The status code.</param>
    /// <param name="headers">The headers.</param>
    /// <param name="stream">The stream.</param>
    /// <param name="client">The client.</param>
    /// <param name="response">The response.</param>
    public FileResponse(int statusCode, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers, System.IO.Stream stream, System.IDisposable client, System.IDisposable response)
    {
      StatusCode = statusCode;
      Headers = headers;
      Stream = stream;
      _client = client;
      _response = response;
    }

    /// <summary>Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.</summary>
    public void Dispose()
    {
      Stream?.Dispose();
      _response?.Dispose();
      _client?.Dispose();
    }
  }
}
