namespace MinuteApp.Services.DownloadManager
{
    /// <summary>
    /// The platform's folder for the app's own files, where downloads are saved.
    /// </summary>
    public interface IPathProvider
    {
        string GetLocalPath();
    }
}
