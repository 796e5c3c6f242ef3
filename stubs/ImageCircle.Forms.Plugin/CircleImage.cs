// Stand-in for the Xam.Plugins.Forms.ImageCircle package: an Image (the XAML sets only Image's own properties).
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
    public class CircleImage : Image
    {
    }
}
