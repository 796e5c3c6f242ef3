// Stand-in for the PCLStorage package's FileSystemFile: a file on disk, handed on to System.IO.
using System.IO;
using System.Threading.Tasks;

namespace PCLStorage
{
    public class FileSystemFile : IFile
    {
        public FileSystemFile(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public Task<Stream> OpenAsync(FileAccess fileAccess)
        {
            Stream stream = fileAccess == FileAccess.Read
                ? new FileStream(Path, FileMode.Open, System.IO.FileAccess.Read, FileShare.Read)
                : new FileStream(Path, FileMode.Open, System.IO.FileAccess.ReadWrite);

            return Task.FromResult(stream);
        }

        public Task DeleteAsync()
        {
            if (!File.Exists(Path))
                throw new FileNotFoundException("The file does not exist.", Path);

            File.Delete(Path);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Moves the file to newPath, which this object then points to.
        /// </summary>
        public Task MoveAsync(string newPath, NameCollisionOption collisionOption)
        {
            if (collisionOption == NameCollisionOption.ReplaceExisting && File.Exists(newPath))
                File.Delete(newPath);

            File.Move(Path, newPath);
            Path = newPath;
            return Task.CompletedTask;
        }
    }
}
