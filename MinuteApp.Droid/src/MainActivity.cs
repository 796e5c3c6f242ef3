using Android.App;
using Android.Content.PM;
using Android.OS;
using MinuteApp.Views;
using Xamarin.Forms;

namespace MinuteApp.Droid
{
    [Activity(Label = "Minute", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);

            // The shared layouts are sized in dp, so the screen's pixels are divided by its density.
            var metrics = Resources.DisplayMetrics;
            App.ScreenHeight = (int)(metrics.HeightPixels / metrics.Density);
            App.ScreenWidth = (int)(metrics.WidthPixels / metrics.Density);

            // Only the video player may turn to landscape; leaving it locks portrait again.
            MessagingCenter.Subscribe<VideoPlayerPage>(this, "allowLandScapePortrait",
                sender => RequestedOrientation = ScreenOrientation.Unspecified);
            MessagingCenter.Subscribe<VideoPlayerPage>(this, "preventLandScape",
                sender => RequestedOrientation = ScreenOrientation.Portrait);

            LoadApplication(new App(new AndroidInitializer()));
        }
    }
}
