using Xamarin.Forms;

namespace MinuteApp.Controls
{
    /// <summary>
    /// A label in the Gill Sans font.
    /// </summary>
    public class GillSansLabel : Label
    {
        public GillSansLabel()
        {
            FontFamily = "GillSans";
        }
    }
}
