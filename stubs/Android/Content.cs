// Stand-in for Mono.Android's Android.Content, Android.Content.Res, Android.Content.PM, Android.Util and Android.OS:
// only the members MinuteApp.Droid calls, describing one phone-sized device.
using System;
using System.IO;

namespace Android.OS
{
    /// <summary>
    /// Saved state handed to OnCreate; the stand-in never saves any, so activities start with null.
    /// </summary>
    public sealed class Bundle : Java.Lang.Object
    {
    }
}

namespace Android.Util
{
    /// <summary>
    /// A 1080 x 1920 phone at 420 dpi (2.625 pixels per dp), that is 411 x 731 dp.
    /// </summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels => 1080;
        public int HeightPixels => 1920;
        public float Density => 2.625f;
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Portrait = 1
    }
}

namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object
    {
    }

    public abstract class Context : Java.Lang.Object
    {
        private static readonly Android.Content.Res.Resources DeviceResources = new Android.Content.Res.Resources();
        private static readonly ContentResolver DeviceContentResolver = new ContentResolver();

        public Android.Content.Res.Resources Resources => DeviceResources;

        public ContentResolver ContentResolver => DeviceContentResolver;

        /// <summary>
        /// The app's private files folder: the local folder of the shared contract, created on first use.
        /// </summary>
        public Java.IO.File FilesDir
        {
            get
            {
                var localData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                    Environment.SpecialFolderOption.Create);
                var path = Path.Combine(localData, "MinuteApp");
                Directory.CreateDirectory(path);
                return new Java.IO.File(path);
            }
        }
    }
}
