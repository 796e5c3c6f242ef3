/*
 * Static helpers that read, write, check, move and delete files through PCLStorage, building
 * folder and file objects from plain path strings. The byte writer replaces any existing file and
 * returns its full path, which the download code keeps in place of a remote URL, and
 * GetFileNameFromUrl supplies the names for those files. DeleteCachedVideoFiles later removes a
 * movie's cached files through the path-based DeleteFile, which logs and swallows its own errors.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using PCLStorage;
using MinuteApp.Models;
using MinuteApp.Services.Logger;
using System.Text.RegularExpressions;

namespace MinuteApp.Services.DownloadManager
{
    public static class FileHelper
    {

        /// <summary>
        /// The file no longer exists under oldFolderPath afterwards.
        /// Any file with the same name in newFolderPath is overwritten.
        /// </summary>
        public static async Task<string> MoveFile(string oldFolderPath, string newFolderPath, string fileName)
        {
            var file = new FileSystemFile(oldFolderPath + PortablePath.DirectorySeparatorChar + fileName);

            var newFolder = new FileSystemFolder(newFolderPath);

            var newFilePath = newFolder.Path + PortablePath.DirectorySeparatorChar + fileName;

            await file.MoveAsync(newFilePath, NameCollisionOption.ReplaceExisting);

            return newFilePath;
        }

        public static async Task<string> ReadFromFile(string folderPath, string fileName)
        {
            var folder = new FileSystemFolder(folderPath);

            // OpenIfExists creates an empty file when none exists, so reading a missing file gives
            // an empty string instead of throwing.
            IFile file = await folder.CreateFileAsync(fileName, CreationCollisionOption.OpenIfExists);

            return await file.ReadAllTextAsync();
        }

        /// <summary>
        /// Check a file exists in the PCLStorage FileSystem.
        /// </summary>
        /// <param name="folderPath">Folder path.</param>
        /// <param name="fileName">File name.</param>
        public static async Task<bool> FileExists(string folderPath, string fileName)
        {
            var folder = new FileSystemFolder(folderPath);

            var fileCheck = await folder.CheckExistsAsync(fileName);

            // A folder with that name gives FolderExists, so only an actual file counts as true.
            return fileCheck == ExistenceCheckResult.FileExists;
        }

        public static async Task WriteToFile(string folderPath, string fileName, string value)
        {
            var folder = new FileSystemFolder(folderPath);

            IFile file = await folder.CreateFileAsync(fileName, CreationCollisionOption.OpenIfExists);

            await file.WriteAllTextAsync(value);
        }

        public static async Task DeleteFile(string folderPath, string fileName)
        {
            var folder = new FileSystemFolder(folderPath);

            // OpenIfExists creates an empty file if needed, so there is something to delete;
            // unlike the path overload, errors here reach the caller.
            IFile file = await folder.CreateFileAsync(fileName, CreationCollisionOption.OpenIfExists);

            await file.DeleteAsync();
        }
        public static async Task DeleteFile(string filePath)
        {
            try
            {
                var file = new FileSystemFile(filePath);

                await file.DeleteAsync();
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers such as DeleteCachedVideoFiles go on
                // to the next file; nothing is logged when no logger resolves.
                App.Current.ResolveLogger()?.Error(ex, "FileHelper.DeleteFile");
            }

        }

        public static async Task<string> WriteToFile(string folderPath, string fileName, byte[] value)
        {
            var folder = new FileSystemFolder(folderPath);

            // ReplaceExisting discards any earlier file of that name before the bytes are written.
            IFile file = await folder.CreateFileAsync(fileName, CreationCollisionOption.ReplaceExisting);

            var stream = await file.OpenAsync(PCLStorage.FileAccess.ReadAndWrite);

            try
            {
                await stream.WriteAsync(value, 0, value.Length);
            }
            finally
            {
                // The stream is closed even when the write throws, and the exception still reaches
                // the caller.
                stream.Close();
            }


            return file.Path;

        }

        /// <summary>
        /// Takes the last path segment that has an extension. Example:
        /// ".../images/poster-1.jpg?sig=x" gives "poster-1.jpg", and ".../poster.v2.jpg" gives
        /// "poster.v2.jpg". Segments without a dot, or with characters outside letters, digits,
        /// hyphens and dots, fall through to a generated name.
        /// </summary>
        public static string GetFileNameFromUrl(string url)
        {
            // The greedy .* backtracks to the last slash that is followed by a name with a dot and
            // an extension, then by a query string or the end of the input.
            Regex regex = new Regex(".*\\/([a-zA-Z0-9\\-.]*\\.[a-zA-Z0-9]*)(\\?|$)");


            MatchCollection matches = regex.Matches(url);
            if (matches.Count > 0 && matches[0].Groups.Count > 1)
            {

                string value = matches[0].Groups[1].Value;

                if (value.Contains("."))
                {
                    return value;
                }
            }

            // This is reached, for example, for ".../stream/abc" or for a name that contains an
            // underscore. The tick count makes names made at different instants differ, and the
            // extension is .mp4 whatever the URL held.
            App.Current.ResolveLogger()?.Error("name could not be found", "FileHelper.GetFileNameFromUrl");

            return $"episode{DateTime.Now.Ticks}.mp4";

        }

        public static async Task DeleteCachedVideoFiles(Movie movie)
        {
            try
            {

                // Only the first episode is handled, and the poster is deleted only inside this
                // branch, so a movie with no episodes keeps its poster file.
                if (movie.Episodes != null && movie.Episodes.Any())
                {
                    var episode = movie.Episodes.First();


                    if (!string.IsNullOrEmpty(episode.BlobUrl))
                    {
                        // The blob URL fields are passed here as local file paths.
                        await DeleteFile(episode.BlobUrl);
                    }

                    if (!string.IsNullOrEmpty(episode.FilmStillBlobUrl))
                    {
                        await DeleteFile(episode.FilmStillBlobUrl);
                    }



                    if (!string.IsNullOrEmpty(movie.PosterBlobUrl))
                    {
                        await DeleteFile(movie.PosterBlobUrl);
                    }
                }

            }
            catch (Exception ex)
            {
                // This catches anything outside the per-file deletes, such as a null movie.
                App.Current.ResolveLogger()?.Error(ex, "FileHelper.DeleteCachedVideoFiles");
            }
        }

    }

}
