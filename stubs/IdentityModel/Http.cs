// Stand-in for the IdentityModel package's HTTP use: one HttpClient shared by its clients.
using System.Net.Http;

namespace IdentityModel.Client
{
    internal static class Http
    {
        internal static readonly HttpClient Client = new HttpClient();
    }
}
