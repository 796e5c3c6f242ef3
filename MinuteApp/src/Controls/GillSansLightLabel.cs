using Xamarin.Forms;

namespace MinuteApp.Controls
{
    /// <summary>
    /// A label in the light Gill Sans font.
    /// </summary>
    public class GillSansLightLabel : Label
    {
        public GillSansLightLabel()
        {
            FontFamily = "GillSans-Light";
        }
    }
}
