// Stand-in for Prism.Forms (application and aware interfaces): only the members MinuteApp calls.
using Prism.Events;
using Prism.Ioc;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace Prism
{
    /// <summary>
    /// Builds the Unity-backed container, registers Prism's services, lets the platform and then the app
    /// register theirs, and calls OnInitialized.
    /// </summary>
    public abstract class PrismApplication : Application
    {
        protected PrismApplication(IPlatformInitializer initializer = null)
        {
            var container = new UnityContainerExtension();
            Container = container;
            NavigationService = new PageNavigationService(this, container);
            container.RegisterInstance(NavigationService);
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance<IPageDialogService>(new PageDialogService(this));
            container.RegisterInstance<IDeviceService>(new DeviceService());
            initializer?.RegisterTypes(container);
            RegisterTypes(container);
            OnInitialized();
        }

        public IContainerProvider Container { get; }

        protected INavigationService NavigationService { get; }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();
    }

    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }

    /// <summary>
    /// View models implement it, but nothing here reads or sets IsActive.
    /// </summary>
    public interface IActiveAware
    {
    }
}

namespace Prism.AppModel
{
    /// <summary>
    /// View models implement it, but nothing here calls OnResume or OnSleep.
    /// </summary>
    public interface IApplicationLifecycleAware
    {
    }

    /// <summary>
    /// Called from the page's Appearing and Disappearing events (on the page and on its view model).
    /// </summary>
    public interface IPageLifecycleAware
    {
        void OnAppearing();

        void OnDisappearing();
    }
}
