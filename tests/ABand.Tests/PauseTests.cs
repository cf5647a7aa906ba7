/*
 * Tests the arcade pause menu in three rounds: pause and resume, pause and restart, pause and
 * quit. Each round presses Start until the pause menu shows, then presses Down until the menu's
 * private selectedItem equals the wanted index. It then presses A until the game state changes.
 * Times and gameplay states come from ArcadeTests.Now and ArcadeTests.State and are asserted after
 * Play returns.
 */
using System.Collections;
using Xunit;
using Pad = VirtualPad.VirtualPad;

namespace ABand.Tests
{
    public class PauseTests
    {
        [Fact]
        public void PauseResumesRestartsAndQuitsTheArcadeSong()
        {
            string storage = GameDriver.NewStorage();
            double paused = -1, resumed = -1;
            eGameplayState resumedIn = eGameplayState.Result, restartedIn = eGameplayState.Result;
            eGameState quitTo = eGameState.Arcade;
            GameDriver.Play( storage, Script );
            IEnumerable Script( Game1 game, Pad pad )
            {
                var menus = (IMenuManagerService)game.Services.GetService( typeof( IMenuManagerService ) );
                object pause = menus.GetMenu( eTypeMenu.MenuPause );
                // The rounds below use item 1 as restart and item 2 as quit, so these indices must
                // follow any change in the menu's order.
                IEnumerable Choose( int item ) => ArcadeTests.PressUntil( pad, "Down", () => (int)GameDriver.Field( pause, "selectedItem" ) == item, "item " + item );
                IEnumerable Pause() => ArcadeTests.PressUntil( pad, "Start", () => game.gameState == eGameState.MenuPause, "pause" );

                foreach( object f in ArcadeTests.ToArcade( game, pad, true ) ) yield return f;
                foreach( object f in Pause() ) yield return f;
                paused = ArcadeTests.Now( game );
                foreach( object f in Pad.Wait( 2 ) ) yield return f;
                foreach( object f in ArcadeTests.PressUntil( pad, "A", () => game.gameState == eGameState.Arcade, "resume" ) ) yield return f;
                resumed = ArcadeTests.Now( game );
                resumedIn = ArcadeTests.State( game );

                foreach( object f in Pause() ) yield return f;
                foreach( object f in Choose( 1 ) ) yield return f;
                foreach( object f in ArcadeTests.PressUntil( pad, "A", () => game.gameState == eGameState.Arcade, "restart" ) ) yield return f;
                restartedIn = ArcadeTests.State( game );
                // Restart lands in the intro, so the script waits for the song proper before
                // pausing again.
                foreach( object f in GameDriver.Until( () => ArcadeTests.State( game ) != eGameplayState.Intro, 10, "song start" ) ) yield return f;

                foreach( object f in Pause() ) yield return f;
                foreach( object f in Choose( 2 ) ) yield return f;
                // The condition accepts any state other than the pause menu, so quitTo records
                // wherever quitting leads.
                foreach( object f in ArcadeTests.PressUntil( pad, "A", () => game.gameState != eGameState.MenuPause, "quit" ) ) yield return f;
                quitTo = game.gameState;
            }
            // The song goes on from where it stopped, the two paused seconds taken out.
            Assert.Equal( eGameplayState.UserTurn, resumedIn );
            // The bounds are in ArcadeTests.Now units: the clock must have advanced by between 1
            // and 1000 inclusive.
            Assert.InRange( resumed - paused, 1, 1000 );
            Assert.Equal( eGameplayState.Intro, restartedIn );
            Assert.Equal( eGameState.MenuStage, quitTo );
        }
    }
}
