/*
 * Enters solo mode from the stage menu and checks the drum feedback. After six seconds in solo it
 * presses Y and then B, reading the post-processing flash colour right after each press. Flash is
 * also used by JamTests for its snare check.
 */
using System.Collections;
using System.Reflection;
using Microsoft.Xna.Framework;
using Xunit;
using static ABand.Tests.GameDriver;

namespace ABand.Tests
{
    public class SoloTests
    {

        // The colour of the post-processing flash that a drum hit sets.
        internal static Color Flash( Game1 game ) => (Color)Field( Field( Field( game, "drums" ), "postProcess" ), "currentColor" );

        [Fact]
        public void SoloPlaysTheDrumPads()
        {
            // The starting values differ from the asserted ones, so an unfinished script fails.
            eGameState reached = eGameState.Splash;
            Color cymbal = default, snare = default;
            GameDriver.Play( GameDriver.NewStorage(), ( game, pad ) => Script( game, pad ) );
            IEnumerable Script( Game1 game, VirtualPad.VirtualPad pad )
            {
                foreach( object f in GameDriver.ToMainMenu( game, pad ) ) yield return f;
                foreach( object f in pad.Press( "A" ) ) yield return f;
                foreach( object f in GameDriver.Until( () => game.gameState == eGameState.MenuStage, 10, "stage" ) ) yield return f;
                foreach( object f in VirtualPad.VirtualPad.Wait( 2 ) ) yield return f;
                foreach( object f in pad.Press( "Right" ) ) yield return f;
                foreach( object f in pad.Press( "A" ) ) yield return f;
                foreach( object f in GameDriver.Until( () => game.gameState == eGameState.Solo, 10, "solo" ) ) yield return f;
                reached = game.gameState;
                foreach( object f in VirtualPad.VirtualPad.Wait( 6 ) ) yield return f;
                foreach( object f in pad.Press( "Y" ) ) yield return f;
                // Read as soon as Press returns, before another hit can change the colour.
                cymbal = Flash( game );
                foreach( object f in pad.Press( "B" ) ) yield return f;
                snare = Flash( game );
            }
            Assert.Equal( eGameState.Solo, reached );
            Assert.Equal( Color.Yellow, cymbal );
            Assert.Equal( Color.Red, snare );
        }
    }
}
