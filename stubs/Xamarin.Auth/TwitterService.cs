// Stand-in for Twitter's service: the one user that signs in, and the credentials it issues for that user.
using System;
using System.Collections.Generic;

namespace Xamarin.Auth
{
    internal static class TwitterService
    {
        internal const string UserId = "1187442067";
        internal const string ScreenName = "minute_viewer";
        internal const string Name = "Minute Viewer";

        /// <summary>
        /// A new access token and secret for the user, as Twitter's access_token step returns them.
        /// </summary>
        internal static Account SignIn()
        {
            return new Account(new Dictionary<string, string>
            {
                ["oauth_token"] = $"{UserId}-{Guid.NewGuid():N}",
                ["oauth_token_secret"] = Guid.NewGuid().ToString("N"),
                ["user_id"] = UserId,
                ["screen_name"] = ScreenName
            });
        }
    }
}
