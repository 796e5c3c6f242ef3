/*
 * Code-behind whose constructor loads the font resources declared in its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace MinuteApp.Styles
{
    public partial class MinuteAppFonts : ResourceDictionary
    {
        public MinuteAppFonts()
        {
            InitializeComponent();
        }
    }
}
