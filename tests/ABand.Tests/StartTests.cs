using System.Collections;
using System.IO;
using Xunit;

namespace ABand.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartReachesTheMainMenuAndCreatesTheProfile()
        {
            string storage = GameDriver.NewStorage();
            eGameState reached = eGameState.Splash;
            GameDriver.Play( storage, ( game, pad ) => Script( game, pad ) );
            IEnumerable Script( Game1 game, VirtualPad.VirtualPad pad )
            {
                foreach( object f in GameDriver.ToMainMenu( game, pad ) ) yield return f;
                reached = game.gameState;
            }
            Assert.Equal( eGameState.MenuMain, reached );
            Assert.NotEmpty( Directory.GetFiles( storage, "*", SearchOption.AllDirectories ) );
        }
    }
}
