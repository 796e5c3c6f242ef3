using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using AndroidStandIn;
using Microsoft.AspNetCore.Builder;
using Plugin.Connectivity;
using Prism;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MinuteApp.Tests
{
    /// <summary>
    /// Each test starts the Android head through its MainActivity on the device stand-in, in a fresh
    /// local folder, against one in-process API stand-in on a free loopback port.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "minuteapp-tests-" + Environment.ProcessId);
        private static readonly WebApplication Api = StartApi();
        private static int _runs;

        protected DeviceScreen Screen { get; private set; }

        protected AppTest()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateDirectory(Path.Combine(Root, (++_runs).ToString())).FullName);
            Start();
        }

        protected static string ApiAddress => Api.Urls.First();

        protected static IContainerProvider Container => ((PrismApplication)Application.Current).Container;

        /// <summary>The view model of the page shown on the app's navigation page.</summary>
        protected static T CurrentViewModel<T>() => (T)((NavigationPage)Application.Current.MainPage).CurrentPage.BindingContext;

        /// <summary>Navigates by name, without parameters, through the app's navigation service.</summary>
        protected string Navigate(string name)
        {
            Device.BeginInvokeOnMainThread(() => Container.Resolve<INavigationService>().NavigateAsync(name));
            return Run("");
        }

        /// <summary>Starts the app as the launcher does; the local folder stays, as after a restart.</summary>
        protected string Start(bool connected = true)
        {
            ((Connectivity)CrossConnectivity.Current).SetConnected(connected);
            Screen = DeviceScreen.Start(typeof(MinuteApp.Droid.MainActivity));
            return Screen.Render();
        }

        protected string Restart(bool connected = true)
        {
            Screen.Stop();
            return Start(connected);
        }

        protected string Run(params string[] commands)
        {
            var text = string.Empty;
            foreach (var command in commands)
                text = Screen.Run(command);
            return text;
        }

        protected static string[] Lines(string text) => text.Split('\n').Select(l => l.TrimEnd('\r').Trim()).ToArray();

        /// <summary>An address on this machine where nothing listens.</summary>
        protected static string ClosedAddress()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return $"http://127.0.0.1:{port}";
        }

        public void Dispose() => Screen.Stop();

        private static WebApplication StartApi()
        {
            var address = ClosedAddress();
            var api = MinuteApi.Server.Build(new[] { "--urls", address, "--contentRoot", Directory.CreateDirectory(Root).FullName });
            api.StartAsync().GetAwaiter().GetResult();
            Environment.SetEnvironmentVariable("MINUTE_API_URL", address + "/api/");
            Environment.SetEnvironmentVariable("MINUTE_IDENTITY_URL", address + "/identity");
            return api;
        }
    }
}
