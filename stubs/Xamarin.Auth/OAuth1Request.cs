// Stand-in for Xamarin.Auth's OAuth1Request, answering for Twitter's API: verify_credentials for the signed-in account, without any network request.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Auth
{
    public class OAuth1Request
    {
        private readonly string _method;
        private readonly Uri _url;
        private readonly Account _account;

        /// <summary>
        /// The parameters and includeMultipartsInSignature are dropped here, unlike Xamarin.Auth,
        /// which sends the parameters and signs the request with them.
        /// </summary>
        public OAuth1Request(string method, Uri url, IDictionary<string, string> parameters, Account account, bool includeMultipartsInSignature)
        {
            _method = method;
            _url = url;
            _account = account;
        }

        /// <summary>
        /// GET https://api.twitter.com/1.1/account/verify_credentials.json answers the account's
        /// id_str, name and screen_name; an account without the user's token, or any other request, gets
        /// Twitter's errors instead.
        /// </summary>
        public Task<Response> GetResponseAsync()
        {
            if (_method != "GET" || _url.Host != "api.twitter.com" || _url.AbsolutePath != "/1.1/account/verify_credentials.json")
                return Task.FromResult(new Response(Errors("Sorry, that page does not exist.")));

            var properties = _account?.Properties;
            if (properties == null
                || !properties.TryGetValue("oauth_token", out var token) || !token.StartsWith(TwitterService.UserId + "-")
                || !properties.TryGetValue("user_id", out var userId) || userId != TwitterService.UserId)
                return Task.FromResult(new Response(Errors("Invalid or expired token.")));

            var user = new
            {
                id_str = userId,
                name = TwitterService.Name,
                screen_name = TwitterService.ScreenName
            };

            return Task.FromResult(new Response(JsonConvert.SerializeObject(user)));
        }

        private static string Errors(string message)
        {
            return JsonConvert.SerializeObject(new { errors = new[] { new { message } } });
        }
    }

    /// <summary>
    /// Holds only the text given to it, unlike Xamarin.Auth's Response, which reads an HTTP
    /// response.
    /// </summary>
    public class Response
    {
        private readonly string _text;

        internal Response(string text)
        {
            _text = text;
        }

        public string GetResponseText()
        {
            return _text;
        }
    }
}
