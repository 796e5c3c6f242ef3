// Stand-in for the Google sign-in SDK and its platform manager: signs in at once with a stand-in account.
using System;
using MinuteApp.Models;
using MinuteApp.Services;

namespace SignIn
{
    public class GoogleManager : IGoogleManager
    {
        /// <summary>
        /// Completes with the stand-in account, a fresh access token and an empty message.
        /// </summary>
        public void Login(Action<ExternalUser, string> onLoginComplete)
        {
            var user = new ExternalUser
            {
                Id = "100000000000000000001",
                Name = "Google User",
                Email = "google.user@example.com",
                Token = Guid.NewGuid().ToString("N")
            };
            onLoginComplete(user, string.Empty);
        }
    }
}
