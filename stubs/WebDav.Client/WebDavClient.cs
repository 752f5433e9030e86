// Stand-in for WebDav.Client (not served): PROPFIND of a folder (Depth 1, the multistatus answer's
// hrefs and collections) and GET of a file, over HttpClient with the given credentials.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace WebDav
{
    /// <summary>Base address and credentials of a WebDAV client.</summary>
    public class WebDavClientParams
    {
        public Uri BaseAddress { get; set; }
        public ICredentials Credentials { get; set; }
    }

    /// <summary>The answer of a WebDAV request.</summary>
    public class WebDavResponse
    {
        public int StatusCode { get; set; }
        public string Description { get; set; }
        public bool IsSuccessful => StatusCode >= 200 && StatusCode < 300;
    }

    /// <summary>A resource that a PROPFIND lists.</summary>
    public class WebDavResource
    {
        public string Uri { get; set; }
        public bool IsCollection { get; set; }
    }

    /// <summary>The answer of a PROPFIND.</summary>
    public class PropfindResponse : WebDavResponse
    {
        public IReadOnlyCollection<WebDavResource> Resources { get; set; } = new List<WebDavResource>();
    }

    /// <summary>The answer of a GET, with the content stream.</summary>
    public class WebDavStreamResponse : WebDavResponse, IDisposable
    {
        public Stream Stream { get; set; } = Stream.Null;
        public void Dispose() => Stream?.Dispose();
    }

    /// <summary>A WebDAV client.</summary>
    public class WebDavClient : IDisposable
    {
        private static readonly XNamespace Dav = "DAV:";
        private readonly HttpClient _client;

        public WebDavClient(WebDavClientParams parameters)
        {
            _client = new HttpClient(new HttpClientHandler { Credentials = parameters.Credentials, PreAuthenticate = true }) { BaseAddress = parameters.BaseAddress };
        }

        public async Task<PropfindResponse> Propfind(string requestUri)
        {
            var request = new HttpRequestMessage(new HttpMethod("PROPFIND"), requestUri);
            request.Headers.Add("Depth", "1");
            using (var response = await _client.SendAsync(request))
            {
                var result = new PropfindResponse { StatusCode = (int)response.StatusCode, Description = response.ReasonPhrase };
                if (!result.IsSuccessful)
                    return result;
                var xml = XDocument.Parse(await response.Content.ReadAsStringAsync());
                result.Resources = xml.Descendants(Dav + "response").Select(r => new WebDavResource
                {
                    Uri = (string)r.Element(Dav + "href"),
                    IsCollection = r.Descendants(Dav + "collection").Any()
                }).ToList();
                return result;
            }
        }

        public async Task<WebDavStreamResponse> GetRawFile(string requestUri)
        {
            var response = await _client.GetAsync(requestUri);
            var result = new WebDavStreamResponse { StatusCode = (int)response.StatusCode, Description = response.ReasonPhrase };
            if (result.IsSuccessful)
                result.Stream = new MemoryStream(await response.Content.ReadAsByteArrayAsync());
            response.Dispose();
            return result;
        }

        public void Dispose() => _client.Dispose();
    }
}
