// Stand-in for the Facebook sign-in SDK and its platform manager: signs in at once with a stand-in account.
using System;
using MinuteApp.Models;
using MinuteApp.Services;

namespace SignIn
{
    public class FacebookManager : IFacebookManager
    {
        /// <summary>
        /// Completes with the stand-in account, a fresh access token and an empty message.
        /// </summary>
        public void Login(Action<ExternalUser, string> onLoginComplete)
        {
            var user = new ExternalUser
            {
                Id = "100000000000001",
                Name = "Facebook User",
                Email = "facebook.user@example.com",
                Token = Guid.NewGuid().ToString("N")
            };
            onLoginComplete(user, string.Empty);
        }
    }
}
