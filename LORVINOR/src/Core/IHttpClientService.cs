/*
 * Exposes an HttpClient and an HttpClientHandler as read-only properties.
 */
using System.Net.Http;

namespace LORVINOR.Core;

public interface IHttpClientService
{
    public HttpClient HttpClient { get; }
    public HttpClientHandler HttpClientHandler { get; }
}
