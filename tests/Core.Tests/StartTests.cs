/*
 * Checks that a fresh start shows the splash with its Sign in and Explore buttons.
 */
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
        public void Create_ShowsTheSplashWithSignInAndExplore()
        {
            var page = fixture.Start().Render();

            Assert.Contains("button: Sign in", page);
            Assert.Contains("button: Explore", page);
        }
    }
}
