/*
 * Starts the game through the title and menus with the virtual pad and checks the state reached
 * and its side effects. The tests cover the profile written to storage, which particle effect a
 * trigger starts, and whether the title's code input followed by one more press still leads to the
 * main menu with autoplay off.
 */
using System.Collections;
using System.IO;
using Microsoft.Xna.Framework;
using ProjectMercury;
using Xunit;

namespace ABand.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartReachesTheMainMenuAndCreatesTheProfile()
        {
            string storage = GameDriver.NewStorage();
            // Stays Splash if the script stops before reaching the main menu, so the assertion
            // then fails.
            eGameState reached = eGameState.Splash;
            GameDriver.Play( storage, ( game, pad ) => Script( game, pad ) );
            IEnumerable Script( Game1 game, VirtualPad.VirtualPad pad )
            {
                foreach( object f in GameDriver.ToMainMenu( game, pad ) ) yield return f;
                reached = game.gameState;
            }
            Assert.Equal( eGameState.MenuMain, reached );
            // Any file under the fresh storage directory counts as the created profile.
            Assert.NotEmpty( Directory.GetFiles( storage, "*", SearchOption.AllDirectories ) );
        }

        [Fact]
        public void TheLightSparklesLeaveTheRecordSparklesAlone()
        {
            int record = -1, light = -1;
            GameDriver.Play( GameDriver.NewStorage(), ( game, pad ) => Script( game, pad ) );
            IEnumerable Script( Game1 game, VirtualPad.VirtualPad pad )
            {
                foreach( object f in GameDriver.ToMainMenu( game, pad ) ) yield return f;
                game.TriggerParticles( eParticleEffects.LightSparkles, Vector2.Zero );
                // The effects array is indexed by eParticleEffects values, so each count belongs
                // to one effect.
                var effects = (ParticleEffect[])GameDriver.Field( GameDriver.Field( game, "particlesManager" ), "particleEffect" );
                record = effects[(int)eParticleEffects.RecordSparkles].ActiveParticlesCount;
                light = effects[(int)eParticleEffects.LightSparkles].ActiveParticlesCount;
            }
            Assert.Equal( 0, record );
            Assert.True( light > 0 );
        }

        [Fact]
        public void APressAfterAFullCodeDoesNotCrashTheTitle()
        {
            eGameState reached = eGameState.Splash;
            bool autoPlay = true;
            GameDriver.Play( GameDriver.NewStorage(), ( game, pad ) => Script( game, pad ) );
            IEnumerable Script( Game1 game, VirtualPad.VirtualPad pad )
            {
                foreach( object f in GameDriver.ToMainMenu( game, pad ) ) yield return f;
                // B leaves the main menu and goes back to the title before the code is entered.
                foreach( object f in pad.Press( "B" ) ) yield return f;
                foreach( object f in GameDriver.Until( () => game.gameState == eGameState.MenuFrontEnd, 10, "title" ) ) yield return f;
                // The autoplay code in full (A, B, A, Y, A, B, B), one A more, then Start.
                foreach( object f in pad.Run( new[] { "wait 3", "A", "B", "A", "Y", "A", "B", "B", "A", "Start" } ) ) yield return f;
                foreach( object f in GameDriver.Until( () => game.gameState == eGameState.MenuMain, 20, "main menu" ) ) yield return f;
                reached = game.gameState;
                autoPlay = game.autoPlay;
            }
            Assert.Equal( ( eGameState.MenuMain, false ), ( reached, autoPlay ) );
        }
    }
}
