namespace MinuteApp.Models
{
    /// <summary>
    /// The player's media error codes, as the HTML5 video element's MediaError reports them.
    /// </summary>
    public enum ErrorCodes
    {
        None = 0,
        Aborted = 1,
        Network = 2,
        Decode = 3,
        SourceNotSupported = 4
    }
}
