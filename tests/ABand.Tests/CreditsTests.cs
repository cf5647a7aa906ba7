/*
 * Drives the game from the splash to the credits menu and opens each of its three pop-ups in turn,
 * recording which menu is active while a pop-up is up and after B closes it. Results are kept in
 * captured locals and asserted only after Play has returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Xunit;
using Pad = VirtualPad.VirtualPad;

namespace ABand.Tests
{
    public class CreditsTests
    {
        [Fact]
        public void CreditsOpensAndClosesEachPopUp()
        {
            eGameState reached = eGameState.Splash;
            var seen = new List<Type>();
            GameDriver.Play( GameDriver.NewStorage(), ( game, pad ) => Script( game, pad ) );
            IEnumerable Script( Game1 game, Pad pad )
            {
                object menus = game.Services.GetService( typeof( IMenuManagerService ) );
                foreach( object f in GameDriver.ToMainMenu( game, pad ) ) yield return f;
                // Down then A from the main menu opens the credits.
                foreach( object f in pad.Press( "Down" ) ) yield return f;
                foreach( object f in pad.Press( "A" ) ) yield return f;
                foreach( object f in GameDriver.Until( () => game.gameState == eGameState.MenuCredits, 10, "credits" ) ) yield return f;
                reached = game.gameState;
                foreach( object f in Pad.Wait( 1 ) ) yield return f;
                for( int i = 0; i < 3; i++ )
                {
                    // Right moves to the next pop-up's entry before the second and third openings.
                    if( i > 0 ) foreach( object f in pad.Press( "Right" ) ) yield return f;
                    foreach( object f in pad.Press( "A" ) ) yield return f;
                    // The bands pop-up takes input only after its intro slide.
                    foreach( object f in Pad.Wait( i == 0 ? 4.5 : 2 ) ) yield return f;
                    // Reads the manager's private activeMenu once the pop-up is up, and again a
                    // second after B.
                    seen.Add( GameDriver.Field( menus, "activeMenu" ).GetType() );
                    foreach( object f in pad.Press( "B" ) ) yield return f;
                    foreach( object f in Pad.Wait( 1 ) ) yield return f;
                    seen.Add( GameDriver.Field( menus, "activeMenu" ).GetType() );
                }
            }
            Assert.Equal( eGameState.MenuCredits, reached );
            Assert.Equal( new[] { typeof( PopUpBands ), typeof( MenuCredits ), typeof( PopUpThanks ), typeof( MenuCredits ),
                typeof( PopUpDevs ), typeof( MenuCredits ) }, seen );
        }
    }
}
