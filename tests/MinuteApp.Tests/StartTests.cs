/*
 * Checks that the app starts on the login page, showing Skip and bound to its view model.
 */
using MinuteApp.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace MinuteApp.Tests
{
    public class StartTests : AppTest
    {
        [Fact]
        public void MainActivityOpensTheLoginPageWithItsViewModel()
        {
            var text = Screen.Render();

            Assert.Contains("== LoginPage", text);
            Assert.Contains("Skip", text);
            Assert.IsType<LoginPageViewModel>(Application.Current.MainPage.BindingContext);
        }
    }
}
