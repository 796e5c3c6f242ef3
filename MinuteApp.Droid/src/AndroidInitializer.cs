using MinuteApp.Services;
using MinuteApp.Services.DownloadManager;
using Plugin.Toasts;
using Prism;
using Prism.Ioc;
using SignIn;
using Xamarin.Forms;

namespace MinuteApp.Droid
{
    /// <summary>
    /// Registers the services that only the Android head can give.
    /// </summary>
    public class AndroidInitializer : IPlatformInitializer
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterSingleton<IDevice, AndroidDevice>();
            containerRegistry.RegisterSingleton<IPathProvider, PathProvider>();
            containerRegistry.RegisterInstance<IToastNotificator>(new ToastNotification());

            // The login page takes these two from DependencyService rather than from the container.
            DependencyService.Register<IFacebookManager, FacebookManager>();
            DependencyService.Register<IGoogleManager, GoogleManager>();
        }
    }
}
