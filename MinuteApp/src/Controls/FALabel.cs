using Xamarin.Forms;

namespace MinuteApp.Controls
{
    /// <summary>
    /// A label in the FontAwesome font, for the glyphs in Core.Icon.
    /// </summary>
    public class FALabel : Label
    {
        public FALabel()
        {
            FontFamily = "FontAwesome";
        }
    }
}
