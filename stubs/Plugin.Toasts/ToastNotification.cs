// Stand-in for the Toasts.Forms.Plugin package (namespace Plugin.Toasts): local notifications handed to the Notified event.
using System;
using System.Threading.Tasks;

namespace Plugin.Toasts
{
    public interface IToastNotificator
    {
        Task<INotificationResult> Notify(INotificationOptions options);
    }

    public interface INotificationOptions
    {
        string Title { get; }
        string Description { get; }
    }

    public class NotificationOptions : INotificationOptions
    {
        public string Title { get; set; }
        public string Description { get; set; }
    }

    public interface INotificationResult
    {
    }

    public class NotificationResult : INotificationResult
    {
    }

    public class ToastNotification : IToastNotificator
    {
        /// <summary>
        /// Raised with each notification, for the device screen to show.
        /// </summary>
        public static event Action<INotificationOptions> Notified;

        public Task<INotificationResult> Notify(INotificationOptions options)
        {
            Notified?.Invoke(options);
            return Task.FromResult<INotificationResult>(new NotificationResult());
        }
    }
}
