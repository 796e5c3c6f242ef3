/*
 * Code-behind whose constructor loads the theme resources declared in its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MinuteApp.Theme
{
    public partial class MinuteAppTheme : ResourceDictionary
    {
        public MinuteAppTheme()
        {
            InitializeComponent();
        }
    }
}
