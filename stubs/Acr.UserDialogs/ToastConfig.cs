// Stand-in for the Acr.UserDialogs package: the toast settings MinuteApp sets.
using System.Drawing;

namespace Acr.UserDialogs
{
    public class ToastConfig
    {
        public ToastConfig(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
        public Color BackgroundColor { get; set; }
        public Color MessageTextColor { get; set; }
        public ToastPosition Position { get; set; }
    }

    public enum ToastPosition
    {
        Bottom
    }
}
