using MinuteApp.Services;
using Secure = Android.Provider.Settings.Secure;

namespace MinuteApp.Droid
{
    /// <summary>
    /// Identifies the device by its Android id.
    /// </summary>
    public class AndroidDevice : IDevice
    {
        public string DeviceId => Secure.GetString(Android.App.Application.Context.ContentResolver, Secure.AndroidId);
    }
}
