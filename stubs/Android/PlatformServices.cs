// Stand-in for Xamarin.Forms.Platform.Android's platform services: the main thread, timers, animation ticks,
// named sizes, hashes, downloads and opened links, and the (empty) system resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace AndroidStandIn
{
    internal sealed class PlatformServices : IPlatformServices
    {
        private static readonly HttpClient Http = new HttpClient();
        private static readonly HashSet<Timer> Timers = new HashSet<Timer>();
        private readonly MainLoop _mainLoop;

        public PlatformServices(MainLoop mainLoop)
        {
            _mainLoop = mainLoop;
        }

        public bool IsInvokeRequired => !_mainLoop.IsMainThread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Xamarin.Forms on Android reads the night mode of the current configuration, but this
        /// stub always answers Light.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action)
        {
            _mainLoop.Post(_ => action(), null);
        }

        public Ticker CreateTicker()
        {
            return new MainLoopTicker(_mainLoop);
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(input)));
        }

        public string GetMD5Hash(string input)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));
        }

        /// <summary>
        /// The XAML names only Large: 22 dp, as Android's large text appearance; 14 dp otherwise.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            // In Xamarin.Forms on Android, sizes such as Micro and Medium each get their own
            // value, but in this stub every size except Large gets 14.
            return size == NamedSize.Large ? 22 : 14;
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            return Http.GetStreamAsync(uri, cancellationToken);
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            return new IsolatedStorage(IsolatedStorageFile.GetUserStoreForApplication());
        }

        public void OpenUriAction(Uri uri)
        {
            // Xamarin.Forms on Android starts a view intent for the link, but this stub only
            // writes the address to the device screen.
            DeviceScreen.Show($"[open] {uri}");
        }

        /// <summary>
        /// Runs the callback on the main thread after each interval for as long as it returns true.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => _mainLoop.Post(__ =>
            {
                if (callback())
                {
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                }
                else
                {
                    lock (Timers)
                        Timers.Remove(timer);
                    timer.Dispose();
                }
            }, null));
            lock (Timers)
                Timers.Add(timer);
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public void QuitApplication()
        {
            throw new NotSupportedException("The Android stand-in does not quit the application.");
        }

        /// <summary>
        /// Nothing is drawn here, so native views have no size.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(Size.Zero);
        }
    }

    /// <summary>
    /// Drives Xamarin.Forms animations with a tick about every 16 ms on the main thread while they run.
    /// </summary>
    internal sealed class MainLoopTicker : Ticker
    {
        private readonly MainLoop _mainLoop;
        private Timer _timer;

        public MainLoopTicker(MainLoop mainLoop)
        {
            _mainLoop = mainLoop;
        }

        protected override void EnableTimer()
        {
            _timer = new Timer(_ => _mainLoop.Post(__ => SendSignals(), null), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    /// <summary>
    /// The application's isolated storage, where Xamarin.Forms keeps downloaded images.
    /// </summary>
    internal sealed class IsolatedStorage : IIsolatedStorageFile
    {
        private readonly IsolatedStorageFile _store;

        public IsolatedStorage(IsolatedStorageFile store)
        {
            _store = store;
        }

        public Task CreateDirectoryAsync(string path)
        {
            _store.CreateDirectory(path);
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path)
        {
            return Task.FromResult(_store.DirectoryExists(path));
        }

        public Task<bool> GetFileExistsAsync(string path)
        {
            return Task.FromResult(_store.FileExists(path));
        }

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path)
        {
            return Task.FromResult(_store.GetLastWriteTime(path));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
        {
            return Task.FromResult<Stream>(_store.OpenFile(path, mode, access));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return Task.FromResult<Stream>(_store.OpenFile(path, mode, access, share));
        }
    }

    internal sealed class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            // In Xamarin.Forms on Android, the system resources hold the device styles, but in
            // this stub the dictionary is empty.
            return new ResourceDictionary();
        }
    }
}
