using MinuteApp.Services.DownloadManager;

namespace MinuteApp.Droid
{
    /// <summary>
    /// The app's private files folder.
    /// </summary>
    public class PathProvider : IPathProvider
    {
        public string GetLocalPath()
        {
            return Android.App.Application.Context.FilesDir.AbsolutePath;
        }
    }
}
