using MinuteApp.Models;
using System.Threading.Tasks;

namespace MinuteApp.Services.Auth
{
    /// <summary>
    /// Exchanges a user signed in with an external provider for the app's own token.
    /// </summary>
    public interface IAuthenticationService
    {
        Task<bool> LoginFromExternal(ExternalUser user, ExternalProvidersEnum externalProvider);
    }
}
