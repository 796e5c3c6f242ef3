// Stand-in for Prism.Forms (page dialogs and device): only the members MinuteApp calls.
using System.Threading.Tasks;
using Prism.Navigation;
using Xamarin.Forms;

namespace Prism.Services
{
    public interface IPageDialogService
    {
        Task DisplayAlertAsync(string title, string message, string cancelButton);
    }

    /// <summary>
    /// Alerts go through the page on top: the top popup if any, else the NavigationPage's current page or MainPage.
    /// </summary>
    internal class PageDialogService : IPageDialogService
    {
        private readonly Application _application;

        public PageDialogService(Application application)
        {
            _application = application;
        }

        public Task DisplayAlertAsync(string title, string message, string cancelButton) =>
            PageNavigationService.GetCurrentPage(_application).DisplayAlert(title, message, cancelButton);
    }

    /// <summary>
    /// View models take it in their constructors but call none of its members.
    /// </summary>
    public interface IDeviceService
    {
    }

    internal class DeviceService : IDeviceService
    {
    }
}
