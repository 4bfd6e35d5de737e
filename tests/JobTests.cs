using huntgame;
using Xunit;

namespace HuntGame.Tests
{
    public class JobTests
    {
        [Fact]
        public void MainMenuNewGameOpensStartMenu()
        {
            using var d = new Driver();
            Assert.False(d.Game.SplashShown);
            d.Tap(400, 255);
            Assert.True(d.Get<bool>("StartGameEnabled"));
        }

        [Fact]
        public void BackPausesARound()
        {
            using var d = new Driver();
            d.Tap(400, 255);
            d.Tap(300, 270);
            Assert.False(d.Game.NewGameEnabled);
            d.Back();
            Assert.True(d.Get<bool>("PauseEnabled"));
        }
    }
}
