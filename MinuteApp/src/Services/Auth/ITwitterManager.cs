using MinuteApp.Models;
using System;
using System.Threading.Tasks;

namespace MinuteApp.Services.Auth
{
    /// <summary>
    /// Twitter sign-in; the result reaches the callback, with a null user and a message on failure.
    /// </summary>
    public interface ITwitterManager
    {
        Task Login(Action<ExternalUser, string> onLoginComplete);
    }
}
