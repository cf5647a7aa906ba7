/*
 * Exercises the garage: ChooseSnareSound walks from the main menu into the drum-kit sounds pop-up
 * and picks the second Snare1 sound, and the test then opens and closes the profile page from the
 * garage. The profile service, the garage menu, its profile pop-up and two private fields are
 * fetched before the script reaches the menu, and read by reflection as the script runs. Values
 * are kept in captured locals and asserted after the game has exited.
 */
using System.Collections;
using System.Reflection;
using Microsoft.Xna.Framework;
using Xunit;
using Pad = VirtualPad.VirtualPad;

namespace ABand.Tests
{
    public class GarageTests
    {
        /// <summary>
        /// From the main menu into the garage's drum-kit sounds popup: picks the second Snare1
        /// sound and closes the popup (which asks for a profile save).
        /// </summary>
        internal static IEnumerable ChooseSnareSound( Game1 game, Pad pad )
        {
            foreach( string b in new[] { "Down", "Left", "A" } ) foreach( object f in pad.Press( b ) ) yield return f;
            foreach( object f in GameDriver.Until( () => game.gameState == eGameState.MenuGarage, 10, "garage" ) ) yield return f;
            foreach( object f in Pad.Wait( 2 ) ) yield return f;
            // "wait" is no button but a 1.5 second pause inside the sequence.
            foreach( string b in new[] { "A", "wait", "A", "A", "Down", "A", "B", "B", "B" } )
                foreach( object f in b == "wait" ? Pad.Wait( 1.5 ) : pad.Press( b ) ) yield return f;
        }

        [Fact]
        public void GarageKeepsTheChosenSoundAndOpensTheProfile()
        {
            int before = -1, after = -1;
            bool profileOpen = false, profileClosed = false;
            GameDriver.Play( GameDriver.NewStorage(), ( game, pad ) => Script( game, pad ) );
            IEnumerable Script( Game1 game, Pad pad )
            {
                var profile = (GC_Profile)game.Services.GetService( typeof( IProfileService ) );
                var garage = ( (IMenuManagerService)game.Services.GetService( typeof( IMenuManagerService ) ) ).GetMenu( eTypeMenu.MenuGarage );
                var popUp = (PopUpProfile)typeof( MenuGarage ).GetField( "popUpProfile", BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( garage );
                FieldInfo active = typeof( MenuGarage ).GetField( "isProfileActive", BindingFlags.NonPublic | BindingFlags.Instance );
                FieldInfo pos = typeof( PopUpProfile ).GetField( "popUpPos", BindingFlags.NonPublic | BindingFlags.Instance );
                foreach( object f in GameDriver.ToMainMenu( game, pad ) ) yield return f;
                before = profile.GetSoundSelectedFromInstrument( eInstruments.Snare1 );
                foreach( object f in ChooseSnareSound( game, pad ) ) yield return f;
                after = profile.GetSoundSelectedFromInstrument( eInstruments.Snare1 );
                // Right then A in the garage opens the profile.
                foreach( object f in pad.Press( "Right" ) ) yield return f;
                foreach( object f in Pad.Wait( 1.5 ) ) yield return f;
                foreach( object f in pad.Press( "A" ) ) yield return f;
                // The pop-up's position reaching a Y of -800 is taken as the profile page being in
                // place; the wait gives up after 5 seconds.
                foreach( object f in GameDriver.Until( () => ( (Vector2)pos.GetValue( popUp ) ).Y == -800f, 5, "profile page" ) ) yield return f;
                profileOpen = (bool)active.GetValue( garage );
                foreach( object f in pad.Press( "B" ) ) yield return f;
                // Closed means the flag is cleared and the game is still in the garage after one
                // B.
                profileClosed = !(bool)active.GetValue( garage ) && game.gameState == eGameState.MenuGarage;
            }
            // A fresh storage starts Snare1 on sound 0, and the garage leaves it on 1.
            Assert.Equal( 0, before );
            Assert.Equal( 1, after );
            Assert.True( profileOpen );
            Assert.True( profileClosed );
        }
    }
}
