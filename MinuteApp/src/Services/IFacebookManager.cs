using MinuteApp.Models;
using System;

namespace MinuteApp.Services
{
    /// <summary>
    /// Facebook sign-in, given by the platform; the result reaches the callback, with a null user
    /// and a message ("canceled" when the user backed out) on failure.
    /// </summary>
    public interface IFacebookManager
    {
        void Login(Action<ExternalUser, string> onLoginComplete);
    }
}
