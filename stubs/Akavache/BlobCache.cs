// Stand-in for the Akavache package's BlobCache: the app's cache, kept on disk in its local folder.
using System;
using System.IO;

namespace Akavache
{
    public static class BlobCache
    {
        private static readonly object _gate = new object();
        private static DiskBlobCache _localMachine;

        /// <summary>
        /// The cache in LocalApplicationData/MinuteApp/BlobCache. A new one is opened when that folder
        /// has changed since the last call (another data folder).
        /// </summary>
        public static IBlobCache LocalMachine
        {
            get
            {
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "MinuteApp", "BlobCache");

                lock (_gate)
                {
                    if (_localMachine == null || _localMachine.Folder != folder)
                        _localMachine = new DiskBlobCache(folder);

                    return _localMachine;
                }
            }
        }
    }
}
