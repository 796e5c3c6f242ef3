// Stand-in for the IdentityModel package's DiscoveryResponse: only the members MinuteApp reads.
namespace IdentityModel.Client
{
    public class DiscoveryResponse
    {
        internal DiscoveryResponse(string error, string tokenEndpoint)
        {
            Error = error;
            TokenEndpoint = tokenEndpoint;
        }

        public bool IsError => Error != null;

        public string Error { get; }

        /// <summary>
        /// The document's token_endpoint.
        /// </summary>
        public string TokenEndpoint { get; }
    }
}
