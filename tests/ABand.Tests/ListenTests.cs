/*
 * Records a song with RecordTests.Record and opens its playback from the record studio. It then
 * waits for playback to end back in the studio and reads how far the saved songs' event index
 * advanced.
 */
using System.Collections;
using System.Reflection;
using Xunit;
using static ABand.Tests.GameDriver;
using Pad = VirtualPad.VirtualPad;

namespace ABand.Tests
{
    public class ListenTests
    {
        [Fact]
        public void ListenPlaysBackTheSavedRecording()
        {
            bool listened = false;
            // Starts at -1 so a script that never reaches the read fails.
            int played = -1;
            GameDriver.PlayFullGame( GameDriver.NewStorage(), ( game, pad ) => Script( game, pad ) );
            IEnumerable Script( Game1 game, Pad pad )
            {
                foreach( object f in RecordTests.Record( game, pad ) ) yield return f;
                foreach( object f in pad.Run( new[] { "wait 2", "Right", "A", "wait 1.5", "A", "A" } ) ) yield return f;
                foreach( object f in GameDriver.Until( () => game.gameState == eGameState.Listen, 10, "listen" ) ) yield return f;
                listened = true;
                foreach( object f in GameDriver.Until( () => game.gameState == eGameState.MenuRecordStudio, 20, "played to the end" ) ) yield return f;
                played = (int)Field( Field( Field( game, "saveSongsManager" ), "songs" ), "eventIndex" );
            }
            Assert.True( listened );
            // Six is the number of pads hit during RecordTests.Record.
            Assert.Equal( 6, played );
        }

    }
}
