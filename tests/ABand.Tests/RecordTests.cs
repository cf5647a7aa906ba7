/*
 * Records a song over the first loop and checks what is saved. The save service must list one song
 * named Song. The single save file found under the test storage must name it and hold one
 * instrument entry per pad hit, in hit order. Record is also used by ListenTests, so changes to
 * its button sequence affect that test too.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;
using Pad = VirtualPad.VirtualPad;

namespace ABand.Tests
{
    public class RecordTests
    {
        [Fact]
        public void RecordOverALoopAndSaveIt()
        {
            string storage = GameDriver.NewStorage();
            ISaveSongsService songs = null;
            GameDriver.PlayFullGame( storage, ( game, pad ) => Script( game, pad ) );
            IEnumerable Script( Game1 game, Pad pad )
            {
                foreach( object f in Record( game, pad ) ) yield return f;
                songs = (ISaveSongsService)game.Services.GetService( typeof( ISaveSongsService ) );
            }
            Assert.Equal( new[] { "Song" }, songs.GetSavedSongNames() );
            // Assert.Single fails unless exactly one such file exists anywhere below the storage
            // directory.
            string saved = File.ReadAllText( Assert.Single( Directory.GetFiles( storage, "ABand_SavedSongs.sav", SearchOption.AllDirectories ) ) );
            Assert.Contains( "<name>Song</name>", saved );
            // By the pad mapping in InputTests, the hits Y, B, A, X, LB, RB made in Record give
            // exactly this instrument order.
            Assert.Equal( "Cymbal1 Snare1 Snare2 TomTom Bass Cymbal2", string.Join( " ", Regex.Matches( saved, "<instrument>(\\w+)</instrument>" ).Select( m => m.Groups[1].Value ) ) );
        }

        /// <summary>
        /// Start → Record Studio → Record over the first loop: six pads, stop, save; the name is the prompt's "Song".
        /// </summary>
        internal static IEnumerable Record( Game1 game, Pad pad )
        {
            foreach( object f in ToStudio( game, pad, "A", "wait 1.5", "A", "A", "B", "Down", "A" ) ) yield return f;
            foreach( object f in GameDriver.Until( () => game.gameState == eGameState.Record, 10, "record" ) ) yield return f;
            foreach( object f in pad.Run( new[] { "wait 3.5", "Back", "wait 0.5", "Y", "B", "A", "X", "LB", "RB", "wait 0.5", "Back", "wait 1", "A" } ) ) yield return f;
            // The wait also requires IsStorageActive to be false, which keeps the assertions from
            // reading the file while the game is still using storage.
            foreach( object f in GameDriver.Until( () => game.gameState == eGameState.MenuRecordStudio && !game.IsStorageActive(), 10, "saved" ) ) yield return f;
        }

        /// <summary>
        /// The caller's steps run only after the record studio is reached and two more seconds have
        /// passed.
        /// </summary>
        internal static IEnumerable ToStudio( Game1 game, Pad pad, params string[] then )
        {
            foreach( object f in GameDriver.ToMainMenu( game, pad ) ) yield return f;
            foreach( object f in pad.Run( new[] { "Left", "Down", "A" } ) ) yield return f;
            foreach( object f in GameDriver.Until( () => game.gameState == eGameState.MenuRecordStudio, 10, "record studio" ) ) yield return f;
            foreach( object f in pad.Run( new[] { "wait 2" } ) ) yield return f;
            foreach( object f in pad.Run( then ) ) yield return f;
        }
    }
}
