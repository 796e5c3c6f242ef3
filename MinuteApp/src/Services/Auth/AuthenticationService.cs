/*
 * Exchanges a user's token from an external sign-in provider for an access token from the app's
 * own token server. It first fetches the discovery document to find the token endpoint. It then
 * sends a custom "external" grant carrying the user's details. On success it stores the token and
 * user identity in the shared settings; on either error it logs and returns false.
 */
using IdentityModel.Client;
using MinuteApp.Core;
using MinuteApp.Models;
using MinuteApp.Services.Logger;
using System;
using System.Threading.Tasks;
using Prism.Navigation;

namespace MinuteApp.Services.Auth
{
    public class AuthenticationService : IAuthenticationService
    {
        private readonly DiscoveryClient _discoveryClient;
        private readonly ILogger _logger;
        private INavigationService NavigationService { get; }
        public AuthenticationService(INavigationService navigationService, DiscoveryClient discoveryClient, ILogger logger)
        {
            _discoveryClient = discoveryClient;
            _logger = logger;
            NavigationService = navigationService;
        }

        /// <summary>
        /// Returns true only when both the discovery request and the token request succeed; on any
        /// failure nothing is written to Settings.
        /// </summary>
        public async Task<bool> LoginFromExternal(ExternalUser user, ExternalProvidersEnum externalProvider)
        {
            var discoveryResponse = await _discoveryClient.GetAsync();

            if (discoveryResponse.IsError)
            {
                _logger.Error(discoveryResponse.Error, externalProvider.ToString());
                return false;
            }

            // These properties are sent with the grant request as extra parameters, so the token
            // server receives the provider name beside the provider's own token and user data.
            var externalRequest = new
            {
                Provider = externalProvider.ToString(),
                ExternalAccessToken = user.Token,
                Name = user.Name,
                ExternalId = user.Id,
                UserName = user.UserName,
                Email = user.Email
            };

            var client = new TokenClient(discoveryResponse.TokenEndpoint, "YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET");
            // Uses grant type "external" with scope "MinuteApp".
            var response = await client.RequestCustomGrantAsync("external", "MinuteApp", externalRequest);

            if (response.IsError)
            {
                _logger.Error(response.Error, externalProvider.ToString());
                return false;
            }

            // Settings are written only after a successful token response.
            Settings.Current.Token = response.AccessToken;
            Settings.Current.UserName = user.Name;
            Settings.Current.UserId = ClaimsHelper.GetUserId();

            return true;
        }
    }
}
