// Stand-in for the Toasts.Forms.Plugin package (namespace Plugin.Toasts): local notifications handed to the Notified event.
using System;
using System.Threading.Tasks;

namespace Plugin.Toasts
{
    public interface IToastNotificator
    {
        Task Notify(INotificationOptions options);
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

    public class ToastNotification : IToastNotificator
    {
        /// <summary>
        /// Raised with each notification, for the device screen to show.
        /// </summary>
        public static event Action<INotificationOptions> Notified;

        /// <summary>
        /// The app reads nothing back from a notification.
        /// </summary>
        public Task Notify(INotificationOptions options)
        {
            Notified?.Invoke(options);
            return Task.CompletedTask;
        }
    }
}
