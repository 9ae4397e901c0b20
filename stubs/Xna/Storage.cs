// Replacement for XNA's Microsoft.Xna.Framework.Storage, which MonoGame 3.8 lacks, over a folder
// on disk. The selector completes at once with a connected device; a container is a directory
// named after it under the storage folder, and its files are real files. The storage folder is
// $XNA_STORAGE_ROOT, else SavedGames/<program name> under the user's local application data.
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        public bool IsConnected
        {
            get { return true; }
        }

        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return Completed(new StorageDevice(), callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return (StorageDevice)((Task<object>)result).Result;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            string root = Environment.GetEnvironmentVariable("XNA_STORAGE_ROOT")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "SavedGames", Assembly.GetEntryAssembly().GetName().Name);
            return Completed(new StorageContainer(Directory.CreateDirectory(Path.Combine(root, displayName)).FullName), callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return (StorageContainer)((Task<object>)result).Result;
        }

        /// <summary>
        /// The work is done before this returns, so the result is complete and its wait handle set.
        /// </summary>
        static IAsyncResult Completed(object value, AsyncCallback callback, object state)
        {
            TaskCompletionSource<object> source = new TaskCompletionSource<object>(state);
            source.SetResult(value);
            if (callback != null)
                callback(source.Task);
            return source.Task;
        }
    }

    public class StorageContainer : IDisposable
    {
        readonly string directory;

        internal StorageContainer(string directory)
        {
            this.directory = directory;
        }

        public bool FileExists(string file)
        {
            return File.Exists(Path.Combine(directory, file));
        }

        public Stream CreateFile(string file)
        {
            return File.Create(Path.Combine(directory, file));
        }

        public Stream OpenFile(string file, FileMode fileMode)
        {
            return File.Open(Path.Combine(directory, file), fileMode);
        }

        public void DeleteFile(string file)
        {
            File.Delete(Path.Combine(directory, file));
        }

        /// <summary>
        /// Every stream is opened and closed by the caller, so nothing is held here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
