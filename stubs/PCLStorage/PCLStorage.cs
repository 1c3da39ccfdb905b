// Stand-in for the PCLStorage package, which no registry serves any more: a small replacement
// over System.IO with only the members that DataImportExportService calls.
using System.IO;
using System.Threading.Tasks;

namespace PCLStorage
{
    public enum FileAccess
    {
        Read
    }

    public enum CreationCollisionOption
    {
        ReplaceExisting
    }

    public class FileSystem
    {
        public static FileSystem Current { get; } = new FileSystem();

        public Task<FileSystemFile> GetFileFromPathAsync(string path)
        {
            // A missing file throws here, at the call, in this stub, whereas PCLStorage's desktop
            // file system returns null; GetFolderFromPathAsync below differs from it in the same
            // way for a missing folder.
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("File does not exist: " + path, path);
            }
            return Task.FromResult(new FileSystemFile(path));
        }

        public Task<FileSystemFolder> GetFolderFromPathAsync(string path)
        {
            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException("Folder does not exist: " + path);
            }
            return Task.FromResult(new FileSystemFolder(path));
        }
    }

    public class FileSystemFile
    {
        internal FileSystemFile(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public Task<Stream> OpenAsync(FileAccess fileAccess)
        {
            return Task.FromResult<Stream>(new FileStream(Path, FileMode.Open, System.IO.FileAccess.Read));
        }

        public Task WriteAllTextAsync(string contents)
        {
            return File.WriteAllTextAsync(Path, contents);
        }
    }

    public class FileSystemFolder
    {
        internal FileSystemFolder(string path)
        {
            Path = path;
        }

        public string Path { get; }

        /// <summary>
        /// ReplaceExisting is the only option: the file is created empty, or emptied.
        /// </summary>
        public Task<FileSystemFile> CreateFileAsync(string desiredName, CreationCollisionOption option)
        {
            var path = System.IO.Path.Combine(Path, desiredName);
            File.WriteAllText(path, string.Empty);
            return Task.FromResult(new FileSystemFile(path));
        }
    }
}
