namespace MinuteApp.Services
{
    /// <summary>
    /// The sign-in providers; the name is sent to the token service as the provider.
    /// </summary>
    public enum ExternalProvidersEnum
    {
        Facebook,
        Google,
        Twitter,
        Guest
    }
}
