namespace MinuteApp.Core
{
    /// <summary>
    /// The platform's screen orientation; only an iOS head implements it.
    /// </summary>
    public interface IOrientationHandler
    {
        void ForcePortrait();
    }
}
