/*
 * Code-behind whose constructor loads the resources declared in this dictionary's XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace MinuteApp.Styles
{
    public partial class MinuteAppColors : ResourceDictionary
    {
        public MinuteAppColors()
        {
            InitializeComponent();
        }
    }
}
