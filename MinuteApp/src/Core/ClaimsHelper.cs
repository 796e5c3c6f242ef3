using Newtonsoft.Json.Linq;
using System;
using System.Text;

namespace MinuteApp.Core
{
    /// <summary>
    /// Reads the claims of the signed-in token (a JWT).
    /// </summary>
    public static class ClaimsHelper
    {
        /// <summary>
        /// The token's "sub" claim as a Guid; Guid.Empty without a token.
        /// </summary>
        public static Guid GetUserId()
        {
            var token = Settings.Current.Token;
            if (string.IsNullOrEmpty(token))
            {
                return Guid.Empty;
            }

            // The payload is the second part, in base64url without padding.
            var payload = token.Split('.')[1].Replace('-', '+').Replace('_', '/');
            payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
            var claims = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload)));

            return Guid.Parse((string)claims["sub"]);
        }
    }
}
