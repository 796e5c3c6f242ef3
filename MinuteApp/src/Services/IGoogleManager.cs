using MinuteApp.Models;
using System;

namespace MinuteApp.Services
{
    /// <summary>
    /// Google sign-in, given by the platform; the result reaches the callback, with a null user and
    /// a message ("canceled" when the user backed out) on failure.
    /// </summary>
    public interface IGoogleManager
    {
        void Login(Action<ExternalUser, string> onLoginComplete);
    }
}
