/*
 * Checks that choices saved in one run are loaded in the next, with both scripts given the same
 * storage directory. The first runs ToMainMenu with extra Right and A presses, picks a snare sound
 * through GarageTests, and waits for storage to go idle. The second starts from the front end with
 * Start and reads the drum kit and the Snare1 sound from the profile.
 */
using System.Collections;
using Xunit;
using Pad = VirtualPad.VirtualPad;

namespace ABand.Tests
{
    public class RestartTests
    {
        [Fact]
        public void ProgressIsLoadedAfterARestart()
        {
            string storage = GameDriver.NewStorage();
            eGameState reached = eGameState.Splash;
            eDrumkitType kit = eDrumkitType.NotSelected;
            int sound = -1;
            GameDriver.PlayFullGame( storage, ( game, pad ) => First( game, pad ), ( game, pad ) => Second( game, pad ) );
            IEnumerable First( Game1 game, Pad pad )
            {
                foreach( object f in GameDriver.ToMainMenu( game, pad, "Right", "A" ) ) yield return f;
                foreach( object f in GarageTests.ChooseSnareSound( game, pad ) ) yield return f;
                // Without this wait the first run could end before the choices are written.
                foreach( object f in GameDriver.Until( () => !game.IsStorageActive(), 10, "save" ) ) yield return f;
            }
            IEnumerable Second( Game1 game, Pad pad )
            {
                foreach( object f in GameDriver.Until( () => game.gameState == eGameState.MenuFrontEnd, 30, "front end" ) ) yield return f;
                foreach( object f in Pad.Wait( 2 ) ) yield return f;
                foreach( object f in pad.Press( "Start" ) ) yield return f;
                // Either state ends the wait, so an unexpected kit choice shows up as a failed
                // assertion rather than a timeout.
                foreach( object f in GameDriver.Until( () => game.gameState == eGameState.MenuDrumSelect || game.gameState == eGameState.MenuMain, 20, "kit choice or main menu" ) ) yield return f;
                reached = game.gameState;
                var profile = (GC_Profile)game.Services.GetService( typeof( IProfileService ) );
                kit = profile.GetDrumKit();
                sound = profile.GetSoundSelectedFromInstrument( eInstruments.Snare1 );
            }
            Assert.Equal( eGameState.MenuMain, reached );
            Assert.Equal( eDrumkitType.RB, kit );
            Assert.Equal( 1, sound );
        }
    }
}
