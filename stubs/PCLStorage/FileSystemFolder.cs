// Stand-in for the PCLStorage package's FileSystemFolder: a folder on disk, handed on to System.IO.
using System.IO;
using System.Threading.Tasks;

namespace PCLStorage
{
    public class FileSystemFolder
    {
        public FileSystemFolder(string path)
        {
            Path = path;
        }

        public string Path { get; }

        /// <summary>
        /// Creates the file in this folder: ReplaceExisting empties an existing file, OpenIfExists keeps it.
        /// </summary>
        public Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option)
        {
            var path = System.IO.Path.Combine(Path, desiredName);
            var mode = option == CreationCollisionOption.ReplaceExisting ? FileMode.Create : FileMode.OpenOrCreate;

            using (new FileStream(path, mode, System.IO.FileAccess.Write))
            {
            }

            return Task.FromResult<IFile>(new FileSystemFile(path));
        }

        public Task<ExistenceCheckResult> CheckExistsAsync(string name)
        {
            return Task.FromResult(File.Exists(System.IO.Path.Combine(Path, name))
                ? ExistenceCheckResult.FileExists
                : ExistenceCheckResult.NotFound);
        }
    }
}
