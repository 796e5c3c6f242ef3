namespace MinuteApp.Services.DownloadManager
{
    /// <summary>
    /// Where a film's download stands: not started, downloading, saved on the device, or failed.
    /// </summary>
    public enum DownloadFileStatus
    {
        NONE,
        RUNNING,
        SAVED,
        FAILED
    }
}
