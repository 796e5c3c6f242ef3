// Stand-in for the Acr.UserDialogs package: only the members MinuteApp calls.
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        Task AlertAsync(string message, string title, string okText);
        Task<bool> ConfirmAsync(ConfirmConfig config);
        Task<bool> ConfirmAsync(string message, string title, string okText, string cancelText);
        void Toast(ToastConfig config);
    }
}
