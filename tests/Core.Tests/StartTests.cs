using System.Linq;
using Core.Pages;
using Core.ViewModels;
using Headless;
using Xunit;

namespace Core.Tests
{
    [Collection("app")]
    public class StartTests
    {
        readonly AppFixture fixture;

        public StartTests(AppFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void Create_ShowsTheSplashBoundToItsViewModelWithSignInAndExplore()
        {
            var screen = fixture.Start();

            var splash = HeadlessPlatform.Invoke(() => HeadlessPlatform.ScreenPages().Last());
            var viewModel = Assert.IsType<SplashViewModel>(Assert.IsType<SplashPage>(splash).BindingContext);
            Assert.NotNull(viewModel.SignInCommand);
            Assert.NotNull(viewModel.ExploreCommand);
            var page = screen.Render();
            Assert.Contains("button: Sign in", page);
            Assert.Contains("button: Explore", page);
        }
    }
}
