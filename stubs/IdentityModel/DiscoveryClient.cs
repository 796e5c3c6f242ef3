// Stand-in for the IdentityModel package's DiscoveryClient: reads the token service's discovery document over HTTP.
using System;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace IdentityModel.Client
{
    public class DiscoveryClient
    {
        private readonly string _authority;

        public DiscoveryClient(string authority)
        {
            _authority = authority;
        }

        /// <summary>
        /// Gets {authority}/.well-known/openid-configuration (http is allowed). A failure comes back
        /// as a response with IsError set, never as an exception.
        /// </summary>
        public async Task<DiscoveryResponse> GetAsync()
        {
            var url = _authority.TrimEnd('/') + "/.well-known/openid-configuration";

            try
            {
                using (var response = await Http.Client.GetAsync(url))
                {
                    if (!response.IsSuccessStatusCode)
                        return new DiscoveryResponse($"Error connecting to {url}: {(int)response.StatusCode} {response.ReasonPhrase}", null);

                    var document = JObject.Parse(await response.Content.ReadAsStringAsync());
                    return new DiscoveryResponse(null, (string)document["token_endpoint"]);
                }
            }
            catch (Exception e)
            {
                return new DiscoveryResponse($"Error connecting to {url}: {e.Message}", null);
            }
        }
    }
}
