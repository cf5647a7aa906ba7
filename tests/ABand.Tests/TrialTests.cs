/*
 * Checks trial behaviour under GameDriver.Play. The school menu opens, but choosing a lesson must
 * never enter the Lessons state, and the game must come back to the main menu. The player must be
 * unable to buy the game, Start must leave the state at the main menu, and both the game and Guide
 * must still report trial mode.
 */
using System.Collections;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;
using Pad = VirtualPad.VirtualPad;

namespace ABand.Tests
{
    public class TrialTests
    {
        [Fact]
        public void TrialLocksLessonsAndCannotBeBought()
        {
            // Each flag starts at the value its assertion rejects.
            bool reachedSchool = false, playedLesson = false, trialAfter = false, canBuy = true;
            eGameState end = eGameState.Splash;
            GameDriver.Play( GameDriver.NewStorage(), ( game, pad ) => Script( game, pad ) );
            IEnumerable Script( Game1 game, Pad pad )
            {
                foreach( object f in GameDriver.ToMainMenu( game, pad ) ) yield return f;
                foreach( string b in new[] { "Left", "A" } ) foreach( object f in pad.Press( b ) ) yield return f;
                foreach( object f in GameDriver.Until( () => game.gameState == eGameState.MenuSchool, 10, "school" ) ) yield return f;
                reachedSchool = true;
                foreach( object f in Pad.Wait( 2 ) ) yield return f;
                foreach( object f in pad.Press( "A" ) ) yield return f;
                foreach( object f in Pad.Wait( 2 ) ) yield return f;
                foreach( object f in pad.Press( "A" ) ) yield return f;
                // Watches up to 120 frames for the return to the main menu; the |= keeps the
                // result if even one frame was spent in Lessons.
                for( int i = 0; i < 120 && game.gameState != eGameState.MenuMain; i++ )
                {
                    playedLesson |= game.gameState == eGameState.Lessons;
                    yield return null;
                }
                foreach( object f in Pad.Wait( 2 ) ) yield return f;
                canBuy = game.CanPlayerBuyGame();
                foreach( object f in pad.Press( "Start" ) ) yield return f;
                foreach( object f in Pad.Wait( 1 ) ) yield return f;
                end = game.gameState;
                // Both the game's own flag and Guide.IsTrialMode must be true.
                trialAfter = game.GetIsTrialMode() && Guide.IsTrialMode;
            }
            Assert.True( reachedSchool );
            Assert.False( playedLesson );
            Assert.False( canBuy );
            Assert.Equal( eGameState.MenuMain, end );
            Assert.True( trialAfter );
        }
    }
}
