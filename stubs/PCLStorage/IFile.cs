// Stand-in for the PCLStorage package's IFile: only the members MinuteApp calls.
using System.IO;
using System.Threading.Tasks;

namespace PCLStorage
{
    public interface IFile
    {
        /// <summary>
        /// The file's full path.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Opens the existing file, positioned at its start.
        /// </summary>
        Task<Stream> OpenAsync(FileAccess fileAccess);

        /// <summary>
        /// Deletes the file; a missing file is a FileNotFoundException.
        /// </summary>
        Task DeleteAsync();
    }
}
