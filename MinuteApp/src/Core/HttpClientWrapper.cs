/*
 * Builds each request against Settings.ApiUrl with the current token and sends it through one
 * HttpClient. Get deserialises the JSON body and logs failures. Post and Put hand back the raw
 * response and leave status checks and exceptions to the caller, who owns and disposes that
 * response. The token is read on each request, so signing in or out takes effect on the next call.
 */
using MinuteApp.Services.Logger;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace MinuteApp.Core
{
    /// <summary>
    /// JSON requests to routes relative to the API address, carrying the signed-in token as bearer.
    /// </summary>
    public class HttpClientWrapper
    {
        /// <summary>
        /// Lives as long as the wrapper, which App registers as a singleton, so every call shares
        /// this client.
        /// </summary>
        private readonly HttpClient _client = new HttpClient();
        private readonly ILogger _logger;

        public HttpClientWrapper(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// A failed request or an error status is logged and gives default(T).
        /// </summary>
        public async Task<T> Get<T>(string route)
        {
            try
            {
                using (var request = CreateRequest(HttpMethod.Get, route, null))
                using (var response = await _client.SendAsync(request))
                {
                    // A failing status throws here and reaches the same catch as network and JSON
                    // errors. A 404, for example, gives default(T), which is null for a list.
                    response.EnsureSuccessStatusCode();
                    return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, $"Get {route}");
                return default;
            }
        }

        public async Task<HttpResponseMessage> Post<T>(string route, T content)
        {
            using (var request = CreateRequest(HttpMethod.Post, route, content))
            {
                // Only the request is disposed. The response goes back to the caller open.
                return await _client.SendAsync(request);
            }
        }

        public async Task<HttpResponseMessage> Put(string route, object content)
        {
            using (var request = CreateRequest(HttpMethod.Put, route, content))
            {
                return await _client.SendAsync(request);
            }
        }

        private static HttpRequestMessage CreateRequest(HttpMethod method, string route, object content)
        {
            // Standard base and relative Uri resolution: without a trailing slash, the last
            // segment of ApiUrl is replaced, and a route starting with "/" replaces the whole
            // path.
            var request = new HttpRequestMessage(method, new Uri(new Uri(Settings.ApiUrl), route));
            var token = Settings.Current.Token;
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            // Get passes null, so it sends no body.
            if (content != null)
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");
            }
            return request;
        }
    }
}
