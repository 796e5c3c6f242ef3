using MinuteApp.Models;

namespace MinuteApp.Services.Auth
{
    /// <summary>
    /// Guest sign-in, identified by the device.
    /// </summary>
    public interface IGuestManager
    {
        ExternalUser Login();
    }
}
