/*
 * Drives the game from the main menu through the stage menu into a jam session and checks its
 * audio and drum feedback. Once the jam starts, the script reads whether the playlist holds one
 * song and reaches a private song cue inside the audio manager by field name. It records the
 * current loop ID before and after Right, and reads the flash colour after B. The locals are
 * asserted once Play returns.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Xunit;
using Pad = VirtualPad.VirtualPad;

namespace ABand.Tests
{
    public class JamTests
    {
        [Fact]
        public void JamPlaysTheLoopsAndTheDrumPads()
        {
            // Each starting value is one its assertion rejects, so a script that stops early
            // cannot pass.
            eGameState reached = eGameState.Splash;
            var loops = new HashSet<int>();
            bool oneLoop = true;
            object cue = null;
            Color snare = default;
            GameDriver.Play( GameDriver.NewStorage(), ( game, pad ) => Script( game, pad ) );
            IEnumerable Script( Game1 game, Pad pad )
            {
                var audio = (IAudioManagerService)game.Services.GetService( typeof( IAudioManagerService ) );
                foreach( object f in GameDriver.ToMainMenu( game, pad ) ) yield return f;
                foreach( object f in pad.Press( "A" ) ) yield return f;
                foreach( object f in GameDriver.Until( () => game.gameState == eGameState.MenuStage, 10, "stage" ) ) yield return f;
                foreach( object f in Pad.Wait( 2 ) ) yield return f;
                foreach( object f in pad.Press( "Left" ) ) yield return f;
                foreach( object f in pad.Press( "A" ) ) yield return f;
                foreach( object f in Pad.Wait( 2 ) ) yield return f;
                // X puts both loops of a new profile in the playlist; Down and A start the jam.
                foreach( string b in new[] { "X", "Down", "A" } )
                    foreach( object f in pad.Press( b ) ) yield return f;
                foreach( object f in GameDriver.Until( () => game.gameState == eGameState.JamSession, 10, "jam" ) ) yield return f;
                reached = game.gameState;
                foreach( object f in Pad.Wait( 3.5 ) ) yield return f;
                oneLoop = audio.HasPlayListOneSong();
                // Both fields are private and looked up by name, so renaming either one in the
                // audio code breaks this read.
                cue = GameDriver.Field( GameDriver.Field( audio, "jamCue" ), "m_songCue" );
                loops.Add( audio.GetCurrentJamLoopID() );
                foreach( object f in pad.Press( "Right" ) ) yield return f;
                // Both IDs go into a set. The expected {0, 1} means the first loop was 0 and Right
                // moved to 1; an unchanged loop would leave a single element.
                loops.Add( audio.GetCurrentJamLoopID() );
                foreach( object f in pad.Press( "B" ) ) yield return f;
                snare = SoloTests.Flash( game );
            }
            Assert.Equal( eGameState.JamSession, reached );
            Assert.False( oneLoop );
            Assert.NotNull( cue );
            Assert.Equal( new HashSet<int> { 0, 1 }, loops );
            Assert.Equal( Color.Red, snare );
        }
    }
}
