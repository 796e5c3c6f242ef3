// Stand-in for the IdentityModel package's TokenClient: posts token requests as a form over HTTP.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IdentityModel.Client
{
    public class TokenClient
    {
        private readonly string _address;
        private readonly string _clientId;
        private readonly string _clientSecret;

        public TokenClient(string address, string clientId, string clientSecret)
        {
            _address = address;
            _clientId = clientId;
            _clientSecret = clientSecret;
        }

        /// <summary>
        /// Posts grant_type, scope, client_id, client_secret and each public property of extra that is
        /// not null. A failure comes back as a response with IsError set, never as an exception.
        /// </summary>
        public async Task<TokenResponse> RequestCustomGrantAsync(string grantType, string scope, object extra)
        {
            var fields = new Dictionary<string, string>
            {
                ["grant_type"] = grantType,
                ["scope"] = scope,
                ["client_id"] = _clientId,
                ["client_secret"] = _clientSecret
            };

            if (extra != null)
            {
                foreach (var property in extra.GetType().GetProperties())
                {
                    var value = property.GetValue(extra);
                    if (value != null)
                        fields[property.Name] = Convert.ToString(value, CultureInfo.InvariantCulture);
                }
            }

            try
            {
                using (var response = await Http.Client.PostAsync(_address, new FormUrlEncodedContent(fields)))
                {
                    var text = await response.Content.ReadAsStringAsync();

                    JObject json = null;
                    try
                    {
                        json = JObject.Parse(text);
                    }
                    catch (JsonReaderException) when (!response.IsSuccessStatusCode)
                    {
                        // An error answer need not be JSON; its status tells the error then.
                    }

                    var error = (string)json?["error"];
                    if (error == null && !response.IsSuccessStatusCode)
                        error = $"{(int)response.StatusCode} {response.ReasonPhrase}";

                    return new TokenResponse(error, error == null ? (string)json["access_token"] : null);
                }
            }
            catch (Exception e)
            {
                return new TokenResponse(e.Message, null);
            }
        }
    }
}
