// Stand-in for the IdentityModel package's TokenResponse: only the members MinuteApp reads.
namespace IdentityModel.Client
{
    public class TokenResponse
    {
        internal TokenResponse(string error, string accessToken)
        {
            Error = error;
            AccessToken = accessToken;
        }

        public bool IsError => Error != null;

        /// <summary>
        /// The answer's error field, else the HTTP status or the failure's message.
        /// </summary>
        public string Error { get; }

        /// <summary>
        /// The answer's access_token.
        /// </summary>
        public string AccessToken { get; }
    }
}
