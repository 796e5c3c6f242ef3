/*
 * Fixed brand and text colours, created once. The Google value is plain white, and the others are
 * parsed from hex strings.
 */
using Xamarin.Forms;

namespace MinuteApp.Core
{
    /// <summary>
    /// Colours the XAML reads through x:Static.
    /// </summary>
    public static class ColorResources
    {
        public static readonly Color Facebook = Color.FromHex("#3B5998");

        public static readonly Color Google = Color.White;

        public static readonly Color Twitter = Color.FromHex("#1DA1F2");

        public static readonly Color DarkTextColor = Color.FromHex("#212121");
    }
}
